/*
 * Manages a native tooltip window that CreateWindowEx creates from the "ToolTips_class32" class
 * and ties to one parent window handle. Settings live in private fields that start with the
 * constructor's defaults. Initialize builds the window style and tool flags from those fields,
 * creates the window and then sends every stored setting in turn. After that, the setters for
 * delays, colors, font, width, title, icon kind, text and Active resend their value at once. The
 * plain boolean options only take effect on the next Initialize, and Icon is sent only by the
 * title and icon-kind setters or by Initialize. Show, Hide, SetPosition and ActivateTracking
 * control display, and AutoPop chooses between a pop-up call and a tracked position.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ixbetia.WinAPI;
using static Ixbetia.WinAPI.WinDeclarations;

namespace Ixbetia.WinACL
{
    [DebuggerStepThrough]
    public class ContextToolTip : IDisposable
    {
        /// <summary>
        /// Stays IntPtr.Zero until Initialize creates the window; every member that sends a message
        /// checks it first.
        /// </summary>
        private IntPtr _Handle;
        private IntPtr _Parent;
        /// <summary>
        /// Describes the single tool registered in Initialize, and is passed by ref again when the
        /// text is updated or tracking is toggled.
        /// </summary>
        private TOOLINFO _Info;
        private bool _IsBalloon;
        private bool _AutoPop;
        private int _AutoPopDelay;
        private int _InitialDelay;
        private int _ReshowDelay;
        private bool _ShowAlways;
        private bool _UseAnimation;
        private bool _UseFading;
        private bool _StripAmpersands;
        /// <summary>
        /// -1 means no width: Initialize sends a width only when this is above -1.
        /// </summary>
        private int _MaxWidth;
        private bool _CenterTip;
        private bool _Active;
        private ToolTipIcon _ToolTipIcon;
        private string _ToolTipTitle;
        private string _ToolTipText;
        private Color _BackColor;
        private Color _ForeColor;
        private Font _Font;
        private Icon _Icon;

        public bool Active
        {
            get
            {
                return _Active;
            }
            set
            {
                _Active = value;
                if (_Handle != IntPtr.Zero)
                {
                    // Sends 1 for true and 0 for false.
                    SendMessageByVal(_Handle, 1025, _Active ? 1 : 0, 0);
                }
            }
        }

        /// <summary>
        /// This and the following boolean properties only store their field. StripAmpersands,
        /// ShowAlways, UseAnimation, UseFading and IsBalloon shape the window style, and AutoPop
        /// and CenterTip shape the tool flags, when Initialize next runs.
        /// </summary>
        public bool StripAmpersands
        {
            get
            {
                return _StripAmpersands;
            }
            set
            {
                _StripAmpersands = value;
            }
        }

        public bool AutoPop
        {
            get
            {
                return _AutoPop;
            }
            set
            {
                _AutoPop = value;
            }
        }

        public bool ShowAlways
        {
            get
            {
                return _ShowAlways;
            }
            set
            {
                _ShowAlways = value;
            }
        }

        public bool CenterTip
        {
            get
            {
                return _CenterTip;
            }
            set
            {
                _CenterTip = value;
            }
        }

        public bool UseAnimation
        {
            get
            {
                return _UseAnimation;
            }
            set
            {
                _UseAnimation = value;
            }
        }

        public bool UseFading
        {
            get
            {
                return _UseFading;
            }
            set
            {
                _UseFading = value;
            }
        }

        public bool IsBalloon
        {
            get
            {
                return _IsBalloon;
            }
            set
            {
                _IsBalloon = value;
            }
        }

        /// <summary>
        /// Stored only; it reaches the window when ToolTipIcon or ToolTipTitle is set, or during
        /// Initialize, and in each case only while ToolTipIcon is None.
        /// </summary>
        public Icon Icon
        {
            get
            {
                return _Icon;
            }
            set
            {
                _Icon = value;
            }
        }

        public int ReshowDelay
        {
            get
            {
                return _ReshowDelay;
            }
            set
            {
                _ReshowDelay = value;
                if (_Handle != IntPtr.Zero)
                {
                    // All three delay setters use message 1027 and pick the delay through wParam:
                    // 1 for reshow, 2 for auto-pop and 3 for initial, the same pairs that
                    // Initialize sends.
                    SendMessageByVal(_Handle, 1027, 1, _ReshowDelay);
                }
            }
        }

        public int InitialDelay
        {
            get
            {
                return _InitialDelay;
            }
            set
            {
                _InitialDelay = value;
                if (_Handle != IntPtr.Zero)
                {
                    SendMessageByVal(_Handle, 1027, 3, _InitialDelay);
                }
            }
        }

        public int AutoPopDelay
        {
            get
            {
                return _AutoPopDelay;
            }
            set
            {
                _AutoPopDelay = value;
                if (_Handle != IntPtr.Zero)
                {
                    SendMessageByVal(_Handle, 1027, 2, _AutoPopDelay);
                }
            }
        }

        public int MaxWidth
        {
            get
            {
                return _MaxWidth;
            }
            set
            {
                _MaxWidth = value;
                if (_Handle != IntPtr.Zero)
                {
                    SendMessageByVal(_Handle, 1048, 0, _MaxWidth);
                }
            }
        }

        public Color BackColor
        {
            get
            {
                return _BackColor;
            }
            set
            {
                _BackColor = value;
                if (_Handle != IntPtr.Zero)
                {
                    // ColorTranslator.ToWin32 packs the color as an int with red in the low byte;
                    // for example, pure red gives 255.
                    SendMessageByVal(_Handle, 1043, ColorTranslator.ToWin32(_BackColor), 0);
                }
            }
        }

        public Color ForeColor
        {
            get
            {
                return _ForeColor;
            }
            set
            {
                _ForeColor = value;
                if (_Handle != IntPtr.Zero)
                {
                    SendMessageByVal(_Handle, 1044, ColorTranslator.ToWin32(_ForeColor), 0);
                }
            }
        }

        public Font Font
        {
            get
            {
                return _Font;
            }
            set
            {
                _Font = value;
                if (_Handle != IntPtr.Zero)
                {
                    IntPtr handle = _Handle;
                    int msg = 48;
                    Font font = _Font;
                    // A null Font sends IntPtr.Zero; otherwise ToHfont creates a new font handle
                    // from the Font on each set, and 1 is passed as lParam.
                    SendMessage(handle, msg, (font != null) ? font.ToHfont() : IntPtr.Zero, 1);
                }
            }
        }

        public ToolTipIcon ToolTipIcon
        {
            get
            {
                return _ToolTipIcon;
            }
            set
            {
                _ToolTipIcon = value;
                if (_Handle == IntPtr.Zero)
                {
                    return;
                }
                // A custom Icon is used only when the enum is None. Its handle then replaces the
                // enum value as wParam, and the title is sent along with it.
                if (_ToolTipIcon == ToolTipIcon.None && _Icon != null)
                {
                    SendMessageByStr(_Handle, 1056, _Icon.Handle.ToInt32(), _ToolTipTitle);
                    return;
                }
                SendMessageByStr(_Handle, 1056, (int)_ToolTipIcon, _ToolTipTitle);
            }
        }

        public string ToolTipTitle
        {
            get
            {
                return _ToolTipTitle;
            }
            set
            {
                // Title and icon travel in one message, so changing the title also resends the
                // icon, chosen the same way as in the ToolTipIcon setter.
                _ToolTipTitle = value;
                if (_Handle == IntPtr.Zero)
                {
                    return;
                }
                if (_ToolTipIcon == ToolTipIcon.None && _Icon != null)
                {
                    SendMessageByStr(_Handle, 1056, _Icon.Handle.ToInt32(), _ToolTipTitle);
                    return;
                }
                SendMessageByStr(_Handle, 1056, (int)_ToolTipIcon, _ToolTipTitle);
            }
        }

        public string ToolTipText
        {
            get
            {
                return _ToolTipText;
            }
            set
            {
                _ToolTipText = value;
                // Before the window exists the text is only stored, and Initialize later copies it
                // into _Info. Afterwards _Info itself is updated and sent by ref, which keeps the
                // struct current for later ActivateTracking calls.
                if (_Handle == IntPtr.Zero)
                {
                    return;
                }
                _Info.lpszText = value;
                SendMessage(_Handle, 1036, 0, ref _Info);
            }
        }

        public bool IsVisible
        {
            get
            {
                // Passes _Handle straight through, including IntPtr.Zero when no window has been
                // created.
                return IsWindowVisible(_Handle);
            }
        }

        public IntPtr Parent
        {
            get
            {
                return _Parent;
            }
        }

        public IntPtr Handle
        {
            get
            {
                return _Handle;
            }
        }

        public void Uninitialize()
        {
            // Initialize calls this before it creates a new window, and then overwrites _Handle.
            if (_Handle != IntPtr.Zero)
            {
                DestroyWindow(_Handle);
            }
        }

        public void Dispose()
        {
            Uninitialize();
            GC.SuppressFinalize(this);
        }

        public void Update()
        {
            if (_Handle != IntPtr.Zero)
            {
                SendMessageByVal(_Handle, 1053, 0, 0);
            }
        }

        public void Hide()
        {
            if (_Handle != IntPtr.Zero)
            {
                SendMessageByVal(_Handle, 1052, 0, 0);
            }
        }

        public void SetPosition(Point location)
        {
            SetPosition(location.X, location.Y);
        }

        public void SetPosition(int x, int y)
        {
            // Positioning applies only in tracking mode; when AutoPop is set, the call does
            // nothing.
            if (_Handle == IntPtr.Zero || _AutoPop)
            {
                return;
            }
            // Packs y into the high 16 bits and x into the low 16 bits of one int; for example, x
            // = 100 and y = 50 give 50 * 65536 + 100 = 3276900.
            int position = y * 65536;
            position += x;
            SendMessageByVal(_Handle, 1042, 0, position);
        }

        public void Show()
        {
            if (_Handle == IntPtr.Zero)
            {
                return;
            }
            // In AutoPop mode the window is shown through message 1058, and the cursor position is
            // not used.
            if (_AutoPop)
            {
                SendMessageByVal(_Handle, 1058, 0, 0);
                return;
            }
            // GetCursorPos gives screen coordinates, so no conversion is needed; the tip lands 10
            // right of and 20 below the cursor, so a cursor at (300, 200) gives (310, 220).
            POINT lpPoint = new POINT(0, 0);
            GetCursorPos(ref lpPoint);
            SetPosition(lpPoint.X + 10, lpPoint.Y + 20);
        }

        public void Show(Point location)
        {
            Show(location.X, location.Y);
        }

        public void Show(int x, int y)
        {
            if (_Handle == IntPtr.Zero)
            {
                return;
            }
            if (_AutoPop)
            {
                SendMessageByVal(_Handle, 1058, 0, 0);
                return;
            }
            POINT point = new POINT(x, y);
            // Unlike Show(), x and y here are client coordinates of the parent. They are converted
            // to screen coordinates before positioning, and no offset is added.
            ClientToScreen(_Parent, ref point);
            SetPosition(point.X, point.Y);
        }

        public void ActivateTracking(bool state)
        {
            if (_Handle != IntPtr.Zero && !_AutoPop)
            {
                // Convert.ToInt32 turns the bool into 1 or 0; the handle check means nothing is
                // sent before Initialize has registered _Info.
                SendMessage(_Handle, 1041, Convert.ToInt32(state), ref _Info);
            }
        }

        public void Initialize(IntPtr parent)
        {
            // Starts from 4353, then adds 16 in AutoPop mode or 160 in tracking mode, plus 2 for
            // CenterTip. The defaults give 4353 | 16 = 4369, and tracking with centering gives
            // 4353 | 160 | 2 = 4515.
            int flags = 4353;
            flags |= (_AutoPop ? 16 : 160);
            if (_CenterTip)
            {
                flags |= 2;
            }
            Initialize(parent, flags);
        }

        public void Initialize(IntPtr parent, int flags)
        {
            // The parent serves as both hWnd and uId of the tool, the current ToolTipText is
            // copied in, and cbSize is measured from the struct as marshaled.
            _Parent = parent;
            _Info.uFlags = flags;
            _Info.hWnd = _Parent;
            _Info.uId = _Parent;
            _Info.hInst = IntPtr.Zero;
            _Info.lpszText = ToolTipText;
            _Info.cbSize = Marshal.SizeOf<TOOLINFO>(_Info);
            // Starts at 256 and ORs in 64 for balloon and 1 for show-always, then 16, 32 and 2
            // when animation, fading and ampersand stripping are off. The constructor defaults
            // yield exactly 256, and turning StripAmpersands off yields 258.
            int windowStyle = 256;
            if (_IsBalloon)
            {
                windowStyle |= 64;
            }
            if (_ShowAlways)
            {
                windowStyle |= 1;
            }
            if (!_UseAnimation)
            {
                windowStyle |= 16;
            }
            if (!_UseFading)
            {
                windowStyle |= 32;
            }
            if (!_StripAmpersands)
            {
                windowStyle |= 2;
            }
            // Any earlier window is destroyed first, so calling Initialize again, for example
            // after changing a boolean option, replaces the window instead of leaving a second one
            // behind.
            Uninitialize();
            // int.MinValue is passed for x, y, width and height, and _Parent is passed as the
            // parent window.
            _Handle = CreateWindowEx(0, "ToolTips_class32", null, windowStyle, -2147483648, -2147483648, -2147483648, -2147483648, _Parent, IntPtr.Zero, IntPtr.Zero, 0);
            if (_Handle == IntPtr.Zero)
            {
                // If creation fails, _Handle is zero, so every guarded member goes back to only
                // storing values.
                return;
            }
            // The tool is registered first, and the stored settings are then applied in order so
            // the new window matches the fields.
            SendMessage(_Handle, 1028, 0, ref _Info);
            SendMessageByVal(_Handle, 1027, 2, _AutoPopDelay);
            SendMessageByVal(_Handle, 1027, 3, _InitialDelay);
            SendMessageByVal(_Handle, 1027, 1, _ReshowDelay);
            SendMessageByVal(_Handle, 1043, ColorTranslator.ToWin32(_BackColor), 0);
            SendMessageByVal(_Handle, 1044, ColorTranslator.ToWin32(_ForeColor), 0);
            Font font = _Font;
            SendMessage(_Handle, Constants.WM_SETFONT, (font != null) ? font.ToHfont() : IntPtr.Zero, 1);
            SendMessageByStr(_Handle, 1056, (int)_ToolTipIcon, _ToolTipTitle);
            // The default of -1 skips this, so no width is sent.
            if (_MaxWidth > -1)
            {
                SendMessageByVal(_Handle, 1048, 0, _MaxWidth);
            }
            // Sent after the enum-based title, so when ToolTipIcon is None and an Icon is set, the
            // last title message carries the custom icon handle.
            if (_ToolTipIcon == ToolTipIcon.None && _Icon != null)
            {
                SendMessageByStr(_Handle, 1056, _Icon.Handle.ToInt32(), _ToolTipTitle);
            }
        }

        /// <summary>
        /// The defaults are AutoPop mode, active, delays of 5000, 1000 and 500, ampersands
        /// stripped, animation and fading on, no width limit (-1), the dialog font and the system
        /// info colors. No window exists until Initialize runs.
        /// </summary>
        public ContextToolTip()
        {
            _Active = true;
            _AutoPop = true;
            _AutoPopDelay = 5000;
            _InitialDelay = 1000;
            _ReshowDelay = 500;
            _IsBalloon = false;
            _ShowAlways = false;
            _UseAnimation = true;
            _UseFading = true;
            _StripAmpersands = true;
            _CenterTip = false;
            _MaxWidth = -1;
            _Icon = null;
            _Font = SystemFonts.DialogFont;
            _BackColor = SystemColors.Info;
            _ForeColor = SystemColors.InfoText;
        }

        public ContextToolTip(IntPtr parent) : this()
        {
            // The defaults are applied through this() and the window is created at once, so
            // boolean options changed later need another Initialize to take effect.
            Initialize(parent);
        }
    }
}
