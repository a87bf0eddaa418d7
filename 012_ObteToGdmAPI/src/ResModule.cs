using System.Resources;

using ObteTo.Gdm.Core;

using __ResTypeModel = System.Resources.ResourceManager;

namespace ObteTo.Gdm.API
{
    static internal class ResModule
    {
        /// <summary>
        /// The manifest name must match the embedded resource name exactly; a mismatch only
        /// surfaces when a resource is first loaded.
        /// </summary>
        static readonly __ResTypeModel _Resources = new ResourceManager("ObteTo.Gdm.API.Properties.Resources", typeof(ResModule).Assembly);

        /// <summary>Loads the string resource data for the specified key.</summary>
        /// <param name="key">The key to load.</param>
        /// <returns>The string resource data.</returns>
        /// <exception cref="ResourceDataNotFoundException">Resource data with the specified key does not exist.</exception>
        public static string LoadResData(string key)
        {
            // Every helper here throws ResourceDataNotFoundException for an unknown key instead of
            // returning null, so callers need not check for null.
            return _Resources.LoadData(key);
        }

        /// <summary>Loads the string resource data for the specified key.</summary>
        /// <param name="key">The key to load.</param>
        /// <param name="encoding">The encoding to apply.</param>
        /// <returns>The string resource data.</returns>
        /// <exception cref="ResourceDataNotFoundException">Resource data with the specified key does not exist.</exception>
        public static string LoadResData(string key, System.Text.Encoding encoding)
        {
            // The encoding decides how the stored bytes become text; reading with the wrong one
            // garbles the result without raising an error.
            return _Resources.LoadData(key, encoding);
        }

        /// <summary>Loads the byte array resource data for the specified key.</summary>
        /// <param name="key">The key to load.</param>
        /// <returns>The byte array resource data.</returns>
        /// <exception cref="ResourceDataNotFoundException">Resource data with the specified key does not exist.</exception>
        public static byte[] LoadResBytes(string key)
        {
            return _Resources.LoadBytes(key);
        }

        /// <summary>Loads the unmanaged memory stream resource data for the specified key.</summary>
        /// <param name="key">The key to load.</param>
        /// <returns>The unmanaged memory stream resource data.</returns>
        /// <exception cref="ResourceDataNotFoundException">Resource data with the specified key does not exist.</exception>
        public static System.IO.UnmanagedMemoryStream LoadResStream(string key)
        {
            // The returned stream reads straight from the assembly's memory; the caller owns it
            // and should dispose it.
            return _Resources.LoadStream(key);
        }

        /// <summary>Loads the string resource for the specified identifier.</summary>
        /// <param name="id">The identifier.</param>
        /// <returns>The string resource corresponding to <paramref name="id" />.</returns>
        /// <exception cref="ResourceDataNotFoundException">Resource data with the specified identifier does not exist.</exception>
        public static string LoadResString(int id)
        {
            return _Resources.LoadString(id);
        }

        /// <summary>Loads the formatted string resource for the specified identifier.</summary>
        /// <param name="id">The identifier.</param>
        /// <param name="args">A list of objects to format the message with.</param>
        /// <returns>The formatted string resource corresponding to <paramref name="id" />.</returns>
        /// <exception cref="ResourceDataNotFoundException">Resource data with the specified identifier does not exist.</exception>
        public static string LoadResString(int id, params object[] args)
        {
            // Arguments are applied to the loaded text as a format string, so a placeholder index
            // beyond the args array throws at format time.
            return _Resources.LoadString(id, args);
        }

        /// <summary>Loads the string resource for the specified key.</summary>
        /// <param name="key">The key to load.</param>
        /// <returns>The string resource corresponding to <paramref name="key" />.</returns>
        /// <exception cref="ResourceDataNotFoundException">Resource data with the specified key does not exist.</exception>
        public static string LoadResString(string key)
        {
            return _Resources.LoadString(key);
        }

        /// <summary>Loads the formatted string resource for the specified key.</summary>
        /// <param name="key">The key to load.</param>
        /// <param name="args">A list of objects to format the message with.</param>
        /// <returns>The formatted string resource corresponding to <paramref name="key" />.</returns>
        /// <exception cref="ResourceDataNotFoundException">Resource data with the specified key does not exist.</exception>
        public static string LoadResString(string key, params object[] args)
        {
            return _Resources.LoadString(key, args);
        }
    }
}
