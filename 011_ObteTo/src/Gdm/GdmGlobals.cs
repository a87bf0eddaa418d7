using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm
{
    /// <summary>
    /// Facts about the running product and machine (folders, version, session, screen DPI) and
    /// the keyboard and mouse state, shared by the client programs. Folders under the user's
    /// application data are created on first use.
    /// </summary>
    public static class GdmGlobals
    {
        private static readonly SizeF _DpiScaleFactor;
        private static readonly float _DpiX;
        private static readonly float _DpiY;
        private static string _BinFolder;

        #region Product and folders

        /// <summary>The folder the program's assemblies run from.</summary>
        public static string BinFolder
        {
            get { return _BinFolder ?? (_BinFolder = Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? typeof(GdmGlobals).Assembly).Location)); }
        }

        /// <summary>The folder the product is installed in (the program folder).</summary>
        public static string ProductFolder => AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        /// <summary>The program's GUID (its assembly's Guid attribute); empty when it has none.</summary>
        public static Guid ProductGuid
        {
            get
            {
                var attribute = (Assembly.GetEntryAssembly() ?? typeof(GdmGlobals).Assembly).GetCustomAttribute<GuidAttribute>();
                return attribute != null && Guid.TryParse(attribute.Value, out var guid) ? guid : Guid.Empty;
            }
        }

        public static Version ProductVersion => AppInfo.Version;

        /// <summary>True when the product is installed for all users (under Program Files).</summary>
        public static bool ProductIsPerMachine
        {
            get
            {
                var folder = BinFolder ?? string.Empty;
                return IsUnder(folder, Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)) ||
                       IsUnder(folder, Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86));
            }
        }

        /// <summary>True when the program was started as a ClickOnce deployment.</summary>
        public static bool IsClickOnce
        {
            get
            {
                // The deployment type is reached in a method of its own: where the runtime lacks
                // it (Mono), the type load fails when that method is compiled, inside this try.
                try { return IsNetworkDeployed(); }
                catch { return false; }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsNetworkDeployed() => System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsDeploymentFirstRun() => System.Deployment.Application.ApplicationDeployment.CurrentDeployment.IsFirstRun;

        /// <summary>Which kind of program hosts this code.</summary>
        public static AppHostType AppHostType
        {
            get
            {
                if (string.Equals(ProcessName, "excel", StringComparison.OrdinalIgnoreCase)) return AppHostType.Excel;
                if (AppInfo.IsGdm) return AppHostType.Gdm;
                if (AppInfo.IsGcbRT) return AppHostType.GcbRT;
                return AppHostType.None;
            }
        }

        /// <summary>The user's data folder of this product (application data\ObteTo\acronym).</summary>
        public static string GetUsersAppData()
        {
            return CreateFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ObteTo", AppInfo.Acronym));
        }

        /// <summary>The folder error reports are written to.</summary>
        public static string GetAppErrLogs()
        {
            return CreateFolder(Path.Combine(GetAppLogs(), "Errors"));
        }

        /// <summary>The acronyms of the product versions with settings for this user (keys under Software\ObteTo).</summary>
        public static string[] GetAcronyms()
        {
            try
            {
                using (var key = Registry.CurrentUser.OpenSubKey(@"Software\ObteTo"))
                    return key?.GetSubKeyNames() ?? new string[0];
            }
            catch
            {
                return new string[0];
            }
        }

        /// <summary>True on the first start after a ClickOnce install or update.</summary>
        public static bool IsClickOnceFirstRun
        {
            get
            {
                try { return IsClickOnce && IsDeploymentFirstRun(); }
                catch { return false; }
            }
        }

        /// <summary>The folder the log files are written to.</summary>
        public static string GetAppLogs()
        {
            return CreateFolder(Path.Combine(GetUsersAppData(), "Logs"));
        }

        #endregion

        #region Machine and session

        public static string WindowsVersionText => Environment.OSVersion.VersionString;

        /// <summary>The owner Windows is registered to.</summary>
        public static string RegOwner => GetWindowsRegistration("RegisteredOwner");

        /// <summary>The organisation Windows is registered to.</summary>
        public static string RegCompany => GetWindowsRegistration("RegisteredOrganization");

        /// <summary>The Windows sound folder.</summary>
        public static string GetWindowsMedia()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Media");
        }

        /// <summary>True in a remote desktop (terminal server) session.</summary>
        public static bool IsTerminal
        {
            get
            {
                try { return SystemInformation.TerminalServerSession; }
                catch { return false; }
            }
        }

        /// <summary>True in a Citrix (ICA) session.</summary>
        public static bool IsCitrix => (Environment.GetEnvironmentVariable("SESSIONNAME") ?? string.Empty).StartsWith("ICA", StringComparison.OrdinalIgnoreCase);

        #endregion

        #region DPI

        public static float DpiX => _DpiX;
        public static float DpiY => _DpiY;

        /// <summary>The screen DPI over the 96 DPI the layouts were made for.</summary>
        public static SizeF DpiScaleFactor => _DpiScaleFactor;

        public static float SetDpiX(float x) => x * _DpiScaleFactor.Width;
        public static float SetDpiY(float y) => y * _DpiScaleFactor.Height;

        public static Size SetDpiSize(Size size) => new Size((int)Math.Round(SetDpiX(size.Width)), (int)Math.Round(SetDpiY(size.Height)));

        #endregion

        #region Keyboard and mouse

        public static bool IsShiftPressed => (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
        public static bool IsCtrlPressed => (Control.ModifierKeys & Keys.Control) == Keys.Control;

        /// <summary>True while the Esc key is held down (lets long loops stop on request).</summary>
        public static bool IsEscPressed
        {
            get
            {
                try { return (GetAsyncKeyState((int)Keys.Escape) & 0x8000) != 0; }
                catch { return false; }
            }
        }

        /// <summary>Filters the keys typed into edit boxes (see Ixbetia.WinACL.EditFilter).</summary>
        public static Ixbetia.WinACL.EditFilter EditFilter => Ixbetia.WinACL.EditFilter.Default;

        /// <summary>Runs an edit command (undo, redo, cut, copy, paste, select all) on the focused edit control.</summary>
        public static void ProcessEditCmd(int cmdId)
        {
            var control = GetFocusedControl();
            if (control != null) ProcessEditCmd(control.Handle, cmdId);
        }

        /// <summary>Runs an edit command on the edit control with this window handle.</summary>
        public static void ProcessEditCmd(IntPtr handle, int cmdId)
        {
            if (Control.FromHandle(handle) is TextBoxBase box)
            {
                switch (cmdId)
                {
                    case CmdIds.Undo: if (box.CanUndo) box.Undo(); break;
                    case CmdIds.Redo: if (box is RichTextBox rich && rich.CanRedo) rich.Redo(); break;
                    case CmdIds.Cut: box.Cut(); break;
                    case CmdIds.Copy: box.Copy(); break;
                    case CmdIds.Paste: box.Paste(); break;
                    case CmdIds.SelectAll: box.SelectAll(); break;
                }
                return;
            }
            // A native edit window takes the matching window messages.
            const int WM_CUT = 0x300, WM_COPY = 0x301, WM_PASTE = 0x302, WM_UNDO = 0x304, EM_SETSEL = 0xB1;
            try
            {
                switch (cmdId)
                {
                    case CmdIds.Undo: SendMessage(handle, WM_UNDO, IntPtr.Zero, IntPtr.Zero); break;
                    case CmdIds.Cut: SendMessage(handle, WM_CUT, IntPtr.Zero, IntPtr.Zero); break;
                    case CmdIds.Copy: SendMessage(handle, WM_COPY, IntPtr.Zero, IntPtr.Zero); break;
                    case CmdIds.Paste: SendMessage(handle, WM_PASTE, IntPtr.Zero, IntPtr.Zero); break;
                    case CmdIds.SelectAll: SendMessage(handle, EM_SETSEL, IntPtr.Zero, (IntPtr)(-1)); break;
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "GdmGlobals.ProcessEditCmd");
            }
        }

        /// <summary>Sends a key press (down and up) to the window.</summary>
        public static void SendKeys(IntPtr handle, Keys key)
        {
            const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101;
            try
            {
                SendMessage(handle, WM_KEYDOWN, (IntPtr)(int)key, IntPtr.Zero);
                SendMessage(handle, WM_KEYUP, (IntPtr)(int)key, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "GdmGlobals.SendKeys");
            }
        }

        /// <summary>Takes the focus away from the control (a form keeps no active control), so pending edits end.</summary>
        public static void KillFocus(Control control)
        {
            if (control == null || !control.ContainsFocus) return;
            if (control is ContainerControl container) container.ActiveControl = null;
            else control.Parent?.Focus();
        }

        /// <summary>Plays a sound file; a missing file or no sound device plays nothing.</summary>
        public static void PlaySound(string filename)
        {
            if (string.IsNullOrWhiteSpace(filename)) return;
            try
            {
                var path = File.Exists(filename) ? filename : Path.Combine(GetWindowsMedia(), filename);
                if (!File.Exists(path)) return;
                using (var player = new System.Media.SoundPlayer(path)) player.Play();
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "GdmGlobals.PlaySound");
            }
        }

        /// <summary>Asks for a line of text; value is the text shown first and, on OK, the text typed.</summary>
        public static DialogResult InputBox(string prompt, string title, ref string value)
        {
            using (var form = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, ClientSize = new Size(360, 110) })
            using (var label = new Label { Text = prompt, Left = 10, Top = 10, Width = 340, Height = 20 })
            using (var text = new TextBox { Text = value ?? string.Empty, Left = 10, Top = 35, Width = 340 })
            using (var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 190, Top = 72, Width = 75 })
            using (var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 275, Top = 72, Width = 75 })
            {
                form.Controls.AddRange(new Control[] { label, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                var result = form.ShowDialog(Form.ActiveForm);
                if (result == DialogResult.OK) value = text.Text;
                return result;
            }
        }

        /// <summary>The buttons of an ActiveX mouse event (1 left, 2 right, 4 middle).</summary>
        public static MouseButtons GetMouseButtons(int button)
        {
            var result = MouseButtons.None;
            if ((button & 1) != 0) result |= MouseButtons.Left;
            if ((button & 2) != 0) result |= MouseButtons.Right;
            if ((button & 4) != 0) result |= MouseButtons.Middle;
            return result;
        }

        /// <summary>The modifier keys of an ActiveX key or mouse event (1 shift, 2 ctrl, 4 alt).</summary>
        public static Keys GetKeyModifiers(int shift)
        {
            var result = Keys.None;
            if ((shift & 1) != 0) result |= Keys.Shift;
            if ((shift & 2) != 0) result |= Keys.Control;
            if ((shift & 4) != 0) result |= Keys.Alt;
            return result;
        }

        /// <summary>The key code with the modifier keys of an ActiveX key event.</summary>
        public static Keys GetKeyData(int keyCode, int shift)
        {
            return (Keys)keyCode | GetKeyModifiers(shift);
        }

        #endregion

        #region Window cookies

        /// <summary>Marks the window with a named value other programs can read (a window property).</summary>
        public static void AddAppCookie(IntPtr handle, string name, string value)
        {
            try
            {
                RemoveAppCookie(handle, name);
                SetProp(handle, name, (IntPtr)GlobalAddAtom(value ?? string.Empty));
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "GdmGlobals.AddAppCookie");
            }
        }

        /// <summary>The named value of a window (at most maxLength characters); null when it has none.</summary>
        public static string GetAppCookie(IntPtr handle, string name, int maxLength)
        {
            try
            {
                var atom = GetProp(handle, name);
                if (atom == IntPtr.Zero) return null;
                var buffer = new System.Text.StringBuilder(Math.Max(1, maxLength));
                var length = GlobalGetAtomName((ushort)atom.ToInt32(), buffer, buffer.Capacity);
                return length > 0 ? buffer.ToString(0, length) : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>Removes the named value from the window.</summary>
        public static void RemoveAppCookie(IntPtr handle, string name)
        {
            try
            {
                var atom = RemoveProp(handle, name);
                if (atom != IntPtr.Zero) GlobalDeleteAtom((ushort)atom.ToInt32());
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "GdmGlobals.RemoveAppCookie");
            }
        }

        #endregion

        private static Control GetFocusedControl()
        {
            Control control = Form.ActiveForm;
            while (control is ContainerControl container && container.ActiveControl != null) control = container.ActiveControl;
            return control;
        }

        private static string GetWindowsRegistration(string name)
        {
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                    return Convert.ToString(key?.GetValue(name)) ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        [DllImport("user32.dll")]
        internal static extern short GetAsyncKeyState(int key);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr handle, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetProp(IntPtr handle, string name, IntPtr data);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetProp(IntPtr handle, string name);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr RemoveProp(IntPtr handle, string name);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern ushort GlobalAddAtom(string name);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GlobalGetAtomName(ushort atom, System.Text.StringBuilder buffer, int size);

        [DllImport("kernel32.dll")]
        private static extern ushort GlobalDeleteAtom(ushort atom);

        private static string ProcessName
        {
            get
            {
                try { return System.Diagnostics.Process.GetCurrentProcess().ProcessName; }
                catch { return string.Empty; }
            }
        }

        private static bool IsUnder(string folder, string root)
        {
            return !string.IsNullOrEmpty(root) && folder.StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        private static string CreateFolder(string path)
        {
            try { Directory.CreateDirectory(path); }
            catch { }
            return path;
        }

        static GdmGlobals()
        {
            _DpiX = _DpiY = 96f;
            try
            {
                using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    _DpiX = graphics.DpiX;
                    _DpiY = graphics.DpiY;
                }
            }
            catch
            {
            }
            _DpiScaleFactor = new SizeF(_DpiX / 96f, _DpiY / 96f);
        }
    }
}
