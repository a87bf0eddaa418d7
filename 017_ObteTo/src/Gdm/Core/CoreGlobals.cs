using System;
using System.Diagnostics;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// Shared helpers of the suite: parsing and formatting in the default culture, dates and
    /// time zones, hashing and ids.
    /// </summary>
    public static partial class CoreGlobals
    {
        /// <summary>
        /// True when the code runs inside the Visual Studio host (designer), where no app
        /// attributes are read.
        /// </summary>
        public static bool IsDevEnv()
        {
            try { return string.Equals(Process.GetCurrentProcess().ProcessName, "devenv", StringComparison.OrdinalIgnoreCase); }
            catch { return false; }
        }
    }
}
