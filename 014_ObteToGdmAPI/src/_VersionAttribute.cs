using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Marks a member of a COM interface with the component and the version it was first exposed
	/// in, as in [_Version("API", "3.10.6126.0")]. A malformed version reads as 0.0.
	/// </summary>
	[ComVisible(false)]
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
	public sealed class _VersionAttribute : Attribute
	{
		public string Component { get; }
		public System.Version Version { get; }

		public _VersionAttribute(string component, string version)
		{
			Component = component;
			Version = System.Version.TryParse(version, out var parsed) ? parsed : new System.Version();
		}
	}
}
