namespace AxInterop {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Runs a piece of code inside the side-by-side activation context of a manifest, so COM classes
    /// that the manifest lists are found without being registered. Internal, so every wrapper
    /// assembly can hold its own without clashing with another.
    /// </summary>
    internal static class AxContext {
        
        private const uint ACTCTX_FLAG_ASSEMBLY_DIRECTORY_VALID = 0x004;
        
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct ACTCTX {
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
        private static extern bool DeactivateActCtx(uint dwFlags, IntPtr ulCookie);
        
        [DllImport("kernel32.dll")]
        private static extern void ReleaseActCtx(IntPtr hActCtx);
        
        /// <summary>
        /// Activates the context built from the manifest, runs the callback and deactivates the
        /// context again, also when the callback throws.
        /// </summary>
        public static void InitializeManifest(string manifest, Action callback) {
            ACTCTX context = new ACTCTX();
            context.cbSize = Marshal.SizeOf(typeof(ACTCTX));
            context.lpSource = manifest;
            context.lpAssemblyDirectory = System.IO.Path.GetDirectoryName(manifest);
            context.dwFlags = ACTCTX_FLAG_ASSEMBLY_DIRECTORY_VALID;
            IntPtr handle = CreateActCtx(ref context);
            if (handle == new IntPtr(-1)) {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            try {
                IntPtr cookie;
                if (!ActivateActCtx(handle, out cookie)) {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                try {
                    callback();
                }
                finally {
                    DeactivateActCtx(0, cookie);
                }
            }
            finally {
                ReleaseActCtx(handle);
            }
        }
    }
}
