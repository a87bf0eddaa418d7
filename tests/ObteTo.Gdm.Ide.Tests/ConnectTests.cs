/*
 * Connecting an IDE logs into the server and opens its store; the first test checks the returned
 * uri, the connected state, the recorded login call and the licence refusal, and the second fills
 * a plain TreeView with the root folders and checks their names and selection.
 */
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The IDE started with /server=&lt;uri&gt; connects to that server: it logs in and opens the
    /// server's store, and stops at the licence, which the server refuses.
    /// </summary>
    public class ConnectTests
    {
        [Fact]
        public void StartWithAServerConnectsAndStopsAtTheLicence()
        {
            using (var ide = new IdeStart())
            {
                var uri = ide.Connect();

                Assert.NotNull(uri);
                // The uri's server url matches the server's Url without its trailing slash.
                Assert.Equal(ide.Server.Url.TrimEnd('/'), uri.GetServerUrl());
                Assert.True(MyApp.Connected);
                Assert.True(ide.App.HasServerStore);
                Assert.Contains("gdm/SecurityActionsService loginUser", ide.Server.Calls);
                // frmIde.Connect reads the licence's expiry next.
                Assert.Equal(APIErrors.LICENSE_PRODUCT_ACCESS, Record.Exception(() => MyApp.LicenseControl.ExpiryDate)?.GetAPIError());
            }
        }

        [Fact]
        public void ConnectedFoldersShowTheServersRootFolders()
        {
            using (var ide = new IdeStart())
            {
                ide.Connect();
                var tree = new TreeView();
                // The folder tree fills the TreeView it is given, so no main form is needed;
                // Initialize runs before the roots are built.
                var folders = new IdeFoldersImpl(tree);
                folders.Initialize();

                folders.InitializeRootFolders();

                var roots = tree.Nodes;
                Assert.Equal(new[] { "Workspace", ide.App.ServerUri.Name, "Plugins", "Search Results", "Saved Folders" },
                             new[] { roots[0].Text, roots[1].Text, roots[2].Text, roots[3].Text, roots[4].Text });
                Assert.Equal("Models", roots[0].Nodes[0].Text);
                Assert.Equal("My Groups", roots[1].Nodes[0].Text);
                Assert.Equal(5, roots[1].Nodes[3].Nodes.Count);
                Assert.Equal("Workspaces", roots[4].Nodes[1].Text);
                // The server's root, second in the list, ends up selected.
                Assert.Same(roots[1], folders.SelNode);
            }
        }
    }
}
