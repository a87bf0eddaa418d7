/*
 * Runs a two-pane "New File" picker: the left grid lists categories and the right grid lists the
 * file types of the selected category, both drawn by hand from ItemInfo lists instead of cell
 * values. The Load handler builds those lists, sizes the grids and then calls the category
 * selection handler itself, which points _ActiveTypes at the matching list and fills the types
 * grid. Selecting exactly one type enables Open; Open or a double-click maps the type's key to a
 * FileTabInfo, stores it in the manager's SelFile and closes the dialog with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using ObteTo.Gdm.Core;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Ide
{
    internal partial class frmNewFile : Form
    {

        #region Fields & Properties

        /// <summary>
        /// Receives the chosen FileTabInfo in SelFile, so the caller can read the choice once the
        /// dialog returns OK.
        /// </summary>
        private readonly IdeManager _MngRef;
        private List<ItemInfo> _Categories;
        private List<ItemInfo> _FileTypes;
        private List<ItemInfo> _ScriptTypes;
        /// <summary>
        /// Holds the same list object as _FileTypes or _ScriptTypes, not a copy; the types grid's
        /// painting and the Open handler both index it by row number.
        /// </summary>
        private List<ItemInfo> _ActiveTypes;

        #endregion

        #region Constructor

        public frmNewFile(IdeManager manager)
        {
            InitializeComponent();
            _MngRef = manager;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Reads the single selected type row, which the SelectionChanged handler makes sure exists
        /// by enabling Open only for one selected row. A key with no matching case leaves sel as
        /// the default FileTabInfo built on the first line.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            var sel = new FileTabInfo();
            switch(_ActiveTypes[dgTypes.SelectedRows[0].Index].Key)
            {
                case "2120":
                    sel = new FileTabInfo(MyApp.IdeWindows.GetNextTabName("HtmlPage.htm"),SchemaResolverKind.Html);
                    break;
                case "2121":
                    sel = new FileTabInfo(MyApp.IdeWindows.GetNextTabName("XMLFile.xml"),SchemaResolverKind.XmlFile);
                    break;
                case "2122":
                    sel = new FileTabInfo(MyApp.IdeWindows.GetNextTabName("XMLSchema.xsd"),SchemaResolverKind.XmlSchema);
                    break;
                case "2123":
                    sel = new FileTabInfo(MyApp.IdeWindows.GetNextTabName("XSLTFile.xslt"),SchemaResolverKind.Xslt);
                    break;
                case "1544":
                    sel = new FileTabInfo(MyApp.IdeWindows.GetNextTabName("CSharpScript.gdmcs"), ScriptLanguage.CSharp);
                    break;
                case "1543":
                    sel = new FileTabInfo(MyApp.IdeWindows.GetNextTabName("VBScript.gdmvb"), ScriptLanguage.VisualBasic);
                    break;
                case "2131":
                    sel = new FileTabInfo(MyApp.IdeWindows.GetNextTabName("TextFile.txt"), FileTabInfo.FileKind.Text);
                    break;
            }
            _MngRef.SelFile = sel;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Goes through PerformClick only while Open is enabled, so a double-click with no type
        /// selected never reaches SelectedRows[0].
        /// </summary>
        private void dgTypes_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if(btnOpen.Enabled)btnOpen.PerformClick();
        }

        private void dgTypes_SelectionChanged(object sender, EventArgs e)
        {
            btnOpen.Enabled = dgTypes.SelectedRows.Count==1;
        }

        /// <summary>
        /// The first category row maps to the file types and any other row maps to the script
        /// types. _ActiveTypes is set before RowCount because the new rows are painted from it.
        /// Selecting row 0 of the types grid raises its SelectionChanged, which enables Open.
        /// </summary>
        private void dgCategories_SelectionChanged(object sender, EventArgs e)
        {
            if(dgCategories.SelectedRows.Count == 1)
            {
                _ActiveTypes = dgCategories.Rows[0].Selected ? _FileTypes : _ScriptTypes;
                dgTypes.RowCount = _ActiveTypes.Count;
                dgTypes.Rows[0].Selected = true;
            }
            else
            {
                // With no single category selected, the types grid is emptied and Open is
                // disabled, so nothing stale can be chosen.
                dgTypes.RowCount = 0;
                btnOpen.Enabled = false;
            }
        }

        /// <summary>
        /// Draws each cell as an icon followed by two lines of text and sets Handled so the default
        /// painting of the empty cell text does not draw over it. With the 38-pixel row height the
        /// icon sits 3 pixels in and 2 down, the name starts at x+38, y+5, and the description sits
        /// one font height lower in a lighter color.
        /// </summary>
        private void dgTypes_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            e.PaintBackground(e.ClipBounds, true);
            e.Graphics.DrawImage(_ActiveTypes[e.RowIndex].Image, e.CellBounds.Left + 3, e.CellBounds.Top + 2);
            TextRenderer.DrawText(e.Graphics, _ActiveTypes[e.RowIndex].Name, e.CellStyle.Font,
                                  new Point(e.CellBounds.Left + 38, e.CellBounds.Top + 5), SystemColors.WindowText);
            TextRenderer.DrawText(e.Graphics, _ActiveTypes[e.RowIndex].Description, e.CellStyle.Font,
                                  new Point(e.CellBounds.Left + 38, e.CellBounds.Top + e.CellStyle.Font.Height + 5), ControlPaint.Light(SystemColors.WindowText));
            e.Handled = true;
        }

        /// <summary>
        /// Uses the same layout as the types grid, reading from _Categories by row index.
        /// </summary>
        private void dgCategories_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            e.PaintBackground(e.ClipBounds, true);
            e.Graphics.DrawImage(_Categories[e.RowIndex].Image, e.CellBounds.Left + 3, e.CellBounds.Top + 2);
            TextRenderer.DrawText(e.Graphics, _Categories[e.RowIndex].Name, e.CellStyle.Font,
                                  new Point(e.CellBounds.Left + 38, e.CellBounds.Top + 5), SystemColors.WindowText);
            TextRenderer.DrawText(e.Graphics, _Categories[e.RowIndex].Description, e.CellStyle.Font,
                                  new Point(e.CellBounds.Left + 38, e.CellBounds.Top + e.CellStyle.Font.Height + 5), ControlPaint.Light(SystemColors.WindowText));
            e.Handled = true;
        }

        /// <summary>
        /// Both grids get identical settings: one full-row selection at a time, no headers or
        /// borders between cells, fixed 38-pixel rows, and no editing, adding, deleting or resizing
        /// by the user.
        /// </summary>
        private void frmNewFile_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            dgCategories.SetOptimizedDoubleBuffer(true);
            dgCategories.StandardTab = true;
            dgCategories.AllowDrop = false;
            dgCategories.AllowUserToAddRows = false;
            dgCategories.AllowUserToDeleteRows = false;
            dgCategories.AllowUserToOrderColumns = false;
            dgCategories.AllowUserToResizeColumns = false;
            dgCategories.AllowUserToResizeRows = false;
            dgCategories.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgCategories.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            dgCategories.BorderStyle = BorderStyle.Fixed3D;
            dgCategories.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgCategories.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgCategories.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgCategories.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgCategories.MultiSelect = false;
            dgCategories.RowHeadersVisible = false;
            dgCategories.ColumnHeadersVisible = false;
            dgCategories.RowTemplate.Height = 38;
            dgCategories.ReadOnly = true;
            dgCategories.VirtualMode = false;

            dgTypes.SetOptimizedDoubleBuffer(true);
            dgTypes.StandardTab = true;
            dgTypes.AllowDrop = false;
            dgTypes.AllowUserToAddRows = false;
            dgTypes.AllowUserToDeleteRows = false;
            dgTypes.AllowUserToOrderColumns = false;
            dgTypes.AllowUserToResizeColumns = false;
            dgTypes.AllowUserToResizeRows = false;
            dgTypes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgTypes.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            dgTypes.BorderStyle = BorderStyle.Fixed3D;
            dgTypes.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgTypes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgTypes.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgTypes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgTypes.MultiSelect = false;
            dgTypes.RowHeadersVisible = false;
            dgTypes.ColumnHeadersVisible = false;
            dgTypes.RowTemplate.Height = 38;
            dgTypes.ReadOnly = true;
            dgTypes.VirtualMode = false;
            ResumeLayout();

            // The key of each item doubles as the resource id of its icon and as the case label in
            // btnOpen_Click, so a new type needs matching entries in both places.
            _Categories = new List<ItemInfo>();
            _ScriptTypes = new List<ItemInfo>();
            _FileTypes = new List<ItemInfo>();

            _Categories.Add(new ItemInfo("974", "General", GlobalResources.LoadGlbResImage(974, ImageSize.Icon32), "General file types"));
            _FileTypes.Add(new ItemInfo("2120", "HTML Page", GlobalResources.LoadGlbResImage(2120, ImageSize.Icon32), "An empty HTML page"));
            _FileTypes.Add(new ItemInfo("2131", "Text File", GlobalResources.LoadGlbResImage(2131, ImageSize.Icon32), "A blank text file"));
            _FileTypes.Add(new ItemInfo("2121", "XML File", GlobalResources.LoadGlbResImage(2121, ImageSize.Icon32), "A blank XML file"));
            _FileTypes.Add(new ItemInfo("2122", "XML Schema", GlobalResources.LoadGlbResImage(2122, ImageSize.Icon32), "A schema for describing XML documents"));
            _FileTypes.Add(new ItemInfo("2123", "XSLT File", GlobalResources.LoadGlbResImage(2123, ImageSize.Icon32), "A stylesheet used to transform XML documents"));

            // The script category and its two types are added only when the named extension is
            // installed; without it, _ScriptTypes stays empty and the category grid has just one
            // row.
            if(IdeAppExt.IsExtensionInstalled(".NET Scripting"))
            {
                _Categories.Add(new ItemInfo("1545", "Script", GlobalResources.LoadGlbResImage(1545, ImageSize.Icon32), "Scripting file types"));
                _ScriptTypes.Add(new ItemInfo("1544", "C# Script", GlobalResources.LoadGlbResImage(1544, ImageSize.Icon32), "An empty Veldelia script using C#"));
                _ScriptTypes.Add(new ItemInfo("1543", "VB Script", GlobalResources.LoadGlbResImage(1543, ImageSize.Icon32), "An empty Veldelia script using VB"));
            }

            // Cells hold no values; RowCount only creates rows that the CellPainting handlers fill
            // from the lists.
            dgCategories.Columns.Clear();
            dgCategories.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Name" });
            dgCategories.RowCount = _Categories.Count;

            dgTypes.Columns.Clear();
            dgTypes.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Name" });
            // Called directly so the types grid is filled from whatever category is selected once
            // the rows exist, instead of depending on an event having fired during setup.
            dgCategories_SelectionChanged(dgCategories, EventArgs.Empty);

            // Focus goes to the types grid so the keyboard acts on the type list and Enter reaches
            // the Open button through AcceptButton.
            dgTypes.Select();
        }

        /// <summary>
        /// Brings the owning window back to the front when the dialog closes; a dialog shown with
        /// no owner skips this.
        /// </summary>
        private void frmNewFile_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        #endregion

        #region Subclasses

        /// <summary>
        /// Read-only entry for one grid row: the key that drives the Open switch, plus the name,
        /// icon and description drawn in the cell.
        /// </summary>
        private class ItemInfo
        {
            private readonly string _Key;
            private readonly string _Name;
            private readonly Image _Image;
            private readonly string _Description;
            public string Key { get { return _Key; } }
            public string Name { get { return _Name; } }
            public string Description { get { return _Description; } }
            public Image Image { get { return _Image; } }

            public ItemInfo(string key, string name, Image image, string description)
            {
                _Key = key;
                _Name = name;
                _Image = image;
                _Description = description;
            }
        }

        #endregion
    }
}
