using System.Drawing;
using System.Resources;

namespace ObteTo.Gdm.Controls
{
    /// <summary>
    /// Loads this part's own resources (ObteTo.Gdm.Controls.Properties.Resources), falling back
    /// to the global resources through the GlobalResources helpers.
    /// </summary>
    internal static class ResModule
    {
        private static readonly ResourceManager _Resources = new ResourceManager("ObteTo.Gdm.Controls.Properties.Resources", typeof(ResModule).Assembly);

        public static Image LoadResImage(string key, ImageSize size = ImageSize.Small)
        {
            return Resources.GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static string LoadResString(string key)
        {
            return Resources.GlobalResources.LoadResString(_Resources, key);
        }
    }
}
