/*
 * Hosts a rich-text editor for an EditorsManager. Load puts the initial text into the RichTextBox
 * as RTF or plain text, then builds either a ribbon or a docked toolbar, a status bar and a
 * context popup. CmdBar1_Execute sends each command id to the editing helpers, and
 * CmdBar1_UpdateEvent sets each control's enabled and checked state from the current selection and
 * the read-only flag. On OK, SaveText passes the plain text and RTF to an optional callback or
 * writes them to the manager. Load creates the combo, colour, OK, status and popup fields that the
 * other handlers use, so those handlers rely on Load having run first.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;
using XtremeCommandBars;
using Ixbetia;
using Ixbetia.WinAGL;
using Ixbetia.WinACL;
using ObteTo;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Extensibility
{

    internal partial class frmRtfEditor : Form
    {
        /// <summary>
        /// Supplies the file and colour dialogs, the window title and the colour selector factory,
        /// and receives SelText and SelRtfText when the edit is committed.
        /// </summary>
        private readonly EditorsManager _MngRef;
        /// <summary>
        /// Taken from the manager in the constructor and possibly null; SaveText calls it first so
        /// it can cancel or take over the commit.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// Read only in the constructor, where it yields _ReadOnly.
        /// </summary>
        private readonly EditorOption _Options;
        /// <summary>
        /// Disables every editing command in CmdBar1_UpdateEvent, sets RichTextBox1.ReadOnly in
        /// Load and adds a suffix to the title.
        /// </summary>
        private readonly bool _ReadOnly;
        /// <summary>
        /// Initial content; Load treats it as RTF when it begins with the RTF header and as plain
        /// text otherwise.
        /// </summary>
        private readonly string _Text;

        /// <summary>
        /// Context popup that RichTextBox1_MouseUp fills, shows and empties again on each
        /// right-click.
        /// </summary>
        private CommandBar _CmdPopup;
        private XtremeCommandBars.StatusBar _StatusBar;
        /// <summary>
        /// Status panes are created in Load; only line, column and insert mode are updated by the
        /// handlers below.
        /// </summary>
        private StatusBarPane _StatusMsg;
        private StatusBarPane _StatusLine;
        private StatusBarPane _StatusColumn;
        private StatusBarPane _StatusInsert;
        private StatusBarPane _StatusProgress;
        /// <summary>
        /// Both combos are editable, so ChangeFontFace and ChangeFontSize read their typed Text
        /// rather than a list index.
        /// </summary>
        private CommandBarComboBox _CmdFontFace;
        private CommandBarComboBox _CmdFontSize;
        /// <summary>
        /// Colour popups returned by the manager's CreateColorSelector; Load inserts an extra id
        /// 1797 button into each of them.
        /// </summary>
        private CommandBarControl _CmdBackColor;
        private CommandBarControl _CmdForeColor;
        /// <summary>
        /// Disabled at the end of Load and enabled again by any TextChanged, so OK is offered only
        /// after an edit.
        /// </summary>
        private CommandBarControl _CmdOK;

        /// <summary>
        /// Commits the edit. A callback that sets Cancel keeps the form open and unchanged. One
        /// that sets Handled closes the form with DialogResult.None and leaves the manager's fields
        /// unwritten. With no callback, or one that sets neither flag, both text forms go to the
        /// manager and the form closes with OK.
        /// </summary>
        private void SaveText()
        {
            if (_Callback != null)
            {
                // The commit passes both the plain Text and the Rtf, so the receiver can choose
                // which form it needs.
                var e = new DialogActionEventArgs(DialogAction.Commit, RichTextBox1.Text, RichTextBox1.Rtf);
                _Callback(this, e);

                if (e.Cancel)
                {
                    return;
                }

                if (e.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            _MngRef.SelText = RichTextBox1.Text;
            _MngRef.SelRtfText = RichTextBox1.Rtf;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Clears the content only, so the undo history and any formatting applied at the caret
        /// remain.
        /// </summary>
        private void NewFile() => RichTextBox1.Text = string.Empty;

        /// <summary>
        /// Chooses the stream type by file extension, compared without regard to case. A file that
        /// ends in neither .rtf nor .txt passes the dialog but leaves the content unchanged. Load
        /// errors are shown in a task dialog and do not reach the caller.
        /// </summary>
        private void OpenFile()
        {
            _MngRef.Dialogs.Title = "Open";
            _MngRef.Dialogs.Filter = ResModule.LoadResString(245);
            _MngRef.Dialogs.FilterIndex = 0;
            if (_MngRef.Dialogs.ShowOpenFile() != DialogResult.OK)
            {
                return;
            }

            // LoadFile replaces the whole content on success; when it throws, the catch shows the
            // error and the content is left as it was.
            try
            {
                var filename = _MngRef.Dialogs.Filename;
                if (filename.EndsWith(".rtf", StringComparison.OrdinalIgnoreCase))
                {
                    RichTextBox1.LoadFile(filename, RichTextBoxStreamType.RichText);
                }
                else if (filename.EndsWith(".txt", StringComparison.OrdinalIgnoreCase))
                {
                    RichTextBox1.LoadFile(filename, RichTextBoxStreamType.PlainText);
                }
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Open File", ResModule.LoadResString(248), ex, TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
            }
        }

        /// <summary>
        /// Writes the content in the format chosen by the dialog's FilterIndex after it closes,
        /// which is 1-based: 1 saves RTF, 2 saves HTML converted from the RTF, and 3 saves plain
        /// text. Any other index writes nothing.
        /// </summary>
        private void SaveFileAs()
        {
            _MngRef.Dialogs.Title = "Save As";
            _MngRef.Dialogs.Filter = ResModule.LoadResString(246);
            _MngRef.Dialogs.FilterIndex = 0;
            // Gives a typed name without an extension the .rtf suffix.
            _MngRef.Dialogs.DefaultExt = "rtf";
            if (_MngRef.Dialogs.ShowSaveFile() != DialogResult.OK)
            {
                return;
            }

            switch (_MngRef.Dialogs.FilterIndex)
            {
                case 1:
                    RichTextBox1.SaveFile(_MngRef.Dialogs.Filename, RichTextBoxStreamType.RichText);
                    break;
                case 2:
                    try
                    {
                        // The HTML branch is the only one inside a try, so a conversion or write
                        // error there becomes an error dialog; errors from the RTF and text
                        // branches reach the caller.
                        string value = WinGlobals.ConvertRtfToHtml(RichTextBox1.Rtf);
                        System.IO.File.WriteAllText(_MngRef.Dialogs.Filename, value);
                    }
                    catch (Exception ex)
                    {
                        TaskDialog.Show("Save File", ResModule.LoadResString(247), ex, TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
                    }
                    break;
                case 3:
                    RichTextBox1.SaveFile(_MngRef.Dialogs.Filename, RichTextBoxStreamType.PlainText);
                    break;
            }
        }

        /// <summary>
        /// Applies the typed face name and keeps the size, style, unit, character set and vertical
        /// flag of the current font.
        /// </summary>
        private void ChangeFontFace()
        {
            // ChangeFontFace
            Font font;
            // SelectionFont is null when the selection mixes fonts; the control's base Font then
            // supplies the other attributes, so the whole selection ends up sharing one size and
            // style.
            if ((RichTextBox1.SelectionFont != null))
            {
                font = RichTextBox1.SelectionFont;
                RichTextBox1.SelectionFont = new Font(_CmdFontFace.Text, font.Size, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
            }
            else
            {
                font = RichTextBox1.Font;
                RichTextBox1.SelectionFont = new Font(_CmdFontFace.Text, font.Size, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
            }
        }

        private void ChangeFontSize()
        {
            // ChangeFontSize
            Font font;
            // The size comes from the editable combo text. Non-numeric text reads as 0, and a
            // size of zero or less, which the Font constructor refuses, leaves the font as it is.
            float size = CoreGlobals.ParseSingle(_CmdFontSize.Text);
            if (size <= 0) return;
            // As in ChangeFontFace, a mixed-font selection takes its family and style from the
            // control's base Font before the new size is applied.
            if ((RichTextBox1.SelectionFont != null))
            {
                font = RichTextBox1.SelectionFont;
                RichTextBox1.SelectionFont = new Font(font.FontFamily, size, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
            }
            else
            {
                font = RichTextBox1.Font;
                RichTextBox1.SelectionFont = new Font(font.FontFamily, size, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
            }
        }

        /// <summary>
        /// Toggles one style flag on the selection. If the flag is already set it is cleared,
        /// otherwise it is added, and the other flags are kept. For example, Bold|Italic toggled
        /// with Bold gives Italic, and Italic toggled with Underline gives Italic|Underline.
        /// </summary>
        private void ChangeFontStyle(FontStyle style)
        {
            // ChangeFontStyle
            Font font = RichTextBox1.SelectionFont ?? RichTextBox1.Font;
            FontStyle fs = font.Style;
            fs = ((fs & style) == style ? (fs & ~style) : (fs | style));
            RichTextBox1.SelectionFont = new Font(font, fs);
        }

        /// <summary>
        /// Opens the manager's colour dialog and applies the chosen colour only when it returns OK;
        /// cmdId tells which colour to set.
        /// </summary>
        private void ShowChangeColor(int cmdId)
        {
            // ChangeColor          
            if (_MngRef.Dialogs.ShowSelectColor() == DialogResult.OK)
            {
                ChangeColor(cmdId, _MngRef.Dialogs.Color);
            }
        }

        /// <summary>
        /// The id 1797 button sets the selection back to the box's own background or text colour.
        /// cmdId comes from the button's Parameter, which Load fills with the BackColor or
        /// ForeColor id.
        /// </summary>
        private void SetDefaultColor(int cmdId)
        {
            // UseDefaultColor
            ChangeColor(cmdId, cmdId == CmdIds.BackColor ? RichTextBox1.BackColor : RichTextBox1.ForeColor);
        }

        /// <summary>
        /// Ids other than BackColor and ForeColor fall through unchanged. BackColor sets the
        /// highlight behind the selected text and ForeColor sets its text colour.
        /// </summary>
        private void ChangeColor(int cmdId, Color color)
        {
            switch (cmdId)
            {
                case CmdIds.BackColor:
                    RichTextBox1.SelectionBackColor = color;
                    break;
                case CmdIds.ForeColor:
                    RichTextBox1.SelectionColor = color;
                    break;
            }
        }

        /// <summary>
        /// Single dispatch point for toolbar, ribbon, popup and shortcut commands, chosen by
        /// control id. Ids with no case are ignored.
        /// </summary>
        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.New:
                    NewFile();
                    break;
                case CmdIds.Open:
                    OpenFile();
                    break;

                case CmdIds.SaveAs:
                    SaveFileAs();
                    break;

                case IdeCmd.Undo:
                    RichTextBox1.Undo();
                    break;
                case IdeCmd.Redo:
                    RichTextBox1.Redo();
                    break;

                case IdeCmd.Cut:
                    RichTextBox1.Cut();
                    break;
                case IdeCmd.Copy:
                    RichTextBox1.Copy();
                    break;

                case IdeCmd.Paste:
                    RichTextBox1.Paste();
                    break;

                case IdeCmd.SelectAll:
                    RichTextBox1.SelectAll();
                    break;

                case CmdIds.FontFace:
                    ChangeFontFace();
                    break;
                case CmdIds.FontSize:
                    ChangeFontSize();
                    break;

                case CmdIds.Bold:
                    ChangeFontStyle(FontStyle.Bold);
                    break;
                case CmdIds.Italic:
                    ChangeFontStyle(FontStyle.Italic);
                    break;
                case CmdIds.Underline:
                    ChangeFontStyle(FontStyle.Underline);
                    break;
                case CmdIds.Strikeout:
                    ChangeFontStyle(FontStyle.Strikeout);
                    break;
                case CmdIds.AlignLeft:
                    RichTextBox1.SelectionAlignment = HorizontalAlignment.Left;
                    break;
                case CmdIds.AlignCenter:
                    RichTextBox1.SelectionAlignment = HorizontalAlignment.Center;
                    break;
                case CmdIds.AlignRight:
                    RichTextBox1.SelectionAlignment = HorizontalAlignment.Right;
                    break;

                case CmdIds.Bullets:
                    // The button's Checked state shows the current SelectionBullet, as set in
                    // CmdBar1_UpdateEvent, so inverting it toggles bullets for the selected
                    // paragraphs.
                    RichTextBox1.SelectionBullet = !e.control.Checked;
                    break;
                case IdeCmd.Indent:
                    // SelectionIndent is in pixels, so each indent or unindent step moves the
                    // selected paragraphs by 30 pixels.
                    RichTextBox1.SelectionIndent += 30;
                    break;
                case IdeCmd.Unindent:
                    RichTextBox1.SelectionIndent -= 30;
                    break;

                case 1416:
                    // The control's Parameter holds the target command id as text; ParseInteger
                    // turns it back into the BackColor or ForeColor id that ChangeColor switches
                    // on.
                    ShowChangeColor(CoreGlobals.ParseInteger(e.control.Parameter));
                    break;
                case 34999:
                    // The selector reports its colour as a Win32 COLORREF value;
                    // ColorTranslator.FromWin32 converts it to a Color before it is applied to the
                    // target named by Parameter.
                    ChangeColor(CoreGlobals.ParseInteger(e.control.Parameter), ColorTranslator.FromWin32(Convert.ToInt32(e.control.AsType<CommandBarControlColorSelector>().Color)));
                    break;
                case 1797:
                    SetDefaultColor(CoreGlobals.ParseInteger(e.control.Parameter));
                    break;
                case IdeCmd.SentenceCase:
                    // Assigning SelectedText replaces the selection with the converted string.
                    // Each case command here is enabled only when text is selected and the box is
                    // not read-only.
                    RichTextBox1.SelectedText = RichTextBox1.SelectedText.ToSentenceCase();
                    break;
                case IdeCmd.Lowercase:
                    RichTextBox1.SelectedText = RichTextBox1.SelectedText.ToLower();
                    break;
                case IdeCmd.Uppercase:
                    RichTextBox1.SelectedText = RichTextBox1.SelectedText.ToUpper();
                    break;
                case IdeCmd.TitleCase:
                    RichTextBox1.SelectedText = RichTextBox1.SelectedText.ToTitleCase();
                    break;
                case IdeCmd.ToggleCase:
                    RichTextBox1.SelectedText = RichTextBox1.SelectedText.ToToggleCase();
                    break;

                // OK commits through SaveText, which may leave the form open if the callback
                // cancels.
                case CmdIds.OK:
                    SaveText();
                    break;
                case CmdIds.Cancel:
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Called by the command bars to refresh each control's state. Editing commands are
        /// disabled when read-only; Copy depends only on there being a selection. The font combos
        /// are synced to the selection.
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.New:
                case CmdIds.Open:
                    e.control.Enabled = !_ReadOnly;
                    break;

                case IdeCmd.Undo:
                    e.control.Enabled = !_ReadOnly & RichTextBox1.CanUndo;
                    break;

                case IdeCmd.Redo:
                    e.control.Enabled = !_ReadOnly & RichTextBox1.CanRedo;
                    break;

                case IdeCmd.Copy:
                    e.control.Enabled = RichTextBox1.SelectionLength > 0;
                    break;
                case IdeCmd.Cut:
                case IdeCmd.Delete:
                    e.control.Enabled = !_ReadOnly & RichTextBox1.SelectionLength > 0;
                    break;

                case IdeCmd.Paste:
                    // Paste is offered when the clipboard holds either RTF or plain text.
                    e.control.Enabled = !_ReadOnly & (RichTextBox1.CanPaste(DataFormats.GetFormat(DataFormats.Rtf)) | RichTextBox1.CanPaste(DataFormats.GetFormat(DataFormats.Text)));
                    break;

                case CmdIds.FontFace:
                    // A mixed-font selection has a null SelectionFont and shows list index 0;
                    // otherwise the combo jumps to the entry matching the font name.
                    _CmdFontFace.ListIndex = RichTextBox1.SelectionFont is not null ? _CmdFontFace.FindItem(RichTextBox1.SelectionFont.Name) : 0;
                    _CmdFontFace.Enabled = !_ReadOnly;
                    break;
                case CmdIds.FontSize:
                    // The size is rounded to a whole number of points before lookup.
                    // Convert.ToInt32 rounds halves to even, so 10.5 looks up "10" and 11.5 looks
                    // up "12".
                    _CmdFontSize.ListIndex = RichTextBox1.SelectionFont is not null ? _CmdFontSize.FindItem(Convert.ToInt32(RichTextBox1.SelectionFont.SizeInPoints).ToString()) : 0;
                    _CmdFontSize.Enabled = !_ReadOnly;
                    break;

                case CmdIds.Bold:
                    e.control.Checked = RichTextBox1.SelectionFont is not null && RichTextBox1.SelectionFont.Bold;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case CmdIds.Italic:
                    e.control.Checked = RichTextBox1.SelectionFont is not null && RichTextBox1.SelectionFont.Italic;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case CmdIds.Underline:
                    e.control.Checked = RichTextBox1.SelectionFont is not null && RichTextBox1.SelectionFont.Underline;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case CmdIds.Strikeout:
                    e.control.Checked = RichTextBox1.SelectionFont is not null && RichTextBox1.SelectionFont.Strikeout;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case CmdIds.CharacterCasing:
                    e.control.Enabled = RichTextBox1.SelectionLength > 0 & !_ReadOnly;
                    break;

                case CmdIds.AlignLeft:
                    e.control.Checked = RichTextBox1.SelectionAlignment == HorizontalAlignment.Left;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case CmdIds.AlignCenter:
                    e.control.Checked = RichTextBox1.SelectionAlignment == HorizontalAlignment.Center;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case CmdIds.AlignRight:
                    e.control.Checked = RichTextBox1.SelectionAlignment == HorizontalAlignment.Right;
                    e.control.Enabled = !_ReadOnly;
                    break;

                case CmdIds.Bullets:
                    e.control.Checked = RichTextBox1.SelectionBullet;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case CmdIds.Numbering:
                    // Numbering is never shown as checked; no Execute case handles it.
                    e.control.Checked = false;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case IdeCmd.Indent:
                case IdeCmd.Unindent:
                case CmdIds.BackColor:
                case CmdIds.ForeColor:
                    e.control.Enabled = !_ReadOnly;
                    break;
            }

            // Reflects the toggle state of the Insert key as OVR or INS; in read-only mode the
            // pane keeps its last text, initially INS.
            if (!_ReadOnly)
            {
                _StatusInsert.Text = Control.IsKeyLocked(Keys.Insert) ? "OVR" : "INS";
            }
        }

        /// <summary>
        /// Lets the keyboard context-menu key open the same popup as a right-click. The caret's
        /// position is converted to client coordinates and fed to RichTextBox1_MouseUp. When the
        /// caret is scrolled out of the visible client area, no menu is shown.
        /// </summary>
        private void RichTextBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Apps)
            {
                return;
            }

            // GetCaretScreenPos
            var p = RichTextBox1.GetPositionFromCharIndex(RichTextBox1.SelectionStart);
            if (!RichTextBox1.ClientRectangle.Contains(p))
            {
                return;
            }

            // The mouse cursor is moved to the caret so that the popup, which is shown without
            // explicit coordinates, appears there.
            p = RichTextBox1.PointToScreen(p);
            Cursor.Position = p;
            p = RichTextBox1.PointToClient(Cursor.Position);
            Text = p.ToString();
            RichTextBox1_MouseUp(RichTextBox1, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Right, 1, p.X, p.Y, 0));
        }

        /// <summary>
        /// Only the right button reacts. The popup is rebuilt from scratch before each showing and
        /// cleared afterwards, so no items carry over between showings. Its ids are the same ones
        /// that CmdBar1_Execute and CmdBar1_UpdateEvent handle.
        /// </summary>
        private void RichTextBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            _CmdPopup.Clear();
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Undo, "Undo");
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Redo, "Redo");
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Cut, "Cut", CommandBarControlOption.BeginGroup);
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Copy, "Copy");
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Paste, "Paste");
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.SelectAll, "Select All", CommandBarControlOption.BeginGroup);
            _CmdPopup.ShowPopup();
            _CmdPopup.Clear();
        }

        /// <summary>
        /// Line and column are shown 1-based. For example, a caret at character 25 on a line
        /// starting at index 20 shows Col 6.
        /// </summary>
        private void RichTextBox1_SelectionChanged(object sender, EventArgs e)
        {
            _StatusLine.Text = "Ln " + (RichTextBox1.GetLineFromCharIndex(RichTextBox1.SelectionStart) + 1).ToString();
            _StatusColumn.Text = "Col " + (RichTextBox1.SelectionStart - RichTextBox1.GetFirstCharIndexOfCurrentLine() + 1).ToString();
        }

        /// <summary>
        /// Opens a clicked link with the shell only when TryGetWebLink accepts it; other link text
        /// is ignored.
        /// </summary>
        private void RichTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            if (!TryGetWebLink(e.LinkText, out var uri))
            {
                return;
            }

            Process.Start(uri.AbsoluteUri);
        }

        private static bool TryGetWebLink(string linkText, out Uri uri)
        {
            var link = (linkText ?? string.Empty).Trim();
            if (!Uri.TryCreate(link, UriKind.Absolute, out uri))
            {
                Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + link, UriKind.Absolute, out uri);
            }

            return uri is not null
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto);
        }

        private void RichTextBox1_TextChanged(object sender, EventArgs e)
        {
            // Any change, including the initial load in frmRtfEditor_Load, enables OK; Load
            // disables it again once the text is set.
            _CmdOK.Enabled = true;
        }

        private void frmRtfEditor_Shown(object sender, EventArgs e)
        {
            // Pending messages are processed first so the status panes exist and the layout is
            // settled before the panes are filled and focus moves to the editor.
            Application.DoEvents();
            RichTextBox1_SelectionChanged(RichTextBox1, EventArgs.Empty);
            RichTextBox1.Select();
        }

        /// <summary>
        /// Builds the whole UI and must finish before other handlers use the command, status and
        /// popup fields it creates. Window state is restored, with 55 and 65 passed through as
        /// given, and the theme and icon are applied. Next come the title, the actions, a ribbon or
        /// toolbar layout, the combo contents, the colour popups, the shortcuts and the status bar.
        /// The initial text is loaded last and OK is disabled after it.
        /// </summary>
        private void frmRtfEditor_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            // RestoreState
            SettingsManager.RestoreState(this, 55, 65);

            // ApplyTheme
            SettingsManager.ApplyTheme(this);

            // Icons
            Icon = GlobalResources.LoadGlbResIcon(2116);

            if (!string.IsNullOrEmpty(_MngRef.Title))
            {
                Text = _MngRef.Title;
            }

            // The suffix goes after any manager title, so read-only editors always show it.
            if (_ReadOnly)
            {
                Text += " (Read-Only)";
            }

            CmdBar1.Icons = ResourceManager.MenuIcons;
            // Actions are registered before any bar exists; the bars below add their controls by
            // id, mostly without their own captions.
            CmdBar1.EnableActions();

            // AddActions
            CmdBar1.AddAction(CmdIds.New, "New", string.Empty, ResModule.LoadResMenuString("RtfEditor", 500));
            CmdBar1.AddAction(CmdIds.Open, "Open", string.Empty, ResModule.LoadResMenuString("RtfEditor", 501));
            CmdBar1.AddAction(CmdIds.SaveAs, "Save As", string.Empty, ResModule.LoadResMenuString("RtfEditor", 504));
            CmdBar1.AddAction(CmdIds.FontFace, "Font", string.Empty, ResModule.LoadResMenuString(CmdIds.FontFace));
            CmdBar1.AddAction(CmdIds.FontSize, "Font Size", string.Empty, ResModule.LoadResMenuString(CmdIds.FontSize));
            CmdBar1.AddAction(CmdIds.Bold, "Bold", string.Empty, ResModule.LoadResMenuString(CmdIds.Bold));
            CmdBar1.AddAction(CmdIds.Italic, "Italic", string.Empty, ResModule.LoadResMenuString(CmdIds.Italic));
            CmdBar1.AddAction(CmdIds.Underline, "Underline", string.Empty, ResModule.LoadResMenuString(CmdIds.Underline));
            CmdBar1.AddAction(CmdIds.Strikeout, "Strikethrough", string.Empty, ResModule.LoadResMenuString(CmdIds.Strikeout));
            CmdBar1.AddAction(CmdIds.CharacterCasing, "Change Case", string.Empty, ResModule.LoadResMenuString(CmdIds.CharacterCasing));
            CmdBar1.AddAction(CmdIds.BackColor, "Highlight Color", string.Empty, ResModule.LoadResMenuString(CmdIds.BackColor));
            CmdBar1.AddAction(CmdIds.ForeColor, "Text Color", string.Empty, ResModule.LoadResMenuString(CmdIds.ForeColor));
            CmdBar1.AddAction(IdeCmd.Undo, "Undo", string.Empty, ResModule.LoadResMenuString(IdeCmd.Undo));
            CmdBar1.AddAction(IdeCmd.Redo, "Redo", string.Empty, ResModule.LoadResMenuString(IdeCmd.Redo));
            CmdBar1.AddAction(IdeCmd.Cut, "Cut", string.Empty, ResModule.LoadResMenuString(IdeCmd.Cut));
            CmdBar1.AddAction(IdeCmd.Copy, "Copy", string.Empty, ResModule.LoadResMenuString(IdeCmd.Copy));
            CmdBar1.AddAction(IdeCmd.Paste, "Paste", string.Empty, ResModule.LoadResMenuString(IdeCmd.Paste));
            CmdBar1.AddAction(IdeCmd.SelectAll, "Select All", string.Empty, ResModule.LoadResMenuString(IdeCmd.SelectAll));
            CmdBar1.AddAction(CmdIds.AlignLeft, "Align Text Left", string.Empty, ResModule.LoadResMenuString(CmdIds.AlignLeft));
            CmdBar1.AddAction(CmdIds.AlignCenter, "Center", string.Empty, ResModule.LoadResMenuString(CmdIds.AlignCenter));
            CmdBar1.AddAction(CmdIds.AlignRight, "Align Text Right", string.Empty, ResModule.LoadResMenuString(CmdIds.AlignRight));
            CmdBar1.AddAction(CmdIds.Bullets, "Bullets", string.Empty, ResModule.LoadResMenuString(CmdIds.Bullets));
            CmdBar1.AddAction(IdeCmd.Indent, "Increase Indent", string.Empty, ResModule.LoadResMenuString(IdeCmd.Indent));
            CmdBar1.AddAction(IdeCmd.Unindent, "Decrease Indent", string.Empty, ResModule.LoadResMenuString(IdeCmd.Unindent));
            CmdBar1.AddAction(1797, "Automatic", string.Empty, ResModule.LoadResMenuString("RtfEditor", 1797));
            CmdBar1.AddAction(IdeCmd.SentenceCase, "&Sentence case", string.Empty, ResModule.LoadResMenuString(IdeCmd.SentenceCase));
            CmdBar1.AddAction(IdeCmd.Lowercase, "&lower case", string.Empty, ResModule.LoadResMenuString(IdeCmd.Lowercase));
            CmdBar1.AddAction(IdeCmd.Uppercase, "&UPPER CASE", string.Empty, ResModule.LoadResMenuString(IdeCmd.Uppercase));
            CmdBar1.AddAction(IdeCmd.TitleCase, "&Capitalize Each Word", string.Empty, ResModule.LoadResMenuString(IdeCmd.TitleCase));
            CmdBar1.AddAction(IdeCmd.ToggleCase, "tO&GGLE cASE", string.Empty, ResModule.LoadResMenuString(IdeCmd.ToggleCase));
            CmdBar1.AddAction(CmdIds.OK, "OK", string.Empty, ResModule.LoadResMenuString(CmdIds.OK));
            CmdBar1.AddAction(CmdIds.Cancel, "Cancel", string.Empty, ResModule.LoadResMenuString(CmdIds.Cancel));

            // Both branches assign _CmdFontFace, _CmdFontSize, _CmdBackColor, _CmdForeColor and
            // _CmdOK, which the code after this block uses without null checks.
            if (GlobalSettings.RibbonUI)
            {
                var ribbonBar = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.None);
                SettingsManager.ApplyTheme(CmdBar1);

                // Home
                var tabHome = ribbonBar.AddTab(309, "&Home");
                var groupCtrl = tabHome.AddGroup("File", 500, RibbonGroupOption.None);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.New);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.Open);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.SaveAs);
                groupCtrl = tabHome.AddGroup("Edit", 751, RibbonGroupOption.None);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, IdeCmd.Undo, CommandBarControlOption.BeginGroup);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, IdeCmd.Redo);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, IdeCmd.Cut, CommandBarControlOption.BeginGroup);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, IdeCmd.Copy);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, IdeCmd.Paste);
                groupCtrl = tabHome.AddGroup("Format", 303, RibbonGroupOption.None);
                _CmdFontFace = groupCtrl.AddEx(XTPControlType.xtpControlComboBox, CmdIds.FontFace, CommandBarControlOption.BeginGroup).AsType<CommandBarComboBox>();
                _CmdFontSize = groupCtrl.AddEx(XTPControlType.xtpControlComboBox, CmdIds.FontSize).AsType<CommandBarComboBox>();
                _CmdBackColor = _MngRef.Dialogs.CreateColorSelector(groupCtrl.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.BackColor, CommandBarControlOption.BeginGroup));
                _CmdForeColor = _MngRef.Dialogs.CreateColorSelector(groupCtrl.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ForeColor));
                groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.Bold, CommandBarControlOption.BeginGroup);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.Italic);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.Underline);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.Strikeout, CommandBarControlOption.BeginGroup);
                var cmdChngCase = groupCtrl.AddEx(XTPControlType.xtpControlPopup, CmdIds.CharacterCasing, CommandBarControlOption.DefaultItem);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, IdeCmd.SentenceCase);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, IdeCmd.Lowercase);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, IdeCmd.Uppercase);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, IdeCmd.TitleCase);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, IdeCmd.ToggleCase);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.AlignLeft, CommandBarControlOption.BeginGroup);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.AlignCenter);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.AlignRight);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.Bullets, CommandBarControlOption.BeginGroup);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, IdeCmd.Unindent, CommandBarControlOption.BeginGroup);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, IdeCmd.Indent);
                groupCtrl = tabHome.AddGroup("Commit", 1731, RibbonGroupOption.None);
                _CmdOK = groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.OK);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, CmdIds.Cancel);
            }
            else
            {
                var cmdBar = CmdBar1.Add("Standard", CommandBarOption.DockLeftAllowed | CommandBarOption.DockTopAllowed);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Open);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.SaveAs);
                cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Undo, CommandBarControlOption.BeginGroup);
                cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Redo);
                cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Cut, CommandBarControlOption.BeginGroup);
                cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Copy);
                cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Paste);
                _CmdFontFace = cmdBar.AddEx(XTPControlType.xtpControlComboBox, CmdIds.FontFace, CommandBarControlOption.BeginGroup).AsType<CommandBarComboBox>();
                _CmdFontSize = cmdBar.AddEx(XTPControlType.xtpControlComboBox, CmdIds.FontSize).AsType<CommandBarComboBox>();
                _CmdBackColor = _MngRef.Dialogs.CreateColorSelector(cmdBar.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.BackColor, CommandBarControlOption.BeginGroup));
                _CmdForeColor = _MngRef.Dialogs.CreateColorSelector(cmdBar.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ForeColor));
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Bold, CommandBarControlOption.BeginGroup);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Italic);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Underline);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Strikeout, CommandBarControlOption.BeginGroup);
                var cmdChngCase = cmdBar.AddEx(XTPControlType.xtpControlPopup, CmdIds.CharacterCasing, CommandBarControlOption.DefaultItem);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, IdeCmd.SentenceCase);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, IdeCmd.Lowercase);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, IdeCmd.Uppercase);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, IdeCmd.TitleCase);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, IdeCmd.ToggleCase);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.AlignLeft, CommandBarControlOption.BeginGroup);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.AlignCenter);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.AlignRight);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Bullets, CommandBarControlOption.BeginGroup);
                cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Unindent, CommandBarControlOption.BeginGroup);
                cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Indent);
                // A hidden, one-pixel, unfocusable label with id 0 sits before OK and Cancel in
                // the toolbar; Execute and UpdateEvent have no case for id 0.
                cmdBar.AddEx(XTPControlType.xtpControlLabel, 0, CommandBarControlOption.Hidden | CommandBarControlOption.xtpFlagSkipFocus).Width = 1;
                _CmdOK = cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.OK, CommandBarControlOption.DefaultItem);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Cancel, CommandBarControlOption.DefaultItem);
            }

            // Both combos accept typed text, which is why ChangeFontFace and ChangeFontSize read
            // Text; a typed size that does not parse is ignored there.
            _CmdFontFace.DropDownListStyle = false;
            _CmdFontFace.Width = 180;

            // InstalledFontCollection
            var fonts = new InstalledFontCollection();
            // Every installed font family is listed by name; the face combo in CmdBar1_UpdateEvent
            // looks up SelectionFont.Name in this list.
            foreach (var font in fonts.Families)
            {
                _CmdFontFace.AddItem(font.Name);
            }

            _CmdFontSize.DropDownListStyle = false;
            _CmdFontSize.Width = 42;
            _CmdFontSize.AddItem("8");
            _CmdFontSize.AddItem("9");
            _CmdFontSize.AddItem("10");
            _CmdFontSize.AddItem("11");
            _CmdFontSize.AddItem("12");
            _CmdFontSize.AddItem("14");
            _CmdFontSize.AddItem("16");
            _CmdFontSize.AddItem("18");
            _CmdFontSize.AddItem("20");
            _CmdFontSize.AddItem("22");
            _CmdFontSize.AddItem("24");
            _CmdFontSize.AddItem("26");
            _CmdFontSize.AddItem("28");
            _CmdFontSize.AddItem("36");
            _CmdFontSize.AddItem("48");
            _CmdFontSize.AddItem("72");
            // In each colour popup the control at index 1 starts a new group, and the id 1797
            // button is inserted before 34999. Parameter records which colour the button resets,
            // so SetDefaultColor can tell highlight from text colour.
            _CmdBackColor.CommandBar.Controls[1].BeginGroup = true;
            var cmdAuto = _CmdBackColor.InsertBefore(XTPControlType.xtpControlButton, 1797, 34999, CommandBarControlOption.None);
            cmdAuto.Width = 148;
            const int backColorId = CmdIds.BackColor;
            cmdAuto.Parameter = backColorId.ToString();
            _CmdForeColor.CommandBar.Controls[1].BeginGroup = true;
            cmdAuto = _CmdForeColor.InsertBefore(XTPControlType.xtpControlButton, 1797, 34999, CommandBarControlOption.None);
            cmdAuto.Width = 148;
            const int foreColorId = CmdIds.ForeColor;
            cmdAuto.Parameter = foreColorId.ToString();
            // These shortcuts route the usual Ctrl key combinations through CmdBar1_Execute, so
            // they follow the same dispatch as the matching buttons.
            CmdBar1.AddShortcut(Keys.Control, Keys.B, CmdIds.Bold);
            CmdBar1.AddShortcut(Keys.Control, Keys.I, CmdIds.Italic);
            CmdBar1.AddShortcut(Keys.Control, Keys.U, CmdIds.Underline);
            CmdBar1.AddShortcut(Keys.Control, Keys.C, IdeCmd.Copy);
            CmdBar1.AddShortcut(Keys.Control, Keys.X, IdeCmd.Cut);
            CmdBar1.AddShortcut(Keys.Control, Keys.V, IdeCmd.Paste);
            CmdBar1.AddShortcut(Keys.Control, Keys.Z, IdeCmd.Undo);
            CmdBar1.AddShortcut(Keys.Control, Keys.Y, IdeCmd.Redo);
            CmdBar1.AddShortcut(Keys.Control, Keys.A, IdeCmd.SelectAll);

            _StatusBar = CmdBar1.StatusBar;
            // The message pane fills the leftover width. Line and column are 65 wide, insert mode
            // is 30 wide and starts as INS, and progress is 120 wide.
            _StatusMsg = _StatusBar.AddPane(0, StatusPaneOption.AutoFill);
            _StatusLine = _StatusBar.AddPane(1, 65, StatusPaneOption.None);
            _StatusColumn = _StatusBar.AddPane(2, 65, StatusPaneOption.NoBorders);
            _StatusInsert = _StatusBar.AddPane(3, "INS", 30, StatusPaneOption.None);
            _StatusProgress = _StatusBar.AddPane(4, 120, StatusPaneOption.None);
            _StatusBar.Visible = true;

            // Others
            _CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup);
            // The handler is attached to a static event, so frmRtfEditor_FormClosing must detach
            // it again.
            SettingsManager.OnChange += new OnSettingPageEventHandler(SettingsManager_OnChange);

            ResumeLayout();

            // Setting the text of Rtf.
            if (!string.IsNullOrEmpty(_Text))
            {
                // Any exception while assigning the initial content is swallowed, leaving the box
                // empty or partly filled rather than failing the load.
                try
                {
                    // Content is treated as RTF only when it begins with the RTF header, compared
                    // case-sensitively; anything else goes in as plain text.
                    if (_Text.StartsWith("{\\rtf", StringComparison.Ordinal))
                    {
                        RichTextBox1.Rtf = _Text;
                    }
                    else
                    {
                        RichTextBox1.Text = _Text;
                    }
                }
                catch
                {
                }
            }

            // Setting options.
            RichTextBox1.ReadOnly = _ReadOnly;
            // Setting Text or Rtf above raised TextChanged and enabled OK, so it is disabled after
            // the load to show an unchanged document.
            _CmdOK.Enabled = false;
        }

        /// <summary>
        /// Reapplies the visual theme when that setting changes; other keys are ignored, and a null
        /// key is treated as empty.
        /// </summary>
        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();
            switch (e.Key ?? "")
            {
                case @"Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Sizes the editor to fill the client area that the command bars report as free, so it
        /// follows docking and ribbon changes.
        /// </summary>
        private void CmdBar1_ResizeEvent(object sender, EventArgs e)
        {
            var clipRect = CmdBar1.GetClientRect();
            RichTextBox1.SetBounds(clipRect.Left, clipRect.Top, clipRect.Width - clipRect.Left, clipRect.Height - clipRect.Top);
        }

        /// <summary>
        /// The form is hidden before cleanup. Removing the handler with a new delegate instance
        /// works because delegates to the same method on the same target compare equal. Window
        /// state is saved for the next Load.
        /// </summary>
        private void frmRtfEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();

            SettingsManager.OnChange -= new OnSettingPageEventHandler(SettingsManager_OnChange);
            SettingsManager.SaveState(this);
        }

        private void frmRtfEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Focus returns to the owning window, if there is one.
            Owner?.Activate();
        }

        /// <summary>
        /// The form is built first, then the fields. The commit callback is taken from the manager
        /// once per editor, and the read-only flag is fixed here for the form's lifetime.
        /// </summary>
        public frmRtfEditor(EditorsManager manager, string text, EditorOption options)
        {
            InitializeComponent();

            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Text = text;
            _Options = options;
            _ReadOnly = _Options.HasFlag(EditorOption.ReadOnly);
        }

        /// <summary>
        /// Disposes the designer components, then always calls the base Form disposal in the
        /// finally block, even if the component disposal throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is not null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
