using ObteTo.Gdm.Resources;
using System.IO;
using System.Resources;
using System.Text;

namespace ObteTo.Gdm.Notifications
{
    /// <summary>
    /// GLOBAL RESOURCE MODULE
    /// </summary>
    internal static class ResModule
    {
        private static readonly System.Resources.ResourceManager _Resources;

        static ResModule()
        {
            // THE BASE NAME MUST MATCH THE EMBEDDED RESOURCES OF THIS ASSEMBLY. IF IT DOES NOT,
            // ResourceManager THROWS MissingManifestResourceException ON THE FIRST LOOKUP, NOT
            // HERE.
            _Resources = new System.Resources.ResourceManager("ObteTo.Gdm.Notifications.Properties.Resources", typeof(ResModule).Assembly);
        }

        /// <summary>
        /// LOAD RESOURCE DATA
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <returns>RESOURCE DATA</returns>
        public static string LoadResData(string key)
        {
            // EVERY OVERLOAD USES THIS ONE SHARED MANAGER AND LEAVES THE ACTUAL WORK TO
            // GlobalResources.
            return GlobalResources.LoadResData(_Resources, key);
        }

        /// <summary>
        /// LOAD RESOURCE DATA
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <param name="encoding">THE RESOURCE ENCODING</param>
        /// <returns>RESOURCE DATA</returns>
        public static string LoadResData(string key, System.Text.Encoding encoding)
        {
            return GlobalResources.LoadResData(_Resources, key, encoding);
        }

        /// <summary>
        /// LOAD A RESOURCE ARRAY
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <returns>ARRAY</returns>
        public static byte[] LoadResBytes(string key)
        {
            return GlobalResources.LoadResBytes(_Resources, key);
        }

        /// <summary>
        /// LOAD A RESOURCE STREAM
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <returns>STREAM</returns>
        public static UnmanagedMemoryStream LoadResStream(string key)
        {
            return GlobalResources.LoadResStream(_Resources, key);
        }

        /// <summary>
        /// LOAD AN IMAGE RESOURCE FROM A STATE FILE
        /// </summary>
        /// <param name="key">RESOURCE KEY</param>
        /// <param name="state">STATE</param>
        /// <param name="size">IMAGE SIZE</param>
        /// <returns>IMAGE</returns>
        public static System.Drawing.Image LoadResImage(string key, ImageState state,
            ImageSize size = ImageSize.X16)
        {
            // THE SIZE DEFAULTS TO X16 WHEN NOT GIVEN.
            return GlobalResources.LoadResImage(_Resources, key, state, size);
        }

        /// <summary>
        /// LOAD AN IMAGE RESOURCE FROM A STATE FILE
        /// </summary>
        /// <param name="key">RESOURCE KEY</param>
        /// <param name="state">STATE</param>
        /// <param name="size">IMAGE SIZE</param>
        /// <returns>BITMAP</returns>
        public static System.Drawing.Bitmap LoadResBitmap(string key, ImageState state,
            ImageSize size = ImageSize.X16)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, state, size);
        }

        /// <summary>
        /// LOAD AN IMAGE RESOURCE
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <param name="size">IMAGE SIZE</param>
        /// <returns>IMAGE</returns>
        public static System.Drawing.Image LoadResImage(string key, ImageSize size = ImageSize.X16)
        {
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        /// <summary>
        /// LOAD BITMAP RESOURCE
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <param name="size">IMAGE SIZE</param>
        /// <returns>BITMAP</returns>
        public static System.Drawing.Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.X16)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// LOAD AN IMAGE RESOURCE
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <param name="size">IMAGE SIZE</param>
        /// <returns>IMAGE</returns>
        public static System.Drawing.Image LoadResImage(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        /// <summary>
        /// LOAD BITMAP RESOURCE
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <param name="size">IMAGE SIZE</param>
        /// <returns>BITMAP</returns>
        public static System.Drawing.Bitmap LoadResBitmap(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// LOAD ICON AS AN IMAGE
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <returns>IMAGE</returns>
        public static System.Drawing.Image LoadResIconImage(string key)
        {
            return GlobalResources.LoadResIconImage(_Resources, key);
        }

        /// <summary>
        /// LOAD ICON AS A BITMAP
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <returns>BITMAP</returns>
        public static System.Drawing.Bitmap LoadResIconBitmap(string key)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key);
        }

        /// <summary>
        /// LOAD ICON AS AN IMAGE
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <param name="size">IMAGE SIZE</param>
        /// <returns>IMAGE</returns>
        public static System.Drawing.Image LoadResIconImage(string key, ImageSize size)
        {
            return GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        /// <summary>
        /// LOAD ICON AS A BITMAP
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <param name="size">IMAGE SIZE</param>
        /// <returns>BITMAP</returns>
        public static System.Drawing.Bitmap LoadResIconBitmap(string key, ImageSize size)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        /// <summary>
        /// LOAD ICON AS AN IMAGE
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <param name="size">IMAGE SIZE</param>
        /// <returns>IMAGE</returns>
        public static System.Drawing.Image LoadResIconImage(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        /// <summary>
        /// LOAD ICON AS A BITMAP
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <param name="size">IMAGE SIZE</param>
        /// <returns>BITMAP</returns>
        public static System.Drawing.Bitmap LoadResIconBitmap(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        /// <summary>
        /// LOAD ICON AS AN ICON
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <returns>ICON</returns>
        public static System.Drawing.Icon LoadResIcon(string key)
        {
            return GlobalResources.LoadResIcon(_Resources, key);
        }

        /// <summary>
        /// LOAD ICON AS AN ICON
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <param name="size">IMAGE SIZE</param>
        /// <returns>ICON</returns>
        public static System.Drawing.Icon LoadResIcon(string key, ImageSize size)
        {
            return GlobalResources.LoadResIcon(_Resources, key, size);
        }

        /// <summary>
        /// LOAD ICON AS AN ICON
        /// </summary>
        /// <param name="key">THE RESOURCE KEY</param>
        /// <param name="size">IMAGE SIZE</param>
        /// <returns>ICON</returns>
        public static System.Drawing.Icon LoadResIcon(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResIcon(_Resources, key, size);
        }

        /// <summary>
        /// LOAD CURSOR RESOURCE
        /// </summary>
        /// <param name="key">RESOURCE KEY</param>
        /// <returns>CURSOR</returns>
        public static System.Windows.Forms.Cursor LoadResCursor(string key)
        {
            return GlobalResources.LoadResCursor(_Resources, key);
        }

        /// <summary>
        /// LOAD MENU STRING RESOURCE
        /// </summary>
        /// <param name="id">RESOURCE ID</param>
        /// <returns>MENU STRING</returns>
        public static string LoadResMenuString(int id)
        {
            // THE INT-ID AND STRING-KEY FAMILIES ARE SEPARATE OVERLOADS. A CALL WITH NO ARGUMENTS
            // PICKS THE NON-params VERSION. EXAMPLE: LoadResString(103) RESOLVES TO
            // LoadResString(int).
            return GlobalResources.LoadResMenuString(_Resources, id);
        }

        /// <summary>
        /// LOAD MENU STRING RESOURCE
        /// </summary>
        /// <param name="id">RESOURCE ID</param>
        /// <param name="args">RESOURCE ARGUMENTS</param>
        /// <returns>MENU STRING</returns>
        public static string LoadResMenuString(int id, params object[] args)
        {
            return GlobalResources.LoadResMenuString(_Resources, id, args);
        }

        /// <summary>
        /// LOAD MENU STRING RESOURCE
        /// </summary>
        /// <param name="key">RESOURCE KEY</param>
        /// <param name="id">RESOURCE ID</param>
        /// <returns>MENU STRING</returns>
        public static string LoadResMenuString(string key, int id)
        {
            return GlobalResources.LoadResMenuString(_Resources, key, id);
        }

        /// <summary>
        /// LOAD MENU STRING RESOURCE
        /// </summary>
        /// <param name="key">RESOURCE KEY</param>
        /// <param name="id">RESOURCE ID</param>
        /// <param name="args">RESOURCE ARGUMENTS</param>
        /// <returns>MENU STRING</returns>
        public static string LoadResMenuString(string key, int id, params object[] args)
        {
            return GlobalResources.LoadResMenuString(_Resources, key, id, args);
        }

        /// <summary>
        /// LOAD STRING RESOURCE
        /// </summary>
        /// <param name="id">RESOURCE ID</param>
        /// <returns>STRING</returns>
        public static string LoadResString(int id)
        {
            return GlobalResources.LoadResString(_Resources, id);
        }

        /// <summary>
        /// LOAD STRING RESOURCE
        /// </summary>
        /// <param name="id">RESOURCE ID</param>
        /// <param name="args">RESOURCE ARGUMENTS</param>
        /// <returns>STRING</returns>
        public static string LoadResString(int id, params object[] args)
        {
            return GlobalResources.LoadResString(_Resources, id, args);
        }

        /// <summary>
        /// LOAD STRING RESOURCE
        /// </summary>
        /// <param name="key">RESOURCE KEY</param>
        /// <returns>STRING</returns>
        public static string LoadResString(string key)
        {
            return GlobalResources.LoadResString(_Resources, key);
        }

        /// <summary>
        /// LOAD STRING RESOURCE
        /// </summary>
        /// <param name="key">RESOURCE KEY</param>
        /// <param name="args">RESOURCE ARGUMENTS</param>
        /// <returns>STRING</returns>
        public static string LoadResString(string key, params object[] args)
        {
            // A STRING ADDED AFTER THE KEY IS PASSED AS A FORMAT ARGUMENT, NOT AS A SECOND KEY.
            return GlobalResources.LoadResString(_Resources, key, args);
        }
    }
}
