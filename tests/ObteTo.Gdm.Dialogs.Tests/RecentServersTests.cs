/*
 * Fills the shared recent-server list with six names, then adds a name again in another case, and
 * checks its order and length. It clears the list at the end, then restores the user's earlier
 * list in a finally block.
 */
using System.Linq;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // The servers connected to last are listed most recent first, each once (case ignored), five
    // at most; clearing empties the list.
    public class RecentServersTests
    {
        [Fact]
        public void RecentListKeepsTheLastFiveMostRecentFirst()
        {
            // The real list is saved first, because the test changes it.
            var kept = DialogsManager.GetRecentServerNames().ToArray();
            try
            {
                DialogsManager.ClearRecentList();
                foreach (var name in new[] { "One", "Two", "Three", "Four", "Five", "Six" })
                    DialogsManager.UpdateRecentList(name);
                // Six names in: the oldest, One, drops out, and the newest comes first.
                Assert.Equal(new[] { "Six", "Five", "Four", "Three", "Two" }, DialogsManager.GetRecentServerNames());

                // "three" replaces "Three" (case is ignored), moves to the front, and takes the
                // casing just given.
                DialogsManager.UpdateRecentList("three");
                Assert.Equal(new[] { "three", "Six", "Five", "Four", "Two" }, DialogsManager.GetRecentServerNames());

                DialogsManager.ClearRecentList();
                Assert.Empty(DialogsManager.GetRecentServerNames());
            }
            finally
            {
                // The saved names are added back oldest first, so each one moves to the front and
                // the original order returns.
                DialogsManager.ClearRecentList();
                foreach (var name in kept.Reverse())
                    DialogsManager.UpdateRecentList(name);
            }
        }
    }
}
