/*
 * Lets the user pick which table columns to include, which delimiter to use and whether to copy
 * only the selected rows. Initialize must be called first. It loads the columns into a checked
 * list and sets the delimiter radio buttons and the selection checkbox. After that, each check or
 * uncheck by the user is written straight into the matching column's PropertyItem. GetTableOptions
 * then reads the radio buttons and the checkbox back into a TableOptionsInfo, which carries the
 * same column collection.
 */
using Ixbetia;
using Ixbetia.WinAGL;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Dialogs
{
    internal class TableOptions : UserControl
    {
        public TableOptions()
        {
            InitializeComponent();
        }

        private PropertyItems _Columns;
        /// <summary>
        /// False while Initialize fills the list, so the ItemChecked events raised by setting
        /// item.Checked are not written back into the columns. It is set to true once loading ends,
        /// so later user clicks update the PropertyItem held in the item's Tag.
        /// </summary>
        private bool _ByUser;

        private IContainer components;
        internal ListView lvColumns;
        internal ColumnHeader chName;
        internal Label Label1;
        internal GroupBox GroupBox1;
        internal Label lblCsvOptions;
        internal RadioButton rdColon;
        internal CheckBox chkSelection;
        internal RadioButton rdComma;
        internal RadioButton rdTab;

        public TableOptionsInfo GetTableOptions()
        {
            // Tab is the fallback if no radio button is checked.
            var delimiter = DelimiterKind.Tab;
            if (rdTab.Checked)
            {
                delimiter = DelimiterKind.Tab;
            }
            else if (rdComma.Checked)
            {
                delimiter = DelimiterKind.Comma;
            }
            else if (rdColon.Checked)
            {
                // rdColon is the button labelled "&Semicolon", so it maps to Semicolon.
                delimiter = DelimiterKind.Semicolon;
            }
            return new TableOptionsInfo(_Columns, delimiter, chkSelection.Checked);
        }

        public bool CsvOptions
        {
            // Only rdTab is read, because the setter keeps all four controls enabled or disabled
            // together.
            get { return rdTab.Enabled; }
            set 
            { 
                lblCsvOptions.Enabled = value;
                rdTab.Enabled = value; 
                rdComma.Enabled = value; 
                rdColon.Enabled = value;
            }
        }

        private void lvColumns_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_ByUser)
            {
                ((PropertyItem)e.Item.Tag).ValueAsBoolean = e.Item.Checked;
            }
        }

        private void lvColumns_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                lvColumns.SetListItemsState();
            }
        }

        public void Initialize(PropertyItems columns, bool selected, DelimiterKind delimiter)
        {
            _Columns = columns;
            _ByUser = false;

            // Replaces the designer anchor with one that has no Right edge, so the list keeps its
            // width when the control is resized.
            lvColumns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lvColumns.CheckBoxes = true;
            foreach (var column in _Columns)
            { 
                var item = lvColumns.Items.Add(column.Name);
                item.Checked = column.ValueAsBoolean;
                // lvColumns_ItemChecked casts this Tag back to PropertyItem.
                item.Tag = column;
            }

            // Automatic picks Semicolon when the current culture writes decimals with a comma
            // (e.g. "3,14"), and Tab otherwise. Comma is never picked automatically.
            if (delimiter == DelimiterKind.Automatic)
            {
                delimiter = (System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",") ? DelimiterKind.Semicolon : DelimiterKind.Tab;
            }

            switch (delimiter)
            {
                case DelimiterKind.Semicolon:
                    rdColon.Checked = true;
                    break;

                case DelimiterKind.Tab:
                    rdTab.Checked = true;
                    break;

                // Comma, and any value not handled above, selects rdComma.
                default:
                    rdComma.Checked = true;
                    break;
            }

            chkSelection.Checked = selected;

            lvColumns.SetExtendedFlags(ListViewStyle.FullRowSelect);
            // Write-back is switched on only after every item and option has been set.
            _ByUser = true;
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
            lvColumns = new ListView();
            chName = new ColumnHeader();
            Label1 = new Label();
            GroupBox1 = new GroupBox();
            lblCsvOptions = new Label();
            rdColon = new RadioButton();
            chkSelection = new CheckBox();
            rdComma = new RadioButton();
            rdTab = new RadioButton();
            GroupBox1.SuspendLayout();
            SuspendLayout();
            //
            // lvColumns
            //
            lvColumns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvColumns.CheckBoxes = true;
            lvColumns.Columns.AddRange(new ColumnHeader[] { chName });
            lvColumns.HeaderStyle = ColumnHeaderStyle.None;
            lvColumns.Location = new Point(0, 16);
            lvColumns.Name = "lvColumns";
            lvColumns.Size = new Size(250, 175);
            lvColumns.TabIndex = 1;
            lvColumns.UseCompatibleStateImageBehavior = false;
            lvColumns.View = View.Details;
            lvColumns.ItemChecked += lvColumns_ItemChecked;
            lvColumns.KeyUp += lvColumns_KeyUp;
            //
            // chName
            //
            chName.Text = "Name";
            chName.Width = 228;
            //
            // Label1
            //
            Label1.AutoSize = true;
            Label1.Location = new Point(-1, 0);
            Label1.Name = "Label1";
            Label1.Size = new Size(50, 13);
            Label1.TabIndex = 0;
            Label1.Text = "Col&umns:";
            //
            // GroupBox1
            //
            GroupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GroupBox1.Controls.Add(lblCsvOptions);
            GroupBox1.Controls.Add(rdColon);
            GroupBox1.Controls.Add(chkSelection);
            GroupBox1.Controls.Add(rdComma);
            GroupBox1.Controls.Add(rdTab);
            GroupBox1.Location = new Point(0, 197);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new Size(250, 90);
            GroupBox1.TabIndex = 2;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Options";
            //
            // lblCsvOptions
            //
            lblCsvOptions.AutoSize = true;
            lblCsvOptions.Location = new Point(12, 18);
            lblCsvOptions.Name = "lblCsvOptions";
            lblCsvOptions.Size = new Size(109, 13);
            lblCsvOptions.TabIndex = 0;
            lblCsvOptions.Text = "Separate columns by:";
            //
            // rdColon
            //
            rdColon.AutoSize = true;
            rdColon.Location = new Point(140, 34);
            rdColon.Name = "rdColon";
            rdColon.Size = new Size(74, 17);
            rdColon.TabIndex = 3;
            rdColon.Text = "&Semicolon";
            rdColon.UseVisualStyleBackColor = true;
            //
            // chkSelection
            //
            chkSelection.AutoSize = true;
            chkSelection.Location = new Point(15, 60);
            chkSelection.Name = "chkSelection";
            chkSelection.Size = new Size(140, 17);
            chkSelection.TabIndex = 4;
            chkSelection.Text = "Copy only selected ro&ws";
            chkSelection.UseVisualStyleBackColor = true;
            //
            // rdComma
            //
            rdComma.AutoSize = true;
            rdComma.Location = new Point(68, 34);
            rdComma.Name = "rdComma";
            rdComma.Size = new Size(60, 17);
            rdComma.TabIndex = 2;
            rdComma.Text = "&Comma";
            rdComma.UseVisualStyleBackColor = true;
            //
            // rdTab
            //
            rdTab.AutoSize = true;
            rdTab.Checked = true;
            rdTab.Location = new Point(15, 34);
            rdTab.Name = "rdTab";
            rdTab.Size = new Size(44, 17);
            rdTab.TabIndex = 1;
            rdTab.TabStop = true;
            rdTab.Text = "&Tab";
            rdTab.UseVisualStyleBackColor = true;
            //
            // TableOptions
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(GroupBox1);
            Controls.Add(Label1);
            Controls.Add(lvColumns);
            Name = "TableOptions";
            Size = new Size(250, 288);
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
