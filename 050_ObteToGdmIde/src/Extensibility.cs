using Microsoft.Win32;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using System;
using System.Linq;

namespace ObteTo.Gdm.Ide
{
	internal class Extensions : ExtensionInfos<Extension>
	{
		#region | Implementation |

		private void Add(RegistryHive hive, string key)
		{
			// Each extension reads its values from its own subkey under the Extensions section, in
			// the hive where it was found.
			var reg = new Ixbetia.WinAGL.Registry
			{
				Hive = hive,
				Section = "SOFTWARE\\ObteTo\\GDM6\\Extensions" + "\\" + key
			};

			var extension = new Extension();
			extension.Initialize(reg, key);
			Add(extension);
		}

		private void Lookup()
		{
			// Clears any earlier entries so that a repeated lookup does not keep stale extensions.
			Clear();
			var reg = new Ixbetia.WinAGL.Registry
			{
				Section = "SOFTWARE\\ObteTo\\GDM6\\Extensions"
			};

			if (GdmGlobals.ProductIsPerMachine)
			{
				reg.Hive = RegistryHive.LocalMachine;
				// Machine-wide keys are read first, so when the same key also exists per user, the
				// machine entry is kept and the user copy is skipped by the Contains check.
				foreach (string key in (from key in reg.GetSections()
										where !Contains(key)
										select key))
				{
					Add(reg.Hive, key);
				}
			}

			// Per-user extensions are always read, whether or not the product is installed per
			// machine.
			reg.Hive = RegistryHive.CurrentUser;
			foreach (string key in (from key in reg.GetSections()
									where !Contains(key)
									select key))
			{
				Add(reg.Hive, key);
			}
		}
		#endregion

		#region | Construction |
		public Extensions() : base(10)
		{
			Lookup();
		}
		#endregion
	}

	internal class Extension : ExtensionInfo
	{
		#region [Protected/Private] 'Members '
		//--
		//--                          Returns:  [None]
		//--           Member Description:  Initializes the extension.
		internal void Initialize(Ixbetia.WinAGL.Registry reg, string key)
		{
			Key = key;
			//--         From registry, get the extensions name.
			Name = Convert.ToString(reg.GetValue("Name"));
			//--         From registry, get the extensions description.
			Description = Convert.ToString(reg.GetValue("Description"));
			//--         From registry, get the extensions assembly name.
			AssemblyName = Convert.ToString(reg.GetValue("AssemblyName"));
			//--         From registry, get the extensions assembly path.
			var location = Convert.ToString(reg.GetValue("AssemblyPath"));
			//--         Set the extenions location, defaulting to the GDM/bin folder.
			Location = System.IO.Path.Combine(!string.IsNullOrEmpty(Strings.Trim(location)) ? location : GdmGlobals.BinFolder, AssemblyName);
			//--         Is the extenion available?
			if(System.IO.File.Exists(Location))
			{
				//--             Set the extension's version information.
				SetVersionInfo(Location);
			}
			// A blank or whitespace-only description falls back to the name, so listings never
			// show an empty description.
			if(string.IsNullOrEmpty(Strings.Trim(Description)))
			{
				Description = this.Name;
			}
		}
		#endregion
	}
}
