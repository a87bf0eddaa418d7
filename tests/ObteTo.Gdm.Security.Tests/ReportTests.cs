using System.Text.RegularExpressions;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Security.Tests
{
    public class ReportTests
    {
        // The users list's HTML report, through the handler the security manager registers: a row per user under the header row.
        [Fact]
        public void UsersHtmlReportHoldsARowPerUser()
        {
            new SecurityManager(new GdmBaseActions(new ServerUri("127.0.0.1", 9) { Context = "gdm", Username = "alice", Password = "secret" }));
            var task = new ReportTask(new Users(new[] { new User("alice", "Alice", "Smith"), new User("bob", "Bob", "Jones") }), ReportFormat.Html);
            Assert.True(task.Transform());
            Assert.Equal(3, Regex.Matches(task.Result.ToString(), "<tr>").Count);
        }
    }
}
