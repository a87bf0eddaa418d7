/*
 * Adds a NavigateError event to the WinForms WebBrowser by hooking the underlying ActiveX
 * control's DWebBrowserEvents2 connection point. CreateSink connects an EventSink after the base
 * sink is set up, and DetachSink disconnects it before the base tears down. The sink turns the COM
 * arguments into a WebBrowserNavigateErrorEventArgs, raises the event through OnNavigateError, and
 * copies the handler's Cancel back to the control.
 */
namespace ObteTo.Gdm.OpenID
{
  using System;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;

  /// <summary>
  /// A WebBrowser that also reports navigation errors (the HTTP status the page failed with),
  /// which the plain control does not raise.
  /// </summary>
  internal class WebBrowserEx : WebBrowser
  {
    private AxHost.ConnectionPointCookie _Cookie;

    /// <summary>Raised when a page can't be loaded; StatusCode holds the HTTP or WinINet code.</summary>
    public event EventHandler<WebBrowserNavigateErrorEventArgs> NavigateError;

    protected override void CreateSink()
    {
      base.CreateSink();
      // The cookie holds the connection between the sink and the control's event interface; it
      // stays alive until DetachSink disconnects it.
      _Cookie = new AxHost.ConnectionPointCookie(ActiveXInstance, new EventSink(this), typeof(DWebBrowserEvents2));
    }

    protected override void DetachSink()
    {
      // Clearing the cookie lets a later CreateSink, such as one after the control is recreated,
      // start a fresh connection.
      _Cookie?.Disconnect();
      _Cookie = null;
      base.DetachSink();
    }

    protected virtual void OnNavigateError(WebBrowserNavigateErrorEventArgs e)
    {
      NavigateError?.Invoke(this, e);
    }

    [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
    internal interface DWebBrowserEvents2
    {
      /// <summary>
      /// The sink is called through IDispatch, so this dispatch id, not the method name, routes the
      /// event here.
      /// </summary>
      [DispId(271)]
      void NavigateError([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object url, [In] ref object frame, [In] ref object statusCode, [In, Out] ref bool cancel);
    }

    [ClassInterface(ClassInterfaceType.None)]
    private class EventSink : StandardOleMarshalObject, DWebBrowserEvents2
    {
      private readonly WebBrowserEx _Browser;

      public EventSink(WebBrowserEx browser)
      {
        _Browser = browser;
      }

      public void NavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
      {
        // The arguments arrive as COM variants; a boxed status such as 404 becomes StatusCode 404,
        // and a null url or frame becomes an empty string.
        var e = new WebBrowserNavigateErrorEventArgs(Convert.ToString(url), Convert.ToString(frame), Convert.ToInt32(statusCode));
        _Browser.OnNavigateError(e);
        // Writing Cancel back through the ref parameter is how a handler's choice reaches the
        // control.
        cancel = e.Cancel;
      }
    }
  }

  internal class WebBrowserNavigateErrorEventArgs : EventArgs
  {
    public string Url { get; }
    public string Frame { get; }
    public int StatusCode { get; }
    public bool Cancel { get; set; }

    public WebBrowserNavigateErrorEventArgs(string url, string frame, int statusCode)
    {
      Url = url;
      Frame = frame;
      StatusCode = statusCode;
    }
  }
}
