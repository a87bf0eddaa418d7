// Stand-in for the MindFusion diagramming library (MindFusion.Diagramming and its WinForms view),
// which can't be had here. Only the members the parts call are declared. The diagram is a real
// in-memory model: nodes, table nodes with rows, columns and cells, links between them, the
// selection and the events raised when items are added, selected or removed. Drawing, undo,
// link routing, automatic layouts and diagram files are plain stand-ins (nothing is drawn,
// arranged or saved beyond what is kept here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MindFusion.Drawing;
using Brush = MindFusion.Drawing.Brush;
using Pen = MindFusion.Drawing.Pen;

namespace MindFusion.Diagramming
{
    public enum Behavior { Default, DrawLinks, DrawShapes, DrawTables, Modify, DoNothing, LinkShapes, LinkTables, Pan, SelectOnly }
    public enum DelKeyAction { None, NoAction = None, DeleteSelectedItems, DeleteActiveItem }
    public enum LinkStyle { Polyline, Bezier, Cascading }
    public enum ShowAnchors { Always, Never, Auto, RectShapes, Selected }
    public enum SnapToAnchor { OnCreate, OnCreateOrModify }
    public enum HandlesStyle { SquareHandles, DashFrame, HatchFrame, HatchHandles, HatchHandles2, HatchHandles3, EasyMove, MoveOnly, InvisibleMove, Custom }
    public enum ColumnStyle { FixedWidth, AutoWidth }
    public enum CustomDraw { None, Additional, Full, AdditionalOnTop, ShadowOnly }
    public enum CellFrameStyle { None, Simple, System3D }
    public enum TableStyle { Rectangle, RoundedRectangle, Ellipse }
    public enum ArrowHeads { None, Arrow, PointerArrow, Triangle, Circle, Rhombus, BowArrow, Tetragon, Quill }
    public enum ShadowsStyle { None, OneLevel, ZOrder }
    public enum ExpandButtonPosition { OuterLeft, OuterRight, OuterUpperLeft, OuterUpperRight, OuterLowerLeft, OuterLowerRight, BottomCenter }
    public enum LinkCrossings { Straight, Arcs, Gaps }
    [Flags] public enum AdjustmentHandles { None = 0, ResizeTopLeft = 1, ResizeTopRight = 2, ResizeBottomRight = 4, ResizeBottomLeft = 8, ResizeTopCenter = 16, ResizeMiddleRight = 32, ResizeBottomCenter = 64, ResizeMiddleLeft = 128, Move = 256, Rotate = 512, All = 1023 }

    /// <summary>A drawing effect applied to every node (kept, not drawn).</summary>
    public abstract class NodeEffect { }
    public class AeroEffect : NodeEffect
    {
        public Color InnerOutlineColor { get; set; }
        public float Opacity { get; set; } = 1;
        public Color ShadeColor { get; set; }
    }

    /// <summary>An anchor point of a node or table row, in percent of its bounds.</summary>
    public class AnchorPoint : ICloneable
    {
        public AnchorPoint(float x, float y, bool allowIncoming, bool allowOutgoing, Color color, int column)
        {
            X = x; Y = y; AllowIncoming = allowIncoming; AllowOutgoing = allowOutgoing; Color = color; Column = column;
        }
        public float X { get; set; }
        public float Y { get; set; }
        public bool AllowIncoming { get; set; }
        public bool AllowOutgoing { get; set; }
        public Color Color { get; set; }
        /// <summary>The table column the anchor sits in.</summary>
        public int Column { get; set; }
        public object Tag { get; set; }
        public object Clone() => MemberwiseClone();
    }

    public class AnchorPattern
    {
        public AnchorPattern(AnchorPoint[] points) { Points = new List<AnchorPoint>(points); }
        public List<AnchorPoint> Points { get; }
    }

    public abstract class DiagramItem
    {
        public Diagram Parent { get; internal set; }
        public object Tag { get; set; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
        public Pen Pen { get; set; }
        public Brush Brush { get; set; }
        public Font Font { get; set; } = SystemFonts.DefaultFont;
        public bool Visible { get; set; } = true;
        public bool Locked { get; set; }
        public bool Selected
        {
            get => Parent != null && Parent.Selection.Items.Contains(this);
            set
            {
                if (Parent == null || value == Selected) return;
                if (value) Parent.Selection.AddItem(this); else Parent.Selection.RemoveItem(this);
            }
        }
        /// <summary>Brings the item to the top of the z-order.</summary>
        public void ZTop() { if (Parent != null) { Parent.Items.RawRemove(this); Parent.Items.RawAdd(this); } }
        /// <summary>Sends the item to the bottom of the z-order.</summary>
        public void ZBottom() { if (Parent != null) { Parent.Items.RawRemove(this); Parent.Items.RawInsert(0, this); } }
    }

    public class DiagramNode : DiagramItem
    {
        public DiagramNode() { }
        public DiagramNode(Diagram parent) { Parent = parent; }
        public RectangleF Bounds { get; set; }
        public AdjustmentHandles EnabledHandles { get; set; } = AdjustmentHandles.All;
        public HandlesStyle HandlesStyle { get; set; }
        public bool Expanded { get; set; } = true;
        public bool Expandable { get; set; }
        public AnchorPattern AnchorPattern { get; set; }
        public void Move(float x, float y) { Bounds = new RectangleF(x, y, Bounds.Width, Bounds.Height); }
        public void Resize(float width, float height) { Bounds = new RectangleF(Bounds.X, Bounds.Y, width, height); }
        public List<DiagramLink> IncomingLinks => Parent == null ? new List<DiagramLink>() : Parent.Links.Where(l => l.Destination == this).ToList();
        public List<DiagramLink> OutgoingLinks => Parent == null ? new List<DiagramLink>() : Parent.Links.Where(l => l.Origin == this).ToList();
        public List<DiagramLink> GetAllIncomingLinks() => IncomingLinks;
        public List<DiagramLink> GetAllOutgoingLinks() => OutgoingLinks;
        public List<DiagramLink> GetAllLinks() => IncomingLinks.Concat(OutgoingLinks).ToList();
    }

    public class ShapeNode : DiagramNode
    {
        public ShapeNode() { }
        public ShapeNode(Diagram parent) : base(parent) { }
        public Image Image { get; set; }
        public CustomDraw CustomDraw { get; set; }
    }

    public class TableNode : DiagramNode
    {
        public class Column
        {
            public float Width { get; set; } = 20;
            public ColumnStyle ColumnStyle { get; set; }
        }

        public class Row
        {
            public Row() { }
            public Row(TableNode table) { Table = table; }
            public TableNode Table { get; internal set; }
            public float Height { get; set; } = 6;
            public AnchorPattern AnchorPattern { get; set; }
            public int Index => Table == null ? -1 : Table.Rows.IndexOf(this);
            public List<DiagramLink> IncomingLinks => Table?.Parent == null ? new List<DiagramLink>() : Table.Parent.Links.Where(l => l.DestinationConnection.Node == Table && l.DestinationConnection.Row == Index).ToList();
            public List<DiagramLink> OutgoingLinks => Table?.Parent == null ? new List<DiagramLink>() : Table.Parent.Links.Where(l => l.OriginConnection.Node == Table && l.OriginConnection.Row == Index).ToList();
        }

        public class Cell
        {
            public object Tag { get; set; }
            public string Text { get; set; } = string.Empty;
            public string ToolTip { get; set; }
            public Image Image { get; set; }
            public ImageAlign ImageAlign { get; set; }
            public StringFormat TextFormat { get; set; } = new StringFormat();
            public Color TextColor { get; set; }
            public Brush Brush { get; set; }
            public int ColumnSpan { get; set; } = 1;
            public int RowSpan { get; set; } = 1;
        }

        public class RowCollection : List<Row> { }
        public class ColumnCollection : List<Column> { }

        readonly List<List<Cell>> _Cells = new List<List<Cell>>();

        public TableNode() { }
        public TableNode(Diagram parent) : base(parent) { }

        public RowCollection Rows { get; } = new RowCollection();
        public ColumnCollection Columns { get; } = new ColumnCollection();

        public int RowCount
        {
            get => Rows.Count;
            set
            {
                while (Rows.Count < value) Rows.Add(new Row(this));
                if (Rows.Count > value) Rows.RemoveRange(value, Rows.Count - value);
            }
        }

        public int ColumnCount
        {
            get => Columns.Count;
            set
            {
                while (Columns.Count < value) Columns.Add(new Column());
                if (Columns.Count > value) Columns.RemoveRange(value, Columns.Count - value);
            }
        }

        /// <summary>The cell at a column and row; cells follow their row when rows are removed.</summary>
        public Cell this[int column, int row]
        {
            get
            {
                if (column < 0 || column >= ColumnCount || row < 0 || row >= RowCount) throw new ArgumentOutOfRangeException();
                var r = Rows[row];
                var key = _CellRows.TryGetValue(r, out var list) ? list : (_CellRows[r] = new List<Cell>());
                while (key.Count <= column) key.Add(new Cell());
                return key[column];
            }
        }
        readonly Dictionary<Row, List<Cell>> _CellRows = new Dictionary<Row, List<Cell>>();

        public int AddRow() { Rows.Add(new Row(this)); return Rows.Count - 1; }
        public void DeleteRow(int row) { _CellRows.Remove(Rows[row]); Rows.RemoveAt(row); }

        public string Caption { get; set; }
        public float CaptionHeight { get; set; } = 5;
        public Color CaptionColor { get; set; }
        public StringFormat CaptionFormat { get; set; } = new StringFormat();
        public TableStyle Style { get; set; }
        public bool Scrollable { get; set; }
        public CustomDraw CustomDraw { get; set; }
        public CustomDraw CellCustomDraw { get; set; }
        public CellFrameStyle CellFrameStyle { get; set; }
        public float RowHeight { get; set; } = 6;
    }

    /// <summary>Where a link attaches: a node and, for a table, the row.</summary>
    public class Connection
    {
        internal Connection(DiagramNode node, int row) { Node = node; Row = row; }
        public DiagramNode Node { get; }
        public int Row { get; }
    }

    public class DiagramLink : DiagramItem
    {
        public DiagramLink(Diagram parent) { Parent = parent; }
        public DiagramLink(Diagram parent, DiagramNode origin, DiagramNode destination) : this(parent) { Origin = origin; Destination = destination; }
        public DiagramNode Origin { get; set; }
        public DiagramNode Destination { get; set; }
        /// <summary>The origin row for a link from a table node, else -1.</summary>
        public int OriginIndex { get; set; } = -1;
        public int DestinationIndex { get; set; } = -1;
        public int OriginAnchor { get; set; } = -1;
        public int DestinationAnchor { get; set; } = -1;
        public Connection OriginConnection => new Connection(Origin, OriginIndex);
        public Connection DestinationConnection => new Connection(Destination, DestinationIndex);
        public ArrowHeads HeadShape { get; set; }
        public ArrowHeads BaseShape { get; set; }
        public float HeadShapeSize { get; set; }
        public float BaseShapeSize { get; set; }
        public Pen HeadPen { get; set; }
        public bool DrawCrossings { get; set; } = true;
        /// <summary>
        /// The flag is only stored and no route is ever computed, whereas in the library a link
        /// with AutoRoute set is routed around the nodes in its way and routed again when they
        /// move.
        /// </summary>
        public bool AutoRoute { get; set; }
        /// <summary>Plain stand-in: a link keeps its end points, no route is computed.</summary>
        public void Route() { }
    }

    /// <summary>
    /// A live list of diagram items: adding, removing or clearing through it acts on the
    /// diagram (or on the selection) it belongs to, as the library's collections do.
    /// </summary>
    public class ItemCollection<T> : System.Collections.ObjectModel.Collection<T> where T : DiagramItem
    {
        internal Action<T> OnAdd, OnRemove;
        protected override void InsertItem(int index, T item)
        {
            if (Contains(item)) return;
            if (OnAdd != null) OnAdd(item); else base.InsertItem(index, item);
        }
        protected override void RemoveItem(int index)
        {
            if (OnRemove != null) OnRemove(this[index]); else base.RemoveItem(index);
        }
        protected override void ClearItems()
        {
            if (OnRemove == null) { base.ClearItems(); return; }
            foreach (var item in this.ToArray()) OnRemove(item);
        }
        internal void RawAdd(T item) { if (!Contains(item)) base.InsertItem(Count, item); }
        internal void RawInsert(int index, T item) { base.InsertItem(index, item); }
        internal void RawRemove(T item) { var i = IndexOf(item); if (i >= 0) base.RemoveItem(i); }
    }
    public class DiagramItemCollection : ItemCollection<DiagramItem> { }
    public class DiagramNodeCollection : ItemCollection<DiagramNode> { }
    public class DiagramLinkCollection : ItemCollection<DiagramLink> { }
    public class GroupCollection : List<object> { }

    public class Selection
    {
        readonly Diagram _Diagram;
        internal Selection(Diagram diagram)
        {
            _Diagram = diagram;
            Items.OnAdd = i => AddItem(i); Items.OnRemove = i => RemoveItem(i);
            Nodes.OnAdd = i => AddItem(i); Nodes.OnRemove = i => RemoveItem(i);
            Links.OnAdd = i => AddItem(i); Links.OnRemove = i => RemoveItem(i);
        }
        public DiagramItemCollection Items { get; } = new DiagramItemCollection();
        public DiagramNodeCollection Nodes { get; } = new DiagramNodeCollection();
        public DiagramLinkCollection Links { get; } = new DiagramLinkCollection();
        public bool AddItem(DiagramItem item)
        {
            if (Items.Contains(item)) return false;
            Items.RawAdd(item);
            if (item is DiagramNode n) Nodes.RawAdd(n);
            if (item is DiagramLink l) Links.RawAdd(l);
            _Diagram.OnSelected(item);
            return true;
        }
        public bool RemoveItem(DiagramItem item)
        {
            if (!Items.Contains(item)) return false;
            Items.RawRemove(item);
            if (item is DiagramNode n) Nodes.RawRemove(n);
            if (item is DiagramLink l) Links.RawRemove(l);
            _Diagram.OnDeselected(item);
            return true;
        }
        public void Clear() { foreach (var item in Items.ToArray()) RemoveItem(item); }
    }

    public class Factory
    {
        readonly Diagram _Diagram;
        internal Factory(Diagram diagram) { _Diagram = diagram; }
        public DiagramLink CreateDiagramLink(DiagramNode origin, DiagramNode destination)
        {
            // Only the pen and the two end shapes come from the diagram's defaults, so
            // HeadShapeSize and BaseShapeSize stay 0 on new links here, whereas the library also
            // sizes the arrowheads of new links from LinkHeadShapeSize and LinkBaseShapeSize.
            var link = new DiagramLink(_Diagram, origin, destination) { Pen = _Diagram.LinkPen, HeadShape = _Diagram.LinkHeadShape, BaseShape = _Diagram.LinkBaseShape };
            _Diagram.Add(link);
            return link;
        }
        public DiagramLink CreateDiagramLink(TableNode origin, int originRow, TableNode destination, int destinationRow)
        {
            var link = CreateDiagramLink(origin, destination);
            link.OriginIndex = originRow; link.DestinationIndex = destinationRow;
            return link;
        }
        public TableNode CreateTableNode(float x, float y, float width, float height)
        {
            // The new table keeps its own RowHeight and CaptionHeight and gets no Pen, whereas the
            // library takes these from the diagram's TableRowHeight, TableCaptionHeight and
            // TablePen.
            var table = new TableNode(_Diagram) { Bounds = new RectangleF(x, y, width, height) };
            _Diagram.Add(table);
            return table;
        }
        public ShapeNode CreateShapeNode(float x, float y, float width, float height)
        {
            var shape = new ShapeNode(_Diagram) { Bounds = new RectangleF(x, y, width, height) };
            _Diagram.Add(shape);
            return shape;
        }
    }

    /// <summary>Plain stand-in for the undo manager: it keeps its settings, records nothing.</summary>
    public class UndoManager
    {
        public bool UndoEnabled { get; set; }
        public CommandHistory History { get; } = new CommandHistory();
        public void Undo() { }
        public void Redo() { }
    }
    public class CommandHistory { public int Capacity { get; set; } }

    /// <summary>Plain stand-in for the link router: links keep the routes they have.</summary>
    public class LinkRouter
    {
        public void RouteLinks(IEnumerable links) { }
    }

    public class Diagram : System.ComponentModel.Component
    {
        public Diagram()
        {
            Selection = new Selection(this);
            Factory = new Factory(this);
            Items.OnAdd = Add; Items.OnRemove = RemoveItem;
            Nodes.OnAdd = Add; Nodes.OnRemove = RemoveItem;
            Links.OnAdd = Add; Links.OnRemove = RemoveItem;
        }

        public DiagramItemCollection Items { get; } = new DiagramItemCollection();
        public DiagramNodeCollection Nodes { get; } = new DiagramNodeCollection();
        public DiagramLinkCollection Links { get; } = new DiagramLinkCollection();
        public GroupCollection Groups { get; } = new GroupCollection();
        public Selection Selection { get; }
        public Factory Factory { get; }
        public UndoManager UndoManager { get; } = new UndoManager();
        public LinkRouter LinkRouter { get; set; } = new LinkRouter();
        public DiagramItem ActiveItem { get; set; }
        public object Tag { get; set; }
        public RectangleF Bounds { get; set; } = new RectangleF(0, 0, 210, 297);

        public Brush BackBrush { get; set; }
        public bool AllowUnanchoredLinks { get; set; } = true;
        public LinkStyle LinkStyle { get; set; }
        public ShowAnchors ShowAnchors { get; set; }
        public SnapToAnchor SnapToAnchor { get; set; }
        public ArrowHeads LinkHeadShape { get; set; } = ArrowHeads.Arrow;
        public ArrowHeads LinkBaseShape { get; set; }
        public float LinkHeadShapeSize { get; set; } = 5;
        public float LinkBaseShapeSize { get; set; } = 5;
        public Pen LinkPen { get; set; } = new Pen(Color.Black);
        public Pen TablePen { get; set; } = new Pen(Color.Black);
        public LinkCrossings LinkCrossings { get; set; }
        public float CrossingRadius { get; set; }
        public float TableRowHeight { get; set; } = 6;
        public float TableCaptionHeight { get; set; } = 5;
        public CustomDraw TableCustomDraw { get; set; }
        public CustomDraw CellCustomDraw { get; set; }
        public CustomDraw ShapeCustomDraw { get; set; }
        public bool ShowGrid { get; set; }
        public Color GridColor { get; set; }
        public bool ShowDisabledHandles { get; set; }
        public ShadowsStyle ShadowsStyle { get; set; }
        public bool SelectionOnTop { get; set; }
        public bool RecursiveExpand { get; set; }
        public bool NodesExpandable { get; set; }
        public List<NodeEffect> NodeEffects { get; } = new List<NodeEffect>();
        public ExpandButtonPosition ExpandButtonPosition { get; set; }

        /// <summary>
        /// In this stub NodeSelected and NodeDeselected are raised only through Selection, and
        /// NodeDeleted only through RemoveItem. NodeCreated, NodeModified, NodeClicked and
        /// NodeDoubleClicked are never raised because no user input reaches the diagram; the
        /// library raises them when the user draws, changes or clicks a node.
        /// </summary>
        public event NodeEventHandler NodeCreated, NodeModified, NodeClicked, NodeDoubleClicked, NodeSelected, NodeDeselected, NodeDeleted;
        /// <summary>
        /// NodeDeleting is raised by RemoveItem and can cancel it there. NodeModifying is never
        /// raised, whereas the library raises it while the user moves or resizes a node so that
        /// handlers can refuse the change.
        /// </summary>
        public event NodeValidationEventHandler NodeModifying, NodeDeleting;
        /// <summary>
        /// LinkSelected, LinkDeselected and LinkDeleted come from Selection and RemoveItem as for
        /// nodes. LinkCreated, LinkModified and LinkClicked are never raised here, unlike the
        /// library, where the user drawing, reshaping or clicking a link raises them.
        /// </summary>
        public event LinkEventHandler LinkCreated, LinkModified, LinkClicked, LinkSelected, LinkDeselected, LinkDeleted;
        /// <summary>
        /// Never raised in this stub, so a handler can't refuse a link; the library raises it while
        /// the user draws a link and drops the link when Cancel is set.
        /// </summary>
        public event LinkValidationEventHandler LinkCreating;
        /// <summary>
        /// DrawNode, DrawCell and Clicked are never raised, since nothing is drawn or clicked here.
        /// The library raises DrawNode and DrawCell when it draws items whose CustomDraw asks for
        /// it, and raises Clicked when the user clicks an empty part of the diagram.
        /// </summary>
        public event DrawNodeEventHandler DrawNode;
        public event DrawCellEventHandler DrawCell;
        public event DiagramEventHandler Clicked;

        /// <summary>Adds a node or link made outside the factory.</summary>
        public void Add(DiagramItem item)
        {
            if (Items.Contains(item)) return;
            item.Parent = this;
            Items.RawAdd(item);
            if (item is DiagramNode node) Nodes.RawAdd(node);
            if (item is DiagramLink link) Links.RawAdd(link);
        }

        /// <summary>Removes an item; a node takes its links with it. NodeDeleting may cancel.</summary>
        public void RemoveItem(DiagramItem item)
        {
            if (item is DiagramNode node)
            {
                var args = new NodeValidationEventArgs(node);
                NodeDeleting?.Invoke(this, args);
                if (args.Cancel) return;
                foreach (var link in node.GetAllLinks()) RemoveItem(link);
            }
            if (!Items.Contains(item)) return;
            Selection.RemoveItem(item);
            Items.RawRemove(item);
            if (item is DiagramNode n) { Nodes.RawRemove(n); NodeDeleted?.Invoke(this, new NodeEventArgs(n)); }
            if (item is DiagramLink l) { Links.RawRemove(l); LinkDeleted?.Invoke(this, new LinkEventArgs(l)); }
            if (ActiveItem == item) ActiveItem = null;
        }

        public void ClearAll()
        {
            Selection.Clear();
            foreach (var item in Items.ToArray()) { Items.RawRemove(item); item.Parent = null; }
            foreach (var n in Nodes.ToArray()) Nodes.RawRemove(n);
            foreach (var l in Links.ToArray()) Links.RawRemove(l);
            Groups.Clear();
            ActiveItem = null;
        }

        public void SelectAll() { foreach (var item in Items) Selection.AddItem(item); }

        /// <summary>Fits the diagram's bounds to its nodes plus a margin.</summary>
        public void ResizeToFitItems(float margin) => ResizeToFitItems(margin, false);

        /// <summary>Fits the bounds to the nodes plus a margin; with onlyGrow the bounds never shrink.</summary>
        public void ResizeToFitItems(float margin, bool onlyGrow)
        {
            if (Nodes.Count == 0) return;
            var r = Nodes.Select(n => n.Bounds).Aggregate(RectangleF.Union);
            var fit = RectangleF.FromLTRB(Math.Min(0, r.Left - margin), Math.Min(0, r.Top - margin), r.Right + margin, r.Bottom + margin);
            Bounds = onlyGrow ? RectangleF.Union(Bounds, fit) : fit;
        }

        public SizeF MeasureString(string text, Font font, int maxWidth, StringFormat format)
        {
            using (var bmp = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bmp))
            {
                g.PageUnit = GraphicsUnit.Millimeter;
                return g.MeasureString(text ?? string.Empty, font, maxWidth, format);
            }
        }

        /// <summary>Plain stand-in: an empty image of the diagram's size.</summary>
        public Image CreateImage() => new Bitmap(Math.Max(1, (int)Bounds.Width), Math.Max(1, (int)Bounds.Height));

        /// <summary>Plain stand-in: the diagram file format is not rebuilt; the text last loaded is kept and given back.</summary>
        public string SaveToString() => _Loaded ?? string.Empty;
        /// <summary>
        /// No items come back from the text. After this call the diagram is empty and the text is
        /// only kept for SaveToString, unlike the library, which rebuilds the saved nodes, links
        /// and settings.
        /// </summary>
        public void LoadFromString(string text) { ClearAll(); _Loaded = text; }
        string _Loaded;

        internal void OnSelected(DiagramItem item)
        {
            if (item is DiagramNode n) NodeSelected?.Invoke(this, new NodeEventArgs(n));
            if (item is DiagramLink l) LinkSelected?.Invoke(this, new LinkEventArgs(l));
        }
        internal void OnDeselected(DiagramItem item)
        {
            if (item is DiagramNode n) NodeDeselected?.Invoke(this, new NodeEventArgs(n));
            if (item is DiagramLink l) LinkDeselected?.Invoke(this, new LinkEventArgs(l));
        }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public delegate void NodeValidationEventHandler(object sender, NodeValidationEventArgs e);
    public delegate void LinkEventHandler(object sender, LinkEventArgs e);
    public delegate void LinkValidationEventHandler(object sender, LinkValidationEventArgs e);
    public delegate void DrawNodeEventHandler(object sender, DrawNodeEventArgs e);
    public delegate void DrawCellEventHandler(object sender, DrawCellEventArgs e);
    public delegate void DiagramEventHandler(object sender, DiagramEventArgs e);

    public class DiagramEventArgs : EventArgs
    {
        public DiagramEventArgs() { }
        public DiagramEventArgs(System.Windows.Forms.MouseButtons button, PointF position) { MouseButton = button; MousePosition = position; }
        public System.Windows.Forms.MouseButtons MouseButton { get; }
        public PointF MousePosition { get; }
    }

    public class NodeEventArgs : DiagramEventArgs
    {
        public NodeEventArgs(DiagramNode node) { Node = node; }
        public NodeEventArgs(DiagramNode node, System.Windows.Forms.MouseButtons button, PointF position) : base(button, position) { Node = node; }
        public DiagramNode Node { get; }
    }

    public class NodeValidationEventArgs : NodeEventArgs
    {
        public NodeValidationEventArgs(DiagramNode node) : base(node) { }
        public bool Cancel { get; set; }
    }

    public class LinkEventArgs : DiagramEventArgs
    {
        public LinkEventArgs(DiagramLink link) { Link = link; }
        public DiagramLink Link { get; }
    }

    public class LinkValidationEventArgs : LinkEventArgs
    {
        public LinkValidationEventArgs(DiagramLink link) : base(link) { }
        public bool Cancel { get; set; }
    }

    public class DrawNodeEventArgs : EventArgs
    {
        public DrawNodeEventArgs(Graphics graphics, DiagramNode node, bool shadow, RectangleF bounds) { Graphics = graphics; Node = node; Shadow = shadow; Bounds = bounds; }
        public Graphics Graphics { get; }
        public DiagramNode Node { get; }
        public bool Shadow { get; }
        public RectangleF Bounds { get; }
    }

    public class DrawCellEventArgs : EventArgs
    {
        public DrawCellEventArgs(Graphics graphics, TableNode table, int column, int row, RectangleF bounds) { Graphics = graphics; Table = table; Column = column; Row = row; Bounds = bounds; }
        public Graphics Graphics { get; }
        public TableNode Table { get; }
        public int Column { get; }
        public int Row { get; }
        public RectangleF Bounds { get; }
        public TableNode.Cell Cell => Table[Column, Row];
    }
}

namespace MindFusion.Diagramming.Layout
{
    /// <summary>Plain stand-ins for the automatic layouts: Arrange leaves the nodes where they are.</summary>
    public abstract class Layout { public virtual bool Arrange(Diagram diagram) => true; }
    public class AnnealLayout : Layout { }
    public class CircularLayout : Layout { }
    public class FlowLayout : Layout { }
    public class FlowchartLayout : Layout { }
    public class GridLayout : Layout { }
    public class LayeredLayout : Layout { }
    public class OrthogonalLayout : Layout { }
    public class SpringLayout : Layout { }
    public class TopologicalLayout : Layout { }
    public class TreeLayout : Layout { }
}

namespace MindFusion.Common.Collections
{
    public static class CollectionExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action) { foreach (var item in items) action(item); }
    }
}
