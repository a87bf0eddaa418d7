/*
 * Implements the OidcClient browser for Windows Forms, choosing one of three paths by the options.
 * With no end URL, a hidden browser loads the start URL and waits up to five seconds for the first
 * page to finish. Otherwise a frmBrowser is shown, either owned but non-modal, awaited through a
 * semaphore with no timeout, or as a modal dialog. Each call starts from a fresh UserCancel
 * result, and that same object is handed to the form and then returned.
 */
namespace ObteTo.Gdm.OpenID
{
  using ObteTo.Gdm.Core;
  using IdentityModel.OidcClient;
  using IdentityModel.OidcClient.Browser;
  using System;
  using System.Diagnostics;
  using System.Threading;
  using System.Threading.Tasks;
  using System.Windows.Forms;

  [DebuggerStepThrough]
  internal class EmbeddedBrowser : IBrowser
  {
    #region Public Properties

    public bool ModalDialog { get; set; }
    public IWin32Window Owner { get; set; }
    public BrowserResult Result { get; protected set; }

    #endregion Public Properties

    #region Constructors

    public EmbeddedBrowser()
    {
      // Gives Result a UserCancel value before the first call, so reading it early never yields
      // null.
      Result = new BrowserResult { ResultType = BrowserResultType.UserCancel };
    }

    #endregion Constructors

    #region Public Methods

    public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
    {
      // A new object is made per call, so a success from an earlier call can't carry over into
      // this one.
      Result = new BrowserResult { ResultType = BrowserResultType.UserCancel };
      if(string.IsNullOrEmpty(options.EndUrl))
      {
        using(var browser = new WebBrowserEx { ScriptErrorsSuppressed = true })
        {
          // The semaphore starts at 0 with a maximum of 1, so a second Release would throw; the
          // completed flag ensures only the first DocumentCompleted releases it, since the event
          // can fire several times per page.
          var signal = new SemaphoreSlim(0, 1);
          var completed = false;
          browser.DocumentCompleted += (s, e) =>
          {
            if(completed) return;
            completed = true;
            Result.ResultType = BrowserResultType.Success;
            signal.Release();
          };
          browser.Navigate(options.StartUrl);
          // The timeout result is ignored, so if no page completes within 5000 ms the result stays
          // UserCancel.
          await signal.WaitAsync(5000);
        }
        return Result;
      }
      if(!ModalDialog)
      {
        // login form is a dependency (not captive dialog), it is active until user closes it
        var signal = new SemaphoreSlim(0, 1);
        // The call waits with no timeout on this semaphore, so it only returns once the form
        // releases it.
        using(var frm = new frmBrowser(Result, options, signal))
        {
          frm.StartPosition = FormStartPosition.CenterScreen;
          frm.Show(Owner);
          await signal.WaitAsync();
        }
      }
      else
      {
        // modal login dialog (authentication complete by redirect)
        using(var frm = new frmBrowser(Result, options, null))
        {
          // ShowDialog blocks until the form closes, so no semaphore is passed.
          frm.ShowDialog(Owner);
        }
      }
      return Result;
    }

    #endregion Public Methods
  }
}
