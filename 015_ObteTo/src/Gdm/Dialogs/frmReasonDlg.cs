/*
 * Shows a modal dialog that asks for a reason, typed freely or chosen from a list, with an
 * optional verify checkbox and command buttons chosen by flags. The constructor only stores its
 * inputs. All layout happens in the Load handler: it sizes the form to fit the texts, fills the
 * combo, and adds command buttons one by one to the left of Cancel. A click on any command button
 * fills _Result, which callers read through TaskDialogResult after the form closes. When a factory
 * is supplied, a "<New...>" placeholder item with data -2 is added while the list is open;
 * choosing it calls the factory and adds the new reason.
 */
using Ixbetia.WinAGL;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Dialogs
{
    internal class frmReasonDlg : Form
    {
        public frmReasonDlg(CommonDialogs manager, ReasonDialogInfo taskInfo, IEnumerable<IMetaType> reasons, Func<IMetaType> newFunc) : base()
        {
            InitializeComponent();
            _MngRef = manager;
            _TaskInfo = taskInfo;
            _Reasons = reasons;
            _NewFunc = newFunc;
        }

        private readonly CommonDialogs _MngRef;
        private readonly IEnumerable<IMetaType> _Reasons;
        private readonly Func<IMetaType> _NewFunc;
        private readonly ReasonDialogInfo _TaskInfo;

        /// <summary>
        /// Starts out canceled, so closing by Cancel, Esc or the close box leaves it canceled. Only
        /// a non-Cancel button clears the flag.
        /// </summary>
        private readonly ReasonDialogResult _Result = new ReasonDialogResult() { Canceled = true };
        /// <summary>
        /// Running tab index. Load seeds it from chkVerify, each added button takes the next value,
        /// and Cancel is kept one past the last.
        /// </summary>
        private int _CtlTabIndex;

        private IContainer components;
        internal Panel pnlFooter;
        internal Separator Separator1;
        internal Panel pnlCmds;
        internal Panel pnlMain;
        internal Label lblBorder;
        internal Label lblFooter;
        internal PictureBox pbFooter;
        internal PictureBox pbHeader;
        internal Label lblInstruction;
        internal Label lblContent;
        internal Label lblReason;
        internal ComboBox cmbReason;
        internal CheckBox chkVerify;
        internal Button btnCancel;

        private void btnCmd_Click(object sender, EventArgs e)
        {
            if (!sender.Equals(btnCancel))
            {
                _Result.Canceled = false;
                _Result.Reason = Strings.Trim(cmbReason.Text);
                _Result.VerifyChecked = chkVerify.Checked;
                // The Tag holds the TaskDialogButton flag that AddCmdButton assigned, so ButtonId
                // is that flag's integer value.
                _Result.ButtonId = Convert.ToInt32(((Button)sender).Tag);
            }
            Close();
        }

        public ReasonDialogResult TaskDialogResult
        {
            get { return _Result; }
        }

        private void cmbReason_DropDownClosed(object sender, EventArgs e)
        {
            if (_NewFunc != null)
            {
                // If the list closes without the placeholder selected, the placeholder is removed
                // so it appears only while the list is open.
                if (cmbReason.SelectedItem == null || cmbReason.GetSelData<int>(0) != -2)
                {
                    cmbReason.RemoveByData(-2); //make sure not in the list
                }
            }
        }

        private void cmbReason_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_NewFunc != null && cmbReason.SelectedItem != null)
            {
                // Choosing the placeholder removes it and calls the factory. A non-null result is
                // added and selected, while null clears the selection.
                if (cmbReason.GetSelData<int>(0) == -2)
                {
                    cmbReason.RemoveByData(-2); //in case drop-down was closed
                    var addIt = _NewFunc?.Invoke();
                    if (addIt != null)
                    {
                        cmbReason.Items.Add(new ItemData(addIt.Name, addIt.Id));
                        cmbReason.SelectByData(addIt.Id);
                    }
                    else
                    {
                        cmbReason.SelectedIndex = -1;
                    }
                }
            }
            // With ForceReason and a reason list, the accept button is enabled only while an item
            // is selected.
            if (_TaskInfo.ForceReason && _Reasons != null && AcceptButton != null)
            {
                ((Button)AcceptButton).Enabled = cmbReason.SelectedIndex > -1;
            }
        }

        private void cmbReason_DropDown(object sender, EventArgs e)
        {
            if (_NewFunc != null)
            {
                cmbReason.Items.Add(new ItemData("<New...>", -2));
            }
        }

        private void frmReasonDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close reports OK, including Cancel, so callers must check
            // TaskDialogResult.Canceled to tell the outcomes apart.
            DialogResult = DialogResult.OK;
        }

        private void frmReasonDlg_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.ApplyTheme(this);
            if (!string.IsNullOrEmpty(_TaskInfo.WindowTitle))
            {
                Text = _TaskInfo.WindowTitle;
            }

            pbHeader.Image = GlobalResources.LoadGlbResIconImage("1774", ImageSize.Large);
            if (!string.IsNullOrEmpty(_TaskInfo.InstructionText))
            {
                lblInstruction.Text = _TaskInfo.InstructionText;
                if (lblInstruction.Right > Width)
                {
                    // Widens the form so the instruction label fits, with a 16 px margin.
                    Width = lblInstruction.Right + 16;
                }
            }

            lblContent.Text = _TaskInfo.ContentText;
            if (!string.IsNullOrEmpty(_TaskInfo.ContentText))
            {
                var g = lblContent.CreateGraphics();
                // The measured size grows the content label, then the form. The form's height
                // grows by the amount the label overlaps lblReason, which is bottom-anchored. For
                // example, a label bottom of 130 against a lblReason top of 121 adds 9.
                var size = g.MeasureString(_TaskInfo.ContentText.NormalizeNewLine(), lblContent.Font, new PointF(lblContent.Left, lblContent.Top), StringFormat.GenericDefault);
                g.Dispose();
                if (size.Height > lblContent.Height)
                {
                    lblContent.Height = Convert.ToInt32(size.Height) + 8;
                }

                if (size.Width > lblContent.Width)
                {
                    lblContent.Width = Convert.ToInt32(size.Width);
                }
                if (lblContent.Right > Width)
                {
                    Width = lblContent.Right + 16;
                }

                if (lblContent.Bottom > lblReason.Top)
                {
                    Height += (lblContent.Bottom - lblReason.Top);
                }
            }
            else
            {
                // With no content text, the form shrinks by 50 px.
                Height -= 50;
            }

            if (_Reasons != null)
            {
                if (_TaskInfo.ForceReason)
                {
                    lblReason.Text = ResModule.LoadResString(373);
                    // DropDownList limits the choice to listed items.
                    cmbReason.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                else
                {
                    lblReason.Text = ResModule.LoadResString(369);
                }

                cmbReason.Populate(_Reasons, p => new ItemData(p.Name, p.Id));
            }
            else
            {
                lblReason.Text = ResModule.LoadResString(368);
            }

            cmbReason.Text = _TaskInfo.Reason;
            _CtlTabIndex = chkVerify.TabIndex;
            chkVerify.Text = _TaskInfo.VerifyText;
            chkVerify.Checked = _TaskInfo.VerifyState;
            chkVerify.Visible = !string.IsNullOrEmpty(_TaskInfo.VerifyText);

            if (_TaskInfo.Buttons == TaskDialogButton.None)
            {
                // None falls back to Save plus Cancel. btnCancel is created in the designer, so it
                // is there whatever flags are set.
                _TaskInfo.Buttons = TaskDialogButton.Save | TaskDialogButton.Cancel;
            }

            // Each button goes left of the previous one, giving the order Run, Run All, Save, Save
            // All, Cancel from left to right. Save wins the accept role over Save All, Run wins
            // over Run All, and a Run button overrides a Save button.
            if (_TaskInfo.Buttons.HasFlag(TaskDialogButton.SaveAll))
            {
                var addAll = AddCmdButton(TaskDialogButton.SaveAll, "Save &All");
                if (!_TaskInfo.Buttons.HasFlag(TaskDialogButton.Save))
                {
                    AcceptButton = addAll;
                }
            }
            if (_TaskInfo.Buttons.HasFlag(TaskDialogButton.Save))
            {
                var add4 = AddCmdButton(TaskDialogButton.Save, "&Save");
                AcceptButton = add4;
            }

            if (_TaskInfo.Buttons.HasFlag(TaskDialogButton.RunAll))
            {
                var addAll = AddCmdButton(TaskDialogButton.RunAll, "Run &All");
                if (!_TaskInfo.Buttons.HasFlag(TaskDialogButton.Run))
                {
                    AcceptButton = addAll;
                }
            }
            if (_TaskInfo.Buttons.HasFlag(TaskDialogButton.Run))
            {
                var add4 = AddCmdButton(TaskDialogButton.Run, "&Run");
                AcceptButton = add4;
            }

            pbFooter.Image = GlobalResources.LoadGlbResIconImage("1759", ImageSize.Large);
            lblFooter.Text = string.IsNullOrEmpty(_TaskInfo.FooterText) ? ResModule.LoadResString(367) : _TaskInfo.FooterText;

            // Same rule as in cmbReason_SelectedIndexChanged, applied once to the state just after
            // loading.
            if (_TaskInfo.ForceReason && _Reasons != null && AcceptButton != null)
            {
                ((Button)AcceptButton).Enabled = cmbReason.SelectedIndex > -1;
            }

            // Centering happens after all resizing, so the final size is used.
            CenterToParent();
            ResumeLayout();
            cmbReason.Select();
        }

        private Button AddCmdButton(TaskDialogButton cmdId, string text)
        {
            Button addAfter = null;
            // The last Button in pnlCmds.Controls is the button added most recently, or btnCancel
            // on the first call.
            foreach (var ctl in pnlCmds.Controls)
            {
                if (ctl is Button button)
                {
                    addAfter = button;
                }
            }

            var add = new Button
            {
                Parent = pnlCmds
            };

            add.AutoSizeMode = AutoSizeMode.GrowOnly;
            add.AutoSize = true;
            add.Name = "btn" + text.Replace(" ", string.Empty).Replace("&", string.Empty);
            add.Font = btnCancel.Font;
            // A label from ButtonLabels for this flag replaces the default text.
            add.Text = _TaskInfo.HasButtonLabels && _TaskInfo.ButtonLabels.ContainsKey(cmdId) ? _TaskInfo.ButtonLabels[cmdId] : text;
            add.Size = btnCancel.Size;
            add.Location = btnCancel.Location;
            add.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Leaves a 6 px gap. For example, with Cancel at Left 345 and a width of 80, the new
            // button's Left is 345 - 86 = 259.
            add.Left = addAfter.Left - (add.Width + 6);
            add.Tag = cmdId;
            _CtlTabIndex += 1;
            add.TabIndex = _CtlTabIndex;
            // Keeps Cancel last in the tab order.
            btnCancel.TabIndex = _CtlTabIndex + 1;
            add.Click += btnCmd_Click;

            // If the button comes within 20 px of the checkbox's right edge, the form widens by
            // the overlap plus 20, and the right-anchored buttons move right with it. For example,
            // a checkbox Right of 200 and a button Left of 210 add 10.
            if (chkVerify.Right + 20 >= add.Left)
            {
                Width += (chkVerify.Right - add.Left + 20);
            }
            return add;
        }

        private void frmReasonDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Hands focus back to the owner window once the dialog has closed.
            Owner?.Activate();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            pnlFooter = new Panel();
            pbFooter = new PictureBox();
            lblFooter = new Label();
            Separator1 = new Separator();
            pnlCmds = new Panel();
            chkVerify = new CheckBox();
            lblBorder = new Label();
            btnCancel = new Button();
            pnlMain = new Panel();
            cmbReason = new ComboBox();
            lblReason = new Label();
            lblInstruction = new Label();
            pbHeader = new PictureBox();
            lblContent = new Label();
            pnlFooter.SuspendLayout();
            ((ISupportInitialize)pbFooter).BeginInit();
            pnlCmds.SuspendLayout();
            pnlMain.SuspendLayout();
            ((ISupportInitialize)pbHeader).BeginInit();
            SuspendLayout();
            //
            // pnlFooter
            //
            pnlFooter.Controls.Add(pbFooter);
            pnlFooter.Controls.Add(lblFooter);
            pnlFooter.Controls.Add(Separator1);
            pnlFooter.Dock = DockStyle.Bottom;
            pnlFooter.Location = new Point(0, 217);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.Size = new Size(434, 44);
            pnlFooter.TabIndex = 2;
            //
            // pbFooter
            //
            pbFooter.Location = new Point(8, 8);
            pbFooter.Name = "pbFooter";
            pbFooter.Size = new Size(16, 16);
            pbFooter.TabIndex = 2;
            pbFooter.TabStop = false;
            //
            // lblFooter
            //
            lblFooter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblFooter.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFooter.Location = new Point(30, 6);
            lblFooter.Name = "lblFooter";
            lblFooter.Size = new Size(392, 34);
            lblFooter.TabIndex = 1;
            lblFooter.TabStop = true;
            lblFooter.Text = "footer info...";
            //
            // Separator1
            //
            Separator1.Dock = DockStyle.Top;
            Separator1.Location = new Point(0, 0);
            Separator1.Name = "Separator1";
            Separator1.Size = new Size(434, 2);
            Separator1.TabIndex = 0;
            //
            // pnlCmds
            //
            pnlCmds.Controls.Add(chkVerify);
            pnlCmds.Controls.Add(lblBorder);
            pnlCmds.Controls.Add(btnCancel);
            pnlCmds.Dock = DockStyle.Bottom;
            pnlCmds.Location = new Point(0, 177);
            pnlCmds.Name = "pnlCmds";
            pnlCmds.Size = new Size(434, 40);
            pnlCmds.TabIndex = 1;
            //
            // chkVerify
            //
            chkVerify.AutoSize = true;
            chkVerify.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkVerify.Location = new Point(8, 11);
            chkVerify.Name = "chkVerify";
            chkVerify.Size = new Size(55, 19);
            chkVerify.TabIndex = 1;
            chkVerify.Text = "Verify";
            chkVerify.UseVisualStyleBackColor = true;
            //
            // lblBorder
            //
            lblBorder.BackColor = SystemColors.ActiveBorder;
            lblBorder.Dock = DockStyle.Top;
            lblBorder.Location = new Point(0, 0);
            lblBorder.Name = "lblBorder";
            lblBorder.Size = new Size(434, 1);
            lblBorder.TabIndex = 0;
            //
            // btnCancel
            //
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.AutoSize = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCancel.Location = new Point(345, 7);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 25);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCmd_Click;
            //
            // pnlMain
            //
            pnlMain.BackColor = SystemColors.Window;
            pnlMain.Controls.Add(cmbReason);
            pnlMain.Controls.Add(lblReason);
            pnlMain.Controls.Add(lblInstruction);
            pnlMain.Controls.Add(pbHeader);
            pnlMain.Controls.Add(lblContent);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(434, 177);
            pnlMain.TabIndex = 0;
            //
            // cmbReason
            //
            cmbReason.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            cmbReason.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbReason.FormattingEnabled = true;
            cmbReason.ItemHeight = 15;
            cmbReason.Location = new Point(52, 140);
            cmbReason.MaxLength = 100;
            cmbReason.Name = "cmbReason";
            cmbReason.Size = new Size(367, 23);
            cmbReason.TabIndex = 3;
            cmbReason.DropDown += cmbReason_DropDown;
            cmbReason.SelectedIndexChanged += cmbReason_SelectedIndexChanged;
            cmbReason.DropDownClosed += cmbReason_DropDownClosed;
            //
            // lblReason
            //
            lblReason.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblReason.AutoSize = true;
            lblReason.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblReason.Location = new Point(49, 121);
            lblReason.Name = "lblReason";
            lblReason.Size = new Size(75, 15);
            lblReason.TabIndex = 2;
            lblReason.Text = "reason info...";
            //
            // lblInstruction
            //
            lblInstruction.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblInstruction.AutoEllipsis = true;
            lblInstruction.AutoSize = true;
            lblInstruction.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblInstruction.ForeColor = Color.MediumBlue;
            lblInstruction.Location = new Point(48, 8);
            lblInstruction.Name = "lblInstruction";
            lblInstruction.Size = new Size(168, 21);
            lblInstruction.TabIndex = 0;
            lblInstruction.Text = "Confirm Save Changes";
            //
            // pbHeader
            //
            pbHeader.Location = new Point(8, 8);
            pbHeader.Name = "pbHeader";
            pbHeader.Size = new Size(32, 32);
            pbHeader.TabIndex = 3;
            pbHeader.TabStop = false;
            //
            // lblContent
            //
            lblContent.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblContent.AutoEllipsis = true;
            lblContent.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblContent.Location = new Point(49, 40);
            lblContent.Name = "lblContent";
            lblContent.Size = new Size(370, 72);
            lblContent.TabIndex = 1;
            lblContent.TabStop = true;
            lblContent.Text = "content info...";
            //
            // frmReasonDlg
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(434, 261);
            Controls.Add(pnlMain);
            Controls.Add(pnlCmds);
            Controls.Add(pnlFooter);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmReasonDlg";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Save Changes";
            FormClosing += frmReasonDlg_FormClosing;
            FormClosed += frmReasonDlg_FormClosed;
            Load += frmReasonDlg_Load;
            pnlFooter.ResumeLayout(false);
            ((ISupportInitialize)pbFooter).EndInit();
            pnlCmds.ResumeLayout(false);
            pnlCmds.PerformLayout();
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            ((ISupportInitialize)pbHeader).EndInit();
            ResumeLayout(false);
        }
    }
}
