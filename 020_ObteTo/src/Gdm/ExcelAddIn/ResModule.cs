using System;
using System.Drawing;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.ExcelAddIn
{
    /// <summary>
    /// The add-in's resource entry-point: every member passes this
    /// assembly's own resource table to the shared GlobalResources loader, which falls back to the
    /// global resources for a key or id this assembly does not hold.
    /// </summary>
    internal static class ResModule
    {
        private static readonly System.Resources.ResourceManager _Resources = new System.Resources.ResourceManager("ObteTo.Gdm.ExcelAddIn.Properties.Resources", typeof(ResModule).Assembly);

        public static string LoadResData(string key)
        {
            return GlobalResources.LoadResData(_Resources, key);
        }

        public static Image LoadResImage(string key, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static string LoadResString(int id)
        {
            return GlobalResources.LoadResString(_Resources, id);
        }

        public static string LoadResString(int id, params object[] args)
        {
            return GlobalResources.LoadResString(_Resources, id, args);
        }

        public static string LoadResString(string key)
        {
            return GlobalResources.LoadResString(_Resources, key);
        }

        public static string LoadResString(string key, params object[] args)
        {
            return GlobalResources.LoadResString(_Resources, key, args);
        }

        /// <summary>The IDS_ string keys the data handlers show.</summary>
        public static string LoadString(string key)
        {
            return GlobalResources.LoadResString(_Resources, key);
        }

        public static string LoadString(string key, params object[] args)
        {
            return GlobalResources.LoadResString(_Resources, key, args);
        }
    }
}
