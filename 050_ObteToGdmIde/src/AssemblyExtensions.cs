using System.Reflection;
using System.Resources;

namespace ObteTo.Gdm.Ide
{
    /// <summary>
    /// Reads a named object from the resources embedded in an assembly (Plugins reads a plug-in's
    /// icon named after its class this way).
    /// </summary>
    internal static class AssemblyExtensions
    {
        /// <summary>
        /// Returns the object named <paramref name="name"/> from the first .resources set of the
        /// assembly that holds one of type T, else <paramref name="defaultValue"/>.
        /// </summary>
        public static T LoadResourceObject<T>(this Assembly asm, string name, T defaultValue) where T : class
        {
            foreach (string resource in asm.GetManifestResourceNames())
            {
                if (!resource.EndsWith(".resources"))
                    continue;

                try
                {
                    var manager = new ResourceManager(resource.Substring(0, resource.Length - ".resources".Length), asm);
                    if (manager.GetObject(name) is T value)
                        return value;
                }
                catch (MissingManifestResourceException)
                {
                }
            }
            return defaultValue;
        }
    }
}
