/*
 * Builds policy controls, either from policy lists or from a user and workgroups, and checks the
 * permissions they grant. A narrower uri pattern overrides a broader one. A uri scheme with no
 * policy gets nothing. Membership of the admin group grants everything.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Base.API.Tests
{
    public class PolicyControlTests
    {
        private static Policies Policies(params Policy[] items)
        {
            var policies = new Policies();
            foreach (var policy in items) policies.Add(policy);
            return policies;
        }

        [Fact]
        public void TheMostSpecificPolicyDecidesAndUnknownKindsAreDenied()
        {
            // The second pattern is narrower than the first and adds Write.
            var control = PolicyControl.Create(Policies(
                new Policy("model://*", Permission.Read),
                new Policy("model://POWER/*", Permission.Read | Permission.Write)), new[] { "Traders" });
            Assert.False(control.IsAdministrator);
            Assert.True(control.HasPermission("model://POWER/SPOT", Permission.Write));
            Assert.False(control.HasPermission("model://GAS/SPOT", Permission.Write));
            Assert.True(control.HasPermission("model://GAS/SPOT", Permission.Read));
            // No policy covers curve uris, so even Read is refused.
            Assert.False(control.HasPermission("curve://GAS/SPOT", Permission.Read));
            Assert.Equal(Permission.Read, control.GetPermission("model://GAS/SPOT"));
        }

        [Fact]
        public void AnAdministratorMayDoAnything()
        {
            // There are no policies at all, only the admin group.
            var control = PolicyControl.Create(Policies(), new[] { PolicyControl.SEC_ADMIN_GROUP });
            Assert.True(control.IsAdministrator);
            Assert.True(control.HasFullControl("curve://GAS/SPOT"));
        }

        [Fact]
        public void OnlyTheUsersOwnWorkgroupsAreItsRoles()
        {
            var user = new User("jsmith", "John", "Smith");
            var members = new Users();
            members.Add(user);
            var workgroups = new Workgroups();
            // The admin workgroup has no members, so listing it does not make the user an
            // administrator.
            workgroups.Add(new Workgroup(PolicyControl.SEC_ADMIN_GROUP, new Users(), "admins"));
            workgroups.Add(new Workgroup("Traders", members, "traders"));
            var control = PolicyControl.Create(user, workgroups);
            Assert.False(control.IsAdministrator);
            Assert.False(control.HasFullControl("curve://GAS/SPOT"));
        }
    }
}
