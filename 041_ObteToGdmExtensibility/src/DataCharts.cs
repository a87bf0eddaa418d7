/*
 * Static TeeChart helpers that map negative command ids to curve-view and tenor-sort values, cache
 * shared toolbar images, format formula text, record DataGridView column layout, and create or
 * convert chart series from a ChartType value. NewSeries builds a fresh series, while SetChartType
 * converts an existing one in place. Both choose the concrete TeeChart class through a switch,
 * then call SetChartOptions for the requested type. SetChartType also records the old series'
 * properties and title before conversion and re-applies them afterwards, between BeginUpdate and
 * EndUpdate. Every image and settings field is static, so all callers share it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.UI;

namespace ObteTo.Gdm.Extensibility
{
    public abstract partial class DataCharts
    {
        #region Constants

        /// <summary>
        /// Colour sentinel value; TC_COLOR_AUTO is exactly one greater, so the two never compare
        /// equal.
        /// </summary>
        public const int TC_COLOR_NONE = 536870911;

        public const int TC_COLOR_AUTO = 536870912;

        /// <summary>
        /// Negative command id used as a menu command identifier.
        /// </summary>
        public const int CHART_THEME_CMDID = -82201;

        public const int CHART_PALETTE_CMDID = -82251;

        /// <summary>
        /// Base of the curve-view id range, -83001 to -82997. The offset of an id from this base is
        /// the CurveViewKind value.
        /// </summary>
        public const int CURVE_VIEW_CMDID = -83001;

        /// <summary>
        /// Base of the tenor-sort id range, -83021 to -83017. The offset from this base is the
        /// TenorSortOrder value.
        /// </summary>
        public const int CURVE_SORT_CMDID = -83021;

        /// <summary>
        /// Base of the data-status id range, -84001 to -83991. Only a membership test is shown for
        /// this range, with no conversion.
        /// </summary>
        public const int DATA_STATUS_CMDID = -84001;

        #endregion

        #region Utilities

        /// <summary>
        /// Turns a command id into a CurveViewKind. Ids outside the curve-view range yield the
        /// supplied default, which is Tenors unless the caller passes another value.
        /// </summary>
        public static CurveViewKind GetCurveViewFromCmdId(int id, CurveViewKind defaultCurveView = CurveViewKind.Tenors)
        {
            if (!IsCurveViewCmdId(id)) return defaultCurveView;

            // The offset from the base becomes the enum value. For example, -82999 - (-83001) = 2
            // gives the CurveViewKind with value 2.
            return (CurveViewKind)Math.Abs((id - CURVE_VIEW_CMDID));
        }

        public static bool IsCurveViewCmdId(int id)
        {
            return id.IsBetween(CURVE_VIEW_CMDID, CURVE_VIEW_CMDID + 4);
        }

        /// <summary>
        /// Same scheme as the curve-view conversion. For example, -83020 - (-83021) = 1 gives the
        /// TenorSortOrder with value 1, and ids out of range return the default.
        /// </summary>
        public static TenorSortOrder GetTenorSortOrderFromCmdId(int id, TenorSortOrder defaultSortOrder = TenorSortOrder.ChronologicalOrder)
        {
            if (!IsTenorSortOrderCmdId(id)) return defaultSortOrder;

            return (TenorSortOrder)Math.Abs(id - CURVE_SORT_CMDID);
        }

        public static bool IsTenorSortOrderCmdId(int id)
        {
            return id.IsBetween(CURVE_SORT_CMDID, CURVE_SORT_CMDID + 4);
        }

        public static bool IsDataStatusCmdId(int id)
        {
            return id.IsBetween(DATA_STATUS_CMDID, DATA_STATUS_CMDID + 10);
        }

        #endregion

        #region Static Images

        /// <summary>
        /// Backing caches for the image properties below. Each starts null and is filled on first
        /// read.
        /// </summary>
        private static Image _EditImage;

        private static Image _FuncImage;

        private static Image _SecImage;

        private static Image _ConvImage;

        private static Image _DatedImage;

        private static Image _TransImage;

        private static Image _TenorImage;

        private static Image _SortAscendingImage;

        private static Image _SortDescendingImage;

        public static Image EditImage
        {
            get
            {
                // Loaded from global resources by numeric id on the first get, then reused for
                // every later read.
                if (_EditImage == null) _EditImage = GlobalResources.LoadGlbResImage(756);

                return _EditImage;
            }
        }

        public static Image FuncImage
        {
            get
            {
                if (_FuncImage == null) _FuncImage = GlobalResources.LoadGlbResImage(905);

                return _FuncImage;
            }
        }

        public static Image ConvImage
        {
            get
            {
                if (_ConvImage == null) _ConvImage = GlobalResources.LoadGlbResImage(910);

                return _ConvImage;
            }
        }

        public static Image DatedImage
        {
            get
            {
                if (_DatedImage == null) _DatedImage = GlobalResources.LoadGlbResImage(1757);

                return _DatedImage;
            }
        }

        public static Image TransImage
        {
            get
            {
                if (_TransImage == null) _TransImage = GlobalResources.LoadGlbResImage(916);

                return _TransImage;
            }
        }

        public static Image TenorImage
        {
            get
            {
                if (_TenorImage == null) _TenorImage = GlobalResources.LoadGlbResImage(1467);

                return _TenorImage;
            }
        }

        public static Image SecImage
        {
            get
            {
                if (_SecImage == null) _SecImage = GlobalResources.LoadGlbResImage(1619);

                return _SecImage;
            }
        }

        /// <summary>
        /// Both sort triangles come from one strip, so reading either property fills both fields.
        /// </summary>
        public static Image SortAscendingImage
        {
            get
            {
                if (_SortAscendingImage == null) InitializeSortTriangles();

                return _SortAscendingImage;
            }
        }

        public static Image SortDescendingImage
        {
            get
            {
                if (_SortDescendingImage == null) InitializeSortTriangles();

                return _SortDescendingImage;
            }
        }

        /// <summary>
        /// Cuts the SORT_TRIANGLES resource into 9x5 cells and keeps cell 0 as ascending and cell 1
        /// as descending.
        /// </summary>
        private static void InitializeSortTriangles()
        {
            // The strip object is disposed when the using block ends. Only the two images taken
            // from it are kept in the static fields.
            using (var imgSort = GlobalResources.NewImageStrip(GlobalResources.LoadGlbResImage("SORT_TRIANGLES"), new Size(9, 5)))
            {
                _SortAscendingImage = imgSort.Images[0];

                _SortDescendingImage = imgSort.Images[1];
            }
        }

        #endregion

        #region Sealed functions (overridable)

        /// <summary>
        /// Static store reference shared by all DataCharts users.
        /// </summary>
        private static StoreBase _Store;

        /// <summary>
        /// Per-Type settings: a root XmlNode paired with a name-keyed map of child nodes.
        /// </summary>
        private static Dictionary<Type, KeyValuePair<XmlNode, Dictionary<String, XmlNode>>> _Settings;

        /// <summary>
        /// Per-Type templates, keyed by name.
        /// </summary>
        private static Dictionary<Type, Dictionary<String, NodeItems>> _Templates;

        #endregion

        #region XtremeToolkitPro specific

        /// <summary>
        /// Splits on CRLF and drops lines that are blank after trimming. Each kept line is trimmed,
        /// indented three spaces and ended with CRLF, and the result is wrapped in a "Formula { }"
        /// block preceded by two line breaks. For example, " a \r\n\r\nb" becomes "\r\n\r\nFormula
        /// {\r\n   a\r\n   b\r\n}". Empty input gives "\r\n\r\nFormula {\r\n}".
        /// </summary>
        public static String FormatFormula(String formula)
        {
            return Strings.Split(formula, "\r\n", StringSplitOptions.None).Where(ln => !String.IsNullOrEmpty(Strings.Trim(ln))).Aggregate("\r\n\r\nFormula {\r\n", (current, ln) => current + (Strings.Space(3) + Strings.Trim(ln) + "\r\n")) + "}";
        }

        /// <summary>
        /// Records each column's display index, width and visibility in collection order. Entries
        /// are keyed by column name, compared case-insensitively.
        /// </summary>
        public static OrderedDictionary GetColumnStateInfos(DataGridViewColumnCollection columns)
        {
            var colInfos = new OrderedDictionary(columns.Count, StringComparer.OrdinalIgnoreCase);

            for (int i = 0; i < columns.Count; i++)
            {
                var col = columns[i];

                // When names collide ignoring case, the first column in collection order wins and
                // later ones are skipped.
                if (colInfos.Contains(col.Name)) continue;

                var colInfo = new ColumnStateInfo{ DisplayIndex = col.DisplayIndex, Width = col.Width, Visible = col.Visible };

                // Only ColumnBase columns keep a column reference. Colour and chart type are
                // copied only when that column has a chart; otherwise they stay at their defaults.
                if (col is ColumnBase)
                {
                    colInfo.Column = (ColumnBase)columns[i];

                    if (colInfo.Column.HasChart)
                    {
                        colInfo.Color = colInfo.Column.Color;

                        colInfo.ChartType = colInfo.Column.ChartType;
                    }
                }

                colInfos.Add(col.Name, colInfo);
            }

            return colInfos;
        }

        #endregion

        #region Series functions

        /// <summary>
        /// Add new chart to series
        /// </summary>
        /// <param name="list">List of series where to add the new chart. It's must be from Chart.Series or Chart.Panel.Series</param>
        /// <param name="type">The type of the chart</param>
        public static Series AddNewChart(SeriesCollection list, ChartType type, DataChartOption options)
        {
            // Builds the series with the given options and returns the result of adding it to the
            // collection.
            return list.Add(NewSeries(type, options));
        }

        public static Series NewSeries(ChartType type)
        {
            // Convenience overload with no extra options.
            return NewSeries(type, DataChartOption.None);
        }

        /// <summary>
        /// Get new series base on chart type
        /// </summary>
        /// <param name="type">The type of the chart</param>
        public static Series NewSeries(ChartType type, DataChartOption options)
        {
            // Stays null if the constructor in the switch throws. The exception is logged and not
            // rethrown, and the null value then goes through the option setters and is returned.
            Series series = null;

            try
            {
                // Enum names do not map one-to-one to class names. Scatter creates a 2D Points
                // series, Points creates Points3D, VerticalBar creates Bar, and Bar creates Bar3D.
                switch (type)
                {
                    case ChartType.FastLine:
                        series = new FastLine();

                        break;
                    case ChartType.Line:
                        series = new Line();

                        break;
                    case ChartType.Area:
                        series = new Area();

                        break;
                    case ChartType.VerticalBar:
                        series = new Bar();

                        break;
                    case ChartType.HorizontalBar:
                        series = new HorizBar();

                        break;
                    case ChartType.Pie:
                        series = new Pie();

                        break;
                    case ChartType.Donut:
                        series = new Donut();

                        break;
                    case ChartType.Pyramid:
                        series = new Pyramid();

                        break;
                    case ChartType.Radar:
                        series = new Radar();

                        break;
                    case ChartType.Scatter:
                        series = new Points();

                        break;
                    case ChartType.Surface:
                        series = new Surface();

                        break;
                    case ChartType.IsoSurface:
                        series = new IsoSurface();

                        break;
                    case ChartType.TriSurface:
                        series = new TriSurface();

                        break;
                    case ChartType.Points:
                        series = new Points3D();

                        break;
                    case ChartType.Vector:
                        series = new Vector3D();

                        break;
                    case ChartType.Contour:
                        series = new Contour();

                        break;
                    case ChartType.Tower:
                        series = new Tower();

                        break;
                    case ChartType.Bubble:
                        series = new Bubble();

                        break;
                    case ChartType.Candle:
                        series = new Candle();

                        break;
                    case ChartType.Smith:
                        series = new Smith();

                        break;
                    case ChartType.Arrow:
                        series = new Arrow();

                        break;
                    case ChartType.Gantt:
                        series = new Gantt();

                        break;
                    case ChartType.Volume:
                        series = new Volume();

                        break;
                    case ChartType.Polar:
                        series = new Polar();

                        break;
                    case ChartType.HighLow:
                        series = new HighLow();

                        break;
                    case ChartType.Histogram:
                        series = new Histogram();

                        break;
                    case ChartType.Bar:
                        series = new Bar3D();

                        break;
                    case ChartType.Bezier:
                        series = new Bezier();

                        break;
                    default:
                        // An unrecognised type falls back to FastLine, and type is reset so the
                        // option setters below see the type actually created.
                        type = ChartType.FastLine;
                        series = new FastLine();

                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "DataCharts_NewSeries");
            }

            // Type-specific chart options are applied first, then the general series options.
            SetChartOptions(series, type, options);

            SetSeriesOptions(series, options);

            return series;
        }

        public static void SetChartType(ref Series series, ChartType type)
        {
            SetChartType(ref series, type, DataChartOption.None);
        }

        /// <summary>
        /// Takes the series by ref because ChangeType replaces the instance. The caller's variable
        /// ends up pointing at the converted series.
        /// </summary>
        public static void SetChartType(ref Series series, ChartType type, DataChartOption options)
        {
            // A null series or an unchanged type exits before BeginUpdate, so no update bracket is
            // opened.
            if (series == null) return;

            if (series.GetChartType() == type) return; // No need to change anymore when type still the same

            series.BeginUpdate();

            // Properties and title are read from the old instance before conversion so they can be
            // re-applied to the replacement afterwards.
            var pros = GetSeriesProperties(series, ChartSettingOption.Relay);
            var title = series.Title;

            try
            {
                // There is no default case, so an unrecognised type leaves the series class
                // unchanged while the steps after the switch still run with that type value.
                switch (type)
                {
                    case ChartType.FastLine:
                        // Swaps the series for a new FastLine through the ref parameter.
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(FastLine));

                        break;
                    case ChartType.Line:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Line));

                        break;
                    case ChartType.Area:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Area));

                        break;
                    case ChartType.VerticalBar:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Bar));

                        break;
                    case ChartType.HorizontalBar:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(HorizBar));

                        break;
                    case ChartType.Pie:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Pie));

                        break;
                    case ChartType.Donut:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Donut));

                        break;
                    case ChartType.Pyramid:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Pyramid));

                        break;
                    case ChartType.Radar:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Radar));

                        break;
                    case ChartType.Scatter:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Points));

                        break;
                    case ChartType.Surface:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Surface));

                        break;
                    case ChartType.IsoSurface:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(IsoSurface));

                        break;
                    case ChartType.TriSurface:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(TriSurface));

                        break;
                    case ChartType.Points:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Points3D));

                        break;
                    case ChartType.Vector:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Vector3D));

                        break;
                    case ChartType.Contour:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Contour));

                        break;
                    case ChartType.Tower:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Tower));

                        break;
                    case ChartType.Bubble:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Bubble));

                        break;
                    case ChartType.Candle:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Candle));

                        break;
                    case ChartType.Smith:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Smith));

                        break;
                    case ChartType.Arrow:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Arrow));

                        break;
                    case ChartType.Gantt:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Gantt));

                        break;
                    case ChartType.Volume:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Volume));

                        break;
                    case ChartType.Polar:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Polar));

                        break;
                    case ChartType.HighLow:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(HighLow));

                        break;
                    case ChartType.Histogram:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Histogram));

                        break;
                    case ChartType.Bar:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Bar3D));

                        break;
                    case ChartType.Bezier:
                        Steema.TeeChart.Styles.Series.ChangeType(ref series, typeof(Bezier));

                        break;
                }
            }
            catch (Exception ex)
            {
                // A failed conversion is logged and execution continues, so the saved properties
                // and title are re-applied to whatever series the variable now holds.
                Logger.Add(ex, "DataCharts_SetChartType");
            }

            // Type options are applied before the saved properties, so where both set the same
            // property, the saved value from the old series is the one left in place.
            SetChartOptions(series, type, options);

            SetSeriesProperties(series, pros, ChartSettingOption.None);

            // The title is restored explicitly after the property restore.
            series.Title = title;

            // The legend is always made visible after a type change, whatever the old series had.
            series.Legend.Visible = true;

            series.EndUpdate();
        }

        #endregion
    }
}
