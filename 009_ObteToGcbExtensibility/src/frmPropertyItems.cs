/*
 * Lists a property set by name and value and lets the user edit the selected item in a grid.
 * Selecting a row puts that item into the grid. Each grid edit reloads the list. Commit hands the
 * set to the manager.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowEditProperties: lists a property set by name and
    // value; the selected item is edited in a grid unless read-only. OK hands the set to the
    // manager as SelProperties.

    /// <summary>
    /// Edits a set of property items.
    /// </summary>
    internal class frmPropertyItems : frmGcbDialog
    {
        /// <summary>
        /// Never null, because a null set passed in is replaced by an empty one. Grid edits change
        /// this same instance, and Commit passes it on as it is.
        /// </summary>
        private readonly PropertyItems _Properties;
        private readonly OriginKind _Origin;
        private readonly ListView lvProperties;
        private readonly PropertyGrid pgProperty;

        public frmPropertyItems(GcbManager manager, PropertyItems properties, OriginKind origin, bool readOnly) : base(manager, "Properties")
        {
            _Properties = properties ?? new PropertyItems();
            _Origin = origin;

            pgProperty = new PropertyGrid { Dock = DockStyle.Bottom, Height = 160, ToolbarVisible = false, HelpVisible = false, Enabled = !readOnly };
            // Reloading the whole list after a grid edit keeps the Value column in step with the
            // edited item.
            pgProperty.PropertyValueChanged += (sender, e) => LoadProperties();
            Controls.Add(pgProperty);

            lvProperties = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
            lvProperties.Columns.Add("Name", 200);
            lvProperties.Columns.Add("Value", 250);
            // The grid gets the item object itself from Tag, so edits land directly in
            // _Properties. An empty selection clears the grid.
            lvProperties.SelectedIndexChanged += (sender, e) =>
                pgProperty.SelectedObject = lvProperties.SelectedItems.Count > 0 ? lvProperties.SelectedItems[0].Tag : null;
            AddContent(lvProperties);

            // When read-only, both the grid and OK are disabled, so the dialog can only be
            // cancelled.
            btnOK.Enabled = !readOnly;
            LoadProperties();
        }

        private void LoadProperties()
        {
            lvProperties.BeginUpdate();
            lvProperties.Items.Clear();
            // Casting to object lists items of any type. An item without IReadOnlyBasePropertyItem
            // shows its ToString. An item that is not a PropertyItem shows an empty value, because
            // Convert.ToString of null gives "".
            foreach (var item in _Properties.Cast<object>())
            {
                var readOnlyItem = item as IReadOnlyBasePropertyItem;
                lvProperties.Items.Add(new ListViewItem(new[] { readOnlyItem?.Name ?? item.ToString(), Convert.ToString((item as PropertyItem)?.Value) }) { Tag = item });
            }
            lvProperties.EndUpdate();
        }

        protected override bool Commit()
        {
            // Returns true with no checks; the edits were already applied when they were made.
            Manager.SelProperties = _Properties;
            return true;
        }
    }
}
