/*
 * Tests how StepFactory draws a stored Process as a MindFusion diagram of TableNodes, each tagged
 * with its step object, and how those steps save back, validate and get their names. Diagrams come
 * either from BuildDiagram over a process or from InitializeNewDiagram, which gives an unlinked
 * Start and End. Links between nodes stand for transitions, and nodes are found by caption. Steps
 * save themselves into a fresh Process from their own node, and Validate checks a node's links,
 * reporting into an ErrorListContext. Each factory is given null as its first argument.
 */
using System.Collections.Generic;
using System.Linq;
using MindFusion.Diagramming;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Workflow.JbpmXml;
using ObteTo.Gdm.Workflow.Steps;
using Xunit;

public class StepFactoryTests
{
    /// <summary>
    /// A transition with the given name that leads to the step named to.
    /// </summary>
    static TransitionType To(string name, string to) => new TransitionType { Name = name, To = to };

    /// <summary>
    /// Gives the node with that caption, or null when there is none.
    /// </summary>
    static TableNode Table(Diagram diagram, string caption) =>
        diagram.Items.OfType<TableNode>().FirstOrDefault(t => t.Caption == caption);

    [Fact]
    public void A_stored_workflow_is_drawn_with_its_steps_and_the_links_of_their_transitions()
    {
        var process = new Process { Start = new Start { Name = "Start" } };
        process.Start.Transitions = new List<TransitionType> { To("start", "Split") };
        process.Forks.Add(new Fork { Name = "Split", Transitions = new List<TransitionType> { To("left", "Merge"), To("right", "Merge") } });
        // The process declares no end step; only the join's "end" target gives rise to the End
        // node checked below.
        process.Joins.Add(new Join { Name = "Merge", Transitions = new List<TransitionType> { To("done", "end") } });

        var diagram = new Diagram();
        new StepFactory(null, diagram).BuildDiagram(process);

        var start = Table(diagram, "Start");
        var split = Table(diagram, "Split");
        var merge = Table(diagram, "Merge");
        var end = Table(diagram, "End");
        Assert.NotNull(start);
        Assert.IsType<ForkStep>(split.Tag);
        Assert.IsType<JoinStep>(merge.Tag);
        Assert.IsType<EndStep>(end.Tag);

        // The start links to the fork, both fork branches to the join, and "end" in any case to the End node.
        Assert.Single(start.OutgoingLinks, l => l.Destination == split);
        // Two separate links, one for each branch, share the same destination.
        Assert.Equal(2, split.OutgoingLinks.Count(l => l.Destination == merge));
        Assert.Single(merge.OutgoingLinks, l => l.Destination == end);
    }

    [Fact]
    public void A_drawn_workflow_saves_back_each_step_with_its_linked_transitions()
    {
        var process = new Process { Start = new Start { Name = "Start" } };
        process.Start.Transitions = new List<TransitionType> { To("start", "Split") };
        // Both branches lead to "End", which is never declared, yet an End step comes back.
        process.Forks.Add(new Fork { Name = "Split", Transitions = new List<TransitionType> { To("left", "End"), To("right", "End") } });
        var diagram = new Diagram();
        new StepFactory(null, diagram).BuildDiagram(process);

        var saved = new Process();
        // Each node's step writes itself, with the transitions its links give, into the same saved
        // process.
        foreach (var table in diagram.Items.OfType<TableNode>())
            ((AbstractStep)table.Tag).Serialize(saved, table);

        Assert.Equal("Split", Assert.Single(saved.Start.Transitions).To);
        var fork = Assert.Single(saved.Forks);
        // Sorted, because the order in which the branches are saved is not checked.
        Assert.Equal(new[] { "left:End", "right:End" }, fork.Transitions.Select(t => t.Name + ":" + t.To).OrderBy(t => t));
        Assert.Equal("End", Assert.Single(saved.Ends).Name);
    }

    [Fact]
    public void A_new_step_always_gets_the_next_free_numbered_name()
    {
        var diagram = new Diagram();
        var factory = new StepFactory(null, diagram);
        factory.InitializeNewDiagram();
        Assert.NotNull(Table(diagram, "Start"));
        Assert.NotNull(Table(diagram, "End"));

        // The given name "Fork" is a base: with no fork on the diagram yet the step becomes
        // "Fork1".
        var first = factory.CreateStep(new Fork { Name = "Fork" });
        Assert.Equal("Fork1", first.Name);
        // With Fork1 now on the diagram, the next free number is 2.
        diagram.Items.Add(first.GetDiagramItem());

        Assert.Equal("Fork2", factory.CreateStep(new Fork { Name = "Fork" }).Name);
        // A null fork gives no step.
        Assert.Null(factory.CreateStep((Fork)null));
    }

    [Fact]
    public void A_step_whose_transition_leads_nowhere_does_not_validate()
    {
        var diagram = new Diagram();
        var factory = new StepFactory(null, diagram);
        factory.InitializeNewDiagram();
        var start = Table(diagram, "Start");
        var step = (AbstractStep)start.Tag;

        // In a fresh diagram Start has no link, so its transition leads nowhere.
        Assert.False(step.Validate(start, new ErrorListContext()));

        // Linking Start's anchor 0 to End's anchor 0 gives the transition a destination.
        diagram.Items.Add(diagram.Factory.CreateDiagramLink(start, 0, Table(diagram, "End"), 0));
        Assert.True(step.Validate(start, new ErrorListContext()));
    }

    /// <summary>
    /// Builds Start, optionally a fork "Split" with both branches into the join "Merge", then
    /// Merge's one transition to joinTarget; "Merge" makes that link point back at the join itself.
    /// </summary>
    static Diagram Draw(bool withFork, string joinTarget)
    {
        var process = new Process { Start = new Start { Name = "Start" } };
        if (withFork)
        {
            process.Start.Transitions = new List<TransitionType> { To("start", "Split") };
            process.Forks.Add(new Fork { Name = "Split", Transitions = new List<TransitionType> { To("left", "Merge"), To("right", "Merge") } });
        }
        else
            process.Start.Transitions = new List<TransitionType> { To("start", "Merge") };
        process.Joins.Add(new Join { Name = "Merge", Transitions = new List<TransitionType> { To("done", joinTarget) } });
        var diagram = new Diagram();
        new StepFactory(null, diagram).BuildDiagram(process);
        return diagram;
    }

    /// <summary>
    /// Validates the Merge node alone.
    /// </summary>
    static bool ValidJoin(Diagram diagram)
    {
        var merge = Table(diagram, "Merge");
        return ((AbstractStep)merge.Tag).Validate(merge, new ErrorListContext());
    }

    [Fact]
    public void A_join_validates_only_below_a_fork_and_without_a_link_back_to_itself()
    {
        // Fork above and link to End: valid. No fork: invalid. Link back to Merge: invalid.
        Assert.True(ValidJoin(Draw(true, "End")));
        Assert.False(ValidJoin(Draw(false, "End")));
        Assert.False(ValidJoin(Draw(true, "Merge")));
    }

    [Fact]
    public void An_action_step_needs_a_value_for_each_required_setting_and_input_and_saves_settings_first()
    {
        var diagram = new Diagram();
        new StepFactory(null, diagram).InitializeNewDiagram();
        // Named Load, running definition loadPrices in deployment pricing; setting "source" has
        // the value "ftp", while input "day" is a date with no value.
        var step = new ActionStep("Load", "loadPrices", "pricing")
        {
            Settings = new ObteTo.Gdm.Workflow.API.Variables { new ObteTo.Gdm.Workflow.API.Variable("source", "ftp") },
            Inputs = new ObteTo.Gdm.Workflow.API.Variables { new ObteTo.Gdm.Workflow.API.Variable { Name = "day", Kind = ObteTo.Gdm.Workflow.API.ValueKind.Date } }
        };
        var load = (TableNode)step.GetDiagramItem();
        diagram.Items.Add(load);
        diagram.Items.Add(diagram.Factory.CreateDiagramLink(Table(diagram, "Start"), 0, load, 0));
        diagram.Items.Add(diagram.Factory.CreateDiagramLink(load, 0, Table(diagram, "End"), 0));

        // "day" is required and has no value.
        Assert.False(step.Validate(load, new ErrorListContext()));
        // Once "day" is optional, its missing value no longer fails validation.
        step.Inputs[0].IsOptional = true;
        Assert.True(step.Validate(load, new ErrorListContext()));

        var saved = new Process();
        step.Serialize(saved, load);
        var action = Assert.Single(saved.Actions);
        Assert.Equal("loadPrices", action.Definition);
        Assert.Equal("pricing", action.Deployment);
        // Settings and inputs are saved into the one Inputs list, settings first.
        Assert.Equal(new[] { "source", "day" }, action.Inputs.Select(v => v.Name));
        // The action's single transition comes from its link to End.
        Assert.Equal("End", Assert.Single(action.Transitions).To);
    }

    [Fact]
    public void An_action_step_given_no_settings_saves_its_inputs()
    {
        var diagram = new Diagram();
        new StepFactory(null, diagram).InitializeNewDiagram();
        // With no settings, saving must still write the inputs; the node is unlinked, so no
        // transition is checked.
        var step = new ActionStep("Load", "loadPrices", "pricing")
        {
            Settings = null,
            Inputs = new ObteTo.Gdm.Workflow.API.Variables { new ObteTo.Gdm.Workflow.API.Variable("day", "today") }
        };
        var load = (TableNode)step.GetDiagramItem();
        diagram.Items.Add(load);

        var saved = new Process();
        step.Serialize(saved, load);
        Assert.Equal(new[] { "day" }, Assert.Single(saved.Actions).Inputs.Select(v => v.Name));
    }

    [Fact]
    public void Syncing_a_workflow_again_keeps_one_copy_of_each_output()
    {
        // The process has one output, "total", with a string value.
        var process = new Process();
        process.Outputs.Add(new SettingVariablesType { Name = "total", StringValue = new StringValue("0") });
        var workflow = new WorkflowStep();
        var factory = new StepFactory(null, new Diagram());

        // Syncing the same process into the same step twice must not add the output a second time.
        factory.SyncDiagram(process, workflow);
        factory.SyncDiagram(process, workflow);

        Assert.Equal("total", Assert.Single(workflow.Outputs).Name);
    }
}
