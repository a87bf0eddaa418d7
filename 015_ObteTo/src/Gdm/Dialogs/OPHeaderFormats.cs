/*
 * Options page for editing a set of named header format templates. System entries are read-only;
 * user-defined entries can be created, renamed, edited and removed, and any entry can be marked as
 * default with Id -1, which also shows it in bold. Formats are loaded by key into _Formats, and
 * each list view item's Tag holds the same PropertyItem, so edits made through the list change the
 * objects that Commit renumbers and saves. A field list, built on Load from names found by
 * reflection and names supplied by the host, lets the user insert field text into the format
 * through double-click, the Insert key, or drag and drop. The name dialogs share Input_Action as
 * their callback, and _Action tells it which command is running.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;

namespace ObteTo.Gdm.Dialogs
{
    internal class OPHeaderFormats : OptionPage
    {
        /// <summary>
        /// Working copy of the formats. Every entry is also the Tag of one lvFormats item, so
        /// additions and removals must touch both collections, as tbNew_Click and tbDelete_Click
        /// do.
        /// </summary>
        private readonly PropertyItems _Formats = new PropertyItems(50);
        /// <summary>
        /// Maps field name to description, kept sorted by name. lstFields_SelectedIndexChanged
        /// looks descriptions up here using the list entry's ToString() as the key.
        /// </summary>
        private readonly SortedDictionary<string, string> _Fields = new SortedDictionary<string, string>();
        private readonly CommonDialogs _MngRef;
        private readonly string _Key;
        /// <summary>
        /// Set by each command before it opens a dialog; Input_Action reads it to choose which
        /// duplicate-name check applies.
        /// </summary>
        private MenuCmdFlag _Action;
        /// <summary>
        /// Snapshot of the last field multi-selection. MouseDown uses it to restore the group when
        /// a press on one of its items has collapsed the selection, so several fields can be
        /// dragged together.
        /// </summary>
        private int[] _SelIndexes = new int[0];
        /// <summary>
        /// Area around the mouse-down point that the pointer must leave to start a drag;
        /// Rectangle.Empty means no drag is armed.
        /// </summary>
        private Rectangle _DragRect;
        /// <summary>
        /// True while MouseDown rebuilds the selection, so SelectedIndexChanged does not overwrite
        /// _SelIndexes with the partial states in between.
        /// </summary>
        private bool _RestoringDragSel;
        private IContainer components;

        public OPHeaderFormats()
        {
            // This call is required by the component designer.
            this.InitializeComponent();
            this.InitializeControls();
        }

        /// <summary>
        /// _Key must be assigned before InitializeFormats runs, because that method passes it to
        /// GetHeaderFormats to choose which format set to load.
        /// </summary>
        public OPHeaderFormats(CommonDialogs manager, string key)
            : this()
        {
            this._MngRef = manager;
            this._Key = key;
            this.InitializeFormats();
        }

        /// <summary>
        /// Asks for a name through the manager's input dialog, which Input_Action validates under
        /// Create. On OK, adds a user-defined entry holding the default text from resource 388 and
        /// selects it so the editor shows it.
        /// </summary>
        private void tbNew_Click(object sender, EventArgs e)
        {
            var lblName = new Label { AutoSize = true, Text = "&Name:", Location = new Point(8, 60) };
            var txtName = new TextBox { Name = "txtName", Location = new Point(84, 58), Width = 250 };
            this._Action = MenuCmdFlag.Create;
            this._MngRef.Callback = Input_Action;
            if (this._MngRef.ShowInput(new Control[] { lblName, txtName }, "Header Format", ResModule.LoadResString(383),
                                       GlobalResources.LoadGlbResImage(2161, ImageSize.Large)) != DialogResult.OK)
                return;
            var item = new PropertyItem(txtName.Text.Trim(), BaseType.String, string.Empty);
            var it = new ListViewItem(item.Name, "2161");
            item.Value = ResModule.LoadResString(388);
            it.SubItems.Add("User-defined");
            it.Tag = item;
            this._Formats.Add(item);
            this.lvFormats.Items.Add(it);
            // Selecting the new item raises lvFormats_SelectedIndexChanged, which loads its text
            // into txtFormat and sets the buttons before focus moves to the editor.
            it.Selected = true;
            this.txtFormat.Select();
            this.SetChanged();
        }

        /// <summary>
        /// Reads SelectedItems[0] without a check. This relies on tbRename being enabled only when
        /// exactly one non-static item is selected; the double-click path also checks that flag.
        /// </summary>
        private void tbRename_Click(object sender, EventArgs e)
        {
            var lblName = new Label { AutoSize = true, Text = "&Name:", Location = new Point(8, 60) };
            var txtName = new TextBox { Name = "txtName", Location = new Point(84, 58), Width = 250 };
            var item = (PropertyItem)this.lvFormats.SelectedItems[0].Tag;
            this._Action = MenuCmdFlag.Update;
            this._MngRef.Callback = Input_Action;
            txtName.Text = item.Name;
            if (this._MngRef.ShowInput(new Control[] { lblName, txtName }, "Header Format", ResModule.LoadResString(383),
                                       GlobalResources.LoadGlbResImage(2161, ImageSize.Large)) != DialogResult.OK)
                return;
            // Only the name changes; the PropertyItem object and its position in _Formats stay the
            // same.
            item.Name = txtName.Text.Trim();
            this.lvFormats.SelectedItems[0].Text = item.Name;
            this.SetChanged();
        }

        /// <summary>
        /// Copies the trimmed editor text into the selected item, so leading and trailing blank
        /// lines or spaces are not kept. Empty text is refused and focus returns to the editor.
        /// </summary>
        private void tbUpdate_Click(object sender, EventArgs e)
        {
            var item = (PropertyItem)this.lvFormats.SelectedItems[0].Tag;
            var format = txtFormat.Text.Trim();
            this._Action = MenuCmdFlag.Modify;
            if (!string.IsNullOrEmpty(format))
            {
                item.Value = format;
                // Stays disabled until txtFormat_TextChanged sees the next edit.
                this.tbUpdate.Enabled = false;
                this.SetChanged();
            }
            else
            {
                TaskDialog.Show(ResModule.LoadResString(384), TaskDialogIcon.Information);
                this.txtFormat.Select();
            }
        }

        private void tbDelete_Click(object sender, EventArgs e)
        {
            var item = (PropertyItem)this.lvFormats.SelectedItems[0].Tag;
            this._Action = MenuCmdFlag.Delete;
            if (TaskDialog.Show(ResModule.LoadResString(385, item.Name), TaskDialogIcon.Warning,
                                TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
                return;
            var it = this.lvFormats.SelectedItems[0];
            // Picks the item that will sit next in line after removal: the same index if a later
            // item will slide up, otherwise the one before. With 3 items, deleting index 0 gives 0
            // and deleting index 2 gives 1; deleting the only item gives -1.
            var idx = it.Index < lvFormats.Items.Count - 1 ? it.Index : it.Index - 1;
            this.lvFormats.Items.Remove(this.lvFormats.SelectedItems[0]);
            this._Formats.Remove(item);
            // When no index is left to select, the handler is called directly so the editor and
            // buttons show the empty state.
            if (CoreExtensions.IsBetween(idx, 0d, lvFormats.Items.Count - 1))
                this.lvFormats.Items[idx].Selected = true;
            else lvFormats_SelectedIndexChanged(lvFormats, EventArgs.Empty);
            this.lvFormats.Select();
            this.SetChanged();
        }

        /// <summary>
        /// Clears the Id -1 mark and bold font from every item, then gives both to the selected
        /// one, so only one entry carries -1 afterward.
        /// </summary>
        private void tbDefault_Click(object sender, EventArgs e)
        {
            var item = (PropertyItem)this.lvFormats.SelectedItems[0].Tag;
            foreach (ListViewItem it in this.lvFormats.Items)
            {
                var fi = (PropertyItem)it.Tag;
                if (fi.Id == -1)
                {
                    fi.Id = 0;
                    it.Font = new Font(it.Font, FontStyle.Regular);
                }
            }
            item.Id = -1;
            this.lvFormats.SelectedItems[0].Font = new Font(this.lvFormats.SelectedItems[0].Font, FontStyle.Bold);
            this.tbDefault.Enabled = false;
            this.SetChanged();
        }

        /// <summary>
        /// Runs for the name dialogs and acts only on DefaultAction. The TextBox is found by its
        /// name "txtName" among the controls passed in WParam. Setting e.Cancel keeps the dialog
        /// open so the user can correct the name.
        /// </summary>
        private void Input_Action(object sender, DialogActionEventArgs e)
        {
            if (e.Action != DialogAction.DefaultAction) return;
            var inputBox = (TextBox)((Control.ControlCollection)e.WParam).Find("txtName", true)[0];
            var value = inputBox.Text.Trim();
            if (string.IsNullOrEmpty(value))
            {
                TaskDialog.Show(ResModule.LoadResString(386), TaskDialogIcon.Information);
                inputBox.Select();
                e.Cancel = true;
            }
            switch (this._Action)
            {
                case MenuCmdFlag.Create:
                    if (this._Formats.Contains(value))
                    {
                        TaskDialog.Show(ResModule.LoadResString(387, value), TaskDialogIcon.Information);
                        inputBox.Select();
                        e.Cancel = true;
                    }
                    break;
                // A name match is accepted only when it is the item being renamed, so keeping the
                // current name passes the check.
                case MenuCmdFlag.Update:
                    var current = (PropertyItem)this.lvFormats.SelectedItems[0].Tag;
                    var dest = this._Formats.Find(value, FindByMethod.Name, int.MinValue, true);
                    if (dest != null && !current.Equals(dest))
                    {
                        TaskDialog.Show(ResModule.LoadResString(387, value), TaskDialogIcon.Information);
                        inputBox.Select();
                        e.Cancel = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Numbers every non-default item 1, 2, 3… in list order before saving; the default keeps
        /// -1. For example, Ids [0, -1, 5] become [1, -1, 2].
        /// </summary>
        protected override void Commit()
        {
            int i = 1;
            foreach (var item in this._Formats.Where(item => item.Id > -1))
            {
                item.Id = i;
                i++;
            }
            CommonDialogs.SaveHeaderFormats(this._Formats);
            base.Commit();
        }

        protected override void Apply()
        {
            SettingsManager.ApplyTheme(this);
            base.Apply();
        }

        /// <summary>
        /// Reloads the formats from storage when the host replaces or resets texts, which discards
        /// unsaved list edits, then marks the page changed.
        /// </summary>
        protected override void OnDialogAction(DialogActionEventArgs e)
        {
            switch (e.Action)
            {
                case DialogAction.TextReplace:
                case DialogAction.TextReset:
                    this.InitializeFormats();
                    this.SetChanged();
                    break;
            }
        }

        /// <summary>
        /// With exactly one item selected, shows its text and makes the editor, Rename and Remove
        /// available only for non-static types. Default is enabled unless the item already has Id
        /// -1. Otherwise everything is cleared and locked.
        /// </summary>
        private void lvFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvFormats.SelectedItems.Count == 1)
            {
                var item = (PropertyItem)this.lvFormats.SelectedItems[0].Tag;
                this.txtFormat.Text = item.Value.NormalizeNewLine();
                this.txtFormat.SetReadOnly(item.Type.IsStatic());
                this.tbRename.Enabled = !item.Type.IsStatic();
                this.tbRemove.Enabled = this.tbRename.Enabled;
                this.tbDefault.Enabled = item.Id > -1;
            }
            else
            {
                this.txtFormat.Clear();
                this.txtFormat.SetReadOnly(true);
                this.tbRename.Enabled = false;
                this.tbRemove.Enabled = false;
                this.tbDefault.Enabled = false;
            }
            // Setting txtFormat.Text above raises TextChanged, which can enable Update. This final
            // reset keeps a freshly loaded, unedited text from counting as a change.
            this.tbUpdate.Enabled = false;
        }

        private void lvFormats_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.tbRename.Enabled) tbRename_Click(tbRename, EventArgs.Empty);
        }

        private void lstFields_DoubleClick(object sender, EventArgs e)
        {
            if (!txtFormat.ReadOnly && lstFields.SelectedItem != null)
                txtFormat.SelectedText = lstFields.GetSelData<string>();
        }

        /// <summary>
        /// Inserts each selected field in order. After each SelectedText assignment the caret sits
        /// after the inserted text with nothing selected, so fields are joined with no separator.
        /// For example, {A} and {B} become "{A}{B}", unlike a drop, which puts them on separate
        /// lines.
        /// </summary>
        private void lstFields_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Insert || this.txtFormat.ReadOnly) return;
            foreach (var i in this.lstFields.SelectedIndices)
                this.txtFormat.SelectedText = ItemData.GetItem<string>(this.lstFields, (int)i);
        }

        private void lstFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_RestoringDragSel && lstFields.SelectedIndices.Count > 0)
            {
                var indices = lstFields.SelectedIndices;
                if (indices.Count != _SelIndexes.Length) _SelIndexes = new int[indices.Count];
                indices.CopyTo(_SelIndexes, 0);
            }
            // A description is shown only for a single selection; multi-selections clear the
            // label.
            lblDesc.Text = lstFields.SelectedIndices.Count == 1 ? _Fields[lstFields.SelectedItems[0].ToString()] : string.Empty;
        }

        /// <summary>
        /// Arms a drag when the left button is pressed on a selected item or with Shift held. With
        /// no modifier and the pressed item in the snapshot, the snapshot is reselected first. The
        /// drag box is centered on the press point; with a 4×4 DragSize, a press at (50,30) gives
        /// the box (48,28,4,4).
        /// </summary>
        private void lstFields_MouseDown(object sender, MouseEventArgs e)
        {
            var idx = lstFields.IndexFromPoint(e.Location);
            if (idx > -1 && Control.MouseButtons == MouseButtons.Left && (lstFields.GetSelected(idx) || Control.ModifierKeys == Keys.Shift))
            {
                if (Control.ModifierKeys == Keys.None && Array.IndexOf(_SelIndexes, idx) > -1)
                {
                    _RestoringDragSel = true;
                    lstFields.SelectedIndices.Clear();
                    foreach (var i in _SelIndexes) lstFields.SetSelected(i, true);
                    lstFields.SetSelected(idx, true);
                    _RestoringDragSel = false;
                }
                var size = SystemInformation.DragSize;
                _DragRect = new Rectangle(new Point(e.X - size.Width / 2, e.Y - size.Height / 2), size);
            }
            else _DragRect = Rectangle.Empty;
        }

        private void lstFields_MouseMove(object sender, MouseEventArgs e)
        {
            // Starts the copy drag only once the pointer leaves the armed box with the left button
            // still down, and sends the selected entries' data as a string array.
            if (e.Button == MouseButtons.Left && _DragRect != Rectangle.Empty && !_DragRect.Contains(e.X, e.Y)
                && lstFields.SelectedIndices.Count > 0)
                lstFields.DoDragDrop(lstFields.GetSelDatas<string>().ToArray(), DragDropEffects.Copy);
        }

        private void lstFields_MouseUp(object sender, MouseEventArgs e)
        {
            _DragRect = Rectangle.Empty;
        }

        private void lstFields_MouseLeave(object sender, EventArgs e)
        {
            // Drops the snapshot so a selection from an earlier visit is not restored by a later
            // press.
            _SelIndexes = new int[0];
        }

        private void txtFormat_DragDrop(object sender, DragEventArgs e)
        {
            // A single string is inserted as is; an array is joined with CRLF so each field lands
            // on its own line.
            if (e.Data.GetDataPresent(typeof(string)))
                txtFormat.SelectedText = (string)e.Data.GetData(typeof(string));
            else if (e.Data.GetDataPresent(typeof(string[])))
                txtFormat.SelectedText = string.Join("\r\n", (string[])e.Data.GetData(typeof(string[])));
        }

        private void txtFormat_DragOver(object sender, DragEventArgs e)
        {
            // Focuses the editor and moves the caret to the character under the pointer, converted
            // from screen coordinates, so the drop inserts where the pointer is. Read-only editors
            // and non-text data get no effect.
            txtFormat.Select();
            if (!txtFormat.ReadOnly && (e.Data.GetDataPresent(typeof(string)) || e.Data.GetDataPresent(typeof(string[]))))
            {
                txtFormat.SelectionStart = txtFormat.GetCharIndexFromPosition(txtFormat.PointToClient(new Point(e.X, e.Y)));
                txtFormat.SelectionLength = 0;
                e.Effect = DragDropEffects.Copy;
            }
            else e.Effect = DragDropEffects.None;
        }

        private void txtFormat_TextChanged(object sender, EventArgs e)
        {
            if (!txtFormat.ReadOnly && lvFormats.SelectedItems.Count == 1)
                tbUpdate.Enabled = true;
        }

        private void txtFormat_GotFocus(object sender, EventArgs e)
        {
            // Stores the form's accept button in the editor's Tag while the editor has focus;
            // LostFocus puts it back.
            if (ParentForm != null) txtFormat.Tag = ParentForm.AcceptButton;
        }

        private void txtFormat_LostFocus(object sender, EventArgs e)
        {
            if (ParentForm != null) ParentForm.AcceptButton = txtFormat.Tag as IButtonControl;
        }

        /// <summary>
        /// Names found by reflection are added first with empty descriptions. Host entries from
        /// TextRetrieve "Fields" then use their first non-empty line as the name and the second as
        /// the description. Existing names are skipped, so "Date\n\nCurrent date" gives Date →
        /// "Current date" unless Date was already present.
        /// </summary>
        private void OPHeaderFormats_Load(object sender, EventArgs e)
        {
            var names = this.GetDefinedNames();
            if (names != null)
                foreach (var name in names)
                    if (!this._Fields.ContainsKey(name))
                        this._Fields.Add(name, string.Empty);
            object arg = null;
            ExecAction(DialogAction.TextRetrieve, "Fields", ref arg);
            if (arg is IEnumerable<string>)
                foreach (var item in ((IEnumerable<string>)arg).Where(sv => !string.IsNullOrEmpty(sv)))
                {
                    var sa = item.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
                    if (sa.Length > 0 && !string.IsNullOrEmpty(sa[0]) && !this._Fields.ContainsKey(sa[0]))
                        this._Fields.Add(sa[0], sa.Length > 1 ? sa[1] : string.Empty);
                }
            lstFields.BeginUpdate();
            foreach (var item in _Fields)
                lstFields.Items.Add(new ItemData(item.Key, "{" + item.Key + "}"));
            lstFields.EndUpdate();
            if (lstFields.Items.Count > 0)
                lstFields.SelectedIndex = 0;
            // Called directly so lblDesc is also updated when the list is empty and no selection
            // change occurs.
            lstFields_SelectedIndexChanged(lstFields, EventArgs.Empty);
        }

        private void InitializeControls()
        {
            this.SuspendLayout();
            SettingsManager.ApplyTheme(this);
            this.tbNew.Image = GlobalResources.LoadGlbResImage(600, ImageSize.Small);
            this.tbRename.Image = GlobalResources.LoadGlbResImage(763, ImageSize.Small);
            this.tbUpdate.Image = GlobalResources.LoadGlbResImage(756, ImageSize.Small);
            this.tbRemove.Image = GlobalResources.LoadGlbResImage(757, ImageSize.Small);
            this.tbDefault.Image = GlobalResources.LoadGlbResImage(1797, ImageSize.Small);
            this.lvFormats.SmallImageList = GlobalResources.NewImageList(ImageSize.Small);
            GlobalResources.AddGlbResImages(this.lvFormats.SmallImageList, new[] { "2161" }, ImageSize.Small);
            WinGlobals.SetExtendedFlags(this.txtFormat, TextBoxStyle.TabStop | TextBoxStyle.WantTabs, 2, 2);
            this.ResumeLayout();
        }

        /// <summary>
        /// Rebuilds the list from storage. Entries that IsEmpty reports get the default text from
        /// resource 388, the Id -1 entry is bolded, and the first item is selected.
        /// </summary>
        private void InitializeFormats()
        {
            this._Formats.Clear();
            this._Formats.AddRange(CommonDialogs.GetHeaderFormats(this._Key));
            this.lvFormats.BeginUpdate();
            this.lvFormats.Items.Clear();
            foreach (var item in this._Formats)
            {
                var it = this.lvFormats.Items.Add(null, item.Name, "2161");
                it.SubItems.Add(item.Type.IsStatic() ? "System" : "User-defined");
                if (item.IsEmpty()) item.Value = ResModule.LoadResString(388);
                if (item.Id == -1) it.Font = new Font(it.Font, FontStyle.Bold);
                it.Tag = item;
            }
            this.lvFormats.EndUpdate();
            if (this.lvFormats.Items.Count > 0) this.lvFormats.Items[0].Selected = true;
            // Called directly so the editor and buttons are reset even when no format was loaded.
            this.lvFormats_SelectedIndexChanged(this.lvFormats, EventArgs.Empty);
        }

        /// <summary>
        /// Looks up field names by reflection in an already loaded ObteTo.DataLibrary assembly;
        /// if the assembly or method is absent, or the call throws, it returns an empty array.
        /// </summary>
        protected virtual string[] GetDefinedNames()
        {
            try
            {
                // Only non-dynamic assemblies with exactly this name are searched. The method is
                // invoked as a static member with a null target, and the first non-null array is
                // returned.
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().Where(
                    asm => !asm.IsDynamic && asm.GetName().Name.Equals("ObteTo.DataLibrary")))
                {
                    var result = asm.GetType("ObteTo.DataLibrary.DataProperties")?.InvokeMember(
                        "GetDefinedNames", System.Reflection.BindingFlags.InvokeMethod, null, null,
                        new object[0]) as string[];
                    if (result != null) return result;
                }
            }
            catch
            {
            }
            return new string[0];
        }

        /// <summary>
        /// The finally block makes sure base.Dispose runs even if disposing the components throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                    this.components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer layout. lvFormats has MultiSelect off, which the unchecked SelectedItems[0]
        /// accesses depend on. tbRemove is wired to tbDelete_Click, and lstFields is sorted with
        /// multi-extended selection.
        /// </summary>
        private void InitializeComponent()
        {
            lvFormats = new ListView();
            chName = new ColumnHeader();
            chType = new ColumnHeader();
            Label4 = new Label();
            pnlCmds = new Panel();
            tsCmds = new ToolStrip();
            tbNew = new ToolStripButton();
            ToolStripSeparator1 = new ToolStripSeparator();
            tbRename = new ToolStripButton();
            tbUpdate = new ToolStripButton();
            ToolStripSeparator2 = new ToolStripSeparator();
            tbRemove = new ToolStripButton();
            ToolStripSeparator3 = new ToolStripSeparator();
            tbDefault = new ToolStripButton();
            Label2 = new Label();
            txtFormat = new TextBox();
            Label1 = new Label();
            lstFields = new ListBox();
            pnlFormat = new Controls.ThemedPanel();
            lblDesc = new Label();
            this.pnlCmds.SuspendLayout();
            this.tsCmds.SuspendLayout();
            this.pnlFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvFormats
            // 
            this.lvFormats.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                                     | AnchorStyles.Right)));
            this.lvFormats.Columns.AddRange(new ColumnHeader[] {
            this.chName,
            this.chType});
            this.lvFormats.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvFormats.HideSelection = false;
            this.lvFormats.Location = new Point(0, 25);
            this.lvFormats.MultiSelect = false;
            this.lvFormats.Name = "lvFormats";
            this.lvFormats.Size = new Size(533, 124);
            this.lvFormats.TabIndex = 2;
            this.lvFormats.UseCompatibleStateImageBehavior = false;
            this.lvFormats.View = View.Details;
            this.lvFormats.SelectedIndexChanged += this.lvFormats_SelectedIndexChanged;
            this.lvFormats.MouseDoubleClick += this.lvFormats_MouseDoubleClick;
            // 
            // chName
            // 
            this.chName.Text = "Name";
            this.chName.Width = 319;
            // 
            // chType
            // 
            this.chType.Text = "Type";
            this.chType.Width = 193;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new Point(-3, 9);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(47, 13);
            this.Label4.TabIndex = 0;
            this.Label4.Text = "&Formats:";
            // 
            // pnlCmds
            // 
            this.pnlCmds.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.pnlCmds.Controls.Add(this.tsCmds);
            this.pnlCmds.Location = new Point(194, 0);
            this.pnlCmds.Name = "pnlCmds";
            this.pnlCmds.Size = new Size(339, 24);
            this.pnlCmds.TabIndex = 1;
            // 
            // tsCmds
            // 
            this.tsCmds.BackColor = Color.Transparent;
            this.tsCmds.Dock = DockStyle.None;
            this.tsCmds.GripStyle = ToolStripGripStyle.Hidden;
            this.tsCmds.Items.AddRange(new ToolStripItem[] {
            this.tbNew,
            this.ToolStripSeparator1,
            this.tbRename,
            this.tbUpdate,
            this.ToolStripSeparator2,
            this.tbRemove,
            this.ToolStripSeparator3,
            this.tbDefault});
            this.tsCmds.Location = new Point(0, 0);
            this.tsCmds.Name = "tsCmds";
            this.tsCmds.RenderMode = ToolStripRenderMode.Professional;
            this.tsCmds.Size = new Size(262, 25);
            this.tsCmds.TabIndex = 0;
            this.tsCmds.Text = "ToolStrip1";
            // 
            // tbNew
            // 
            this.tbNew.ImageTransparentColor = Color.Magenta;
            this.tbNew.Name = "tbNew";
            this.tbNew.Size = new Size(35, 22);
            this.tbNew.Text = "New";
            this.tbNew.Click += this.tbNew_Click;
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new Size(6, 25);
            // 
            // tbRename
            // 
            this.tbRename.Enabled = false;
            this.tbRename.ImageTransparentColor = Color.Magenta;
            this.tbRename.Name = "tbRename";
            this.tbRename.Size = new Size(54, 22);
            this.tbRename.Text = "Rename";
            this.tbRename.Click += this.tbRename_Click;
            // 
            // tbUpdate
            // 
            this.tbUpdate.Enabled = false;
            this.tbUpdate.ImageTransparentColor = Color.Magenta;
            this.tbUpdate.Name = "tbUpdate";
            this.tbUpdate.Size = new Size(49, 22);
            this.tbUpdate.Text = "Update";
            this.tbUpdate.Click += this.tbUpdate_Click;
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new Size(6, 25);
            // 
            // tbRemove
            // 
            this.tbRemove.Enabled = false;
            this.tbRemove.ImageTransparentColor = Color.Magenta;
            this.tbRemove.Name = "tbRemove";
            this.tbRemove.Size = new Size(54, 22);
            this.tbRemove.Text = "Remove";
            this.tbRemove.Click += this.tbDelete_Click;
            // 
            // ToolStripSeparator3
            // 
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new Size(6, 25);
            // 
            // tbDefault
            // 
            this.tbDefault.Enabled = false;
            this.tbDefault.ImageTransparentColor = Color.Magenta;
            this.tbDefault.Name = "tbDefault";
            this.tbDefault.Size = new Size(49, 22);
            this.tbDefault.Text = "Default";
            this.tbDefault.ToolTipText = "Set as Default";
            this.tbDefault.Click += this.tbDefault_Click;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new Point(230, 156);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(42, 13);
            this.Label2.TabIndex = 5;
            this.Label2.Text = "For&mat:";
            // 
            // txtFormat
            // 
            this.txtFormat.AcceptsReturn = true;
            this.txtFormat.AcceptsTab = true;
            this.txtFormat.AllowDrop = true;
            this.txtFormat.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                                                      | AnchorStyles.Left)
                                                     | AnchorStyles.Right)));
            this.txtFormat.BorderStyle = BorderStyle.None;
            this.txtFormat.HideSelection = false;
            this.txtFormat.Location = new Point(1, 1);
            this.txtFormat.Multiline = true;
            this.txtFormat.Name = "txtFormat";
            this.txtFormat.ScrollBars = ScrollBars.Both;
            this.txtFormat.Size = new Size(298, 132);
            this.txtFormat.TabIndex = 6;
            this.txtFormat.WordWrap = false;
            this.txtFormat.TextChanged += this.txtFormat_TextChanged;
            this.txtFormat.DragDrop += this.txtFormat_DragDrop;
            this.txtFormat.DragOver += this.txtFormat_DragOver;
            this.txtFormat.GotFocus += this.txtFormat_GotFocus;
            this.txtFormat.LostFocus += this.txtFormat_LostFocus;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new Point(-3, 156);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(37, 13);
            this.Label1.TabIndex = 3;
            this.Label1.Text = "Fi&elds:";
            // 
            // lstFields
            // 
            this.lstFields.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                                                     | AnchorStyles.Left)));
            this.lstFields.FormattingEnabled = true;
            this.lstFields.Location = new Point(0, 172);
            this.lstFields.Name = "lstFields";
            this.lstFields.SelectionMode = SelectionMode.MultiExtended;
            this.lstFields.Size = new Size(227, 134);
            this.lstFields.Sorted = true;
            this.lstFields.TabIndex = 4;
            this.lstFields.SelectedIndexChanged += this.lstFields_SelectedIndexChanged;
            this.lstFields.DoubleClick += this.lstFields_DoubleClick;
            this.lstFields.KeyUp += this.lstFields_KeyUp;
            this.lstFields.MouseDown += this.lstFields_MouseDown;
            this.lstFields.MouseLeave += this.lstFields_MouseLeave;
            this.lstFields.MouseMove += this.lstFields_MouseMove;
            this.lstFields.MouseUp += this.lstFields_MouseUp;
            // 
            // pnlFormat
            // 
            this.pnlFormat.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                                                       | AnchorStyles.Left)
                                                     | AnchorStyles.Right)));
            this.pnlFormat.BackColor = SystemColors.Window;
            this.pnlFormat.Controls.Add(this.txtFormat);
            this.pnlFormat.Location = new Point(233, 172);
            this.pnlFormat.Name = "pnlFormat";
            this.pnlFormat.Padding = new Padding(1);
            this.pnlFormat.Size = new Size(300, 134);
            this.pnlFormat.TabIndex = 7;
            // 
            // lblDesc
            // 
            this.lblDesc.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                                                   | AnchorStyles.Right)));
            this.lblDesc.AutoEllipsis = true;
            this.lblDesc.ForeColor = SystemColors.GrayText;
            this.lblDesc.Location = new Point(-3, 309);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new Size(533, 15);
            this.lblDesc.TabIndex = 8;
            this.lblDesc.Text = "desc...";
            // 
            // OPHeaderFormats
            // 
            this.AutoScaleDimensions = new SizeF(6.0F, 13.0F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lstFields);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.pnlFormat);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.pnlCmds);
            this.Controls.Add(this.lvFormats);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label1);
            this.Name = "OPHeaderFormats";
            this.Load += this.OPHeaderFormats_Load;
            this.pnlCmds.ResumeLayout(false);
            this.pnlCmds.PerformLayout();
            this.tsCmds.ResumeLayout(false);
            this.tsCmds.PerformLayout();
            this.pnlFormat.ResumeLayout(false);
            this.pnlFormat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal ColumnHeader chName;
        internal ColumnHeader chType;
        internal Label Label4;
        internal Panel pnlCmds;
        internal ToolStrip tsCmds;
        internal ToolStripButton tbNew;
        internal ToolStripSeparator ToolStripSeparator1;
        internal ToolStripButton tbRename;
        internal ToolStripButton tbUpdate;
        internal ToolStripSeparator ToolStripSeparator2;
        internal ToolStripButton tbRemove;
        internal ToolStripSeparator ToolStripSeparator3;
        internal ToolStripButton tbDefault;
        internal Label Label2;
        internal Label Label1;
        internal Controls.ThemedPanel pnlFormat;
        /// <summary>
        /// Each item's Tag holds the PropertyItem from _Formats that the toolbar commands edit.
        /// </summary>
        internal ListView lvFormats;
        internal TextBox txtFormat;
        internal ListBox lstFields;
        internal Label lblDesc;
    }
}
