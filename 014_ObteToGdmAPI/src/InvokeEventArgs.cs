/*
 * Declares the handler signature for events that carry InvokeEventArgs; hidden from COM.
 */
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [ComVisible(false)]
    public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
}
