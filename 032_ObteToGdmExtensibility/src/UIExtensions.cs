using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
    public static class UIExtensions
    {
        /// <summary>
        /// Returns false when no MDI child is active; otherwise it compares window handles.
        /// </summary>
        public static bool IsActiveChild(this Form owner, IntPtr handle)
        {
            return (owner.ActiveMdiChild == null) ? false : owner.ActiveMdiChild.Handle.Equals(handle);
        }

        /// <summary>
        /// The MDI client area of an MDI container form, or null.
        /// </summary>
        public static MdiClient GetMdiClient(this Form owner)
        {
            return owner?.Controls.OfType<MdiClient>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the event handlers in order until one of them handles the event.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> handlers, Action<T> action, HandleableEventArgs e)
        {
            CoreExtensions.ForEach(handlers, e, action);
        }

        /// <summary>
        /// Calls the event handlers in order until one of them cancels the event.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> handlers, Action<T> action, CancelableEventArgs e)
        {
            foreach (var handler in handlers)
            {
                if (e != null && e.Cancel) { return; }
                action(handler);
            }
        }
    }

}
