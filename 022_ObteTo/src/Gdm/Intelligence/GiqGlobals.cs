using System;
using ObteTo.Gdm.Resources;
using ResourceManager = System.Resources.ResourceManager;

namespace ObteTo.Gdm.Intelligence
{
    /// <summary>
    /// This plug-in's string resources (as the quality manager's GqmGlobals): an id is looked up
    /// in this assembly's resources first, then in the global ones. The rule package policy checks
    /// are ObteTo.Gdm.Intelligence.API.GiqGlobals.
    /// </summary>
    internal static class GiqGlobals
    {
        private static readonly ResourceManager _Resources = new ResourceManager("ObteTo.Gdm.Intelligence.Properties.Resources", typeof(GiqGlobals).Assembly);

        public static string LoadResString(int id)
        {
            return GlobalResources.LoadResString(_Resources, id);
        }

        public static string LoadResString(int id, params Object[] args)
        {
            return GlobalResources.LoadResString(_Resources, id, args);
        }
    }
}
