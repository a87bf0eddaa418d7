// Stand-in for Steema TeeChart for .NET (the charting control, its series styles, axes, walls,
// legend, themes and tools), which can't be had here. Only the members the parts call are
// declared. The chart is a plain Windows Forms Panel that keeps its series and their values and
// every appearance setting it is given; it draws no chart (a chart renderer is not rebuilt).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart.Drawing
{
    public enum BevelStyles { None, Lowered, Raised }
    public enum BufferStyle { None, DoubleBuffer, OptimizedBuffer }
    public enum ImageMode { Normal, Stretch, Tile, Center }
    public enum GradientDirection { Vertical, Horizontal, ForwardDiagonal, BackwardDiagonal }

    public class Gradient
    {
        public bool Visible { get; set; }
        public bool UseMiddle { get; set; }
        public Color StartColor { get; set; }
        public Color MiddleColor { get; set; }
        public Color EndColor { get; set; }
        public GradientDirection Direction { get; set; }
        public int Transparency { get; set; }
    }

    public class ChartBrush
    {
        public bool Visible { get; set; } = true;
        public bool Solid { get; set; } = true;
        public Color Color { get; set; }
        public Color ForegroundColor { get; set; }
        public int Transparency { get; set; }
        public Gradient Gradient { get; } = new Gradient();
        public Image Image { get; set; }
        public ImageMode ImageMode { get; set; }
    }

    public class ChartPen
    {
        public bool Visible { get; set; } = true;
        public Color Color { get; set; }
        public int Width { get; set; } = 1;
        public System.Drawing.Drawing2D.DashStyle Style { get; set; }
        public int Transparency { get; set; }
    }

    public class Shadow
    {
        public bool Visible { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public Color Color { get; set; }
        public ChartBrush Brush { get; } = new ChartBrush();
    }

    public class Bevel
    {
        public BevelStyles Outer { get; set; }
        public BevelStyles Inner { get; set; }
        public int Width { get; set; }
        public Color ColorOne { get; set; }
        public Color ColorTwo { get; set; }
    }

    public class ImageBevel
    {
        public bool Visible { get; set; }
        public int Width { get; set; }
        public ChartBrush Brush { get; } = new ChartBrush();
    }

    public class ChartFont
    {
        public int Size { get => (int)SizeFloat; set => SizeFloat = value; }
        public float SizeFloat { get; set; } = 8f;
        public string Name { get; set; } = "Tahoma";
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public Color Color { get; set; } = Color.Black;
        public ChartBrush Brush { get; } = new ChartBrush();
        public Shadow Shadow { get; } = new Shadow();
        public Font DrawingFont { get => new Font(Name, SizeFloat, (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0)); set { if (value == null) return; Name = value.Name; SizeFloat = value.Size; Bold = value.Bold; Italic = value.Italic; } }
    }

    /// <summary>Anything of the chart drawn as a framed box: brush, pen, shadow, bevels and a font.</summary>
    public class TextShape : TeeBase
    {
        public bool Visible { get; set; } = true;
        public bool Transparent { get; set; }
        public Color Color { get => Brush.Color; set => Brush.Color = value; }
        public ChartBrush Brush { get; } = new ChartBrush();
        public ChartPen Pen { get; } = new ChartPen();
        public Shadow Shadow { get; } = new Shadow();
        public Bevel Bevel { get; } = new Bevel();
        public ImageBevel ImageBevel { get; } = new ImageBevel();
        public ChartFont Font { get; } = new ChartFont();
        public Gradient Gradient => Brush.Gradient;
        public string Text { get; set; }
        public int Transparency { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>Base of the chart's parts: the chart they belong to.</summary>
    public class TeeBase
    {
        public Chart Chart { get; set; }
        public void Invalidate() => Chart?.Invalidate();
    }
}

namespace Steema.TeeChart
{
    public class Wall : TextShape
    {
        public int Size { get; set; }
    }

    public class Walls
    {
        public bool Visible { get; set; } = true;
        public bool View3D { get; set; }
        public Wall Back { get; } = new Wall();
        public Wall Left { get; } = new Wall();
        public Wall Bottom { get; } = new Wall();
        public Wall Right { get; } = new Wall { Visible = false };
    }

    public enum LegendStyles { Auto, Series, Values, LastValues, Palette }
    public enum LegendAlignments { Left, Right, Top, Bottom }

    public enum LegendSymbolPosition { Left, Right }

    public class LegendSymbol
    {
        public LegendSymbolPosition Position { get; set; }
        public bool Squared { get; set; }
        public bool Visible { get; set; } = true;
        public Shadow Shadow { get; } = new Shadow();
        public ChartPen Pen { get; } = new ChartPen();
        public int Width { get; set; } = 20;
    }

    public class LegendTitle : TextShape { }

    public class Legend : TextShape
    {
        public LegendTitle Title { get; } = new LegendTitle { Visible = false };
        public LegendSymbol Symbol { get; } = new LegendSymbol();
        public LegendStyles LegendStyle { get; set; }
        public LegendAlignments Alignment { get; set; } = LegendAlignments.Right;
        public bool CheckBoxes { get; set; }
        public int MaxNumRows { get; set; }
    }

    public class Title : TextShape
    {
        public List<string> Lines { get; } = new List<string>();
        public new string Text { get => string.Join(Environment.NewLine, Lines); set { Lines.Clear(); if (!string.IsNullOrEmpty(value)) Lines.AddRange(value.Replace("\r\n", "\n").Split('\n')); } }
    }
    public class Header : Title { }
    public class Footer : Title { public Footer() { Visible = false; } }

    public class Panel : TextShape
    {
        public ImageMode ImageMode { get; set; }
        public int BorderRound { get; set; }
        public int MarginLeft { get; set; } = 3;
        public int MarginRight { get; set; } = 3;
        public int MarginTop { get; set; } = 4;
        public int MarginBottom { get; set; } = 4;
    }

    public class AxisTitle : TextShape { public int Angle { get; set; } }
    /// <summary>A custom label of an axis: its text at a value.</summary>
    public class AxisLabelItem : TextShape
    {
        public double Value { get; set; }
    }

    public class AxisLabelsItems : List<AxisLabelItem>
    {
        public AxisLabelItem Add(double value, string text) { var item = new AxisLabelItem { Value = value, Text = text }; Add(item); return item; }
        public AxisLabelItem Add(double value) => Add(value, null);
    }

    public class AxisLabels : TextShape
    {
        public AxisLabelsItems Items { get; } = new AxisLabelsItems();
        public int Angle { get; set; }
        public string ValueFormat { get; set; } = "#,##0.###";
        public string DateTimeFormat { get; set; } = "";
    }

    public class Axis
    {
        internal Axis(bool horizontal) { Horizontal = horizontal; }
        public bool Visible { get; set; } = true;
        public bool Horizontal { get; }
        public bool Automatic { get; set; } = true;
        public bool AutomaticMinimum { get; set; } = true;
        public bool AutomaticMaximum { get; set; } = true;
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double Increment { get; set; }
        public int MinimumOffset { get; set; }
        public int MaximumOffset { get; set; }
        public bool Inverted { get; set; }
        public bool Logarithmic { get; set; }
        public AxisTitle Title { get; } = new AxisTitle();
        public AxisLabels Labels { get; } = new AxisLabels();
        public ChartPen AxisPen { get; } = new ChartPen();
        public ChartPen Grid { get; } = new ChartPen();
        public ChartPen Ticks { get; } = new ChartPen();
        public ChartPen MinorTicks { get; } = new ChartPen();
        public ChartPen TicksInner { get; } = new ChartPen { Visible = false };
        public void SetMinMax(double min, double max) { Automatic = AutomaticMinimum = AutomaticMaximum = false; Minimum = min; Maximum = max; }
        public void AdjustMaxMin() { Automatic = AutomaticMinimum = AutomaticMaximum = true; }
    }

    public class Axes
    {
        public bool Visible { get; set; } = true;
        public Axis Left { get; } = new Axis(false);
        public Axis Right { get; } = new Axis(false);
        public Axis Top { get; } = new Axis(true);
        public Axis Bottom { get; } = new Axis(true);
        public Axis Depth { get; } = new Axis(false) { Visible = false };
        public Axis DepthTop { get; } = new Axis(false) { Visible = false };
        public List<Axis> Custom { get; } = new List<Axis>();
    }

    public class Aspect
    {
        public bool View3D { get; set; }
        public int Chart3DPercent { get; set; } = 15;
        public bool Orthogonal { get; set; } = true;
        public int Rotation { get; set; } = 345;
        public int Elevation { get; set; } = 345;
        public int Perspective { get; set; } = 15;
        public int Zoom { get; set; } = 100;
        public int HorizOffset { get; set; }
        public int VertOffset { get; set; }
        public bool ClipPoints { get; set; } = true;
        public System.Drawing.Drawing2D.SmoothingMode SmoothingMode { get; set; }
        public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }
    }

    public class ZoomHistory : List<RectangleF> { }

    public class Zoom
    {
        public bool Allow { get; set; } = true;
        public bool Animated { get; set; }
        public int AnimatedSteps { get; set; } = 8;
        public bool History { get; set; }
        public bool Zoomed { get; internal set; }
        public ChartBrush Brush { get; } = new ChartBrush();
        public ChartPen Pen { get; } = new ChartPen();
        internal Chart Chart;
        public ZoomHistory HistorySteps { get; } = new ZoomHistory();
        /// <summary>Zooms in (above 100) or out (below 100) by the percentage; only the state is kept here. Raises TChart.Zoomed.</summary>
        public void ZoomPercent(double percent) { Zoomed = percent != 100; Chart?.Parent?.RaiseZoomed(); }
        /// <summary>Back to the whole chart; raises TChart.UndoneZoom.</summary>
        public void Undo() { Zoomed = false; HistorySteps.Clear(); Chart?.Parent?.RaiseUndoneZoom(); }
    }

    public enum ScrollModes { None, Horizontal, Vertical, Both }
    public class Scroll { public ScrollModes Allow { get; set; } = ScrollModes.Both; public MouseButtons MouseButton { get; set; } = MouseButtons.Right; public Keys KeyShift { get; set; } }
    public class Graphics3D
    {
        public System.Drawing.Drawing2D.SmoothingMode SmoothingMode { get; set; }
        public System.Drawing.Text.TextRenderingHint TextSmooth { get; set; }
        public BufferStyle BufferStyle { get; set; } = BufferStyle.DoubleBuffer;
    }

    public class Page { public int MaxPointsPerPage { get; set; } public int Current { get; set; } = 1; }

    /// <summary>The chart model a TChart shows: its series and every part's settings.</summary>
    public class Chart
    {
        internal TChart Parent;
        public Chart() { Series = new SeriesCollection(this); Zoom.Chart = this; }
        public SeriesCollection Series { get; }
        public Axes Axes { get; } = new Axes();
        public Walls Walls { get; } = new Walls();
        public Legend Legend { get; } = new Legend();
        public Header Header { get; } = new Header();
        public Footer Footer { get; } = new Footer();
        public Header SubHeader { get; } = new Header { Visible = false };
        public Footer SubFooter { get; } = new Footer();
        public Panel Panel { get; } = new Panel();
        public Aspect Aspect { get; } = new Aspect();
        public Zoom Zoom { get; } = new Zoom();
        public Page Page { get; } = new Page();
        public Scroll Panning { get; } = new Scroll();
        public Graphics3D Graphics3D { get; } = new Graphics3D();
        public List<Tools.Tool> Tools { get; } = new List<Tools.Tool>();
        public bool AutoRepaint { get; set; } = true;
        public void Invalidate() { if (AutoRepaint) Parent?.Invalidate(); }
        /// <summary>No chart is laid out here, so only the panel is ever under a point.</summary>
        public ChartClickedPart CalcClickedPart(Point p) => new ChartClickedPart(ChartClickedPartStyle.None, 0, null, null);
    }

    /// <summary>The chart control: a Panel holding a Chart. It paints only its background.</summary>
    [ToolboxItem(true)]
    public class TChart : System.Windows.Forms.Panel
    {
        public TChart() { Chart = new Chart { Parent = this }; }
        [Browsable(false)] public Chart Chart { get; }
        public SeriesCollection Series => Chart.Series;
        public Axes Axes => Chart.Axes;
        public Walls Walls => Chart.Walls;
        public Legend Legend => Chart.Legend;
        public Header Header => Chart.Header;
        public Footer Footer => Chart.Footer;
        public Header SubHeader => Chart.SubHeader;
        public Footer SubFooter => Chart.SubFooter;
        public new Panel Panel => Chart.Panel;
        public Aspect Aspect => Chart.Aspect;
        public Zoom Zoom => Chart.Zoom;
        public Page Page => Chart.Page;
        public Scroll Panning => Chart.Panning;
        public Graphics3D Graphics3D => Chart.Graphics3D;
        public List<Tools.Tool> Tools => Chart.Tools;
        public bool AutoRepaint { get => Chart.AutoRepaint; set => Chart.AutoRepaint = value; }
        public new void Refresh() => base.Refresh();
        public Bitmap Bitmap(int width, int height) { var b = new Bitmap(Math.Max(1, width), Math.Max(1, height)); using (var g = Graphics.FromImage(b)) g.Clear(BackColor); return b; }
        public Bitmap Bitmap() => Bitmap(Width, Height);
        public ChartClickedPart HitTest(Point p) => Chart.CalcClickedPart(p);
        public event EventHandler Zoomed;
        public event EventHandler UndoneZoom;
        internal void RaiseZoomed() => Zoomed?.Invoke(this, EventArgs.Empty);
        internal void RaiseUndoneZoom() => UndoneZoom?.Invoke(this, EventArgs.Empty);
        public Printer Printer { get; } = new Printer();
        public Export.Exports Export => _Export ?? (_Export = new Export.Exports(this));
        Export.Exports _Export;
        /// <summary>Raised for each label an axis draws; the handler may change the text.</summary>
        public event GetAxisLabelEventHandler GetAxisLabel;
        /// <summary>Asks the GetAxisLabel handlers for the text of a label of the axis.</summary>
        public string OnGetAxisLabel(Axis axis, Styles.Series series, int valueIndex, string labelText)
        {
            // Axes are never drawn here, so unlike TeeChart, which raises GetAxisLabel for every
            // label it paints, handlers run only when this method is called.
            var e = new GetAxisLabelEventArgs(series, valueIndex, labelText);
            GetAxisLabel?.Invoke(axis, e);
            return e.LabelText;
        }
    }
}

namespace Steema.TeeChart.Styles
{
    public class SeriesCollection : IEnumerable<Series>
    {
        readonly List<Series> _Items = new List<Series>();
        readonly Steema.TeeChart.Chart _Chart;
        internal SeriesCollection(Steema.TeeChart.Chart chart) { _Chart = chart; }
        public int Count => _Items.Count;
        public Series this[int index] { get => _Items[index]; set { _Items[index] = value; value.Chart = _Chart; } }
        public Series Add(Series series) { series.Chart = _Chart; _Items.Add(series); _Chart.Invalidate(); return series; }
        public void Remove(Series series) { _Items.Remove(series); series.Chart = null; _Chart.Invalidate(); }
        public void RemoveAt(int index) => Remove(_Items[index]);
        public void Clear() { foreach (var s in _Items) s.Chart = null; _Items.Clear(); _Chart.Invalidate(); }
        /// <summary>Removes every series; nothing holds unmanaged resources here, so dispose changes nothing.</summary>
        public void Clear(bool dispose) => Clear();
        public void RemoveAllSeries() => Clear();
        public int IndexOf(Series series) => _Items.IndexOf(series);
        public bool Contains(Series series) => _Items.Contains(series);
        public void Exchange(int a, int b) { var t = _Items[a]; _Items[a] = _Items[b]; _Items[b] = t; }
        public IEnumerator<Series> GetEnumerator() => _Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

}

namespace Steema.TeeChart.Tools
{
    public abstract class Tool : IDisposable
    {
        protected Tool() { }
        protected Tool(Chart chart) { Chart = chart; chart?.Tools.Add(this); }
        public Chart Chart { get; }
        public virtual bool Active { get; set; } = true;
        public object Tag { get; set; }
        public virtual void Dispose() { Chart?.Tools.Remove(this); }
    }

    /// <summary>Shows the chart over the whole screen while active; Reset tells that full screen ended.</summary>
    public class FullScreenTool : Tool
    {
        public FullScreenTool(Chart chart) : base(chart) { Active = false; }
        bool _Active;
        /// <summary>
        /// No full-screen window is ever shown in this stub; setting Active only stores the flag,
        /// and Reset is raised just when it goes from true to false, as Dispose or a caller does
        /// it, never by a user leaving full screen.
        /// </summary>
        public override bool Active { get => _Active; set { bool was = _Active; _Active = value; if (was && !value) Reset?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler Reset;
    }
}

namespace Steema.TeeChart.Themes
{
    public abstract class Theme
    {
        protected Theme(Chart chart) { Chart = chart; }
        public Chart Chart { get; }
        public abstract string Description { get; }
        /// <summary>Gives the chart's parts this theme's settings.</summary>
        public virtual void Apply() { }
    }
    /// <summary>
    /// Only the panel colour and the back wall colour are set here, so the rest of the chart keeps
    /// its settings; a TeeChart theme restyles far more of the chart, such as fonts, pens and
    /// gradients.
    /// </summary>
    public class TeeChartTheme : Theme { public TeeChartTheme(Chart chart) : base(chart) { } public override string Description => "TeeChart"; public override void Apply() { Chart.Panel.Color = Color.White; Chart.Walls.Back.Color = Color.White; } }
    public class XPTheme : Theme { public XPTheme(Chart chart) : base(chart) { } public override string Description => "XP"; public override void Apply() { Chart.Panel.Color = SystemColors.Control; } }
    public class WebTheme : Theme { public WebTheme(Chart chart) : base(chart) { } public override string Description => "Web"; public override void Apply() { Chart.Panel.Color = Color.White; Chart.Walls.Back.Color = Color.WhiteSmoke; } }
    /// <summary>
    /// This theme and every theme below it down to AndrosTheme keep the empty base Apply, so
    /// applying one changes no setting, unlike TeeChart, where each theme restyles the chart.
    /// </summary>
    public class RandomTheme : Theme { public RandomTheme(Chart chart) : base(chart) { } public override string Description => "Random"; }
    public class OperaTheme : Theme { public OperaTheme(Chart chart) : base(chart) { } public override string Description => "Opera"; }
    public class LookoutTheme : Theme { public LookoutTheme(Chart chart) : base(chart) { } public override string Description => "Lookout"; }
    public class GrayscaleTheme : Theme { public GrayscaleTheme(Chart chart) : base(chart) { } public override string Description => "Grayscale"; }
    public class FlatTheme : Theme { public FlatTheme(Chart chart) : base(chart) { } public override string Description => "Flat"; }
    public class ExcelTheme : Theme { public ExcelTheme(Chart chart) : base(chart) { } public override string Description => "Excel"; }
    public class ClassicTheme : Theme { public ClassicTheme(Chart chart) : base(chart) { } public override string Description => "Classic"; }
    public class BusinessTheme : Theme { public BusinessTheme(Chart chart) : base(chart) { } public override string Description => "Business"; }
    public class BlueSkyTheme : Theme { public BlueSkyTheme(Chart chart) : base(chart) { } public override string Description => "BlueSky"; }
    public class BlackIsBackTheme : Theme { public BlackIsBackTheme(Chart chart) : base(chart) { } public override string Description => "BlackIsBack"; }
    public class AndrosTheme : Theme { public AndrosTheme(Chart chart) : base(chart) { } public override string Description => "Andros"; }
    public static class ColorPalettes
    {
        public static readonly Color[][] Palettes = { new[] { Color.Red, Color.Green, Color.Yellow, Color.Blue, Color.White, Color.Gray, Color.Fuchsia, Color.Teal, Color.Navy, Color.Maroon } };
        /// <summary>
        /// Both overloads ignore their arguments and change no series colour, unlike TeeChart,
        /// which gives the chart's series the colours of the chosen palette.
        /// </summary>
        public static void ApplyPalette(Chart chart, int index) { }
        public static void ApplyPalette(Chart chart, Color[] palette) { }
    }
}

namespace Steema.TeeChart
{
    public class GetAxisLabelEventArgs : EventArgs
    {
        public GetAxisLabelEventArgs(Styles.Series series, int valueIndex, string labelText) { Series = series; ValueIndex = valueIndex; LabelText = labelText; }
        public Styles.Series Series { get; }
        public int ValueIndex { get; }
        public string LabelText { get; set; }
    }
    public delegate void GetAxisLabelEventHandler(object sender, GetAxisLabelEventArgs e);

    /// <summary>Prints the chart; there is no chart image here, so nothing goes to a printer.</summary>
    public class Printer
    {
        public bool Landscape { get; set; }
        public void Print() { }
        public void Preview() { }
    }

    public enum ChartClickedPartStyle { None, Legend, Axis, Series, Header, Footer, ChartRect, SeriesMarks, SeriesPointer, SubHeader, SubFooter, AxisTitle }

    /// <summary>What lies under a point of the chart.</summary>
    public struct ChartClickedPart
    {
        public ChartClickedPart(ChartClickedPartStyle part, int pointIndex, Styles.Series series, Axis axis) { Part = part; PointIndex = pointIndex; ASeries = series; AAxis = axis; }
        public ChartClickedPartStyle Part { get; set; }
        public int PointIndex { get; set; }
        public Styles.Series ASeries { get; set; }
        public Axis AAxis { get; set; }
    }

}

// Namespaces the parts import with nothing they call in them; each holds a note so the name exists.
namespace Steema.TeeChart.Printing { internal static class NamespaceDoc { } }
namespace Steema.TeeChart.Gdi { internal static class NamespaceDoc { } }
namespace Steema.TeeChart.Export
{
    /// <summary>The chart's export formats.</summary>
    public class Exports
    {
        internal Exports(TChart chart) { Image = new ImageExports(chart); }
        public ImageExports Image { get; }
    }
    public class ImageExports
    {
        internal ImageExports(TChart chart) { PNG = new PNGFormat(chart); }
        public PNGFormat PNG { get; }
    }
    /// <summary>The chart as a PNG picture (of the control's background: no chart is drawn here).</summary>
    public class PNGFormat
    {
        readonly TChart _Chart;
        internal PNGFormat(TChart chart) { _Chart = chart; }
        public int Width { get; set; }
        public int Height { get; set; }
        public void CopyToClipboard() { using (var b = _Chart.Bitmap(Width > 0 ? Width : _Chart.Width, Height > 0 ? Height : _Chart.Height)) Clipboard.SetImage(b); }
        public void Save(string fileName) { using (var b = _Chart.Bitmap(Width > 0 ? Width : _Chart.Width, Height > 0 ? Height : _Chart.Height)) b.Save(fileName, System.Drawing.Imaging.ImageFormat.Png); }
    }
}

namespace Steema.TeeChart.Tools
{
    /// <summary>Lets the user rotate a 3D chart with the mouse; no chart is drawn here, so nothing turns.</summary>
    public class Rotate : Tool
    {
        public Rotate() { }
        public Rotate(Chart chart) : base(chart) { }
        public MouseButtons Button { get; set; } = MouseButtons.Left;
        public bool Inverted { get; set; }
    }

    public enum DragPointStyles { Both, X, Y }
    public delegate void DragPointEventHandler(DragPoint sender, int index);

    /// <summary>Lets the user drag a series point; Drag reports the point index of a drag.</summary>
    public class DragPoint : Tool
    {
        public DragPoint() { }
        public DragPoint(Chart chart) : base(chart) { }
        public DragPointStyles Style { get; set; }
        public Cursor Cursor { get; set; } = Cursors.Hand;
        public Styles.Series Series { get; set; }
        public event DragPointEventHandler Drag;
        /// <summary>Tells the handlers that the point at index was dragged.</summary>
        public void OnDrag(int index) => Drag?.Invoke(this, index);
    }

    public enum NearestPointDirection { Both, Horizontal, Vertical }
    public enum NearestPointStyles { None, Circle, Rectangle, Diamond }

    /// <summary>Marks the point of a series nearest to the mouse; Point is its index (-1 for none).</summary>
    public class NearestPoint : Tool
    {
        public NearestPoint() { }
        public NearestPoint(Chart chart) : base(chart) { }
        public Styles.Series Series { get; set; }
        /// <summary>
        /// The stub tracks no mouse, so Point stays -1 until code sets it, unlike TeeChart, which
        /// updates it as the mouse moves over the series.
        /// </summary>
        public int Point { get; set; } = -1;
        public bool DrawLine { get; set; } = true;
        public NearestPointDirection Direction { get; set; }
        public NearestPointStyles Style { get; set; } = NearestPointStyles.Circle;
        public int Size { get; set; } = 10;
        public Drawing.ChartPen Pen { get; } = new Drawing.ChartPen();
        public Drawing.ChartBrush Brush { get; } = new Drawing.ChartBrush();
    }
}

namespace Steema.TeeChart.Functions { internal static class NamespaceDoc { } }
namespace Steema.TeeChart.Editors { internal static class NamespaceDoc { } }
namespace Steema.TeeChart.Events { internal static class NamespaceDoc { } }
namespace Steema.TeeChart.Interpolate { internal static class NamespaceDoc { } }
namespace Steema.TeeChart.Extras { internal static class NamespaceDoc { } }
