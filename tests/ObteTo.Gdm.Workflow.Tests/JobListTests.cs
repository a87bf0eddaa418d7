/*
 * Each test starts a local Server, builds a WorkflowManager on it, seeds the manager's Jobs list,
 * queues one SOAP answer and then calls the manager. The request text the answer task returns
 * shows what was sent, and the list shows what changed locally. Answer runs as a task, so it is
 * queued before the call and awaited with a ten-second limit after it. The first test instead
 * checks which manager owns the import and export handlers.
 */
using System.Collections.Generic;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.Tests;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Transforms;
using Xunit;

// Deleting and scheduling the jobs selected in the explorer: the workflow service is asked, then
// the manager's job list follows and its listeners hear of each job changed.
public class JobListTests
{
    /// <summary>
    /// A bare IDE app with no options, initialised with the given actions, so that a manager can be
    /// built from an app.
    /// </summary>
    private sealed class App : IdeAppExt
    {
        public App(ObteTo.Gdm.API.GdmActions api) : base(IdeAppOption.None) => Initialize(api);
    }

    // Disposing a manager made from an actions object leaves the workflow format and handlers
    // that the IDE's manager registered; disposing that manager removes them.
    [Fact]
    public void Dispose_removes_only_the_handlers_its_manager_registered()
    {
        using (var server = new Server())
        {
            var registered = new ObteTo.Gdm.Workflow.WorkflowManager(new App(new ObteTo.Gdm.API.GdmActions()));
            // Made and disposed at once; the checks below run after its Dispose.
            server.NewManager().Dispose();
            Assert.True(ImportExportHandler.HasHandler(typeof(Job)));
            Assert.True(ImportExportFormatHandler.HasHandler(TransformFormat.GDMXGD25));

            registered.Dispose();
            Assert.False(ImportExportHandler.HasHandler(typeof(Job)));
        }
    }

    [Fact]
    public void Deleted_jobs_leave_the_list_and_are_announced_unknown_ids_are_skipped()
    {
        using (var server = new Server())
        {
            var manager = server.NewManager();
            // Jobs 2 and 3 are listed, while 8 is not.
            manager.Jobs = new JobInfos { new JobInfo { Id = 2, Name = "Keep" }, new JobInfo { Id = 3, Name = "Drop" } };
            var deleted = new List<int>();
            // Only Deleted events are recorded, so the list shows that id 8, being unknown,
            // produced no event.
            manager.OnJob += (s, e) => { if (e.Method == ExecutionMethod.Deleted) deleted.Add(((JobInfo)e.Item).Id); };
            // Queued before the call, because the manager waits for the server's answer.
            var call = server.Answer("<deleteJobsResponse xmlns=\"http://www.vendor.example\"><return/></deleteJobsResponse>");

            // Deleting [3, 8] removes 3, keeps 2 and announces 3 alone.
            Assert.True(manager.DeleteJobs(new[] { 3, 8 }));
            Assert.True(call.Wait(10000));
            Assert.Contains("deleteJobs", call.Result);
            Assert.Null(manager.Jobs.Find(3));
            Assert.NotNull(manager.Jobs.Find(2));
            Assert.Equal(new[] { 3 }, deleted);
        }
    }

    [Fact]
    public void A_schedule_is_given_to_the_listed_jobs_and_sent_with_the_template()
    {
        using (var server = new Server())
        {
            var manager = server.NewManager();
            manager.Jobs = new JobInfos { new JobInfo { Id = 2, Name = "A" }, new JobInfo { Id = 3, Name = "B" } };
            // The template carries only a timer, and its cron text is looked for both in the
            // request and on the scheduled job.
            var template = new Job { Timer = new Timer { CronExpression = "0 0 6 * * ?" } };
            var call = server.Answer("<scheduleJobsResponse xmlns=\"http://www.vendor.example\"/>");

            Assert.True(manager.ScheduleJobs(new[] { 3 }, template));
            Assert.True(call.Wait(10000));
            Assert.Contains("scheduleJobs", call.Result);
            Assert.Contains("0 0 6 * * ?", call.Result);
            Assert.Equal("0 0 6 * * ?", manager.Jobs.Find(3).Timer.CronExpression);
            // Job 2 was not among the ids and was made without a timer, hence the
            // null-conditional.
            Assert.NotEqual("0 0 6 * * ?", manager.Jobs.Find(2).Timer?.CronExpression);
        }
    }
}
