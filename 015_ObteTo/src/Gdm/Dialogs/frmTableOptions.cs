/*
 * Wraps a TableOptions control in an OK/Cancel dialog. The constructor stores the columns, the
 * selection flag and the delimiter, Load passes them to TableOptions1.Initialize, and OK reads the
 * control's TableOptionsInfo back out. As in frmSortOrder, the result goes to the manager's
 * callback first and is stored in SelCopyTableOptions only when the callback neither cancels nor
 * handles it.
 */
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Dialogs
{
    internal class frmTableOptions : Form
    {
        private readonly CommonDialogs _MngRef;
        private readonly DialogActionEventHandler _Callback;
        private readonly PropertyItems _Columns;
        private readonly bool _Selected;
        private readonly DelimiterKind _Delimiter;

        #region "Constructors and Finalizers"

        /// <summary>
        /// Only stores its arguments; they reach TableOptions1 in frmTableOptions_Load. _Callback
        /// may be null, in which case OK publishes directly.
        /// </summary>
        public frmTableOptions(CommonDialogs manager, PropertyItems columns, bool selected, DelimiterKind delimiter)
        {
            InitializeComponent();

            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Columns = columns;
            _Selected = selected;
            _Delimiter = delimiter;
        }
        #endregion

        #region "Protected Methods"

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if ((components != null))
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region "Private Methods"

        /// <summary>
        /// With a callback, Cancel keeps the dialog open and Handled closes it with
        /// DialogResult.None; in both cases SelCopyTableOptions is left unset.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            TableOptionsInfo options = TableOptions1.GetTableOptions();

            // check for callback
            if (_Callback != null)
            {
                var eventArgs = new DialogActionEventArgs(DialogAction.Ok, options);
                _Callback(this, eventArgs);
                if (eventArgs.Cancel)
                {
                    return;
                }
                if (eventArgs.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            // publish copy options
            _MngRef.SelCopyTableOptions = options;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void frmTableOptions_Load(object sender, System.EventArgs e)
        {
            SuspendLayout();

            // format form background color
            SettingsManager.ApplyTheme(this);
            // A non-empty manager Title replaces the designer caption "Table Options".
            if (!string.IsNullOrEmpty(_MngRef.Title))
            {
                this.Text = _MngRef.Title;
            }

            // initialize the options
            TableOptions1.Initialize(_Columns, _Selected, _Delimiter);

            ResumeLayout();
        }

        private void frmTableOptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }
        #endregion

        #region "Windows Form Designer generated code"

        private System.ComponentModel.IContainer components;
        internal Button btnCancel;
        internal Button btnOK;
        internal TableOptions TableOptions1;

        /// <summary>
        /// TableOptions1 is created with CsvOptions on. Enter triggers OK through AcceptButton,
        /// while Cancel closes via its DialogResult without running any handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.TableOptions1 = new TableOptions();
            this.SuspendLayout();
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new Point(178, 301);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            this.btnOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnOK.Location = new Point(92, 301);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // TableOptions1
            //
            this.TableOptions1.CsvOptions = true;
            this.TableOptions1.Location = new Point(8, 8);
            this.TableOptions1.Name = "TableOptions1";
            this.TableOptions1.Size = new Size(250, 288);
            this.TableOptions1.TabIndex = 0;
            //
            // frmTableOptions
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(266, 332);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.TableOptions1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTableOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Table Options";
            this.FormClosed += new FormClosedEventHandler(this.frmTableOptions_FormClosed);
            this.Load += new System.EventHandler(this.frmTableOptions_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
