/*
 * Provides a Windows Forms panel for find, replace and replace-all over one or more syntax editor
 * views. Hosts register views through Initialize, AddView or SetActiveView; the control keeps them
 * in a list and tracks one active view. Each button handler turns the current UI state into a
 * shared FindReplaceOptions through GetSelected and runs it on the active view. When Look in is
 * All Open Documents, the handlers then move on to the other registered views. Outcomes are
 * reported only through the StatusChanged event, and the special-character popup works only after
 * Initialize has supplied a command bar.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using XTP = XtremeCommandBars;
using ASE = ActiproSoftware.SyntaxEditor;

namespace ObteTo.Gdm.Extensibility
{
    public class QuickFindReplace : UserControl
    {
        #region Public Enums

        /// <summary>
        /// The numeric values 0, 1 and 2 are stored as item data in cmbLook by InitializeControls
        /// and read back by LookIn. SetSelected relies on CurrentSelection being 1.
        /// </summary>
        public enum LookInMethod
        {
            CurrentDocument,
            CurrentSelection,
            AllOpenDocuments
        }

        #endregion

        #region Private Fields
        /// <summary>
        /// Every view the control can search, kept in registration order with no duplicates; the
        /// all-documents loops walk this order.
        /// </summary>
        private readonly List<ASE.EditorView> _Views = new List<ASE.EditorView>();
        /// <summary>
        /// Target of Find and Replace; may be null, in which case each handler falls back to the
        /// first registered view.
        /// </summary>
        private ASE.EditorView _ActiveView;
        /// <summary>
        /// Popup used by btnSpecial; stays null until an Initialize overload supplies it.
        /// </summary>
        private XTP.CommandBar _CmdPopup;
        /// <summary>
        /// One options instance created lazily and reused; each GetSelected call overwrites its
        /// fields.
        /// </summary>
        private ASE.FindReplaceOptions _Selected;
        /// <summary>
        /// Last caret position seen in cmbFind, updated on text change, key up and mouse up, so a
        /// popup token is inserted where the caret last was.
        /// </summary>
        private int _CaretPos;
        #endregion

        #region Designer Fields
        private IContainer components;
        internal TableLayoutPanel tblBase;
        internal Label Label1;
        internal Label Label2;
        internal Label Label3;
        internal GroupBox GroupBox1;
        internal Panel pnlFind;
        internal Panel pnlCmds;
        internal ComboBox cmbFind;
        internal ComboBox cmbReplace;
        internal ComboBox cmbLook;
        internal ComboBox cmbUse;
        internal CheckBox chkUse;
        internal CheckBox chkSearchUp;
        internal CheckBox chkMatchWord;
        internal CheckBox chkMatchCase;
        internal Button btnSpecial;
        internal Button btnFind;
        internal Button btnReplace;
        internal Button btnReplaceAll;
        #endregion

        #region Public Methods

        /// <summary>
        /// Does nothing while the Find Next button is disabled, which happens whenever the find
        /// text is empty.
        /// </summary>
        public void FindNext()
        {
            if (btnFind.Enabled) btnFind.PerformClick();
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                // A null message clears any earlier status before the new search.
                RaiseStatusChanged(this, new StatusEventArgs((string)null));
                if (_ActiveView == null && _Views.Count > 0) _ActiveView = _Views[0];
                if (_ActiveView != null)
                {
                    var opts = GetSelected();
                    ASE.FindReplaceResultSet rs = _ActiveView.FindReplace.Find(opts);
                    // A match in the active view ends the search there.
                    if (rs.Count != 0) return;
                    if (LookIn == LookInMethod.AllOpenDocuments && _Views.Count > 1)
                    {
                        // The scan continues after the active view, wraps to the start and stops
                        // just before it. With views A, B, C, D and B active (index 1), it tries
                        // C, D, then A, and stops at the first view with a match.
                        int activeIx = _Views.IndexOf(_ActiveView);
                        for (int i = activeIx + 1; i < _Views.Count; i++)
                            if (_Views[i].FindReplace.Find(opts).Count > 0)
                            {
                                // The match stays selected in the other view; the active view
                                // itself is not switched, only its selection start is set to
                                // offset 0.
                                _ActiveView.Selection.StartOffset = 0;
                                return;
                            }
                        for (int i = 0; i < activeIx; i++) // Activix if exluded because it done in beginning
                            if (_Views[i].FindReplace.Find(opts).Count > 0)
                            {
                                _ActiveView.Selection.StartOffset = 0;
                                return;
                            }
                    }
                    if (rs.Count == 0) RaiseStatusChanged(this, new StatusEventArgs(ResModule.LoadResString(234)));
                }
                else RaiseStatusChanged(this, new StatusEventArgs(ResModule.LoadResString(234)));
            }
            catch (Exception ext) { RaiseStatusChanged(this, new StatusEventArgs("Error: " + ext.Message)); }
        }

        /// <summary>
        /// Follows the same order as Find, but other views are tried only when their document is
        /// not read-only.
        /// </summary>
        private void btnReplace_Click(object sender, EventArgs e)
        {
            try
            {
                RaiseStatusChanged(this, new StatusEventArgs((string)null));
                if (_ActiveView == null && _Views.Count > 0) _ActiveView = _Views[0];
                if (_ActiveView != null)
                {
                    var opts = GetSelected();
                    ASE.FindReplaceResultSet rs = _ActiveView.FindReplace.Replace(opts);
                    if (rs.Count != 0) return;
                    if (LookIn == LookInMethod.AllOpenDocuments && _Views.Count > 1)
                    {
                        int activeIx = _Views.IndexOf(_ActiveView);
                        for (int i = activeIx + 1; i < _Views.Count; i++)
                        {
                            ASE.EditorView view = _Views[i];
                            if (!(view.SyntaxEditor.Document.ReadOnly) && view.FindReplace.Replace(opts).Count > 0)
                            {
                                _ActiveView.Selection.StartOffset = 0;
                                return;
                            }
                        }
                        for (int i = 0; i < activeIx; i++) // Activix if exluded because it done in beginning
                        {
                            ASE.EditorView view = _Views[i];
                            if (!(view.SyntaxEditor.Document.ReadOnly) && view.FindReplace.Replace(opts).Count > 0)
                            {
                                _ActiveView.Selection.StartOffset = 0;
                                return;
                            }
                        }
                    }
                    // rs holds the active view's result, so the message choice depends only on
                    // that view's replace outcome.
                    if (rs.PastDocumentEnd && rs.ReplaceOccurred) RaiseStatusChanged(this, new StatusEventArgs(ResModule.LoadResString(235)));
                    else RaiseStatusChanged(this, new StatusEventArgs(ResModule.LoadResString(234)));
                }
                else RaiseStatusChanged(this, new StatusEventArgs(ResModule.LoadResString(234)));
            }
            catch (Exception ext) { RaiseStatusChanged(this, new StatusEventArgs("Error: " + ext.Message)); }
        }

        /// <summary>
        /// Counts replacements across documents and reports the total, or the not-found message
        /// when the total is zero.
        /// </summary>
        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            try
            {
                RaiseStatusChanged(this, new StatusEventArgs((string)null));
                if (_ActiveView == null && _Views.Count > 0) _ActiveView = _Views[0];
                int total = 0;
                if (_ActiveView != null)
                {
                    // Read-only documents are skipped here, and GetSelected runs once per view,
                    // writing the same shared options each time. In current-document mode the
                    // active view is used even if its document is read-only.
                    if (LookIn == LookInMethod.AllOpenDocuments)
                        total = _Views.Where(ev => !(ev.SyntaxEditor.Document.ReadOnly)).Select(ev => ev.FindReplace.ReplaceAll(GetSelected())).Select(rs => rs.Count).Sum();
                    else total = _ActiveView.FindReplace.ReplaceAll(GetSelected()).Count;
                }
                RaiseStatusChanged(this, total == 0 ? new StatusEventArgs(ResModule.LoadResString(234)) : new StatusEventArgs(ResModule.LoadResString(236, total)));
            }
            catch (Exception ext) { RaiseStatusChanged(this, new StatusEventArgs("Error: " + ext.Message)); }
        }

        /// <summary>
        /// Hides the base Select so focusing the control also selects all of the find text, ready
        /// to be typed over.
        /// </summary>
        public new void Select()
        {
            base.Select();
            cmbFind.SelectAll();
            cmbFind.Select();
        }

        /// <summary>
        /// Builds the search options from the checkboxes and combos. With Use unchecked the search
        /// is Normal; otherwise cmbUse index 0 gives RegularExpression and any other index gives
        /// Wildcard, matching the item order set in InitializeControls.
        /// </summary>
        public ASE.FindReplaceOptions GetSelected()
        {
            if (_Selected == null) _Selected = new ASE.FindReplaceOptions();
            _Selected.FindText = cmbFind.Text;
            _Selected.ReplaceText = cmbReplace.Text;
            _Selected.MatchCase = chkMatchCase.Checked;
            _Selected.MatchWholeWord = chkMatchWord.Checked;
            _Selected.SearchHiddenText = true;
            _Selected.SearchInSelection = LookIn == LookInMethod.CurrentSelection;
            _Selected.SearchUp  = chkSearchUp.Checked;
            _Selected.SearchType = !chkUse.Checked ? (ASE.FindReplaceSearchType.Normal) : (cmbUse.SelectedIndex == 0 ? ASE.FindReplaceSearchType.RegularExpression : ASE.FindReplaceSearchType.Wildcard);

            // Adds new find and replace texts to the drop-down history, skipping exact duplicates.
            if (cmbFind.FindStringExact(_Selected.FindText) == -1) cmbFind.Items.Add(_Selected.FindText);
            if (cmbReplace.FindStringExact(_Selected.ReplaceText) == -1) cmbReplace.Items.Add(_Selected.ReplaceText);
            return _Selected;
        }

        /// <summary>
        /// Restores the UI from saved options and ignores null. Look in can only come back as
        /// Current Selection or Current Document, because the options carry no all-documents flag.
        /// </summary>
        public void SetSelected(ASE.FindReplaceOptions selected)
        {
            if (selected == null) return;
            cmbFind.Text = selected.FindText;
            cmbReplace.Text = selected.ReplaceText;
            chkMatchCase.Checked = selected.MatchCase;
            chkMatchWord.Checked = selected.MatchWholeWord;
            chkSearchUp.Checked = selected.SearchUp;
            LookIn = (LookInMethod)(selected.SearchInSelection ? 1 : 0);
            // Setting chkUse raises chkUse_CheckedChanged, which enables cmbUse and possibly
            // btnSpecial to match.
            chkUse.Checked = selected.SearchType != ASE.FindReplaceSearchType.Normal;
            cmbUse.SelectedIndex = selected.SearchType == ASE.FindReplaceSearchType.Wildcard ? 1 : 0;
        }

        [DefaultValue(LookInMethod.CurrentDocument)]
        public LookInMethod LookIn
        {
            // Falls back to CurrentDocument while nothing is selected in cmbLook.
            get { return cmbLook.SelectedItem == null ? LookInMethod.CurrentDocument : (LookInMethod)cmbLook.GetSelData(0); }
            set
            {
                // The value is ignored while cmbLook has at most one item. If the value has no
                // matching item, the first item is selected instead.
                if (cmbLook.Items.Count <= 1) return;
                cmbLook.SelectByData(Convert.ToInt32(value));
                if (cmbLook.SelectedIndex == -1) cmbLook.SelectedIndex = 0;
            }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            // Read-only is stored only as the enabled state of the replace combo;
            // cmbFind_TextChanged reads that state to decide whether the replace buttons may be
            // enabled.
            get { return (!cmbReplace.Enabled); }
            set
            {
                // Sets all three replace controls together, regardless of whether any find text is
                // present.
                cmbReplace.Enabled = !value;
                btnReplace.Enabled = !value;
                btnReplaceAll.Enabled = !value;
            }
        }

        #endregion

        #region Public Accessors

        /// <summary>
        /// The IEditor and SyntaxEditor overloads resolve to an EditorView and ignore null.
        /// </summary>
        public void SetActiveView(IEditor editor) {
            if (editor == null) return;
            SetActiveView(editor.View);
        }
        public void SetActiveView(ASE.SyntaxEditor editor) {
            if (editor == null) return;
            SetActiveView(editor.SelectedView);
        }
        /// <summary>
        /// Makes the view active and registers it if it is new, so it also takes part in
        /// all-documents searches.
        /// </summary>
        public void SetActiveView(ASE.EditorView view)
        {
            if (view == null) return;
            _ActiveView = view;
            if (!_Views.Contains(view)) _Views.Add(view);
        }

        public void AddView(IEditor editor) {
            if (editor == null) return;
            AddView(editor.View);
        }
        public void AddView(ASE.SyntaxEditor editor) {
            if (editor == null) return;
            AddView(editor.SelectedView);
        }
        public void AddViews(ASE.EditorView[] views) {
            if (views == null) return;
            foreach (var view in views) AddView(view);
        }
        
        /// <summary>
        /// Registering a view also makes it the active one, so after AddViews the last non-null
        /// view in the array is active.
        /// </summary>
        public void AddView(ASE.EditorView view)
        {
            if (view == null) return;
            _ActiveView = view;
            if (!_Views.Contains(view)) _Views.Add(view);
        }
    
        public void RemoveView(IEditor editor) {
            if (editor == null) return;
            RemoveView(editor.View);
        }
        public void RemoveView(ASE.SyntaxEditor editor) {
            if (editor == null) return;
            RemoveView(editor.SelectedView);
        }
        public void RemoveViews(ASE.EditorView[] views) {
            if (views == null) return;
            foreach (var view in views) RemoveView(view);
        }
        /// <summary>
        /// Clears the active view even when a different view was removed, so the next search starts
        /// from the first remaining view. Null or unknown views are ignored.
        /// </summary>
        public void RemoveView(ASE.EditorView view)
        {
            if (!(_Views.Contains(view))) return;
            _Views.Remove(view);
            _ActiveView = null;
        }
        public void ClearEditors()
        {
            _ActiveView = null;
            _Views.Clear();
        }

        [CLSCompliant(false)]
        public void Initialize(XTP.CommandBar cmdPopup) {Initialize((ASE.EditorView)null, cmdPopup);}
        [CLSCompliant(false)]
        public void Initialize(IEditor editor, XTP.CommandBar cmdPopup) {
            if (editor == null)
                Initialize(@cmdPopup);
            else
                Initialize(editor.View, @cmdPopup);
        }
        [CLSCompliant(false)]
        public void Initialize(ASE.SyntaxEditor editor, XTP.CommandBar cmdPopup) {
            if (editor == null)
                Initialize(@cmdPopup);
            else
                Initialize(editor.SelectedView, @cmdPopup);
        }
        /// <summary>
        /// Stores the popup, drops every previously registered view, and registers only the given
        /// view, if it is not null.
        /// </summary>
        [CLSCompliant(false)]
        public void Initialize(ASE.EditorView view, XTP.CommandBar cmdPopup)
        {
            _CmdPopup = cmdPopup;
            ClearEditors();
            AddView(view);
        }
        #endregion          

        #region Private Members

        public event OnStatusEventHandler StatusChanged;

        // ReSharper disable once InconsistentNaming
        protected internal void RaiseStatusChanged(object sender, StatusEventArgs e)
        {
            OnStatusEventHandler onStatusEvent = StatusChanged;
            if (onStatusEvent != null) onStatusEvent(sender, e);
        }
        

        /// <summary>
        /// Fills the Look in and Use combos after the designer controls exist. The item data values
        /// are the LookInMethod integers that LookIn reads back.
        /// </summary>
        private void InitializeControls()
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
			
            btnSpecial.Image = GlobalResources.LoadGlbResImage(1822, ImageSize.Size16);

            cmbLook.Items.Clear();
            cmbLook.Items.AddRange(new object[] {
                new Ixbetia.WinACL.ItemData("Current Document", Convert.ToInt32(LookInMethod.CurrentDocument)),
                new Ixbetia.WinACL.ItemData("Current Selection", Convert.ToInt32(LookInMethod.CurrentSelection)),
                new Ixbetia.WinACL.ItemData("All Open Documents", Convert.ToInt32(LookInMethod.AllOpenDocuments))
            });
            cmbLook.SelectedIndex = 0;

            cmbUse.Items.Clear();
            cmbUse.Items.AddRange(new object[] {
                new Ixbetia.WinACL.ItemData("Regular expressions"),
                new Ixbetia.WinACL.ItemData("Wildcards")
            });
            // Index 0 (regular expressions) is the default, so Find starts in regex mode once Use
            // is checked.
            cmbUse.SelectedIndex = 0;

            ResumeLayout();
        }

        /// <summary>
        /// InitializeControls must run second, because it uses the controls that
        /// InitializeComponent creates.
        /// </summary>
        public QuickFindReplace()
        {
            InitializeComponent();
            InitializeControls();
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

        /// <summary>
        /// Lays out an eight-row table: find row, replace row, Look in, options group and buttons.
        /// All buttons start disabled until find text is entered.
        /// </summary>
        private void InitializeComponent()
        {
            Label2 = new Label();
            Label1 = new Label();
            tblBase = new TableLayoutPanel();
            cmbLook = new ComboBox();
            Label3 = new Label();
            cmbReplace = new ComboBox();
            GroupBox1 = new GroupBox();
            cmbUse = new ComboBox();
            chkUse = new CheckBox();
            chkSearchUp = new CheckBox();
            chkMatchWord = new CheckBox();
            chkMatchCase = new CheckBox();
            pnlCmds = new Panel();
            btnFind = new Button();
            btnReplace = new Button();
            btnReplaceAll = new Button();
            pnlFind = new Panel();
            btnSpecial = new Button();
            cmbFind = new ComboBox();
            tblBase.SuspendLayout();
            GroupBox1.SuspendLayout();
            pnlCmds.SuspendLayout();
            pnlFind.SuspendLayout();
            SuspendLayout();

            // Label2
            Label2.Dock = DockStyle.Top;
            Label2.Location = new Point(4, 44);
            Label2.Margin = new Padding(3, 3, 3, 0);
            Label2.Name = "Label2";
            Label2.Size = new Size(263, 13);
            Label2.TabIndex = 5;
            Label2.Text = "Replace with:";

            // Label1
            Label1.Dock = DockStyle.Top;
            Label1.Location = new Point(4, 1);
            Label1.Name = "Label1";
            Label1.Size = new Size(263, 13);
            Label1.TabIndex = 1;
            Label1.Text = "Find what:";

            // tblBase
            tblBase.ColumnCount = 1;
            tblBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblBase.Controls.Add(cmbLook, 0, 5);
            tblBase.Controls.Add(Label3, 0, 4);
            tblBase.Controls.Add(Label1, 0, 0);
            tblBase.Controls.Add(cmbReplace, 0, 3);
            tblBase.Controls.Add(Label2, 0, 2);
            tblBase.Controls.Add(GroupBox1, 0, 6);
            tblBase.Controls.Add(pnlCmds, 0, 7);
            tblBase.Controls.Add(pnlFind, 0, 1);
            tblBase.Dock = DockStyle.Fill;
            tblBase.Location = new Point(2, 2);
            tblBase.Name = "tblBase";
            tblBase.Padding = new Padding(1);
            tblBase.RowCount = 8;
            tblBase.RowStyles.Add(new RowStyle());
            tblBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tblBase.RowStyles.Add(new RowStyle());
            tblBase.RowStyles.Add(new RowStyle());
            tblBase.RowStyles.Add(new RowStyle());
            tblBase.RowStyles.Add(new RowStyle());
            tblBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 150F));
            tblBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            tblBase.Size = new Size(271, 308);
            tblBase.TabIndex = 0;

            // cmbLook
            cmbLook.Dock = DockStyle.Top;
            cmbLook.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLook.FormattingEnabled = true;
            cmbLook.Location = new Point(4, 103);
            cmbLook.Name = "cmbLook";
            cmbLook.Size = new Size(263, 21);
            cmbLook.TabIndex = 8;

            // Label3
            Label3.Location = new Point(4, 87);
            Label3.Margin = new Padding(3, 3, 3, 0);
            Label3.Name = "Label3";
            Label3.Size = new Size(248, 13);
            Label3.TabIndex = 7;
            Label3.Text = "Look in:";

            // cmbReplace
            cmbReplace.Dock = DockStyle.Top;
            cmbReplace.FormattingEnabled = true;
            cmbReplace.Location = new Point(4, 60);
            cmbReplace.Name = "cmbReplace";
            cmbReplace.Size = new Size(263, 21);
            cmbReplace.TabIndex = 6;

            // GroupBox1
            GroupBox1.Controls.Add(cmbUse);
            GroupBox1.Controls.Add(chkUse);
            GroupBox1.Controls.Add(chkSearchUp);
            GroupBox1.Controls.Add(chkMatchWord);
            GroupBox1.Controls.Add(chkMatchCase);
            GroupBox1.Dock = DockStyle.Fill;
            GroupBox1.Location = new Point(4, 130);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new Size(263, 144);
            GroupBox1.TabIndex = 9;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Options";

            // cmbUse
            cmbUse.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbUse.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUse.Enabled = false;
            cmbUse.FormattingEnabled = true;
            cmbUse.Location = new Point(31, 110);
            cmbUse.Name = "cmbUse";
            cmbUse.Size = new Size(219, 21);
            cmbUse.TabIndex = 14;

            // chkUse
            chkUse.AutoSize = true;
            chkUse.Location = new Point(12, 91);
            chkUse.Name = "chkUse";
            chkUse.Size = new Size(48, 17);
            chkUse.TabIndex = 13;
            chkUse.Text = "Use:";
            chkUse.UseVisualStyleBackColor = true;
            chkUse.CheckedChanged += chkUse_CheckedChanged;

            // chkSearchUp
            chkSearchUp.AutoSize = true;
            chkSearchUp.Location = new Point(12, 68);
            chkSearchUp.Name = "chkSearchUp";
            chkSearchUp.Size = new Size(75, 17);
            chkSearchUp.TabIndex = 12;
            chkSearchUp.Text = "Search up";
            chkSearchUp.UseVisualStyleBackColor = true;

            // chkMatchWord
            chkMatchWord.AutoSize = true;
            chkMatchWord.Location = new Point(12, 45);
            chkMatchWord.Name = "chkMatchWord";
            chkMatchWord.Size = new Size(113, 17);
            chkMatchWord.TabIndex = 11;
            chkMatchWord.Text = "Match whole word";
            chkMatchWord.UseVisualStyleBackColor = true;

            // chkMatchCase
            chkMatchCase.AutoSize = true;
            chkMatchCase.Location = new Point(12, 22);
            chkMatchCase.Name = "chkMatchCase";
            chkMatchCase.Size = new Size(82, 17);
            chkMatchCase.TabIndex = 10;
            chkMatchCase.Text = "Match case";
            chkMatchCase.UseVisualStyleBackColor = true;

            // pnlCmds
            pnlCmds.Controls.Add(btnFind);
            pnlCmds.Controls.Add(btnReplace);
            pnlCmds.Controls.Add(btnReplaceAll);
            pnlCmds.Dock = DockStyle.Top;
            pnlCmds.Location = new Point(1, 277);
            pnlCmds.Margin = new Padding(0);
            pnlCmds.Name = "pnlCmds";
            pnlCmds.Size = new Size(269, 30);
            pnlCmds.TabIndex = 14;

            // btnFind
            btnFind.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnFind.Enabled = false;
            btnFind.Location = new Point(3, 3);
            btnFind.Margin = new Padding(3, 3, 2, 3);
            btnFind.Name = "btnFind";
            btnFind.Size = new Size(85, 24);
            btnFind.TabIndex = 15;
            btnFind.Text = "Find Next";
            btnFind.UseVisualStyleBackColor = true;
            btnFind.Click += btnFind_Click;

            // btnReplace
            btnReplace.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnReplace.Enabled = false;
            btnReplace.Location = new Point(92, 3);
            btnReplace.Margin = new Padding(2);
            btnReplace.Name = "btnReplace";
            btnReplace.Size = new Size(85, 24);
            btnReplace.TabIndex = 16;
            btnReplace.Text = "Replace";
            btnReplace.UseVisualStyleBackColor = true;
            btnReplace.Click += btnReplace_Click;

            // btnReplaceAll
            btnReplaceAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnReplaceAll.Enabled = false;
            btnReplaceAll.Location = new Point(181, 3);
            btnReplaceAll.Margin = new Padding(2, 3, 0, 3);
            btnReplaceAll.Name = "btnReplaceAll";
            btnReplaceAll.Size = new Size(85, 24);
            btnReplaceAll.TabIndex = 17;
            btnReplaceAll.Text = "Replace All";
            btnReplaceAll.UseVisualStyleBackColor = true;
            btnReplaceAll.Click += btnReplaceAll_Click;

            // pnlFind
            pnlFind.Controls.Add(btnSpecial);
            pnlFind.Controls.Add(cmbFind);
            pnlFind.Dock = DockStyle.Fill;
            pnlFind.Location = new Point(1, 14);
            pnlFind.Margin = new Padding(0);
            pnlFind.Name = "pnlFind";
            pnlFind.Size = new Size(269, 27);
            pnlFind.TabIndex = 2;

            // btnSpecial
            btnSpecial.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSpecial.Enabled = false;
            btnSpecial.Location = new Point(244, 2);
            btnSpecial.Name = "btnSpecial";
            btnSpecial.Size = new Size(22, 22);
            btnSpecial.TabIndex = 4;
            btnSpecial.UseVisualStyleBackColor = true;
            btnSpecial.Click += btnSpecial_Click;

            // cmbFind
            cmbFind.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbFind.FormattingEnabled = true;
            cmbFind.Location = new Point(3, 3);
            cmbFind.Name = "cmbFind";
            cmbFind.Size = new Size(238, 21);
            cmbFind.TabIndex = 3;
            cmbFind.SelectedIndexChanged += cmbFind_TextChanged;
            cmbFind.TextChanged += cmbFind_TextChanged;
            cmbFind.KeyUp += cmbFind_KeyUp;
            cmbFind.MouseUp += cmbFind_MouseUp;

            // QuickFindReplace
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tblBase);
            Name = "QuickFindReplace";
            Padding = new Padding(2);
            Size = new Size(275, 312);
            tblBase.ResumeLayout(false);
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            pnlCmds.ResumeLayout(false);
            pnlFind.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Builds the token menu for the current Use mode, shows it, and inserts the chosen token
        /// into cmbFind at the remembered caret position.
        /// </summary>
        private void btnSpecial_Click(object sender, EventArgs e)
        {
            // Command ids count down from this base, for example -70, -71 and so on down to -82
            // for the regex list; the popup returns the chosen id.
            const int ccmSpc = -70;
            _CmdPopup.Clear();
            if (cmbUse.SelectedIndex == 0)
            {
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc + 0, ". Any single character").Parameter = ".";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 1, "* Zero or more").Parameter = "*";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 2, "+ One or more").Parameter = "+";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 3, "^ Beginning of line", CommandBarControlOption.BeginGroup).Parameter = "^";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 4, "$ End of line").Parameter = "$";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 5, "< Beginning of word").Parameter = "<";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 6, "> End of word").Parameter = ">";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 7, @"\n End of word").Parameter = @"\n";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 8, "[] Any one character in the set", CommandBarControlOption.BeginGroup).Parameter = "[]";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 9, "[^] Any one character not in the set").Parameter = "[^]";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 10, "| Or").Parameter = "|";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 11, @"\ Escape special character").Parameter = @"\";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 12, "() Group / capture").Parameter = "()";
            }
            else
            {
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc + 0, "* Zero or more of any character").Parameter = "*";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 1, "? Any single character").Parameter = "?";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 2, "# Any single digit").Parameter = "#";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 3, "[] Any one character in the set", CommandBarControlOption.BeginGroup).Parameter = "[]";
                _CmdPopup.AddEx(XTP.XTPControlType.xtpControlButton, ccmSpc - 4, "[!] Any one character not in the set").Parameter = "[!]";
            }
            const XTP.XTPTrackPopupFlags uFlags = XTP.XTPTrackPopupFlags.xtpTrackPopupReturnCmd;
            // With the return-command flag, ShowPopup returns the id of the picked item, and 0
            // when the menu is dismissed without a choice.
            int selIdx = _CmdPopup.ShowPopup(uFlags, Type.Missing, Type.Missing);
            if (selIdx != 0)
            {
                try
                {
                    string selTxt = _CmdPopup.Controls.Find(Missing.Value, selIdx, Missing.Value, true).Parameter;
                    cmbFind.Focus();
                    cmbFind.SelectionStart = _CaretPos;
                    cmbFind.SelectionLength = 0;
                    cmbFind.SelectedText = selTxt;
                    // Paired tokens leave the caret between their brackets. For example, inserting
                    // "[]" at caret 3 in "abc" gives "abc[]" with SelectionStart 5, moved back to
                    // 4.
                    if (selTxt == "[]" || selTxt == "()" || selTxt == "[!]" || selTxt == "[^]")
                    {
                        cmbFind.SelectionStart = _CaretPos = cmbFind.SelectionStart - 1;
                        cmbFind.SelectionLength = 0;
                    }
                    else _CaretPos = cmbFind.SelectionStart;
                }
                catch { }
            }
            _CmdPopup.Clear();
        }

        private void chkUse_CheckedChanged(object sender, EventArgs e)
        {
            cmbUse.Enabled = chkUse.Checked;
            // The special-character button needs both Use checked and a popup. This state is only
            // re-evaluated when the checkbox changes, not when Initialize runs.
            btnSpecial.Enabled = chkUse.Checked && _CmdPopup != null;
        }

        /// <summary>
        /// Handles both text edits and picks from the history list. Replace buttons follow the find
        /// text only while replacing is allowed (cmbReplace enabled).
        /// </summary>
        private void cmbFind_TextChanged(object sender, EventArgs e)
        {
            var tl = cmbFind.Text.Length > 0;
            btnFind.Enabled = tl;
            if (cmbReplace.Enabled)
            {
                btnReplace.Enabled = tl;
                btnReplaceAll.Enabled = tl;
            }
            else
            {
                btnReplace.Enabled = false;
                btnReplaceAll.Enabled = false;
            }
            _CaretPos = cmbFind.SelectionStart;
        }

        private void cmbFind_KeyUp(object sender, KeyEventArgs e)
        {
            _CaretPos = cmbFind.SelectionStart;
        }

        private void cmbFind_MouseUp(object sender, MouseEventArgs e)
        {
            _CaretPos = cmbFind.SelectionStart;
        }
        #endregion

        #region Key Stroke Events

        /// <summary>
        /// Enter runs Find Next, Alt+R runs Replace and Alt+A runs Replace All, but only while the
        /// matching button is enabled. Any other key, or a disabled button, falls through to base
        /// processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                if (btnFind.Enabled)
                {
                    btnFind.PerformClick();
                    return true;
                }
            }
            else if (keyData == (Keys.R | Keys.Alt))
            {
                if (btnReplace.Enabled)
                {
                    btnReplace.PerformClick();
                    return true;
                }
            }
            else if (keyData == (Keys.A | Keys.Alt))
            {
                if (btnReplaceAll.Enabled)
                {
                    btnReplaceAll.PerformClick();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion
    }
}
