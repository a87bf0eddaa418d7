/*
 * Builds a list of extensions from registry subkeys under the GCB6 Extensions section, loaded once
 * when the object is constructed. The constructor calls Lookup, which clears the list and
 * enumerates machine-wide keys (only for per-machine installs) before per-user keys. Each key goes
 * to Add, which reads its values, resolves the assembly file location and fills in version and
 * description defaults. Every key-based member (indexer, Remove, Contains) goes through FindByKey,
 * a linear scan that ignores case by default.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Ixbetia.WinAGL;
using Registry=Ixbetia.WinAGL.Registry;
using Strings=ObteTo.Gdm.Core.Strings;
using GdmGlobals=ObteTo.Gdm.GdmGlobals;

namespace ObteTo.Gcb.Ide
{
    internal class Extensions : Gdm.Core.CollectionBase<Extension>
    {
        #region - Lookup -

        private void Lookup()
        {
            // Clearing first makes a repeated Lookup rebuild the list rather than append to it.
            this.Clear();

            var registry = new Registry { Section = @"SOFTWARE\ObteTo\GCB6\Extensions" };

            // Machine keys are added before user keys, so a key present in both hives keeps its
            // LocalMachine values and the CurrentUser copy is skipped.
            if(Gdm.GdmGlobals.ProductIsPerMachine)
            {
                registry.Hive = RegistryHive.LocalMachine;

                var registriesMachine = registry.GetSections();

                foreach(var key in registriesMachine.Where(key => !Contains(key)))
                {
                    Add(registry.Hive, key);
                }
            }

            registry.Hive = RegistryHive.CurrentUser;

            var registriesUser = registry.GetSections();

            foreach(var key in registriesUser.Where(key => !Contains(key)))
            {
                Add(registry.Hive, key);
            }
        }

        #endregion

        #region - Compare -

        /// <summary>
        /// Ordinal and case-insensitive, so names "Tools" and "TOOLS" compare as 0.
        /// </summary>
        protected override int Compare(Extension x, Extension y)
        {
            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region - FindByKey -

        public Extension FindByKey(string key, bool ignoreCase = true)
        {
            // Returns the first match, or null when no extension has this key.
            return this.FirstOrDefault(ext => String.Compare(ext.Key, key, ignoreCase) == 0);
        }

        #endregion

        #region - FindByName -

        public Extension FindByName(string name, bool ignoreCase = true)
        {
            return this.FirstOrDefault(ext => String.Compare(ext.Name, name, ignoreCase) == 0);
        }

        #endregion

        #region - Add -

        private void Add(RegistryHive hive, string key)
        {
            if(Contains(key))
                return;

            var registry = new Registry
            {
                Hive    = hive,
                Section = @"SOFTWARE\ObteTo\GCB6\Extensions\" + key
            };

            // Convert.ToString turns a missing value into an empty string, so these properties are
            // never null.
            var extension = new Extension
            {
                Key          = key,
                AssemblyName = Convert.ToString(registry.GetValue("AssemblyName")),
                AssemblyPath = Convert.ToString(registry.GetValue("AssemblyPath")),
                Name         = Convert.ToString(registry.GetValue("Name")),
                Description  = Convert.ToString(registry.GetValue("Description"))
            };

            // A blank or whitespace-only AssemblyPath falls back to the bin folder, e.g.
            // AssemblyName "Ext.dll" with no path becomes BinFolder\Ext.dll.
            extension.Location = Path.Combine(!string.IsNullOrEmpty(Strings.Trim(extension.AssemblyPath)) ? extension.AssemblyPath : GdmGlobals.BinFolder, extension.AssemblyName);

            if(File.Exists(extension.Location))
            {
                try
                {
                    var info             = FileVersionInfo.GetVersionInfo(extension.Location);
                    extension.Version    = $"{info.FileMajorPart}.{info.FileMinorPart}.{info.FileBuildPart}.{info.FilePrivatePart}";
                    if(string.CompareOrdinal(extension.Version, "0.0.0.0") == 0)
                    {
                        try
                        {
                            var assemblyName     = System.Reflection.Assembly.ReflectionOnlyLoadFrom(extension.Location).GetName();
                            extension.Version    = assemblyName.Version.ToString();
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                }
                catch
                {
                    // ignored
                }
            }

            if(string.IsNullOrEmpty(Strings.Trim(extension.Description)))
                extension.Description = extension.Name;

            if(string.IsNullOrEmpty(Strings.Trim(extension.Version)))
                extension.Version = @"1.0.0.0";

            this.Add(extension);
        }

        #endregion

        #region - Indexer -

        /// <summary>
        /// Yields null for an unknown key instead of throwing.
        /// </summary>
        public Extension this[string key] => FindByKey(key);

        #endregion

        #region - Remove -

        /// <summary>
        /// Hides the base Remove so callers can remove by key, matched without regard to case.
        /// </summary>
        public new void Remove(string key)
        {
            base.Remove(FindByKey(key));
        }

        #endregion

        #region - Contains -

        public bool ContainsName(string name)
        {
            return FindByName(name) != null;
        }

        public new bool Contains(string key)
        {
            return FindByKey(key) != null;
        }

        #endregion

        #region - Constructor -

        /// <summary>
        /// Lookup runs here, so a new instance reflects the registry at creation time.
        /// </summary>
        public Extensions() : base(10)
        {
            Lookup();
        }

        #endregion
    }
}
