using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixbetia.WinACL
{
    /// <summary>
    /// An etched line that divides the parts of a dialog. It runs across the control's longer
    /// side, centred on the shorter one, and takes no focus.
    /// </summary>
    [DesignerCategory("Generic")]
    [ToolboxBitmap(typeof(GroupBox))]
    public class Separator : Control
    {
        public Separator()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        protected override Size DefaultSize => new Size(100, 2);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Width >= Height)
                ControlPaint.DrawBorder3D(e.Graphics, 0, (Height - 2) / 2, Width, 2, Border3DStyle.Etched, Border3DSide.Top);
            else
                ControlPaint.DrawBorder3D(e.Graphics, (Width - 2) / 2, 0, 2, Height, Border3DStyle.Etched, Border3DSide.Left);
        }
    }
}
