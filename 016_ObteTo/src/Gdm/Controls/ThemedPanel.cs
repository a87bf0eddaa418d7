/*
 * Shows a panel with a one-pixel border in the current themed border color. A pen is created when
 * the window handle exists and replaced whenever the system colors change, and each paint draws
 * the border with it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixbetia.WinAGL;

namespace ObteTo.Gdm.Controls
{
    [DesignerCategory("Generic")]
    public class ThemedPanel : Panel
    {
        private Pen _BorderPen;
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            try {
                Rectangle r = this.ClientRectangle;
                // Shrinking by one pixel keeps the right and bottom edges of the rectangle inside
                // the client area.
                r.Height -= 1;
                r.Width -= 1;
                e.Graphics.DrawRectangle(_BorderPen, r);
            } catch { }
        }
        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            // The pen needs the window handle to look up the themed color, so it is created here
            // rather than in the constructor.
            _BorderPen = new Pen(WinGlobals.GetThemedBorderColor(this.Handle));
        }
        private void ThemedPanel_SystemColorsChanged(object sender, EventArgs e) {
            _BorderPen = new Pen(WinGlobals.GetThemedBorderColor(this.Handle));
        }
        public ThemedPanel() {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.BorderStyle = BorderStyle.None;
            // A one-pixel padding keeps docked children from covering the border.
            this.Padding = new Padding(1);
            this.SystemColorsChanged += new EventHandler(this.ThemedPanel_SystemColorsChanged);
        }
    }
}
