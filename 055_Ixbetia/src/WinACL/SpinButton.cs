using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixbetia.WinACL
{
    /// <summary>
    /// A small arrow button that raises Click once when pressed and then again every
    /// PressInterval milliseconds while it is held; with AutoAcceleration the repeats come
    /// faster the longer it is held.
    /// </summary>
    [DesignerCategory("Generic")]
    [DefaultEvent("Click")]
    public class SpinButton : Control
    {
        // The repeat interval never drops below this many milliseconds when accelerating.
        private const int MinInterval = 30;

        private readonly Timer _Timer = new Timer();
        private ArrowDirection _Direction = ArrowDirection.Up;
        private int _PressInterval = 250;
        private bool _Pressed;
        private bool _Hot;

        public SpinButton()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
            TabStop = false;
            _Timer.Tick += Timer_Tick;
        }

        /// <summary>The way the arrow points.</summary>
        [DefaultValue(ArrowDirection.Up)]
        public ArrowDirection Direction
        {
            get => _Direction;
            set { _Direction = value; Invalidate(); }
        }

        /// <summary>Milliseconds between the repeated clicks while the button is held.</summary>
        [DefaultValue(250)]
        public int PressInterval
        {
            get => _PressInterval;
            set => _PressInterval = Math.Max(MinInterval, value);
        }

        /// <summary>Whether the repeats speed up while the button is held.</summary>
        [DefaultValue(false)]
        public bool AutoAcceleration { get; set; }

        protected override Size DefaultSize => new Size(12, 16);

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !Enabled) return;
            _Pressed = true;
            Capture = true;
            Invalidate();
            OnClick(EventArgs.Empty);
            // The first repeat waits twice the interval, as a held key does.
            _Timer.Interval = _PressInterval * 2;
            _Timer.Start();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            StopPress();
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
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            if (!Enabled) StopPress();
            base.OnEnabledChanged(e);
            Invalidate();
        }

        private void StopPress()
        {
            _Timer.Stop();
            Capture = false;
            if (_Pressed)
            {
                _Pressed = false;
                Invalidate();
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Only while the pointer is still over the button; a disabled button stops repeating.
            if (!Enabled)
            {
                StopPress();
                return;
            }
            if (!ClientRectangle.Contains(PointToClient(MousePosition))) return;
            OnClick(EventArgs.Empty);
            int interval = _PressInterval;
            if (AutoAcceleration && _Timer.Interval <= _PressInterval)
                interval = Math.Max(MinInterval, _Timer.Interval * 4 / 5);
            _Timer.Interval = interval;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var rc = ClientRectangle;
            ButtonState state = !Enabled ? ButtonState.Inactive : _Pressed ? ButtonState.Pushed : (_Hot ? ButtonState.Normal : ButtonState.Flat);
            ControlPaint.DrawButton(e.Graphics, rc, state);
            // The arrow is a filled triangle, a quarter of the smaller side from its centre.
            int b = Math.Max(2, Math.Min(rc.Width, rc.Height) / 4);
            int cx = rc.Left + rc.Width / 2 + (_Pressed ? 1 : 0);
            int cy = rc.Top + rc.Height / 2 + (_Pressed ? 1 : 0);
            int d = b / 2 + 1;
            Point[] pts;
            switch (_Direction)
            {
                case ArrowDirection.Left: pts = new[] { new Point(cx - d, cy), new Point(cx + d, cy - b), new Point(cx + d, cy + b) }; break;
                case ArrowDirection.Right: pts = new[] { new Point(cx + d, cy), new Point(cx - d, cy - b), new Point(cx - d, cy + b) }; break;
                case ArrowDirection.Down: pts = new[] { new Point(cx, cy + d), new Point(cx - b, cy - d), new Point(cx + b, cy - d) }; break;
                default: pts = new[] { new Point(cx, cy - d), new Point(cx - b, cy + d), new Point(cx + b, cy + d) }; break;
            }
            using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                e.Graphics.FillPolygon(brush, pts);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _Timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
