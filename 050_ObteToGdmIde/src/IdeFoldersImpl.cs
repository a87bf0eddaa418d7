/*
 * Builds and manages the fixed top-level structure of the Folders tree. InitializeRootFolders
 * clears the tree and adds the Workspace, Server, Plugins, Search Results and, when a server store
 * exists, Saved Folders root nodes in the order chosen by the "FolderOrder" setting. It then fills
 * in the standard children under whichever of those roots exist and loads a resource string into
 * each root's Tag. Initialize sets up the tree's theme, images and display options and disables
 * the nav bar, and InitializeRootFolders clears and re-enables it. IsKeyOwned is a standalone
 * static check on a key's reference type.
 */
using System.Drawing;
using System.Windows.Forms;
using XtremeCommandBars;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Data;
using Ixbetia;

namespace ObteTo.Gdm.Ide
{
	///<summary>
	///Class representing the Folders view in the IDE
	///</summary>
	class IdeFoldersImpl : IdeFoldersExt
	{
		/// <summary>
		/// Hides the base member with new, but both accessors forward to base.HasFocus, so reads
		/// and writes through this type reach the same state.
		/// </summary>
		public new bool HasFocus
		{
			get { return base.HasFocus; }
			set { base.HasFocus = value; }
		}

		/// <summary>
		/// Returns true only for the KeyRefType values listed in the switch and false for any other
		/// value. It uses no instance state, so it can be called without a Folders object.
		/// </summary>
		public static bool IsKeyOwned(KeyInfo key)
		{
			bool rc = true;
			switch (key.RefType)
			{
				case KeyRefType.AutoNode:
				case KeyRefType.AutoCategory:
				case KeyRefType.AutoCategoryFolder:
				case KeyRefType.BasketFolder:
				case KeyRefType.CategoryFolder:
				case KeyRefType.DashboardFolder:
				case KeyRefType.DashboardItem:
				case KeyRefType.DirectoryNode:
				case KeyRefType.FavoritesFolder:
				case KeyRefType.FavoritesItem:
				case KeyRefType.AutoPackageFolder:
				case KeyRefType.AutoPackage:
				case KeyRefType.PackageFolder:
				case KeyRefType.AutoSupplierFolder:
				case KeyRefType.AutoSupplier:
				case KeyRefType.FormulaFolder:
				case KeyRefType.FormulaNode:
				case KeyRefType.GlobalGroup:
				case KeyRefType.GlobalNode:
				case KeyRefType.LocalGroup:
				case KeyRefType.LocalNode:
				case KeyRefType.LocalGroupFolder:
				case KeyRefType.ModelFolder:
				case KeyRefType.ModelGroup:
				case KeyRefType.ModelsFolder:
				case KeyRefType.MyDataChart:
				case KeyRefType.MyWorkspace:
				case KeyRefType.NavigatorNode:
				case KeyRefType.NavigatorFolder:
				case KeyRefType.NavigatorItem:
				case KeyRefType.NewsFolder:
				case KeyRefType.NewsItem:
				case KeyRefType.ModelsGroup:
				case KeyRefType.ModelsItem:
				case KeyRefType.ModelsFolderItem:
				case KeyRefType.ModelsNode:
				case KeyRefType.PackageGroup:
				case KeyRefType.PackageItem:
				case KeyRefType.PackageNode:
				case KeyRefType.PinnedFolder:
				case KeyRefType.PinnedItem:
				case KeyRefType.PluginFolder:
				case KeyRefType.PluginGroup:
				case KeyRefType.PluginItem:
				case KeyRefType.PluginNode:
				case KeyRefType.PluginView:
				case KeyRefType.DirectoryItemUri:
				case KeyRefType.DirectoryUri:
				case KeyRefType.RecentFolder:
				case KeyRefType.RecentItem:
				case KeyRefType.WorkViewTypeFilter:
				case KeyRefType.SavedUri:
				case KeyRefType.ResultsFolder:
				case KeyRefType.ResultsUri:
				case KeyRefType.ServerUri:
				case KeyRefType.SharedGroup:
				case KeyRefType.SharedNode:
				case KeyRefType.SharedGroupFolder:
				case KeyRefType.SupplierFolder:
				case KeyRefType.SupplierGroup:
				case KeyRefType.SupplierItem:
				case KeyRefType.SupplierNode:
				case KeyRefType.SearchNode:
				case KeyRefType.TemplateFolder:
				case KeyRefType.AutoTemplate:
				case KeyRefType.AutoTemplateFolder:
				case KeyRefType.AutoView:
				case KeyRefType.AutoViewFolder:
				case KeyRefType.ViewFolder:
				case KeyRefType.ViewGroup:
				case KeyRefType.ViewItem:
				case KeyRefType.WorkspaceFolder:
				case KeyRefType.WorkspaceItem:
				case KeyRefType.DashboardUri:
					break;
				default:
					rc = false;
					break;
			}
			return rc;
		}

		/// <summary>
		/// Initialize the default Server folders.
		/// </summary>
		public void InitializeRootFolders()
		{
			// BeginUpdate is paired with the EndUpdate call after all nodes are added. The nav-bar
			// early return comes after EndUpdate, so every path through this method closes the
			// update.
			BeginUpdate();
			Nodes.Clear();

			// A value of 1 or 2 picks one of the two alternative orders. Any other value,
			// including the default 0 or an unexpected value such as 3, falls to the default
			// branch, which puts Workspace first.
			switch (SettingsManager.GetValueAsInteger("FolderOrder", 0))
			{
				// Server, Plugins, Workspace, Results, Saved
				case 1:
					// The server root's key is built from MyApp.ServerUri.Server and its text from
					// the server name. The other roots pass a fixed number both as the key
					// argument and as the two image strings.
					ServerNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.ServerUri, MyApp.ServerUri.Server), MyApp.ServerUri.Name, "900", "900");
					PluginsNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.DirectoryUri, 719), "Plugins", "719", "719");
					WorkNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.DashboardUri, 716), "Workspace", "716", "716");
					ResultsNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.ResultsUri, 717), "Search Results", "717", "717");
					ResultsNode.Tag = ResModule.LoadResString(210);
					// The Saved Folders root is only added when the application has a server
					// store. The later block that fills it in checks this condition again.
					if (MyApp.IdeApp.HasServerStore)
					{
						SavedNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.SavedUri, 718), "Saved Folders", "718", "718");
					}
					break;
				// Server, Plugins, Results, Saved, Workspace
				case 2:
					ServerNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.ServerUri, MyApp.ServerUri.Server), MyApp.ServerUri.Name, "900", "900");
					PluginsNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.DirectoryUri, 719), "Plugins", "719", "719");
					ResultsNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.ResultsUri, 717), "Search Results", "717", "717");
					ResultsNode.Tag = ResModule.LoadResString(210);
					if (MyApp.IdeApp.HasServerStore)
					{
						SavedNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.SavedUri, 718), "Saved Folders", "718", "718");
					}
					WorkNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.DashboardUri, 716), "Workspace", "716", "716");
					break;
				// Workspace, Server, Plugins, Results, Saved
				default:
					WorkNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.DashboardUri, 716), "Workspace", "716", "716");
					ServerNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.ServerUri, MyApp.ServerUri.Server), MyApp.ServerUri.Name, "900", "900");
					PluginsNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.DirectoryUri, 719), "Plugins", "719", "719");
					ResultsNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.ResultsUri, 717), "Search Results", "717", "717");
					ResultsNode.Tag = ResModule.LoadResString(210);
					if (MyApp.IdeApp.HasServerStore)
					{
						SavedNode = Nodes.Add(KeyInfo.GetKey(KeyRefType.SavedUri, 718), "Saved Folders", "718", "718");
					}
					break;
			}

			// ServerNode is assigned in every branch of the switch above, so it can be used here
			// whatever FolderOrder is set to.
			if (!string.IsNullOrEmpty(MyApp.ServerUri.Color))
				ServerNode.ForeColor = SettingsManager.GetSchemeColor(MyApp.ServerUri.Color);

			// The child setup below only runs for roots that exist, as reported by HasWorkNode,
			// HasServerNode, HasPluginsNode and HasSavedNode.
			if (HasWorkNode)
			{
				ModelsNode = WorkNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.ModelsNode), "Models", "1203", "1203");
				ModelsNode.ForceExpand();
				WorkNode.Tag = ResModule.LoadResString(405);
				WorkNode.Expand();
			}

			if (HasServerNode)
			{
				// For each of these three group nodes, the number in the key differs from the
				// image string. For example, My Groups uses 708 in its key but image "707".
				LocalNode = ServerNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.LocalNode, 708), "My Groups", "707", "707");
				LocalNode.Tag = ResModule.LoadResString(201);
				SharedNode = ServerNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.SharedNode, 710), "Shared Groups", "709", "709");
				SharedNode.Tag = ResModule.LoadResString(202);
				GlobalNode = ServerNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.GlobalNode, 712), "Global Groups", "711", "711");
				GlobalNode.Tag = ResModule.LoadResString(203);
				// Auto Groups always gets these five fixed children. Their keys are built from the
				// reference type alone, with no id.
				AutoNode = ServerNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.AutoNode, 715), "Auto Groups", "715", "715");
				AutoNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.AutoCategory), "By Category", "1119", "1119");
				AutoNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.AutoSupplier), "By Supplier", "1145", "1145");
				AutoNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.AutoPackage), "By Package", "1148", "1148");
				AutoNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.AutoTemplate), "By Template", "1201", "1201");
				AutoNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.AutoView), "By View", "1227", "1227");
				AutoNode.Tag = ResModule.LoadResString(206);
				AutoNode.Expand();

				// The Formulas node is only added when the API reports formula support. Without
				// that support, FormulasNode is not set by this method.
				if (MyApp.API.SupportsFormulas)
				{
					FormulasNode = ServerNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.FormulaNode, 1489), "Formulas", "1489", "1489");
					FormulasNode.Tag = ResModule.LoadResString(236);
				}

				ServerNode.Expand();
			}

			if (HasPluginsNode)
			{
				PluginsNode.Tag = ResModule.LoadResString(235);
				PluginsNode.Expand();
			}

			if (MyApp.IdeApp.HasServerStore && HasSavedNode)
			{
				// The two filter children use the strings "528" and "527" both as the key argument
				// and as their image strings.
				SavedNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.WorkViewTypeFilter, "528"), "DataCharts", "528", "528");
				SavedNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.WorkViewTypeFilter, "527"), "Workspaces", "527", "527");
				SavedNode.Tag = ResModule.LoadResString(441);
			}

			// The server node is selected whatever the FolderOrder value is, even when the
			// Workspace node is listed first.
			SelNode = ServerNode;
			EndUpdate();

			// The nav bar is optional. When it is present, it is cleared and re-enabled only after
			// the tree has been rebuilt, undoing the disabled state set in Initialize.
			if (!HasNavBar) return;

			NavBar.Clear();
			NavBar.Enabled = true;
		}

		/// <summary>
		///  Clear other controls.
		/// </summary>
		internal void ClearAll()
		{
			// Forwards directly to the base class implementation and adds no behaviour of its own.
			base.ClearAll();
		}

		/// <summary>
		/// Initialize the IDE folders.
		/// </summary>
		public void Initialize()
		{
			// Applies the theme and the current settings before assigning the small image list and
			// turning on root lines and node tooltips. The nav bar gets its help text here but
			// stays disabled until InitializeRootFolders runs.
			Logger.Add(@"Initializing Folders...");
			SettingsManager.ApplyTheme(TreeView);
			UpdateSettings();
			TreeView.ImageList = ResourceManager.SmallImageList;
			TreeView.ShowRootLines = true;
			TreeView.ShowNodeToolTips = true;

			if (!HasNavBar) return;

			NavBar.HelpText = "Find...";
			NavBar.Enabled = false;
		}

		/// <summary>
		/// Clean up.
		/// </summary>
		public void Uninitialize()
		{
			// Logs the step first and then leaves all cleanup to the base class.
			Logger.Add(@"Uninitializing Folders...");
			base.Uninitialize();
		}

		/// <summary>
		/// Create a new IDE Folders object.
		/// </summary>
		/// <param name="treeView">The TreeView containing the Folders.</param>
		public IdeFoldersImpl(TreeView treeView)
			 : base(treeView, null, null)
		{ }

		/// <summary>
		/// Create a new IDE Folders object.
		/// </summary>
		/// <param name="treeView">The Tree View containing the Folders.</param>
		/// <param name="contextMenu">The Command Bar containing the Context Menu shown on right-clicks.</param>
		public IdeFoldersImpl(TreeView treeView, TreeNavBar navBar, CommandBar contextMenu)
			 : base(treeView, navBar, contextMenu)
		{ }
	}
}
