/*
 * Invokes WorkflowManager's private CreateJob through reflection against the test Server. It
 * checks the updateJob request, the Id the job gets back, the entry in Jobs and the single Created
 * event.
 */
using System.Collections.Generic;
using System.Reflection;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Workflow;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.Tests;
using Xunit;

// Saving a new job from the job screen: the manager sends it to the workflow service, lists what
// the server returns and tells its listeners.
public class JobSaveTests
{
    /// <summary>
    /// Invoke writes the ref parameter back into args, so job is reassigned from args[0] to pick up
    /// what CreateJob set.
    /// </summary>
    static bool CreateJob(WorkflowManager manager, ref Job job, bool start)
    {
        var args = new object[] { job, start };
        var ok = (bool)typeof(WorkflowManager).GetMethod("CreateJob", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, args);
        job = (Job)args[0];
        return ok;
    }

    [Fact]
    public void A_new_job_is_saved_listed_and_announced()
    {
        using (var server = new Server())
        {
            var manager = server.NewManager();
            // Jobs starts as an empty list, so after the save Find(21) can only find the entry
            // CreateJob added.
            manager.Jobs = new JobInfos();
            var events = new List<ExecutionMethod>();
            manager.OnJob += (s, e) => events.Add(e.Method);
            var call = server.Answer("<updateJobResponse xmlns=\"http://www.lorvidex.com\"><return xmlns:w=\"java:com.lorvidex.workflow\">" +
                "<w:Id>21</w:Id><w:Name>Nightly</w:Name></return></updateJobResponse>");

            var job = new Job { Name = "Nightly" };
            Assert.True(CreateJob(manager, ref job, true));

            Assert.True(call.Wait(10000));
            Assert.Contains("updateJob", call.Result);
            Assert.Contains(">Nightly<", call.Result);
            Assert.Equal(21, job.Id);
            Assert.Equal("Nightly", manager.Jobs.Find(21).Name);
            Assert.Equal(ExecutionMethod.Created, Assert.Single(events));
        }
    }
}
