/*
 * A WinForms user control that shows two SyntaxEditor documents side by side, source and target,
 * computes their line differences, and lets the user copy single blocks or the whole text from one
 * side to the other. ShowDiff, SetSource, SetTarget and the read-only setters load state and call
 * RenderDiff. RenderDiff clears old markings, runs the diff engine in both directions, and marks
 * each changed block with line colors, borders, inline character spans and a clickable MergeGlyph
 * that holds the block's DiffInfo. Clicks on those glyphs, on the two replace buttons and on the
 * narrow overview bars read the stored DiffInfo arrays to copy text or scroll, and edits come back
 * into RenderDiff through the UserInterfaceUpdate handler. Editing, clipboard, undo, file and
 * command calls go to whichever editor last got focus. The control raises its own events only
 * after Initialize, and the docking panes that host the editors are built only when the control
 * loads or its orientation changes.
 */
using ActiproSoftware.SyntaxEditor;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility;

/// <summary>
/// Both editors share every event handler wired in InitializeComponent, and the handlers tell the
/// two sides apart by comparing sender with SourceCtl, TargetCtl or the picture boxes.
/// </summary>
public class DiffEditor : UserControl, IDiffEditor, IEditor, ICmdHandler
{
    #region Internal Classes
    /// <summary>
    /// Line indicator placed on the first line of each changed block. It keeps that block's
    /// DiffInfo, so a click in the indicator margin knows which lines to copy. The name
    /// "MergeGlyph" is also what the scroll bar buttons pass to GotoNextLineIndicator and
    /// GotoPreviousLineIndicator.
    /// </summary>
    private class MergeGlyph : LineIndicator
    {
        private readonly Image _Glyph;
        private readonly Ixbetia.WinACL.DiffEngine.DiffInfo _Info;
        public Ixbetia.WinACL.DiffEngine.DiffInfo Info { get { return _Info; } }

        // The DrawGlyph method is called with the bounds of the indicator
        // to render to.
        public override void DrawGlyph(PaintEventArgs e, Rectangle bounds)
        {
            // Draws the image 10 pixels right and 3 pixels down from the corner of the margin
            // cell, inside the 25-pixel indicator margin set in InitializeControls.
            e.Graphics.DrawImage(_Glyph, bounds.Location.X + 10, bounds.Location.Y + 3);
            return;
        }

        public MergeGlyph(Ixbetia.WinACL.DiffEngine.DiffInfo info, Image glyph) : base("MergeGlyph", 1000) { _Info = info; _Glyph = glyph; }
    }
    #endregion

    #region Private Data Members

    /// <summary>
    /// Shared by all instances and loaded once by InitializeControls. RenderDiff takes the merge
    /// and replace-button images from it by index, and picks the index by whether the document the
    /// glyph writes into is read-only.
    /// </summary>
    private static ImageList _Glyphs;
    /// <summary>
    /// Also static and loaded once; its first two images become the scroll bar buttons of both
    /// editors.
    /// </summary>
    private static ImageList _Chevrons;
    /// <summary>
    /// Optional popup passed to Initialize. When it is null, the editors keep their own context
    /// menus and SourceCtl_MouseUp returns at once.
    /// </summary>
    private XtremeCommandBars.CommandBar _CmdPopup;
    /// <summary>
    /// Result of diffing target (side A) against source (side B), so StartB and InsertedB index
    /// source lines while StartA and DeletedA index target lines. Kept between renders for the
    /// overview bar and its clicks.
    /// </summary>
    private Ixbetia.WinACL.DiffEngine.DiffInfo[] _SourceInfo = Array.Empty<Ixbetia.WinACL.DiffEngine.DiffInfo>();
    /// <summary>
    /// Mirror of _SourceInfo: source is side A and target is side B, so StartB indexes target lines
    /// and StartA indexes source lines.
    /// </summary>
    private Ixbetia.WinACL.DiffEngine.DiffInfo[] _TargetInfo = Array.Empty<Ixbetia.WinACL.DiffEngine.DiffInfo>();
    private readonly Document _SourceDoc;
    private readonly Document _TargetDoc;
    private readonly EditorView _SourceView;
    private readonly EditorView _TargetView;
    /// <summary>
    /// Lexer kind last applied by SetLanguage; it is Custom when a SyntaxLanguage object was given
    /// instead.
    /// </summary>
    private SyntaxLanguageLexier _Language;
    /// <summary>
    /// Background of lines in blocks that only add lines. The three colors are exposed through
    /// InsertColor, ModifyColor and ChangeColor and are read on each RenderDiff.
    /// </summary>
    private Color _InsertColor = Color.FromArgb(-1836061);
    /// <summary>
    /// Background of lines in blocks that also replace lines on the other side.
    /// </summary>
    private Color _ModifyColor = Color.FromArgb(-2035211);
    /// <summary>
    /// Background of the inline character spans marked inside modified lines.
    /// </summary>
    private Color _ChangeColor = Color.FromArgb(-9010);
    /// <summary>
    /// Starts at the enum default, Horizontal, so the first SetOrientation(Vertical) from the Load
    /// handler sees a difference and builds the panes.
    /// </summary>
    private Orientation _Orientation;
    /// <summary>
    /// Client area of each docking pane, recorded by DkPane1_ResizeEvent and exposed read-only.
    /// </summary>
    private Rectangle _SourceRectangle;
    private Rectangle _TargetRectangle;
    /// <summary>
    /// Set while one view's scroll handler moves the other view, so the other view's scroll handler
    /// returns at once instead of moving the first view back.
    /// </summary>
    private bool _LockSourceScrollBar;
    private bool _LockTargetScrollBar;
    /// <summary>
    /// Set by the merge handlers while they edit, so TargetCtl_UserInterfaceUpdate does not render
    /// in the middle of an edit; those handlers call RenderDiff themselves.
    /// </summary>
    private bool _SuspendRendering;
    /// <summary>
    /// Set only by Initialize; every Raise call made from the editors' event handlers checks it
    /// first.
    /// </summary>
    private bool _Initialized;
    /// <summary>
    /// Editor that last got focus. It starts as TargetCtl and is updated by SourceCtl_GotFocus, and
    /// every Active member reads it.
    /// </summary>
    private SyntaxEditor _FocusedCtl;
    /// <summary>
    /// Set at the start of RenderDiff so the next UserInterfaceUpdate, which the render's own
    /// markings may raise, is skipped once and then cleared.
    /// </summary>
    private bool _BypassRendering;
    private bool _SuspendChanges;

    private System.ComponentModel.IContainer components;
    internal AxXtremeDockingPane.AxDockingPane DkPane1;
    internal SyntaxEditor SourceCtl;
    internal SyntaxEditor TargetCtl;
    internal PictureBox pbReplaceSource;
    internal PictureBox pbReplaceTarget;
    internal PictureBox pbSourceBar;
    internal PictureBox pbTargetBar;
    #endregion

    #region Public Methods

    /// <summary>
    /// The short overloads all end in the six-argument ShowDiff. Missing titles become Source and
    /// Target, and the language defaults to Custom.
    /// </summary>
    public void ShowDiff(string sourceText, string targetText)
    {
        ShowDiff(sourceText, targetText, SyntaxLanguageLexier.Custom);
    }

    public void ShowDiff(string sourceText, string targetText, SyntaxLanguageLexier language)
    {
        ShowDiff(null, sourceText, null, targetText, language);
    }

    public void ShowDiff(string sourceText, string targetText, ActiproSoftware.SyntaxEditor.SyntaxLanguage customLanguage)
    {
        ShowDiff(null, sourceText, null, targetText, SyntaxLanguageLexier.Custom, customLanguage);
    }

    public void ShowDiff(string sourceTitle, string sourceText, string targetTitle, string targetText, SyntaxLanguageLexier language)
    {
        ShowDiff(sourceTitle, sourceText, targetTitle, targetText, language, null);
    }

    public void ShowDiff(string sourceTitle, string sourceText, string targetTitle, string targetText, ActiproSoftware.SyntaxEditor.SyntaxLanguage customLanguage)
    {
        ShowDiff(sourceTitle, sourceText, targetTitle, targetText, SyntaxLanguageLexier.Custom, customLanguage);
    }

    public void ShowDiff(string sourceTitle, string sourceText, string targetTitle, string targetText, SyntaxLanguageLexier language, ActiproSoftware.SyntaxEditor.SyntaxLanguage customLanguage)
    {
        // The language is set before the text, so both documents are lexed with it when the text
        // arrives.
        SetLanguage(language, customLanguage);
        // Titles only take effect once the docking panes exist. Before the Load handler builds
        // them the setter does nothing, and any later SetOrientation resets them to Source and
        // Target.
        SourceTitle = (string.IsNullOrEmpty(sourceTitle)) ? "Source" : sourceTitle;
        TargetTitle = (string.IsNullOrEmpty(targetTitle)) ? "Target" : targetTitle;

        // Painting stays suspended while both texts are replaced and marked.
        BeginUpdate();
        _SuspendChanges = true;
        // Null and empty input both become an empty document.
        _SourceDoc.Text = (string.IsNullOrEmpty(sourceText)) ? string.Empty : sourceText;
        _TargetDoc.Text = (string.IsNullOrEmpty(targetText)) ? string.Empty : targetText;
        _SuspendChanges = false;

        // Rendering runs only after both texts are in place, because each side's markings come
        // from comparing the two.
        RenderDiff();
        EndUpdate();
    }

    public void ShowDiff(ObteTo.Gdm.DiffCriteria.DiffSet source, ObteTo.Gdm.DiffCriteria.DiffSet target)
    {
        ShowDiff(source, target, SyntaxLanguageLexier.Custom);
    }

    public void ShowDiff(ObteTo.Gdm.DiffCriteria.DiffSet source, ObteTo.Gdm.DiffCriteria.DiffSet target, SyntaxLanguageLexier language)
    {
        ShowDiff(source, target, language, null);
    }

    public void ShowDiff(ObteTo.Gdm.DiffCriteria.DiffSet source, ObteTo.Gdm.DiffCriteria.DiffSet target, ActiproSoftware.SyntaxEditor.SyntaxLanguage customLanguage)
    {
        ShowDiff(source, target, SyntaxLanguageLexier.Custom, customLanguage);
    }

    public void ShowDiff(ObteTo.Gdm.DiffCriteria.DiffSet source, ObteTo.Gdm.DiffCriteria.DiffSet target, SyntaxLanguageLexier language, ActiproSoftware.SyntaxEditor.SyntaxLanguage customLanguage)
    {
        SetLanguage(language, customLanguage);
        SourceTitle = (string.IsNullOrEmpty(source.DisplayTitle)) ? "Source" : source.DisplayTitle;
        // Each read-only setter re-renders at once when its value changes, so that render still
        // sees the old text; the RenderDiff after the text swap is the one that reflects the new
        // sets.
        SourceReadOnly = source.ReadOnly;
        TargetTitle = (string.IsNullOrEmpty(target.DisplayTitle)) ? "Target" : target.DisplayTitle;
        TargetReadOnly = target.ReadOnly;

        BeginUpdate();
        _SuspendChanges = true;
        _SourceDoc.Text = (string.IsNullOrEmpty(source.Text)) ? string.Empty : source.Text;
        _TargetDoc.Text = (string.IsNullOrEmpty(target.Text)) ? string.Empty : target.Text;
        _SuspendChanges = false;

        RenderDiff();
        EndUpdate();
    }

    public void ReplaceText(string text)
    {
        // Writes go only to the focused document. They are skipped when that document is read-only
        // or the text is null or empty, and they replace the whole document from offset 0 to its
        // length.
        if (ActiveDocument.ReadOnly == false && string.IsNullOrEmpty(text) == false)
        {
            ActiveDocument.ReplaceText(DocumentModificationType.SinglePassValidation, 0, ActiveDocument.Length, text);
        }
    }

    public void InsertText(string text)
    {
        if (ActiveDocument.ReadOnly == false && string.IsNullOrEmpty(text) == false)
        {
            // The text is inserted at the active caret offset, under the same read-only and empty
            // checks.
            ActiveDocument.InsertText(DocumentModificationType.Format, ActiveCaret.Offset, text);
        }
    }

    public void InsertFile(string filename)
    {
        // Only the read-only check guards this; the file is inserted through the active view.
        if (ActiveDocument.ReadOnly == false)
            ActiveView.InsertFile(filename);
    }

    public void LoadFile(string filename)
    {
        // The load and save members act only on the focused editor's document. The other side and
        // the diff markings are not touched here.
        ActiveDocument.LoadFile(filename);
    }

    public void LoadFile(string filename, System.Text.Encoding encoding)
    {
        ActiveDocument.LoadFile(filename, encoding);
    }

    public void LoadFile(System.IO.Stream stream, System.Text.Encoding encoding)
    {
        ActiveDocument.LoadFile(stream, encoding);
    }

    public void SaveFile(string filename, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
    {
        ActiveDocument.SaveFile(filename, lineTerminator);
    }

    public void SaveFile(string filename, System.Text.Encoding encoding, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
    {
        ActiveDocument.SaveFile(filename, encoding, lineTerminator);
    }

    public void SaveFileAsHtml(string filename, ActiproSoftware.SyntaxEditor.HtmlExportType exportType, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
    {
        ActiveDocument.SaveFileAsHtml(filename, exportType, lineTerminator);
    }

    public void SaveFileAsHtml(string filename, ActiproSoftware.SyntaxEditor.HtmlExportType exportType, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator, string title)
    {
        ActiveDocument.SaveFileAsHtml(filename, exportType, lineTerminator, title);
    }

    public void SaveFileAsRtf(string filename, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
    {
        // RTF export uses the focused editor's font.
        ActiveDocument.SaveFileAsRtf(filename, ActiveEditor.Font, lineTerminator);
    }

    public void AppendText(string text)
    {
        // Unlike ReplaceText and InsertText, a null or empty string is passed through here.
        if (ActiveDocument.ReadOnly == false)
        {
            ActiveDocument.AppendText(text);
        }
    }

    public string GetText(ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
    {
        return ActiveDocument.GetText(lineTerminator);
    }

    public string GetTextAsHtml(ActiproSoftware.SyntaxEditor.HtmlExportType exportType, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
    {
        return ActiveDocument.GetTextAsHtml(exportType, lineTerminator);
    }

    public string GetTextAsHtml(ActiproSoftware.SyntaxEditor.HtmlExportType exportType, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator, string title)
    {
        return ActiveDocument.GetTextAsHtml(exportType, lineTerminator, title);
    }

    public string GetTextAsRtf(ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
    {
        return ActiveDocument.GetTextAsRtf(ActiveEditor.Font, lineTerminator);
    }

    public ActiproSoftware.SyntaxEditor.TextStatistics GetTextStatistics()
    {
        return ActiveDocument.GetTextStatistics();
    }

    [CLSCompliant(false)]
    public void ExecCommand(IdeCmdExecuteEventArgs e)
    {
        // CmdExecute subscribers run first. If any of them sets Handled, the built-in handling
        // below is skipped.
        RaiseCmdExecute(this, e);
        if (e.Handled)
            return;

        // Commands not listed here leave Handled false, so the caller can route them elsewhere.
        switch (e.CmdId)
        {
            case (IdeCmd.Copy):
                Copy();
                e.Handled = true;
                break;

            case (IdeCmd.Paste):
                Paste();
                e.Handled = true;
                break;

            case (IdeCmd.Clear):
                Delete();
                e.Handled = true;
                break;

            case (IdeCmd.Cut):
                Cut();
                e.Handled = true;
                break;

            case (IdeCmd.Undo):
                Undo();
                e.Handled = true;
                break;

            case (IdeCmd.Redo):
                Redo();
                e.Handled = true;
                break;

            case (IdeCmd.SelectAll):
                SelectAll();
                e.Handled = true;
                break;

            case (IdeCmd.GoToLine):
                GoToLine();
                e.Handled = true;
                break;

            case (IdeCmd.PrintSetup):
                // PrintSetup prints with the dialog shown, in its extended form.
                Print(true, true);
                e.Handled = true;
                break;

            case (IdeCmd.PrintPreview):
                PrintPreview();
                e.Handled = true;
                break;

            case (IdeCmd.ListMembers):
                // ListMembers is answered by sending an Escape key to the focused editor's window.
                GdmGlobals.SendKeys(ActiveEditor.Handle, Keys.Escape);
                e.Handled = true;
                break;

            case (IdeCmd.FormatDocument):
                FormatDocument();
                e.Handled = true;
                break;

            case (IdeCmd.FormatSelection):
                FormatSelection();
                e.Handled = true;
                break;

        }
    }

    [CLSCompliant(false)]
    public void ExecCommand(IdeMenuCmdEventArgs e)
    {
        // Menu and task command args are wrapped into the common execute args and then take the
        // same path.
        ExecCommand(new IdeCmdExecuteEventArgs(e));
    }

    [CLSCompliant(false)]
    public void ExecCommand(IdeTaskCmdEventArgs e)
    {
        ExecCommand(new IdeCmdExecuteEventArgs(e));
    }

    [CLSCompliant(false)]
    public void UpdateCommand(IdeCmdUpdateEventArgs e)
    {
        // CmdUpdate subscribers can decide whether a command is enabled before the built-in rules,
        // the same way as in ExecCommand.
        RaiseCmdUpdate(this, e);
        if (e.Handled)
            return;

        switch (e.CmdId)
        {
            case (IdeCmd.Copy):
                e.Enabled = CanCopy;
                e.Handled = true;
                break;

            case (IdeCmd.Paste):
                e.Enabled = CanPaste;
                e.Handled = true;
                break;

            case (IdeCmd.Cut):
                e.Enabled = CanCut;
                e.Handled = true;
                break;

            case (IdeCmd.Clear):
                e.Enabled = CanDelete;
                e.Handled = true;
                break;

            case (IdeCmd.Undo):
                e.Enabled = CanUndo;
                e.Handled = true;
                break;

            case (IdeCmd.Redo):
                e.Enabled = CanRedo;
                e.Handled = true;
                break;

            case (IdeCmd.GoToLine):
                e.Enabled = CanGoToLine;
                e.Handled = true;
                break;

            case (IdeCmd.FormatDocument):
                e.Enabled = CanFormatDocument;
                e.Handled = true;
                break;

            case (IdeCmd.FormatSelection):
                e.Enabled = CanFormatSelection;
                e.Handled = true;
                break;

            case (IdeCmd.PrintPreview):
            case (IdeCmd.PrintSetup):
            case (IdeCmd.SelectAll):
                // These three commands are always enabled.
                e.Enabled = true;
                e.Handled = true;
                break;

            case (IdeCmd.SplitWindow):
            case (IdeCmd.UnsplitWindow):
                // Uses this class's own Focused, which is true when either editor has focus.
                e.Enabled = this.Focused;
                e.Handled = true;
                break;
        }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Order matters here. InitializeComponent must create the editors and InitializeControls must
    /// configure them before their documents and selected views are cached in the readonly fields
    /// that every other member uses.
    /// </summary>
    public DiffEditor()
    {
        //This call is required by the Windows.Forms Designer.
        InitializeComponent();

        //Add any initialization after the InitializeComponent() call
        InitializeControls();
        _SourceDoc = SourceCtl.Document;
        _TargetDoc = TargetCtl.Document;
        _SourceView = SourceCtl.SelectedView;
        _TargetView = TargetCtl.SelectedView;
        // Target is the active editor until either editor receives focus.
        _FocusedCtl = TargetCtl;
    }

    #endregion

    #region Private Methods

    private void RenderDiff()
    {
        // Style for character spans inside modified lines: a ChangeColor background with a salmon
        // underline.
        var diffInsertLine = new HighlightingStyle("Changed", "Changed", Color.Empty, _ChangeColor);
        diffInsertLine.BorderStyle = HighlightingStyleLineStyle.Underlined;
        diffInsertLine.BorderColor = Color.Salmon;

        // Set before any marking changes, so the UserInterfaceUpdate that follows this render does
        // not start another one.
        _BypassRendering = true;
        using (new WaitCursor())
        {
            BeginUpdate();

            // Clearing also recreates the single span layer that SpanIndicatorLayers[0] refers to
            // below.
            ClearDiff();

            // Target text is side A and source text is side B here, so these infos locate blocks
            // in source lines. The next call swaps the order for the target side.
            _SourceInfo = Ixbetia.WinACL.DiffEngine.GetDiff(_TargetDoc.Text, _SourceDoc.Text, Ixbetia.WinACL.DiffEngine.DiffOption.FourSpace);
            _TargetInfo = Ixbetia.WinACL.DiffEngine.GetDiff(_SourceDoc.Text, _TargetDoc.Text, Ixbetia.WinACL.DiffEngine.DiffOption.FourSpace);
            // The whole-text replace buttons appear only when the engine reports at least one
            // difference.
            if (_TargetInfo.Length > 0)
            {
                // Each button shows a different image when the document it would overwrite is
                // read-only. pbReplaceSource writes into target, and pbReplaceTarget writes into
                // source.
                pbReplaceSource.Image = _Glyphs.Images[((_TargetDoc.ReadOnly) ? 4 : 2)];
                pbReplaceTarget.Image = _Glyphs.Images[((_SourceDoc.ReadOnly) ? 3 : 1)];

                pbReplaceSource.Visible = true;
                pbReplaceTarget.Visible = true;
                // The buttons are brought to the front so they sit above the docking pane that
                // hosts the editors.
                pbReplaceSource.BringToFront();
                pbReplaceTarget.BringToFront();
            }
            else
            {
                pbReplaceSource.Visible = false;
                pbReplaceTarget.Visible = false;
            }

            try
            {
                // lineIndex only moves forward while the blocks are walked in order. Each loop
                // first steps it up to the block's start, capped at the line count.
                int lineIndex = 0;
                foreach (var info in _SourceInfo)
                {
                    while (lineIndex < info.StartB && lineIndex < _SourceDoc.Lines.Count)
                        lineIndex++;

                    // A block that only removes lines has nothing on this side to color, so a
                    // single border and a glyph mark the point where those lines would go.
                    if (info.DeletedA > 0 && info.InsertedB == 0)
                    {
                        if (lineIndex < _SourceDoc.Lines.Count)
                        {
                            _SourceDoc.Lines[lineIndex].BorderTopColor = Color.LightGray;
                            _SourceDoc.Lines[lineIndex].LineIndicators.Add(new MergeGlyph(info, _Glyphs.Images[((_TargetDoc.ReadOnly) ? 4 : 2)]));
                        }
                        else
                        {
                            _SourceDoc.Lines[lineIndex - 1].BorderBottomColor = Color.LightGray;
                            _SourceDoc.Lines[lineIndex - 1].LineIndicators.Add(new MergeGlyph(info, _Glyphs.Images[((_TargetDoc.ReadOnly) ? 4 : 2)]));
                        }
                    }

                    bool first = false;
                    // Walks the lines this block contributes to this side, from StartB up to
                    // StartB plus InsertedB.
                    while (lineIndex < info.StartB + info.InsertedB)
                    {
                        // Only the block's first line gets the top border and the glyph; the click
                        // handlers and the scroll sync read the glyph's DiffInfo from that line.
                        if (!first)
                        {
                            _SourceDoc.Lines[lineIndex].BorderTopColor = Color.LightGray;
                            _SourceDoc.Lines[lineIndex].LineIndicators.Add(new MergeGlyph(info, _Glyphs.Images[((_TargetDoc.ReadOnly) ? 4 : 2)]));
                            first = true;
                        }

                        // Lines of a pure insertion get InsertColor; lines of a block that also
                        // removes lines on the other side get ModifyColor.
                        _SourceDoc.Lines[lineIndex].BackColor = (info.DeletedA == 0) ? _InsertColor : _ModifyColor;

                        if (info.DeletedA > 0)
                        {
                            // Character-level diff between target line StartA and source line
                            // StartB. Each inserted range becomes a span with the changed style,
                            // placed at the source line's start offset plus the range start.
                            var diff = Ixbetia.WinACL.DiffEngine.GetDiff(_TargetDoc.Lines[info.StartA].Text, _SourceDoc.Lines[info.StartB].Text, Ixbetia.WinACL.DiffEngine.DiffOption.Characters);
                            foreach (Ixbetia.WinACL.DiffEngine.DiffInfo d in diff)
                            {
                                // A span that cannot be added is skipped on its own, so the
                                // remaining spans and lines still get marked.
                                try
                                {
                                    if (d.InsertedB > 0)
                                        _SourceDoc.SpanIndicatorLayers[0].Add(new HighlightingStyleSpanIndicator(diffInsertLine.Key, diffInsertLine), _SourceDoc.Lines[info.StartB].StartOffset + d.StartB, d.InsertedB);

                                }
                                catch { }
                            }
                        }

                        lineIndex++;
                    }

                    // Closes the box around the block with a bottom border on its last line.
                    if (first)
                    {
                        _SourceDoc.Lines[lineIndex - 1].BorderBottomColor = Color.LightGray;
                    }
                }

                // Same walk for the target side, using _TargetInfo and images chosen by whether
                // source is read-only.
                lineIndex = 0;
                foreach (var info in _TargetInfo)
                {
                    while (lineIndex < info.StartB && lineIndex < _TargetDoc.Lines.Count)
                        lineIndex++;

                    if (info.DeletedA > 0 && info.InsertedB == 0)
                    {
                        if (lineIndex < _TargetDoc.Lines.Count)
                        {
                            _TargetDoc.Lines[lineIndex].BorderTopColor = Color.LightGray;
                            _TargetDoc.Lines[lineIndex].LineIndicators.Add(new MergeGlyph(info, _Glyphs.Images[((_SourceDoc.ReadOnly) ? 3 : 1)]));
                        }
                        else
                        {
                            _TargetDoc.Lines[lineIndex - 1].BorderBottomColor = Color.LightGray;
                            _TargetDoc.Lines[lineIndex - 1].LineIndicators.Add(new MergeGlyph(info, _Glyphs.Images[((_SourceDoc.ReadOnly) ? 3 : 1)]));
                        }
                    }

                    bool second = false;
                    while (lineIndex < info.StartB + info.InsertedB)
                    {
                        if (!second)
                        {
                            _TargetDoc.Lines[lineIndex].BorderTopColor = Color.LightGray;
                            _TargetDoc.Lines[lineIndex].LineIndicators.Add(new MergeGlyph(info, _Glyphs.Images[((_SourceDoc.ReadOnly) ? 3 : 1)]));
                            second = true;
                        }

                        _TargetDoc.Lines[lineIndex].BackColor = (info.DeletedA == 0) ? _InsertColor : _ModifyColor;

                        if (info.DeletedA > 0)
                        {
                            // Here source line StartA is side A and target line StartB is side B.
                            var diffs = Ixbetia.WinACL.DiffEngine.GetDiff(_SourceDoc.Lines[info.StartA].Text, _TargetDoc.Lines[info.StartB].Text, Ixbetia.WinACL.DiffEngine.DiffOption.Characters);
                            foreach (Ixbetia.WinACL.DiffEngine.DiffInfo diff in diffs)
                            {
                                try
                                {
                                    if (diff.InsertedB > 0)
                                        _TargetDoc.SpanIndicatorLayers[0].Add(new HighlightingStyleSpanIndicator(diffInsertLine.Key, diffInsertLine), _TargetDoc.Lines[info.StartB].StartOffset + diff.StartB, diff.InsertedB);
                                }
                                catch { }
                            }
                        }

                        lineIndex++;
                    }

                    if (second)
                    {
                        _TargetDoc.Lines[lineIndex - 1].BorderBottomColor = Color.LightGray;
                    }
                }

            }
            catch (Exception ex)
            {
                // The wait cursor is reset before the dialog with resource string 267 reports the
                // error. Markings added before the failure stay in place.
                WaitCursor.Reset();
                Ixbetia.WinACL.TaskDialog.Show("Differences", ResModule.LoadResString(267), ex);
            }

            // The overview bars repaint from the new info arrays.
            RedrawBar();
            EndUpdate();
        }
    }

    /// <summary>
    /// Removes everything RenderDiff adds: line indicators, span layers, and each line's border and
    /// background colors. One empty Diff span layer is added back, so RenderDiff can always add to
    /// layer 0.
    /// </summary>
    private void ClearDiff()
    {
        _SourceDoc.LineIndicators.Clear();
        _SourceDoc.SpanIndicatorLayers.Clear();
        _SourceDoc.SpanIndicatorLayers.Add(new SpanIndicatorLayer("Diff", 1000));
        foreach (DocumentLine line in _SourceDoc.Lines)
        {
            line.BorderTopColor = Color.Empty;
            line.BackColor = Color.Empty;
            line.BorderBottomColor = Color.Empty;
        }

        _TargetDoc.LineIndicators.Clear();
        _TargetDoc.SpanIndicatorLayers.Clear();
        _TargetDoc.SpanIndicatorLayers.Add(new SpanIndicatorLayer("Diff", 1000));
        foreach (DocumentLine line in _TargetDoc.Lines)
        {
            line.BorderTopColor = Color.Empty;
            line.BackColor = Color.Empty;
            line.BorderBottomColor = Color.Empty;
        }
    }
    #endregion

    #region Overloaded Methods

    /// <summary>
    /// Clicking a marker in an overview bar scrolls that side so the block's first line sits near
    /// the middle. It acts only when that side has differences and more lines than fit in its view,
    /// the same test the Paint handler uses before drawing markers.
    /// </summary>
    private void pbSourceBar_MouseUp(object sender, MouseEventArgs e)
    {
        EditorView? view = null;
        Document? doc = null;
        PictureBox? picBox = null;
        var infos = Array.Empty<Ixbetia.WinACL.DiffEngine.DiffInfo>();

        if (sender.Equals(pbSourceBar) && _SourceInfo.Length > 0 && _SourceDoc.Lines.Count > _SourceView.VisibleDisplayLineCount)
        {
            infos = _SourceInfo;
            view = _SourceView;
            doc = _SourceDoc;
            picBox = pbSourceBar;
        }
        else if (sender.Equals(pbTargetBar) && _TargetInfo.Length > 0 && _TargetDoc.Lines.Count > _TargetView.VisibleDisplayLineCount)
        {
            infos = _TargetInfo;
            view = _TargetView;
            doc = _TargetDoc;
            picBox = pbTargetBar;
        }

        if (picBox is null)
            return;

        // Marker positions are recomputed with the same formula as in pbSourceBar_Paint, but from
        // the client height instead of the clip height.
        int lineIndex = 0;
        foreach (var info in infos)
        {
            while (lineIndex < info.StartB && lineIndex < doc!.Lines.Count)
                lineIndex++;

            Rectangle r = new Rectangle(1, (picBox.ClientRectangle.Height - 8) * lineIndex / doc!.Lines.Count + 1, 6, 5);
            if (r.Contains(e.Location))
            {
                lineIndex -= view!.VisibleDisplayLineCount / 2;
                if (lineIndex < 0)
                    lineIndex = 0;

                if (lineIndex > doc.Lines.Count - 1)
                    lineIndex = doc.Lines.Count - 1;

                view.FirstVisibleDisplayLineIndex = lineIndex;
                // Only the first marker that contains the click is used.
                break;
            }

            // Skips past the block's lines, so the next block's start is measured from there.
            while (lineIndex < info.StartB + info.InsertedB)
                lineIndex++;
        }
    }

    /// <summary>
    /// Paints a strip of block markers for one side. Blocks that only remove lines on this side are
    /// gray, pure insertions are light green and modified blocks are light salmon, each with a gray
    /// outline. The strip stays blank when that side has no differences or fits in its view without
    /// scrolling.
    /// </summary>
    private void pbSourceBar_Paint(object? sender, PaintEventArgs e)
    {
        Document? doc = null;
        var infos = Array.Empty<Ixbetia.WinACL.DiffEngine.DiffInfo>();

        if (sender!.Equals(pbSourceBar) && _SourceInfo.Length > 0 && _SourceDoc.Lines.Count > _SourceView.VisibleDisplayLineCount)
        {
            infos = _SourceInfo;
            doc = _SourceDoc;
        }
        else if (sender.Equals(pbTargetBar) && _TargetInfo.Length > 0 && _TargetDoc.Lines.Count > _TargetView.VisibleDisplayLineCount)
        {
            infos = _TargetInfo;
            doc = _TargetDoc;
        }

        // Cleared to the control color on every paint, so a strip with nothing to draw shows
        // empty.
        e.Graphics.Clear(System.Drawing.SystemColors.Control);

        if (doc is null)
            return;

        int lineIndex = 0;
        foreach (var info in infos)
        {
            while (lineIndex < info.StartB && lineIndex < doc.Lines.Count)
                lineIndex++;

            // Same position formula as in pbSourceBar_MouseUp, but using the clip rectangle's
            // height.
            Rectangle r = new Rectangle(1, (e.ClipRectangle.Height - 8) * lineIndex / doc.Lines.Count + 1, 6, 5);

            if (info.DeletedA > 0 && info.InsertedB == 0)
            {
                e.Graphics.FillRectangle(Brushes.LightGray, r);
            }
            else
            {
                e.Graphics.FillRectangle((info.DeletedA == 0) ? Brushes.LightGreen : Brushes.LightSalmon, r);
            }

            e.Graphics.DrawRectangle(Pens.Gray, r);

            while (lineIndex < info.StartB + info.InsertedB)
                lineIndex++;

        }
    }

    private void pbSourceBar_Resize(object? sender, EventArgs e)
    {
        RedrawBar();
    }

    /// <summary>
    /// Invalidates both bars, and returns quietly if either bar has not been created yet.
    /// </summary>
    private void RedrawBar()
    {
        if (pbSourceBar is null || pbTargetBar is null)
            return;

        pbSourceBar.Invalidate();
        pbTargetBar.Invalidate();
    }

    /// <summary>
    /// The IntelliPrompt capability flags all report false, so command UIs driven by them keep
    /// these actions disabled; the Show methods still forward to the document's language when
    /// called directly.
    /// </summary>
    bool IEditor.CanInsertSnippet => false;

    void IEditor.ShowInsertSnippet()
    {
        ActiveDocument.Language.ShowIntelliPromptInsertSnippetPopup(ActiveEditor, "Insert Snippet:", ActiproSoftware.SyntaxEditor.CodeSnippetTypes.Expansion);
    }

    bool IEditor.CanCompleteWord => false;

    void IEditor.ShowCompleteWord()
    {
        ActiveDocument.Language.IntelliPromptCompleteWord(ActiveEditor);
    }

    bool IEditor.CanShowQuickInfo => false;

    void IEditor.ShowQuickInfo()
    {
        ActiveDocument.Language.ShowIntelliPromptQuickInfo(ActiveEditor);
    }

    bool IEditor.CanShowParameterInfo => false;

    void IEditor.ShowParameterInfo()
    {
        ActiveDocument.Language.ShowIntelliPromptParameterInfo(ActiveEditor);
    }

    bool IEditor.CanShowMemberList => false;

    void IEditor.ShowMemberList()
    {
        ActiveDocument.Language.ShowIntelliPromptMemberList(ActiveEditor);
    }

    /// <summary>
    /// Opens the go-to-line prompt for the focused editor.
    /// </summary>
    public void GoToLine()
    {
        EditorContext.ShowGoToLine(ActiveEditor);
    }
    public void GoToLine(int line)
    {
        // Moves the focused view to the given line; the second argument is passed through
        // unchanged.
        ActiveView.GoToLine(line, 2);
    }

    /// <summary>
    /// Focuses the control, then the target editor, or the source editor when target is read-only.
    /// </summary>
    public new void Select()
    {
        base.Select();
        if (_TargetDoc.ReadOnly)
            SourceCtl.Select();
        else
            TargetCtl.Select();
    }

    public void EnsureVisible(int offset)
    {
        ActiveView.EnsureVisible(offset, true);
    }

    public void SelectAll()
    {
        ActiveView.Selection.SelectAll();
    }

    public System.Drawing.Point GetCaretPosition()
    {
        // Screen position of the caret's character, moved 20 pixels down.
        var pt = PointToScreen(ActiveView.GetCharacterBounds(ActiveCaret.Offset).Location);
        pt.Offset(0, 20);
        return pt;
    }

    public void SetCaretOffset(int line, int column)
    {
        try
        {
            // Takes a 1-based line and column and converts them to a 0-based EditPosition. Any
            // exception from an out-of-range position is swallowed, and the caret stays where it
            // was.
            ActiveView.Selection.StartEditPosition = new ActiproSoftware.SyntaxEditor.EditPosition(line - 1, column - 1);
        }
        catch
        {
        }
    }

    [System.ComponentModel.Browsable(false)]
    public int CurrentColumn
    {
        get
        {
            // CharacterColumn is 0-based, so this reports a 1-based column; CurrentLine does the
            // same for the line.
            return ActiveCaret.CharacterColumn + 1;
        }
    }
    [System.ComponentModel.Browsable(false)]
    public int CurrentLine
    {
        get
        {
            return ActiveCaret.EditPosition.Line + 1;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public bool CanGoToLine
    {
        get
        {
            // Needs at least two lines in the focused document.
            return (ActiveDocument.Lines.Count > 1);
        }
    }

    [System.ComponentModel.Browsable(false)]
    public bool HasSelection
    {
        get { return ActiveView.Selection.Length > 0; }
    }

    ActiproSoftware.SyntaxEditor.Caret IEditor.Caret => ActiveCaret;

    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.Caret ActiveCaret => ActiveEditor.Caret;

    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.Caret TargetCaret => TargetCtl.Caret;

    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.Caret SourceCaret => SourceCtl.Caret;

    /// <summary>
    /// Commenting is also reported as unavailable, while Comment and Uncomment still forward to the
    /// active view.
    /// </summary>
    bool IEditor.CanComment => false;

    void IEditor.Comment()
    {
        ActiveView.CommentLines();
    }

    void IEditor.Uncomment()
    {
        ActiveView.UncommentLines();
    }

    [System.ComponentModel.Browsable(false)]
    public bool CanIndent
    {
        get
        {
            // Indenting needs the selection to start before the end of the text and the document
            // to be writable.
            return ActiveView.Selection.StartOffset < ActiveDocument.Length && !ActiveDocument.ReadOnly;
        }
    }
    public void Indent()
    {
        ActiveView.Indent();
    }

    public void Unindent()
    {
        ActiveView.Outdent();
    }

    [System.ComponentModel.Browsable(false)]
    public bool CanTabify
    {
        get
        {
            return (ActiveView.Selection.Length > 0 && !ActiveDocument.ReadOnly);
        }
    }

    public void Tabify()
    {
        ActiveView.TabifySelectedLines();
    }

    public void Untabify()
    {
        ActiveView.UntabifySelectedLines();
    }

    [System.ComponentModel.Browsable(false)]
    public bool CanChangeCase
    {
        get
        {
            return (ActiveView.Selection.Length > 0 && !ActiveDocument.ReadOnly);
        }
    }
    public void ChangeCase(CharacterCasing casing)
    {
        // Two values outside the CharacterCasing enum pick extra modes: -1 applies ToSentenceCase
        // to the selection and -2 toggles casing. Any other value goes to ChangeCharacterCasing.
        if ((int)casing == -1)
        {
            // The selected range is saved and selected again because replacing SelectedText
            // changes the selection.
            var selectedRange = ActiveView.Selection.TextRange;
            ActiveView.SelectedText = ActiveView.SelectedText.ToSentenceCase();
            ActiveView.Selection.SelectRange(selectedRange);
        }
        else if ((int)casing == -2)
        {
            ActiveView.ToggleCharacterCasing();
        }
        else
        {
            this.ActiveView.ChangeCharacterCasing(casing);
        }
    }

    public void ToggleCase()
    {
        ActiveView.ToggleCharacterCasing();
    }
    [System.ComponentModel.Browsable(false)]
    public bool CanFormatDocument
    {
        get
        {
            // Formatting needs a writable document whose language supports it; the selection
            // variant also needs a selection.
            return !ActiveDocument.ReadOnly && ActiveDocument.Language != null && ActiveDocument.Language.FormattingSupported;
        }
    }
    [System.ComponentModel.Browsable(false)]
    public bool CanFormatSelection
    {
        get
        {
            return !ActiveDocument.ReadOnly && ActiveDocument.Language != null && ActiveDocument.Language.FormattingSupported && HasSelection;
        }
    }
    public void FormatDocument()
    {
        if (CanFormatDocument)
        {
            ActiveDocument.Language.FormatDocument(ActiveDocument);
        }
    }
    public void FormatSelection()
    {
        if (CanFormatSelection)
        {
            ActiveDocument.Language.FormatSelection(ActiveEditor);
        }
    }

    public void ConvertSpacesToTabs()
    {
        ActiveView.ConvertSpacesToTabs();
    }
    public void ConvertTabsToSpaces()
    {
        ActiveView.ConvertTabsToSpaces();
    }
    public void CopyToClipboard()
    {
        ActiveView.CopyToClipboard();
    }
    public void PasteFromClipboard()
    {
        ActiveView.PasteFromClipboard();
    }
    public void Delete()
    {
        ActiveView.Delete();
    }
    public void Cut()
    {
        ActiveView.CutToClipboard();
    }
    public void Copy()
    {
        ActiveView.CopyToClipboard();
    }
    public void Paste()
    {
        ActiveView.PasteFromClipboard();
    }
    [System.ComponentModel.Browsable(false)]
    public bool CanCut
    {
        get
        {
            // Cut needs a selection, which CanCopy checks, and a writable document.
            return (CanCopy && !ActiveDocument.ReadOnly);
        }
    }

    [System.ComponentModel.Browsable(false)]
    public bool OverwriteMode
    {
        // The getter reads the focused editor, but the setter applies the mode to both editors so
        // they stay the same.
        get { return ActiveEditor.OverwriteMode; }
        set
        {
            SourceEditor.OverwriteMode = value;
            TargetEditor.OverwriteMode = value;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public bool CanCopy
    {
        get { return (ActiveView.Selection.Length > 0); }
    }
    [System.ComponentModel.Browsable(false)]
    public bool CanPaste
    {
        get { return (ActiveView.CanPaste && !ActiveDocument.ReadOnly); }
    }
    [System.ComponentModel.Browsable(false)]
    public bool CanDelete
    {
        get { return (ActiveView.CanDelete && !ActiveDocument.ReadOnly); }
    }

    public void Redo()
    {
        // Undo and redo act only on the focused document's history.
        ActiveUndoRedo.Redo();
    }

    public void Undo()
    {
        ActiveUndoRedo.Undo();
    }

    [System.ComponentModel.Browsable(false)]
    public bool CanRedo
    {
        // Undo and redo are reported unavailable on a read-only document, even when history
        // exists.
        get { return (ActiveUndoRedo.CanRedo && !ActiveDocument.ReadOnly); }
    }
    [System.ComponentModel.Browsable(false)]
    public bool CanUndo
    {
        get { return (ActiveUndoRedo.CanUndo && !ActiveDocument.ReadOnly); }
    }

    ActiproSoftware.SyntaxEditor.UndoRedo IEditor.UndoRedo => ActiveUndoRedo;

    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.UndoRedo ActiveUndoRedo => ActiveDocument.UndoRedo;

    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.UndoRedo TargetUndoRedo => _TargetDoc.UndoRedo;

    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.UndoRedo SourceUndoRedo => _SourceDoc.UndoRedo;

    /// <summary>
    /// Replaces the focused document's text while keeping its read-only flag; the flag is lifted
    /// only while the text changes.
    /// </summary>
    private void SetText(string text)
    {
        bool readOnly = ActiveDocument.ReadOnly;

        ActiveDocument.ReadOnly = false;

        // The text is emptied, then the new text goes in through the view's SelectedText after
        // passing through Strings.TrimWhitespaces.
        ActiveDocument.Text = null;
        ActiveView.SelectedText = ObteTo.Gdm.Core.Strings.TrimWhitespaces(text);
        // Reset undo
        ActiveDocument.UndoRedo.Clear();
        // Set focus on first line
        ActiveView.GoToLine(0);

        // The caller's read-only flag is put back, so Text can also load a read-only side.
        ActiveDocument.ReadOnly = readOnly;
    }

    /// <summary>
    /// Replaces only the source side from a DiffSet and re-renders. Title, read-only flag and text
    /// follow the same rules as ShowDiff.
    /// </summary>
    public void SetSource(ObteTo.Gdm.DiffCriteria.DiffSet source)
    {
        SourceTitle = (string.IsNullOrEmpty(source.DisplayTitle)) ? "Source" : source.DisplayTitle;
        SourceReadOnly = source.ReadOnly;

        BeginUpdate();
        _SuspendChanges = true;
        _SourceDoc.Text = (string.IsNullOrEmpty(source.Text)) ? string.Empty : source.Text;
        _SuspendChanges = false;

        RenderDiff();
        EndUpdate();
    }

    /// <summary>
    /// Target counterpart of SetSource.
    /// </summary>
    public void SetTarget(ObteTo.Gdm.DiffCriteria.DiffSet target)
    {
        TargetTitle = (string.IsNullOrEmpty(target.DisplayTitle)) ? "Target" : target.DisplayTitle;
        TargetReadOnly = target.ReadOnly;

        BeginUpdate();
        _SuspendChanges = true;
        _TargetDoc.Text = (string.IsNullOrEmpty(target.Text)) ? string.Empty : target.Text;
        _SuspendChanges = false;

        RenderDiff();
        EndUpdate();
    }

    /// <summary>
    /// Sets both texts to null; the stored diff infos stay until the next RenderDiff.
    /// </summary>
    public void Clear()
    {
        _SourceDoc.Text = null;
        _TargetDoc.Text = null;
    }

    /// <summary>
    /// Hides Control.Refresh so that a refresh also recomputes the diff.
    /// </summary>
    public new void Refresh()
    {
        base.Refresh();
        RenderDiff();
    }

    public void Print(bool showDialog)
    {
        ActiveEditor.Print(showDialog);
    }

    public void Print(bool showDialog, bool useExtendedDialog)
    {
        ActiveEditor.Print(showDialog, useExtendedDialog);
    }

    public void PrintPreview()
    {
        ActiveEditor.PrintPreview();
    }

    [System.ComponentModel.Browsable(false)]
    public bool ContainsFocus
    {
        // True when focus is anywhere inside either editor; Focused below hides the base property
        // in the same way.
        get { return (SourceCtl.ContainsFocus || TargetCtl.ContainsFocus); }
    }

    [System.ComponentModel.Browsable(false)]
    public new bool Focused
    {
        get { return (SourceCtl.Focused || TargetCtl.Focused); }
    }

    /// <summary>
    /// Suspends painting of both editors, and EndUpdate resumes them, so the two calls are used in
    /// pairs.
    /// </summary>
    public void BeginUpdate()
    {
        _SuspendRendering = true;
        SourceCtl.SuspendPainting();
        TargetCtl.SuspendPainting();
        _SuspendRendering = false;
    }

    public void EndUpdate()
    {
        SourceCtl.ResumePainting();
        TargetCtl.ResumePainting();
    }

    /// <summary>
    /// SplitType and ShowIndicatorMargin are read from the source editor and written to both
    /// editors.
    /// </summary>
    [DefaultValue(SyntaxEditorSplitType.DualHorizontal)]
    public SyntaxEditorSplitType SplitType
    {
        get { return SourceCtl.SplitType; }
        set
        {
            SourceCtl.SplitType = value;
            TargetCtl.SplitType = value;
        }
    }
    [DefaultValue(false)]
    public bool SplitView
    {
        // Split view is read and set for the focused editor only.
        get { return EditorContext.GetSplitView(ActiveEditor); }
        set { EditorContext.SetSplitView(ActiveEditor, value); }
    }
    [DefaultValue(true)]
    public bool ShowIndicatorMargin
    {
        get { return SourceCtl.IndicatorMarginVisible; }
        set
        {
            SourceCtl.IndicatorMarginVisible = value;
            TargetCtl.IndicatorMarginVisible = value;
        }
    }

    [DefaultValue(true)]
    public bool ChangeTracking
    {
        // Line modification marking is read from source and written to both documents.
        get { return _SourceDoc.LineModificationMarkingEnabled; }
        set
        {
            _SourceDoc.LineModificationMarkingEnabled = value;
            _TargetDoc.LineModificationMarkingEnabled = value;
        }
    }
    [System.ComponentModel.Browsable(false)]
    public bool Changed
    {
        // True when either side is modified; setting it marks or clears both sides.
        get { return (_SourceDoc.Modified || _TargetDoc.Modified); }
        set
        {
            _SourceDoc.Modified = value;
            _TargetDoc.Modified = value;
        }
    }
    [System.ComponentModel.Browsable(false)]
    public bool TargetChanged
    {
        get { return _TargetDoc.Modified; }
        set { _TargetDoc.Modified = value; }
    }
    [System.ComponentModel.Browsable(false)]
    public bool SourceChanged
    {
        get { return _SourceDoc.Modified; }
        set { _SourceDoc.Modified = value; }
    }

    [DefaultValue(false)]
    public bool ReadOnly
    {
        // Reports true only when both sides are read-only. The setter returns early when both
        // sides already match; otherwise it sets both and re-renders, because the glyph images
        // depend on read-only state.
        get { return _SourceDoc.ReadOnly && _TargetDoc.ReadOnly; }
        set
        {
            if (value == _SourceDoc.ReadOnly && value == _TargetDoc.ReadOnly)
                return;

            _SourceDoc.ReadOnly = value;
            _TargetDoc.ReadOnly = value;
            RenderDiff();
        }
    }
    [DefaultValue(false)]
    public bool TargetReadOnly
    {
        get { return _TargetDoc.ReadOnly; }
        set
        {
            // Re-renders only on an actual change, for the same reason as ReadOnly.
            if (value == _TargetDoc.ReadOnly)
                return;

            _TargetDoc.ReadOnly = value;
            RenderDiff();
        }
    }
    [DefaultValue(false)]
    public bool SourceReadOnly
    {
        get { return _SourceDoc.ReadOnly; }
        set
        {
            if (value == _SourceDoc.ReadOnly)
                return;

            _SourceDoc.ReadOnly = value;
            RenderDiff();
        }
    }

    [System.ComponentModel.Browsable(false)]
    public bool HasText
    {
        // True when the focused document has anything left after Strings.Trim.
        get { return ObteTo.Gdm.Core.Strings.Trim(ActiveDocument.Text).Length > 0; }
    }
    public override string Text
    {
        // Text reads and writes only the focused document. Reading goes through TrimWhitespaces,
        // and writing goes through SetText, which also clears undo.
        get { return ObteTo.Gdm.Core.Strings.TrimWhitespaces(ActiveDocument.Text); }
        set { SetText(value); }
    }
    public string TargetText
    {
        // Direct access to each document's text, without the title, read-only or explicit
        // RenderDiff steps of SetSource and SetTarget.
        get { return _TargetDoc.Text; }
        set { _TargetDoc.Text = value; }
    }
    public string SourceText
    {
        get { return _SourceDoc.Text; }
        set { _SourceDoc.Text = value; }
    }
    [DefaultValue("Target")]
    public string TargetTitle
    {
        // Pane 2 holds the target editor and pane 1 the source. The setter prepends
        // Strings.Space(5) and the getter reads the stored title back through Strings.Mid with 5.
        // While no panes exist, the getter returns null and the setter does nothing.
        get { return (DkPane1 is not null && DkPane1.PanesCount > 0) ? ObteTo.Gdm.Core.Strings.Mid(DkPane1.get_Panes(2).Title, 5) : null; }
        set { if (DkPane1 is not null && DkPane1.PanesCount > 0) DkPane1.get_Panes(2).Title = ObteTo.Gdm.Core.Strings.Space(5) + value; }
    }
    [DefaultValue("Source")]
    public string SourceTitle
    {
        get { return (DkPane1 is not null && DkPane1.PanesCount > 0) ? ObteTo.Gdm.Core.Strings.Mid(DkPane1.get_Panes(1).Title, 5) : null; }
        set { if (DkPane1 is not null && DkPane1.PanesCount > 0) DkPane1.get_Panes(1).Title = ObteTo.Gdm.Core.Strings.Space(5) + value; }
    }

    ActiproSoftware.SyntaxEditor.Selection IEditor.Selection => ActiveSelection;

    ActiproSoftware.SyntaxEditor.Selection IDiffEditor.ActiveSelection => ActiveSelection;
    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.Selection ActiveSelection => ActiveView.Selection;

    ActiproSoftware.SyntaxEditor.EditorView IEditor.View => ActiveView;

    ActiproSoftware.SyntaxEditor.EditorView IDiffEditor.ActiveView => ActiveView;

    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.EditorView ActiveView => ActiveEditor.SelectedView;

    ActiproSoftware.SyntaxEditor.EditorView IDiffEditor.SourceView => SourceView;
    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.EditorView SourceView => _SourceView;

    ActiproSoftware.SyntaxEditor.EditorView IDiffEditor.TargetView => TargetView;
    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.EditorView TargetView => _TargetView;

    ActiproSoftware.SyntaxEditor.Selection IDiffEditor.TargetSelection => TargetSelection;
    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.Selection TargetSelection => TargetView.Selection;

    ActiproSoftware.SyntaxEditor.Selection IDiffEditor.SourceSelection => SourceSelection;
    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.Selection SourceSelection => SourceView.Selection;

    ActiproSoftware.SyntaxEditor.Document IEditor.Document => ActiveDocument;

    ActiproSoftware.SyntaxEditor.Document IDiffEditor.ActiveDocument => ActiveDocument;
    /// <summary>
    /// The Active members all resolve through ActiveEditor, so they follow focus; the Source and
    /// Target members always reach a fixed side.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.Document ActiveDocument => this.ActiveEditor.Document!;

    ActiproSoftware.SyntaxEditor.Document IDiffEditor.TargetDocument => TargetDocument;
    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.Document TargetDocument => _TargetDoc;

    ActiproSoftware.SyntaxEditor.Document IDiffEditor.SourceDocument => SourceDocument;
    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.Document SourceDocument => _SourceDoc;

    ActiproSoftware.SyntaxEditor.SyntaxEditor IDiffEditor.ActiveEditor => ActiveEditor;

    ActiproSoftware.SyntaxEditor.SyntaxEditor IEditor.SyntaxEditor => ActiveEditor;

    /// <summary>
    /// Falls back to TargetCtl when no focused editor is recorded.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.SyntaxEditor ActiveEditor => _FocusedCtl ?? this.TargetCtl;

    ActiproSoftware.SyntaxEditor.SyntaxEditor IDiffEditor.TargetEditor => TargetEditor;
    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.SyntaxEditor TargetEditor => TargetCtl;

    ActiproSoftware.SyntaxEditor.SyntaxEditor IDiffEditor.SourceEditor => SourceEditor;
    [System.ComponentModel.Browsable(false)]
    protected ActiproSoftware.SyntaxEditor.SyntaxEditor SourceEditor => SourceCtl;

    ActiproSoftware.SyntaxEditor.EditorView[] IDiffEditor.GetViews()
    {
        return GetViews();
    }
    internal ActiproSoftware.SyntaxEditor.EditorView[] GetViews()
    {
        // Each call builds a new two-element array with source first and target second;
        // GetDocuments and GetEditors use the same order.
        return new ActiproSoftware.SyntaxEditor.EditorView[2] { _SourceView, _TargetView };
    }

    ActiproSoftware.SyntaxEditor.Document[] IDiffEditor.GetDocuments()
    {
        return GetDocuments();
    }

    internal ActiproSoftware.SyntaxEditor.Document[] GetDocuments()
    {
        return new ActiproSoftware.SyntaxEditor.Document[2] { _SourceDoc, _TargetDoc };
    }

    ActiproSoftware.SyntaxEditor.SyntaxEditor[] IDiffEditor.GetEditors()
    {
        return GetEditors();
    }

    internal ActiproSoftware.SyntaxEditor.SyntaxEditor[] GetEditors()
    {
        return new ActiproSoftware.SyntaxEditor.SyntaxEditor[2] { SourceCtl, TargetCtl };
    }

    public void SetLanguage(ActiproSoftware.SyntaxEditor.SyntaxLanguage customLanguage)
    {
        // Keeps the current lexer kind; when customLanguage is null, that lexer is loaded again.
        SetLanguage(_Language, customLanguage);
    }
    public void SetLanguage(SyntaxLanguageLexier language)
    {
        SetLanguage(language, null);
    }
    private void SetLanguage(SyntaxLanguageLexier language, ActiproSoftware.SyntaxEditor.SyntaxLanguage? customLanguage)
    {
        // A custom language object takes precedence over the lexer kind and records Custom.
        // Otherwise the lexer is loaded once and the same language object is given to both
        // documents.
        if (customLanguage is not null)
        {
            _SourceDoc.Language = customLanguage;
            _TargetDoc.Language = customLanguage;
            _Language = SyntaxLanguageLexier.Custom;
        }
        else
        {
            _SourceDoc.Language = EditorContext.LoadSyntaxLanguage(language);
            _TargetDoc.Language = _SourceDoc.Language;
            _Language = language;
        }
    }
    [DefaultValue(SyntaxLanguageLexier.Custom)]
    public SyntaxLanguageLexier Language
    {
        get { return _Language; }
        set { SetLanguage(value, null); }
    }
    [DefaultValue(-2035211)]
    public Color ModifyColor
    {
        get { return _ModifyColor; }
        // The color setters only store the value; lines already colored keep the old color until
        // the next RenderDiff.
        set { _ModifyColor = value; }
    }
    [DefaultValue(-9010)]
    public Color ChangeColor
    {
        get { return _ChangeColor; }
        set { _ChangeColor = value; }
    }
    [DefaultValue(-1836061)]
    public Color InsertColor
    {
        get { return _InsertColor; }
        set { _InsertColor = value; }
    }

    /// <summary>
    /// Pane client rectangles as of the last docking pane resize.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public Rectangle TargetRectangle => _TargetRectangle;

    [System.ComponentModel.Browsable(false)]
    public Rectangle SourceRectangle => _SourceRectangle;

    [System.ComponentModel.Browsable(false)]
    public bool Initialized => _Initialized;

    [DefaultValue(Orientation.Vertical)]
    public Orientation Orientation
    {
        get { return _Orientation; }
        set { SetOrientation(value); }
    }

    /// <summary>
    /// Forces SetOrientation to rebuild the panes even though the orientation has not changed.
    /// Subtracting 1 makes the stored value differ: Vertical becomes Horizontal, and Horizontal
    /// becomes -1, which matches neither member. The old value is then applied again.
    /// </summary>
    public void RecalcLayout()
    {
        Orientation old = _Orientation;
        _Orientation = Orientation - 1;
        SetOrientation(old);
    }

    private void SetOrientation(Orientation value)
    {
        // Setting the current orientation does nothing; RecalcLayout gets past this check by
        // changing the field first.
        if (_Orientation == value)
            return;

        var dLeft = XtremeDockingPane.DockingDirection.DockLeftOf;
        var dRight = XtremeDockingPane.DockingDirection.DockRightOf;
        // Vertical places the panes side by side; Horizontal places source above target.
        if (value == Orientation.Horizontal)
        {
            dLeft = XtremeDockingPane.DockingDirection.DockTopOf;
            dRight = XtremeDockingPane.DockingDirection.DockBottomOf;
            _Orientation = Orientation.Horizontal;
        }
        else
        {
            _Orientation = Orientation.Vertical;
        }

        this.SuspendLayout();
        // All panes are removed and recreated, so any titles set earlier are replaced by the plain
        // Source and Target titles.
        DkPane1.ClearAll();
        var pane1 = DkPane1.CreatePane(1, 150, 150, dLeft, null);
        pane1.Title = ObteTo.Gdm.Core.Strings.Space(5) + "Source";
        pane1.MinTrackSize.SetSize(120, 120);
        // Each pane hosts an editor by its window handle: pane 1 gets the source editor and pane 2
        // the target, the ids that the title properties and the resize handler use.
        pane1.Handle = SourceCtl.Handle.ToInt32();
        var pane2 = DkPane1.CreatePane(2, 150, 150, dRight, DkPane1.get_Panes(2));
        pane2.Title = ObteTo.Gdm.Core.Strings.Space(5) + "Target";
        pane2.MinTrackSize.SetSize(120, 120);
        pane2.Handle = TargetCtl.Handle.ToInt32();
        this.ResumeLayout();
    }

    /// <summary>
    /// Right-click menu for either editor, built only when a popup was given to Initialize. The
    /// Apps key also reaches it through SourceCtl_KeyUp.
    /// </summary>
    private void SourceCtl_MouseUp(object? sender, MouseEventArgs e)
    {
        if (_CmdPopup is null || e.Button != MouseButtons.Right)
            return;

        _CmdPopup.Clear();

        // Enabled states come from the focused editor's Can properties, and IdeMenus.UpdateActions
        // then refreshes them through UpdateCommand.
        _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Undo, "Undo").Enabled = CanUndo;
        _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Redo, "Redo").Enabled = CanRedo;
        _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Cut, "Cut", CommandBarControlOption.BeginGroup).Enabled = CanCut;
        _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Copy, "Copy").Enabled = CanCopy;
        _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Paste, "Paste").Enabled = CanPaste;
        _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Clear, "Delete").Enabled = CanDelete;
        _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.SelectAll, "Select All", CommandBarControlOption.BeginGroup);

        IdeMenus.UpdateActions(_CmdPopup.Controls, UpdateCommand);

        // The popup returns the chosen command id, or 0 when nothing was picked. The matching
        // control is found by that id and run through ExecCommand.
        int sel = _CmdPopup.ShowPopup(XtremeCommandBars.XTPTrackPopupFlags.xtpTrackPopupReturnCmd, Type.Missing, Type.Missing);
        if (sel != 0)
        {
            ExecCommand(new IdeCmdExecuteEventArgs(_CmdPopup.Controls.Find(Type.Missing, sel, Type.Missing, true)));
        }

        // The popup is cleared again, so its items are not kept between uses.
        _CmdPopup.Clear();
    }

    /// <summary>
    /// Handles both whole-text replace buttons: pbReplaceTarget overwrites source with target, and
    /// pbReplaceSource overwrites target with source. Nothing happens when the destination is
    /// read-only. The copy is one ReplaceText call over the full length, and the rendering flag
    /// stops the UI update from re-rendering while RenderDiff is called directly.
    /// </summary>
    private void pbReplaceTarget_Click(object? sender, EventArgs e)
    {
        BeginUpdate();
        _SuspendRendering = true;

        try
        {
            // Copy Text from Target -> Source
            if (sender!.Equals(pbReplaceTarget) && !_SourceDoc.ReadOnly)
            {
                _SourceDoc.ReplaceText(DocumentModificationType.BeforeValidation, 0, _SourceDoc.Length, _TargetDoc.Text);
                RenderDiff();
            }
            // Copy Text from Source -> Target
            else if (sender.Equals(pbReplaceSource) && !_TargetDoc.ReadOnly)
            {
                _TargetDoc.ReplaceText(DocumentModificationType.BeforeValidation, 0, _TargetDoc.Length, _SourceDoc.Text);
                RenderDiff();
            }
        }
        catch (Exception ex)
        {
            // Failures are reported with resource string 268; the flag and painting are restored
            // afterwards in every case.
            Ixbetia.WinACL.TaskDialog.Show("Differences", ResModule.LoadResString(268), ex);
        }

        _SuspendRendering = false;
        EndUpdate();
    }

    /// <summary>
    /// A left click on a MergeGlyph copies its block to the other side. A glyph in the target
    /// editor comes from _TargetInfo, where source is side A. The handler removes DeletedA source
    /// lines at StartA, then inserts target lines StartB up to StartB plus InsertedB in their
    /// place, all as one undo group. A glyph in the source editor does the mirror. Lines with more
    /// than one indicator are ignored.
    /// </summary>
    private void TargetCtl_ViewMouseDown(object sender, ActiproSoftware.SyntaxEditor.EditorViewMouseEventArgs e)
    {
        // Bail if not left click on merge glyph
        if (e.Button != MouseButtons.Left || e.HitTestResult.Target != ActiproSoftware.SyntaxEditor.SyntaxEditorHitTestTarget.IndicatorMargin || e.HitTestResult.DocumentLine is null || e.HitTestResult.DocumentLine.LineIndicators.Count != 1)
            return;

        BeginUpdate();
        _SuspendRendering = true;

        try
        {
            // Copy Text from Target -> Source
            if (sender.Equals(TargetCtl) && !_SourceDoc.ReadOnly)
            {
                // The single indicator on the clicked line is taken to be a MergeGlyph.
                var info = ((MergeGlyph)e.HitTestResult.DocumentLine.LineIndicators[0])!.Info;
                System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);

                _SourceDoc.UndoRedo.StartGroup(DocumentModificationType.BeforeValidation);
                // Remove what is on source
                if (info.DeletedA > 0)
                {
                    // Lines are removed at StartA repeatedly, because each removal shifts the next
                    // line into that index. When the block reaches the end of the document, the
                    // text from line StartA to the end is deleted instead.
                    if (_SourceDoc.Lines.Count > info.StartA + info.DeletedA)
                    {
                        for (int i = info.StartA; i < info.StartA + info.DeletedA; i++)
                            _SourceDoc.Lines.RemoveAt(info.StartA);
                    }
                    else
                        _SourceDoc.DeleteText(DocumentModificationType.BeforeValidation, _SourceDoc.Lines[info.StartA].StartOffset, _SourceDoc.Length - _SourceDoc.Lines[info.StartA].StartOffset);
                }

                // The block's target lines are collected, each followed by a line break from
                // AppendLine.
                int i0 = info.StartB;
                for (; i0 < info.StartB + info.InsertedB; i0++)
                {
                    sb.AppendLine(_TargetDoc.Lines[i0].Text);
                }

                if (i0 == _TargetDoc.Lines.Count && sb.ToString().EndsWith("\r\n", StringComparison.Ordinal))
                    sb = sb.Remove(sb.Length - 2, 2);

                // The text is inserted at the start of line StartA when that line exists;
                // otherwise it goes at the end, after a new line break.
                if (info.StartA < _SourceDoc.Lines.Count)
                    _SourceDoc.InsertText(DocumentModificationType.BeforeValidation, _SourceDoc.Lines[info.StartA].StartOffset, sb.ToString());
                else
                    _SourceDoc.AppendText("\r\n" + sb);

                // Closing the group makes the removal and the insertion undo as one step.
                _SourceDoc.UndoRedo.EndGroup();

                RenderDiff();
            }
            // Copy Text from Source -> Target
            else if (sender.Equals(SourceCtl) && !_TargetDoc.ReadOnly)
            {
                var info = ((MergeGlyph)e.HitTestResult.DocumentLine.LineIndicators[0])!.Info;
                System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
                _TargetDoc.UndoRedo.StartGroup(DocumentModificationType.BeforeValidation);
                // Remove what is on target
                if (info.DeletedA > 0)
                {
                    if (_TargetDoc.Lines.Count > info.StartA + info.DeletedA)
                    {
                        for (int i = info.StartA; i < info.StartA + info.DeletedA; i++)
                            _TargetDoc.Lines.RemoveAt(info.StartA);
                    }
                    else
                        _TargetDoc.DeleteText(DocumentModificationType.BeforeValidation, _TargetDoc.Lines[info.StartA].StartOffset, _TargetDoc.Length - _TargetDoc.Lines[info.StartA].StartOffset);
                }

                int i0 = info.StartB;
                for (; i0 < info.StartB + info.InsertedB; i0++)
                {
                    sb.AppendLine(_SourceDoc.Lines[i0].Text);
                }

                if (i0 == _SourceDoc.Lines.Count && sb.ToString().EndsWith("\r\n", StringComparison.Ordinal))
                    sb = sb.Remove(sb.Length - 2, 2);

                if (info.StartA < _TargetDoc.Lines.Count)
                    _TargetDoc.InsertText(DocumentModificationType.BeforeValidation, _TargetDoc.Lines[info.StartA].StartOffset, sb.ToString());
                else
                    _TargetDoc.AppendText("\r\n" + sb);

                _TargetDoc.UndoRedo.EndGroup();

                RenderDiff();
            }
        }
        catch (Exception ex)
        {
            // Errors from either direction are reported with resource string 269.
            Ixbetia.WinACL.TaskDialog.Show("Differences", ResModule.LoadResString(269), ex);
        }

        _SuspendRendering = false;
        EndUpdate();
    }

    /// <summary>
    /// Keeps the two views roughly aligned when either is scrolled. When the line counts are equal,
    /// the other view gets the same first visible line. Otherwise the glyphs on the scrolled view's
    /// visible lines are collected; their StartA values index the other side. If none of those
    /// lines is visible there, the other view is centered on the first glyph's StartA, clamped to
    /// its line range.
    /// </summary>
    private void TargetCtl_ViewVerticalScroll(object? sender, ActiproSoftware.SyntaxEditor.EditorViewEventArgs e)
    {
        if (sender!.Equals(TargetCtl))
        {
            if (_LockTargetScrollBar)
                return;

            // Locks the source side first, so if the change below raises the source view's scroll
            // event, that handler returns without moving target back.
            _LockSourceScrollBar = true;

            try
            {
                if (_SourceDoc.Lines.Count != _TargetDoc.Lines.Count)
                {
                    int firstLine = _TargetView.FirstVisibleDisplayLineIndex;
                    int lastLine = Math.Min(firstLine + _TargetView.VisibleDisplayLineCount, _TargetDoc.Lines.Count);
                    List<Ixbetia.WinACL.DiffEngine.DiffInfo> visible = new List<Ixbetia.WinACL.DiffEngine.DiffInfo>();
                    for (; firstLine < lastLine; firstLine++)
                    {
                        if (_TargetDoc.Lines[firstLine].LineIndicators.Count == 1)
                            visible.Add(((MergeGlyph)_TargetDoc.Lines[firstLine].LineIndicators[0]).Info);
                    }

                    if (visible.Count > 0)
                    {
                        // If any block's counterpart is already on screen, the other view is left
                        // alone and the lock is released before returning.
                        if (visible.Any(info => info.StartA.IsBetween(_SourceView.FirstVisibleDisplayLineIndex, _SourceView.FirstVisibleDisplayLineIndex + _SourceView.VisibleDisplayLineCount)))
                        {
                            _LockSourceScrollBar = false;
                            return;
                        }

                        // Example: StartA 80 and a source view showing 30 lines give a first line
                        // of 65.
                        firstLine = visible[0].StartA - _SourceView.VisibleDisplayLineCount / 2;
                        if (firstLine < 0)
                            firstLine = 0;

                        if (firstLine > _SourceDoc.Lines.Count - 1)
                            firstLine = _SourceDoc.Lines.Count - 1;

                        _SourceView.FirstVisibleDisplayLineIndex = firstLine;

                    }
                }
                else
                {
                    _SourceView.FirstVisibleDisplayLineIndex = _TargetView.FirstVisibleDisplayLineIndex;
                }
            }
            catch (Exception ex)
            {
                // Resource string 270 reports errors from either direction.
                Ixbetia.WinACL.TaskDialog.Show("Differences", ResModule.LoadResString(270), ex);
            }
            // Released after the try block, so a failure does not leave the other side's scrolling
            // blocked.
            _LockSourceScrollBar = false;
        }
        else if (sender.Equals(SourceCtl))
        {
            // Source-to-target mirror of the branch above, with the locks swapped.
            if (_LockSourceScrollBar)
                return;

            _LockTargetScrollBar = true;
            try
            {
                if (_SourceDoc.Lines.Count != _TargetDoc.Lines.Count)
                {
                    int firstLine = _SourceView.FirstVisibleDisplayLineIndex;
                    int lastLine = Math.Min(firstLine + _SourceView.VisibleDisplayLineCount, _SourceDoc.Lines.Count);
                    List<Ixbetia.WinACL.DiffEngine.DiffInfo> visible = new List<Ixbetia.WinACL.DiffEngine.DiffInfo>();
                    for (; firstLine < lastLine; firstLine++)
                    {
                        if (_SourceDoc.Lines[firstLine].LineIndicators.Count == 1)
                            visible.Add(((MergeGlyph)_SourceDoc.Lines[firstLine].LineIndicators[0]).Info);
                    }

                    if (visible.Count > 0)
                    {
                        if (visible.Any(info => info.StartA.IsBetween(_TargetView.FirstVisibleDisplayLineIndex, _TargetView.FirstVisibleDisplayLineIndex + _TargetView.VisibleDisplayLineCount)))
                        {
                            _LockTargetScrollBar = false; // unlock
                            return;
                        }

                        firstLine = visible[0].StartA - _TargetView.VisibleDisplayLineCount / 2;
                        if (firstLine < 0)
                            firstLine = 0;

                        if (firstLine > _TargetDoc.Lines.Count - 1)
                            firstLine = _TargetDoc.Lines.Count - 1;

                        _TargetView.FirstVisibleDisplayLineIndex = firstLine;
                    }
                }
                else
                {
                    _TargetView.FirstVisibleDisplayLineIndex = _SourceView.FirstVisibleDisplayLineIndex;
                }
            }
            catch (Exception ex)
            {
                Ixbetia.WinACL.TaskDialog.Show("Differences", ResModule.LoadResString(270), ex);
            }
            _LockTargetScrollBar = false;
        }
    }

    /// <summary>
    /// The scroll bar buttons created in InitializeControls jump between MergeGlyph indicators,
    /// chosen by their command name.
    /// </summary>
    private void TargetCtl_ViewButtonLinkClicked(object? sender, ActiproSoftware.SyntaxEditor.EditorViewButtonLinkEventArgs e)
    {
        if (e.Link.Command.Name.Equals("Next"))
        {
            e.Link.View.GotoPreviousLineIndicator("MergeGlyph");
        }
        else if (e.Link.Command.Name.Equals("Previous"))
        {
            e.Link.View.GotoNextLineIndicator("MergeGlyph");
        }
    }

    /// <summary>
    /// Raised by either editor after user interface changes. It re-renders the diff and raises
    /// TextUpdate, unless a merge is running or this is the update right after a render.
    /// _BypassRendering is cleared on every call, so only one update is skipped per render.
    /// </summary>
    private void TargetCtl_UserInterfaceUpdate(object? sender, EventArgs e)
    {
        if (!_SuspendRendering && !_BypassRendering)
        {
            RenderDiff();
            if (_Initialized)
                RaiseTextUpdate(this, EventArgs.Empty);
        }
        _BypassRendering = false;
    }

    /// <summary>
    /// Both editors forward their text, selection and overwrite mode changes as this control's
    /// events, and only after Initialize.
    /// </summary>
    private void TargetCtl_DocumentTextChanged(object? sender, EventArgs e)
    {
        if (_Initialized)
            RaiseTextChanged(this, EventArgs.Empty);
    }

    private void TargetCtl_SelectionChanged(object? sender, ActiproSoftware.SyntaxEditor.SelectionEventArgs e)
    {
        if (_Initialized)
            RaiseSelectionChanged(this, EventArgs.Empty);
    }

    private void TargetCtl_OverwriteModeChanged(object? sender, EventArgs e)
    {
        if (_Initialized)
            RaiseOverwriteModeChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// Records which editor is now active and announces it together with its selection and
    /// overwrite mode, then raises this control's GotFocus.
    /// </summary>
    private void SourceCtl_GotFocus(object? sender, EventArgs e)
    {
        _FocusedCtl = (SyntaxEditor)sender!;
        if (_Initialized)
        {
            RaiseActiveEditorChanged(this, EventArgs.Empty);
            RaiseSelectionChanged(this, EventArgs.Empty);
            RaiseOverwriteModeChanged(this, EventArgs.Empty);
        }
        base.OnGotFocus(e);
    }

    private void SourceCtl_KeyUp(object? sender, KeyEventArgs e)
    {
        // Ctrl+F6 moves focus to the other editor.
        if (e.Control && e.KeyCode == Keys.F6)
        {
            if (sender!.Equals(SourceCtl))
                TargetCtl.Select();
            else if (sender.Equals(TargetCtl))
                SourceCtl.Select();
        }
        else if (e.KeyCode == Keys.Apps)
        {
            // The Apps key opens the same popup as a right click, through
            // EditorContext.SimulateMenuEvent with SourceCtl_MouseUp.
            EditorContext.SimulateMenuEvent(ActiveEditor, e, SourceCtl_MouseUp);
        }
    }

    /// <summary>
    /// Click, double-click, enter, leave and lost-focus events from either editor are raised again
    /// as this control's own events.
    /// </summary>
    private void SourceCtl_Click(object? sender, EventArgs e)
    {
        base.OnClick(e);
    }

    private void SourceCtl_DoubleClick(object? sender, EventArgs e)
    {
        base.OnDoubleClick(e);
    }

    private void SourceCtl_Enter(object? sender, EventArgs e)
    {
        base.OnEnter(e);
    }

    private void SourceCtl_Leave(object? sender, EventArgs e)
    {
        base.OnLeave(e);
    }

    private void SourceCtl_LostFocus(object? sender, EventArgs e)
    {
        base.OnLostFocus(e);
    }

    /// <summary>
    /// Places the replace buttons and overview bars over each pane after the docking control
    /// resizes. Each replace button sits 3 pixels in from the pane's client area and 16 pixels
    /// above it. Each bar starts 1 pixel inside and is 18 pixels shorter than the client height.
    /// Example: a client top of 20 and bottom of 400 give a bar 362 pixels tall at y 21.
    /// </summary>
    private void DkPane1_ResizeEvent(object? sender, EventArgs e)
    {
        // Skips the layout until panes exist and all four picture boxes have been created.
        if (DkPane1.PanesCount == 0 || pbReplaceSource is null || pbReplaceTarget is null || pbSourceBar is null || pbTargetBar is null)
            return;

        int x, y, x2, y2;

        DkPane1.get_Panes(1).GetClientRect(out x, out y, out x2, out y2);
        _SourceRectangle = new Rectangle(x, y, x2 - x, y2 - y);
        pbReplaceSource.Left = x + 3;
        pbReplaceSource.Top = y - 16;
        pbSourceBar.Top = y + 1;
        pbSourceBar.Left = x + 1;
        pbSourceBar.Height = y2 - (y + 18);

        DkPane1.get_Panes(2).GetClientRect(out x, out y, out x2, out y2);
        _TargetRectangle = new Rectangle(x, y, x2 - x, y2 - y);
        pbReplaceTarget.Left = x + 3;
        pbReplaceTarget.Top = y - 16;
        pbTargetBar.Top = y + 1;
        pbTargetBar.Left = x + 1;
        pbTargetBar.Height = y2 - (y + 18);

        // SplitterResize is raised only after Initialize.
        if (_Initialized)
            RaiseSplitterResize(this, EventArgs.Empty);
    }

    #endregion

    #region Events

    /// <summary>
    /// Each event keeps its handlers in a list created on the first add. Adding the same handler
    /// twice calls it twice, and remove drops one instance. Raising skips null entries.
    /// </summary>
    private List<EventHandler>? e_OverwriteModeChanged;
    public event EventHandler OverwriteModeChanged { add { (e_OverwriteModeChanged ?? (e_OverwriteModeChanged = new List<EventHandler>())).Add(value); } remove { e_OverwriteModeChanged?.Remove(value); } }

    protected internal void RaiseOverwriteModeChanged(object sender, EventArgs e)
    {
        // List.ForEach throws if a handler adds or removes a handler of this same event while the
        // raise is running.
        e_OverwriteModeChanged?.ForEach(h => { if (h is not null) h(sender, e); });
    }

    private List<EventHandler>? e_SelectionChanged;
    public event EventHandler SelectionChanged { add { (e_SelectionChanged ?? (e_SelectionChanged = new List<EventHandler>())).Add(value); } remove { e_SelectionChanged?.Remove(value); } }

    protected internal void RaiseSelectionChanged(object sender, EventArgs e)
    {
        e_SelectionChanged?.ForEach(h => { if (h is not null) h(sender, e); });
    }

    private List<EventHandler>? e_TextChanged;
    public event EventHandler TextChanged { add { (e_TextChanged ?? (e_TextChanged = new List<EventHandler>())).Add(value); } remove { e_TextChanged?.Remove(value); } }

    protected internal void RaiseTextChanged(object sender, EventArgs e)
    {
        e_TextChanged?.ForEach(h => { if (h is not null) h(sender, e); });
    }

    private List<EventHandler>? e_TextUpdate;
    public event EventHandler TextUpdate { add { (e_TextUpdate ?? (e_TextUpdate = new List<EventHandler>())).Add(value); } remove { e_TextUpdate?.Remove(value); } }

    protected internal void RaiseTextUpdate(object sender, EventArgs e)
    {
        e_TextUpdate?.ForEach(h => { if (h is not null) h(sender, e); });
    }

    private List<EventHandler>? e_SplitterResize;
    public event EventHandler SplitterResize { add { (e_SplitterResize ?? (e_SplitterResize = new List<EventHandler>())).Add(value); } remove { e_SplitterResize?.Remove(value); } }

    protected internal void RaiseSplitterResize(object sender, EventArgs e)
    {
        e_SplitterResize?.ForEach(h => { if (h is not null) h(sender, e); });
    }

    private List<EventHandler>? e_ActiveEditorChanged;
    public event EventHandler ActiveEditorChanged { add { (e_ActiveEditorChanged ?? (e_ActiveEditorChanged = new List<EventHandler>())).Add(value); } remove { e_ActiveEditorChanged?.Remove(value); } }

    protected internal void RaiseActiveEditorChanged(object sender, EventArgs e)
    {
        e_ActiveEditorChanged?.ForEach(h => { if (h is not null) h(sender, e); });
    }

    /// <summary>
    /// Command events use the same list storage. Handlers receive the args and can set Handled,
    /// which ExecCommand and UpdateCommand check after raising.
    /// </summary>
    private List<IdeCmdExecuteEventHandler>? e_CmdExecute;
    [CLSCompliant(false)]
    public event IdeCmdExecuteEventHandler CmdExecute { add { (e_CmdExecute ?? (e_CmdExecute = new List<IdeCmdExecuteEventHandler>())).Add(value); } remove { e_CmdExecute?.Remove(value); } }

    [CLSCompliant(false)]
    protected internal void RaiseCmdExecute(object sender, IdeCmdExecuteEventArgs e)
    {
        e_CmdExecute?.ForEach(e, h => { if (h is not null) h(sender, e); });
    }

    private List<IdeCmdUpdateEventHandler>? e_CmdUpdate;
    [CLSCompliant(false)]
    public event IdeCmdUpdateEventHandler CmdUpdate { add { (e_CmdUpdate ?? (e_CmdUpdate = new List<IdeCmdUpdateEventHandler>())).Add(value); } remove { e_CmdUpdate?.Remove(value); } }

    [CLSCompliant(false)]
    protected internal void RaiseCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
    {
        e_CmdUpdate?.ForEach(e, h => { if (h is not null) h(sender, e); });
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Initializing without a popup keeps the editors' default context menus.
    /// </summary>
    public void Initialize()
    {
        Initialize(null);
    }
    [CLSCompliant(false)]
    public void Initialize(XtremeCommandBars.CommandBar? cmdPopup)
    {
        // Runs once; later calls, with or without a popup, are ignored.
        if (_Initialized)
            return;

        _CmdPopup = cmdPopup;

        // With a popup, the built-in menus are turned off so SourceCtl_MouseUp can show the given
        // popup instead.
        if (_CmdPopup is null)
        {
            SourceCtl.DefaultContextMenuEnabled = true;
            TargetCtl.DefaultContextMenuEnabled = true;
        }
        else
        {
            SourceCtl.DefaultContextMenuEnabled = false;
            TargetCtl.DefaultContextMenuEnabled = false;
        }

        // line numbers
        SourceCtl.LineNumberMarginVisible = true;
        TargetCtl.LineNumberMarginVisible = true;

        // From here on, the editors' event handlers forward events to this control's subscribers.
        _Initialized = true;
    }

    #endregion

    /// <summary>
    /// Builds the docking panes in the vertical layout once the control loads. The field still
    /// holds Horizontal at that point, so SetOrientation does not return early.
    /// </summary>
    private void DiffEditor_Load(System.Object sender, System.EventArgs e)
    {
        this.SuspendLayout();
        SetOrientation(Orientation.Vertical);
        this.ResumeLayout();
    }

    private void InitializeControls()
    {
        this.SuspendLayout();

        // The image strips are static, so only the first instance loads them.
        if (_Glyphs is null)
        {
            _Glyphs = ObteTo.Gdm.Resources.GlobalResources.NewImageStrip(ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage("GLYPHS12", ObteTo.Gdm.ImageSize.Small));
        }
        if (_Chevrons is null)
        {
            _Chevrons = ObteTo.Gdm.Resources.GlobalResources.NewImageStrip(ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage("SMALLCHEVRONS", ObteTo.Gdm.ImageSize.Small));
        }

        // Both editors get the same settings, so the two sides behave and look alike.
        SourceCtl.AcceptsTab = true;
        SourceCtl.AllowDrag = true;
        SourceCtl.AllowDrop = true;
        SourceCtl.AutoReplaceTriggersEnabled = true;
        SourceCtl.KeyPressTriggersEnabled = true;
        SourceCtl.BracketHighlightingInclusive = true;
        SourceCtl.BracketHighlightingVisible = true;
        SourceCtl.DragDropTextReselectEnabled = true;
        SourceCtl.IndentationGuidesVisible = false;
        SourceCtl.IndicatorMarginVisible = true;
        SourceCtl.IndentType = ActiproSoftware.SyntaxEditor.IndentType.Smart;
        SourceCtl.SplitType = ActiproSoftware.SyntaxEditor.SyntaxEditorSplitType.None;
        SourceCtl.LineNumberMarginVisible = true;
        SourceCtl.DefaultContextMenuEnabled = true;
        // The margin is 25 pixels wide, which leaves room for a MergeGlyph drawn 10 pixels in.
        SourceCtl.IndicatorMarginWidth = 25;
        SourceCtl.PrintSettings.DocumentTitle = null;
        SourceCtl.ScrollBarBottomButtons.Clear();
        // The two scroll bar buttons carry the command names Next and Previous, which
        // TargetCtl_ViewButtonLinkClicked matches on.
        SourceCtl.ScrollBarBottomButtons.Add(new ActiproSoftware.SyntaxEditor.EditorViewButtonCommand("Next", _Chevrons.Images[1]));
        SourceCtl.ScrollBarBottomButtons.Add(new ActiproSoftware.SyntaxEditor.EditorViewButtonCommand("Previous", _Chevrons.Images[0]));
        SourceCtl.ScrollBarBottomButtons[0].ToolTipText = "Previous Change";
        SourceCtl.ScrollBarBottomButtons[1].ToolTipText = "Next Change";
        SourceCtl.Document.AutoCaseCorrectEnabled = true;
        SourceCtl.Document.AutoCaseCorrectOnlyOnModification = true;
        SourceCtl.Document.AutoCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        SourceCtl.Document.AutoConvertTabsToSpaces = true;
        SourceCtl.Document.AutoTrimTrailingWhitespaceOnPaste = true;
        SourceCtl.Document.AutoTrimTrailingWhitespaceOnTextReplacement = true;
        // Line modification marking starts on; ChangeTracking switches it for both documents.
        SourceCtl.Document.LineModificationMarkingEnabled = true;
        SourceCtl.Document.TabSize = 3;

        TargetCtl.AcceptsTab = true;
        TargetCtl.AllowDrag = true;
        TargetCtl.AllowDrop = true;
        TargetCtl.AutoReplaceTriggersEnabled = true;
        TargetCtl.KeyPressTriggersEnabled = true;
        TargetCtl.BracketHighlightingInclusive = true;
        TargetCtl.BracketHighlightingVisible = true;
        TargetCtl.DragDropTextReselectEnabled = true;
        TargetCtl.IndentationGuidesVisible = false;
        TargetCtl.IndicatorMarginVisible = true;
        TargetCtl.IndentType = ActiproSoftware.SyntaxEditor.IndentType.Smart;
        TargetCtl.SplitType = ActiproSoftware.SyntaxEditor.SyntaxEditorSplitType.None;
        TargetCtl.LineNumberMarginVisible = true;
        TargetCtl.DefaultContextMenuEnabled = true;
        TargetCtl.IndicatorMarginWidth = 25;
        TargetCtl.PrintSettings.DocumentTitle = null;
        TargetCtl.ScrollBarBottomButtons.Clear();
        TargetCtl.ScrollBarBottomButtons.Add(new ActiproSoftware.SyntaxEditor.EditorViewButtonCommand("Next", _Chevrons.Images[1]));
        TargetCtl.ScrollBarBottomButtons.Add(new ActiproSoftware.SyntaxEditor.EditorViewButtonCommand("Previous", _Chevrons.Images[0]));
        TargetCtl.ScrollBarBottomButtons[0].ToolTipText = "Previous Change";
        TargetCtl.ScrollBarBottomButtons[1].ToolTipText = "Next Change";
        TargetCtl.Document.AutoCaseCorrectEnabled = true;
        TargetCtl.Document.AutoCaseCorrectOnlyOnModification = true;
        TargetCtl.Document.AutoCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        TargetCtl.Document.AutoConvertTabsToSpaces = true;
        TargetCtl.Document.AutoTrimTrailingWhitespaceOnPaste = true;
        TargetCtl.Document.AutoTrimTrailingWhitespaceOnTextReplacement = true;
        TargetCtl.Document.LineModificationMarkingEnabled = true;
        TargetCtl.Document.TabSize = 3;

        // The docking control is attached to this control's window. Panes cannot be closed,
        // hidden, floated or redocked, and the client area is hidden so only the two panes show.
        DkPane1.ClearAll();
        DkPane1.AttachToWindow(this.Handle.ToInt32());
        DkPane1.VisualTheme = XtremeDockingPane.VisualTheme.ThemeDefault;
        DkPane1.Options.DefaultPaneOptions = XtremeDockingPane.PaneOptions.PaneNoCloseable | XtremeDockingPane.PaneOptions.PaneNoHideable | XtremeDockingPane.PaneOptions.PaneNoFloatable | XtremeDockingPane.PaneOptions.PaneNoDockable;
        DkPane1.Options.HideClient = true;
        // The splitter is drawn in the system control color, converted to a Win32 color value.
        DkPane1.PaintManager.SplitterColor = Convert.ToUInt32(ColorTranslator.ToWin32(System.Drawing.SystemColors.Control));
        DkPane1.PaintManager.SplitterSize = 3;
        this.ResumeLayout();
    }

    /// <summary>
    /// Designer-built layout. Both editors and both bars are wired to the same handlers, which tell
    /// the senders apart. The bars and replace buttons are later moved by DkPane1_ResizeEvent.
    /// </summary>
    private void InitializeComponent()
    {
        Document sourceDocument = new Document();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiffEditor));
        Document targetDocument = new Document();
        this.SourceCtl = new SyntaxEditor();
        this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
        this.TargetCtl = new SyntaxEditor();
        this.pbReplaceSource = new PictureBox();
        this.pbReplaceTarget = new PictureBox();
        this.pbSourceBar = new PictureBox();
        this.pbTargetBar = new PictureBox();
        ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbReplaceSource)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbReplaceTarget)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbSourceBar)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbTargetBar)).BeginInit();
        this.SuspendLayout();
        //
        // SourceCtl
        //
        this.SourceCtl.Document = sourceDocument;
        this.SourceCtl.Location = new System.Drawing.Point(42, 3);
        this.SourceCtl.Name = "SourceCtl";
        this.SourceCtl.Size = new System.Drawing.Size(269, 385);
        this.SourceCtl.TabIndex = 1;
        this.SourceCtl.DocumentTextChanged += new DocumentModificationEventHandler(this.TargetCtl_DocumentTextChanged);
        this.SourceCtl.ViewButtonLinkClicked += new EditorViewButtonLinkEventHandler(this.TargetCtl_ViewButtonLinkClicked);
        this.SourceCtl.OverwriteModeChanged += new System.EventHandler(this.TargetCtl_OverwriteModeChanged);
        this.SourceCtl.SelectionChanged += new SelectionEventHandler(this.TargetCtl_SelectionChanged);
        this.SourceCtl.UserInterfaceUpdate += new System.EventHandler(this.TargetCtl_UserInterfaceUpdate);
        this.SourceCtl.ViewMouseDown += new EditorViewMouseEventHandler(this.TargetCtl_ViewMouseDown);
        this.SourceCtl.ViewVerticalScroll += new EditorViewEventHandler(this.TargetCtl_ViewVerticalScroll);
        this.SourceCtl.Click += new System.EventHandler(this.SourceCtl_Click);
        this.SourceCtl.DoubleClick += new System.EventHandler(this.SourceCtl_DoubleClick);
        this.SourceCtl.Enter += new System.EventHandler(this.SourceCtl_Enter);
        this.SourceCtl.GotFocus += new System.EventHandler(this.SourceCtl_GotFocus);
        this.SourceCtl.KeyUp += new KeyEventHandler(this.SourceCtl_KeyUp);
        this.SourceCtl.Leave += new System.EventHandler(this.SourceCtl_Leave);
        this.SourceCtl.LostFocus += new System.EventHandler(this.SourceCtl_LostFocus);
        this.SourceCtl.MouseUp += new MouseEventHandler(this.SourceCtl_MouseUp);
        //
        // DkPane1
        //
        this.DkPane1.Enabled = true;
        this.DkPane1.Location = new System.Drawing.Point(3, 3);
        this.DkPane1.Name = "DkPane1";
        this.DkPane1.OcxState = ((AxHost.State)(resources.GetObject("DkPane1.OcxState")));
        this.DkPane1.Size = new System.Drawing.Size(24, 24);
        this.DkPane1.TabIndex = 0;
        this.DkPane1.ResizeEvent += new System.EventHandler(this.DkPane1_ResizeEvent);
        //
        // TargetCtl
        //
        this.TargetCtl.Document = targetDocument;
        this.TargetCtl.Location = new System.Drawing.Point(317, 3);
        this.TargetCtl.Name = "TargetCtl";
        this.TargetCtl.Size = new System.Drawing.Size(269, 385);
        this.TargetCtl.TabIndex = 2;
        this.TargetCtl.DocumentTextChanged += new DocumentModificationEventHandler(this.TargetCtl_DocumentTextChanged);
        this.TargetCtl.ViewButtonLinkClicked += new EditorViewButtonLinkEventHandler(this.TargetCtl_ViewButtonLinkClicked);
        this.TargetCtl.OverwriteModeChanged += new System.EventHandler(this.TargetCtl_OverwriteModeChanged);
        this.TargetCtl.SelectionChanged += new SelectionEventHandler(this.TargetCtl_SelectionChanged);
        this.TargetCtl.UserInterfaceUpdate += new System.EventHandler(this.TargetCtl_UserInterfaceUpdate);
        this.TargetCtl.ViewMouseDown += new EditorViewMouseEventHandler(this.TargetCtl_ViewMouseDown);
        this.TargetCtl.ViewVerticalScroll += new EditorViewEventHandler(this.TargetCtl_ViewVerticalScroll);
        this.TargetCtl.Click += new System.EventHandler(this.SourceCtl_Click);
        this.TargetCtl.DoubleClick += new System.EventHandler(this.SourceCtl_DoubleClick);
        this.TargetCtl.Enter += new System.EventHandler(this.SourceCtl_Enter);
        this.TargetCtl.GotFocus += new System.EventHandler(this.SourceCtl_GotFocus);
        this.TargetCtl.KeyUp += new KeyEventHandler(this.SourceCtl_KeyUp);
        this.TargetCtl.Leave += new System.EventHandler(this.SourceCtl_Leave);
        this.TargetCtl.LostFocus += new System.EventHandler(this.SourceCtl_LostFocus);
        this.TargetCtl.MouseUp += new MouseEventHandler(this.SourceCtl_MouseUp);
        //
        // pbReplaceSource
        //
        this.pbReplaceSource.Location = new System.Drawing.Point(3, 33);
        this.pbReplaceSource.Name = "pbReplaceSource";
        this.pbReplaceSource.Size = new System.Drawing.Size(12, 11);
        this.pbReplaceSource.TabIndex = 3;
        this.pbReplaceSource.TabStop = false;
        this.pbReplaceSource.Visible = false;
        this.pbReplaceSource.Click += new System.EventHandler(this.pbReplaceTarget_Click);
        //
        // pbReplaceTarget
        //
        this.pbReplaceTarget.Location = new System.Drawing.Point(3, 51);
        this.pbReplaceTarget.Name = "pbReplaceTarget";
        this.pbReplaceTarget.Size = new System.Drawing.Size(12, 11);
        this.pbReplaceTarget.TabIndex = 4;
        this.pbReplaceTarget.TabStop = false;
        this.pbReplaceTarget.Visible = false;
        this.pbReplaceTarget.Click += new System.EventHandler(this.pbReplaceTarget_Click);
        //
        // pbSourceBar
        //
        this.pbSourceBar.Location = new System.Drawing.Point(3, 68);
        this.pbSourceBar.Name = "pbSourceBar";
        this.pbSourceBar.Size = new System.Drawing.Size(8, 28);
        this.pbSourceBar.TabIndex = 5;
        this.pbSourceBar.TabStop = false;
        this.pbSourceBar.Paint += new PaintEventHandler(this.pbSourceBar_Paint);
        this.pbSourceBar.MouseUp += new MouseEventHandler(this.pbSourceBar_MouseUp);
        this.pbSourceBar.Resize += new System.EventHandler(this.pbSourceBar_Resize);
        //
        // pbTargetBar
        //
        this.pbTargetBar.Location = new System.Drawing.Point(3, 102);
        this.pbTargetBar.Name = "pbTargetBar";
        this.pbTargetBar.Size = new System.Drawing.Size(8, 28);
        this.pbTargetBar.TabIndex = 6;
        this.pbTargetBar.TabStop = false;
        this.pbTargetBar.Paint += new PaintEventHandler(this.pbSourceBar_Paint);
        this.pbTargetBar.MouseUp += new MouseEventHandler(this.pbSourceBar_MouseUp);
        this.pbTargetBar.Resize += new System.EventHandler(this.pbSourceBar_Resize);
        //
        // DiffEditor
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.pbTargetBar);
        this.Controls.Add(this.pbSourceBar);
        this.Controls.Add(this.pbReplaceSource);
        this.Controls.Add(this.pbReplaceTarget);
        this.Controls.Add(this.SourceCtl);
        this.Controls.Add(this.TargetCtl);
        this.Controls.Add(this.DkPane1);
        this.Name = "DiffEditor";
        this.Size = new System.Drawing.Size(600, 403);
        this.Load += new System.EventHandler(this.DiffEditor_Load);
        ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbReplaceSource)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbReplaceTarget)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbSourceBar)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbTargetBar)).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// base.Dispose sits in the finally block, so it still runs if disposing the components throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null)
                components.Dispose();
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

}
