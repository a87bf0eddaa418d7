using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ixbetia.WinADL
{
	/// <summary>
	/// How a shape fills its area; Glossy is read only by RectangleShape.
	/// </summary>
	[Flags]
	public enum DrawingOption
	{
		None = 0,
		Gradient = 1,
		Glossy = 2,
	}

	/// <summary>
	/// Base of the shapes, charts and legend: a clip rectangle with colours, font and spacing,
	/// drawn onto a Graphics between BeginDraw and EndDraw.
	/// </summary>
	[DebuggerStepThrough]
	public abstract class ShapeBase
	{
		#region Instance Members

		Rectangle _ClipRectangle;
		Color _Color = Color.Black;
		Color _StartColor = Color.White;
		Color _EndColor = Color.Black;
		Color _BorderColor = Color.Empty;
		Color _BackColor = Color.Empty;
		Color _ForeColor = Color.Empty;
		Font _Font;
		Padding _Margin;
		Padding _Padding;
		Padding _Spacing;
		DrawingOption _DrawingOptions;
		LinearGradientMode _LinearGradientMode = LinearGradientMode.Vertical;
		GraphicsState _State;

		public Rectangle ClipRectangle { get { return _ClipRectangle; } set { _ClipRectangle = value; } }
		public Color Color { get { return _Color; } set { _Color = value; } }
		public Color StartColor { get { return _StartColor; } set { _StartColor = value; } }
		public Color EndColor { get { return _EndColor; } set { _EndColor = value; } }
		/// <summary>
		/// Color.Empty draws no border.
		/// </summary>
		public Color BorderColor { get { return _BorderColor; } set { _BorderColor = value; } }
		/// <summary>
		/// Color.Empty leaves the background unpainted.
		/// </summary>
		public Color BackColor { get { return _BackColor; } set { _BackColor = value; } }
		public Color ForeColor { get { return _ForeColor; } set { _ForeColor = value; } }
		/// <summary>
		/// Null means the system message-box font.
		/// </summary>
		public Font Font { get { return _Font; } set { _Font = value; } }
		public Padding Margin { get { return _Margin; } set { _Margin = value; } }
		public Padding Padding { get { return _Padding; } set { _Padding = value; } }
		public Padding Spacing { get { return _Spacing; } set { _Spacing = value; } }
		public DrawingOption DrawingOptions { get { return _DrawingOptions; } set { _DrawingOptions = value; } }
		public LinearGradientMode LinearGradientMode { get { return _LinearGradientMode; } set { _LinearGradientMode = value; } }

		protected ShapeBase(Rectangle clipRectangle) { _ClipRectangle = clipRectangle; }
		protected ShapeBase(Point location, Size size) : this(new Rectangle(location, size)) { }
		protected ShapeBase(int x, int y, int width, int height) : this(new Rectangle(x, y, width, height)) { }

		#endregion
		#region Instance Members

		public abstract void Draw(Graphics graphics);

		/// <summary>
		/// Saves the graphics state and turns on anti-aliasing; EndDraw restores the state.
		/// </summary>
		protected virtual void BeginDraw(Graphics graphics)
		{
			_State = graphics.Save();
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
		}

		protected virtual void EndDraw(Graphics graphics)
		{
			if (_State != null)
			{
				graphics.Restore(_State);
				_State = null;
			}
		}

		#endregion
	}
}
