/*
 * Checks that the check state, the action state and the lock flag live side by side in one double,
 * so setting one leaves the others as they were. It also checks that the status text names only
 * the parts that are set.
 */
using Xunit;

namespace ObteTo.DataLibrary.Tests
{
    // Data quality statuses: check, action, multi-source, delivery and lock packed in one number.
    public class StatusTests
    {
        [Fact]
        public void FieldsAreSetWithoutTouchingEachOther()
        {
            double status = 0;
            status = DataStatuses.SetCheckState(status, DataCheckState.Failed);
            status = DataStatuses.SetActionState(status, DataActionState.Approved);
            // Each setter returns a new number, and because a double is a value type, the result
            // must be assigned back or the change is lost.
            status = DataStatuses.SetLockedState(status, true);

            Assert.Equal(DataCheckState.Failed, DataStatuses.GetCheckState(status));
            Assert.Equal(DataActionState.Approved, DataStatuses.GetActionState(status));
            Assert.True(DataStatuses.GetLockedState(status));

            // Moving the check state from Failed to Valid keeps Approved and the lock.
            status = DataStatuses.SetCheckState(status, DataCheckState.Valid);
            Assert.Equal(DataCheckState.Valid, DataStatuses.GetCheckState(status));
            Assert.Equal(DataActionState.Approved, DataStatuses.GetActionState(status));
            Assert.True(DataStatuses.GetLockedState(status));
        }

        [Fact]
        public void StatusTextListsOnlyWhatIsSet()
        {
            double status = DataStatuses.SetLockedState(DataStatuses.SetCheckState(0, DataCheckState.Failed), true);
            Assert.Equal("Quality: Failed and Locked: True", DataStatuses.GetStatusText(status));
            // Zero still names the quality, as Unchecked, while the unset action state is left
            // out.
            Assert.Equal("Quality: Unchecked", DataStatuses.GetStatusText(0));
        }
    }
}
