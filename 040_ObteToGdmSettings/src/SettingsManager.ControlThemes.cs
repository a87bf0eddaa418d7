/*
 * Copies stored display settings and global colour and font choices onto individual controls, with
 * one ApplyTheme overload per control type, and sets up the shared theme state in
 * InitializeVisualTheme. The overloads for the report, docking pane and command bar ActiveX
 * controls set many paint-manager and option properties from named keys read through
 * GetValueAsInteger and GetValueAsBoolean, with 0 or false passed as the default. Each of them
 * logs any exception through Logger.Add instead of rethrowing it. Most plain WinForms overloads
 * only change the font family to the message-box font when GlobalSettings.UseSystemFonts is set,
 * keeping each control's own size and style.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using Ixbetia.WinAGL;
using Ixbetia.WinAPI;
using Ixbetia.WinACL;
using ObteTo.Gdm;
using ObteTo.Gdm.Controls;
using XtremeReportControl;
using XtremeCommandBars;
using XtremeDockingPane;
using AxXtremeReportControl;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using ObteTo.Gdm.Settings;
using XTPTabColorStyle = XtremeSuiteControls.XTPTabColorStyle;
using XTPTabToolTipBehaviour = XtremeSuiteControls.XTPTabToolTipBehaviour;

namespace ObteTo.Gdm.Settings
{
	public static partial class SettingsManager
	{
		#region Public Methods

		/// <summary>
		/// Returns silently on null. Otherwise it casts stored integers straight to the column
		/// style and paint theme enums, sets fixed behaviour flags, and then sets colours. The
		/// colour block at the end is skipped when GlobalSettings.UseThemeColors is true. An
		/// exception stops the remaining assignments, so the control can be left partly themed.
		/// </summary>
		[CLSCompliant(false)]
		public static void ApplyTheme(AxReportControl control)
		{
			if (control == null)
				return;

			try
			{
				//The type of column row styling Office 2003/XP
				control.PaintManager.ColumnStyle = (XTPReportColumnStyle)GetValueAsInteger("ReportColumnStyle", 0);

				//The application's GUI theme
				control.VisualTheme = (XTPReportPaintTheme)GetValueAsInteger("ReportControlTheme", 0);

				control.RecordsTreeFilterMode = XTPReportFilterMode.Select;
				control.AllowColumnReorder = GetValueAsBoolean("ColumnReorder", false);
				control.SortedDragDrop = true;
				control.SkipGroupsFocus = true;
				control.FastDeselectMode = false;
				control.SelectionExcludeGroupRows = true;
				control.DesktopTrackerMode = true;
				control.EnableMarkup = true;

				//Show no items text
				control.PaintManager.NoItemsText = ResModule.LoadResString(120);

				//Customize group row display
				control.PaintManager.GroupRowTextBold = true;
				// One pixel scaled by the vertical DPI factor, then truncated to int.
				control.PaintManager.GroupGridLineHeight = (int)GdmGlobals.SetDpiY(1);

				//Misc settings
				control.PaintManager.ShadeSortColumn = GetValueAsBoolean("ReportControlShadeSortColumn", false);
				// Paint-manager colours are Win32 COLORREF values held as uint.
				// ColorTranslator.ToWin32 drops alpha and packs red into the low byte, so (0x1E,
				// 0x39, 0x5B) becomes 0x5B391E.
				control.PaintManager.PreviewTextColor = Convert.ToUInt32(ColorTranslator.ToWin32(GlobalSettings.PreviewForeColor));
				control.PaintManager.HeaderRowsDividerStyle = XTPReportFixedRowsDividerStyle.Double;
				control.PaintManager.FooterRowsDividerStyle = XTPReportFixedRowsDividerStyle.Double;
				control.PaintManager.TreeStructureStyle = XTPReportTreeStructureStyle.Solid;
				control.PaintManager.HorizontalGridStyle = XTPReportGridStyle.NoLines;
				control.PaintManager.VerticalGridStyle = XTPReportGridStyle.NoLines;
				control.PaintManager.DrawGridForEmptySpace = true;
				control.PaintManager.ThemedInplaceButtons = true;

				// An 8-point preview font scaled by the horizontal DPI factor.
				control.PaintManager.PreviewTextFont.Size = (decimal)GdmGlobals.SetDpiX(8);
				control.PaintManager.HideSelection = false;
				control.PaintManager.GrayIfDisable = true;
				control.PaintManager.AllowMergeCells = true;
				control.PaintManager.UseUpperCaseCaptions = false;
				control.PaintManager.UseColumnTextAlignment = true;
				control.PaintManager.UseEditTextAlignment = true;

				// The border follows the theme just assigned: Office2007 gets Material3D and any
				// other theme gets Simple3D. It is set before the UseThemeColors return, so it
				// applies either way.
				control.BorderStyle = control.VisualTheme == (XTPReportPaintTheme.Office2007) ? XTPReportBorderStyle.Material3D : XTPReportBorderStyle.Simple3D;

				//Maintain default colour scheme
				if (GlobalSettings.UseThemeColors)
					return;

				//Normal & selected item colours
				control.PaintManager.GroupForeColor = Convert.ToUInt32(ColorTranslator.ToWin32(Color.FromArgb(0x1E, 0x39, 0x5B)));
				// Selected rows use the lost-focus back colour, while highlighted rows use the
				// normal highlight back colour. Both use the same highlight fore colour.
				control.PaintManager.HighlightForeColor = Convert.ToUInt32(ColorTranslator.ToWin32(GlobalSettings.HighlightForeColor));
				control.PaintManager.HighlightBackColor = Convert.ToUInt32(ColorTranslator.ToWin32(GlobalSettings.HighlightBackColor));
				control.PaintManager.BoldTextHighlight = Convert.ToUInt32(ColorTranslator.ToWin32(GlobalSettings.HighlightForeColor));
				control.PaintManager.SelectedRowBackColor = Convert.ToUInt32(ColorTranslator.ToWin32(GlobalSettings.LostFocusSelectionBackColor));
				control.PaintManager.SelectedRowForeColor = Convert.ToUInt32(ColorTranslator.ToWin32(GlobalSettings.HighlightForeColor));

				//Misc colours
				control.PaintManager.GroupIndentColor = Convert.ToUInt32(ColorTranslator.ToWin32(SystemColors.Window));
				// Fixed greys for the dividers and grid lines, independent of GlobalSettings.
				control.PaintManager.HeaderRowsDividerColor = Convert.ToUInt32(ColorTranslator.ToWin32(Color.FromArgb(0xC0, 0xC0, 0xC0)));
				control.PaintManager.FooterRowsDividerColor = Convert.ToUInt32(ColorTranslator.ToWin32(Color.FromArgb(0xC0, 0xC0, 0xC0)));
				control.PaintManager.GridLineColor = Convert.ToUInt32(ColorTranslator.ToWin32(Color.FromArgb(0xE6, 0xE6, 0xE6)));
			}
			catch (Exception ex)
			{
				// The tag names the overload, so log entries can be told apart from the other
				// ApplyTheme variants.
				Logger.Add(ex, "SettingsManager_ApplyTheme(reportcontrol)");
			}
		}

		/// <summary>
		/// Themes a docking pane as an ordinary pane. Passing ThemeControlKind.None means the theme
		/// comes from the DockingPaneTheme key, not from the application theme.
		/// </summary>
		[CLSCompliant(false)]
		public static void ApplyTheme(AxDockingPane control)
		{
			ApplyTheme(control, ThemeControlKind.None);
		}

		/// <summary>
		/// For FiltersView, the pane theme is derived from the application's VisualTheme and the
		/// caption font is fixed. For any other kind, the theme is the stored DockingPaneTheme
		/// integer. The options that follow are applied in both cases.
		/// </summary>
		[CLSCompliant(false)]
		public static void ApplyTheme(AxDockingPane control, ThemeControlKind kind)
		{
			if (control == null)
				return;

			try
			{
				//Remember TabPanel single panel drawing
				bool drawSingleTabSetting = control.PaintManager.DrawSingleTab;

				//Filters window has a dynamic theme
				if (kind == ThemeControlKind.FiltersView)
				{
					// The switch reads the class's VisualTheme member, while the case labels name
					// the enum. Scenic, Blue, Silver and LightGray map to Ribbon. Colorful and
					// White map to Office2007. DarkGray and Black map to ExplorerIDE. Any other
					// value, including Undefined, falls to Office2003.
					switch (VisualTheme)
					{
						case VisualTheme.Scenic:
						case VisualTheme.Blue:
						case VisualTheme.Silver:
						case VisualTheme.LightGray:
							control.VisualTheme = XtremeDockingPane.VisualTheme.Ribbon;
							break;
						case VisualTheme.Colorful:
						case VisualTheme.White:
							control.VisualTheme = XtremeDockingPane.VisualTheme.Office2007;
							break;
						case VisualTheme.DarkGray:
						case VisualTheme.Black:
							control.VisualTheme = XtremeDockingPane.VisualTheme.ExplorerIDE;
							break;
						default:
							control.VisualTheme = XtremeDockingPane.VisualTheme.Office2003;
							break;
					}

					// These caption settings are only made for the filters view. The 8.25-point
					// Calibri size is not DPI-scaled.
					control.Options.LunaColors = false;
					control.PaintManager.CaptionFont.Name = "Calibri";
					control.PaintManager.CaptionFont.Size = Convert.ToDecimal(8.25);
					control.PaintManager.DrawCaptionIcon = true;
				}
				else
				{
					//Dock panel settings
					control.VisualTheme = (XtremeDockingPane.VisualTheme)GetValueAsInteger("DockingPaneTheme", 0);
				}

				//Docking effects
				control.Options.AlphaDockingContext = true;
				// Context stickers are always on; the tracker, sticky-frame, drag-contents and
				// maximize-button options come from stored flags.
				control.Options.ShowDockingContextStickers = true;
				control.Options.UseSplitterTracker = GetValueAsBoolean("DockingPaneSplitterTrackers", false);
				control.Options.StickyFloatingFrames = GetValueAsBoolean("DockingPaneStickyFrames", false);
				control.Options.ShowContentsWhileDragging = GetValueAsBoolean("DockingPaneDragContents", false);
				control.Options.ShowCaptionMaximizeButton = GetValueAsBoolean("DockingPaneControlButtons", false);
				// The stored integer is cast directly to the sticker style enum without range
				// checking.
				control.Options.StickerStyle = (DockingContextStickerStyle)GetValueAsInteger("DockingPaneStickerStyle", 0);
				// Keyboard navigation between panes is enabled in Local mode.
				control.EnableKeyboardNavigate(DockingPaneKeyboardNavigate.Local);

				//Caption theming
				control.Options.SyncActiveFloatingFrames = true;
				control.Options.ThemedFloatingFrames = true;
				control.PaintManager.CaptionFont.Bold = false;
				control.PaintManager.HighlightActiveCaption = GetValueAsBoolean("DockingPaneHighlightCaption", false);

				//Misc display settings
				control.PaintManager.SplitterStyle = (DockingPaneSplitterStyle)GetValueAsInteger("DockingPaneSplitterStyle", 0);
				// Puts back the DrawSingleTab value read before the theme was assigned, so the
				// caller's setting survives the theme change.
				control.PaintManager.DrawSingleTab = drawSingleTabSetting;
				// A fixed 3-pixel splitter, not DPI-scaled.
				control.PaintManager.SplitterSize = 3;

				//TabPanel display settings
				control.PanelPaintManager.HotTracking = control.TabPaintManager.HotTracking = GetValueAsBoolean("DockingPaneHotTracking", false);
				// Chained assignments give the panel and tab paint managers the same value from a
				// single settings read.
				control.PanelPaintManager.ShowIcons = control.TabPaintManager.ShowIcons = GetValueAsBoolean("DockingPanePanelIcons", false);
				control.PanelPaintManager.BoldSelected = control.TabPaintManager.BoldSelected = GetValueAsBoolean("DockingPaneTabBold", false);
			}
			catch (Exception ex)
			{
				Logger.Add(ex, "SettingsManager_ApplyTheme(dockingpanes)");
			}
		}

		/// <summary>
		/// Returns on null. It sets the menu theme and options from stored keys, then tooltips, the
		/// tab workspace if present, and the status bar. It finishes with RedrawLayout so all
		/// changes show together. Exceptions are logged.
		/// </summary>
		[CLSCompliant(false)]
		public static void ApplyTheme(AxCommandBars control)
		{
			if (control == null)
				return;

			try
			{
				//Remember getting a temporary modified variable right
				bool flatToolBar = control.PaintManager.FlatToolBar;

				//Command Bars settings
				control.VisualTheme = (XTPVisualTheme)GetValueAsInteger("MenuTheme", 0);

				control.Options.UpdatePeriod = 300;
				control.Options.IconsWithShadow = GetValueAsBoolean("MenuIconShadows", false);
				control.Options.AltDragCustomization = GetValueAsBoolean("MenuAltDragCustomization", false);
				control.Options.ShowContextMenuAccelerators = GetValueAsBoolean("MenuContextMenuAccelerators", false);
				control.Options.ShowKeyboardTips = true;
				control.Options.ToolBarScreenTips = true;
				control.Options.ToolBarAccelTips = true;

				//Disable shortcuts when a file is being dragged onto the control
				control.KeyBindings.AllowDoubleKeyShortcuts = true;
				control.KeyBindings.DisableOnCapture = true;

				//Miscellaneous settings
				control.PaintManager.ShowShadow = GetValueAsBoolean("MenuPopupShadows", false);
				// Restores the FlatToolBar value read before VisualTheme was reassigned.
				control.PaintManager.FlatToolBar = flatToolBar;

				//Setup ToolTips
				control.ToolTipContext.Style = (QuaroNix.XTPToolTipStyle)(((control.VisualTheme == XTPVisualTheme.Office2007) || (control.VisualTheme == XTPVisualTheme.Ribbon)) ? XTPToolTipStyle.Office2007 : ((control.VisualTheme == XTPVisualTheme.Office2013) ? XTPToolTipStyle.Office2013 : XTPToolTipStyle.Standard));
				// The tooltip style set above depends on the theme: Office2007 or Ribbon gives
				// Office2007, Office2013 gives Office2013, and any other theme gives Standard. The
				// style and icon values are cast to the QuaroNix enum types that ToolTipContext
				// expects.
				control.ToolTipContext.ShowTitleAndDescription(true, (QuaroNix.XTPToolTipIcon)XTPToolTipIcon.Info);
				control.ToolTipContext.SetMargin(0, 0, 0, 0);
				// Tooltip width is capped at 300 pixels scaled by the horizontal DPI factor.
				control.ToolTipContext.MaxTipWidth = (int)GdmGlobals.SetDpiX(300);

				//Redefine the look of tabbed panel
				if (control.TabWorkspace != null)
				{
					// Only set when a tab workspace exists. Without one, these settings are
					// skipped and the status bar is still configured.
					control.TabWorkspace.AutoTheme = true;
					control.TabWorkspace.ThemedBackColor = true;
					control.TabWorkspace.AllowReorder = GetValueAsBoolean("WorkspaceColumnReorder", false);
					control.TabWorkspace.AutoUpdateTabCaption = false;
					control.TabWorkspace.EnableMarkup = false;
					// Tabs show a close button on the active tab and navigation buttons.
					control.TabWorkspace.Flags = XTPWorkspaceButtons.CloseActive | XTPWorkspaceButtons.NavigateButtons;
					control.TabWorkspace.PaintManager.BoldSelected = GetValueAsBoolean("WorkspaceTabBold", false);
					control.TabWorkspace.PaintManager.HotTracking = GetValueAsBoolean("WorkspaceHotTracking", false);
					control.TabWorkspace.PaintManager.ShowIcons = GetValueAsBoolean("WorkspacePanelIcons", false);
					control.TabWorkspace.PaintManager.Color = (XTPTabColorStyle)GetValueAsInteger("WorkspaceTabColor", 0);
					control.TabWorkspace.PaintManager.ToolTipBehaviour = XTPTabToolTipBehaviour.xtpTabToolTipShrinkedOnly;
				}

				//Status Bar settings
				control.StatusBar.IdleText = string.Empty; //We'll use statustext for this
				// The status bar is hidden unless the MenuStatusBar flag is true.
				control.StatusBar.Visible = GetValueAsBoolean("MenuStatusBar", false);
				// Copies the tooltip style chosen above, so this line must come after that
				// assignment.
				control.StatusBar.ToolTipContext.Style = control.ToolTipContext.Style;

				//Rectify any changes we made to captions of controls defined in xtremecommandbars
				control.SetAllCaps(false);
				// Both the bars and the status bar get SetAllCaps(false), since the status bar is
				// handled separately.
				control.StatusBar.SetAllCaps(false);

				//Apply layout as we play with colors & styles
				control.RedrawLayout();
			}
			catch (Exception ex)
			{
				// Logged under its own tag. RedrawLayout is skipped if an earlier line threw.
				Logger.Add(ex, "SettingsManager_ApplyTheme(commandbars)");
			}
		}

		/// <summary>
		/// Uses the message-box font and window colours. Grid lines use a much lighter tint of
		/// GrayText, and selected cells use the global highlight colours.
		/// </summary>
		public static void ApplyTheme(DataGridView control)
		{
			if (control == null)
				return;

			try
			{
				control.Font = SystemFonts.MessageBoxFont;

				control.BackgroundColor = SystemColors.Window;
				control.GridColor = ControlPaint.LightLight(SystemColors.GrayText);
				control.DefaultCellStyle.BackColor = SystemColors.Window;

				control.DefaultCellStyle.SelectionBackColor = GlobalSettings.HighlightBackColor;
				control.DefaultCellStyle.SelectionForeColor = GlobalSettings.HighlightForeColor;
			}
			catch (Exception ex)
			{
				Logger.Add(ex, "SettingsManager_ApplyTheme(datagridview)");
			}
		}

		/// <summary>
		/// Only the selection colours are set. Unlike the other overloads, exceptions are swallowed
		/// without logging.
		/// </summary>
		public static void ApplyTheme(ErrorListView control)
		{
			if (control == null)
				return;

			try
			{
				control.DefaultCellStyle.SelectionBackColor = GlobalSettings.HighlightBackColor;
				control.DefaultCellStyle.SelectionForeColor = GlobalSettings.HighlightForeColor;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Property changes are bracketed by BeginUpdate and EndUpdate. Hot tracking and selection
		/// hiding come from stored flags, while indent and row height are DPI-scaled.
		/// </summary>
		public static void ApplyTheme(TreeView control)
		{
			if (control == null)
				return;

			try
			{
				control.BeginUpdate();

				control.Font = SystemFonts.MessageBoxFont;
				control.HotTracking = GetValueAsBoolean("HotTracking", false);
				control.HideSelection = GetValueAsBoolean("HideSelection", false);
				// An indent of 18 pixels and an item height of 22 pixels, scaled horizontally and
				// vertically respectively.
				control.Indent = (int)GdmGlobals.SetDpiX(18);
				control.ItemHeight = (int)GdmGlobals.SetDpiY(22);

				control.ShowLines = false; //Gets hidden by expanding arrows
				control.FullRowSelect = true;
				// The inverse of the stored SingleSelection value is passed as the MultiSelect
				// extended-style flag.
				WinGlobals.SetExtendedStyle(control.Handle, TreeViewStyle.MultiSelect, !GetValueAsBoolean("SingleSelection", false));
				// These extended styles are set through the window handle, and reading Handle
				// creates the native window if it does not exist yet.
				WinGlobals.SetExtendedStyle(control.Handle, TreeViewStyle.GridLines, true);
				WinGlobals.SetExtendedStyle(control.Handle, TreeViewStyle.DoubleBuffer, true);
				// The "Explorer" theme name asks uxtheme for the Explorer-style tree drawing.
				WinDeclarations.SetWindowTheme(control.Handle, "Explorer");

				control.EndUpdate();
			}
			catch (Exception ex)
			{
				Logger.Add(ex, "SettingsManager_ApplyTheme(treeview)");
			}
		}

		/// <summary>
		/// The list view gets the message-box font, options from stored flags, full-row selection
		/// and double buffering, all set between BeginUpdate and EndUpdate.
		/// </summary>
		public static void ApplyTheme(ListView control)
		{
			if (control == null)
				return;

			try
			{
				control.BeginUpdate();

				control.Font = SystemFonts.MessageBoxFont;
				control.GridLines = GetValueAsBoolean("GridLines", false);
				control.AllowColumnReorder = GetValueAsBoolean("ColumnReorder", false);
				control.LabelWrap = GetValueAsBoolean("LabelWrap", false);
				control.HotTracking = GetValueAsBoolean("HotTracking", false);
				control.HoverSelection = GetValueAsBoolean("HoverSelection", false);
				control.HideSelection = GetValueAsBoolean("HideSelection", false);
				control.FullRowSelect = true;
				// This overload passes the control itself, not its handle, to SetExtendedStyle.
				WinGlobals.SetExtendedStyle(control, ListViewStyle.DoubleBuffer, true);

				control.EndUpdate();
			}
			catch (Exception ex)
			{
				Logger.Add(ex, "SettingsManager_ApplyTheme(listview)");
			}
		}

		/// <summary>
		/// Has no null check. It does nothing unless UseSystemFonts is set, and it saves each
		/// page's font before changing the control font.
		/// </summary>
		public static void ApplyTheme(TabControl control)
		{
			if (!GlobalSettings.UseSystemFonts)
				return;

			//Must remember the TabPage fonts for it to get displayed correctly
			System.Collections.Generic.Dictionary<TabPage, Font> dict = new System.Collections.Generic.Dictionary<TabPage, Font>(control.TabPages.Count);

			// The dictionary is sized to the page count and keyed by page, so each page appears
			// once.
			foreach (TabPage page in control.TabPages)
				dict.Add(page, page.Font);

			// Only the family changes. For example, a 9-point bold font becomes a 9-point bold
			// font in the message-box family.
			control.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, control.Font.Size, control.Font.Style);

			// Reassigns each page the font it had before the change.
			foreach (System.Collections.Generic.KeyValuePair<TabPage, Font> keyValuePair in dict)
				keyValuePair.Key.Font = keyValuePair.Value;
		}

		/// <summary>
		/// Same family swap as the other font-only overloads, with no null check.
		/// </summary>
		public static void ApplyTheme(GroupBox control)
		{
			if (!GlobalSettings.UseSystemFonts)
				return;

			control.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, control.Font.Size, control.Font.Style);
		}

		public static void ApplyTheme(DateTimePicker control)
		{
			if (!GlobalSettings.UseSystemFonts)
				return;

			control.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, control.Font.Size, control.Font.Style);
		}

		/// <summary>
		/// The new font goes to the inner edit control returned by GetEditControl, using the outer
		/// control's size and style.
		/// </summary>
		public static void ApplyTheme(UpDownBase control)
		{
			if (!GlobalSettings.UseSystemFonts)
				return;

			control.GetEditControl().Font = new Font(SystemFonts.MessageBoxFont.FontFamily, control.Font.Size, control.Font.Style);
		}

		/// <summary>
		/// The font swap depends on UseSystemFonts. For combo boxes only, autocompletion is filled
		/// in where it is None, and existing non-None choices are left alone.
		/// </summary>
		public static void ApplyTheme(ListControl control)
		{
			if (GlobalSettings.UseSystemFonts)
				control.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, control.Font.Size, control.Font.Style);

			if (!(control is ComboBox))
				return;

			ComboBox cmbBox = (ComboBox)control;

			if (cmbBox.AutoCompleteSource == AutoCompleteSource.None)
				cmbBox.AutoCompleteSource = AutoCompleteSource.ListItems;

			if (cmbBox.AutoCompleteMode == AutoCompleteMode.None)
				cmbBox.AutoCompleteMode = GlobalSettings.AutoCompleteMode;
		}

		/// <summary>
		/// Multiline boxes get the NewLineReject flag. Single-line TextBox instances get the global
		/// autocomplete mode only when theirs is None. Any other single-line TextBoxBase gets
		/// nothing beyond the font.
		/// </summary>
		public static void ApplyTheme(TextBoxBase control)
		{
			if (GlobalSettings.UseSystemFonts)
				control.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, control.Font.Size, control.Font.Style);

			if (control.Multiline)
			{
				//Eliminate new line if user accidently hits return
				WinGlobals.SetExtendedFlags(control.Handle, TextBoxStyle.NewLineReject, null, null);
			}
			else if (control is TextBox)
			{
				TextBox txtBox = (TextBox)control;

				//Remember user settings
				if (txtBox.AutoCompleteMode == AutoCompleteMode.None)
					txtBox.AutoCompleteMode = GlobalSettings.AutoCompleteMode;
			}
		}
		
		/// <summary>
		/// Unlike the other overloads, this Font constructor takes the message-box font's size as
		/// well as its family, keeping only the control's style.
		/// </summary>
		public static void ApplyTheme(ButtonBase control)
		{
			if (GlobalSettings.UseSystemFonts)
				control.Font = new Font(SystemFonts.MessageBoxFont, control.Font.Style);
		}

		/// <summary>
		/// Labels get only the family swap, keeping their own size and style.
		/// </summary>
		public static void ApplyTheme(Label control)
		{
			if (!GlobalSettings.UseSystemFonts)
				return;

			control.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, control.Font.Size, control.Font.Style);
		}

		/// <summary>
		/// Stored theme and scheme values override the arguments, which are used only when the
		/// stored value is Undefined. It returns false without touching the flags if SetVisualTheme
		/// fails.
		/// </summary>
		internal static bool InitializeVisualTheme(VisualTheme theme, ColorScheme scheme)
		{
			VisualTheme iVisualTheme = (VisualTheme)GetValueAsInteger("VisualTheme", 0);
			ColorScheme iColorScheme = (ColorScheme)GetValueAsInteger("ColorScheme", 0);

			//Init visual style & color scheme, and create chart settings file
			if (!SetVisualTheme(iVisualTheme == VisualTheme.Undefined ? theme : iVisualTheme, iColorScheme == ColorScheme.Undefined ? scheme : iColorScheme, false))
				return false;

			//Remember settings
			_RibbonUI = (int)_VisualTheme >= 2;
			// Each flag passes its field's current value as the default, so a missing key keeps
			// the value already held.
			_UseThemeColors = GetValueAsBoolean("ThemeColors", _UseThemeColors);
			_UseThemeStyles = GetValueAsBoolean("ThemeStyles", _UseThemeStyles);
			_UseSystemFonts = GetValueAsBoolean("SystemFonts", _UseSystemFonts);
			
			return true;
		}

		#endregion
	}
}
