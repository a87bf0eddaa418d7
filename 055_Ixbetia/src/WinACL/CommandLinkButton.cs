/*
 * Wraps the WinForms Button as a native button that is created with extra style bits (14 OR'd into
 * CreateParams.Style) and kept in FlatStyle.System, so the operating system draws it. The Note,
 * Image and Icon setters keep their value in managed state and then push it straight to the native
 * window with SendMessage. Each of them reads Handle, so setting any of them forces the window to
 * be created if it does not exist yet. The constructor applies FlatStyle.System and the 200×44
 * default size.
 */
using Ixbetia;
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
    public class CommandLinkButton : Button
    {
        private Icon _Icon;
        private string _Note;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new FlatStyle FlatStyle
        {
            get
            {
                return base.FlatStyle;
            }
            set
            {
                // Any value other than System is replaced with System, so the property can never
                // leave System; the attributes above hide it from the designer and from
                // IntelliSense.
                base.FlatStyle = value != FlatStyle.System ? FlatStyle.System : value;
            }
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(200, 44);
            }
        }

        public string Note
        {
            get
            {
                return _Note;
            }
            set
            {
                // The assignment inside the call stores the note and sends the same string; a null
                // value is stored and passed on unchanged.
                SendMessageByLPWStr(Handle, 5641, 0, _Note = value);
            }
        }

        public new Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
                IntPtr handle = Handle;
                int msg = 247;
                int wParam = 1;
                IntPtr hIcon;
                // Only a Bitmap produces an icon handle, through GetHicon; any other Image type,
                // or null, sends IntPtr.Zero, while base.Image still keeps the value.
                if (value is Bitmap)
                {
                    hIcon = ((Bitmap)value).GetHicon();
                }
                else
                {
                    hIcon = IntPtr.Zero;
                }
                // The Image and Icon setters both send message 247 with wParam 1 and differ only
                // in the handle they pass.
                SendMessage(handle, msg, wParam, hIcon);
            }
        }

        public Icon Icon
        {
            get
            {
                return _Icon;
            }
            set
            {
                _Icon = value;
                IntPtr handle = Handle;
                int msg = 247;
                int wParam = 1;
                Icon icon = _Icon;
                IntPtr handle2;
                // A null Icon sends IntPtr.Zero; otherwise the Icon object's own Handle is passed
                // and no new handle is created here.
                if (icon == null)
                {
                    handle2 = IntPtr.Zero;
                }
                else
                {
                    handle2 = icon.Handle;
                }
                SendMessage(handle, msg, wParam, handle2);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // ORs 14 into the base style bits; this getter is read whenever the window handle
                // is created.
                createParams.Style |= 14;
                return createParams;
            }
        }

        public CommandLinkButton()
        {
            // This assignment goes through the shadowing FlatStyle setter above.
            FlatStyle = FlatStyle.System;
            Size = DefaultSize;
        }
    }
}
