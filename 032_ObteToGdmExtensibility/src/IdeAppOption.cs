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
		/// <summary>The caller initializes the app with its own context.</summary>
		[Description( "Context initialized by the caller" )] RequireInitializeContext = 0x0400,
		/// <summary>The app processes server notifications.</summary>
		[Description( "Process notifications" )] Notifications = 0x0800,
		/// <summary>The app keeps running when connecting fails.</summary>
		[Description( "Continue on connection error" )] ContinueOnConnectionError = 0x1000,
		[Description( "Document app events" )] DocAppEvents = 0x2000,
		[Description( "Tree app events" )] TreeAppEvents = 0x4000,
		[Description( "Documents" )] Docs = 0x8000,
		[Description( "My documents" )] MyDocuments = 0x10000,
		[Description( "Custom help" )] CustomHelp = 0x20000,
		/// <summary>Commands run only while the server is online.</summary>
		[Description( "Requires an active instance" )] RequiresActiveInstance = 0x40000,
		[Description( "Error list" )] Errors = 0x80000,
		[Description( "Event viewer" )] Events = 0x100000,
		[Description( "Expand all folders" )] ExpandAll = 0x200000,
		[Description( "Expand folders on startup" )] ExpandOnStartup = 0x400000,
		[Description( "Load all folder levels" )] LoadAll = 0x800000,
		[Description( "Security" )] Security = 0x1000000,
		[Description( "Tracer" )] Tracer = 0x2000000,
		[Description( "Load metadata with the service" )] LoadMetaWithSvc = 0x4000000,
	}
}
