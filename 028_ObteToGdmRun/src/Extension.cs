/*
 * Builds the list of installed extensions from the registry subkeys under
 * SOFTWARE\ObteTo\GDM6\Extensions, and records each one as an Extension. The constructor runs
 * Lookup. Lookup clears the list, scans the LocalMachine hive only when the product is installed
 * per machine, and then scans the CurrentUser hive. For each subkey, Add reads its values, works
 * out the assembly's location and version from the file on disk, and fills blank fields with
 * defaults. FindByKey and FindByName return the first match, or null when nothing matches.
 */
#region Using directives

using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

using ObteTo.Gdm.Core;

#endregion

namespace ObteTo.Gdm.Run
{
    #region Extensions class

    internal class Extensions : CollectionBase<Extension>
    {
        public Extensions()
            : base(10)
        {
            // Fills the list at once, so a new instance already reflects the registry.
            Lookup();
        }


        private void Lookup()
        {
            // Clearing first means a second call rebuilds the list instead of appending
            // duplicates.
            this.Clear();

            var reg = new Ixbetia.WinAGL.Registry {Section="SOFTWARE\\ObteTo\\GDM6\\Extensions"};

            if (GdmGlobals.ProductIsPerMachine)
            {
                reg.Hive = RegistryHive.LocalMachine;

                // LocalMachine is scanned before CurrentUser, so when both hives define the same
                // key the machine entry is kept and the user entry is skipped by the Contains
                // test.
                foreach (string i in reg.GetSections().Where(fnPredicate_1))
                    Add(reg.Hive, i);
            }

            reg.Hive = RegistryHive.CurrentUser;

            // Runs for every installation, and the two scripting keys are excluded here as well.
            foreach (string i in reg.GetSections().Where(fnPredicate_2))
                Add(reg.Hive, i);
        }


        /// <summary>
        /// Functional implementation for method <c>Lookup()</c>.
        /// </summary>
        private bool fnPredicate_1(string key) => !Contains(key) && string.Compare(key, "Scripting", System.StringComparison.OrdinalIgnoreCase) != 0 && string.Compare(key, ".NET Scripting", System.StringComparison.OrdinalIgnoreCase) != 0;


        /// <summary>
        /// Functional implementation for method <c>Lookup()</c>.
        /// </summary>
        private bool fnPredicate_2(string key) => !Contains(key) && string.Compare(key, "Scripting", System.StringComparison.OrdinalIgnoreCase) != 0 && string.Compare(key, ".NET Scripting", System.StringComparison.OrdinalIgnoreCase) != 0;


        /// <summary>
        /// Orders extensions by Name with a case-sensitive ordinal comparison.
        /// </summary>
        protected override int Compare(Extension x, Extension y)
        {
            return string.Compare(x.Name, y.Name, StringComparison.Ordinal);
        }


        public Extension FindByKey(string key, bool ignoreCase = true)
        {
            // With ignoreCase true (the default), "MyExt" and "myext" match.
            return this.FirstOrDefault(ext => string.Compare(ext.Key, key, ignoreCase) == 0);
        }


        public Extension FindByName(string name, bool ignoreCase = true)
        {
            return this.FirstOrDefault(ext => string.Compare(ext.Name, name, ignoreCase) == 0);
        }


        private void Add(RegistryHive hive, string key)
        {
            // Also guards direct callers, so a key that is already loaded is never read twice.
            if ( Contains(key) )
                return;

            var reg = new Ixbetia.WinAGL.Registry { Hive = hive, Section = "SOFTWARE\\ObteTo\\GDM6\\Extensions\\" + key };

            var ext = new Extension
            {
                Key = key,
                AssemblyName = Convert.ToString(reg.GetValue("AssemblyName")),
                AssemblyPath = Convert.ToString(reg.GetValue("AssemblyPath")),
                Name = Convert.ToString(reg.GetValue("Name")),
                Description = Convert.ToString(reg.GetValue("Description")),
            };

            // A blank or whitespace AssemblyPath falls back to the bin folder; for example, an
            // empty AssemblyPath with AssemblyName "X.dll" gives BinFolder\X.dll.
            ext.Location = Path.Combine(!string.IsNullOrEmpty(Strings.Trim(ext.AssemblyPath)) ? ext.AssemblyPath : GdmGlobals.BinFolder, ext.AssemblyName);

            if (File.Exists(ext.Location))
            {
                try
                {
                    var fi = FileVersionInfo.GetVersionInfo(ext.Location);
                    ext.Version = string.Format("{0}.{1}.{2}.{3}", fi.FileMajorPart, fi.FileMinorPart, fi.FileBuildPart, fi.FilePrivatePart);

                    if (string.CompareOrdinal(ext.Version, "0.0.0.0") == 0)
                    {
                        try
                        {
                            ext.Version = System.Reflection.Assembly.ReflectionOnlyLoadFrom(ext.Location).GetName().Version.ToString();
                        }
                        catch {}
                    }
                }
                catch { }
            }

            if (string.IsNullOrEmpty(Strings.Trim(ext.Description)))
                ext.Description = ext.Name;

            // Version is still empty here when the file is missing or reading it threw, so such
            // extensions get 1.0.0.0.
            if (string.IsNullOrEmpty(Strings.Trim(ext.Version)))
                ext.Version = "1.0.0.0";

            Add(ext);
        }


        /// <summary>
        /// Case-insensitive, and returns null for an unknown key.
        /// </summary>
        public Extension this[string key] { get { return FindByKey(key); } }


        public void Remove(string key)
        {
            // A key that isn't in the list is ignored instead of raising an error.
            var ext = FindByKey(key);
            if ( ext != null )
                Remove(ext);
        }


        public bool ContainsName(string name)
        {
            return FindByName(name) != null;
        }


        public bool Contains(string key)
        {
            return FindByKey(key) != null;
        }
    }

    #endregion

    #region Extension class

    /// <summary>
    /// Plain data record filled by Extensions.Add; Tag is left for callers and is never set by
    /// Extensions.
    /// </summary>
    internal class Extension
    {
        string _Key;
        string _AssemblyName;
        string _AssemblyPath;
        string _Name;
        string _Description;
        string _Version;
        string _Location;

        object _Tag;

        public string Key { get { return _Key; } set { _Key = value; } }

        public string AssemblyName { get { return _AssemblyName; } set { _AssemblyName = value; } }

        public string AssemblyPath { get { return _AssemblyPath; } set { _AssemblyPath = value; } }

        public string Location { get { return _Location; } set { _Location = value; } }

        public string Name { get { return _Name; } set { _Name = value; } }

        public string Version { get { return _Version; } set { _Version = value; } }

        public string Description { get { return _Description; } set { _Description = value; } }

        public object Tag { get { return _Tag; } set { _Tag = value; } }
    }

    #endregion
}
