using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gcb.Extensibility
{
    // The plain base of the curve builder's small dialogs that GcbManager opens and that stand in
    // no folder (opened by GcbManager's Show* methods): a content area over an OK/Cancel bar.
    // OK runs Commit; the dialog closes with OK only when Commit succeeds.

    /// <summary>
    /// A modal dialog of the manager: content over an OK/Cancel bar.
    /// </summary>
    internal class frmGcbDialog : Form
    {
        protected readonly GcbManager Manager;
        protected readonly Panel pnlButtons;
        protected readonly Button btnOK;
        protected readonly Button btnCancel;

        protected frmGcbDialog(GcbManager manager, string title)
        {
            Manager = manager;
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            Width = 520;
            Height = 460;

            btnOK = new Button { Text = "OK", Width = 80, Anchor = AnchorStyles.Right | AnchorStyles.Top, Top = 8 };
            btnCancel = new Button { Text = "Cancel", Width = 80, Anchor = AnchorStyles.Right | AnchorStyles.Top, Top = 8, DialogResult = DialogResult.Cancel };
            pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            pnlButtons.Controls.Add(btnOK);
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Resize += (sender, e) =>
            {
                btnCancel.Left = pnlButtons.ClientSize.Width - btnCancel.Width - 8;
                btnOK.Left = btnCancel.Left - btnOK.Width - 6;
            };
            Controls.Add(pnlButtons);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += (sender, e) => Accept();
        }

        /// <summary>
        /// Runs Commit and closes with OK when it succeeds.
        /// </summary>
        protected void Accept()
        {
            if (!Commit())
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Saves or takes the dialog's result; false keeps the dialog open.
        /// </summary>
        protected virtual bool Commit() => true;

        /// <summary>
        /// Adds a control filling the area above the button bar.
        /// </summary>
        protected void AddContent(Control control)
        {
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            control.BringToFront();
        }
    }

    /// <summary>
    /// Edits one entity (a copy for existing ones) in a property grid; Commit saves it.
    /// </summary>
    internal abstract class frmGcbEditor<T> : frmGcbDialog where T : class
    {
        protected readonly PropertyGrid pgItem;
        protected T Item;
        protected readonly bool IsNew;

        protected frmGcbEditor(GcbManager manager, string title, T item, bool isNew, bool readOnly = false) : base(manager, title)
        {
            Item = item;
            IsNew = isNew;
            pgItem = new PropertyGrid { ToolbarVisible = false, HelpVisible = true, SelectedObject = item };
            AddContent(pgItem);
            if (readOnly)
            {
                pgItem.Enabled = false;
                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// Creates (new) or updates (existing) the entity; false when the server refused it.
        /// </summary>
        protected abstract bool Save(ref T item);

        /// <summary>
        /// Takes the saved entity as the manager's selection.
        /// </summary>
        protected virtual void Select(T item) { }

        protected override bool Commit()
        {
            T item = Item;
            if (!Save(ref item))
                return false;
            Item = item;
            Select(item);
            return true;
        }
    }

    /// <summary>
    /// Picks entities from a list; double-click or OK takes the selection.
    /// </summary>
    internal abstract class frmGcbPicker<T> : frmGcbDialog where T : class
    {
        protected readonly ListView lvItems;

        protected frmGcbPicker(GcbManager manager, string title, bool multiSelect, params string[] columns) : base(manager, title)
        {
            lvItems = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = multiSelect };
            foreach (string column in columns)
                lvItems.Columns.Add(column, 150);
            AddContent(lvItems);
            lvItems.DoubleClick += (sender, e) => { if (lvItems.SelectedItems.Count > 0) Accept(); };
            lvItems.SelectedIndexChanged += (sender, e) => btnOK.Enabled = lvItems.SelectedItems.Count > 0;
            btnOK.Enabled = false;
        }

        /// <summary>
        /// Lists the items, one row of cells each.
        /// </summary>
        protected void Fill(IEnumerable<T> items, Func<T, string[]> cells)
        {
            lvItems.BeginUpdate();
            lvItems.Items.Clear();
            if (items != null)
                foreach (T item in items)
                    lvItems.Items.Add(new ListViewItem(cells(item)) { Tag = item });
            lvItems.EndUpdate();
        }

        protected IEnumerable<T> SelectedItems => lvItems.SelectedItems.Cast<ListViewItem>().Select(i => (T)i.Tag);

        /// <summary>
        /// Takes the selected items as the manager's selection; false keeps the dialog open.
        /// </summary>
        protected abstract bool Select(IEnumerable<T> items);

        protected override bool Commit() => SelectedItems.Any() && Select(SelectedItems.ToList());
    }
}
