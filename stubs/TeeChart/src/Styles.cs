// Stand-in for the Steema TeeChart series styles (see TChart.cs). A series keeps its X and Y
// values, colour, title, marks and pens; ChangeType really swaps a series for one of another
// style, carrying its values and title over. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
    /// <summary>
    /// Stub enums of chart style options, a value list, point and series classes, and a family of
    /// series styles. Each Add appends to all four of a series' parallel lists (X values, Y values,
    /// labels, colours), and Delete and Clear remove from all four, so index i names the same point
    /// in each. Count follows the Y list. A point added without an X gets the current Count as its
    /// X. A null or missing Y is stored as NaN, which IsNull reads back and SetNull writes. The
    /// point indexer reads and writes these same lists.
    /// </summary>
    public enum MarksStyles { Value, Percent, Label, LabelPercent, LabelValue, Legend, PercentTotal, LabelPercentTotal, XValue, XY, SeriesTitle, PointIndex }
    public enum MarksTail { None, Short, Line, WithPointer }
    public enum PaletteStyles { Pale, Strong, GrayScale, InvGray, Rainbow }
    public enum TowerStyles { Cube, Rectangle, Cover, Cylinder, Arrow, Cone, Pyramid, SlantCube }
    public enum CandleStyles { CandleStick, CandleBar, OpenClose, Line }
    public enum PointerStyles { Rectangle, Circle, Triangle, DownTriangle, Cross, DiagCross, Star, Diamond, SmallDot, Nothing, LeftTriangle, RightTriangle, Sphere, PolishedSphere }
    public enum BarStyles { Rectangle, Pyramid, InvPyramid, Cylinder, Ellipse, Arrow, RectGradient, Cone, Bevel }
    public enum TreatNullsStyle { Skip, Ignore, DoNotPaint }
    public enum CustomStack { None, Stack, Stack100, Overlap, Side, SideAll }
    public enum MultiBars { None, Side, Stacked, Stacked100, SideAll, SelfStack }

    public class ValueList : IEnumerable<double>
    {
        /// <summary>The capacity new value lists start with.</summary>
        public static int DefaultCapacity { get; set; } = 1000;
        internal readonly List<double> Items = new List<double>();
        public string Name { get; set; }
        public bool DateTime { get; set; }
        public int Count => Items.Count;
        public double this[int index] { get => Items[index]; set => Items[index] = value; }
        public double[] Value => Items.ToArray();
        public double Maximum => Items.Count == 0 ? 0 : Max();
        public double Minimum => Items.Count == 0 ? 0 : Min();
        public double Total { get { double t = 0; foreach (var v in Items) t += v; return t; } }
        double Max() { double m = double.MinValue; foreach (var v in Items) if (v > m) m = v; return m; }
        double Min() { double m = double.MaxValue; foreach (var v in Items) if (v < m) m = v; return m; }
        public IEnumerator<double> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SeriesMarks : TextShape
    {
        public SeriesMarks() { Visible = false; }
        public MarksStyles Style { get; set; }
        public MarksTail TailStyle { get; set; }
        public bool FontSeriesColor { get; set; }
        public int DrawEvery { get; set; } = 1;
        public Series Series { get; internal set; }
        public ChartPen Arrow { get; } = new ChartPen();
        public int ArrowLength { get; set; } = 8;
    }

    public class SeriesPointer
    {
        public bool Visible { get; set; }
        public PointerStyles Style { get; set; }
        public int HorizSize { get; set; } = 4;
        public int VertSize { get; set; } = 4;
        public ChartBrush Brush { get; } = new ChartBrush();
        public ChartPen Pen { get; } = new ChartPen();
    }

    /// <summary>One point of a series, read and written through the series' indexer.</summary>
    /// <summary>One point of a series (its colour); SeriesXYPoint adds the values and label.</summary>
    public class SeriesPoint
    {
        protected readonly Series _Series; protected readonly int _Index;
        internal SeriesPoint(Series series, int index) { _Series = series; _Index = index; }
        public Color Color { get => _Series.Colors[_Index]; set => _Series.Colors[_Index] = value; }
    }

    public class SeriesXYPoint : SeriesPoint
    {
        internal SeriesXYPoint(Series series, int index) : base(series, index) { }
        public double X { get => _Series.XValues[_Index]; set => _Series.XValues[_Index] = value; }
        public double Y { get => _Series.YValues[_Index]; set => _Series.YValues[_Index] = value; }
        public string Label { get => _Series.Labels[_Index]; set => _Series.Labels[_Index] = value; }
    }

    public class SeriesLegend { public bool Visible { get; set; } = true; public string Text { get; set; } }

    /// <summary>A data series: X/Y values with labels and colours per point, and its look.</summary>
    public class Series
    {
        public Series() { Marks.Series = this; XValues = new ValueList { Name = "X" }; YValues = new ValueList { Name = "Y" }; }
        public Series(Chart chart) : this() { chart?.Series.Add(this); }
        public Chart Chart { get; set; }
        public string Title { get; set; }
        public bool Active { get; set; } = true;
        public bool Visible { get => Active; set => Active = value; }
        public Color Color { get; set; } = Color.Empty;
        public bool ColorEach { get; set; }
        public bool ShowInLegend { get => Legend.Visible; set => Legend.Visible = value; }
        public SeriesLegend Legend { get; } = new SeriesLegend();
        public SeriesMarks Marks { get; } = new SeriesMarks();
        public ChartPen Pen { get; } = new ChartPen();
        public ChartBrush Brush { get; } = new ChartBrush();
        public Gradient Gradient => Brush.Gradient;
        public ValueList XValues { get; private set; }
        public ValueList YValues { get; private set; }
        public List<string> Labels { get; private set; } = new List<string>();
        public List<Color> Colors { get; private set; } = new List<Color>();
        public int Count => YValues.Count;
        public object Tag { get; set; }
        public object DataSource { get; set; }
        public int Transparency { get; set; }
        public Axis VertAxisOf => Chart?.Axes.Left;
        public bool IsUpdating { get; private set; }
        public void BeginUpdate() { IsUpdating = true; }
        public void EndUpdate() { IsUpdating = false; Chart?.Invalidate(); }
        public int Add(double x, double y) => Add(x, y, null, Color.Empty);
        public int Add(double x, double y, Color color) => Add(x, y, null, color);
        public int Add(double x, double y, string label) => Add(x, y, label, Color.Empty);
        public int Add(double x, double y, string label, Color color) { XValues.Items.Add(x); YValues.Items.Add(y); Labels.Add(label); Colors.Add(color); return Count - 1; }
        public int Add(DateTime x, double y) => Add(x.ToOADate(), y);
        public int Add(DateTime x, double? y, Color color) => Add(x.ToOADate(), y ?? double.NaN, color);
        /// <summary>The first point inside the bottom axis' range (all points while the axis is automatic); -1 when none.</summary>
        public int FirstVisibleIndex { get { for (int i = 0; i < Count; i++) if (InRange(i)) return i; return -1; } }
        /// <summary>The last point inside the bottom axis' range; -1 when none.</summary>
        public int LastVisibleIndex { get { for (int i = Count - 1; i >= 0; i--) if (InRange(i)) return i; return -1; } }
        bool InRange(int i) { var axis = Chart?.Axes.Bottom; return axis == null || axis.Automatic || (XValues[i] >= axis.Minimum && XValues[i] <= axis.Maximum); }
        public int Add(double y) => Add(Count, y);
        public int Add(double y, string label) => Add(Count, y, label);
        public int Add(double y, string label, Color color) => Add(Count, y, label, color);
        public int Add(double[] xValues, double[] yValues) { for (int i = 0; i < yValues.Length; i++) Add(xValues[i], yValues[i]); return Count - 1; }
        public int Add(Array yValues) { foreach (var v in yValues) Add(Convert.ToDouble(v)); return Count - 1; }
        public int Add() { Add(Count, 0); return Count - 1; }
        public SeriesXYPoint this[int index] => new SeriesXYPoint(this, index);
        /// <summary>Makes the point a null point (no value): its Y becomes NaN.</summary>
        public void SetNull(int index) { YValues[index] = double.NaN; }
        public int Add(double? x, double? y, string label, Color color) => Add(x ?? Count, y ?? double.NaN, label, color);
        public int Add(object x, double? y, string label, Color color) => Add(x is DateTime d ? d.ToOADate() : x == null ? Count : Convert.ToDouble(x), y ?? double.NaN, label, color);
        public int Add(double? y, string label, Color color) => Add(Count, y ?? double.NaN, label, color);
        public void Delete(int index) { XValues.Items.RemoveAt(index); YValues.Items.RemoveAt(index); Labels.RemoveAt(index); Colors.RemoveAt(index); }
        public void Clear() { XValues.Items.Clear(); YValues.Items.Clear(); Labels.Clear(); Colors.Clear(); }
        public bool IsNull(int index) => double.IsNaN(YValues[index]);
        public void Repaint() => Chart?.Invalidate();
        public virtual string Description => GetType().Name;

        /// <summary>Replaces the series by a new one of the given style, keeping its values, title, colour and place in the chart.</summary>
        public static void ChangeType(ref Series series, Type newType)
        {
            if (series == null || newType == null || series.GetType() == newType) return;
            var created = (Series)Activator.CreateInstance(newType);
            created.Title = series.Title;
            created.Color = series.Color;
            created.Active = series.Active;
            created.Tag = series.Tag;
            created.XValues = series.XValues;
            created.YValues = series.YValues;
            created.Labels = series.Labels;
            created.Colors = series.Colors;
            var chart = series.Chart;
            if (chart != null)
            {
                int index = chart.Series.IndexOf(series);
                if (index >= 0) chart.Series[index] = created; else chart.Series.Add(created);
            }
            series = created;
        }
    }

    public class CustomPoint : Series
    {
        public SeriesPointer Pointer { get; } = new SeriesPointer();
        public bool Stairs { get; set; }
        public TreatNullsStyle TreatNulls { get; set; }
        public CustomStack Stacked { get; set; }
    }
    public class Custom : CustomPoint
    {
        public ChartPen LinePen { get; } = new ChartPen();
        public bool ClickableLine { get; set; }
        public bool Smoothed { get; set; }
    }
    public class Line : Custom { public Line() { } public Line(Chart chart) : base() { chart?.Series.Add(this); } }
    public class FastLine : Series { public FastLine() { } public FastLine(Chart chart) : base(chart) { } public ChartPen LinePen => Pen; public TreatNullsStyle TreatNulls { get; set; } public bool DrawAllPoints { get; set; } = true; }
    public class Points : CustomPoint { public Points() { Pointer.Visible = true; } }
    public class Area : Custom { public bool GradientRelative { get; set; } public MultiAreas MultiArea { get; set; } public ChartPen AreaLines { get; } = new ChartPen(); }
    public enum MultiAreas { None, Stacked, Stacked100 }
    public class CustomBar : Series
    {
        public BarStyles BarStyle { get; set; }
        public MultiBars MultiBar { get; set; }
        public int BarWidthPercent { get; set; } = 70;
        public bool Dark3D { get; set; } = true;
    }
    public class Bar : CustomBar { }
    public class HorizBar : CustomBar { public int BarHeightPercent { get; set; } = 70; }
    public class Histogram : Series { public TreatNullsStyle TreatNulls { get; set; } }
    public class Pie : Series { public int Circled { get; set; } }
    public class Donut : Pie { public int DonutPercent { get; set; } = 50; }
    public class Pyramid : Series { }
    public class CustomPolar : CustomPoint { }
    public class Polar : CustomPolar { public bool Circled { get; set; } }
    public class Radar : CustomPolar { }
    public class Smith : CustomPolar { public string ImagSymbol { get; set; } = "i"; public ChartFont RLabelsFont { get; } = new ChartFont(); public ChartFont CLabelsFont { get; } = new ChartFont(); }
    public class Custom3D : Series {
        public int Add(double x, double? y, double z) => Add(x, y, z, Color.Empty);
        public int Add(double x, double? y, double z, Color color) { int i = Add(x, y ?? double.NaN, color); ZValues.Items.Add(z); return i; }
        public bool UsePalette { get; set; } public bool UseColorRange { get; set; } = true; public PaletteStyles PaletteStyle { get; set; } public bool IrregularGrid { get; set; } public bool SmoothPalette { get; set; } public ValueList ZValues { get; } = new ValueList { Name = "Z" }; }
    public class Custom3DGrid : Custom3D { }
    public class Surface : Custom3DGrid { public bool WireFrame { get; set; } public bool DotFrame { get; set; } }
    public class IsoSurface : Surface { }
    public class TriSurface : Custom3D { public bool HideTriangles { get; set; } public bool CacheTriangles { get; set; } }
    public class Tower : Custom3DGrid { public TowerStyles TowerStyle { get; set; } }
    public class Contour : Custom3DGrid { }
    public class Volume : Custom { public bool InflateMargins { get; set; } }
    public class HighLow : Series { }
    public class Candle : Series { public CandleStyles Style { get; set; } public TreatNullsStyle TreatNulls { get; set; } }
    public class Gantt : Points { }
    public class Bubble : Points { public bool Squared { get; set; } public bool UseVerticalAxis { get; set; } }
    public class Bezier : Custom { }
    public class Points3D : Custom3D { public TreatNullsStyle TreatNulls { get; set; } public SeriesPointer Pointer { get; } = new SeriesPointer(); public ChartPen LinePen { get; } = new ChartPen(); }
    public class Vector3D : Custom3D { }
    public class Bar3D : CustomBar { }
    public class Arrow : Points { public int ArrowWidth { get; set; } public int ArrowHeight { get; set; } }
}
