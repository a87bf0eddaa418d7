using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Ixbetia.WinACL
{
    /// <summary>
    /// A small button for tool strips and edit boxes that shows an image (or its text, as a glyph
    /// font) and changes look when the pointer is over it or it is pressed. It takes no focus.
    /// </summary>
    [DesignerCategory("Generic")]
    [DefaultEvent("Click")]
    public class ToolButton : Control
    {
        private Image _Image;
        private Image _HotImage;
        private Image _DisabledImage;
        private Color _HoverBackColor = Color.Empty;
        private Color _HoverForeColor = Color.Empty;
        private Color _CheckedForeColor = Color.Empty;
        private Color _CheckedBackColor = Color.Empty;
        private Color _BorderColor = Color.Empty;
        private Color _InactiveForeColor = SystemColors.GrayText;
        private Image _PressedImage;
        private Image _CheckedImage;
        private bool _FlatStyle;
        private bool _UseVisualStyle = true;
        private bool _Hot;
        private bool _Pressed;

        public ToolButton()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        /// <summary>The text the host shows in its tool tip for this button.</summary>
        [DefaultValue(null)]
        public string ToolTipText { get; set; }

        /// <summary>Draws no border unless the pointer is over the button or it is pressed.</summary>
        [DefaultValue(false)]
        public bool FlatStyle
        {
            get => _FlatStyle;
            set { _FlatStyle = value; Invalidate(); }
        }

        /// <summary>Draws the hot and pressed frames with the system's visual style when it can.</summary>
        [DefaultValue(true)]
        public bool UseVisualStyle
        {
            get => _UseVisualStyle;
            set { _UseVisualStyle = value; Invalidate(); }
        }

        [DefaultValue(null)]
        public Image Image
        {
            get => _Image;
            set { _Image = value; Invalidate(); }
        }

        /// <summary>The image shown while the pointer is over the button; Image when not set.</summary>
        [DefaultValue(null)]
        public Image HotImage
        {
            get => _HotImage;
            set { _HotImage = value; Invalidate(); }
        }

        /// <summary>The image shown while the button is disabled; Image drawn greyed when not set.</summary>
        [DefaultValue(null)]
        public Image DisabledImage
        {
            get => _DisabledImage;
            set { _DisabledImage = value; Invalidate(); }
        }

        /// <summary>The back colour while the pointer is over the button; a highlight when empty.</summary>
        public Color HoverBackColor
        {
            get => _HoverBackColor;
            set { _HoverBackColor = value; Invalidate(); }
        }

        /// <summary>The text colour while the pointer is over the button; ForeColor when empty.</summary>
        public Color HoverForeColor
        {
            get => _HoverForeColor;
            set { _HoverForeColor = value; Invalidate(); }
        }

        /// <summary>The text colour while the button is pressed; the hover colour when empty.</summary>
        public Color CheckedForeColor
        {
            get => _CheckedForeColor;
            set { _CheckedForeColor = value; Invalidate(); }
        }

        /// <summary>The image shown while the button is pressed; CheckedImage, then HotImage, when not set.</summary>
        [DefaultValue(null)]
        public Image PressedImage
        {
            get => _PressedImage;
            set { _PressedImage = value; Invalidate(); }
        }

        /// <summary>The image of the pressed (checked) look when PressedImage is not set.</summary>
        [DefaultValue(null)]
        public Image CheckedImage
        {
            get => _CheckedImage;
            set { _CheckedImage = value; Invalidate(); }
        }

        /// <summary>The back colour while the button is pressed; the hover colour when empty.</summary>
        public Color CheckedBackColor
        {
            get => _CheckedBackColor;
            set { _CheckedBackColor = value; Invalidate(); }
        }

        /// <summary>The frame drawn round a hot or pressed button; when empty, the 3D or visual style frame.</summary>
        public Color BorderColor
        {
            get => _BorderColor;
            set { _BorderColor = value; Invalidate(); }
        }

        /// <summary>The text colour while the button is disabled.</summary>
        public Color InactiveForeColor
        {
            get => _InactiveForeColor;
            set { _InactiveForeColor = value; Invalidate(); }
        }

        protected override Size DefaultSize => new Size(16, 16);

        /// <summary>Raises Click as a mouse click would, when the button is enabled and shown.</summary>
        public void PerformClick()
        {
            if (Enabled && Visible) OnClick(EventArgs.Empty);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _Hot = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _Hot = false;
            _Pressed = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && Enabled)
            {
                _Pressed = true;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_Pressed)
            {
                _Pressed = false;
                Invalidate();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var rc = ClientRectangle;
            bool hot = Enabled && (_Hot || _Pressed);

            Color back = _Pressed && !_CheckedBackColor.IsEmpty ? _CheckedBackColor : _HoverBackColor;
            if (hot && !back.IsEmpty)
                using (var brush = new SolidBrush(back)) g.FillRectangle(brush, rc);

            // The frame: none for a flat button at rest; the border colour when one is set, else
            // the visual style's tool bar button or a plain 3D frame.
            if (hot && !_BorderColor.IsEmpty)
            {
                using (var pen = new Pen(_BorderColor))
                    g.DrawRectangle(pen, rc.Left, rc.Top, rc.Width - 1, rc.Height - 1);
            }
            else if (hot || !_FlatStyle)
            {
                if (_UseVisualStyle && Application.RenderWithVisualStyles)
                {
                    var element = !Enabled ? VisualStyleElement.ToolBar.Button.Disabled : _Pressed ? VisualStyleElement.ToolBar.Button.Pressed : hot ? VisualStyleElement.ToolBar.Button.Hot : VisualStyleElement.ToolBar.Button.Normal;
                    if (VisualStyleRenderer.IsElementDefined(element))
                        new VisualStyleRenderer(element).DrawBackground(g, rc);
                }
                else if (hot && back.IsEmpty)
                    ControlPaint.DrawBorder3D(g, rc, _Pressed ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
                else if (!_FlatStyle)
                    ControlPaint.DrawBorder3D(g, rc, Border3DStyle.RaisedInner);
            }

            Image image = !Enabled ? _DisabledImage
                : _Pressed && (_PressedImage ?? _CheckedImage) != null ? (_PressedImage ?? _CheckedImage)
                : (hot && _HotImage != null ? _HotImage : _Image);
            if (image != null)
            {
                var at = new Point(rc.Left + (rc.Width - image.Width) / 2 + (_Pressed ? 1 : 0), rc.Top + (rc.Height - image.Height) / 2 + (_Pressed ? 1 : 0));
                g.DrawImage(image, new Rectangle(at, image.Size));
            }
            else if (!Enabled && _Image != null)
            {
                var at = new Point(rc.Left + (rc.Width - _Image.Width) / 2, rc.Top + (rc.Height - _Image.Height) / 2);
                ControlPaint.DrawImageDisabled(g, _Image, at.X, at.Y, BackColor);
            }
            else if (!string.IsNullOrEmpty(Text))
            {
                Color fore = !Enabled ? _InactiveForeColor
                    : _Pressed && !_CheckedForeColor.IsEmpty ? _CheckedForeColor
                    : hot && !_HoverForeColor.IsEmpty ? _HoverForeColor
                    : ForeColor;
                var textRect = new Rectangle(rc.Left + Padding.Left, rc.Top + Padding.Top, rc.Width - Padding.Horizontal, rc.Height - Padding.Vertical);
                TextRenderer.DrawText(g, Text, Font, textRect, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            }
        }
    }
}
