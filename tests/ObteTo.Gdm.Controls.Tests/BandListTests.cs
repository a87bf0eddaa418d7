/*
 * Drives a BandList of three bands, a, b and c, with simulated clicks on its inner band panel. It
 * checks the selected keys in single-select, multi-simple and disabled-band cases. Shown puts the
 * list on a visible form so the panel has its real size before click positions are worked out.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;
using Xunit;

namespace ObteTo.Gdm.Controls.Tests
{
    public class BandListTests
    {
        // Clicks the middle of the band's column on the list's band panel, as the mouse does.
        private static void Click(BandList list, int band)
        {
            // The panel is found by its type name; Single fails the test unless exactly one such
            // control exists.
            var panel = list.Controls.Cast<Control>().Single(c => c.GetType().Name == "BandsPanel");
            // With three equal bands, band n's centre is at (2n + 1) / 6 of the width. For
            // example, on a 390-pixel panel band 2 gives 390 * 5 / 6 = 325.
            var x = panel.ClientSize.Width * (2 * band + 1) / 6;
            // OnMouseUp is not public, so it is called through reflection.
            var up = panel.GetType().GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic);
            up.Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, panel.ClientSize.Height / 2, 0) });
        }

        private static BandList Shown(SelectionMode mode)
        {
            var form = new Form { Width = 400, Height = 120 };
            var list = new BandList { Dock = DockStyle.Fill, SelectionMode = mode };
            form.Controls.Add(list);
            list.Add("a", "A");
            list.Add("b", "B");
            list.Add("c", "C");
            form.Show();
            // Lets the form lay out, so the panel's ClientSize is set before clicks read it.
            Application.DoEvents();
            return list;
        }

        [Fact]
        public void AClickInSingleModeSelectsOnlyThatBand()
        {
            var list = Shown(SelectionMode.One);
            list.SetSelectedByKey("a", true);

            // Band 2 is c; in One mode the click replaces the earlier selection of a.
            Click(list, 2);

            Assert.Equal(new[] { "c" }, list.SelectedItems.Select(b => b.Key));
        }
        [Fact]
        public void AClickInMultiSimpleModeTogglesOnlyThatBand()
        {
            var list = Shown(SelectionMode.MultiSimple);
            list.SetSelectedByKeys(new[] { "a", "b" }, true);

            Click(list, 1);
            // The click on b toggles it off and the click on c toggles it on, while a stays
            // selected.
            Click(list, 2);

            Assert.Equal(new[] { "a", "c" }, list.SelectedItems.Select(b => b.Key));
        }

        [Fact]
        public void ADisabledBandIsNotSelectedByAClick()
        {
            var list = Shown(SelectionMode.One);
            list.SetEnabledByKey("b", false);

            Click(list, 0);
            // The click on the disabled b leaves a as the only selection.
            Click(list, 1);

            Assert.Equal(new[] { "a" }, list.SelectedItems.Select(b => b.Key));
        }
    }
}
