/*
 * Raises the shared application lifecycle events for the IDE: startup, loading, connect, server
 * online and offline, disconnect, closing and shutdown. Every call passes the IDE's own type as
 * sender and empty arguments, so callers supply neither.
 */
using System;
using ObteTo.Gdm;

namespace ObteTo.Gcb.Ide;

/// <summary>
/// Each method hides the inherited static method of the same name with new, so calling it through
/// this class fixes the sender.
/// </summary>
internal class IdeAppEvents : ObteTo.Gdm.AppEvents
{
	public new static void RaiseOnStartup()
	{
		AppEvents.RaiseOnStartup(typeof(IdeAppEvents), EventArgs.Empty);
	}

	public new static void RaiseOnLoading()
	{
		AppEvents.RaiseOnLoading(typeof(IdeAppEvents), EventArgs.Empty);
	}

	public new static void RaiseOnConnect()
	{
		AppEvents.RaiseOnConnect(typeof(IdeAppEvents), EventArgs.Empty);
	}

	public new static void RaiseOnServerOnline()
	{
		AppEvents.RaiseOnServerOnline(typeof(IdeAppEvents), EventArgs.Empty);
	}

	public new static void RaiseOnServerOffline()
	{
		AppEvents.RaiseOnServerOffline(typeof(IdeAppEvents), EventArgs.Empty);
	}

	public new static void RaiseOnDisconnect()
	{
		AppEvents.RaiseOnDisconnect(typeof(IdeAppEvents), EventArgs.Empty);
	}

	public new static void RaiseOnClosing()
	{
		AppEvents.RaiseOnClosing(typeof(IdeAppEvents), EventArgs.Empty);
	}

	public new static void RaiseOnShutdown()
	{
		AppEvents.RaiseOnShutdown(typeof(IdeAppEvents), EventArgs.Empty);
	}
}
