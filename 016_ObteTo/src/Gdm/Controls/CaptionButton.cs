/*
 * Draws a fixed 20x20 button that flips its checked state on each click and paints its image at
 * offset 2,2. The mouse handlers set hover and pressed flags and call Invalidate, and the Paint
 * handler reads those flags together with Checkable, Checked and Enabled to choose the fill and
 * border. The tooltip object is created only once ToolTipText is non-null, during hover or mouse
 * movement. Changing the text drops that object so that the next mouse event builds a new one with
 * the new text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Controls
{
	/// <summary>
	/// Small caption button that can be checked and shows a tooltip.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	public class CaptionButton : System.Windows.Forms.UserControl
	{
		private Image _Image;
        private bool _Hovering;
		private bool _Checked;
		private bool _Pressed;
		private bool _Checkable;
		private ContextToolTip _ContextToolTip;
		private string _ToolTipText;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The instance colour fields declared after the constructor start from these values.
		/// </summary>
		public static Color DefaultBorderColor { get { return Color.FromArgb(51, 153, 255); } }

		public static Color DefaultHoverBackColor { get { return Color.FromArgb(152, 204, 255); } }

		public static Color DefaultCheckedBackColor { get { return Color.FromArgb(192, 221, 252); } }
        
		/// <summary>
		/// Each appearance setter calls Invalidate so that the new value shows on the next paint.
		/// </summary>
		public Color HoverBackColor
		{
			get { return _HoverBackColor; }
			set
			{
				_HoverBackColor = value;
				Invalidate();
			}
		}

		public Color CheckedBackColor
		{
			get { return _CheckedBackColor; }
			set
			{
				_CheckedBackColor = value;
				Invalidate();
			}
		}

		public Color BorderColor
		{
			get { return _BorderColor; }
			set
			{
				_BorderColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Setting Checked raises no event, and a click flips the field directly.
		/// </summary>
		[DefaultValue(false)]
			public bool Checked
		{
			get { return _Checked; }
			set
			{
				_Checked = value;
				Invalidate();
			}
		}

		public Image Image
		{
			get { return _Image; }
			set
			{
				_Image = value;
				Invalidate();
			}
		}

		[DefaultValue(false)]
			public bool Checkable
		{
			get { return _Checkable; }
			set
			{
				_Checkable = value;
				Invalidate();
			}
		}

		public string ToolTipText
		{
			get { return _ToolTipText; }
			set
			{
				_ToolTipText = value;
				// Dropping the tooltip makes the mouse handlers build a new one for the new text;
				// while the text is null they leave it null.
				_ContextToolTip = null;
			}
		}
          
    public CaptionButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// With UserPaint and AllPaintingInWmPaint the Paint handler draws everything,
			// double-buffered, and StandardClick keeps the Click event firing.
			SetStyle(ControlStyles.UserPaint|ControlStyles.StandardClick|ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer, true);
			// A click therefore does not move keyboard focus onto this button.
			SetStyle(ControlStyles.Selectable, false);
			BackColor = Color.Transparent;
			Size = new Size(20, 20);
			// Equal minimum and maximum sizes pin the control at 20x20, so docking or anchoring
			// cannot resize it.
			MinimumSize = Size;
			MaximumSize = Size;
		}

    /// <summary>
    /// Field initializers run before the constructor body, so these defaults are set even though
    /// they appear after it.
    /// </summary>
    private Color _BorderColor = DefaultBorderColor;
    private Color _HoverBackColor = DefaultHoverBackColor;
    private Color _CheckedBackColor = DefaultCheckedBackColor;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose( bool disposing )
		{
			try
			{
				if (disposing && this.components != null)
					this.components.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CaptionButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CaptionButton";
			this.Size = new System.Drawing.Size(20, 20);
			this.Click += new System.EventHandler(this.CaptionButton_Click);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.CaptionButton_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CaptionButton_MouseDown);
			this.MouseLeave += new System.EventHandler(this.CaptionButton_MouseLeave);
			this.MouseHover += new System.EventHandler(this.CaptionButton_MouseHover);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CaptionButton_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CaptionButton_MouseUp);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Checked toggles even when Checkable is false, but it is then drawn only while the mouse
		/// is over the button.
		/// </summary>
		private void CaptionButton_Click(object sender, System.EventArgs e)
		{
			_Checked = !_Checked;
			Invalidate();
		}

		/// <summary>
		/// Pressed lasts from MouseDown to MouseUp and only changes the fill while hovering.
		/// </summary>
		private void CaptionButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_Pressed = true;
			Invalidate();
		}

		private void CaptionButton_MouseHover(object sender, System.EventArgs e)
		{
			// The tooltip created here is inactive; MouseMove is what sets its text and activates
			// it.
			if (_ToolTipText != null && _ContextToolTip == null)
				_ContextToolTip = new ContextToolTip(Handle) { Active = false };
			_Hovering = true;
			Invalidate();
		}

		private void CaptionButton_MouseLeave(object sender, System.EventArgs e)
		{
			_Hovering = false;
			Invalidate();

			// Nothing more to undo if no tooltip was ever created.
			if (_ContextToolTip == null)
				return;

			_ContextToolTip.Hide();
			_ContextToolTip.Active = false;
		}

		private void CaptionButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
         if (_ToolTipText == null)
            return;

			if (_ContextToolTip == null)
				_ContextToolTip = new ContextToolTip(Handle);
			// A tooltip that is already showing keeps its text and state, so moving the mouse does
			// not restart it.
			if (_ContextToolTip.IsVisible)
				return;
			_ContextToolTip.ToolTipText = _ToolTipText;
			_ContextToolTip.Active = true;
		}

		private void CaptionButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_Pressed = false;
			Invalidate();
		}

		private void CaptionButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			// DrawRectangle with a one-pixel pen covers x through x+Width, so for a 20x20 client
			// area the rectangle becomes 19x19 and its border lands on pixels 0 to 19.
			r.Width--;
			r.Height--;

			// Hover takes priority over the checked look, and a non-checkable button that is not
			// hovered gets a transparent fill and border.
			if (_Hovering)
			{
				e.Graphics.FillRectangle(new SolidBrush(_Pressed ? _CheckedBackColor : _HoverBackColor), r);
				e.Graphics.DrawRectangle(new Pen(_BorderColor), r);
			}
			else if (_Checkable)
			{
				if (Enabled)
				{
					e.Graphics.FillRectangle(new SolidBrush(_Checked ? _CheckedBackColor : Color.Transparent), r);
					e.Graphics.DrawRectangle(new Pen(_Checked ? _BorderColor : Color.Transparent), r);
				}
				else
				{
					// When disabled, a checked button keeps its box but in much lighter shades of
					// its colours.
					e.Graphics.FillRectangle(new SolidBrush(_Checked ? ControlPaint.LightLight(_CheckedBackColor) : Color.Transparent), r);
					e.Graphics.DrawRectangle(new Pen(_Checked ? ControlPaint.LightLight(_BorderColor) : Color.Transparent), r);
				}
			}
			else
			{
				e.Graphics.FillRectangle(new SolidBrush(Color.Transparent), r);
				e.Graphics.DrawRectangle(new Pen(Color.Transparent), r);
			}

			if (_Image == null)
				return;
			// At offset 2,2 a 16x16 image ends at pixel 17, inside the border on pixel 19.
			if (Enabled)
				e.Graphics.DrawImage(_Image, 2, 2);
			else ControlPaint.DrawImageDisabled(e.Graphics, _Image, 2, 2, Color.Transparent);
		}
	}
}
