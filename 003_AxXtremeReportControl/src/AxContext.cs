namespace AxInterop
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Activation-context helper the wrapper's static constructor calls when the OCX and its
    /// manifest sit beside the interop assembly: the action runs inside the context built from the
    /// manifest, so the control's CLSID resolves to that OCX without registration. Internal, so
    /// each wrapper assembly keeps its own copy without clashing with another's.
    /// </summary>
    internal static class AxContext
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct ACTCTX
        {
            public int cbSize;
            public uint dwFlags;
            public string lpSource;
            public ushort wProcessorArchitecture;
            public ushort wLangId;
            public string lpAssemblyDirectory;
            public string lpResourceName;
            public string lpApplicationName;
            public IntPtr hModule;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateActCtx(ref ACTCTX actctx);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool ActivateActCtx(IntPtr hActCtx, out IntPtr lpCookie);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool DeactivateActCtx(int dwFlags, IntPtr lpCookie);

        [DllImport("kernel32.dll")]
        private static extern void ReleaseActCtx(IntPtr hActCtx);

        /// <summary>
        /// Runs action inside the activation context of the manifest file. A missing file or a
        /// context that cannot be created or activated throws; the context is always deactivated
        /// and released after the action, even when it throws.
        /// </summary>
        public static void InitializeManifest(string manifest, Action action)
        {
            if (!File.Exists(manifest))
            {
                throw new FileNotFoundException("Manifest file not found.", manifest);
            }

            var actCtx = new ACTCTX { cbSize = Marshal.SizeOf(typeof(ACTCTX)), lpSource = manifest };
            IntPtr hActCtx = CreateActCtx(ref actCtx);
            // CreateActCtx signals failure with INVALID_HANDLE_VALUE (-1), not zero.
            if (hActCtx == new IntPtr(-1))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            try
            {
                IntPtr cookie;
                if (!ActivateActCtx(hActCtx, out cookie))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                try
                {
                    action();
                }
                finally
                {
                    DeactivateActCtx(0, cookie);
                }
            }
            finally
            {
                ReleaseActCtx(hActCtx);
            }
        }
    }
}
