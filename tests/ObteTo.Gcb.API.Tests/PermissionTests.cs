/*
 * Checks a policy control built from three policies: full control on units, read on calendar
 * types, and read plus create on curves. It covers how the control answers for single and combined
 * meta types and for curve actions.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gcb.API.Tests
{
    public class PermissionTests
    {
        private class Control : PolicyControl
        {
            /// <summary>
            /// Passes a new User, the given policies and an empty string array to the base control.
            /// </summary>
            public Control(params Policy[] policies) : base(new User(), new Policies(policies), new string[0]) { }
        }

        private static PolicyControl User() => new Control(
            new Policy("unit://*", Permission.FullControl),
            new Policy("calendartype://*", Permission.Read),
            new Policy("curve://*", Permission.Read | Permission.Create));

        [Fact]
        public void HasFullControl_NeedsItForEveryMetaType()
        {
            var control = User();
            Assert.True(control.HasFullControl(MetaType.Units));
            Assert.False(control.HasFullControl(MetaType.CalendarTypes));
            // For combined types, full control is needed on each one, so the read-only calendar
            // types make it fail.
            Assert.False(control.HasFullControl(MetaType.Units | MetaType.CalendarTypes));
        }

        [Fact]
        public void HasPermission_SplitsCombinedMetaTypes()
        {
            var control = User();
            Assert.True(control.HasPermission(MetaType.Units | MetaType.CalendarTypes, Permission.Read));
            // Each type is checked on its own: both allow Read, but calendar types lack Write.
            Assert.False(control.HasPermission(MetaType.Units | MetaType.CalendarTypes, Permission.Write));
            // GetPermission gives None for a combined type rather than a merged value.
            Assert.Equal(Permission.None, control.GetPermission(MetaType.Units | MetaType.CalendarTypes));
        }

        [Fact]
        public void CurvePermissions_ComeFromTheCurvePolicy()
        {
            var control = User();
            Assert.True(control.CanCreateCurves());
            Assert.False(control.CanDeleteCurves());
            // There is no product policy, and the curve policy grants neither Delete nor product
            // creation.
            Assert.False(control.CanCreateProducts());
        }
    }
}
