/*
 * Controls the document viewer pane, id 839, through the IDE pane manager and opens web links
 * clicked in its rich text box with the system's default handler.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gcb.Ide;

internal class IdeDocViewImpl : IdeDocView
{
	public override bool Closed
	{
		get
		{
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
		MyApp.IdeCom.Panes.ClosePane(839);
	}

	public override void Hide()
	{
		MyApp.IdeCom.Panes.HidePane(839);
	}

	public override void Show()
	{
		MyApp.IdeCom.Panes.ShowPane(839);
	}

	private void IdeDocViewerImpl_OnLinkClicked(object sender, LinkClickedEventArgs e)
	{
        if (IsWebLink(e.LinkText, out var uri))
        {
            Process.Start(uri.AbsoluteUri);
        }
    }

	private static bool IsWebLink(string linkText, out Uri uri)
	{
		if (!Uri.TryCreate(linkText, UriKind.Absolute, out uri))
			return false;

		return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps ||
			uri.Scheme == Uri.UriSchemeMailto || uri.Scheme == Uri.UriSchemeFtp;
	}

	public void Initialize()
	{
		Logger.Add("Initializing Document Viewer...");
		SettingsManager.ApplyTheme(base.Viewer);
	}

	public void Uninitialize()
	{
		Logger.Add("Uninitializing Document Viewer...");
		base.Uninitialize();
	}

	/// <summary>
	/// The link handler is attached at construction, before Initialize applies the theme.
	/// </summary>
	public IdeDocViewImpl(RichTextBox viewer) : base(viewer)
	{
		OnLinkClicked += IdeDocViewerImpl_OnLinkClicked;
	}
}
