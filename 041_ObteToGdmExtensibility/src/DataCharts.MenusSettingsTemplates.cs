/*
 * Builds Xtreme command bar menu entries for chart themes, palettes and grid docking, and opens a
 * modal settings dialog either for the chart part under a screen point or for any object. It also
 * saves and restores chart and series settings as named templates. Settings travel as NodeItems
 * trees: GetProperties walks an object's properties through EnumProperties, stores each simple
 * value in an integer, double, boolean or string slot and recurses into nested objects, and
 * SetProperties walks the same way to write values back by name. Templates are either built-in
 * entries in the Templates dictionary, keyed by type and then name, or JSON files in a Store
 * directory named after the object's runtime type name, so saving and reading a template must use
 * the same runtime type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.UI;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Ixbetia.WinACL;
using XtremeCommandBars;
using Bar = Steema.TeeChart.Styles.Bar;
using Legend = Steema.TeeChart.Legend;
using Pen = Steema.TeeChart.Drawing.ChartPen;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Provides common information for derived data chart classes.
	/// </summary>
	/// <remarks>
	/// All chart type templates is stored in %APPDATA%\DataVeldeLia\Store\DataCharts.
	/// </remarks>
	public abstract partial class DataCharts
	{
		#region ChartTheme

		/// <summary>
		/// Appends one button per chart theme to the given menu control, nine in all, and checks
		/// the one equal to the chart's current ChartTheme. At most one entry is checked, and none
		/// is if the current theme is not among these nine. Every entry shares the same icon and is
		/// told apart by its command id.
		/// </summary>
		[CLSCompliant(false)]
		public static void AddChartThemes(CommandBarControl control, IDataChart type)
		{
			var theme = type.ChartTheme;
			var subitem = control.AddEx(XTPControlType.xtpControlButton, CHART_THEME_CMDID, "Default");
			subitem.IconId = 1461;
			subitem.Checked = theme == ChartTheme.Default;

			subitem = control.AddEx(XTPControlType.xtpControlButton, -82189, "Andros");
			subitem.IconId = 1461;
			subitem.Checked = theme == ChartTheme.Andros;
			// The caption does not match the enum name: "Black" is tested against
			// ChartTheme.BlackIsBack.
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82199, "Black");
			subitem.IconId = 1461;
			subitem.Checked = theme == ChartTheme.BlackIsBack;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82198, "Blue Sky");
			subitem.IconId = 1461;
			subitem.Checked = theme == ChartTheme.BlueSky;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82200, "Business");
			subitem.IconId = 1461;
			subitem.Checked = theme == ChartTheme.Business;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82188, "Flat");
			subitem.IconId = 1461;
			subitem.Checked = theme == ChartTheme.Flat;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82190, "Lookout");
			subitem.IconId = 1461;
			subitem.Checked = theme == ChartTheme.Lookout;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82191, "Random");
			subitem.IconId = 1461;
			subitem.Checked = theme == ChartTheme.Random;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82192, "Web");
			subitem.IconId = 1461;
			subitem.Checked = theme == ChartTheme.Web;
		}

		/// <summary>
		/// Uses the same pattern as AddChartThemes for palettes: sixteen buttons share one icon,
		/// and the one matching type.ChartPalette is checked.
		/// </summary>
		[CLSCompliant(false)]
		public static void AddChartPalettes(CommandBarControl control, IDataChart type)
		{
			var palette = type.ChartPalette;
			var subitem = control.AddEx(XTPControlType.xtpControlButton, -82238, "Default");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Default;

			subitem = control.AddEx(XTPControlType.xtpControlButton, -82229, "Activity");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Activity;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82232, "Android");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Android;
			// Captions do not always match enum names: "Black" tests ChartPalette.OnBlack here,
			// and "Windows" further down tests ChartPalette.WinXP.
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82235, "Black");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.OnBlack;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82239, "Grayscale");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Grayscale;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82233, "iOS");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.iOS;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82231, "Lookout");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Lookout;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82234, "Metro");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Metro;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82244, "Modern");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Modern;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82250, "Office");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Office;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82248, "Pastels");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Pastels;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82243, "Rainbow");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Rainbow;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82230, "Seawash");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Seawash;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82249, "Victorian");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Victorian;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82245, "Web");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.Web;
			subitem = control.AddEx(XTPControlType.xtpControlButton, -82242, "Windows");
			subitem.IconId = 1462;
			subitem.Checked = palette == ChartPalette.WinXP;
		}

		#endregion

		#region GridPlacement

		/// <summary>
		/// Adds the four docking choices for the data grid and checks the one equal to
		/// type.GridPlacement. Each choice is enabled only when ViewMode is DataChartViewMode.Both.
		/// In any other view mode the entries still show the checked placement but cannot be
		/// picked.
		/// </summary>
		[CLSCompliant(false)]
		public static void AddGridPlacements(CommandBarControl control, IDataChart type)
		{
			var subitem = control.AddEx(XTPControlType.xtpControlButton, CmdIds.DockLeft, "Dock &Left");
			subitem.Checked = type.GridPlacement == DataGridPlacement.Left;
			subitem.Enabled = type.ViewMode == DataChartViewMode.Both;

			subitem = control.AddEx(XTPControlType.xtpControlButton, CmdIds.DockRight, "Dock &Right");
			subitem.Checked = type.GridPlacement == DataGridPlacement.Right;
			subitem.Enabled = type.ViewMode == DataChartViewMode.Both;

			// BeginGroup starts a new group at Top, separating the left/right pair from the
			// top/bottom pair.
			subitem = control.AddEx(XTPControlType.xtpControlButton, CmdIds.DockTop, "Dock &Top", CommandBarControlOption.BeginGroup | CommandBarControlOption.Visible | CommandBarControlOption.Enabled);
			subitem.Checked = type.GridPlacement == DataGridPlacement.Top;
			subitem.Enabled = type.ViewMode == DataChartViewMode.Both;

			subitem = control.AddEx(XTPControlType.xtpControlButton, CmdIds.DockBottom, "Dock &Bottom");
			subitem.Checked = type.GridPlacement == DataGridPlacement.Bottom;
			subitem.Enabled = type.ViewMode == DataChartViewMode.Both;
		}

		/// <summary>
		/// Adds the same four docking entries with the same command ids and grouping, but sets no
		/// checked or enabled state on them.
		/// </summary>
		[CLSCompliant(false)]
		public static void AddGridPlacements(CommandBarControl control)
		{
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.DockLeft, "Dock &Left");
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.DockRight, "Dock &Right");
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.DockTop, "Dock &Top", CommandBarControlOption.BeginGroup | CommandBarControlOption.Visible | CommandBarControlOption.Enabled);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.DockBottom, "Dock &Bottom");
		}

		#endregion

		#region ShowSettings

		//
		// Summary:
		//     Creates win32 property settings based from given chart control based from point.
		//
		// Parameters:
		//   control:
		//     A valid chart control.
		//
		//   location:
		//     Specifies screen location. If point is .Empty, will create property setting based
		//     on event sender.
		//
		public static DialogResult ShowSettings(TChart control, Point location)
		{
			return ShowSettings(control, location, null, null);
		}

		//
		// Summary:
		//     Creates win32 property settings based from given chart control based from point.
		//
		// Parameters:
		//   control:
		//     A valid chart control.
		//
		//   location:
		//     Specifies screen location. If point is .Empty, will create property setting based
		//     on event sender.
		//
		//   callback:
		//     Specifies callback event.
		//
		public static DialogResult ShowSettings(TChart control, Point location, DialogActionEventHandler callback)
		{
			return ShowSettings(control, location, callback, null);
		}

		//
		// Summary:
		//     Creates win32 property settings based from given chart control based from point.
		//
		// Parameters:
		//   control:
		//     A valid chart control.
		//
		//   location:
		//     Specifies screen location. If point is .Empty, will create property setting based
		//     on event sender.
		//
		//   owner:
		//     Specifies active form.
		//
		public static DialogResult ShowSettings(TChart control, Point location, IWin32Window owner)
		{
			return ShowSettings(control, location, null, owner);
		}

		//
		// Summary:
		//     Creates win32 property settings based from given chart control based from point.
		//
		// Parameters:
		//   control:
		//     A valid chart control.
		//
		//   location:
		//     Specifies screen location. If point is .Empty, will create property setting based
		//     on event sender.
		//
		//   callback:
		//     Specifies callback event.
		//
		//   owner:
		//     Specifies active form.
		//
		public static DialogResult ShowSettings(TChart control, Point location, DialogActionEventHandler callback, IWin32Window owner)
		{
			// An empty point stands for no clicked part, so the dialog opens with no selected
			// object.
			if (location.Equals(Point.Empty))
			{
				return ShowSettings(control, null, callback, owner);
			}

			// The wait cursor is shown before the hit test, and the private overload shows it
			// again before it creates the dialog.
			WaitCursor.Show();

			// Title and legend parts are tested first because they carry no series. Only after
			// they are excluded does a null ASeries send the selection to hitTest.AAxis, whatever
			// its value.
			var hitTest = control.HitTest(location);
			var part = hitTest.Part;
			if (part == ChartClickedPartStyle.Legend)
			{
				return ShowSettings(control, control.Legend, callback, owner);
			}

			if (part == ChartClickedPartStyle.Header)
			{
				return ShowSettings(control, control.Header, callback, owner);
			}

			if (part == ChartClickedPartStyle.SubHeader)
			{
				return ShowSettings(control, control.SubHeader, callback, owner);
			}

			if (part == ChartClickedPartStyle.Footer)
			{
				return ShowSettings(control, control.Footer, callback, owner);
			}

			if (part == ChartClickedPartStyle.SubFooter)
			{
				return ShowSettings(control, control.SubFooter, callback, owner);
			}

			if (hitTest.ASeries == null)
			{
				return ShowSettings(control, hitTest.AAxis, callback, owner);
			}

			switch (part)
			{
				case ChartClickedPartStyle.SeriesMarks:
					return ShowSettings(control, hitTest.ASeries.Marks, callback, owner);
				case ChartClickedPartStyle.SeriesPointer:
					// Not every series type has a Pointer property, so it is looked up by
					// reflection on the runtime type. When it is absent, the break falls through
					// to selecting the series itself. Marks needs no such lookup because it is
					// read through the static Series type.
					var prop = hitTest.ASeries.GetType().GetProperty("Pointer");
					if (prop != null)
					{
						return ShowSettings(control, prop.GetValue(hitTest.ASeries), callback, owner);
					}
					break;
			}

			// Any other part hit on a series selects the whole series.
			return ShowSettings(control, hitTest.ASeries, callback, owner);
		}

		//
		// Summary:
		//     Creates win32 property settings for the given object.
		//
		// Parameters:
		//   control:
		//     A valid chart control.
		//
		//   owner:
		//     Specifies active form.
		//
		public static DialogResult ShowSettings(object control, IWin32Window owner = null)
		{
			// Passes a null chart, so the dialog gets only the object to edit and has no TChart
			// for context.
			return ShowSettings(null, control, null, owner);
		}

		//
		// Summary:
		//     Creates win32 property settings for the given object.
		//
		// Parameters:
		//   control:
		//     A valid chart control.
		//
		//   callback:
		//     Specifies callback event.
		//
		//   owner:
		//     Specifies active form.
		//
		public static DialogResult ShowSettings(object control, DialogActionEventHandler callback, IWin32Window owner = null)
		{
			// Same as the overload above, but also hands callback to the dialog.
			return ShowSettings(null, control, callback, owner);
		}

		/// <summary>
		/// Every ShowSettings overload ends here. When no owner is given, it falls back to
		/// Form.ActiveForm. It shows frmSettings modally with the chart, the selection and the
		/// callback, and returns the dialog's result. The using block disposes the form once
		/// ShowDialog returns.
		/// </summary>
		private static DialogResult ShowSettings(TChart control, object selected, DialogActionEventHandler callback, IWin32Window owner = null)
		{
			WaitCursor.Show();

			if (owner == null)
			{
				owner = Form.ActiveForm;
			}

			using (var frm = new frmSettings(control, selected, callback))
			{
				return frm.ShowDialog(owner);
			}
		}

		#endregion

		#region GetSettings

		/// <summary>
		/// Returns an empty NodeItems rather than null when the argument is null, so callers can
		/// enumerate the result without a check. The series overload below works the same way.
		/// </summary>
		public static NodeItems GetSettings(TChart chart)
		{
			var items = new NodeItems();
			if (chart != null)
			{
				GetProperties(chart, items);
			}
			return items;
		}
		public static NodeItems GetSettings(Series series)
		{
			var items = new NodeItems();
			if (series != null)
			{
				GetProperties(series, items);
			}
			return items;
		}

		/// <summary>
		/// Does nothing when either argument is null. Properties whose names are missing from
		/// settings keep their current values, as SetProperties skips them.
		/// </summary>
		public static void SetSettings(TChart chart, NodeItems settings)
		{
			if (chart != null && settings != null)
			{
				SetProperties(chart, settings);
			}
		}
		public static void SetSettings(Series series, NodeItems settings)
		{
			if (series != null && settings != null)
			{
				SetProperties(series, settings);
			}
		}

		#endregion

		#region Templates

		/// <summary>
		/// Looks up the template by obj's runtime type, so a template saved from one series type is
		/// not found for another. Returns false with no message when no template has that name. If
		/// reading or applying fails, it shows an error dialog with the exception, and properties
		/// already set before the failure keep their new values.
		/// </summary>
		internal static bool ApplyTemplate(object obj, string name)
		{
			try
			{
				var store = GetTemplate(obj.GetType(), name);
				if (store != null)
				{
					SetProperties(obj, store.Nodes);
					return true;
				}
			}
			catch (Exception ex)
			{
				TaskDialog.Show("Save Template", ResModule.LoadResString(105, name), ex, TaskDialogIcon.Error, TaskDialogButton.Ok);
			}
			return false;
		}
		/// <summary>
		/// Reads every enumerated property into a StoreData and writes it as JSON text under the
		/// template name. The file goes into the store directory named after obj's runtime type
		/// name, the same directory GetTemplate reads. Failures while reading properties or writing
		/// the file are shown in a dialog and return false.
		/// </summary>
		internal static bool SaveTemplate(object obj, string name)
		{
			try
			{
				var data = new StoreData(name, String.Empty);
				GetProperties(obj, data.Nodes);
				Store.GetDirectory(obj.GetType().Name).WriteText(name, data.ConvertToJson());
				return true;
			}
			catch (Exception ex)
			{
				TaskDialog.Show("Save Template", ResModule.LoadResString(101, name), ex, TaskDialogIcon.Error, TaskDialogButton.Ok);
			}
			return false;
		}
		/// <summary>
		/// Removes a file only from the type's store directory; built-in entries in Templates are
		/// not touched by this call.
		/// </summary>
		internal static bool DeleteTemplate(Type type, string name)
		{
			try
			{
				Store.GetDirectory(type.Name).DeleteFile(name);
				return true;
			}
			catch (Exception ex)
			{
				TaskDialog.Show("Delete Template", ResModule.LoadResString(102, name), ex, TaskDialogIcon.Error, TaskDialogButton.Ok);
			}
			return false;
		}

		/// <summary>
		/// Built-in templates come first: when the name is in Templates[type], a StoreData marked
		/// IsSystem wraps those nodes and no file is read. Otherwise the file is read and parsed
		/// only if the name appears in GetTemplateNames. An unknown name returns null, which
		/// ApplyTemplate treats as no template.
		/// </summary>
		internal static StoreData GetTemplate(Type type, string name)
		{
			if (IsSystemTemplate(type, name))
			{
				return new StoreData(name, String.Empty) { IsSystem = true, Nodes = Templates[type][name] };
			}
			return GetTemplateNames(type).IndexOf(name) > -1 ? Store.GetDirectory(type.Name).ReadText(name).ConvertFromJson<StoreData>() : null;
		}

		/// <summary>
		/// Returns true when no built-in or stored name equals name ignoring case, so "Blue" counts
		/// as taken if "blue" is stored. When there are no names at all, All returns true.
		/// </summary>
		internal static bool IsNewTemplate(Type type, string name)
		{
			return GetTemplateNames(type).All(fn => String.Compare(fn, name, StringComparison.OrdinalIgnoreCase) != 0);
		}

		/// <summary>
		/// ContainsKey(type) is checked first so that an unknown type returns false instead of
		/// throwing from the indexer. The name test uses whatever comparer the inner dictionary was
		/// built with.
		/// </summary>
		internal static bool IsSystemTemplate(Type type, string name)
		{
			return Templates.ContainsKey(type) && Templates[type].ContainsKey(name);
		}

		//
		// Summary:
		//     Returns array of available chart templates in %APPDATA%\DataVeldeLia\Store\DataCharts directory
		//     based from given type.
		//
		// Parameters:
		//   type:
		//     Specifies directory to return template names.
		//
		public static string[] GetTemplateNames(Type type)
		{
			// Built-in names are added first, then the file names from the store directory for
			// type.Name. The combined list is then sorted with the default string comparer, so
			// names from the two sources are interleaved.
			var names = new List<string>();

			if (Templates.ContainsKey(type))
			{
				names.AddRange(Templates[type].Keys);
			}

			names.AddRange(Store.GetDirectory(type.Name).GetFileNames());
			names.Sort();

			return names.ToArray();
		}

		/// <summary>
		/// Shows the template dialog modally, with the same owner fallback as ShowSettings. The
		/// callback is passed to frmTemplate, and the form is disposed after it closes.
		/// </summary>
		internal static DialogResult ShowSaveTemplate(DialogActionEventHandler callback, IWin32Window owner = null)
		{
			WaitCursor.Show();

			if (owner == null)
			{
				owner = Form.ActiveForm;
			}

			using (var frm = new frmTemplate(callback))
			{
				return frm.ShowDialog(owner);
			}
		}

		#endregion

		#region GetProperties

		/// <summary>
		/// Builds one NodeItems per level of the series' class chain, from the runtime type up to
		/// Series itself. The loop stops once BaseType leaves the Series hierarchy. Each level
		/// holds only the properties declared on that type, because the type filter in
		/// GetProperties skips the rest. For a class C deriving from B deriving from Series, the
		/// keys are C, B and Series.
		/// </summary>
		internal static Dictionary<Type, NodeItems> GetSeriesProperties(Series obj, ChartSettingOption options = ChartSettingOption.None)
		{
			var dic = new Dictionary<Type, NodeItems>();

			for (var type = obj.GetType(); typeof(Series).IsAssignableFrom(type); type = type.BaseType)
			{
				var list = new NodeItems();
				GetProperties(type, obj, list, options);
				dic.Add(type, list);
			}
			return dic;
		}

		internal static void GetProperties(object obj, NodeItems settings, ChartSettingOption options = ChartSettingOption.None)
		{
			GetProperties(null, obj, settings, options);
		}
		/// <summary>
		/// When type is set, only properties whose DeclaringType equals it are kept at the top
		/// level. EnumProperties supplies each property along with a level flag. A flagged property
		/// becomes a NodeItem whose children come from recursing into its current value through the
		/// overload without a type, so the filter does not reach nested objects.
		/// </summary>
		internal static void GetProperties(Type type, object obj, NodeItems settings, ChartSettingOption options = ChartSettingOption.None)
		{
			EnumProperties(obj.GetType(), (info, node, level) =>
			{
				if (type != null && info.DeclaringType != type)
				{
					return;
				}

				if (level)
				{
					var item = new NodeItem(info.Name);
					GetProperties(info.GetValue(obj), item.ChildItems, options);
					settings.Add(item);
				}
				else
				{
					NodeItem item = new NodeItem(info.Name);
					GetPropertyValue(info, obj, item);
					settings.Add(item);
				}
			}, options);
		}
		/// <summary>
		/// Picks a typed slot on the NodeItem by the property's declared type. Colors, shorts, ints
		/// and enums go in the integer slot, floats and doubles in the double slot, and bools in
		/// the boolean slot. Anything else is stored as its ToString text, or null.
		/// SetPropertyValue reads the same slots for the same types, so the two must stay in step.
		/// </summary>
		internal static void GetPropertyValue(PropertyInfo info, object obj, NodeItem setting)
		{
			if (info.PropertyType == typeof(Color))
			{
				// ColorTranslator.ToWin32 packs red, green and blue into one int as red | green <<
				// 8 | blue << 16 and drops alpha. For example, Color.Red becomes 255 and pure blue
				// becomes 16711680.
				setting.ValueAsInteger = ColorTranslator.ToWin32(GetPropertyValue<Color>(info, obj));
			}
			else if (info.PropertyType == typeof(bool))
			{
				setting.ValueAsBoolean = GetPropertyValue<bool>(info, obj);
			}
			else if (info.PropertyType == typeof(short))
			{
				setting.ValueAsInteger = GetPropertyValue<short>(info, obj);
			}
			else if (info.PropertyType == typeof(int))
			{
				setting.ValueAsInteger = GetPropertyValue<int>(info, obj);
			}
			else if (info.PropertyType == typeof(float))
			{
				setting.ValueAsDouble = GetPropertyValue<float>(info, obj);
			}
			else if (info.PropertyType == typeof(double))
			{
				setting.ValueAsDouble = GetPropertyValue<double>(info, obj);
			}
			else if (info.PropertyType.IsEnum)
			{
				// The value is read as object so that any enum type works. If the read yields
				// null, Convert.ToInt32 gives 0.
				setting.ValueAsInteger = Convert.ToInt32(GetPropertyValue<object>(info, obj));
			}
			else
			{
				setting.Value = GetPropertyValue<object>(info, obj)?.ToString();
			}
		}

		internal static T GetPropertyValue<T>(PropertyInfo info, object obj, T @default = default(T))
		{
			if (info == null || obj == null)
			{
				return @default;
			}

			try
			{

				var value = info.GetValue(obj, null);
				if (value is T)
				{
					return (T)value;
				}
			}
			catch (Exception ex)
			{
				Logger.Add(ex, "DataCharts_GetPropertyValue<T>");
			}
			return @default;
		}

		#endregion

		#region SetProperties/SetPropertyValue

		/// <summary>
		/// Walks the same class chain as GetSeriesProperties, from the runtime type upward, and
		/// applies only the levels the dictionary holds. A dictionary taken from another series
		/// type therefore applies just the base levels the two types share.
		/// </summary>
		internal static void SetSeriesProperties(Series obj, Dictionary<Type, NodeItems> list, ChartSettingOption options = ChartSettingOption.None)
		{
			for (var type = obj.GetType(); typeof(Series).IsAssignableFrom(type); type = type.BaseType)
			{
				if (list.ContainsKey(type))
				{
					SetProperties(type, obj, list[type], options);
				}
			}
		}

		internal static void SetProperties(object obj, NodeItems settings, ChartSettingOption options = ChartSettingOption.None)
		{
			SetProperties(null, obj, settings, options);
		}
		/// <summary>
		/// Matches properties to settings by name. A property with no entry is left unchanged, so
		/// partial settings apply only what they contain. For a nested property, the recursion
		/// writes into the object the property currently returns instead of assigning a new one.
		/// </summary>
		internal static void SetProperties(Type type, object obj, NodeItems settings, ChartSettingOption options = ChartSettingOption.None)
		{
			EnumProperties(obj.GetType(), (info, node, level) =>
			{
				if (type != null && info.DeclaringType != type)
				{
					return;
				}

				var setting = settings.Find(info.Name);
				if (setting == null)
				{
					return;
				}

				if (level)
				{
					SetProperties(info.GetValue(obj), setting.ChildItems, options);
				}
				else
				{
					SetPropertyValue(info, obj, setting);
				}
			}, options);
		}
		/// <summary>
		/// Uses the same type choices as GetPropertyValue. Color, short, int and enum properties
		/// all receive a boxed int, and float and double properties a boxed double, so the value
		/// passed on is an int or double whatever the exact property type.
		/// </summary>
		internal static void SetPropertyValue(PropertyInfo info, object obj, NodeItem setting)
		{
			if (info.PropertyType == typeof(Color) || info.PropertyType == typeof(short) || info.PropertyType == typeof(int) || info.PropertyType.IsEnum)
			{
				SetPropertyValue(info, obj, (object)setting.ValueAsInteger);
			}
			else if (info.PropertyType == typeof(double) || info.PropertyType == typeof(float))
			{
				SetPropertyValue(info, obj, (object)setting.ValueAsDouble);
			}
			else if (info.PropertyType == typeof(bool))
			{
				SetPropertyValue(info, obj, (object)setting.ValueAsBoolean);
			}
			else
			{
				// Every other type receives the stored string, which may be null.
				SetPropertyValue(info, obj, (object)setting.Value);
			}
		}

		#endregion
	}
}
