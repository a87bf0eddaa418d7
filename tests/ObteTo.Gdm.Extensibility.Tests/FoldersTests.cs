using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    /// <summary>
    /// The folder tree (IdeFolders over a TreeView): a node is selected by its key (only when the
    /// key is unique), the selection is announced to the folder listeners, a new node is added
    /// under the selected one and selected, and LevelUp moves to the parent.
    /// </summary>
    public class FoldersTests
    {
        private sealed class Folders : IdeFolders
        {
            public Folders(TreeView tree) : base(tree) { }
        }

        [Fact]
        public void NodesAreSelectedByKeyAddedAndLeftUpwards()
        {
            using (var tree = new TreeView())
            {
                var root = tree.Nodes.Add("Root", "Root");
                root.Nodes.Add("Models", "Models");
                root.Nodes.Add("Twin", "Twin");
                root.Nodes["Models"].Nodes.Add("Twin", "Twin");
                var folders = new Folders(tree);
                var selected = new List<string>();
                folders.IdeFolderAfterSelect += (s, e) => selected.Add(e.Key);

                folders.SelectNode("Models");
                Assert.Equal("Models", folders.SelNodeKey);
                Assert.Same(root, folders.RootNode);

                folders.SelectNode("Twin");
                Assert.Equal("Models", folders.SelNodeKey);

                folders.AddNode(new TreeNode("Curve") { Name = "Curve" });
                Assert.Equal("Curve", folders.SelNodeKey);
                Assert.Same(root.Nodes["Models"], folders.SelNode.Parent);

                folders.LevelUp();
                Assert.Equal("Models", folders.SelNodeKey);
                Assert.Equal(new[] { "Models", "Curve", "Models" }, selected);
            }
        }
    }
}
