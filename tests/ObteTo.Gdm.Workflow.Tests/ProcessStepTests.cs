/*
 * Tests of ProcessStep's status history and progress display. Each assignment to Status is added
 * to StatusFlags, so earlier statuses stay recorded, while StatusPaint follows only the latest
 * one. Whether progress shows depends on both Status and Percent.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Workflow;
using Xunit;

public class ProcessStepTests
{
    [Fact]
    public void A_monitored_step_keeps_every_status_it_had_and_paints_the_current_one()
    {
        // The step starts Running and then moves through Warning to Success. HasWarnings still
        // holds after success because the Warning flag is never cleared.
        var step = new ProcessStep(7, "gdm://wf/load", ProcessStatus.Running, ProcessStepType.Step);
        step.Status = ProcessStatus.Warning;
        step.Status = ProcessStatus.Success;

        Assert.True(step.HasWarnings);
        Assert.False(step.HasFailed);
        Assert.True(step.HasSucceeded);
        Assert.Same(ProcessPaint.Success, step.StatusPaint);
        Assert.Equal(ProcessStatusFlags.Running | ProcessStatusFlags.Warning | ProcessStatusFlags.Success, step.StatusFlags);
    }

    [Fact]
    public void Progress_shows_only_for_a_started_step_with_some_percent_and_is_clamped()
    {
        // A Percent of 40 is not enough on a Waiting step. Once the step is Running, a Percent of
        // 150 is shown capped as 100%.
        var step = new ProcessStep(ProcessStatus.Waiting, ProcessStepType.Step) { Percent = 40 };
        Assert.False(step.ShowProgress);
        Assert.Same(ProcessPaint.Waiting, step.StatusPaint);

        step.Status = ProcessStatus.Running;
        step.Percent = 150;
        Assert.True(step.ShowProgress);
        Assert.Equal("100%", step.PercentText);
    }
}
