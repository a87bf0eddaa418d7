/*
 * Turns a WinForms Button into a native split button by ORing 12 into the style bits unless
 * HideSplit is set. It raises SplitClick when its own window receives message 5638 with wParam 1.
 * SplitClick handlers are held in a lazily created list instead of a multicast delegate, and
 * RaiseSplitClick invokes a snapshot of that list. SetCustomGlyphs and SetGlyphSize change the
 * native split settings by message. HideSplit and ResetCustomGlyphs go through RecreateHandle,
 * which builds a new window from CreateParams without resending any glyph settings.
 */
using Ixbetia.WinAPI;
using static Ixbetia.WinAPI.WinDeclarations;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Ixbetia.WinACL
{
    [DesignerCategory("Generic")]
    [DebuggerStepThrough]
    [ToolboxBitmap(typeof(Button))]
    public class SplitButton : Button
    {
        private bool _HideSplit;
        /// <summary>
        /// Created on the first add and null until then; RaiseSplitClick and the remove accessor
        /// both allow for null.
        /// </summary>
        private System.Collections.Generic.List<EventHandler> e_SplitClick;

        [DefaultValue(false)]
        public bool HideSplit
        {
            get
            {
                return _HideSplit;
            }
            set
            {
                // An unchanged value returns early so the window is not rebuilt; otherwise
                // RecreateHandle makes CreateParams run again with the new flag.
                if (_HideSplit == value)
                {
                    return;
                }
                _HideSplit = value;
                RecreateHandle();
            }
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(100, 24);
            }
        }

        protected internal void RaiseSplitClick(object sender, EventArgs e)
        {
            // The list is copied first, so a handler that adds or removes a SplitClick
            // handler while it runs does not break ForEach.
            e_SplitClick?.GetRange(0, e_SplitClick.Count).ForEach(delegate (EventHandler h)
            {
                // The add accessor does not reject null, so null entries are skipped here.
                if (h != null)
                {
                    h.Invoke(sender, e);
                }
            });
        }

        /// <summary>
        /// An override can run code before or after the handlers, or leave them out by not calling
        /// the base method.
        /// </summary>
        protected internal virtual void OnSplitClick(EventArgs e)
        {
            RaiseSplitClick(this, e);
        }

        public void SetCustomGlyphs(ImageList imageList, Size size)
        {
            // The struct is first filled by message 5640 using mask 15, then changed and sent back
            // with 5639 using the same mask, so fields not changed here keep the control's current
            // values.
            BUTTON_SPLITINFO bUTTON_SPLITINFO = new BUTTON_SPLITINFO
            {
                mask = 15
            };
            SendMessage(Handle, 5640, IntPtr.Zero, ref bUTTON_SPLITINFO);
            // A null list sends IntPtr.Zero as the glyph handle.
            bUTTON_SPLITINFO.himlGlyph = imageList != null ? imageList.Handle : IntPtr.Zero;
            // Sets bit 8 and then clears bit 2, since -3 equals ~2; for example, a style of 6
            // becomes (6 | 8) & ~2 = 12.
            bUTTON_SPLITINFO.uSplitStyle |= 8;
            bUTTON_SPLITINFO.uSplitStyle &= -3;
            bUTTON_SPLITINFO.size = new SIZE(size.Width, size.Height);
            SendMessage(Handle, 5639, IntPtr.Zero, ref bUTTON_SPLITINFO);
            Invalidate();
        }

        public void SetGlyphSize(Size size)
        {
            // Unlike SetCustomGlyphs, nothing is read first; only mask 8 and the size are filled
            // in before sending.
            BUTTON_SPLITINFO bUTTON_SPLITINFO = new BUTTON_SPLITINFO
            {
                mask = 8,
                size = new SIZE(size.Width, size.Height)
            };
            SendMessage(Handle, 5639, IntPtr.Zero, ref bUTTON_SPLITINFO);
            Invalidate();
        }

        public void ResetCustomGlyphs()
        {
            // A fresh window is built from CreateParams, and this class sends no glyph settings to
            // it, so anything set by SetCustomGlyphs or SetGlyphSize is not carried over.
            RecreateHandle();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                if (_HideSplit)
                {
                    return base.CreateParams;
                }
                CreateParams createParams = base.CreateParams;
                createParams.Style |= 12;
                return createParams;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The HWnd check limits this to messages sent to this button's own window, and the
            // message still goes on to base.WndProc after the event is raised.
            if (m.Msg == 5638 && m.HWnd == Handle && m.WParam.ToInt32() == 1)
            {
                OnSplitClick(EventArgs.Empty);
            }
            base.WndProc(ref m);
        }

        public SplitButton()
        {
            Size = DefaultSize;
            FlatStyle = FlatStyle.System;
        }

        public event EventHandler SplitClick
        {
            // Duplicate adds are kept, so the same handler runs once for each time it was added.
            add
            {
                (e_SplitClick ?? (e_SplitClick = new System.Collections.Generic.List<EventHandler>())).Add(value);
            }
            remove
            {
                // Removes one occurrence, and does nothing when the list is null or does not
                // contain the handler.
                e_SplitClick?.Remove(value);
            }
        }
    }
}
