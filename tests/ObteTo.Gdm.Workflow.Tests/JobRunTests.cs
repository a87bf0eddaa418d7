/*
 * Calls ExecuteJobs with job ids against the test Server and checks that the request names the
 * operation and each id. The result is true when the answer holds a JobExecution and false when
 * its return is empty.
 */
using ObteTo.Gdm.Workflow.Tests;
using Xunit;

// "Run now" on the selected jobs: the manager asks the server to execute them.
public class JobRunTests
{
    [Fact]
    public void Running_jobs_asks_the_server_for_them_and_succeeds_when_an_execution_starts()
    {
        using (var server = new Server())
        {
            var manager = server.NewManager();
            var call = server.Answer("<executeJobsResponse xmlns=\"http://www.vendor.example\"><return>" +
                "<JobExecution xmlns:w=\"java:com.lorvidex.workflow\"><w:Id>11</w:Id></JobExecution></return></executeJobsResponse>");

            Assert.True(manager.ExecuteJobs(new[] { 3, 5 }));
            Assert.True(call.Wait(10000));
            Assert.Contains("executeJobs", call.Result);
            // Each id appears as element text, hence the searches for ">3<" and ">5<".
            Assert.Contains(">3<", call.Result);
            Assert.Contains(">5<", call.Result);
        }
    }

    [Fact]
    public void Running_jobs_fails_when_the_server_starts_nothing()
    {
        using (var server = new Server())
        {
            var manager = server.NewManager();
            // The answer's task is not waited on here; only the false result is checked.
            server.Answer("<executeJobsResponse xmlns=\"http://www.vendor.example\"><return/></executeJobsResponse>");
            Assert.False(manager.ExecuteJobs(new[] { 3 }));
        }
    }
}
