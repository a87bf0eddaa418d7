/*
 * Options are shown as a tree of setting nodes with one page per node. A page is built the first
 * time its node is selected, then kept in _Pages and only hidden or shown again. Pages report
 * edits through the callback set in the constructor, and that callback only enables Apply. Apply
 * and OK push every changed page into the settings and save them. Closing without OK reverts the
 * node tree; on every close each built page is uninitialized, and subscribers hear of each page's
 * close and then of the dialog's close.
 */
using Ixbetia.WinACL;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;
using Label = System.Windows.Forms.Label;
using TextBox = System.Windows.Forms.TextBox;

namespace ObteTo.Gdm.Settings
{
    /// <summary>
    /// The options dialog that SettingsManager.ShowOptions opens. The visible setting nodes stand
    /// in a tree on the left; the right shows the page of the selected node: the page OnPageReq
    /// gives (the built-in Formatting, FileLocations and ErrorReporting pages or a subscriber's),
    /// else one editor per visible item of the node. Given keys limit the tree to those nodes
    /// (with their children) and the first one is selected. OK applies the pages and saves;
    /// Cancel reverts what was changed while the dialog was open.
    /// </summary>
    internal class frmOptions : Form
    {
        /// <summary>
        /// Never null once constructed. An empty array makes Load list every root node instead of
        /// looking keys up.
        /// </summary>
        private readonly string[] _Keys;
        /// <summary>
        /// Pages built so far, keyed case-insensitively by node key, so "General" and "general"
        /// share one page. Only pages in here are applied on OK and uninitialized on close; a node
        /// never selected gets no page.
        /// </summary>
        private readonly Dictionary<string, OptionPage> _Pages = new Dictionary<string, OptionPage>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Images from OnImageReq, stored under the node key. Each tree node uses that same key as
        /// its image and selected-image key. Disposed in Dispose.
        /// </summary>
        private readonly ImageList _Images = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
        /// <summary>
        /// The visible page. It is null before the first selection and for a moment during a reset
        /// of an item page.
        /// </summary>
        private OptionPage _Page;
        private TreeView tvNodes;
        private Panel pnlPage;
        private Label lblTitle;
        private Label lblHelp;
        private Button btnReset;
        private Button btnApply;
        private Button btnOK;
        private Button btnCancel;

        public frmOptions(string[] keys)
        {
            _Keys = keys ?? Array.Empty<string>();
            InitializeComponent();
            // Pages call SettingsManager.RaiseAction with Enable when they change; that turns Apply on.
            SettingsManager.SetCallback(OnPageAction);
        }

        /// <summary>
        /// Only Enable is handled; other actions are ignored. Apply then stays on until ApplyPages
        /// turns it off.
        /// </summary>
        private void OnPageAction(object sender, DialogActionEventArgs e)
        {
            if (e.Action == DialogAction.Enable)
                btnApply.Enabled = true;
        }

        /// <summary>
        /// Both flags count: a node marked Visible and Hidden together is left out, and so is one
        /// with neither flag.
        /// </summary>
        private static bool IsShown(SettingNode node)
        {
            return node.Options.HasFlag(SettingNodeOption.Visible) && !node.Options.HasFlag(SettingNodeOption.Hidden);
        }

        /// <summary>
        /// Recursive. A node that is not shown drops its whole subtree, even children that are
        /// marked visible. The first image given for a key is kept and later ones are ignored. The
        /// tree node's Tag carries the SettingNode, which AfterSelect and Reset read back.
        /// </summary>
        private void AddNode(TreeNodeCollection nodes, SettingNode node)
        {
            if (!IsShown(node))
                return;
            var e = new SettingEventArgs(node.Key);
            SettingsManager.RaiseOnImageReq(e);
            if (e.Image != null && !_Images.Images.ContainsKey(node.Key))
                _Images.Images.Add(node.Key, e.Image);
            TreeNode treeNode = nodes.Add(node.Key, string.IsNullOrEmpty(node.Text) ? node.Key : node.Text, node.Key, node.Key);
            treeNode.Tag = node;
            if (node.HasNodes)
            {
                foreach (SettingNode child in node.Nodes)
                    AddNode(treeNode.Nodes, child);
            }
        }

        /// <summary>
        /// With keys, each one is looked up with FindChild, keys that match nothing are dropped,
        /// and the roots keep the order of the keys.
        /// </summary>
        private void frmOptions_Load(object sender, EventArgs e)
        {
            IEnumerable<SettingNode> roots = _Keys.Length == 0
                ? SettingsManager.Nodes
                : _Keys.Select(key => SettingsManager.Nodes.FindChild(key)).Where(node => node != null);
            // Batches the redraw while the tree is filled.
            tvNodes.BeginUpdate();
            foreach (SettingNode node in roots)
                AddNode(tvNodes.Nodes, node);
            tvNodes.ExpandAll();
            tvNodes.EndUpdate();
            // Selecting the first node raises AfterSelect, which builds and shows its page before
            // the theme is applied below. With no node there is no page, and the right side stays
            // empty.
            if (tvNodes.Nodes.Count > 0)
                tvNodes.SelectedNode = tvNodes.Nodes[0];
            SettingsManager.ApplyTheme(this);
        }

        /// <summary>
        /// Tree nodes without a SettingNode tag are ignored.
        /// </summary>
        private void tvNodes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node?.Tag is SettingNode node)
                ShowPage(node);
        }

        /// <summary>
        /// The old page is hidden before the new one is looked up. If no subscriber supplies a page
        /// for the key, an ItemsPage is built from the node. The page is added to the panel before
        /// Initialize, so it already has its parent there, and it is cached under the key. OnShown
        /// runs on every display, not only the first. Help text is requested on every display and
        /// is not cached.
        /// </summary>
        private void ShowPage(SettingNode node)
        {
            if (_Page != null)
                _Page.Visible = false;
            if (!_Pages.TryGetValue(node.Key, out OptionPage page))
            {
                var e = new SettingEventArgs(node.Key, node.HelpId);
                SettingsManager.RaiseOnPageReq(e);
                page = e.Page ?? new ItemsPage(node);
                page.SetHostInfo(node.Key);
                page.Dock = DockStyle.Fill;
                // Adding the page to pnlPage parents it, and with Dock Fill it takes the whole
                // panel.
                pnlPage.Controls.Add(page);
                page.Initialize();
                _Pages[node.Key] = page;
            }
            _Page = page;
            page.Visible = true;
            page.OnShown();
            lblTitle.Text = string.IsNullOrEmpty(node.Text) ? node.Key : node.Text;
            var help = new SettingEventArgs(node.Key, node.HelpId);
            SettingsManager.RaiseOnHelpTextReq(help);
            lblHelp.Text = help.Text ?? string.Empty;
            // For an ItemsPage, Reset follows node.CanReset(). A subscriber's page always gets
            // Reset enabled. For example, a node without a custom page whose CanReset() is false
            // shows Reset greyed out.
            btnReset.Enabled = node.CanReset() || !(page is ItemsPage);
        }

        /// <summary>
        /// Works on the node selected in the tree. The order is: values are reset in
        /// SettingsManager, subscribers get OnReset, then the current page resets itself.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (!(tvNodes.SelectedNode?.Tag is SettingNode node))
                return;
            SettingsManager.Reset(node.Key);
            SettingsManager.RaiseOnReset(new SettingEventArgs(node.Key));
            _Page?.Reset();
            // The page is built again from the reset values the next time it is shown.
            if (_Page is ItemsPage)
            {
                _Pages.Remove(node.Key);
                // Disposing the page also takes it out of pnlPage. With _Page null, ShowPage has
                // nothing to hide and builds a fresh ItemsPage from the reset values.
                _Page.Dispose();
                _Page = null;
                ShowPage(node);
            }
            // The reset values are not saved yet, so Apply is offered.
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Pages whose Changed is false are skipped. Save runs even when no page changed. The
        /// method returns true on every path.
        /// </summary>
        private bool ApplyPages()
        {
            // A page keeps its own edits with Commit (the header formats, the range presets),
            // then applies them.
            foreach (OptionPage page in _Pages.Values.Where(page => page.Changed))
            {
                page.Commit();
                page.Apply();
            }
            SettingsManager.Save();
            btnApply.Enabled = false;
            return true;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            ApplyPages();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to OK closes the modal form, and FormClosed then skips the
            // revert.
            ApplyPages();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Any close other than OK reverts the nodes: Cancel, Esc and the title bar close alike.
        /// Each page is uninitialized just before its own OnPageClose event, and OnClose comes
        /// after all pages.
        /// </summary>
        private void frmOptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                // Cancel: values set while the dialog was open go back to what they were.
                SettingsManager.Nodes.Revert();
                SettingsManager.Nodes.Commit();
            }
            foreach (KeyValuePair<string, OptionPage> kv in _Pages)
            {
                kv.Value.Uninitialize();
                SettingsManager.RaiseOnPageClose(new SettingEventArgs(kv.Key));
            }
            SettingsManager.RaiseOnClose();
        }

        /// <summary>
        /// The image list belongs to no container, so it is disposed here along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _Images.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel closes the form through its DialogResult and has no click handler. OK has no
        /// DialogResult of its own; btnOK_Click sets it after applying, and Enter reaches that same
        /// handler through AcceptButton. Apply starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            tvNodes = new TreeView();
            pnlPage = new Panel();
            lblTitle = new Label();
            lblHelp = new Label();
            btnReset = new Button();
            btnApply = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            tvNodes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            tvNodes.HideSelection = false;
            tvNodes.ImageList = _Images;
            tvNodes.Location = new Point(12, 12);
            tvNodes.Name = "tvNodes";
            tvNodes.Size = new Size(200, 397);
            tvNodes.TabIndex = 0;
            tvNodes.AfterSelect += tvNodes_AfterSelect;

            lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblTitle.Font = new Font(Font, FontStyle.Bold);
            lblTitle.Location = new Point(224, 12);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(533, 18);

            lblHelp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblHelp.Location = new Point(224, 32);
            lblHelp.Name = "lblHelp";
            lblHelp.Size = new Size(533, 30);

            pnlPage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlPage.Location = new Point(224, 66);
            pnlPage.Name = "pnlPage";
            pnlPage.Size = new Size(533, 343);
            pnlPage.TabIndex = 1;

            btnReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnReset.Location = new Point(12, 421);
            btnReset.Name = "btnReset";
            btnReset.Size = new Size(80, 24);
            btnReset.TabIndex = 2;
            btnReset.Text = "Reset";
            btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += btnReset_Click;

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(505, 421);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 24);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(591, 421);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnApply.Enabled = false;
            btnApply.Location = new Point(677, 421);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(80, 24);
            btnApply.TabIndex = 5;
            btnApply.Text = "Apply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += btnApply_Click;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(769, 457);
            Controls.Add(tvNodes);
            Controls.Add(lblTitle);
            Controls.Add(lblHelp);
            Controls.Add(pnlPage);
            Controls.Add(btnReset);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(btnApply);
            MinimizeBox = false;
            MaximizeBox = false;
            MinimumSize = new Size(600, 400);
            Name = "frmOptions";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Options";
            Load += frmOptions_Load;
            FormClosed += frmOptions_FormClosed;
            ResumeLayout(false);
        }

        /// <summary>
        /// The page of a node that no handler gives a page for: one editor per visible item of
        /// the node, by the item's type. An edit goes to SettingsManager.SetValue at once.
        /// </summary>
        private class ItemsPage : OptionPage
        {
            /// <summary>
            /// The node whose items this page edits.
            /// </summary>
            private readonly SettingNode _Node;
            /// <summary>
            /// Two columns: labels take 45% and editors 55%. Editors without a label span both
            /// columns.
            /// </summary>
            private readonly TableLayoutPanel _Table = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2 };

            public ItemsPage(SettingNode node)
            {
                _Node = node;
                _Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45f));
                _Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55f));
                Controls.Add(_Table);
            }

            /// <summary>
            /// The value goes to SettingsManager at once, before OK. This is why a cancelled dialog
            /// has to revert the nodes. SetChanged marks the page, so ApplyPages commits it.
            /// </summary>
            private void Set(SettingItem item, object value)
            {
                SettingsManager.SetValue(item.Key, value);
                SetChanged();
            }

            /// <summary>
            /// The editor is disabled when the item's ReadOnly property is true or its options hold
            /// ReadOnly or Disabled. The table fills cells in order: a label and its editor make
            /// one row, and a label-less editor is spanned across both cells.
            /// </summary>
            private void Add(SettingItem item, Control editor, bool label = true)
            {
                editor.Enabled = !item.ReadOnly && !item.Options.HasFlag(SettingItemOption.ReadOnly) && !item.Options.HasFlag(SettingItemOption.Disabled);
                if (label)
                    _Table.Controls.Add(new Label { Text = item.Text, AutoSize = true, Anchor = AnchorStyles.Left });
                _Table.Controls.Add(editor);
                if (!label)
                    _Table.SetColumnSpan(editor, 2);
            }

            /// <summary>
            /// A node without items gives an empty page. Items of type None, items not marked
            /// Visible, and Hidden items get no editor.
            /// </summary>
            protected internal override void Initialize()
            {
                if (!_Node.HasItems)
                    return;
                foreach (SettingItem item in _Node.Items.GetItems().Where(item =>
                    item.Type != SettingItemType.None &&
                    item.Options.HasFlag(SettingItemOption.Visible) &&
                    !item.Options.HasFlag(SettingItemOption.Hidden)))
                {
                    switch (item.Type)
                    {
                        // A section heading is a bold label across both columns and has no
                        // handler.
                        case SettingItemType.SectionGroup:
                            Add(item, new Label { Text = item.Text, AutoSize = true, Font = new Font(Font, FontStyle.Bold) }, false);
                            break;

                        // The three boolean kinds share one check box. The check box shows the
                        // item text itself, so it needs no separate label.
                        case SettingItemType.TrueFalse:
                        case SettingItemType.EnabledDisabled:
                        case SettingItemType.YesNo:
                            var checkBox = new CheckBox { Text = item.Text, AutoSize = true, Checked = item.ValueAsBoolean };
                            checkBox.CheckedChanged += (s, e) => Set(item, checkBox.Checked);
                            Add(item, checkBox, false);
                            break;

                        // Double shows two decimal places and the other kinds show none. An empty
                        // Min or Max falls back to the int range: Min "" with Max "10" gives
                        // -2147483648 to 10.
                        case SettingItemType.Number:
                        case SettingItemType.Spinner:
                        case SettingItemType.Slider:
                        case SettingItemType.Double:
                            var upDown = new NumericUpDown
                            {
                                DecimalPlaces = item.Type == SettingItemType.Double ? 2 : 0,
                                Minimum = string.IsNullOrEmpty(item.Min) ? int.MinValue : (decimal)CoreGlobals.ParseDouble(item.Min),
                                Maximum = string.IsNullOrEmpty(item.Max) ? int.MaxValue : (decimal)CoreGlobals.ParseDouble(item.Max),
                            };
                            // The starting value is set before ValueChanged is hooked, so loading
                            // the page neither writes the value back nor marks the page changed.
                            // The check box, combo box and date picker follow the same order.
                            upDown.SetValue((decimal)item.ValueAsDouble);
                            upDown.ValueChanged += (s, e) => Set(item, upDown.Value);
                            Add(item, upDown);
                            break;

                        // The list is filled by PopulateTo, the entry whose data matches the
                        // stored integer is selected, and the selected entry's data is stored as
                        // an int.
                        case SettingItemType.DropDown:
                        case SettingItemType.EnumFlag:
                        case SettingItemType.List:
                            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
                            SettingsManager.PopulateTo(comboBox, item.Key);
                            comboBox.SelectByData(item.ValueAsInteger);
                            comboBox.SelectedIndexChanged += (s, e) => Set(item, comboBox.GetSelData<int>());
                            Add(item, comboBox);
                            break;

                        // The colour is kept as a Win32 integer via ColorTranslator. Cancelling
                        // the colour dialog changes nothing.
                        case SettingItemType.ColorPicker:
                            var colorButton = new Button { BackColor = ColorTranslator.FromWin32(item.ValueAsInteger), Width = 60 };
                            colorButton.Click += (s, e) =>
                            {
                                using (var dialog = new ColorDialog { Color = colorButton.BackColor })
                                {
                                    if (dialog.ShowDialog(this) != DialogResult.OK)
                                        return;
                                    colorButton.BackColor = dialog.Color;
                                    Set(item, ColorTranslator.ToWin32(dialog.Color));
                                }
                            };
                            Add(item, colorButton);
                            break;

                        // The stored date is applied only inside the picker's MinDate..MaxDate
                        // range, since a value outside it throws. Otherwise the picker keeps its
                        // default value.
                        case SettingItemType.DatePicker:
                            var picker = new DateTimePicker { Format = DateTimePickerFormat.Short };
                            if (item.ValueAsDateTime >= picker.MinDate && item.ValueAsDateTime <= picker.MaxDate)
                                picker.Value = item.ValueAsDateTime;
                            picker.ValueChanged += (s, e) => Set(item, picker.Value);
                            Add(item, picker);
                            break;

                        // Sets no value. It sends a ButtonClick action with the item key through
                        // ExecAction.
                        case SettingItemType.Button:
                            var button = new Button { Text = item.Text, AutoSize = true };
                            button.Click += (s, e) => ExecAction(new OptionPageEventArgs(item.Key, DialogAction.ButtonClick));
                            Add(item, button, false);
                            break;

                        // Any other type gets a text box that writes only on Leave, and only when
                        // the text differs from the stored value. Tabbing through unchanged fields
                        // does not mark the page changed.
                        default:
                            var textBox = new TextBox { Text = item.Value, Dock = DockStyle.Fill };
                            textBox.Leave += (s, e) =>
                            {
                                if (textBox.Text != item.Value)
                                    Set(item, textBox.Text);
                            };
                            Add(item, textBox);
                            break;
                    }
                }
            }
        }
    }
}
