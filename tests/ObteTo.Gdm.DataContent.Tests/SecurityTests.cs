using System.Windows.Forms;
using ObteTo.Gdm.API;
using Xunit;

namespace ObteTo.Gdm.DataContent.Tests
{
    // The data file wizard asks the manager about an existing item before it is changed: a user
    // who may update it gets no message (None), so the wizard goes on.
    public class SecurityTests
    {
        private sealed class AdminActions : GdmActions
        {
            private readonly PolicyControl _Policies = PolicyControl.Create(new Policies(), new[] { PolicyControl.SEC_ADMIN_GROUP });
            public AdminActions() : base(new ServerUri("127.0.0.1", 9) { Context = "gdm", Username = "alice", Password = "secret" }) { }
            public override PolicyControl PolicyControl => _Policies;
        }

        [Fact]
        public void AnItemTheUserMayUpdateGivesNoMessage()
        {
            var manager = new DataContentManager(new AdminActions());
            var subscription = new DataSubscription { Id = 4, Code = "DAILY", Name = "Daily" };
            Assert.Equal(DialogResult.None, manager.ShowSecurityMessage(subscription));
        }
    }
}
