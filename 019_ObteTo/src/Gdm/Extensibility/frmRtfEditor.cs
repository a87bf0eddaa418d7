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
        private readonly EditorsManager _MngRef;
        private readonly DialogActionEventHandler _Callback;
        private readonly EditorOption _Options;
        private readonly bool _ReadOnly;
        private readonly string _Text;

        private CommandBar _CmdPopup;
        private XtremeCommandBars.StatusBar _StatusBar;
        private StatusBarPane _StatusMsg;
        private StatusBarPane _StatusLine;
        private StatusBarPane _StatusColumn;
        private StatusBarPane _StatusInsert;
        private StatusBarPane _StatusProgress;
        private CommandBarComboBox _CmdFontFace;
        private CommandBarComboBox _CmdFontSize;
        private CommandBarControl _CmdBackColor;
        private CommandBarControl _CmdForeColor;
        private CommandBarControl _CmdOK;

        private void SaveText()
        {
            if (_Callback != null)
            {
                var e = new DialogActionEventArgs(DialogAction.Commit, RichTextBox1.Text, RichTextBox1.Rtf);
                _Callback(this, e);

                // A callback that sets Cancel keeps the dialog open and writes nothing back to the
                // manager.
                if (e.Cancel)
                {
                    return;
                }

                // Handled means the callback has taken the text itself. The dialog closes with
                // DialogResult.None, the manager's SelText/SelRtfText are left untouched, and the
                // caller does not see OK.
                if (e.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            // When there is no callback, or it neither cancels nor handles the commit, both the
            // plain and the RTF forms are stored on the manager before the dialog closes with OK.
            _MngRef.SelText = RichTextBox1.Text;
            _MngRef.SelRtfText = RichTextBox1.Rtf;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void NewFile() => RichTextBox1.Text = string.Empty;

        private void OpenFile()
        {
            _MngRef.Dialogs.Title = "Open";
            _MngRef.Dialogs.Filter = ResModule.LoadResString(245);
            _MngRef.Dialogs.FilterIndex = 0;
            if (_MngRef.Dialogs.ShowOpenFile() != DialogResult.OK)
            {
                return;
            }

            try
            {
                var filename = _MngRef.Dialogs.Filename;
                // Only the .rtf and .txt extensions are loaded, compared without regard to case.
                // Any other chosen file is ignored silently and the current content is kept.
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

        private void SaveFileAs()
        {
            _MngRef.Dialogs.Title = "Save As";
            _MngRef.Dialogs.Filter = ResModule.LoadResString(246);
            _MngRef.Dialogs.FilterIndex = 0;
            _MngRef.Dialogs.DefaultExt = "rtf";
            if (_MngRef.Dialogs.ShowSaveFile() != DialogResult.OK)
            {
                return;
            }

            // FilterIndex is 1-based once the save dialog returns: 1 is RTF, 2 is HTML and 3 is
            // plain text. Only the HTML branch catches errors, so a failing SaveFile in case 1 or
            // 3 will throw out of the Execute handler.
            switch (_MngRef.Dialogs.FilterIndex)
            {
                case 1:
                    RichTextBox1.SaveFile(_MngRef.Dialogs.Filename, RichTextBoxStreamType.RichText);
                    break;
                case 2:
                    try
                    {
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

        private void ChangeFontFace()
        {
            // ChangeFontFace
            Font font;
            // SelectionFont is null when the selection mixes several fonts. In that case the
            // control's base Font supplies size and style, so every character in the selection
            // gets the same new font.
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
            if ((RichTextBox1.SelectionFont != null))
            {
                font = RichTextBox1.SelectionFont;
                // The size comes from the editable combo text. What ParseSingle returns for
                // non-numeric input decides whether the Font constructor accepts it, because a
                // size of zero or less makes it throw.
                RichTextBox1.SelectionFont = new Font(font.FontFamily, CoreGlobals.ParseSingle(_CmdFontSize.Text), font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
            }
            else
            {
                font = RichTextBox1.Font;
                RichTextBox1.SelectionFont = new Font(font.FontFamily, CoreGlobals.ParseSingle(_CmdFontSize.Text), font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
            }
        }

        private void ChangeFontStyle(FontStyle style)
        {
            // ChangeFontStyle
            Font font = RichTextBox1.SelectionFont ?? RichTextBox1.Font;
            FontStyle fs = font.Style;
            // Toggles only the requested style bit against the first font. For example,
            // Bold|Italic with Bold pressed becomes Italic, and Italic pressed on Bold becomes
            // Bold|Italic. A mixed selection is treated as having the base Font's style.
            fs = ((fs & style) == style ? (fs & ~style) : (fs | style));
            RichTextBox1.SelectionFont = new Font(font, fs);
        }

        private void ShowChangeColor(int cmdId)
        {
            // ChangeColor          
            if (_MngRef.Dialogs.ShowSelectColor() == DialogResult.OK)
            {
                ChangeColor(cmdId, _MngRef.Dialogs.Color);
            }
        }

        private void SetDefaultColor(int cmdId)
        {
            // UseDefaultColor
            ChangeColor(cmdId, cmdId == 2112 ? RichTextBox1.BackColor : RichTextBox1.ForeColor);
        }

        private void ChangeColor(int cmdId, Color color)
        {
            switch (cmdId)
            {
                case 2112:
                    RichTextBox1.SelectionBackColor = color;
                    break;
                case 2113:
                    RichTextBox1.SelectionColor = color;
                    break;
            }
        }

        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case 500:
                    NewFile();
                    break;
                case 501:
                    OpenFile();
                    break;

                case 504:
                    SaveFileAs();
                    break;

                case 751:
                    RichTextBox1.Undo();
                    break;
                case 752:
                    RichTextBox1.Redo();
                    break;

                case 753:
                    RichTextBox1.Cut();
                    break;
                case 754:
                    RichTextBox1.Copy();
                    break;

                case 755:
                    RichTextBox1.Paste();
                    break;

                case 760:
                    RichTextBox1.SelectAll();
                    break;

                case 2114:
                    ChangeFontFace();
                    break;
                case 2115:
                    ChangeFontSize();
                    break;

                case 2100:
                    ChangeFontStyle(FontStyle.Bold);
                    break;
                case 2101:
                    ChangeFontStyle(FontStyle.Italic);
                    break;
                case 2102:
                    ChangeFontStyle(FontStyle.Underline);
                    break;
                case 2103:
                    ChangeFontStyle(FontStyle.Strikeout);
                    break;
                case 2104:
                    RichTextBox1.SelectionAlignment = HorizontalAlignment.Left;
                    break;
                case 2105:
                    RichTextBox1.SelectionAlignment = HorizontalAlignment.Center;
                    break;
                case 2106:
                    RichTextBox1.SelectionAlignment = HorizontalAlignment.Right;
                    break;

                case 2109:
                    // The Checked state of the control is read before the toggle is applied, so
                    // clicking sets the opposite of what UpdateEvent last showed.
                    RichTextBox1.SelectionBullet = !e.control.Checked;
                    break;
                case 2110:
                    // Indent steps are 30 pixels. Decreasing below zero is not clamped here.
                    RichTextBox1.SelectionIndent += 30;
                    break;
                case 2111:
                    RichTextBox1.SelectionIndent -= 30;
                    break;

                case 1416:
                    // Colour commands carry the target (2112 or 2113) in the control's Parameter
                    // string. The Load handler sets this on the inserted "Automatic" button, and
                    // the Parameter is parsed back to an id here.
                    ShowChangeColor(CoreGlobals.ParseInteger(e.control.Parameter));
                    break;
                case 34999:
                    // The colour selector reports a Win32 COLORREF, which is converted to a
                    // managed Color before it is applied.
                    ChangeColor(CoreGlobals.ParseInteger(e.control.Parameter), ColorTranslator.FromWin32(Convert.ToInt32(e.control.AsType<CommandBarControlColorSelector>().Color)));
                    break;
                case 1797:
                    SetDefaultColor(CoreGlobals.ParseInteger(e.control.Parameter));
                    break;
                case 2125:
                    // Assigning SelectedText replaces the selection, which resets its formatting
                    // to that at the insertion point. An empty selection makes this a no-op.
                    RichTextBox1.SelectedText = RichTextBox1.SelectedText.ToSentenceCase();
                    break;
                case 2126:
                    RichTextBox1.SelectedText = RichTextBox1.SelectedText.ToLower();
                    break;
                case 2127:
                    RichTextBox1.SelectedText = RichTextBox1.SelectedText.ToUpper();
                    break;
                case 2129:
                    RichTextBox1.SelectedText = RichTextBox1.SelectedText.ToTitleCase();
                    break;
                case 2128:
                    RichTextBox1.SelectedText = RichTextBox1.SelectedText.ToToggleCase();
                    break;

                case 1731:
                    SaveText();
                    break;
                case 1732:
                    Close();
                    break;
            }
        }

        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            switch (e.control.Id)
            {
                case 500:
                case 501:
                    // These enable rules run on the command bar's periodic update. In read-only
                    // mode the controls that change content stay disabled, while Copy stays
                    // available.
                    e.control.Enabled = !_ReadOnly;
                    break;

                case 751:
                    e.control.Enabled = !_ReadOnly & RichTextBox1.CanUndo;
                    break;

                case 752:
                    e.control.Enabled = !_ReadOnly & RichTextBox1.CanRedo;
                    break;

                case 754:
                    e.control.Enabled = RichTextBox1.SelectionLength > 0;
                    break;
                case 753:
                case 759:
                    e.control.Enabled = !_ReadOnly & RichTextBox1.SelectionLength > 0;
                    break;

                case 755:
                    // Paste is offered when the clipboard has either RTF or plain text.
                    e.control.Enabled = !_ReadOnly & (RichTextBox1.CanPaste(DataFormats.GetFormat(DataFormats.Rtf)) | RichTextBox1.CanPaste(DataFormats.GetFormat(DataFormats.Text)));
                    break;

                case 2114:
                    // FindItem looks up the font name among the installed families. For a mixed
                    // selection (null font), the first item is shown.
                    _CmdFontFace.ListIndex = RichTextBox1.SelectionFont is not null ? _CmdFontFace.FindItem(RichTextBox1.SelectionFont.Name) : 0;
                    _CmdFontFace.Enabled = !_ReadOnly;
                    break;
                case 2115:
                    // The size is rounded to whole points before the lookup, so 11.25pt displays
                    // as "11". Sizes not in the fixed list depend on what FindItem returns when
                    // there is no match.
                    _CmdFontSize.ListIndex = RichTextBox1.SelectionFont is not null ? _CmdFontSize.FindItem(Convert.ToInt32(RichTextBox1.SelectionFont.SizeInPoints).ToString()) : 0;
                    _CmdFontSize.Enabled = !_ReadOnly;
                    break;

                case 2100:
                    e.control.Checked = RichTextBox1.SelectionFont is not null && RichTextBox1.SelectionFont.Bold;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case 2101:
                    e.control.Checked = RichTextBox1.SelectionFont is not null && RichTextBox1.SelectionFont.Italic;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case 2102:
                    e.control.Checked = RichTextBox1.SelectionFont is not null && RichTextBox1.SelectionFont.Underline;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case 2103:
                    e.control.Checked = RichTextBox1.SelectionFont is not null && RichTextBox1.SelectionFont.Strikeout;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case 2124:
                    e.control.Enabled = RichTextBox1.SelectionLength > 0 & !_ReadOnly;
                    break;

                case 2104:
                    e.control.Checked = RichTextBox1.SelectionAlignment == HorizontalAlignment.Left;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case 2105:
                    e.control.Checked = RichTextBox1.SelectionAlignment == HorizontalAlignment.Center;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case 2106:
                    e.control.Checked = RichTextBox1.SelectionAlignment == HorizontalAlignment.Right;
                    e.control.Enabled = !_ReadOnly;
                    break;

                case 2109:
                    e.control.Checked = RichTextBox1.SelectionBullet;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case 2108:
                    e.control.Checked = false;
                    e.control.Enabled = !_ReadOnly;
                    break;
                case 2110:
                case 2111:
                case 2112:
                case 2113:
                    e.control.Enabled = !_ReadOnly;
                    break;
            }

            if (!_ReadOnly)
            {
                // The status pane shows OVR when Insert is toggled on. It is left as "INS" in
                // read-only mode.
                _StatusInsert.Text = Control.IsKeyLocked(Keys.Insert) ? "OVR" : "INS";
            }
        }

        private void RichTextBox1_KeyUp(object sender, KeyEventArgs e)
        {
            // Handles the keyboard context-menu key by simulating a right-click at the caret.
            // Nothing happens if the caret is scrolled out of view.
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

            // The mouse cursor is moved to the caret so that the popup, which opens at the cursor,
            // appears there. The point is converted back to client coordinates for the synthetic
            // MouseEventArgs.
            p = RichTextBox1.PointToScreen(p);
            Cursor.Position = p;
            p = RichTextBox1.PointToClient(Cursor.Position);
            Text = p.ToString();
            RichTextBox1_MouseUp(RichTextBox1, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Right, 1, p.X, p.Y, 0));
        }

        private void RichTextBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // The popup is rebuilt each time and cleared again after ShowPopup returns, so the
            // shared "Shortcut" bar holds no controls between uses.
            _CmdPopup.Clear();
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, 751, "Undo");
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, 752, "Redo");
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, 753, "Cut", CommandBarControlOption.BeginGroup);
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, 754, "Copy");
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, 755, "Paste");
            _CmdPopup.AddEx(XTPControlType.xtpControlButton, 760, "Select All", CommandBarControlOption.BeginGroup);
            _CmdPopup.ShowPopup();
            _CmdPopup.Clear();
        }

        private void RichTextBox1_SelectionChanged(object sender, EventArgs e)
        {
            // Line and column are 1-based for display. For example, a caret at index 12 on a line
            // starting at index 10 shows "Col 3".
            _StatusLine.Text = "Ln " + (RichTextBox1.GetLineFromCharIndex(RichTextBox1.SelectionStart) + 1).ToString();
            _StatusColumn.Text = "Col " + (RichTextBox1.SelectionStart - RichTextBox1.GetFirstCharIndexOfCurrentLine() + 1).ToString();
        }

        private void RichTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Only http, https and mailto links are opened. Other schemes, such as file, are
            // ignored.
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
            _CmdOK.Enabled = true;
        }

        private void frmRtfEditor_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            RichTextBox1_SelectionChanged(RichTextBox1, EventArgs.Empty);
            RichTextBox1.Select();
        }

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

            if (_ReadOnly)
            {
                Text += " (Read-Only)";
            }

            CmdBar1.Icons = ResourceManager.MenuIcons;
            CmdBar1.EnableActions();

            // AddActions
            CmdBar1.AddAction(500, "New", string.Empty, ResModule.LoadResMenuString("RtfEditor", 500));
            CmdBar1.AddAction(501, "Open", string.Empty, ResModule.LoadResMenuString("RtfEditor", 501));
            CmdBar1.AddAction(504, "Save As", string.Empty, ResModule.LoadResMenuString("RtfEditor", 504));
            CmdBar1.AddAction(2114, "Font", string.Empty, ResModule.LoadResMenuString(2114));
            CmdBar1.AddAction(2115, "Font Size", string.Empty, ResModule.LoadResMenuString(2115));
            CmdBar1.AddAction(2100, "Bold", string.Empty, ResModule.LoadResMenuString(2100));
            CmdBar1.AddAction(2101, "Italic", string.Empty, ResModule.LoadResMenuString(2101));
            CmdBar1.AddAction(2102, "Underline", string.Empty, ResModule.LoadResMenuString(2102));
            CmdBar1.AddAction(2103, "Strikethrough", string.Empty, ResModule.LoadResMenuString(2103));
            CmdBar1.AddAction(2124, "Change Case", string.Empty, ResModule.LoadResMenuString(2124));
            CmdBar1.AddAction(2112, "Highlight Color", string.Empty, ResModule.LoadResMenuString(2112));
            CmdBar1.AddAction(2113, "Text Color", string.Empty, ResModule.LoadResMenuString(2113));
            CmdBar1.AddAction(751, "Undo", string.Empty, ResModule.LoadResMenuString(751));
            CmdBar1.AddAction(752, "Redo", string.Empty, ResModule.LoadResMenuString(752));
            CmdBar1.AddAction(753, "Cut", string.Empty, ResModule.LoadResMenuString(753));
            CmdBar1.AddAction(754, "Copy", string.Empty, ResModule.LoadResMenuString(754));
            CmdBar1.AddAction(755, "Paste", string.Empty, ResModule.LoadResMenuString(755));
            CmdBar1.AddAction(760, "Select All", string.Empty, ResModule.LoadResMenuString(760));
            CmdBar1.AddAction(2104, "Align Text Left", string.Empty, ResModule.LoadResMenuString(2104));
            CmdBar1.AddAction(2105, "Center", string.Empty, ResModule.LoadResMenuString(2105));
            CmdBar1.AddAction(2106, "Align Text Right", string.Empty, ResModule.LoadResMenuString(2106));
            CmdBar1.AddAction(2109, "Bullets", string.Empty, ResModule.LoadResMenuString(2109));
            CmdBar1.AddAction(2110, "Increase Indent", string.Empty, ResModule.LoadResMenuString(2110));
            CmdBar1.AddAction(2111, "Decrease Indent", string.Empty, ResModule.LoadResMenuString(2111));
            CmdBar1.AddAction(1797, "Automatic", string.Empty, ResModule.LoadResMenuString("RtfEditor", 1797));
            CmdBar1.AddAction(2125, "&Sentence case", string.Empty, ResModule.LoadResMenuString(2125));
            CmdBar1.AddAction(2126, "&lower case", string.Empty, ResModule.LoadResMenuString(2126));
            CmdBar1.AddAction(2127, "&UPPER CASE", string.Empty, ResModule.LoadResMenuString(2127));
            CmdBar1.AddAction(2129, "&Capitalize Each Word", string.Empty, ResModule.LoadResMenuString(2129));
            CmdBar1.AddAction(2128, "tO&GGLE cASE", string.Empty, ResModule.LoadResMenuString(2128));
            CmdBar1.AddAction(1731, "OK", string.Empty, ResModule.LoadResMenuString(1731));
            CmdBar1.AddAction(1732, "Cancel", string.Empty, ResModule.LoadResMenuString(1732));

            if (GlobalSettings.RibbonUI)
            {
                // Both layouts must assign _CmdFontFace, _CmdFontSize, _CmdBackColor,
                // _CmdForeColor and _CmdOK, because the code after the branch and the handlers use
                // them without null checks.
                var ribbonBar = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.None);
                SettingsManager.ApplyTheme(CmdBar1);

                // Home
                var tabHome = ribbonBar.AddTab(309, "&Home");
                var groupCtrl = tabHome.AddGroup("File", 500, RibbonGroupOption.None);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 500);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 501);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 504);
                groupCtrl = tabHome.AddGroup("Edit", 751, RibbonGroupOption.None);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 751, CommandBarControlOption.BeginGroup);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 752);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 753, CommandBarControlOption.BeginGroup);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 754);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 755);
                groupCtrl = tabHome.AddGroup("Format", 303, RibbonGroupOption.None);
                _CmdFontFace = groupCtrl.AddEx(XTPControlType.xtpControlComboBox, 2114, CommandBarControlOption.BeginGroup).AsType<CommandBarComboBox>();
                _CmdFontSize = groupCtrl.AddEx(XTPControlType.xtpControlComboBox, 2115).AsType<CommandBarComboBox>();
                _CmdBackColor = _MngRef.Dialogs.CreateColorSelector(groupCtrl.AddEx(XTPControlType.xtpControlButtonPopup, 2112, CommandBarControlOption.BeginGroup));
                _CmdForeColor = _MngRef.Dialogs.CreateColorSelector(groupCtrl.AddEx(XTPControlType.xtpControlButtonPopup, 2113));
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 2100, CommandBarControlOption.BeginGroup);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 2101);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 2102);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 2103, CommandBarControlOption.BeginGroup);
                var cmdChngCase = groupCtrl.AddEx(XTPControlType.xtpControlPopup, 2124, CommandBarControlOption.DefaultItem);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, 2125);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, 2126);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, 2127);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, 2129);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, 2128);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 2104, CommandBarControlOption.BeginGroup);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 2105);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 2106);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 2109, CommandBarControlOption.BeginGroup);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 2111, CommandBarControlOption.BeginGroup);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 2110);
                groupCtrl = tabHome.AddGroup("Commit", 1731, RibbonGroupOption.None);
                _CmdOK = groupCtrl.AddEx(XTPControlType.xtpControlButton, 1731);
                groupCtrl.AddEx(XTPControlType.xtpControlButton, 1732);
            }
            else
            {
                var cmdBar = CmdBar1.Add("Standard", CommandBarOption.DockLeftAllowed | CommandBarOption.DockTopAllowed);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 501);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 504);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 751, CommandBarControlOption.BeginGroup);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 752);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 753, CommandBarControlOption.BeginGroup);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 754);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 755);
                _CmdFontFace = cmdBar.AddEx(XTPControlType.xtpControlComboBox, 2114, CommandBarControlOption.BeginGroup).AsType<CommandBarComboBox>();
                _CmdFontSize = cmdBar.AddEx(XTPControlType.xtpControlComboBox, 2115).AsType<CommandBarComboBox>();
                _CmdBackColor = _MngRef.Dialogs.CreateColorSelector(cmdBar.AddEx(XTPControlType.xtpControlButtonPopup, 2112, CommandBarControlOption.BeginGroup));
                _CmdForeColor = _MngRef.Dialogs.CreateColorSelector(cmdBar.AddEx(XTPControlType.xtpControlButtonPopup, 2113));
                cmdBar.AddEx(XTPControlType.xtpControlButton, 2100, CommandBarControlOption.BeginGroup);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 2101);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 2102);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 2103, CommandBarControlOption.BeginGroup);
                var cmdChngCase = cmdBar.AddEx(XTPControlType.xtpControlPopup, 2124, CommandBarControlOption.DefaultItem);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, 2125);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, 2126);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, 2127);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, 2129);
                cmdChngCase.AddEx(XTPControlType.xtpControlButton, 2128);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 2104, CommandBarControlOption.BeginGroup);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 2105);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 2106);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 2109, CommandBarControlOption.BeginGroup);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 2111, CommandBarControlOption.BeginGroup);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 2110);
                // A hidden one-pixel label separates the formatting buttons from OK and Cancel on
                // the toolbar.
                cmdBar.AddEx(XTPControlType.xtpControlLabel, 0, CommandBarControlOption.Hidden | CommandBarControlOption.xtpFlagSkipFocus).Width = 1;
                _CmdOK = cmdBar.AddEx(XTPControlType.xtpControlButton, 1731, CommandBarControlOption.DefaultItem);
                cmdBar.AddEx(XTPControlType.xtpControlButton, 1732, CommandBarControlOption.DefaultItem);
            }

            _CmdFontFace.DropDownListStyle = false;
            _CmdFontFace.Width = 180;

            // InstalledFontCollection
            var fonts = new InstalledFontCollection();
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
            // A group line goes above the colour selector's second control. Then an "Automatic"
            // button (1797, executing as 34999) is inserted before it and tagged with the target
            // id.
            _CmdBackColor.CommandBar.Controls[1].BeginGroup = true;
            var cmdAuto = _CmdBackColor.InsertBefore(XTPControlType.xtpControlButton, 1797, 34999, CommandBarControlOption.None);
            cmdAuto.Width = 148;
            const int backColorId = 2112;
            cmdAuto.Parameter = backColorId.ToString();
            _CmdForeColor.CommandBar.Controls[1].BeginGroup = true;
            cmdAuto = _CmdForeColor.InsertBefore(XTPControlType.xtpControlButton, 1797, 34999, CommandBarControlOption.None);
            cmdAuto.Width = 148;
            const int foreColorId = 2113;
            cmdAuto.Parameter = foreColorId.ToString();
            CmdBar1.AddShortcut(Keys.Control, Keys.B, 2100);
            CmdBar1.AddShortcut(Keys.Control, Keys.I, 2101);
            CmdBar1.AddShortcut(Keys.Control, Keys.U, 2102);
            CmdBar1.AddShortcut(Keys.Control, Keys.C, 754);
            CmdBar1.AddShortcut(Keys.Control, Keys.X, 753);
            CmdBar1.AddShortcut(Keys.Control, Keys.V, 755);
            CmdBar1.AddShortcut(Keys.Control, Keys.Z, 751);
            CmdBar1.AddShortcut(Keys.Control, Keys.Y, 752);
            CmdBar1.AddShortcut(Keys.Control, Keys.A, 760);

            _StatusBar = CmdBar1.StatusBar;
            _StatusMsg = _StatusBar.AddPane(0, StatusPaneOption.AutoFill);
            _StatusLine = _StatusBar.AddPane(1, 65, StatusPaneOption.None);
            _StatusColumn = _StatusBar.AddPane(2, 65, StatusPaneOption.NoBorders);
            _StatusInsert = _StatusBar.AddPane(3, "INS", 30, StatusPaneOption.None);
            _StatusProgress = _StatusBar.AddPane(4, 120, StatusPaneOption.None);
            _StatusBar.Visible = true;

            // Others
            _CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup);
            // This subscribes to a static event. It is removed again in FormClosing, so that the
            // closed form is not kept alive or called.
            SettingsManager.OnChange += new OnSettingPageEventHandler(SettingsManager_OnChange);

            ResumeLayout();

            // Setting the text of Rtf.
            if (!string.IsNullOrEmpty(_Text))
            {
                try
                {
                    // A value that starts with the RTF header is loaded as rich text, and anything
                    // else goes in as plain text. Setting Rtf to malformed RTF throws, and the
                    // empty catch leaves the box empty without telling the user.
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
            _CmdOK.Enabled = false;
        }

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

        private void CmdBar1_ResizeEvent(object sender, EventArgs e)
        {
            var clipRect = CmdBar1.GetClientRect();
            // The editor fills the client area that the command bars leave free. The width and
            // height subtract the left and top offsets of that rectangle.
            RichTextBox1.SetBounds(clipRect.Left, clipRect.Top, clipRect.Width - clipRect.Left, clipRect.Height - clipRect.Top);
        }

        private void frmRtfEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is hidden before the state is saved, so the layout work is not seen.
            Hide();

            SettingsManager.OnChange -= new OnSettingPageEventHandler(SettingsManager_OnChange);
            SettingsManager.SaveState(this);
        }

        private void frmRtfEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        public frmRtfEditor(EditorsManager manager, string text, EditorOption options)
        {
            InitializeComponent();

            _MngRef = manager;
            // The callback is taken once at construction. A null callback means SaveText always
            // writes to the manager and closes with OK.
            _Callback = manager.AcquireCallback();
            _Text = text;
            _Options = options;
            _ReadOnly = _Options.HasFlag(EditorOption.ReadOnly);
        }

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
