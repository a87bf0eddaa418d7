/*
 * Shows the Data, Projects and Scripts folder settings in a two-column list and lets the user
 * change them. Initialize fills the rows from SettingsManager and stores each row's settings key
 * in its Tag. Modify opens a folder browser, then writes the chosen path both to the row's
 * Location column and to SettingsManager under that key, and calls SetChanged. Double-clicking a
 * row does the same as the Modify button.
 */
using Ixbetia.WinACL;
using Label = System.Windows.Forms.Label;
using Button = System.Windows.Forms.Button;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Settings
{
    internal class OPFileLocations : OptionPage
    {
        /// <summary>
        /// Created on the first Modify and then reused for later browses.
        /// </summary>
        Dialogs _Dialogs;

        private System.ComponentModel.IContainer components;
        internal Label Label4;
        internal ColumnHeader chFileType;
        internal ColumnHeader chLocation;
        internal ListView lvFileTypes;
        internal Button btnModify;

        public OPFileLocations()
        {
            InitializeComponent();
        }

        private void lvFileTypes_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a double-click on a row runs Modify; a double-click on empty space below the
            // rows does nothing.
            if (lvFileTypes.HitTest(e.Location).Item != null)
            {
                btnModify.PerformClick();
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; with none there is nothing to
            // change.
            if (lvFileTypes.SelectedItems.Count == 0)
                return;
            var item = lvFileTypes.SelectedItems[0];

            if (_Dialogs is null) _Dialogs = new Dialogs();

            // Resource string 202 is loaded with the row's display text, such as "Data", as its
            // argument.
            _Dialogs.Description = ResModule.LoadResString(202, item.Text);
            _Dialogs.ShowFolderBrowser(Environment.SpecialFolder.MyComputer, FolderBrowserDialogFlags.ReturnOnlyFSDirs);

            // A blank Filename leaves both the row and the stored setting unchanged.
            if (string.IsNullOrWhiteSpace(_Dialogs.Filename))
                return;

            item.SubItems[1].Text = _Dialogs.Filename;
            // The Tag holds the settings key, such as "ProjectsLocation", so the key does not
            // depend on the row's display text.
            SettingsManager.SetValue(Convert.ToString(item.Tag), _Dialogs.Filename);

            SetChanged();
        }

        protected internal override void Apply()
        {
            SettingsManager.ApplyTheme(lvFileTypes);
            base.Apply();
        }

        protected internal override void Initialize()
        {
            // All three rows use image key "702", the only image loaded into the list.
            lvFileTypes.SmallImageList = GlobalResources.GetGlbResImageList(new[] { "702" }, ImageSize.Small);

            var dataItem = lvFileTypes.Items.Add("DataLocation", "Data", "702");
            dataItem.SubItems.Add(SettingsManager.GetValueAsString("DataLocation", ""));
            dataItem.Tag = "DataLocation";

            var projectsItem = lvFileTypes.Items.Add("ProjectsLocation", "Projects", "702");
            projectsItem.SubItems.Add(SettingsManager.GetValueAsString("ProjectsLocation", ""));
            projectsItem.Tag = "ProjectsLocation";

            var scriptsItem = lvFileTypes.Items.Add("ScriptsLocation", "Scripts", "702");
            scriptsItem.SubItems.Add(SettingsManager.GetValueAsString("ScriptsLocation", ""));
            scriptsItem.Tag = "ScriptsLocation";

            // Preselecting the first row lets Modify act before the user clicks any row.
            lvFileTypes.Items[0].Selected = true;
        }

        private void OPFileLocations_Load(object sender, EventArgs e)
        {
            SettingsManager.ApplyTheme(this);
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
            Label4 = new Label();
            lvFileTypes = new ListView();
            chFileType = new ColumnHeader();
            chLocation = new ColumnHeader();
            btnModify = new Button();
            SuspendLayout();

            Label4.AutoSize = true;
            Label4.Location = new System.Drawing.Point(-3, 9);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(54, 13);
            Label4.TabIndex = 2;
            Label4.Text = "File types:";

            lvFileTypes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvFileTypes.Columns.AddRange(new[] { chFileType, chLocation });
            lvFileTypes.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvFileTypes.HideSelection = false;
            lvFileTypes.Location = new System.Drawing.Point(0, 25);
            lvFileTypes.MultiSelect = false;
            lvFileTypes.Name = "lvFileTypes";
            lvFileTypes.Size = new System.Drawing.Size(533, 190);
            lvFileTypes.TabIndex = 3;
            lvFileTypes.UseCompatibleStateImageBehavior = false;
            lvFileTypes.View = View.Details;
            lvFileTypes.MouseDoubleClick += lvFileTypes_MouseDoubleClick;

            chFileType.Text = "File type";
            chFileType.Width = 210;

            chLocation.Text = "Location";
            chLocation.Width = 300;

            btnModify.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnModify.Location = new System.Drawing.Point(453, 221);
            btnModify.Name = "btnModify";
            btnModify.Size = new System.Drawing.Size(80, 24);
            btnModify.TabIndex = 4;
            btnModify.Text = "Modify...";
            btnModify.UseVisualStyleBackColor = true;
            btnModify.Click += btnModify_Click;

            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnModify);
            Controls.Add(lvFileTypes);
            Controls.Add(Label4);
            Name = "OPFileLocations";
            Load += OPFileLocations_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
