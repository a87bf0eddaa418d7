/*
 * Shows a dialog for picking one quality rule for a given check type and hands the choice back to
 * the manager. On load, the category combo gets entries that depend on the check type. Selecting
 * the first entry fills the list with standard checks or with the rules of the type's rule
 * package. OK writes the check type and the chosen rule onto the manager and closes with an OK
 * result. Window state is restored on load and saved on closing.
 */
namespace ObteTo.Gdm.QualityManager;

using API;
using Base;
using Controls;
using Dialogs;
using Intelligence.API;
using Resources;
using Settings;
using Ixbetia.WinAGL;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#pragma warning disable CA1001
internal class frmSelectRule : Form
{
    /// <summary>
    /// Holds the category code the list currently shows, with -1 meaning none yet, so choosing the
    /// same category again does not rebuild the list.
    /// </summary>
    private int _SelIndex = -1;
    private readonly QualityManager _Manager;
    private readonly QualityCheckType _SelType;

    private IContainer components;
    private ListView lvRules;
    internal Button btnCancel;
    internal Button btnOK;
    private ComboBox cmbCategory;

    public frmSelectRule(QualityManager manager, QualityCheckType type)
    {
        InitializeComponent();
        _Manager = manager;
        _SelType = type;
    }

    private void frmSelectRule_Load(object sender, EventArgs e)
    {
        this.SuspendLayout();
        SettingsManager.RestoreState(this);
        SettingsManager.ApplyTheme(this);
        lvRules.SmallImageList = ResourceManager.SmallImageList;
        // Property check types get only code 2 and so list the rule package. MultiSource gets only
        // the standard category.
        if (_SelType == QualityCheckType.PreUpdateProperty ||
            _SelType == QualityCheckType.PostUpdateProperty)
        {
            /// Property level rules
            cmbCategory.Items.Add(new ItemData("Property Rules", 2));
        }
        else
        {
            cmbCategory.Items.Add(new ItemData("Standard Rules", 1));
            if (_SelType != QualityCheckType.MultiSource)
            {
                cmbCategory.Items.Add(new ItemData("Custom Rules", 2));
            }
        }
        this.ResumeLayout();
        // Setting the index after the items exist raises SelectedIndexChanged, which does the
        // first fill of the list.
        cmbCategory.SelectedIndex = 0;
    }

    private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cmbCategory.SelectedItem == null ||
            cmbCategory.GetSelData<int>(0) == _SelIndex)
        {
            return;
        }
        lvRules.Items.Clear();
        List<ListViewItem> items = new(50);
        switch (cmbCategory.GetSelData<int>(0))
        {
            /// Standard rules
            case 1:
                // A MultiSource check type lists checks whose Category is "MultiSource"; any other
                // type lists "Standard". The match ignores case.
                string? category = _SelType == QualityCheckType.MultiSource ? "MultiSource" : "Standard";
                foreach (StandardCheck check in _Manager.StandardChecks.Where(p =>
                    string.Compare(p.Category, category, StringComparison.OrdinalIgnoreCase) == 0))
                {
                    Rule rule = new(check.Name);
                    // The shown text drops the first character of the check name, while the Rule
                    // keeps the full name.
                    ListViewItem item = lvRules.CreateItem(null, check.Name.Substring(1), "1262");
                    item.Tag = rule;
                    items.Add(item);
                }
                _SelIndex = 1;
                break;

            /// Custom rules
            case 2:
                RulePackage? package = _Manager.GetRulePackage(_SelType);
                // With no package the list stays empty.
                if (package != null)
                {
                    foreach (Rule rule in package.Rules)
                    {
                        ListViewItem item = lvRules.CreateItem(null, rule.Name, "1262");
                        item.Tag = rule;
                        items.Add(item);
                    }
                }
                _SelIndex = 2;
                break;
        }
        lvRules.Items.AddRange(items.ToArray());
        WinGlobals.SetExtendedFlags(lvRules, ListViewStyle.SelectFirst, null, null);
        // OK is enabled only when a rule is selected in the new list.
        btnOK.Enabled = lvRules.SelectedItems.Count == 1;
    }

    private void lvRules_SelectedIndexChanged(object sender, EventArgs e)
    {
        btnOK.Enabled = true;
    }

    private void lvRules_DoubleClick(object sender, EventArgs e)
    {
        // A double click accepts only when OK is enabled, and PerformClick routes it through
        // btnOK_Click.
        if (btnOK.Enabled)
        {
            btnOK.PerformClick();
        }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        // Returns without closing unless exactly one rule is selected.
        if (lvRules.SelectedItems.Count != 1)
        {
            return;
        }
        _Manager.SelCheckType = _SelType;
        // The Tag holds the Rule stored when the list was filled; for standard checks that is a
        // new Rule named after the check.
        _Manager.SelRule = lvRules.SelectedItems[0].Tag as Rule;
        DialogResult = DialogResult.OK;
        Close();
    }

    private void frmSelectRule_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Pairs with RestoreState in Load so size and position carry over to the next opening.
        SettingsManager.SaveState(this);
    }

    private void frmSelectRule_Resize(object sender, EventArgs e)
    {
        WinGlobals.SetExtendedFlags(lvRules, ListViewStyle.SelectFirst, null, null);
    }

    private void frmSelectRule_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Reactivates the owner so focus returns to it after the dialog closes.
        this.Owner?.Activate();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The Cancel button's DialogResult closes the form without running btnOK_Click, so the
    /// manager's selection is left unchanged.
    /// </summary>
    private void InitializeComponent()
    {
        lvRules = new ListView();
        btnCancel = new Button();
        btnOK = new Button();
        cmbCategory = new ComboBox();
        ColumnHeader colName = new ColumnHeader();
        this.SuspendLayout();

        colName.Text = "Name";
        colName.Width = 210;

        lvRules.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        lvRules.AutoArrange = false;
        lvRules.Columns.AddRange(new ColumnHeader[] { colName });
        lvRules.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        lvRules.FullRowSelect = true;
        lvRules.HeaderStyle = ColumnHeaderStyle.None;
        lvRules.HideSelection = false;
        lvRules.Location = new Point(8, 34);
        lvRules.MultiSelect = false;
        lvRules.Name = "lvRules";
        lvRules.ShowItemToolTips = true;
        lvRules.Size = new Size(306, 226);
        lvRules.Sorting = SortOrder.Ascending;
        lvRules.TabIndex = 1;
        lvRules.UseCompatibleStateImageBehavior = false;
        lvRules.View = View.Details;
        lvRules.SelectedIndexChanged += lvRules_SelectedIndexChanged;
        lvRules.DoubleClick += lvRules_DoubleClick;

        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(234, 266);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(80, 24);
        btnCancel.TabIndex = 3;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;

        btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOK.Location = new Point(148, 266);
        btnOK.Name = "btnOK";
        btnOK.Size = new Size(80, 24);
        btnOK.TabIndex = 2;
        btnOK.Text = "&OK";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += btnOK_Click;

        cmbCategory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbCategory.FormattingEnabled = true;
        cmbCategory.Location = new Point(8, 8);
        cmbCategory.Name = "cmbCategory";
        cmbCategory.Size = new Size(306, 21);
        cmbCategory.TabIndex = 0;
        cmbCategory.SelectedIndexChanged += cmbCategory_SelectedIndexChanged;

        AcceptButton = btnOK;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new Size(322, 297);
        this.Controls.Add(cmbCategory);
        this.Controls.Add(btnCancel);
        this.Controls.Add(btnOK);
        this.Controls.Add(lvRules);
        MaximizeBox = false;
        MinimizeBox = false;
        this.MinimumSize = new Size(338, 335);
        this.Name = "frmSelectRule";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        this.Text = "Select Rule";
        FormClosing += frmSelectRule_FormClosing;
        FormClosed += frmSelectRule_FormClosed;
        Load += frmSelectRule_Load;
        this.Resize += frmSelectRule_Resize;
        this.ResumeLayout(false);
    }
}
#pragma warning restore CA1001
