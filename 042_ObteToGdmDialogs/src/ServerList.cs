using Ixbetia;
using Ixbetia.WinACL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using Microsoft.Win32;

namespace ObteTo.Gdm.Dialogs
{
	/// <summary>
	/// Class to handle the servers list.
	/// </summary>
	internal class ServerList : StringCollection
	{
		#region private fields
		private int			_TimeOut = 100;
		private string 		_DefaultName;
		private string 		_ProxyServer;
		private int 		_ProxyPort;
		private bool 		_ShowConnectionDialog;
		private bool 		_EnableCompression 	= true;
		private bool 		_BypassProxy;
		private bool 		_SettingsChanged;
		#endregion
	
		private const int MAX_RECENTLIST		= 5;
		public const string PREVIOUS_VERSIONS 	= "%PREVIOUS_VERSIONS%";
		private static string REG_SERVERS		{ get { return SettingsManager.AppRootPath + "\\" + "Servers"; } }

		/// <summary>
		/// Adds a new Server to the list.
		/// </summary>
		/// <param name="uri">The server to add.</param>
		public void Add(ServerUri uri)
		{
			InnerList.Add(uri.GetUri());

			Update();
		}

		/// <summary>
		/// Checks if a server with the same name exists.
		/// </summary>
		/// <param name="name">The name to find.</param>
		/// <param name="excludeIndex">The item to exclude of the search.</param>
		/// <returns>Returns <code>true</code> if exists otherwise false.</returns>
		public bool Exist(string name, int excludeIndex = -1)
		{
			// excludeIndex lets an entry being edited keep its own name without counting as a
			// duplicate.
			int index = 0;
			
			foreach (string uri in this)
			{
				// Names are compared ignoring case, the same way as IndexOfName's default.
				if (index != excludeIndex && string.Compare(new ServerUri(uri).Name, name, StringComparison.OrdinalIgnoreCase) == 0)
					return true;
				
				index++;
			}

			return false;
		}

		/// <summary>
		/// Gets the server defined as default.
		/// </summary>
		/// <returns>Returns the default server, otherwise null.</returns>
		public ServerUri GetDefaultServer() => GetServer(GetDefaultIndex());

		/// <summary>
		/// Gets the server with the specified name.
		/// </summary>
		/// <param name="name">The name of the server.</param>
		/// <returns>Returns the server with the specified name, otherwise null.</returns>
		public ServerUri GetServer(string name) => GetServer(IndexOfName(name));

		public static IEnumerable<string> GetAllServerUris()
		{
			var lst = new ServerList();
			// Each enumeration builds a new list and so reloads it from the registry.
			for (var ii = 0; ii < lst.Count; ii++) yield return lst.GetServer(ii).Uri;
		}

		public static IEnumerable<ServerUri> GetAllServers()
		{
			var lst = new ServerList();
			// Servers come back with the list-wide proxy, timeout and flags already applied by
			// GetServer.
			for (var ii = 0; ii < lst.Count; ii++) yield return lst.GetServer(ii);
		}

		/// <summary>
		/// Gets the server in the specified position.
		/// </summary>
		/// <param name="index">The index of the server list.</param>
		/// <returns>Returns the server with the specified index, otherwise null.</returns>
		public ServerUri GetServer(int index)
		{
			// An index out of range gives null rather than throwing.
			if (!index.IsBetween(0, Count - 1)) return null;

			var server = new ServerUri(this[index]);

			// A proxy set on the server entry itself wins; the list-wide proxy is only a fallback
			// for entries without one.
			if (!server.IsProxySet)
			{
				server.ProxyServer 	= ProxyServer;
				server.ProxyPort	= ProxyPort;
			}

			// Timeout is kept in seconds, but each ServerUri gets milliseconds. For example, 100 s
			// becomes 100000 ms.
			server.Timeout = Timeout * 1000;
			// The list-wide compression switch always overrides the entry's own
			// EnableDecompression bit, setting or clearing it on every returned server.
			server.Options = (ServerOption)(EnableCompression ? (int)server.Options | (int)ServerOption.EnableDecompression 
															  : (int)server.Options & ~(int)ServerOption.EnableDecompression);

			// In the same way, the list-wide BypassProxy always sets or clears DefaultProxyBypass
			// on every returned server.
			server.Options = (ServerOption)(BypassProxy ? (int)server.Options | (int)ServerOption.BypassDefaultProxy
														: (int)server.Options & ~(int)ServerOption.BypassDefaultProxy);

			return server;
		}

		/// <summary>
		/// Gets the index of the default server.
		/// </summary>
		/// <returns>Returns the default server index or -1 if is not defined.</returns>
		public int GetDefaultIndex() => IndexOfName(_DefaultName);

		/// <summary>
		/// Searches for the specified name (ignoring the case).
		/// If no name is found, then -1 is returned.
		/// </summary>
		/// <param name="name">The name to locate. It can be a null value.</param>
		public int IndexOfName(string name) => IndexOfName(name, true);

		/// <summary>
		/// Searches for the specified name.
		/// If no name is found, then -1 is returned.
		/// </summary>
		/// <param name="name">The name to locate. It can be a null value.</param>
		/// <param name="ignoreCase">If true, ignores the case, otherwise it performs an exact search.</param>
		public int IndexOfName(string name, bool ignoreCase)
		{
			for (int i = 0; i < Count; i++)
			{
				var server = new ServerUri(this[i]);

				if (string.Compare(server.Name, name, ignoreCase) == 0)
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Gets or sets if proxy will bypass for local addresses.
		/// </summary>
		public bool BypassProxy
		{
			get => _BypassProxy;
			set	=> _BypassProxy = value;
		}

		/// <summary>
		/// Gets or sets if we request compressed output from server.
		/// </summary>
		public bool EnableCompression
		{
			get => _EnableCompression;
			set	=> _EnableCompression = value;
		}

		/// <summary>
		/// Gets or sets if the connection dialog will be displayed on start up screen.
		/// </summary>
		public bool ShowConnectionDialog
		{
			get => _ShowConnectionDialog;
			set	
			{
				if (_ShowConnectionDialog == value) return;

				_ShowConnectionDialog = value;
				_SettingsChanged = true;
			}
		}

		/// <summary>
		/// Gets or sets the proxy's port.
		/// </summary>
		public int ProxyPort
		{
			get => _ProxyPort;
			set	=> _ProxyPort = value;
		}

		/// <summary>
		/// Gets or sets the proxy's server.
		/// </summary>
		public string ProxyServer
		{
			get => _ProxyServer;
			set	=> _ProxyServer = value;
		}

		/// <summary>
		/// Gets or sets the time in seconds that windows has to wait for a connection to be made.
		/// </summary>
		public int Timeout
		{
			get	=> _TimeOut; 
			set => _TimeOut = value;
		}

		/// <summary>
		/// Gets or sets which server is set to default.
		/// </summary>
		public string DefaultName
		{
			get => _DefaultName;
			set => _DefaultName = value;
		}

		/// <summary>
		/// Updates the password in cache if it exists.
		/// </summary>
		/// <param name="uri">The server uri to search.</param>
		/// <returns>Returns <code>true</code> on success otherwise <code>false</code>.</returns>
		public bool UpdatePassword(ServerUri uri)
		{
			var server = GetServer(uri?.Name);

			if (server == null) return false;

			server.Password	= uri.Password;

			// The whole entry at that index is rewritten with the given URI, not just its
			// password.
			return Update(IndexOfName(server.Name), uri);
		}

		/// <summary>
		/// Updates the Server uri in the specified location.
		/// </summary>
		/// <param name="index">The index of the server in list.</param>
		/// <param name="uri">The string encoded server uri.</param>
		/// <returns>Returns <code>true</code> on success otherwise <code>false</code>.</returns>
		public bool Update(int index, ServerUri uri)
		{
			try
			{
				var newName = uri.Name;
				// The old name is captured before the overwrite so the recent list can follow a
				// rename.
				var oldName = new ServerUri(this[index]).Name;

				// The default is tracked by name, so whether this entry is the default must be
				// read before it is overwritten. After a rename, SetDefaultIndex stores the new
				// name.
				var isDefault = index == GetDefaultIndex();
					this[index]  = uri.GetUri();

				Update();

				if (isDefault) SetDefaultIndex(index);

				RenameRecentList(oldName, newName);

				return true;
			}
			catch (Exception ex)
            {
				Logger.Add(ex, "ServerList_Update");
            }

			return false;
		}

		/// <summary>
		/// Sets a specified index as the default in our list.
		/// </summary>
		/// <param name="index">The index to set.</param>
		public void SetDefaultIndex(int index)
		{
			// An index out of range clears the default name.
			_DefaultName = index.IsBetween(0,Count - 1) ? new ServerUri(this[index]).Name : string.Empty;

			try
			{
				var key = Registry.CurrentUser.CreateSubKey(REG_SERVERS, RegistryKeyPermissionCheck.ReadWriteSubTree);
				if (key == null) return;

				// The unnamed (default) registry value holds the default server name.
				key.SetValue(null, Strings.Trim(_DefaultName));
				key.Close();
			}	
			catch(Exception ex)
			{
				Logger.Add(ex, "ServerList_SetDefaultIndex");
			}
		}

		/// <summary>
		/// Updates the list in registry.
		/// </summary>
		public bool Update()
		{
			try
			{
				var key = Registry.CurrentUser.CreateSubKey(REG_SERVERS, RegistryKeyPermissionCheck.ReadWriteSubTree);
				if (key == null) return false;

				// An empty list writes empty values so that a list loaded later starts empty.
				if (Count > 0)
				{
					key.SetValue(null, Strings.Trim(_DefaultName));
					// The XML is stored in layers: UTF-8 bytes of the Base64 text of the UTF-8
					// XML. Load reads it back as a string and decodes the Base64, so both sides
					// must change together.
					key.SetValue("ServerList", Encoding.UTF8.GetBytes(Convert.ToBase64String(Encoding.UTF8.GetBytes(ToXml()))));
				}
				else
				{
					key.SetValue(null, string.Empty);
					key.SetValue("ServerList", Encoding.UTF8.GetBytes(string.Empty));
				}

				key.Close();

				return true;
			}
			catch(Exception ex)
			{
				Logger.Add(ex, "ServerList_Update");
			}

			return false;
		}

		/// <summary>
		/// Saves the complete list into the registry.
		/// </summary>
		/// <returns>Returns <code>true</code> on success otherwise <code>false</code>.</returns>
		public bool Save()
		{
			try
			{
				var key = Registry.CurrentUser.CreateSubKey(REG_SERVERS, RegistryKeyPermissionCheck.ReadWriteSubTree);
				if (key != null)
				{
					key.SetValue("ProxyServer"	  , Strings.Trim(_ProxyServer));
					key.SetValue("ProxyPort"	  , _ProxyPort);
					key.SetValue("Timeout"		  , _TimeOut);
					key.SetValue("EnableCompression", _EnableCompression ? 1 : 0);
					key.SetValue("BypassProxy"	  , _BypassProxy ? 1 : 0);
					key.Close();
				}

				// AutoConnect is written only when ShowConnectionDialog actually changed since
				// Load.
				if (_SettingsChanged)
				{
					SettingsManager.SetValue("AutoConnect", !_ShowConnectionDialog);
					SettingsManager.Save();
				}

				// Update runs last so the list and default name are written even when only
				// settings changed.
				Update();

				return true;
			}
			catch(Exception ex)
			{
				Logger.Add(ex, "ServerList_Save");
			}

			return false;
		}

		/// <summary>
		/// Loads the server list.
		/// </summary>
		/// <param name="location">The location of the registry. If the value is null, the default is used.</param>
		public bool Load(string location)
		{
			if (string.IsNullOrEmpty(location))
			{
				location = REG_SERVERS;

				if (GdmGlobals.ProductIsPerMachine)
				{
					// We only transfer if we are running a per machine instance of GDM
					try
					{
						var srcKey = Registry.LocalMachine.OpenSubKey(REG_SERVERS, RegistryKeyPermissionCheck.ReadSubTree);
						if (srcKey != null)
						{
							var cpyKey = Registry.CurrentUser.CreateSubKey(REG_SERVERS, RegistryKeyPermissionCheck.ReadWriteSubTree);
							if (cpyKey != null)
							{
								// Machine-wide settings are copied only when the user has no
								// ServerList value yet, so they never replace a list the user
								// already has.
								if (!cpyKey.GetValueNames().Contains("ServerList", StringComparer.OrdinalIgnoreCase))
								{
									srcKey.CopyRegistry(cpyKey, false);
									cpyKey.Flush();
								}

								cpyKey.Close();
							}

							srcKey.Close();
						}
					}
					catch(Exception ex)
					{
						Logger.Add(ex, "ServerList_Load(" + location + ")");
					}
				}

			}
			else if (location.IndexOf('\\') == -1)
				location = @"Software\ObteTo\" + location + @"\Servers";


			try
			{
				var reg = Registry.CurrentUser.OpenSubKey(location ?? REG_SERVERS, false);
				if (reg != null)
				{
					_DefaultName	= reg.GetValueAsString(null, string.Empty);
					_ProxyServer	= reg.GetValueAsString("ProxyServer", string.Empty);
					_ProxyPort		= reg.GetValueAsInteger("ProxyPort", 0);
					// Timeout comes from the registry with 100 as the default, read together with
					// the 100..1800 bounds that ReadServers also applies.
					_TimeOut		= reg.GetValueAsInteger("Timeout", 100, 1800, 100);
					_EnableCompression = reg.GetValueAsBoolean("EnableCompression", true);
					_BypassProxy	= reg.GetValueAsBoolean("BypassProxy", false);

					var servers = reg.GetValueAsString("ServerList", string.Empty);
					if (!string.IsNullOrEmpty(Strings.Trim(servers)))
					{
						servers = Encoding.UTF8.GetString(Convert.FromBase64String(servers));
						FromXml(servers);
					}

					reg.Close();
				}

				// AutoConnect is stored with the opposite meaning: AutoConnect true means the
				// dialog is not shown.
				_ShowConnectionDialog = !SettingsManager.GetValueAsBoolean("AutoConnect",false);
				// Loading resets the change flag so that Save does not write AutoConnect back
				// unless the user changed it.
				_SettingsChanged = false;

				return true;
			}
			catch(Exception ex)
			{
				Logger.Add(ex, "ServerList_Load(" + location + ")");
			}

			return false;
		}

		/// <summary>
		/// Sets the first server in the list.
		/// </summary>
		/// <param name="uri">The server uri.</param>
		public static void SetFirstServer(string uri)
		{
			try
			{
				var lst = new ServerList();
				// This only seeds a first-run list; it does nothing if the user already has any
				// server.
				if (lst.Count > 0) return;

				var first = new ServerUri(uri);
				// Only the server address, name and options are copied. Credentials and proxy are
				// added below only when they apply.
				var server = new ServerUri(first.GetServerUri()) { Name=first.Name, Options = first.Options };

				if (server.AuthenticationMethod == AuthenticationMethod.Veldelia ||
				    server.AuthenticationMethod == AuthenticationMethod.IpAddress)
				{
					server.Username	= first.Username;
					server.Password	= first.Password;
				}

				if (first.IsProxySet)
				{
					server.ProxyServer = first.ProxyServer;
					server.ProxyPort = first.ProxyPort;
				}

				lst.Add(server);

				// The first server's proxy, timeout and compression also become the list-wide
				// defaults.
				lst.ProxyServer = first.ProxyServer;
				lst.ProxyPort	= first.ProxyPort;
				lst.Timeout		= first.Timeout;
				lst.EnableCompression = first.EnableDecompression;
				lst.BypassProxy = first.BypassDefaultProxy;

				lst.ShowConnectionDialog = true;
				lst.SetDefaultIndex(0);
				lst.Save();

				// For per-machine installs, the new user setup is copied to the machine key with
				// overwrite, so later users start from it through Load.
				if (!GdmGlobals.ProductIsPerMachine) return;

				try
				{
					var srcKey = Registry.CurrentUser.OpenSubKey(REG_SERVERS, RegistryKeyPermissionCheck.ReadSubTree);
					if (srcKey == null) return;
					
					try
					{
						var cpyKey = Registry.LocalMachine.CreateSubKey(REG_SERVERS, RegistryKeyPermissionCheck.ReadWriteSubTree);
						if (cpyKey != null)
						{
							srcKey.CopyRegistry(cpyKey, true);
							cpyKey.Flush();
							cpyKey.Close();
						}
					}
					catch(Exception ex)
					{
						Logger.Add(ex, "ServerList_SetFirstServer(" + uri + ")");
					}

					srcKey.Close();
				}
				catch(Exception ex)
				{
					Logger.Add(ex, "ServerList_SetFirstServer(" + uri + ")");
				}
			}
			catch(Exception ex)
			{
				Logger.Add(ex, "ServerList_SetFirstServer(" + uri + ")");
			}
		}

		/// <summary>
		/// Get advanced settings.
		/// </summary>
		/// <returns>Returns the information's in a ServerAdvancedSettings object.</returns>
		public ServerAdvancedSettings GetSettings()
		{
			return new ServerAdvancedSettings
			{
				ProxyServer				= _ProxyServer,
				ProxyPort				= _ProxyPort,
				Timeout					= _TimeOut,
				EnableCompression		= _EnableCompression,
				ShowConnectionDialog	= _ShowConnectionDialog
			};
		}

		/// <summary>
		/// Sets the current settings to the specified values.
		/// </summary>
		/// <param name="settings">The server's settings to set to.</param>
		public void SetSettings(ServerAdvancedSettings settings)
		{
			_ProxyServer			= settings.ProxyServer;
			_ProxyPort				= settings.ProxyPort;
			_TimeOut				= settings.Timeout;
			_EnableCompression		= settings.EnableCompression;
			ShowConnectionDialog	= settings.ShowConnectionDialog;
		}

		public static bool ImportServers(string[] uris, ServerList servers, ServerAdvancedSettings settings, ServerImpExpOption options)
		{
			try
			{
				foreach(var uri in uris.Select(uri => new ServerUri(uri)))
				{
					// Matching is by name, ignoring case. An existing entry is replaced only with
					// Overwrite; otherwise the imported one is dropped.
					var index = servers.IndexOfName(uri.Name);
					if (index == -1)
						servers.InnerList.Add(uri.GetUri());
					else if (options.HasFlag(ServerImpExpOption.Overwrite))
						servers[index] = uri.GetUri();
				}
		
				if (options.HasFlag(ServerImpExpOption.Settings))
					servers.SetSettings(settings);
				
				servers.Save();

				TaskDialog.Show("Import Server Registrations",ResModule.LoadResString(388),TaskDialogIcon.Information,TaskDialogButton.OK);

				return  true;
			}
#pragma warning disable CA1031 // Do not catch general exception types
			catch(Exception ex)
			{
				Logger.Add(ex, "ServerList_ImportServers");
				TaskDialog.Show("Import Server Registrations",ResModule.LoadResString(381),ex,TaskDialogIcon.Error,TaskDialogButton.OK);
			}
#pragma warning restore CA1031 // Do not catch general exception types

			return  false;		
		}

		public static bool ExportServers(string[] uris, string filename, ServerAdvancedSettings settings, ServerImpExpOption options)
		{
			try
			{
				// If the file is missing, is not XML, or has no ServerList root, a fresh empty
				// document is used and the file is rewritten from it.
				var xmlDoc 	= File.Exists(filename) ? OpenXmlDoc(File.ReadAllText(filename)) : OpenXmlDoc(null);
				var xmlNode = xmlDoc.DocumentElement;

				if (options.HasFlag(ServerImpExpOption.Settings))
				{
					xmlNode.SetAttributeValue("ProxyServer"			,settings.ProxyServer);
					xmlNode.SetAttributeValue("ProxyPort"			,settings.ProxyPort);
					xmlNode.SetAttributeValue("Timeout"				,settings.Timeout);
					xmlNode.SetAttributeValue("EnableCompression"	,settings.EnableCompression ? 1 : 0);
					xmlNode.SetAttributeValue("ShowConnectionDialog",settings.ShowConnectionDialog ? 1 : 0);
				}

				foreach (var sUri in uris.Select(uri => new ServerUri(uri)))
				{
					// With SkipPassword, the password is cleared on the parsed copy only; the
					// stored entry is unchanged.
					if (options.HasFlag(ServerImpExpOption.SkipPassword))
						sUri.Password = null;

					var xmlServer = FindServer(xmlNode, sUri.Name);
					if (xmlServer == null)
						xmlNode.AddNode("Server", sUri.GetUri(), true);
					else if (options.HasFlag(ServerImpExpOption.Overwrite))
					{
						// The new node is inserted before the old one is removed, so an
						// overwritten server keeps its place in the file.
						xmlNode.InsertBefore(xmlNode.CreateNode("Server", sUri.GetUri(), true), xmlServer);
						xmlNode.RemoveChild(xmlServer);
					}
				}

				xmlDoc.Save(filename);
				TaskDialog.Show("Export Server Registrations",ResModule.LoadResString(389),TaskDialogIcon.Information,TaskDialogButton.OK);

				return true;
			}
#pragma warning disable CA1031 // Do not catch general exception types
			catch (Exception ex)
			{
				Logger.Add(ex,"ServerList_ExportServers");
				TaskDialog.Show ("Export Server Registrations",ResModule.LoadResString(376),ex,TaskDialogIcon.Error,TaskDialogButton.OK);
			}
#pragma warning restore CA1031 // Do not catch general exception types

			return false;
		}

		public static string[] ReadServers(string filename, out ServerAdvancedSettings settings)
		{
			settings = new ServerAdvancedSettings();
			if (!File.Exists(filename)) return new string[0];

			var xmlDoc 	= OpenXmlDoc(File.ReadAllText(filename));
			if (xmlDoc == null) return new string[0];

			var xmlNode = xmlDoc.DocumentElement;
			settings.ProxyServer		= xmlNode.GetAttributeValue("ProxyServer", null);
			settings.ProxyPort			= xmlNode.GetAttributeValueAsInteger("ProxyPort", 0);
			settings.EnableCompression 	= xmlNode.GetAttributeValueAsInteger("EnableCompression", 0) == 1;
			settings.ShowConnectionDialog = xmlNode.GetAttributeValueAsInteger("ShowConnectionDialog", 0) == 1;
			settings.Timeout			= xmlNode.GetAttributeValueAsInteger("Timeout", 0);

			// Timeouts outside 100..1800 seconds, including a missing attribute (read as 0),
			// become 100.
			if (!(settings.Timeout).IsBetween(100, 1800))
				settings.Timeout = 100;

			// Only Server nodes whose text is a valid server URI are returned; other nodes are
			// skipped without error.
			return xmlNode.SelectNodes("//Server")
						  .Cast<XmlNode>()
						  .Where(xn => ServerUri.IsServerUri(xn.InnerText))
						  .Select(xn => xn.InnerText)
						  .ToArray();
		}

		public static KeyValuePair<string,ServerList>[] ReadServers()
		{
			return GdmGlobals.GetAcronyms()
							 .Select(key => new KeyValuePair<string,ServerList>(key,new ServerList(key)))
							 .ToArray();
		}

		private static XmlNode FindServer(XmlNode root, string name)
		{
			return root.Cast<XmlNode>().FirstOrDefault(xn => string.Compare(ServerUri.GetParameter(xn.InnerText, "Name"), name, StringComparison.OrdinalIgnoreCase) == 0);
		}

		private static XmlDocument OpenXmlDoc(string xml)
		{
			if (!string.IsNullOrEmpty(xml))
			{
				try
				{
					var xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(xml);
					// Only a document whose root is exactly "ServerList" (case-sensitive) is
					// accepted; anything else falls through to an empty list.
					if (xmlDoc.DocumentElement != null && string.CompareOrdinal(xmlDoc.DocumentElement.Name, "ServerList") == 0)
						return xmlDoc;
				}
				catch(Exception ex)
				{
					Logger.Add(ex, "ServerList_OpenXmlDoc");
				}
			}
			
			var xml2 = new XmlDocument();
			xml2.LoadXml("<ServerList/>");
			return xml2;
		}

		internal static void UpdateRecentList(string name)
		{
			if (string.IsNullOrEmpty(name)) return;

			var list = new StringCollection(GetRecentList());
			// The name is moved to the front, most recent first. Matching ignores case, so "Prod"
			// replaces "prod".
			if (list.Contains(name, true))
				list.Remove(name, true);

			list.Insert(0, name);
			// At most 5 names are kept. Adding a sixth drops the oldest one, at index 5.
			while (list.Count > MAX_RECENTLIST)
				list.RemoveAt(MAX_RECENTLIST);

			SaveRecentList(list);
		}

		private static void RenameRecentList(string oldName, string newName)
		{
			// The comparison is ordinal, so a change of case alone still renames the recent entry.
			if (string.CompareOrdinal(oldName, newName) == 0) return;

			var list = new StringCollection(GetRecentList());
			if (!list.Contains(oldName)) return;

			var index = list.IndexOf(oldName, true);
			if (index <= -1) return;

			list[index] = newName;

			SaveRecentList(list);
		}

		internal static void RemoveRecentList(string name)
		{
			if (string.IsNullOrEmpty(name)) return;

			var list = new StringCollection(GetRecentList());
			if (!list.Contains(name, true)) return;

			list.Remove(name, true);
			SaveRecentList(list);
		}

		internal static string GetFirstRecent()
		{
			var names = GetRecentList().AsArray();
			return names.Length == 0 ? null : names[0];
		}

		internal static ServerUri GetRecentServer()
		{
			var lastRecent = GetRecentServers().FirstOrDefault();
			return lastRecent == null ? null : new ServerUri(lastRecent);
		}

		internal static IEnumerable<string> GetRecentServers()
		{
			var lst = new ServerList();

			var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			// Duplicates that differ only by case are returned once, and names no longer in the
			// server list are skipped.
			foreach (var name in GetRecentList().Where(name => hs.Add(name)))
			{
				var index = lst.IndexOfName(name);
				if (index <= -1) continue;

				yield return lst.GetServer(index).Uri;
			}
		}

		internal static void ClearRecentList()
		{
			SaveRecentList(new StringCollection());
		}

		static void SaveRecentList(IEnumerable<string> list)
		{
			var key = Registry.CurrentUser.CreateSubKey(REG_SERVERS, RegistryKeyPermissionCheck.ReadWriteSubTree);
			if (key == null) return;

			// "·" is the separator and must match the Split in GetRecentList. A name containing it
			// would come back as two entries.
			key.SetValue("RecentList", list.Join("·"));
			key.Close();
		}

		internal static IEnumerable<string> GetRecentList()
		{
			var arr = new string[0];
			try
			{
				var key = Registry.CurrentUser.OpenSubKey(REG_SERVERS, RegistryKeyPermissionCheck.ReadSubTree);
				if (key != null)
				{
					// Empty pieces are dropped, so an empty or missing value gives an empty list.
					arr = key.GetValueAsString("RecentList", string.Empty).Split(new[] {"·"},StringSplitOptions.RemoveEmptyEntries);
					key.Close();
				}
			}
			catch(Exception ex)
			{
				Logger.Add(ex, "ServerList_GetRecentList");
			}

			return arr;
		}

		#region Constructor
		/// <summary>
		/// Building a list always loads it from the registry.
		/// </summary>
		public ServerList() : this(null)
		{ }

		public ServerList(string location)
		{
			Load(location);
		}

		#endregion
	}
}
