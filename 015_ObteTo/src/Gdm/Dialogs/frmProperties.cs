#region Namespaces

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DialogResult = System.Windows.Forms.DialogResult;

#endregion

namespace ObteTo.Gdm.Dialogs
{
    #region Class - frmProperties
    
    /// <summary>
    /// Edits a list of typed properties. OK validates the grid first. An optional callback can then
    /// keep the dialog open or take over the result. Otherwise the edited list is stored in the
    /// manager's SelProperties.
    /// </summary>
    internal class frmProperties : Form
    {
        #region Events

        /// <summary>
        /// Event handler fired when the Click event fires from the OK button, for validating properties
        /// </summary>
        /// <param name="sender">The OK button</param>
        /// <param name="e">The event arguments</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If validation fails, the dialog stays open and nothing is stored.
            if (!pCtl.ValidateProperties()) return;
            
            if (_Callback != null)
            {
                DialogActionEventArgs args = new DialogActionEventArgs(DialogAction.Ok, pCtl.Properties);
                _Callback.Invoke(this, args);
                // When the callback cancels, the dialog stays open and SelProperties is left
                // unchanged.
                if (args.Cancel) return;
                if (args.Handled)
                {
                    // A handled result closes with DialogResult.None rather than OK, and
                    // SelProperties is not set.
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            // Reached only when there is no callback, or the callback neither cancelled nor
            // handled.
            _MngRef.SelProperties = pCtl.Properties;
            
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Event Handler - a property was changed in the grid
        /// </summary>
        /// <param name="sender">The Properties View control</param>
        /// <param name="e">Event arguments</param>
        private void pCtl_OnChange(object sender, EventArgs e)
        {
            // OK stays disabled until the grid reports its first change, so an untouched list
            // cannot be confirmed.
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Event Handler - the form has now displayed on screen and all pending events should process
        /// </summary>
        /// <param name="sender">The form</param>
        /// <param name="e">Event arguments</param>
        private void frmProperties_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Event Handler fired when the form is first loaded
        /// </summary>
        /// <param name="sender">The main dialog object</param>
        /// <param name="e">Blank events parameter</param>
        private void frmProperties_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.ApplyTheme(this);

            if (_Options.HasFlag(PropertyViewOption.SimpleMode))
            {
                // Simple mode replaces the designer size (400x280 minimum) with its own default
                // and a smaller 350x264 minimum. The saved simple-mode bounds are applied
                // afterwards.
                MinimumSize = Size.Empty;
                Size = new Size(400, 302);
                MinimumSize = new Size(350, 264);
                // The "sm" key keeps simple-mode bounds apart from full-mode ones. FormClosing
                // saves with the same key.
                SettingsManager.RestoreState("sm", this);
            }
            else
            {
                SettingsManager.RestoreState(this);
            }

            // An empty or null title keeps the designer caption "Properties".
            if (!string.IsNullOrEmpty(_MngRef.Title))
            {
                Text = _MngRef.Title;
            }

            if (_Options.HasFlag((PropertyViewOption.ReadOnly)))
            {
                // The suffix is added after the title is chosen, so it also applies to a custom
                // title.
                Text = Text + @" (Read-Only)";
            }

            pCtl.Initialize(_MngRef, _Types, _StockProperties, _Options);
            
            pCtl.SetTypeLists(_MetaTypes, _QuickTypes);

            // Loads the list built in the constructor: a Clone of the caller's list, or a new
            // empty list when null was passed.
            pCtl.InitializeProperties(_Properties);

            ResumeLayout();

            // Ensure the OK button is disabled so that it is enabled when the grid views a property change
            btnOK.Enabled = false;
        }

        /// <summary>
        /// Event Handler fired when the form is closing
        /// </summary>
        /// <param name="sender">The main dialog object</param>
        /// <param name="e">Blank events parameter</param>
        private void frmProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_Options.HasFlag(PropertyViewOption.SimpleMode))
            {
                SettingsManager.SaveState("sm", this);
            }
            else
            {
                SettingsManager.SaveState(this);
            }
        }

        /// <summary>
        /// Event Handler fired when the form is closed
        /// </summary>
        /// <param name="sender">The main dialog object</param>
        /// <param name="e">Blank events parameter</param>
        private void frmProperties_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Owner != null) Owner.Activate();
        }
                
        #endregion

        #region Construction/Destruction

        /// <summary>
        /// The main constructor
        /// </summary>
        public frmProperties(CommonDialogs manager, PropertyItems properties, IEnumerable<PropertyItem> stockProperties, IEnumerable<BaseType> types, 
            IPopulateLists<MetaType> metaTypes, IPopulateLists<QuickType> quickTypes, PropertyViewOption options)
        {
            InitializeComponent();
            _MngRef = manager;
            // The callback is taken once, at construction. When it is null, OK goes straight to
            // storing SelProperties.
            _Callback = manager.AcquireCallback();
            _Properties = properties != null ? (PropertyItems)properties.Clone() : new PropertyItems();
            _StockProperties = stockProperties;
            _Types = types;
            _MetaTypes = metaTypes;
            _QuickTypes = quickTypes;
            _Options = options;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            pCtl = new PropertiesView();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // pCtl
            // 
            pCtl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pCtl.DisableAddNew = false;
            pCtl.DisableDelete = false;
            pCtl.DisableNameEdit = false;
            pCtl.DisableTypeEdit = false;
            pCtl.Location = new Point(8, 8);
            pCtl.MinimumSize = new Size(250, 75);
            pCtl.Name = "pCtl";
            pCtl.ReuseValue = false;
            pCtl.Size = new Size(367, 196);
            pCtl.TabIndex = 0;
            pCtl.OnChange += pCtl_OnChange;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Enabled = false;
            btnOK.Location = new Point(210, 210);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(296, 210);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmProperties
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(384, 241);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(pCtl);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(400, 280);
            Name = "frmProperties";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Properties";
            FormClosing += frmProperties_FormClosing;
            FormClosed += frmProperties_FormClosed;
            Load += frmProperties_Load;
            Shown += frmProperties_Shown;
            ResumeLayout(false);
        }

        #endregion
        
        #region Fields

        private readonly CommonDialogs _MngRef;
        private readonly DialogActionEventHandler _Callback;
        private readonly IEnumerable<BaseType> _Types;
        private readonly PropertyViewOption _Options;
        private readonly IPopulateLists<MetaType> _MetaTypes;
        private readonly IPopulateLists<QuickType> _QuickTypes;
        private readonly PropertyItems _Properties;
        private readonly IEnumerable<PropertyItem> _StockProperties;

        private IContainer components;
        private PropertiesView pCtl;
        private Button btnOK;
        private Button btnCancel;

        #endregion
    }

    #endregion
}
