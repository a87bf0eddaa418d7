/*
 * Each nested class derives from a shell type just far enough to build it without the IDE: Shell
 * supplies the owner form, Folders exposes the protected ClearAll, and Errors gives fixed
 * visibility answers. Each test then builds one piece, drives it through its public or interface
 * members and checks one result. WinForms controls are created inside using blocks so each test
 * disposes them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    /// <summary>
    /// The IDE shell pieces of ObteTo.Gdm.UI before they are bound to the IDE: an add-in's
    /// initialization, a form's status text, the search bar's contexts and the folder tree.
    /// </summary>
    public class CoreShellTests
    {
        /// <summary>
        /// Its only setup is MdiOwner, the form the add-in's Initialize is given as host.
        /// </summary>
        private sealed class Shell : IdeCom
        {
            public Shell(IdeForm owner) { MdiOwner = owner; }
        }

        private sealed class AddIn : IdeHandler
        {
            public AddIn() : base(IdeComMsg.Menus) { }
        }

        private sealed class Bar : IdeSearchBar
        {
            /// <summary>
            /// The base gets null, and the test below shows a context can still be registered.
            /// </summary>
            public Bar() : base(null) { }
        }

        private sealed class Context : IdeSearchContext
        {
            public Context(int id, string searchFor) : base(id, searchFor, default) { }
        }

        private sealed class Folders : IdeFolders
        {
            public Folders(TreeView tree) : base(tree) { }
            /// <summary>
            /// Makes the protected ClearAll callable from the tests.
            /// </summary>
            public void Clear() => ClearAll();
        }

        private sealed class Errors : IdeErrorList
        {
            public Errors(ObteTo.Gdm.Controls.ErrorListView list) : base(list) { }
            /// <summary>
            /// These fixed answers let an error-list context run over a bare ErrorListView that is
            /// never shown.
            /// </summary>
            public override bool Shown => true;
            public override bool Hidden => false;
            public override bool Closed => false;
            public override void Close() { }
            public override void Hide() { }
            public override void Show() { }
        }

        [Fact]
        public void PlainErrorOfAContextCountsAsAnError()
        {
            using (var list = new ObteTo.Gdm.Controls.ErrorListView())
            {
                var context = new ErrorListContext(new Errors(list), "Formula", "k1");
                // No kind is given, so the entry is expected to count as an error, not as a
                // message.
                context.Add("bad call");

                Assert.True(context.HasErrors());
                Assert.False(context.HasMessages());
            }
        }

        [Fact]
        public void OneShotInitializedHandlerLeavesTheNextOneHeard()
        {
            using (var owner = new IdeForm())
            {
                var addIn = new AddIn();
                var heard = new List<string>();
                EventHandler once = null;
                // The handler removes itself while the event is raised; the assert checks the
                // later handler is still called.
                once = (s, e) => { heard.Add("once"); addIn.IdeInitialized -= once; };
                addIn.IdeInitialized += once;
                addIn.IdeInitialized += (s, e) => heard.Add("next");

                ((IHandler)addIn).Initialize(new Shell(owner), null);

                Assert.Equal(new[] { "once", "next" }, heard);
            }
        }

        [Fact]
        public void FormNotYetBoundSetsStatusText()
        {
            using (var form = new IdeForm())
            {
                // There is no assert: the test passes if setting the text does not throw on an
                // unbound form.
                form.SetStatusText("Ready");
            }
        }

        [Fact]
        public void UnboundSearchBarRegistersContext()
        {
            var bar = new Bar();

            Assert.True(bar.AddSearchContext(new Context(7, "Models")));
            Assert.True(bar.SearchContexts.Contains(7));
        }

        [Fact]
        public void TreeOnlyFoldersClearAll()
        {
            using (var tree = new TreeView())
            {
                tree.Nodes.Add("Root", "Root").Nodes.Add("Models", "Models");
                var folders = new Folders(tree);
                // Selecting first means Clear must also drop a selected node.
                folders.SelectNode("Models");

                folders.Clear();

                // The root goes too, so the tree has no nodes at all.
                Assert.Empty(tree.Nodes);
            }
        }

        [Fact]
        public void NodeClickIsRaisedForTheSelectedNode()
        {
            using (var tree = new TreeView())
            {
                tree.Nodes.Add("Root", "Root").Nodes.Add("Models", "Models");
                var folders = new Folders(tree);
                var clicked = new List<string>();
                folders.IdeFolderClick += (s, e) => clicked.Add(e.Key);
                folders.SelectNode("Models");

                // The key reported is the selected node's, "Models".
                folders.RaiseOnNodeClick();

                Assert.Equal(new[] { "Models" }, clicked);
            }
        }
    }
}
