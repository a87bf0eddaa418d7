/*
 * Holds the current visual theme and color scheme, applies them to WinForms and ActiveX controls,
 * and tells other running instances to reload their settings. SetVisualTheme writes per-control
 * style values for the chosen theme. For every theme except Standard it first calls LoadTheme to
 * load resource images from a style DLL, and it falls back to Standard when that load fails. It
 * then stores the theme and scheme in shared fields and commits the visual-themes node. ApplyTheme
 * walks a control tree and styles each control by its type. SyncSink owns a hidden message-only
 * window that both sends and receives the settings-changed message.
 */
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using Ixbetia.WinAPI;
using Ixbetia.WinACL;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Controls;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremeReportControl;
using AxQuaroNix;
using AxXtremePropertyGrid;
using AxXtremeTaskPanel;
using AxXtremeSuiteControls;
using XTPVisualTheme = XtremeCommandBars.XTPVisualTheme;
using XTPTabColorStyle = XtremeSuiteControls.XTPTabColorStyle;
using DockingContextStickerStyle = XtremeDockingPane.DockingContextStickerStyle;
using DockingPaneSplitterStyle = XtremeDockingPane.DockingPaneSplitterStyle;
using XTPTaskPanelVisualTheme = XtremeTaskPanel.XTPTaskPanelVisualTheme;
using XTPTaskPanelBehaviour = XtremeTaskPanel.XTPTaskPanelBehaviour;
using XTPTaskPanelHotTrackStyle = XtremeTaskPanel.XTPTaskPanelHotTrackStyle;
using XTPTaskPanelBorderStyle = XtremeTaskPanel.XTPTaskPanelBorderStyle;
using XTPReportPaintTheme = XtremeReportControl.XTPReportPaintTheme;
using XTPReportColumnStyle = XtremeReportControl.XTPReportColumnStyle;
using XTPPropertyGridVisualTheme = XtremePropertyGrid.XTPPropertyGridVisualTheme;

namespace ObteTo.Gdm.Settings
{
    public static partial class SettingsManager
    {
        /// <summary>
        /// Hidden window used to keep settings in step across processes. Its caption is the key
        /// that other instances search for, and receiving the settings-changed message makes it
        /// reload settings.
        /// </summary>
        private class SyncSink : NativeWindow
        {
            /// <summary>
            /// Acronym, a dot and the current process name, e.g. acronym "ABC" in process "host"
            /// gives "ABC.host". It is sent as the string payload of the change message.
            /// </summary>
            private readonly string _Code;
            /// <summary>
            /// Caption shared by every instance with the same acronym and process name. Synchronize
            /// only signals windows whose text equals this value.
            /// </summary>
            private readonly string _Key;
            /// <summary>
            /// Private window message that receivers answer by reloading settings.
            /// </summary>
            private const int TELVINO_SETTINGS_CHANGED = 0x041A;
            /// <summary>
            /// Extra SendMessageTimeout flag, combined below with the abort-if-hung and block
            /// flags, so a target that is exiting does not stall the scan.
            /// </summary>
            private const int SMTO_ERRORONEXIT = 0x0020;
            /// <summary>
            /// Parent value that makes CreateHandle build a message-only window and makes
            /// FindWindowEx enumerate only message-only windows.
            /// </summary>
            private static readonly IntPtr HWND_MESSAGE = new IntPtr(-3);
            public string Code
            { get { return _Code; } }
            public string Key
            { get { return _Key; } }
            /// <summary>
            /// Sends the change message, carrying _Code, to each other message-only WinForms window
            /// whose caption can be read and equals _Key. Failures for one window, or for the whole
            /// scan, are swallowed so the broadcast never throws.
            /// </summary>
            internal void Synchronize()
            {
                try
                {
                    foreach (var handle in EnumHandles())
                    {
                        try
                        {
                            int len;
                            // Asks for the caption length with a 15 ms timeout. A failed or hung
                            // call, or an empty caption, skips the window.
                            if (WinDeclarations.SendMessageTimeoutByVal(handle, WinDeclarations.WM_GETTEXTLENGTH, 0, 0, WinDeclarations.SMTO_ABORTIFHUNG | WinDeclarations.SMTO_BLOCK | SMTO_ERRORONEXIT, 15, out len) == IntPtr.Zero || len < 1)
                                continue;
                            // One extra slot for the terminating null, e.g. a 30-character caption
                            // gets capacity 31.
                            var buf = new StringBuilder(len + 1);
                            int result;
                            // The copied length must match the length read before. A mismatch
                            // means the caption changed between the two calls, so the window is
                            // skipped.
                            if (WinDeclarations.SendMessageTimeout(handle, WinDeclarations.WM_GETTEXT, buf.Capacity, buf, WinDeclarations.SMTO_ABORTIFHUNG | WinDeclarations.SMTO_BLOCK | SMTO_ERRORONEXIT, 15, out result) == IntPtr.Zero || len != result)
                                continue;
                            // string.Equals here is ordinal and case-sensitive, so only instances
                            // with an identical acronym and process name are told to reload.
                            if (buf.ToString().Equals(_Key))
                                WinDeclarations.SendMessageByStr(handle, TELVINO_SETTINGS_CHANGED, 0, _Code);
                        }
                        catch { }
                    }
                }
                catch { }
            }
            /// <summary>
            /// Lazily walks the message-only windows, passing the previous handle as the start
            /// point of each FindWindowEx call. It yields only windows whose class name begins with
            /// WindowsForms, and never this sink's own window.
            /// </summary>
            private IEnumerable<IntPtr> EnumHandles()
            {
                var handle = WinDeclarations.FindWindowEx(HWND_MESSAGE, IntPtr.Zero, null, null);
                while (!handle.Equals(IntPtr.Zero))
                {
                    // Skipping our own handle keeps Synchronize from making the sending process
                    // reload the settings it has just saved.
                    if (!handle.Equals(Handle))
                    {
                        var cn = new StringBuilder(1024);
                        WinDeclarations.GetClassName(handle, cn, 512);
                        if (cn.ToString().StartsWith("WindowsForms"))
                            yield return handle;
                    }
                    // Continues after the current handle; a zero handle ends the sequence.
                    handle = WinDeclarations.FindWindowEx(HWND_MESSAGE, handle, null, null);
                }
            }
            /// <summary>
            /// Any instance that receives the change message reloads its settings; the string
            /// payload is not read. The message is still passed on to the base procedure.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                if (m.Msg == TELVINO_SETTINGS_CHANGED)
                    LoadSettings(LoadSettingKind.Reloading);
                base.WndProc(ref m);
            }
            /// <summary>
            /// Builds the code and key before CreateHandle, because the key becomes the window
            /// caption that other instances match in Synchronize.
            /// </summary>
            public SyncSink() : base()
            {
                _Code = AppInfo.Acronym + '.' + Process.GetCurrentProcess().ProcessName;
                _Key = "ObteTo.Telvino.Settings." + _Code;
                CreateHandle(new CreateParams { Caption = _Key, Parent = HWND_MESSAGE });
            }
        }
        /// <summary>
        /// Returns false and does nothing when the theme and scheme are unchanged, unless initial
        /// forces a full apply. A theme outside the listed values restarts as Scenic with initial
        /// set. A failed resource load restarts as Standard with initial cleared, so that retry
        /// returns false if Standard with the same scheme is already active. Returns true once the
        /// styles are written and stored.
        /// </summary>
        internal static bool SetVisualTheme(VisualTheme theme, ColorScheme scheme, Boolean initial = false)
        {
            if (!initial && _VisualTheme == theme && _ColorScheme == scheme)
                return false;
            switch (theme)
            {
                case VisualTheme.Scenic:
                case VisualTheme.Blue:
                case VisualTheme.Silver:
                case VisualTheme.LightGray:
                    // For this family LoadTheme does not change theme or scheme; it only loads the
                    // resource images or reports failure.
                    if (!LoadTheme(ref theme, ref scheme))
                    {
                        theme = VisualTheme.Standard; // Fallback to Standard theme when theme is unable to load from .dll.
                        initial = false;              // Must override initial parameter value to load default layout.
                        return SetVisualTheme(theme, scheme, initial); // Fallback to Standard theme.
                    }
                    // The resource-based styles below draw on the images LoadTheme just loaded
                    // into the shared control settings.
                    SetValue("MenuTheme", XTPVisualTheme.xtpThemeResource);
                    SetValue("WorkspaceTabColor", XTPTabColorStyle.xtpTabColorOffice2007);
                    SetValue("DockingPaneTheme", XtremeDockingPane.VisualTheme.xtpPaneThemeOffice2007);
                    SetValue("DockingPaneStickerStyle", DockingContextStickerStyle.xtpPaneStickerStyle1);
                    SetValue("DockingPaneSplitterStyle", DockingPaneSplitterStyle.xtpPaneSplitterDefault);
                    SetValue("TaskManagerTheme", XTPTaskPanelVisualTheme.xtpTaskPanelThemeOfficeXPPlain);
                    SetValue("TaskPanelTheme", XTPTaskPanelVisualTheme.xtpTaskPanelThemeResource);
                    SetValue("TaskManagerBehaviorStyle", XTPTaskPanelBehaviour.xtpTaskPanelBehaviourExplorer);
                    SetValue("TaskManagerTrackingStyle", XTPTaskPanelHotTrackStyle.xtpTaskPanelHighlightItem);
                    SetValue("TaskPanelBorderStyle", XTPTaskPanelBorderStyle.xtpTaskBorderNone);
                    SetValue("ReportControlTheme", XTPReportPaintTheme.xtpReportThemeResource);
                    SetValue("ReportColumnStyle", XTPReportColumnStyle.xtpColumnResource);
                    SetValue("PropertyGridTheme", XTPPropertyGridVisualTheme.xtpGridThemeResource);
                    break;
                case VisualTheme.DarkGray:
                case VisualTheme.Colorful:
                case VisualTheme.White:
                    // For this family LoadTheme resolves an Automatic scheme to a concrete one
                    // through the ref parameter, and that resolved scheme is what gets stored at
                    // the end.
                    if (!LoadTheme(ref theme, ref scheme))
                    {
                        theme = VisualTheme.Standard;
                        initial = false;
                        return SetVisualTheme(theme, scheme, initial);
                    }
                    SetValue("MenuTheme", XTPVisualTheme.xtpThemeOffice2013);
                    SetValue("WorkspaceTabColor", XTPTabColorStyle.xtpTabColorOffice2013);
                    SetValue("DockingPaneTheme", XtremeDockingPane.VisualTheme.xtpPaneThemeOffice2016);
                    SetValue("DockingPaneStickerStyle", DockingContextStickerStyle.xtpPaneStickerStyle4);
                    SetValue("DockingPaneSplitterStyle", DockingPaneSplitterStyle.xtpPaneSplitterDefault);
                    SetValue("TaskManagerTheme", XTPTaskPanelVisualTheme.xtpTaskPanelThemeOffice2013);
                    SetValue("TaskPanelTheme", XTPTaskPanelVisualTheme.xtpTaskPanelThemeOffice2013);
                    SetValue("TaskManagerBehaviorStyle", XTPTaskPanelBehaviour.xtpTaskPanelBehaviourExplorer);
                    SetValue("TaskManagerTrackingStyle", XTPTaskPanelHotTrackStyle.xtpTaskPanelHighlightItem);
                    SetValue("TaskPanelBorderStyle", XTPTaskPanelBorderStyle.xtpTaskBorderFlat);
                    SetValue("ReportControlTheme", XTPReportPaintTheme.xtpReportThemeOffice2010);
                    SetValue("ReportColumnStyle", XTPReportColumnStyle.xtpColumnResource);
                    SetValue("PropertyGridTheme", XTPPropertyGridVisualTheme.xtpGridThemeOffice2013);
                    break;
                // Same style values as the previous family except the docking sticker style.
                case VisualTheme.Black:
                    if (!LoadTheme(ref theme, ref scheme))
                    {
                        theme = VisualTheme.Standard;
                        initial = false;
                        return SetVisualTheme(theme, scheme, initial);
                    }
                    SetValue("MenuTheme", XTPVisualTheme.xtpThemeOffice2013);
                    SetValue("WorkspaceTabColor", XTPTabColorStyle.xtpTabColorOffice2013);
                    SetValue("DockingPaneTheme", XtremeDockingPane.VisualTheme.xtpPaneThemeOffice2016);
                    SetValue("DockingPaneStickerStyle", DockingContextStickerStyle.xtpPaneStickerStyle5);
                    SetValue("DockingPaneSplitterStyle", DockingPaneSplitterStyle.xtpPaneSplitterDefault);
                    SetValue("TaskManagerTheme", XTPTaskPanelVisualTheme.xtpTaskPanelThemeOffice2013);
                    SetValue("TaskPanelTheme", XTPTaskPanelVisualTheme.xtpTaskPanelThemeOffice2013);
                    SetValue("TaskManagerBehaviorStyle", XTPTaskPanelBehaviour.xtpTaskPanelBehaviourExplorer);
                    SetValue("TaskManagerTrackingStyle", XTPTaskPanelHotTrackStyle.xtpTaskPanelHighlightItem);
                    SetValue("TaskPanelBorderStyle", XTPTaskPanelBorderStyle.xtpTaskBorderFlat);
                    SetValue("ReportControlTheme", XTPReportPaintTheme.xtpReportThemeOffice2010);
                    SetValue("ReportColumnStyle", XTPReportColumnStyle.xtpColumnResource);
                    SetValue("PropertyGridTheme", XTPPropertyGridVisualTheme.xtpGridThemeOffice2013);
                    break;
                // Standard loads no resource DLL, so it cannot fail and ends the fallback chain.
                case VisualTheme.Standard:
                    Logger.Add("Initializing visual theme 'Standard'...");
                    SetValue("MenuTheme", XTPVisualTheme.xtpThemeVisualStudio2010);
                    SetValue("WorkspaceTabColor", XTPTabColorStyle.xtpTabColorVisualStudio2010);
                    SetValue("DockingPaneTheme", XtremeDockingPane.VisualTheme.xtpPaneThemeVisualStudio2010);
                    SetValue("DockingPaneStickerStyle", DockingContextStickerStyle.xtpPaneStickerStyle1);
                    SetValue("DockingPaneSplitterStyle", DockingPaneSplitterStyle.xtpPaneSplitterDefault);
                    SetValue("TaskManagerTheme", XTPTaskPanelVisualTheme.xtpTaskPanelThemeOfficeXPPlain);
                    SetValue("TaskPanelTheme", XTPTaskPanelVisualTheme.xtpTaskPanelThemeVisualStudio2010);
                    SetValue("TaskManagerBehaviorStyle", XTPTaskPanelBehaviour.xtpTaskPanelBehaviourExplorer);
                    SetValue("TaskManagerTrackingStyle", XTPTaskPanelHotTrackStyle.xtpTaskPanelHighlightItem);
                    SetValue("TaskPanelBorderStyle", XTPTaskPanelBorderStyle.xtpTaskBorderNone);
                    SetValue("ReportControlTheme", XTPReportPaintTheme.xtpReportThemeOffice2007);
                    SetValue("ReportColumnStyle", XTPReportColumnStyle.xtpColumnExplorer);
                    SetValue("PropertyGridTheme", XTPPropertyGridVisualTheme.xtpGridThemeVisualStudio2010);
                    break;
                // Forcing initial to true stops the no-change check from skipping the Scenic
                // retry.
                default:
                    theme = VisualTheme.Scenic;
                    initial = true;
                    return SetVisualTheme(theme, scheme, initial);
            }
            // Stored only after all style values are written; scheme may differ from the caller's
            // value if LoadTheme resolved it.
            _VisualTheme = theme;
            _ColorScheme = scheme;
            // Commits the visual-themes settings node when it exists, then clears the
            // pending-change flag.
            var node = _Nodes.FindChild("Settings.VisualThemes");
            if (node != null)
                node.Commit();
            _Changed = false;
            return true;
        }
        /// <summary>
        /// Picks a style DLL in the bin folder and an .ini resource name for the theme, then loads
        /// that pair into each of the six shared control settings. Returns false for a theme with
        /// no DLL, such as Standard, or when the DLL file is missing.
        /// </summary>
        private static bool LoadTheme(ref VisualTheme theme, ref ColorScheme scheme)
        {
            string path, stheme;
            switch (theme)
            {
                case VisualTheme.Scenic:
                    path = System.IO.Path.Combine(GdmGlobals.BinFolder, "Codejock.Windows7.v19.1.0.dll");
                    stheme = "Windows7Blue.ini";
                    break;
                case VisualTheme.Blue:
                case VisualTheme.Silver:
                case VisualTheme.LightGray:
                    path = System.IO.Path.Combine(GdmGlobals.BinFolder, "Codejock.Office2010.v19.1.0.dll");
                    // LightGray maps to the Black .ini, Silver to the Silver one, and Blue to the
                    // Blue one.
                    stheme = theme == VisualTheme.Silver ? "Office2010Silver.ini" : theme == VisualTheme.LightGray ? "Office2010Black.ini" : "Office2010Blue.ini";
                    break;
                case VisualTheme.DarkGray:
                case VisualTheme.Colorful:
                case VisualTheme.Black:
                case VisualTheme.White:
                    // Resolves Automatic from the host executable's internal file name, comparing
                    // without regard to case. The resolved value reaches the caller through the
                    // ref parameter.
                    if (scheme == ColorScheme.Automatic)
                    {
                        var main = Process.GetCurrentProcess().MainModule;
                        if (String.Compare(main.FileVersionInfo.InternalName, "excel", StringComparison.OrdinalIgnoreCase) == 0)
                            scheme = ColorScheme.DarkGreen;
                        else if (String.Compare(main.FileVersionInfo.InternalName, "gcb.exe", StringComparison.OrdinalIgnoreCase) == 0)
                            scheme = ColorScheme.DarkCyan;
                        else
                            scheme = ColorScheme.DodgerBlue;
                    }
                    path = System.IO.Path.Combine(GdmGlobals.BinFolder, "Codejock.Office2016.v19.1.0.dll");
                    // The scheme's integer value indexes this prefix table, so it must lie between
                    // 0 and 7. Value 0 gives an empty prefix, so White becomes
                    // "Office2016White.ini".
                    var ss = new[] { String.Empty, "PowerPoint", "Publisher", "Excel", "OneNote", "Access", "Outlook", "Word" }[(int)scheme];
                    // Colorful is the last branch of the chain and takes the ColorFul suffix.
                    stheme = theme == VisualTheme.White ? "Office2016" + ss + "White.ini" : theme == VisualTheme.DarkGray ? "Office2016" + ss + "DarkGray.ini" : theme == VisualTheme.Black ? "Office2016" + ss + "Black.ini" : "Office2016" + ss + "ColorFul.ini";
                    break;
                default:
                    return false;
            }
            // Checked before logging, so a missing file returns false quietly and SetVisualTheme
            // falls back to Standard.
            if (!System.IO.File.Exists(path))
                return false;
            Logger.Add("Initializing visual theme '" + stheme + "'...");
            // The same file and resource name are loaded into each control family so all themed
            // controls share one look.
            ResourceManager.MenuCtlSettings.ResourceImages.LoadFromFile(path, stheme);
            ResourceManager.PaneCtlSettings.ResourceImages.LoadFromFile(path, stheme);
            ResourceManager.ReportCtlSettings.ResourceImages.LoadFromFile(path, stheme);
            ResourceManager.PropertyCtlSettings.ResourceImages.LoadFromFile(path, stheme);
            ResourceManager.TaskCtlSettings.ResourceImages.LoadFromFile(path, stheme);
            ResourceManager.SuiteCtlSettings.ResourceImages.LoadFromFile(path, stheme);
            return true;
        }
        /// <summary>
        /// Only the Colorful and White themes accept a new scheme; any other theme returns false.
        /// Undefined values become Automatic, and Automatic becomes _DefaultColorScheme. An
        /// unchanged scheme returns true at once.
        /// </summary>
        public static bool SetColorScheme(ColorScheme scheme)
        {
            switch (_VisualTheme)
            {
                case VisualTheme.Colorful:
                case VisualTheme.White:
                    if (!Enum.IsDefined(typeof(ColorScheme), scheme))
                        scheme = ColorScheme.Automatic;
                    scheme = (scheme == ColorScheme.Automatic) ? _DefaultColorScheme : scheme;
                    if (_ColorScheme == scheme)
                        return true;
                    // Reapplies the theme only while the stored ColorScheme setting is 0 and
                    // SetVisualTheme reports a change; otherwise the method returns false.
                    if (GetValueAsInteger("ColorScheme", 0) == 0 && SetVisualTheme(_VisualTheme, scheme, false))
                    {
                        // Both change notifications are raised only after the theme has been
                        // reapplied.
                        RaiseOnChange(null, new SettingEventArgs("ColorScheme"));
                        RaiseOnChange(null, new SettingEventArgs("Settings.VisualThemes"));
                        return true;
                    }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Accepts either a ColorScheme name or a color name. A string that does not parse yields
        /// the -1 sentinel, and Color.FromName handles it instead.
        /// </summary>
        public static Color GetSchemeColor(String scheme)
        {
            var ss = Core.Enum<ColorScheme>.FromValue(scheme, true, (ColorScheme)(-1));
            return ss == (ColorScheme)(-1) ? Color.FromName(scheme) : GetSchemeColor(ss);
        }
        /// <summary>
        /// Returns Color.Empty for any value outside the _SchemeColors table, such as the -1
        /// sentinel.
        /// </summary>
        public static Color GetSchemeColor(ColorScheme scheme)
        {
            var int32 = (int)scheme;
            if (!(int32 > -1 && int32 < _SchemeColors.Length))
                return Color.Empty;
            return _SchemeColors[int32];
        }
        public static IEnumerable<KeyValuePair<ColorScheme, Color>> GetColorSchemes()
        {
            // Lists each defined scheme that has a color entry, leaving out value 0 and any value
            // past the end of _SchemeColors.
            return Enum.GetValues(typeof(ColorScheme)).Cast<ColorScheme>().Where(cs => (int)cs > 0 && (int)cs < _SchemeColors.Length).Select(cs => new KeyValuePair<ColorScheme, Color>(cs, _SchemeColors[(int)cs]));
        }
        public static void ApplyTheme(Control[] controls) { ApplyTheme(controls, null, ThemeControlKind.None); }
        public static void ApplyTheme(Control[] controls, ThemeControlKind skip) { ApplyTheme(controls, null, skip); }
        public static void ApplyTheme(Control[] controls, Control[] exclude) { ApplyTheme(controls, exclude, ThemeControlKind.None); }
        /// <summary>
        /// Does nothing for null or empty input. A null exclude becomes an empty array so Contains
        /// works. An excluded control is skipped along with its whole subtree, because the
        /// recursion happens inside the per-control overload.
        /// </summary>
        public static void ApplyTheme(Control[] controls, Control[] exclude, ThemeControlKind skip)
        {
            if (controls == null || controls.Length == 0)
                return;
            if (exclude == null)
                exclude = new Control[] { };
            foreach (var control in controls)
            {
                if (exclude.Contains(control))
                    continue;
                ApplyTheme(control, exclude, skip);
            }
        }
        public static void ApplyTheme(Control control) { ApplyTheme(control, null, ThemeControlKind.None); }
        public static void ApplyTheme(Control control, ThemeControlKind skip) { ApplyTheme(control, null, skip); }
        public static void ApplyTheme(Control control, params Control[] exclude) { ApplyTheme(control, exclude, ThemeControlKind.None); }
        /// <summary>
        /// Applies at most one type-specific styling: the first type check that matches and whose
        /// kind is not in skip. When a kind is skipped, the control can still match a later check
        /// for another type it also is.
        /// </summary>
        public static void ApplyTheme(Control control, Control[] exclude, ThemeControlKind skip)
        {
            if (control == null)
                return;
            if (exclude == null)
                exclude = new Control[] { };
            if (control is Label && !skip.HasFlag(ThemeControlKind.Label))
                ApplyTheme((Label)control);
            else if (control is ButtonBase && !skip.HasFlag(ThemeControlKind.Button))
                ApplyTheme((ButtonBase)control);
            else if (control is TextBoxBase && !skip.HasFlag(ThemeControlKind.TextBox))
                ApplyTheme((TextBoxBase)control);
            else if (control is ListControl && !skip.HasFlag(ThemeControlKind.List))
                ApplyTheme((ListControl)control);
            else if (control is UpDownBase && !skip.HasFlag(ThemeControlKind.Spinner))
                ApplyTheme((UpDownBase)control);
            else if (control is DateTimePicker && !skip.HasFlag(ThemeControlKind.Picker))
                ApplyTheme((DateTimePicker)control);
            else if (control is TabControl && !skip.HasFlag(ThemeControlKind.TabControl))
                ApplyTheme((TabControl)control);
            else if (control is GroupBox && !skip.HasFlag(ThemeControlKind.GroupBox))
                ApplyTheme((GroupBox)control);
            else if (control is TreeView && !skip.HasFlag(ThemeControlKind.TreeView))
                ApplyTheme((TreeView)control);
            else if (control is ListView && !skip.HasFlag(ThemeControlKind.ListView))
                ApplyTheme((ListView)control);
            else if (control is CaptionBar && !skip.HasFlag(ThemeControlKind.CaptionBar))
                ApplyTheme((CaptionBar)control);
            else if (control is DataGridView && !skip.HasFlag(ThemeControlKind.DataGridView))
                ApplyTheme((DataGridView)control);
            else if (control is ErrorListView && !skip.HasFlag(ThemeControlKind.ErrorListView))
                ApplyTheme((ErrorListView)control);
            else if (control is AxCommandBars && !skip.HasFlag(ThemeControlKind.CommandBars))
                ApplyTheme((AxCommandBars)control);
            else if (control is AxDockingPane && !skip.HasFlag(ThemeControlKind.DockingPanes))
                ApplyTheme((AxDockingPane)control);
            else if (control is AxReportControl && !skip.HasFlag(ThemeControlKind.ReportControl))
                ApplyTheme((AxReportControl)control);
            else if (control is AxPropertyGrid && !skip.HasFlag(ThemeControlKind.PropertyGrid))
                ApplyTheme((AxPropertyGrid)control);
            else if (control is AxTaskPanel && !skip.HasFlag(ThemeControlKind.TaskPanel))
                ApplyTheme((AxTaskPanel)control);
            else if (control is AxFlowGraph && !skip.HasFlag(ThemeControlKind.FlowGraph))
                ApplyTheme((AxFlowGraph)control);
            // Then runs the first registered extra action whose key type the control is an
            // instance of. Exceptions are logged with the control's type name and do not stop the
            // walk.
            if (HasActions)
                try
                {
                    // With no match, FirstOrDefault yields a default pair whose null Value makes
                    // ?. skip the call.
                    Actions.FirstOrDefault(kv => kv.Key.IsInstanceOfType(control)).Value?.Invoke(control);
                }
                catch (Exception ex)
                {
                    Logger.Add(ex, "SettingsManager_ApplyThemeAction(" + control.GetType().FullName + ")");
                }
            // Recurses into child controls, passing exclude and skip down so they hold at every
            // depth.
            if (control is ScrollableControl || control.Controls.Count > 0)
                ApplyTheme(control.Controls.Cast<Control>().ToArray(), exclude, skip);
        }
        /// <summary>
        /// Reads a setting's raw string from the import root. It tries the mapped key path, then
        /// the item's own path, looking for the current value name before the old one. If nothing
        /// is found it tries the item's old key path, unless that path equals, ignoring case, the
        /// one already opened. Returns true only when a value was found.
        /// </summary>
        private static bool GetOriginalValue(SettingItem item, out Object value, ref ImportState e)
        {
            value = null;
            string skey;
            var subKey = e.Root.OpenSubKey(skey = GetActualKey(item.GetKeyPath()), RegistryKeyPermissionCheck.ReadSubTree);
            // skey records which path was actually tried, for the duplicate check below.
            if (subKey == null) subKey = e.Root.OpenSubKey(skey = item.GetKeyPath(), RegistryKeyPermissionCheck.ReadSubTree);
            if (subKey != null)
            {
                if (subKey.ContainsValue(item.Key))
                    value = subKey.GetValueAsString(item.Key);
                else if (!String.IsNullOrEmpty(item.OldKey) && subKey.ContainsValue(item.OldKey))
                    value = subKey.GetValueAsString(item.OldKey);
                subKey.Close();
            }
            if (value != null) return true;
            var s = item.GetOldKeyPath();
            if (s == null) return false;
            // Avoids reading the same key twice when the old path equals the path just read.
            if (string.Compare(skey, s, StringComparison.OrdinalIgnoreCase) == 0) return false;            
            subKey = e.Root.OpenSubKey(s, RegistryKeyPermissionCheck.ReadSubTree);
            if (subKey == null) return false;
            // The preference is reversed here: in the old location the old value name is tried
            // before the current one.
            if (!String.IsNullOrEmpty(item.OldKey) && subKey.ContainsValue(item.OldKey))
                value = subKey.GetValueAsString(item.OldKey);
            else if (subKey.ContainsValue(item.Key))
                value = subKey.GetValueAsString(item.Key);
            subKey.Close();
            return value != null;
        }
        /// <summary>
        /// Carries the import option and the registry root that GetOriginalValue reads from.
        /// </summary>
        private sealed class ImportState
        {
            public ImportSettingOption Option;
            public RegistryKey Root;
        }
    }
}
