using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.QualityManager.Tests
{
    // With the settings' default (no form for Approve), approving suspects marks them approved,
    // records one approval per suspect with the fixed note, and saves them in one server call.
    public class SuspectActionTests
    {
        [Fact]
        public void ApproveWithoutTheFormMarksRecordsAndSavesTheSuspects()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                var suspects = new DataSuspects();
                suspects.Add(new DataSuspect { Id = 1, Uri = "gdm://model/Brent", Status = SuspectStatus.New });
                suspects.Add(new DataSuspect { Id = 2, Uri = "gdm://model/WTI", Status = SuspectStatus.New });

                var call = server.FirstAnswer(Server.Response("updateDataSuspects", ""));
                manager.ShowSuspectAction(suspects, SuspectActionStatus.Approve);

                Assert.Contains("updateDataSuspects", call.Result);
                Assert.All(suspects.Cast<DataSuspect>(), s => Assert.Equal(SuspectStatus.Approved, s.Status));
                Assert.All(suspects.Cast<DataSuspect>(), s => Assert.Equal("Approved", s.Actions.Cast<SuspectAction>().Single().Notes));
            }
        }

        // Chasing the supplier without the form records the chase, not an approval.
        [Fact]
        public void ChaseWithoutTheFormRecordsTheChase()
        {
            using (var server = new Server())
            {
                var suspect = new DataSuspect { Id = 1, Uri = "gdm://model/Brent", Status = SuspectStatus.New };
                var suspects = new DataSuspects();
                suspects.Add(suspect);

                var call = server.FirstAnswer(Server.Response("updateDataSuspects", ""));
                server.NewManager().ShowSuspectAction(suspects, SuspectActionStatus.ChaseVendor);

                Assert.Contains("updateDataSuspects", call.Result);
                Assert.Equal(SuspectStatus.Vendor, suspect.Status);
                Assert.Equal(SuspectActionStatus.ChaseVendor, suspect.Actions.Cast<SuspectAction>().Single().Action);
            }
        }
    }
}
