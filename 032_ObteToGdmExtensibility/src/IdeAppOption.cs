using System;
using System.ComponentModel;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Flags enum; values are single bits and may be combined, so new members need an unused power
	/// of two.
	/// </summary>
	[Flags]
	public enum IdeAppOption
	{
		[Description( "None" )] None = 0x0000,
		[Description( "Superfetch" )] SuperFetch = 0x0001,
		[Description( "Precache" )] PreCache = 0x0002,
		[Description( "User caching" )] UserCaching = 0x0004,
		[Description( "View menu item actions" )] BuildActions = 0x0008,
		[Description( "Menu item images" )] InitializeImages = 0x0010,
		[Description( "Monitor server status" )] MonitorServerStatus = 0x0020,
		/// <summary>
		/// The description says synchronous update although the name says disable; go by how the
		/// flag is read, not by the name.
		/// </summary>
		[Description( "Synchronously update client-side server status" )] DisableServerSync = 0x0040,
		[Description( "Enable settings sync" )] EnableSyncSettings = 0x0080,
		/// <summary>Connects without loading the server environment (calendars, time zones, functions).</summary>
		[Description( "No server environment" )] NoEnvironment = 0x0100,
		/// <summary>The search tree leaves out quick-view folders that hold nothing.</summary>
		[Description( "Hide empty domain nodes" )] IdeOptionHideEmptyDomainNode = 0x0200,
	}
}
