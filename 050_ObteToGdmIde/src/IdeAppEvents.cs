/*
 * Raises the shared application lifecycle events from the IDE. Each parameterless static method
 * hides the same-named base member and forwards to the base AppEvents overload, passing
 * typeof(IdeAppEvents) as the sender and EventArgs.Empty as the data.
 */
using System;
using Ixbetia;

namespace ObteTo.Gdm.Ide
{
    /// <summary>
    /// Because the methods are static and declared with new, callers reach these versions only by
    /// naming IdeAppEvents; calls made through AppEvents go to the base members.
    /// </summary>
    internal class IdeAppEvents : AppEvents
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
}
