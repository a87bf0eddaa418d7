/*
 * Wraps one ResourceManager over the ObteTo.Gdm.Base.Properties.Resources table of this assembly
 * and forwards each lookup to it. Callers can fetch text, formatted text, raw data, bytes or
 * streams by key, and text by numeric id.
 */
using System;
using System.IO;
using System.Resources;
using System.Text;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
    internal static class ResModule
    {
        #region Instance Members

        #region Private Constants and Fields

        private static readonly ResourceManager _Resources;

        #endregion

        #region Internal Methods

        public static String LoadResData(String key)
        {
            return _Resources.LoadData(key);
        }

        public static String LoadResData(String key, Encoding encoding)
        {
            return _Resources.LoadData(key, encoding);
        }

        public static Byte[] LoadResBytes(String key)
        {
            return _Resources.LoadBytes(key);
        }

        public static UnmanagedMemoryStream LoadResStream(String key)
        {
            return _Resources.LoadStream(key);
        }

        public static String LoadResString(Int32 id)
        {
            return _Resources.LoadString(id);
        }

        public static String LoadResString(Int32 id, params Object[] args)
        {
            return _Resources.LoadString(id, args);
        }

        public static String LoadResString(String key)
        {
            return _Resources.LoadString(key);
        }

        public static String LoadResString(String key, params Object[] args)
        {
            return _Resources.LoadString(key, args);
        }

        #endregion

        #endregion

        #region Static Constructors

        /// <summary>
        /// Runs once, before the first use of any member, so _Resources is set before any Load
        /// method reads it. A wrong base name does not fail here; it fails only when a lookup is
        /// made.
        /// </summary>
        static ResModule()
        {
            _Resources = new ResourceManager("ObteTo.Gdm.Base.Properties.Resources", typeof(ResModule).Assembly);
        }

        #endregion
    }
}
