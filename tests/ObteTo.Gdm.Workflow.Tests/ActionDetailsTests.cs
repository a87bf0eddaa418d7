using System;
using System.Reflection;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Workflow.API;
using Xunit;

namespace ObteTo.Gdm.Workflow.Tests
{
    public class ActionDetailsTests
    {
        // The deployments screen's details pane: a focused parameter is shown through the action
        // report handler and its ActionDetailsXsl page.
        [Fact]
        public void ActionDetailsPageShowsTheParameter()
        {
            var handlerType = typeof(frmDeployments).GetNestedType("ActionReportHandler", BindingFlags.NonPublic);
            var data = Activator.CreateInstance(handlerType.GetNestedType("ReportData", BindingFlags.NonPublic), null, new Variable("days", 5));
            var task = new ReportTask(data, (ReportHandler)Activator.CreateInstance(handlerType));

            Assert.True(task.Transform());
            Assert.Contains("days", task.Result.ToString());
        }
    }
}
