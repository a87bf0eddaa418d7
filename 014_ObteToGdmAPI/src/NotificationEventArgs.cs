/*
 * Declares the handler signature for events that carry NotificationEventArgs; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API {
    [ComVisible(false)]
    public delegate void NotificationEventHandler(object sender, NotificationEventArgs e);
}
