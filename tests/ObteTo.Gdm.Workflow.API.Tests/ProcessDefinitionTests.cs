/*
 * Parses a small workflow definition with Process.Deserialize and runs one set of checks,
 * AssertDaily, three times. It runs them on the parsed process, on the process read back from its
 * own ToXml output, and on the source after a Clone of it has been changed. Serializing and
 * copying are thus held to the same expectations.
 */
using System.Linq;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.JbpmXml;
using Xunit;

namespace ObteTo.Gdm.Workflow.API.Tests
{
    /// <summary>
    /// Reading and writing a workflow process definition (the "workflow" XML the designer saves).
    /// </summary>
    public class ProcessDefinitionTests
    {
        /// <summary>
        /// Start leads to the action load, which carries string, int and long values. Load leads to
        /// a fork that splits to two ends of different types.
        /// </summary>
        const string Definition =
            "<workflow name=\"Daily\" description=\"Loads curves\" category=\"Ops\">" +
            "<start name=\"start\"><transition name=\"go\" to=\"load\" /></start>" +
            "<action name=\"load\" definition=\"LoadCurve\" deployment=\"Std\">" +
            "<in name=\"Curve\"><string value=\"EUR\" /></in>" +
            "<in name=\"Days\"><int value=\"5\" /></in>" +
            "<out name=\"Rows\"><long value=\"12\" /></out>" +
            "<transition to=\"split\" />" +
            "</action>" +
            "<fork name=\"split\"><transition name=\"a\" to=\"done\" /><transition name=\"b\" to=\"failed\" /></fork>" +
            "<end name=\"done\" type=\"success\" />" +
            "<end name=\"failed\" type=\"failure\" />" +
            "</workflow>";

        static void AssertDaily(Process p)
        {
            Assert.Equal("Daily", p.Name);
            Assert.Equal("Ops", p.Category);
            Assert.Equal("load", p.Start.Transitions.Single().To);

            // The name is looked up as "LOAD" while the step is "load", so Find matches names
            // ignoring case.
            var load = p.Actions.Find("LOAD");
            Assert.NotNull(load);
            Assert.Equal("LoadCurve", load.Definition);
            Assert.Equal("Std", load.Deployment);
            Assert.Equal("split", load.Transitions.Single().To);

            var curve = load.Inputs.Find("Curve");
            // Type gives the value's element name, while Kind gives the kind as a ValueKind.
            Assert.Equal("string", curve.Type);
            Assert.Equal("EUR", curve.StringValue.Value);
            var days = load.Inputs.Find("Days");
            Assert.Equal(ValueKind.Int, days.Kind);
            Assert.Equal(5, days.IntegerValue.Value);
            Assert.Equal(12L, load.Outputs.Find("Rows").LongValue.Value);

            // Fork transitions and ends keep their order from the document.
            Assert.Equal(new[] { "done", "failed" }, p.Forks.Single().Transitions.Select(t => t.To).ToArray());
            Assert.Equal(new[] { EndType.Success, EndType.Failure }, p.Ends.Select(e => e.Type).ToArray());
        }

        [Fact]
        public void Definition_reads_and_writes_back_the_same_workflow()
        {
            var process = Process.Deserialize(Definition);
            AssertDaily(process);

            // Written out and read back, the definition holds the same steps.
            AssertDaily(Process.Deserialize(process.ToXml()));

            // A copy owns its lists: changing it leaves the source as it was.
            var copy = process.Clone();
            // Emptying the copy's inputs and removing its second end must leave every list of the
            // source whole.
            copy.Actions[0].Inputs.Clear();
            copy.Ends.RemoveAt(1);
            AssertDaily(process);
        }
    }
}
