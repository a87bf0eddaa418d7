/*
 * Builds workflow processes in code and passes their XML to WorkflowManager.GetDashboardSteps. It
 * checks the names of the steps that come back: the monitored actions reachable from the start,
 * each listed once, with transitions followed through the unmonitored ones.
 */
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Workflow;
using ObteTo.Gdm.Workflow.JbpmXml;
using Xunit;

public class DashboardStepsTests
{
    /// <summary>
    /// Builds an action with the given transitions; a null monitored value adds no isMonitored
    /// input at all.
    /// </summary>
    static ObteTo.Gdm.Workflow.JbpmXml.Action Step(string name, bool? monitored, params string[] next)
    {
        var action = new ObteTo.Gdm.Workflow.JbpmXml.Action { Name = name, Description = name + " step" };
        if (monitored.HasValue)
            action.Inputs.Add(new SettingVariablesType { Name = "isMonitored", BooleanValue = new BoolValue(monitored) });
        action.Transitions = next.Select(to => new TransitionType { Name = "to " + to, To = to }).ToList();
        return action;
    }

    [Fact]
    public void The_dashboard_lists_the_monitored_steps_reached_from_the_start()
    {
        // Start leads to Load, then Check, then Publish or back to Load. Orphan has no incoming
        // transition, and Plain has neither transitions nor a flag.
        var process = new Process { Start = new Start { Name = "Start" } };
        process.Start.Transitions = new List<TransitionType> { new TransitionType { Name = "start", To = "Load" } };
        process.Actions.Add(Step("Load", true, "Check"));
        process.Actions.Add(Step("Check", false, "Publish", "Load"));
        process.Actions.Add(Step("Publish", true, "end"));
        process.Actions.Add(Step("Orphan", true));
        process.Actions.Add(Step("Plain", null));

        var manager = new WorkflowManager(new GdmActions());
        // The process goes in as the Text of a Workflow.
        var steps = manager.GetDashboardSteps(new ObteTo.Gdm.Workflow.API.Workflow { Text = process.ToXml() });

        // Unmonitored steps are passed through, steps no transition reaches are left out, and
        // the loop back to Load does not list it twice.
        Assert.Equal(new[] { "Load", "Publish" }, steps.Cast<ObteTo.Gdm.Base.PropertyItem>().Select(p => p.Name));

        // Text that is not valid XML, and a null workflow, both give an empty result instead of an
        // exception.
        Assert.Empty(manager.GetDashboardSteps(new ObteTo.Gdm.Workflow.API.Workflow { Text = "<not a workflow" }));
        Assert.Empty(manager.GetDashboardSteps((ObteTo.Gdm.Workflow.API.Workflow)null));
    }

    [Fact]
    public void A_loop_through_unmonitored_steps_ends()
    {
        // Wait and Poll form a cycle of two unmonitored steps, one of them unflagged, and Publish
        // is reached only through Poll.
        var process = new Process { Start = new Start { Name = "Start" } };
        process.Start.Transitions = new List<TransitionType> { new TransitionType { Name = "start", To = "Wait" } };
        process.Actions.Add(Step("Wait", false, "Poll"));
        process.Actions.Add(Step("Poll", null, "Wait", "Publish"));
        process.Actions.Add(Step("Publish", true, "end"));

        var steps = new WorkflowManager(new GdmActions()).GetDashboardSteps(new ObteTo.Gdm.Workflow.API.Workflow { Text = process.ToXml() });

        Assert.Equal(new[] { "Publish" }, steps.Cast<ObteTo.Gdm.Base.PropertyItem>().Select(p => p.Name));
    }
}
