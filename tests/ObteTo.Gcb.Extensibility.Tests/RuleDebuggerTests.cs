using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AxXtremeDockingPane;
using ObteTo.Gcb.API;
using Xunit;

namespace ObteTo.Gcb.Extensibility.Tests
{
    // The rule debugger's test tree. Under Mono the form's constructor stops at its curve chart
    // (DataGridView.EditingPanel), so the tree and the pane it closes are put in by hand; the pane
    // is an ActiveX control, which stops the handler where it closes it.
    public class RuleDebuggerTests
    {
        [Fact]
        public void SelectingTheTestSetNodeLeavesNoTestCaseSelected()
        {
            var debugger = (frmRuleDebugger)FormatterServices.GetUninitializedObject(typeof(frmRuleDebugger));
            var tree = new TreeView();
            var set = tree.Nodes.Add("TestSet", "Test Cases");
            var testCase = new TestCase { Name = "Base case" };
            set.Nodes.Add("TestCase", testCase.Name).Tag = testCase;
            debugger.tvFolders = tree;
            Field("DkPane2").SetValue(debugger, new AxDockingPane());
            Field("_SelTestCase").SetValue(debugger, testCase);

            var stop = Record.Exception(() => typeof(frmRuleDebugger).GetMethod("tvFolders_AfterSelect", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(debugger, new object[] { tree, new TreeViewEventArgs(set) }));

            // The handler gets past the walk up the tree to the pane it closes.
            Assert.IsType<AxHost.InvalidActiveXStateException>(stop?.InnerException);
            Assert.Null(Field("_SelTestCase").GetValue(debugger));
        }

        private static FieldInfo Field(string name) => typeof(frmRuleDebugger).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
    }
}
