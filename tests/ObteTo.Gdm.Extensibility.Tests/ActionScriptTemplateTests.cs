using ObteTo.Gdm;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    // A new action script starts from its chart's template: the editor's test run builds it and
    // finds the one Action the chart will create.
    public class ActionScriptTemplateTests
    {
        [Fact]
        public void TheSeriesChartsCSharpTemplateBuildsAsItsActionScript()
        {
            // Scripts are built against the product's assemblies in its bin folder: the IDE's
            // folder when it runs, these tests' folder here.
            typeof(GdmGlobals).GetField("_BinFolder", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, System.AppDomain.CurrentDomain.BaseDirectory);
            var script = new SeriesDataChart.ActionScript();
            var code = script.GetTemplate(ScriptLanguage.CSharp);

            var results = script.TestRun(ScriptLanguage.CSharp, code);

            Assert.False(results.Errors.HasErrors, string.Join("\n", System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<System.CodeDom.Compiler.CompilerError>(results.Errors), e => e.ErrorNumber + " " + e.ErrorText)));
        }

        [Fact]
        public void AVectorScriptThatAlsoExportsAnInterfaceBuildsAsItsActionScript()
        {
            typeof(GdmGlobals).GetField("_BinFolder", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, System.AppDomain.CurrentDomain.BaseDirectory);
            var script = new VectorDataChart.ActionScript();
            // An interface has no base type; the search for the one Action must pass it by.
            var code = script.GetTemplate(ScriptLanguage.CSharp) + "\npublic interface IStep { }\n";

            var results = script.TestRun(ScriptLanguage.CSharp, code);

            Assert.False(results.Errors.HasErrors, string.Join("\n", System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<System.CodeDom.Compiler.CompilerError>(results.Errors), e => e.ErrorNumber + " " + e.ErrorText)));
        }
    }
}
