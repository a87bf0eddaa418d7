/*
 * Configures TeeChart series and whole chart controls for the DataCharts helpers. It applies fixed
 * per-type defaults to a series, maps a series object back to its ChartType, answers category
 * questions about chart types and applies visual themes. SetChartOptions casts the series to the
 * class that its ChartType argument names, so callers must pass a matching pair; GetChartType is
 * the reverse lookup for when only the series object is known. SetChartTheme records what a theme
 * may overwrite (header, footer and legend visibility, plus each series' properties), applies the
 * theme, normalises axes, legend and panel, then writes the recorded state back. Theme command ids
 * are offsets from CHART_THEME_CMDID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.UI;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Export;
using Steema.TeeChart.Printing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Themes;
using Steema.TeeChart.Tools;

namespace ObteTo.Gdm.Extensibility
{
    public abstract partial class DataCharts
    {
        #region Public Static Methods

        /// <summary>
        /// Applies fixed appearance defaults for one chart type to an existing series. The type
        /// argument chooses the branch, and each branch first casts the series to that type's
        /// TeeChart class. Any exception in a branch, including a cast that fails because type and
        /// series don't match, goes to the catch below and is not rethrown, so the series may be
        /// left partly configured. Types with no case, such as None, leave the series unchanged.
        /// For many types the null-point handling comes from the integer setting "ChartFillStyle",
        /// read and cast to TreatNullsStyle on every call, so a changed setting applies the next
        /// time this runs.
        /// </summary>
        public static void SetChartOptions(Series series, ChartType type, DataChartOption options)
        {
            // A null series returns quietly and is not logged, unlike a failed cast.
            if (series == null)
                return;
            try
            {
                switch (type)
                {
                    case ChartType.FastLine:
                        FastLine fastLine = (FastLine)series;
                        fastLine.ColorEach = false;
                        fastLine.LinePen.Width = 2;
                        fastLine.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        break;

                    case ChartType.Line:
                        Steema.TeeChart.Styles.Line line = (Steema.TeeChart.Styles.Line)series;
                        line.ColorEach = false;
                        // Line series are stacked (CustomStack.Stack), while Area below uses
                        // CustomStack.None. With several line series, each is therefore drawn on
                        // top of the ones before it rather than at its own values.
                        line.Stacked = CustomStack.Stack;
                        line.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        line.Gradient.Visible = false;
                        line.Pointer.Style = PointerStyles.Rectangle;
                        line.Pointer.Visible = false;
                        line.LinePen.Width = 2;
                        break;

                    case ChartType.Area:
                        Area area = (Area)series;
                        area.ColorEach = false;
                        area.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        area.Gradient.Visible = false;
                        area.GradientRelative = true;
                        area.AreaLines.Visible = false;
                        // With MultiArea None and no stacking, several area series overlap, each
                        // drawn at its own values.
                        area.MultiArea = MultiAreas.None;
                        area.Stacked = CustomStack.None;
                        area.Pointer.Visible = false;
                        break;

                    case ChartType.HorizontalBar:
                        HorizBar horizBar = (HorizBar)series;
                        horizBar.ColorEach = false;
                        horizBar.BarStyle = BarStyles.RectGradient;
                        horizBar.Gradient.Visible = false;
                        // SideAll places the bars of all series side by side. The 50 percent size
                        // gives each bar half of its slot; the vertical Bar branch below uses the
                        // same value.
                        horizBar.MultiBar = MultiBars.SideAll;
                        horizBar.BarHeightPercent = 50;
                        break;

                    case ChartType.VerticalBar:
                        Bar bar = (Bar)series;
                        bar.ColorEach = false;
                        bar.BarStyle = BarStyles.RectGradient;
                        bar.Gradient.Visible = false;
                        bar.MultiBar = MultiBars.SideAll;
                        bar.BarWidthPercent = 50;
                        break;

                    case ChartType.Pie:
                        Pie pie = (Pie)series;
                        // Pie, Donut, Pyramid, Radar, Points and Gantt give each point its own
                        // colour through ColorEach = true. The other configured types set it to
                        // false or leave it alone.
                        pie.ColorEach = true;
                        break;

                    case ChartType.Donut:
                        Steema.TeeChart.Styles.Donut donut = (Steema.TeeChart.Styles.Donut)series;
                        donut.ColorEach = true;
                        break;

                    case ChartType.Pyramid:
                        Steema.TeeChart.Styles.Pyramid pyramid = (Steema.TeeChart.Styles.Pyramid)series;
                        pyramid.ColorEach = true;
                        break;

                    case ChartType.Radar:
                        Steema.TeeChart.Styles.Radar radar = (Steema.TeeChart.Styles.Radar)series;
                        radar.ColorEach = true;
                        radar.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        break;

                    case ChartType.Scatter:
                        Points points = (Points)series;
                        points.ColorEach = false;
                        points.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        break;

                    case ChartType.Surface:
                        Steema.TeeChart.Styles.Surface surface = (Steema.TeeChart.Styles.Surface)series;
                        // Surface and IsoSurface receive identical settings, an irregular grid and
                        // a smoothed Strong palette with no wireframe, dots or pen. Keep both
                        // branches in step when changing either one.
                        surface.IrregularGrid = true;
                        surface.ColorEach = false;
                        surface.UseColorRange = false;
                        surface.UsePalette = true;
                        surface.PaletteStyle = PaletteStyles.Strong;
                        surface.WireFrame = false;
                        surface.DotFrame = false;
                        surface.Pen.Visible = false;
                        surface.SmoothPalette = true;
                        break;

                    case ChartType.IsoSurface:
                        Steema.TeeChart.Styles.IsoSurface isoSurface = (Steema.TeeChart.Styles.IsoSurface)series;
                        isoSurface.IrregularGrid = true;
                        isoSurface.ColorEach = false;
                        isoSurface.UseColorRange = false;
                        isoSurface.UsePalette = true;
                        isoSurface.PaletteStyle = PaletteStyles.Strong;
                        isoSurface.WireFrame = false;
                        isoSurface.DotFrame = false;
                        isoSurface.Pen.Visible = false;
                        isoSurface.SmoothPalette = true;
                        break;

                    case ChartType.TriSurface:
                        // TriSurface uses the same Strong palette as the other surface types but
                        // has no IrregularGrid setting. Triangles are hidden and cached instead.
                        TriSurface triSurface = (TriSurface)series;
                        triSurface.ColorEach = false;
                        triSurface.UseColorRange = false;
                        triSurface.UsePalette = true;
                        triSurface.PaletteStyle = PaletteStyles.Strong;
                        triSurface.Pen.Visible = false;
                        triSurface.HideTriangles = true;
                        triSurface.CacheTriangles = true;
                        break;

                    case ChartType.Points:
                        Points3D points3D = (Points3D)series;
                        points3D.ColorEach = true;
                        points3D.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        points3D.Pointer.Visible = true;
                        points3D.LinePen.Visible = true;
                        points3D.LinePen.Width = 2;
                        break;

                    case ChartType.Vector:
                        Vector3D vector3D = (Vector3D)series;
                        vector3D.ColorEach = false;
                        vector3D.UseColorRange = false;
                        vector3D.UsePalette = true;
                        vector3D.PaletteStyle = PaletteStyles.Strong;
                        break;

                    case ChartType.Contour:
                        Contour contour = (Contour)series;
                        contour.IrregularGrid = true;
                        contour.ColorEach = false;
                        contour.UseColorRange = false;
                        contour.UsePalette = true;
                        contour.PaletteStyle = PaletteStyles.Strong;
                        break;

                    case ChartType.Tower:
                        // Tower shares the irregular grid and Strong palette with Contour and the
                        // surfaces, and draws each cell as a cube.
                        Tower tower = (Tower)series;
                        tower.IrregularGrid = true;
                        tower.ColorEach = false;
                        tower.UseColorRange = false;
                        tower.UsePalette = true;
                        tower.PaletteStyle = PaletteStyles.Strong;
                        tower.TowerStyle = TowerStyles.Cube;
                        break;

                    case ChartType.Bubble:
                        Bubble bubble = (Bubble)series;
                        bubble.Squared = true;
                        bubble.UseVerticalAxis = true;
                        bubble.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        break;

                    case ChartType.Candle:
                        Candle candle = (Candle)series;
                        candle.Style = CandleStyles.CandleStick;
                        candle.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        break;

                    case ChartType.Smith:
                        Smith smith = (Smith)series;
                        // The imaginary-part symbol is "i". The size 7 label fonts match the size
                        // 7 used for axis and legend fonts in ResetStyle.
                        smith.ImagSymbol = "i";
                        smith.CLabelsFont.Size = 7;
                        smith.RLabelsFont.Size = 7;
                        break;

                    case ChartType.Arrow:
                        Arrow arrow = (Arrow)series;
                        arrow.ArrowWidth = 24;
                        arrow.ArrowHeight = 16;
                        arrow.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        arrow.Pointer.Visible = true;
                        break;

                    case ChartType.Gantt:
                        Gantt gantt = (Gantt)series;
                        gantt.ColorEach = true;
                        gantt.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        break;

                    case ChartType.Volume:
                        Volume volume = (Volume)series;
                        volume.InflateMargins = true;
                        volume.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        volume.LinePen.Width = 2;
                        break;

                    case ChartType.Polar:
                        Polar polar = (Polar)series;
                        polar.Circled = true;
                        polar.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        break;

                    case ChartType.HighLow:
                        HighLow highLow = (HighLow)series;
                        highLow.Pen.Color = Color.Red;
                        break;

                    case ChartType.Histogram:
                        Histogram histogram = (Histogram)series;
                        histogram.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        break;

                    case ChartType.Bar:
                        // ChartType.Bar denotes the Bar3D class, while the plain Bar class is
                        // handled above as ChartType.VerticalBar. GetChartType keeps the same
                        // mapping.
                        Bar3D bar3d = (Bar3D)series;
                        bar3d.BarStyle = BarStyles.Rectangle;
                        break;

                    case ChartType.Bezier:
                        Bezier bezier = (Bezier)series;
                        bezier.Pointer.Style = PointerStyles.Rectangle;
                        bezier.Pointer.Visible = true;
                        bezier.TreatNulls = (TreatNullsStyle)ObteTo.Gdm.Settings.SettingsManager.GetValueAsInteger("ChartFillStyle");
                        bezier.LinePen.Width = 2;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The failure is only logged under this tag, and callers get no signal that the
                // series was not fully configured.
                Gdm.Logger.Add(ex, "DataCharts_SetChartOptions");
            }
        }

        /// <summary>
        /// Sets mark and legend defaults shared by every series type, independent of ChartType.
        /// There is no null check here, so a null series throws. Of the options flags only Labels
        /// is read: marks are visible exactly when it is set, so Labels | Header shows marks and
        /// Header alone hides them. DrawEvery = 1 draws a mark on every point, not every n-th one.
        /// </summary>
        public static void SetSeriesOptions(Series series, DataChartOption options)
        {
            series.Marks.Font.Size = 6;
            series.Marks.Style = MarksStyles.Value;
            series.Marks.FontSeriesColor = false;
            series.Marks.DrawEvery = 1;
            series.Marks.TailStyle = MarksTail.Short;
            series.Marks.Arrow.Color = Color.Black;
            series.Marks.Visible = options.HasFlag(DataChartOption.Labels);
            // This only includes the series in the legend. Whether the chart legend itself shows
            // is a chart-level setting, which SetChartTheme preserves.
            series.Legend.Visible = true;
        }
        #endregion

        #region Internal Static Methods

        /// <summary>
        /// Maps a series object to its ChartType by testing classes in turn, and returns None for
        /// null or for any class not listed. Because `is` also matches derived classes and the
        /// first match returns, a class must be tested before any class it derives from, or it will
        /// be reported as its base's type. Bar3D, for example, is tested ahead of Bar, so a Bar3D
        /// comes back as ChartType.Bar and not VerticalBar. New types belong above their base
        /// class.
        /// </summary>
        internal static ChartType GetChartType(Series series)
        {
            if (series == null)
                return ChartType.None;
            if (series is FastLine)
                return ChartType.FastLine;
            if (series is Area)
                return ChartType.Area;
            if (series is Donut)
                return ChartType.Donut;
            if (series is HorizBar)
                return ChartType.HorizontalBar;
            if (series is Steema.TeeChart.Styles.Line)
                return ChartType.Line;
            if (series is Pyramid)
                return ChartType.Pyramid;
            if (series is Steema.TeeChart.Styles.Radar)
                return ChartType.Radar;
            // ChartType.Bar means Bar3D, matching the Bar3D cast in SetChartOptions.
            if (series is Bar3D)
                return ChartType.Bar;
            if (series is Bar)
                return ChartType.VerticalBar;
            if (series is Pie)
                return ChartType.Pie;
            if (series is Bubble)
                return ChartType.Bubble;
            if (series is Arrow)
                return ChartType.Arrow;
            if (series is Gantt)
                return ChartType.Gantt;
            if (series is Steema.TeeChart.Styles.Points)
                return ChartType.Scatter;
            if (series is Points3D)
                return ChartType.Points;
            if (series is IsoSurface)
                return ChartType.IsoSurface;
            if (series is Steema.TeeChart.Styles.Surface)
                return ChartType.Surface;
            if (series is TriSurface)
                return ChartType.TriSurface;
            if (series is Contour)
                return ChartType.Contour;
            if (series is Tower)
                return ChartType.Tower;
            if (series is Vector3D)
                return ChartType.Vector;
            if (series is Candle)
                return ChartType.Candle;
            if (series is Smith)
                return ChartType.Smith;
            if (series is Volume)
                return ChartType.Volume;
            if (series is Polar)
                return ChartType.Polar;
            if (series is HighLow)
                return ChartType.HighLow;
            if (series is Histogram)
                return ChartType.Histogram;
            if (series is Bezier)
                return ChartType.Bezier;

            // Any series class without a test above falls through to None, the same result as
            // null.
            return ChartType.None;
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Multi-dimension currently means exactly the surface set, so changing IsSurfaceType
        /// changes this result too.
        /// </summary>
        public static Boolean IsMultiDimension(ChartType type)
        {
            return IsSurfaceType(type);
        }

        /// <summary>
        /// True for every ChartType whose declared value lies between Surface and Volume inclusive,
        /// and also for Gantt. The range relies on the declaration order of ChartType, so inserting
        /// or reordering enum members silently changes which types count.
        /// </summary>
        public static Boolean IsSurfaceType(ChartType type)
        {
            return (ChartType.Surface <= type &&
                type <= ChartType.Volume) ||
                type == ChartType.Gantt;
        }

        /// <summary>
        /// True for VerticalBar, for Tower and for every ChartType declared between Pyramid and
        /// Bubble inclusive. Like IsSurfaceType, it depends on the enum's declaration order.
        /// </summary>
        public static Boolean IsSingleRow(ChartType type)
        {
            return type == ChartType.VerticalBar ||
                (ChartType.Pyramid <= type &&
                type <= ChartType.Bubble) ||
                type == ChartType.Tower;
        }

        /// <summary>
        /// Tests exactly the same set as IsSingleRow, so the two methods always return the same
        /// answer for a given type.
        /// </summary>
        public static Boolean IsSingleColumn(ChartType type)
        {
            return type == ChartType.VerticalBar ||
                (ChartType.Pyramid <= type &&
                type <= ChartType.Bubble) ||
                type == ChartType.Tower;
        }

        /// <summary>
        /// Turns a command id into a theme. An id accepted by IsChartThemeCmdId has
        /// CHART_THEME_CMDID subtracted, and the absolute difference is cast to ChartTheme, so
        /// CHART_THEME_CMDID + 3 yields the theme with numeric value 3. Any other id returns
        /// defaultTheme.
        /// </summary>
        public static ChartTheme GetChartThemeFromCmdId(Int32 id, ChartTheme defaultTheme = ChartTheme.Default)
        {
            return IsChartThemeCmdId(id) ?
                (ChartTheme)Math.Abs(id - CHART_THEME_CMDID) :
                defaultTheme;
        }

        /// <summary>
        /// The accepted ids run from CHART_THEME_CMDID up to CHART_THEME_CMDID plus the numeric
        /// value of ChartTheme.Default, as bounded by IsBetween. This treats Default as the highest
        /// theme value, so themes declared after Default would get no command id.
        /// </summary>
        public static Boolean IsChartThemeCmdId(Int32 id)
        {
            return id.IsBetween(CHART_THEME_CMDID, CHART_THEME_CMDID + (Int32)ChartTheme.Default);
        }

        /// <summary>
        /// Applies the same bounds as the command-id check, to theme values from 0 up to Default.
        /// </summary>
        public static Boolean IsChartThemeValid(ChartTheme theme)
        {
            return ((Int32)theme).IsBetween(0, (Int32)ChartTheme.Default);
        }

        /// <summary>
        /// Applies a theme to a chart control while keeping its layout choices. Header, footer and
        /// legend visibility, plus each series' properties, are recorded before the theme's Apply
        /// runs. After the theme and the fixed ResetStyle adjustments, they are written back, and
        /// the control is invalidated so it repaints.
        /// </summary>
        public static void SetChartTheme(TChart control, ChartTheme theme)
        {
            DataChartOption options = DataChartOption.None;
            // Each visibility state is folded into a flag so it can be restored after the theme.
            options = control.Header.Visible ? options | DataChartOption.Header : options;
            options = control.Footer.Visible ? options | DataChartOption.Footer : options;
            options = control.Legend.Visible ? options | DataChartOption.Legends : options;
            // The snapshot is keyed by series instance. ToDictionary throws if the same series
            // appears twice in the collection, and that would happen before any theme is applied.
            var properties = control.Series.Cast<Series>().ToDictionary(series => series,
                series => GetSeriesProperties(series, ChartSettingOption.Relay));
            switch (theme)
            {
                case ChartTheme.BlackIsBack:
                    new BlackIsBackTheme(control.Chart).Apply();
                    break;

                case ChartTheme.BlueSky:
                    new BlueSkyTheme(control.Chart).Apply();
                    break;

                case ChartTheme.Business:
                    new BusinessTheme(control.Chart).Apply();
                    break;

                case ChartTheme.Classic:
                    new ClassicTheme(control.Chart).Apply();
                    break;

                case ChartTheme.Office:
                    new ExcelTheme(control.Chart).Apply();
                    break;

                case ChartTheme.Grayscale:
                    new GrayscaleTheme(control.Chart).Apply();
                    break;

                case ChartTheme.TeeChart:
                    new TeeChartTheme(control.Chart).Apply();
                    break;

                case ChartTheme.Random:
                    new RandomTheme(control.Chart).Apply();
                    break;

                case ChartTheme.Web:
                    new WebTheme(control.Chart).Apply();
                    break;

                case ChartTheme.WinXP:
                    new XPTheme(control.Chart).Apply();
                    break;

                case ChartTheme.Lookout:
                    new LookoutTheme(control.Chart).Apply();
                    break;

                case ChartTheme.Andros:
                    new AndrosTheme(control.Chart).Apply();
                    break;

                case ChartTheme.Flat:
                    new FlatTheme(control.Chart).Apply();
                    break;

                // Any value not listed, including Default and out-of-range casts, uses OperaTheme.
                // ResetTheme is then applied to every axis, title, legend, panel and wall, over a
                // transparent background.
                default:
                    new OperaTheme(control.Chart).Apply();

                    control.BackColor = Color.Transparent;
                    ResetTheme(control.Axes.Left);
                    ResetTheme(control.Axes.Top);
                    ResetTheme(control.Axes.Right);
                    ResetTheme(control.Axes.Bottom);
                    ResetTheme(control.Axes.Depth);
                    ResetTheme(control.Axes.DepthTop);
                    ResetTheme(control.Header);
                    ResetTheme(control.SubHeader);
                    ResetTheme(control.Footer);
                    ResetTheme(control.SubFooter);
                    ResetTheme(control.Legend);
                    ResetTheme(control.Panel);
                    ResetTheme(control.Walls.Back);
                    ResetTheme(control.Walls.Bottom);
                    ResetTheme(control.Walls.Left);
                    ResetTheme(control.Walls.Right);
                    break;
            }

            // These run after every theme, including the default branch, so axes, legend and panel
            // share one look whichever theme was chosen.
            ResetStyle(control.Axes.Left);
            ResetStyle(control.Axes.Top);
            ResetStyle(control.Axes.Right);
            ResetStyle(control.Axes.Bottom);
            ResetStyle(control.Axes.Depth);
            ResetStyle(control.Axes.DepthTop);
            ResetStyle(control.Legend);
            ResetStyle(control.Panel);

            // Restores each series from the snapshot, looked up by the same instances that the
            // dictionary was built from.
            foreach (Series series in control.Series)
                SetSeriesProperties(series, properties[series], ChartSettingOption.None);

            // Restores the visibility recorded at the start, overriding whatever the theme set.
            control.Header.Visible = options.HasFlag(DataChartOption.Header);
            control.Footer.Visible = options.HasFlag(DataChartOption.Footer);
            control.Legend.Visible = options.HasFlag(DataChartOption.Legends);
            control.Invalidate();
        }

        #region Private Static Methods

        /// <summary>
        /// Flattens the panel: no outer or inner bevel, square corners, stretched background images
        /// and no border pen.
        /// </summary>
        private static void ResetStyle(Steema.TeeChart.Panel panel)
        {
            panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            panel.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            panel.BorderRound = 0;
            panel.Brush.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            panel.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            panel.Pen.Visible = false;
        }

        /// <summary>
        /// Gives the legend no frame or shadow, square symbols and a plain 7-point font, matching
        /// the axis fonts.
        /// </summary>
        private static void ResetStyle(Steema.TeeChart.Legend legend)
        {
            legend.Pen.Visible = false;
            legend.Symbol.Squared = true;
            legend.Shadow.Visible = false;
            legend.Font.Size = 7;
            legend.Font.Bold = false;
        }

        /// <summary>
        /// Draws the axis line visible, 1 pixel wide, in mid-grey (RGB 160, 160, 160). Title and
        /// label fonts are 7 point, and labels are forced non-bold whatever the theme chose.
        /// </summary>
        private static void ResetStyle(Steema.TeeChart.Axis axis)
        {
            axis.AxisPen.Color = Color.FromArgb(160, 160, 160);
            axis.AxisPen.Width = 1;
            axis.AxisPen.Visible = true;
            axis.Title.Font.Size = 7;

            axis.Labels.Font.Size = 7;
            axis.Labels.Font.Bold = false;
        }

        #endregion

        #endregion
    }
}
