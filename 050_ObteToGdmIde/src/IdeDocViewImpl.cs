/*
 * Runs the document viewer pane around a `RichTextBox`. Its open, hidden and closed state and its
 * show, hide and close actions are delegated to the shared pane manager, and clicked links open
 * only for web or mail schemes.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using System;
using System.Windows.Forms;

namespace ObteTo.Gdm.Ide
{
    internal class IdeDocViewImpl : IdeDocView
    {
        public override bool Closed
        {
            get
            {
                // The state is not cached and is asked of the pane manager on every read.
                return MyApp.IdeCom.Panes.IsPaneClosed(839);
            }
        }
        public override bool Hidden
        {
            get
            {
                return MyApp.IdeCom.Panes.IsPaneHidden(839);
            }
        }
        public override bool Shown
        {
            get
            {
                return MyApp.IdeCom.Panes.IsPaneShown(839);
            }
        }

        public override void Close()
        {
            MyApp.IdeCom.Panes.ClosePane(CmdIds.ViewDocument);
        }
        public override void Hide()
        {
            MyApp.IdeCom.Panes.HidePane(839);
        }
        public override void Show()
        {
            MyApp.IdeCom.Panes.ShowPane(CmdIds.ViewDocument);
        }

        private void IdeDocViewerImpl_OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Uri uri;
            // Only absolute URIs pass. Relative text, or a host name with no scheme, fails
            // `TryCreate`, and any scheme other than http, https or mailto is dropped without
            // notice.
            if (!Uri.TryCreate(e.LinkText, UriKind.Absolute, out uri) || !IsWebLink(uri))
            {
                return;
            }

            System.Diagnostics.Process.Start(uri.AbsoluteUri);
        }

        private static bool IsWebLink(Uri uri)
        {
            return uri.Scheme == Uri.UriSchemeHttp
                || uri.Scheme == Uri.UriSchemeHttps
                || uri.Scheme == Uri.UriSchemeMailto;
        }

        public void Initialize()
        {
            Logger.Add("Initializing Document Viewer...");
            ObteTo.Gdm.Settings.SettingsManager.ApplyTheme(Viewer);
        }
        public void Uninitialize()
        {
            Logger.Add("Uninitializing Document Viewer...");
            base.Uninitialize();
        }

        public IdeDocViewImpl(RichTextBox viewer) : base(viewer)
        {
            // The handler is attached in the constructor, so link clicks are handled from creation
            // on, before `Initialize` runs.
            OnLinkClicked += new LinkClickedEventHandler(IdeDocViewerImpl_OnLinkClicked);
        }
    }
}
