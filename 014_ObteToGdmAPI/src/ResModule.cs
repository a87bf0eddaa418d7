/*
 * Gives code in this assembly static access to its embedded resources through one shared
 * ResourceManager for the ObteTo.Gdm.API.Properties.Resources set, and also exposes the assembly
 * version string. The static constructor creates both before any member is first used. Each loader
 * only forwards to the matching LoadData, LoadBytes, LoadStream or LoadString method, which are
 * not members of ResourceManager itself and so are called as extension methods.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	internal static class ResModule
	{
		private static readonly ResourceManager _Resources;
		private static readonly string _Version;

		public static string Version
		{
			get { return (_Version); }
		}

		#region ## public_methods ##
		public static string LoadResData(string key)
		{
			return (_Resources.LoadData(key));
		}

		public static string LoadResData(string key, Encoding encoding)
		{
			return (_Resources.LoadData(key, encoding));
		}

		public static byte[] LoadResBytes(string key)
		{
			return (_Resources.LoadBytes(key));
		}

		public static UnmanagedMemoryStream LoadResStream(string key)
		{
			return (_Resources.LoadStream(key));
		}

		public static string LoadResString(int id)
		{
			return (_Resources.LoadString(id));
		}

		public static string LoadResString(int id, params object[] args)
		{
			return (_Resources.LoadString(id, args));
		}

		public static string LoadResString(string key)
		{
			return (_Resources.LoadString(key));
		}

		public static string LoadResString(string key, params object[] args)
		{
			return (_Resources.LoadString(key, args));
		}
		#endregion

		#region ## constructor ##
		static ResModule()
		{
			// The base name must match the full name of the embedded resource; if it does not,
			// nothing fails here, and the error appears only when a resource is first looked up.
			_Resources = new ResourceManager("ObteTo.Gdm.API.Properties.Resources", typeof(ResModule).Assembly);
			// Read once and kept, so Version always returns the same string for the life of the
			// process.
			_Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}
		#endregion
	}
}
