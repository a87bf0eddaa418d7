using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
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
                try { return System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed; }
                catch { return false; }
            }
        }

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

        /// <summary>The folder the log files are written to.</summary>
        public static string GetAppLogs()
        {
            return CreateFolder(Path.Combine(GetUsersAppData(), "Logs"));
        }

        #endregion

        #region Machine and session

        public static string WindowsVersionText => Environment.OSVersion.VersionString;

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
