/*
 * Checks the Ixbetia.WinACL list and spinner helpers on plain WinForms controls that are never
 * shown. The tests cover clamping a spinner value, reading spinner text, filling a combo with data
 * items and finding them by that data, building a list view item, and reading an entry by index.
 * Each test builds and disposes its own controls. The WinForms collection keeps these tests from
 * running in parallel with the other window tests.
 */
using System.Windows.Forms;
using Ixbetia.WinACL;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // The rule dialogs read and set their spinners and pick list items through these helpers.
    [Collection("WinForms")]
    public class ListControlTests
    {
        [Fact]
        public void SpinnerTextAndValue()
        {
            using (var spin = new NumericUpDown { Minimum = 1, Maximum = 10 })
            {
                Assert.NotNull(spin.GetEditControl());
                // 25 is above Maximum 10 and comes back as 10, so SetValue clamps into the range.
                // Setting NumericUpDown.Value directly would throw instead.
                spin.SetValue(25);
                Assert.Equal(10, spin.Value);
            }
            using (var domain = new DomainUpDown())
            {
                // A fresh DomainUpDown with no text reads back as an empty string, not null.
                Assert.Equal(string.Empty, domain.GetText());
                domain.Text = "abc";
                Assert.Equal("abc", domain.GetText());
            }
        }

        [Fact]
        public void ComboSelectionByData()
        {
            using (var combo = new ComboBox())
            {
                // Each number becomes an item with text "n" plus the number and the number as its
                // data, in order: 3, 5, 8 sit at indexes 0, 1, 2, so 8 is found at index 2.
                combo.Populate(new[] { 3, 5, 8 }, n => new ItemData("n" + n, n));
                combo.SelectByData(5);
                Assert.Equal(5, combo.GetSelData(0));
                Assert.Equal(2, combo.IndexOfData(8));
                // The item is built with tag 7 but not added to the list view, so its ListView
                // stays null.
                var item = new ListView().CreateItem(null, "x", "1402", 7);
                Assert.Equal(7, item.Tag);
                Assert.Null(item.ListView);
            }
        }

        [Fact]
        public void ComboGetItemReadsTheAskedEntry()
        {
            using (var combo = new ComboBox())
            {
                combo.Items.AddRange(new object[] { "a", "b", "c" });
                combo.SelectedIndex = 0;
                // The entry at index 2 is read even though index 0 is selected, so GetItem does
                // not follow the selection.
                Assert.Equal("c", ItemData.GetItem<string>(combo, 2));
            }
        }

        [Fact]
        public void ListGetItemReadsTheAskedEntry()
        {
            using (var list = new ListBox())
            {
                list.Items.AddRange(new object[] { "a", "b", "c" });
                list.SelectedIndex = 0;
                // Same as the combo case: the list box selection at 0 does not change the entry
                // read at index 2.
                Assert.Equal("c", ItemData.GetItem<string>(list, 2));
            }
        }

        [Fact]
        public void ItemCloneKeepsItsTag()
        {
            // Clone keeps the third constructor argument, which becomes the Tag.
            Assert.Equal("t", new ItemData("a", 1, "t").Clone().Tag);
        }
    }
}
