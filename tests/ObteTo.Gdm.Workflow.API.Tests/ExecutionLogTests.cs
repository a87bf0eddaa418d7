/*
 * Parses a fixed GDMX execution log with BaseGlobals.ConvertFromXml and checks the run and its
 * steps in order. For each step it checks the type, the transition and the log entry. It also
 * checks that each argument becomes a typed Variable holding its value as the default.
 */
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.JbpmXml.Gdmx;
using Xunit;

namespace ObteTo.Gdm.Workflow.API.Tests
{
    /// <summary>
    /// Reading a job execution log (GDMX) as the executions window does: the run, its steps and
    /// its arguments as workflow variables.
    /// </summary>
    public class ExecutionLogTests
    {
        /// <summary>
        /// One execution with a start time but no end time, two typed arguments and two steps, the
        /// first of which holds a log entry.
        /// </summary>
        const string Log =
            "<g:GdmxGD25 xmlns:g=\"http://www.lorvidex.com/GDMX\">" +
            "<jobExecution name=\"Nightly\" category=\"Ops\">" +
            "<execution workflow=\"Daily\" start=\"2024-01-02T03:04:05\">" +
            "<arguments><in name=\"Days\"><int value=\"5\" /></in><in name=\"Curve\"><string value=\"EUR\" /></in></arguments>" +
            "<step name=\"load\" type=\"action\" transition=\"ok\"><log level=\"info\" msg=\"loaded 12 rows\" /></step>" +
            "<step name=\"done\" type=\"end\" />" +
            "</execution></jobExecution></g:GdmxGD25>";

        [Fact]
        public void Execution_log_gives_the_run_its_steps_and_arguments()
        {
            var gdmx = BaseGlobals.ConvertFromXml<GdmxGD25>(Log);
            var run = gdmx.jobExecution.Single();
            Assert.Equal("Nightly", run.name);

            var exec = run.execution;
            Assert.Equal("Daily", exec.workflow);
            Assert.True(exec.startSpecified);
            // The missing end attribute shows up as endSpecified being false.
            Assert.False(exec.endSpecified);
            Assert.Equal(new[] { "load", "done" }, exec.step.Select(s => s.name).ToArray());
            Assert.Equal(ExecutionTypeStepType.end, exec.step[1].type);
            Assert.Equal("ok", exec.step[0].transition);
            // A step's log children land in its Items as ExecutionTypeStepLog objects.
            Assert.Equal("loaded 12 rows", Assert.IsType<ExecutionTypeStepLog>(exec.step[0].Items.Single()).msg);

            // Variable takes the argument's name, a kind from its value element, and the value as
            // its DefaultValue.
            var days = new Variable(exec.arguments.@in[0]);
            Assert.Equal("Days", days.Name);
            Assert.Equal(ValueKind.Int, days.Kind);
            Assert.Equal(5, days.DefaultValue.IntegerValue);
            var curve = new Variable(exec.arguments.@in[1]);
            Assert.Equal(ValueKind.String, curve.Kind);
            Assert.Equal("EUR", curve.DefaultValue.StringValue);
        }
    }
}
