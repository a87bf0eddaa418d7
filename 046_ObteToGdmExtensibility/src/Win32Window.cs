/*
 * Wraps a raw window handle so it can be passed wherever WinForms expects an IWin32Window.
 */
using System;
using System.Windows.Forms;


namespace ObteTo.Gdm.Extensibility {
  class Win32Window
    : IWin32Window {
    private readonly IntPtr _Handle;

    public IntPtr Handle { get { return this._Handle; } }

    public Win32Window(IntPtr handle) { this._Handle = handle; }
  }
}
