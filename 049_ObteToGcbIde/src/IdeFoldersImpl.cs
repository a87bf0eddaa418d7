/*
 * Sets up the folder tree. Initialize themes the tree and disables the navigation bar, and
 * InitializeRootFolders replaces all nodes with a single server node, selects it and re-enables
 * the navigation bar.
 */
using System.Windows.Forms;
using XtremeCommandBars;
using ObteTo.Gdm;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gcb.Ide;

internal class IdeFoldersImpl : IdeFolders
{
	public new bool HasFocus
	{
		set
		{
			base.HasFocus = value;
		}
	}

	public void InitializeRootFolders()
	{
		// Clearing and adding happen between BeginUpdate and EndUpdate, so the tree redraws once.
		BeginUpdate();
		Nodes.Clear();

		// The node key comes from KeyInfo for the server of MyApp.ServerUri, its text is the
		// server's name, and both image keys are 900.
		ServerNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.Server, MyApp.ServerUri.Server), MyApp.ServerUri.Name, "900", "900");

		if (!string.IsNullOrEmpty(MyApp.ServerUri.Color))
		{
			ServerNode.ForeColor = SettingsManager.GetSchemeColor(MyApp.ServerUri.Color);
		}

		SelNode = ServerNode;
		EndUpdate();

		if (!HasNavBar)
			return;

		NavBar.Clear();
		NavBar.Enabled = true;
	}

	internal new void ClearAll()
	{
		base.ClearAll();
	}

	public void Initialize()
	{
		Logger.Add("Initializing Folders...");
		SettingsManager.ApplyTheme(TreeView);

		UpdateSettings();
		TreeView.ImageList = ResourceManager.SmallImageList;
		TreeView.ShowRootLines = true;
		TreeView.ShowNodeToolTips = true;

		if (!HasNavBar)
			return;

		NavBar.HelpText = "Find...";
		NavBar.Enabled = false;
	}

	public void Uninitialize()
	{
		Logger.Add("Uninitializing Folders...");

		base.Uninitialize();
	}

	/// <summary>
	/// Without a navigation bar or context menu, null is passed for both.
	/// </summary>
	public IdeFoldersImpl(TreeView treeView) : base(treeView, null, null)
	{
	}

	public IdeFoldersImpl(TreeView treeView, TreeNavBar navBar, CommandBar contextMenu) : base(treeView, navBar, contextMenu)
	{
	}
}
