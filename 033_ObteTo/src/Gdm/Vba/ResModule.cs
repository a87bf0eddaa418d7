using System.IO;

namespace ObteTo.Gdm.Vba
{
    /// <summary>
    /// Folders of this assembly's scripts.
    /// </summary>
    internal static class ResModule
    {
        /// <summary>
        /// The folder the script (Vba) error logs are written to: "Vba" under the product's logs
        /// folder, created when missing.
        /// </summary>
        public static string GetVbaErrLogs()
        {
            string path = Path.Combine(GdmGlobals.GetAppLogs(), "Vba");
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
