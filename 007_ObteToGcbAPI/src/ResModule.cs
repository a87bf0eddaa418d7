/*
 * Wraps one ResourceManager bound to this assembly's embedded Properties.Resources table and
 * exposes static lookups by string key or numeric id that return text, formatted text, raw bytes
 * or a stream. The manager is built once in the static constructor and shared by every call. The
 * actual lookup and formatting are done by the LoadData, LoadBytes, LoadStream and LoadString
 * extension methods from the core library.
 */
using ObteTo.Gdm.Core;
using System.IO;
using System.Resources;
using System.Text;

namespace ObteTo.Gcb.API
{
    static class ResModule
    {
        #region Fields 

        private static readonly ResourceManager _Resources;

        #endregion Fields 

        #region Methods 

        public static string LoadResData(string key)
        {
            return _Resources.LoadData(key);
        }

        public static string LoadResData(string key, Encoding encoding)
        {
            return _Resources.LoadData(key, encoding);
        }

        public static byte[] LoadResBytes(string key)
        {
            return _Resources.LoadBytes(key);
        }

        public static UnmanagedMemoryStream LoadResStream(string key)
        {
            return _Resources.LoadStream(key);
        }

        public static string LoadResString(int id)
        {
            return _Resources.LoadString(id);
        }

        public static string LoadResString(int id, params object[] args)
        {
            return _Resources.LoadString(id, args);
        }

        public static string LoadResString(string key)
        {
            return _Resources.LoadString(key);
        }

        public static string LoadResString(string key, params object[] args)
        {
            return _Resources.LoadString(key, args);
        }

        #endregion Methods 

        #region ResModule Constructors 

        static ResModule()
        {
            // The base name must match the embedded resource's full name, and the owning type's
            // assembly is the one searched; a wrong name does not fail here but on the first
            // lookup, as a MissingManifestResourceException.
            _Resources = new ResourceManager("ObteTo.Gcb.API.Properties.Resources", typeof(ResModule).Assembly);
        }

        #endregion ResModule Constructors 
    }
}
