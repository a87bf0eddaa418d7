/*
 * Holds application-wide static lifecycle events: startup, loading, connect, server online, server
 * offline, disconnect, closing and shutdown. Each stage pairs a handler list that is created on
 * first subscription with a public event whose add and remove accessors edit that list. A
 * protected internal Raise method, callable from this assembly or from subclasses, invokes that
 * list's handlers. Nothing here enforces the order in which stages are raised; callers decide it.
 * Because all state is static, subscriptions are not tied to any instance and are shared by the
 * whole application domain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace ObteTo.Gdm
{
  [SuppressMessage("Style", "GCop102:Missing table column attribute")]
  public abstract class AppEvents
  {
    /// <summary>
    /// Stays null until the first subscription; removing the last handler leaves an empty list
    /// rather than null, so a later raise simply iterates nothing.
    /// </summary>
    private static List<EventHandler> e_OnStartup;

    public static event EventHandler OnStartup
    {
      // Adding the same handler twice stores it twice, so it runs twice per raise; List.Remove
      // drops only the first matching occurrence.
      add => (e_OnStartup ?? (e_OnStartup = new List<EventHandler>())).Add(value);
      // Removing before anything was ever added does nothing because of the null-conditional.
      remove => e_OnStartup?.Remove(value);
    }

    protected internal static void RaiseOnStartup(object sender, EventArgs e)
    {
      // Handlers run in order with no locking. A throwing handler stops the later ones. Each raise
      // runs over a copy of the list, so a handler may change subscriptions during it.
      e_OnStartup?.ToList().ForEach(h => h?.Invoke(sender, e));
    }

    /// <summary>
    /// Follows the same pattern as startup: null until the first add, then each raise copies the
    /// list before invoking.
    /// </summary>
    private static List<EventHandler> e_OnLoading;

    public static event EventHandler OnLoading
    {
      add => (e_OnLoading ?? (e_OnLoading = new List<EventHandler>())).Add(value);
      remove => e_OnLoading?.Remove(value);
    }

    protected internal static void RaiseOnLoading(object sender, EventArgs e)
    {
      e_OnLoading?.ToList().ForEach(h => h?.Invoke(sender, e));
    }

    private static List<EventHandler> e_OnConnect;

    public static event EventHandler OnConnect
    {
      add => (e_OnConnect ?? (e_OnConnect = new List<EventHandler>())).Add(value);
      remove => e_OnConnect?.Remove(value);
    }

    protected internal static void RaiseOnConnect(object sender, EventArgs e)
    {
      e_OnConnect?.ToList().ForEach(h => h?.Invoke(sender, e));
    }

    private static List<EventHandler> e_OnServerOnline;

    public static event EventHandler OnServerOnline
    {
      add => (e_OnServerOnline ?? (e_OnServerOnline = new List<EventHandler>())).Add(value);
      remove => e_OnServerOnline?.Remove(value);
    }

    protected internal static void RaiseOnServerOnline(object sender, EventArgs e)
    {
      e_OnServerOnline?.ToList().ForEach(h => h?.Invoke(sender, e));
    }

    private static List<EventHandler> e_OnServerOffline;

    public static event EventHandler OnServerOffline
    {
      add => (e_OnServerOffline ?? (e_OnServerOffline = new List<EventHandler>())).Add(value);
      remove => e_OnServerOffline?.Remove(value);
    }

    protected internal static void RaiseOnServerOffline(object sender, EventArgs e)
    {
      e_OnServerOffline?.ToList().ForEach(h => h?.Invoke(sender, e));
    }

    private static List<EventHandler> e_OnDisconnect;

    public static event EventHandler OnDisconnect
    {
      add => (e_OnDisconnect ?? (e_OnDisconnect = new List<EventHandler>())).Add(value);
      remove => e_OnDisconnect?.Remove(value);
    }

    protected internal static void RaiseOnDisconnect(object sender, EventArgs e)
    {
      e_OnDisconnect?.ToList().ForEach(h => h?.Invoke(sender, e));
    }

    private static List<EventHandler> e_OnClosing;

    public static event EventHandler OnClosing
    {
      add => (e_OnClosing ?? (e_OnClosing = new List<EventHandler>())).Add(value);
      remove => e_OnClosing?.Remove(value);
    }

    protected internal static void RaiseOnClosing(object sender, EventArgs e)
    {
      e_OnClosing?.ToList().ForEach(h => h?.Invoke(sender, e));
    }

    private static List<EventHandler> e_OnShutdown;

    public static event EventHandler OnShutdown
    {
      add => (e_OnShutdown ?? (e_OnShutdown = new List<EventHandler>())).Add(value);
      remove => e_OnShutdown?.Remove(value);
    }

    protected internal static void RaiseOnShutdown(object sender, EventArgs e)
    {
      e_OnShutdown?.ToList().ForEach(h => h?.Invoke(sender, e));
    }
  }
}
