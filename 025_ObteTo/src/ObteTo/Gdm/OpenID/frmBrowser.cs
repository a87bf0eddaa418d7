namespace ObteTo.Gdm.OpenID
{
  using IdentityModel.OidcClient.Browser;
  using System;
  using System.Drawing;
  using System.Threading;
  using System.Windows.Forms;

  /// <summary>
  /// The sign-in window: shows the identity provider's start page and ends at the redirect back
  /// to the client (options.EndUrl). The shared result is filled in place: Success with the
  /// redirect address as Response, HttpError with the status code as Error, and it stays
  /// UserCancel when the window is closed first. The signal, when given, is released on close.
  /// </summary>
  internal class frmBrowser : Form
  {
    private readonly BrowserResult _Result;
    private readonly BrowserOptions _Options;
    private readonly SemaphoreSlim _Signal;
    private readonly WebBrowserEx _Browser;

    public frmBrowser(BrowserResult result, BrowserOptions options, SemaphoreSlim signal)
    {
      _Result = result;
      _Options = options;
      _Signal = signal;

      Text = "Sign in";
      ClientSize = new Size(520, 640);
      MinimizeBox = false;
      ShowInTaskbar = false;

      _Browser = new WebBrowserEx { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
      _Browser.Navigating += Browser_Navigating;
      _Browser.NavigateError += Browser_NavigateError;
      _Browser.DocumentTitleChanged += (s, e) => { if(!string.IsNullOrEmpty(_Browser.DocumentTitle)) Text = _Browser.DocumentTitle; };
      Controls.Add(_Browser);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      _Browser.Navigate(_Options.StartUrl);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      base.OnFormClosed(e);
      _Signal?.Release();
    }

    private void Browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {
      // The redirect back to the client carries the authorization response in its query.
      if(e.Url == null || !e.Url.AbsoluteUri.StartsWith(_Options.EndUrl, StringComparison.OrdinalIgnoreCase))
        return;
      e.Cancel = true;
      _Result.ResultType = BrowserResultType.Success;
      _Result.Response = e.Url.AbsoluteUri;
      DialogResult = DialogResult.OK;
      Close();
    }

    private void Browser_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
    {
      // A failure of the redirect page itself is expected (nothing listens there).
      if(e.Url != null && e.Url.StartsWith(_Options.EndUrl, StringComparison.OrdinalIgnoreCase))
        return;
      e.Cancel = true;
      _Result.ResultType = BrowserResultType.HttpError;
      _Result.Error = e.StatusCode.ToString();
      DialogResult = DialogResult.Abort;
      Close();
    }
  }
}
