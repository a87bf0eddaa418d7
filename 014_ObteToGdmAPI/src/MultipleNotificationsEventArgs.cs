/*
 * Declares the handler signature for events that carry MultipleNotificationsEventArgs; hidden from
 * COM.
 */
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API {
    [ComVisible(false)]
    public delegate void MultipleNotificationsEventHandler(object sender, MultipleNotificationsEventArgs e);
}
