/*
 * Draws one of three images depending on state: the gray image when disabled, the hot image when
 * hovered (falling back to the normal one), and otherwise the normal image. Mouse enter and leave
 * set the hover flag and repaint, and a change to Enabled also repaints. The tooltip is created
 * only when ToolTipText is non-null, is activated on mouse movement, and is hidden on leave.
 * Changing the text discards the current tooltip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Controls
{
	/// <summary>
	/// Button that draws a normal, hot or gray image.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	public class ImageButton : System.Windows.Forms.UserControl
	{
		private Image _NormalImage;
		public string ToolTipText
		{
			get { return _ToolTipText; }
			// Clearing the tooltip makes the next mouse event build one with the new text.
			set {_ToolTipText = value; _ContextToolTip = null; }
		}

		private Image _HotImage;
		private Image _GrayImage;
		private bool _Hovering;
		private string _ToolTipText;
		private ContextToolTip _ContextToolTip;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Image NormalImage
		{
			get { return _NormalImage; }
			set
			{
				_NormalImage = value;
				Invalidate();
			}
		}

		public Image HotImage
		{
			get { return _HotImage; }
			set
			{
				_HotImage = value;
				Invalidate();
			}
		}

		public Image GrayImage
		{
			get { return _GrayImage; }
			set
			{
				_GrayImage = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Unlike the property setters, this calls no Invalidate, so the new images appear at the
		/// next repaint.
		/// </summary>
		public void SetImages(Image normalImage, Image hotImage, Image grayImage)
		{
			_NormalImage = normalImage;
			_HotImage = hotImage;
			_GrayImage = grayImage;
		}

		/// <summary>
		/// Raises Click through OnClick without any mouse input.
		/// </summary>
		public void PerformClick()
		{
			OnClick(EventArgs.Empty);
		}

    public ImageButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			SetStyle(ControlStyles.StandardClick, true);
			// Not selectable, so clicking does not take focus.
			SetStyle(ControlStyles.Selectable | ControlStyles.ContainerControl, false);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BorderStyle = BorderStyle.None;
			// OnPaint draws images at the origin and does not read this padding.
			Padding = new Padding(1);
		}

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
			// ImageButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ImageButton";
			this.Size = new System.Drawing.Size(16, 16);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Enabled decides whether the gray image is used, so the button must repaint.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
                      
                 if (_ToolTipText == null)
                   return;

			if (_ContextToolTip == null)		
				_ContextToolTip = new ContextToolTip(Handle);
			// A tooltip already showing is left alone rather than reset on every movement.
			if (_ContextToolTip.IsVisible)
				return;
			_ContextToolTip.ToolTipText = _ToolTipText;
			_ContextToolTip.Active = true;
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			_Hovering = true;
			Invalidate();
			
            // Created inactive here; OnMouseMove sets its text and turns it on.
            if (_ToolTipText != null && _ContextToolTip == null)
               _ContextToolTip = new ContextToolTip(Handle) { Active = false };
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			_Hovering = false;
			Invalidate();

			if (_ContextToolTip == null)
				return;

			_ContextToolTip.Hide();
			_ContextToolTip.Active = false;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Clearing first means a state with no matching image shows a plain BackColor area.
			e.Graphics.Clear(BackColor);
			// The empty else blocks keep each later else bound to the intended outer if. For
			// example, hovering with no hot image falls back to the normal image, and a disabled
			// button with no gray image draws nothing.
			if (Enabled)
				if (_Hovering)
					if (_HotImage != null)
						e.Graphics.DrawImage(_HotImage, 0, 0);
					else if (_NormalImage != null)
						e.Graphics.DrawImage(_NormalImage, 0, 0);
					else {}
				else if (_NormalImage != null)
					e.Graphics.DrawImage(_NormalImage, 0, 0);
				else {}
			else if (_GrayImage != null)
				e.Graphics.DrawImage(_GrayImage, 0, 0);
			else {}
		}
	}
}
