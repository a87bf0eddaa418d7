using System.Diagnostics;
using System.Resources;

namespace ObteTo.Gdm
{
    /// <summary>This part's own texts (ObteTo.Gdm.Properties.Resources), looked up by id or key.</summary>
    [DebuggerStepThrough]
    internal static class ResModule
    {
        private static readonly ResourceManager _Resources = new ResourceManager("ObteTo.Gdm.Properties.Resources", typeof(ResModule).Assembly);

        public static string LoadResString(int id)
        {
            return _Resources.GetString(id.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>The text with the arguments put in; with no arguments the text as it is.</summary>
        public static string LoadResString(int id, params object[] args)
        {
            var text = LoadResString(id);
            return text == null || args == null || args.Length == 0 ? text : string.Format(text, args);
        }

        public static string LoadResString(string key)
        {
            return _Resources.GetString(key);
        }
    }
}
