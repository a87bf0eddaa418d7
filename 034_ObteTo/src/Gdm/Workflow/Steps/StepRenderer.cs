/*
 * Draws workflow steps and styles the diagram that holds them. Its shared pens, font, anchor
 * images and string format are created once and exposed through static properties. DrawNode and
 * DrawCell are entry points for the diagram's custom-draw events. When a node's Tag is an
 * AbstractStep, they wrap the event in DrawStepEventArgs or DrawTransitionEventArgs and hand it to
 * the step. The Draw* shape methods fill a step's bounds with a gradient from its LightColor to
 * its DarkColor and outline it in BorderColor, building outlines with the Get* path helpers.
 * ApplyTheme sets diagram-wide options and restyles every existing node and link.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MindFusion.Diagramming;
using MindFusion.Diagramming.WinForms;
using ObteTo.Gdm;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Workflow.JbpmXml;

namespace ObteTo.Gdm.Workflow.Steps
{
	internal class StepRenderer
	{
		#region "Fields"
		/// <summary>
		/// Fixed at false, so ApplyTheme adds an Aero node effect instead of switching on full
		/// custom drawing.
		/// </summary>
		private static readonly bool _EnableThemes = false;
		/// <summary>
		/// Fixed at false, so DrawRoundedRectangle uses the plain gradient fill.
		/// </summary>
		private static readonly bool _GlossyEffect = false;
		private static readonly Color _BorderColor = Color.FromArgb(200, 200, 200);
		private static readonly MindFusion.Drawing.Pen _DefaultPen = new MindFusion.Drawing.Pen(Color.FromArgb(83, 83, 83));
		private static readonly MindFusion.Drawing.Pen _DefaultLinkPen = new MindFusion.Drawing.Pen(Color.FromArgb(83, 83, 83));
		/// <summary>
		/// The status link pens are static shared instances; any change to one affects every link
		/// using it.
		/// </summary>
		private static readonly MindFusion.Drawing.Pen _SuccessLinkPen = new MindFusion.Drawing.Pen(Color.MediumSeaGreen, 0.5F);
		private static readonly MindFusion.Drawing.Pen _RunningLinkPen = new MindFusion.Drawing.Pen(Color.DodgerBlue, 0.5F);
		private static readonly MindFusion.Drawing.Pen _WarningLinkPen = new MindFusion.Drawing.Pen(Color.Gold, 0.5F);
		private static readonly MindFusion.Drawing.Pen _ErrorLinkPen = new MindFusion.Drawing.Pen(Color.Red, 0.5F);
		private static readonly MindFusion.Drawing.Pen _InactiveLinkPen = new MindFusion.Drawing.Pen(SystemColors.GrayText);
		private static readonly MindFusion.Drawing.Pen _SelectedLinkPen = new MindFusion.Drawing.Pen(Color.OrangeRed);
		private static readonly Font _DefaultFont = new Font(@"Segoe UI", 10.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
		/// <summary>
		/// The anchor images are loaded from resources once, when the class is first used.
		/// </summary>
		private static readonly Image _ForwardAnchor = ResModule.LoadResImage(@"Next", ImageSize.Small);
		private static readonly Image _ForwardInputAnchor = ResModule.LoadResImage(@"NextInput", ImageSize.Small);
		private static readonly Image _BackwardAnchor = ResModule.LoadResImage(@"Previous", ImageSize.Small);
		private static readonly Image _BackwardInputAnchor = ResModule.LoadResImage(@"PreviousInput", ImageSize.Small);
		private static readonly StringFormat _MiddleAlign = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
		/// <summary>
		/// These match the TableRowHeight and TableCaptionHeight values that ApplyTheme writes to
		/// the diagram.
		/// </summary>
		public const int TableRowHeight = 6;
		public const int TableCaptionHeight = 5;
		#endregion

		#region "Enums"
		#endregion

		#region "Properties"
		public static bool EnableThemes { get { return _EnableThemes; } }
		public static Image ForwardAnchor { get { return _ForwardAnchor; } }
		public static Image ForwardInputAnchor { get { return _ForwardInputAnchor; } }
		public static Image BackwardAnchor { get { return _BackwardAnchor; } }
		public static Image BackwardInputAnchor { get { return _BackwardInputAnchor; } }
		public static MindFusion.Drawing.Pen DefaultPen { get { return _DefaultPen; } }
		public static MindFusion.Drawing.Pen DefaultLinkPen { get { return _DefaultLinkPen; } }
		public static MindFusion.Drawing.Pen SuccessLinkPen { get { return _SuccessLinkPen; } }
		public static MindFusion.Drawing.Pen RunningLinkPen { get { return _RunningLinkPen; } }
		public static MindFusion.Drawing.Pen WarningLinkPen { get { return _WarningLinkPen; } }
		public static MindFusion.Drawing.Pen ErrorLinkPen { get { return _ErrorLinkPen; } }
		public static MindFusion.Drawing.Pen InactiveLinkPen { get { return _InactiveLinkPen; } }
		public static MindFusion.Drawing.Pen SelectedLinkPen { get { return _SelectedLinkPen; } }
		public static Font DefaultFont { get { return _DefaultFont; } }
		public static StringFormat MiddleAlign { get { return _MiddleAlign; } }
		public static Color BorderColor { get { return _BorderColor; } }
		public static bool GlossyEffect { get { return _GlossyEffect; } }
		#endregion

		#region "Constructors"
		#endregion

		#region "Methods"

		#region "Drawing" 

		public static void DrawHexagon(DrawStepEventArgs e)
		{
			// Vertices run top, upper-left, lower-left, bottom, lower-right, upper-right. For
			// bounds (0,0,40,20) they are (20,0), (0,5), (0,15), (20,20), (40,15), (40,5).
			PointF[] points = new PointF[] {
				new PointF(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top),
				new PointF(e.Bounds.Left, e.Bounds.Top + e.Bounds.Height / 4),
				new PointF(e.Bounds.Left, e.Bounds.Bottom - e.Bounds.Height / 4),
				new PointF(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Bottom),
				new PointF(e.Bounds.Right, e.Bounds.Bottom - e.Bounds.Height / 4),
				new PointF(e.Bounds.Right, e.Bounds.Top + e.Bounds.Height / 4)
			};

			// A 90-degree angle runs the gradient downward, from LightColor at the top to
			// DarkColor at the bottom.
			LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, e.Step.LightColor, e.Step.DarkColor, 90F);
			e.Graphics.FillPolygon(brush, points);
			e.Graphics.DrawPolygon(new Pen(BorderColor, 0.5F), points);
		}

		public static void DrawDiamond(DrawStepEventArgs e)
		{
			// The vertices are the midpoints of the four sides, taken in the order top, left,
			// bottom, right.
			PointF[] points = new PointF[] {
				new PointF(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top),
				new PointF(e.Bounds.Left, e.Bounds.Top + e.Bounds.Height / 2),
				new PointF(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Bottom),
				new PointF(e.Bounds.Right, e.Bounds.Top + e.Bounds.Height / 2)
			};

			LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, e.Step.LightColor, e.Step.DarkColor, 90F);
			e.Graphics.FillPolygon(brush, points);
			e.Graphics.DrawPolygon(new Pen(BorderColor, 0.5F), points);
		}

		public static void DrawTriangle(DrawStepEventArgs e)
		{
			// The single-argument overload draws a triangle pointing up.
			DrawTriangle(e, DirectionMethod.Up);
		}

		public static void DrawTriangle(DrawStepEventArgs e, DirectionMethod direction)
		{
			PointF[] points = GetTrianglePoints(e.Bounds, direction);
			LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, e.Step.LightColor, e.Step.DarkColor, 90F);
			e.Graphics.FillPolygon(brush, points);
			e.Graphics.DrawPolygon(new Pen(BorderColor, 0.5F), points);
		}

		public static void DrawTriangle(DrawTransitionEventArgs e, DirectionMethod direction)
		{
			PointF[] points = GetTrianglePoints(e.Bounds, direction);
			LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, e.Step.LightColor, e.Step.DarkColor, 90F);
			e.Graphics.FillPolygon(brush, points);
			e.Graphics.DrawPolygon(new Pen(BorderColor, 0.5F), points);
		}

		/// <summary>
		/// Puts the apex at the middle of the side named by direction and the base on the opposite
		/// side. Up and any other value fall to the default case. For bounds (0,0,20,10) pointing
		/// Right, the points are (20,5), (0,0) and (0,10).
		/// </summary>
		internal static PointF[] GetTrianglePoints(RectangleF bounds, DirectionMethod direction)
		{
			PointF[] points;
			switch (direction)
			{
				case DirectionMethod.Right:
					points = new PointF[] {
							new PointF(bounds.Right, bounds.Top + bounds.Height / 2),
							new PointF(bounds.Left, bounds.Top),
							new PointF(bounds.Left, bounds.Bottom)
						};
					break;
				case DirectionMethod.Left:
					points = new PointF[] {
							new PointF(bounds.Left, bounds.Top + bounds.Height / 2),
							new PointF(bounds.Right, bounds.Top),
							new PointF(bounds.Right, bounds.Bottom)
						};
					break;
				case DirectionMethod.Down:
					points = new PointF[] {
							new PointF(bounds.Left + bounds.Width / 2, bounds.Bottom),
							new PointF(bounds.Left, bounds.Top),
							new PointF(bounds.Right, bounds.Top)
						};
					break;
				default:
					points = new PointF[] {
							new PointF(bounds.Left + bounds.Width / 2, bounds.Top),
							new PointF(bounds.Left, bounds.Bottom),
							new PointF(bounds.Right, bounds.Bottom)
						};
					break;
			}
			return points;
		}

		public static void DrawEllipse(DrawStepEventArgs e)
		{
			LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, e.Step.LightColor, e.Step.DarkColor, LinearGradientMode.Vertical);
			e.Graphics.FillEllipse(brush, e.Bounds);
			e.Graphics.DrawEllipse(new Pen(BorderColor, 0.5F), e.Bounds);
		}

		public static void DrawRectangle(DrawStepEventArgs e)
		{
			// A zero radius makes GetRoundedRectangle add a plain rectangle.
			DrawRoundedRectangle(e, 0F);
		}

		public static void DrawRoundedRectangle(DrawStepEventArgs e)
		{
			DrawRoundedRectangle(e, 5F);
		}

		public static void DrawRoundedRectangle(DrawStepEventArgs e, float radius)
		{
			// The same path is used for the fill and the border, so the outline matches the filled
			// shape.
			GraphicsPath path = GetRoundedRectangle(e.Bounds, radius);
			if (GlossyEffect)
			{
				// The glossy branch fills with the solid DarkColor and then overlays a translucent
				// white gradient on the top half.
				SolidBrush brush = new SolidBrush(e.Step.DarkColor);
				e.Graphics.FillPath(brush, path);
				RectangleF area = e.Bounds;
				area.Height /= 2;
				// Skips the shine when half the bounds is empty, because LinearGradientBrush
				// rejects a zero-size rectangle.
				if (area.Width > 0 && area.Height > 0)
				{
					// The shine path is one unit taller than half the bounds, and the brush
					// rectangle one unit taller again.
					area.Height += 1;
					GraphicsPath path1 = GetTopRoundedRectangle(area, 5);
					area.Height += 1;
					LinearGradientBrush shineBrush = new LinearGradientBrush(area, Color.FromArgb(153, Color.White),
						Color.FromArgb(51, Color.White), LinearGradientMode.Vertical);
					e.Graphics.FillPath(shineBrush, path1);
				}
			}
			else
			{
				LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, e.Step.LightColor, e.Step.DarkColor, 90F);
				e.Graphics.FillPath(brush, path);
			}
			e.Graphics.DrawPath(new Pen(BorderColor, 0.5F), path);
		}

		internal static GraphicsPath GetRoundedRectangle(RectangleF rect, float radius)
		{
			// A radius reaching half the shorter side turns the shape into a capsule. For a 40x10
			// rectangle, a radius of 5 gives 5 >= 5, so the default rounded rectangle draws as a
			// capsule at that height.
			if (radius >= Math.Min(rect.Width, rect.Height) / 2)
			{
				return GetCapsule(rect);
			}

			GraphicsPath path = new GraphicsPath();
			if (radius > 0)
			{
				// Corner arcs are added clockwise from the top-left: 180, 270, 0 and 90 degrees.
				// One arc rectangle is moved by X, then Y, then X, and the path joins consecutive
				// arcs with straight edges.
				float diameter = radius * 2;
				SizeF size = new SizeF(diameter, diameter);
				RectangleF arc = new RectangleF(rect.Location, size);
				path.AddArc(arc, 180, 90);

				arc.X = rect.Right - diameter;
				path.AddArc(arc, 270, 90);

				arc.Y = rect.Bottom - diameter;
				path.AddArc(arc, 0, 90);

				arc.X = rect.Left;
				path.AddArc(arc, 90, 90);
			}
			else
			{
				path.AddRectangle(rect);
			}
			path.CloseFigure();
			return path;
		}

		internal static GraphicsPath GetTopRoundedRectangle(RectangleF rect, float radius)
		{
			GraphicsPath path = new GraphicsPath();
			// The radius is truncated to an int before doubling: 5 gives a diameter of 10, and 2.5
			// gives 4.
			float diameter = ((int)radius) << 1;
			path.AddArc(rect.Left, rect.Top, diameter, diameter, 180.0f, 90.0f);
			// Only the top corners are rounded; the sides and the bottom edge are straight lines.
			path.AddLine(rect.Left + radius, rect.Top, rect.Left + rect.Width - radius, rect.Top);
			path.AddArc(rect.Left + rect.Width - diameter, rect.Top, diameter, diameter, 270.0f, 90.0f);
			path.AddLine(rect.Left + rect.Width, rect.Top + radius, rect.Left + rect.Width, rect.Top + rect.Height);
			path.AddLine(rect.Left + rect.Width, rect.Top + rect.Height, rect.Left, rect.Top + rect.Height);
			path.AddLine(rect.Left, rect.Top + rect.Height, rect.Left, rect.Top + radius);
			path.CloseFigure();
			return path;
		}

		public static void DrawCapsule(DrawStepEventArgs e)
		{
			LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, e.Step.LightColor, e.Step.DarkColor, 90F);
			GraphicsPath path = GetCapsule(e.Bounds);
			e.Graphics.FillPath(brush, path);
			e.Graphics.DrawPath(new Pen(BorderColor, 0.5F), path);
		}

		internal static GraphicsPath GetCapsule(RectangleF rect)
		{
			GraphicsPath path = new GraphicsPath();
			try
			{
				// A wide rectangle gets semicircles of diameter equal to its height on its left
				// and right ends. For 40x10, the arc boxes start at x 0 and x 30.
				if (rect.Width > rect.Height)
				{
					SizeF size = new SizeF(rect.Height, rect.Height);
					RectangleF arc = new RectangleF(rect.Location, size);
					path.AddArc(arc, 90, 180);

					arc.X = rect.Right - rect.Height;
					path.AddArc(arc, 270, 180);
				}
				else
					if (rect.Width < rect.Height)
				{
					// A tall rectangle gets semicircles of diameter equal to its width at its top
					// and bottom.
					SizeF size = new SizeF(rect.Width, rect.Width);
					RectangleF arc = new RectangleF(rect.Location, size);
					path.AddArc(arc, 180, 180);

					arc.Y = rect.Bottom - rect.Width;
					path.AddArc(arc, 0, 180);
				}
				else
				{
					// A square becomes a full ellipse, which is a circle.
					path.AddEllipse(rect);
				}
			}
			catch { path.AddEllipse(rect); }
			finally { path.CloseFigure(); }
			return path;
		}
		#endregion

		#region "Definition"

		internal static void ApplyTheme(Diagram diagram, bool customDraw)
		{
			// Diagram related settings 
			diagram.ShowDisabledHandles = false;
			diagram.SelectionOnTop = false;
			diagram.UndoManager.UndoEnabled = true;
			// Undo history keeps at most 100 entries.
			diagram.UndoManager.History.Capacity = 100;
			diagram.TableCaptionHeight = 5;
			diagram.TableRowHeight = 6;
			diagram.BackBrush = new MindFusion.Drawing.SolidBrush(SystemColors.Window);
			diagram.ShadowsStyle = ShadowsStyle.None;
			// Links options
			diagram.LinkBaseShape = ArrowHeads.Circle;
			diagram.LinkBaseShapeSize = 2;
			diagram.LinkCrossings = LinkCrossings.Gaps;
			diagram.CrossingRadius = 1.5F;
			diagram.LinkHeadShape = ArrowHeads.PointerArrow;
			diagram.LinkHeadShapeSize = 4;
			// Grid settings
			diagram.ShowGrid = true;
			diagram.GridColor = Color.LightGray;

			diagram.LinkPen = DefaultLinkPen;
			diagram.TablePen = DefaultPen;
			diagram.NodesExpandable = true;
			diagram.RecursiveExpand = true;
			diagram.ExpandButtonPosition = ExpandButtonPosition.BottomCenter;

			if (EnableThemes)
			{
				diagram.CellCustomDraw = CustomDraw.Full;
				diagram.TableCustomDraw = CustomDraw.Full;
				diagram.ShapeCustomDraw = CustomDraw.Full;
			}
			else
			{
				diagram.NodeEffects.Add(new AeroEffect() { InnerOutlineColor = Color.HotPink, Opacity = 0.9F, ShadeColor = Color.LimeGreen });
			}

			foreach (DiagramNode node in diagram.Nodes)
			{
				// Step nodes are initialised again and fitted to their content. FitToContent
				// receives null when the node is not a TableNode.
				if (node.Tag is AbstractStep)
				{
					AbstractStep step = (AbstractStep)node.Tag;
					step.Initialize();
					step.Initialize(node);
					step.FitToContent(diagram, node as TableNode);
				}
				else
				{
					// Nodes that are not steps may only be moved or resized from their middle-left
					// and middle-right handles.
					node.EnabledHandles = (AdjustmentHandles.Move | AdjustmentHandles.ResizeMiddleLeft | AdjustmentHandles.ResizeMiddleRight);
				}

				// Full custom draw is set on the node only when themes are on, so DrawNode and
				// DrawCell are then called for it.
				if (EnableThemes)
				{
					if (node is TableNode)
					{
						(node as TableNode).CustomDraw = CustomDraw.Full;
						(node as TableNode).CellCustomDraw = CustomDraw.Full;
					}
					else
					if (node is ShapeNode)
					{
						(node as ShapeNode).CustomDraw = CustomDraw.Full;
					}
				}
			}

			foreach (DiagramLink link in diagram.Links)
			{
				// Existing links get the same head, base, crossing and pen settings the diagram
				// gives new links.
				link.BaseShape = ArrowHeads.Circle;
				link.BaseShapeSize = 2;
				link.HeadShape = ArrowHeads.PointerArrow;
				link.HeadShapeSize = 4;
				link.DrawCrossings = true;
				link.Pen = DefaultLinkPen;
			}
		}

		internal static void ApplyTheme(DiagramView view)
		{
			view.DrawLinkCursor = Cursors.Arrow;
		}

		#endregion

		#region "Group Element Events"

		internal static void ResizeNode(NodeValidationEventArgs e)
		{
			AbstractStep step = e.Node.Tag as AbstractStep;
			// Nodes whose Tag is not an AbstractStep are left to default validation.
			step?.ResizeStep(e);
		}

		internal static void DrawNode(DrawNodeEventArgs e)
		{
			// A step node is drawn by the step itself. Other tables and shapes have custom drawing
			// switched off, so the diagram draws them normally.
			if (e.Node.Tag is AbstractStep)
			{
				AbstractStep step = (AbstractStep)e.Node.Tag;
				step.DrawStep(new DrawStepEventArgs(step, e));
			}
			else
			if (e.Node is TableNode)
			{
				((TableNode)e.Node).CustomDraw = CustomDraw.None;
			}
			else
			if (e.Node is ShapeNode)
			{
				((ShapeNode)e.Node).CustomDraw = CustomDraw.None;
			}
		}

		internal static void DrawCell(DrawCellEventArgs e)
		{
			// Cells of step tables are drawn by the owning step as transitions. Other tables have
			// custom drawing switched off.
			if (e.Table.Tag is AbstractStep)
			{
				AbstractStep step = (AbstractStep)e.Table.Tag;
				step.DrawTransition(new DrawTransitionEventArgs(step, e));
			}
			else
			{
				e.Table.CustomDraw = CustomDraw.None;
			}
		}
		#endregion

		#endregion

		#region "Classes"
		#endregion

	}
}
