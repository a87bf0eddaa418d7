/*
 * Describes a loadable extension: its id, key, name and description, the class, assembly, location
 * and version to load it from, its icon, license, permission and access checks, build details, and
 * a Reset.
 */
using System;
using System.Drawing;

namespace ObteTo.Gdm.Extensibility
{
    public interface IExtensionInfo
    {
        string Id { get; }
        string Key { get; }

        string Name { get; }
        string Description { get; }

        string ClassName { get; }
        string AssemblyName { get; }
        string Location { get; }
        string Version { get; }

        Icon Icon { get; }

        bool HasLicense { get; }
        bool HasPermission { get; }
        bool HasAccess { get; }

        string BuildVersion { get; }
        DateTime BuildDate { get; }
        DateTime LastModified { get; }

        void Reset();
    }

}
