/*
 * Opens the range picker and edits it through its text boxes and preset list. It checks the
 * RangeUri the manager holds after OK, for a vector range and for a named series range. A callback
 * that refuses the name leaves nothing selected.
 */
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // The range picker gives back the range as edited; a named range carries its name as the
    // PresetName parameter, and a callback that rejects the name keeps the picker open.
    public class RangePickerTests
    {
        [Fact]
        public void VectorRangeIsEdited()
        {
            var manager = new CommonDialogs();
            // A vector range from 1 to 10; the picker shows its bounds as text.
            using (var frm = new frmRangePkr(manager, new RangeUri(1, 10), RangePickerOption.None))
            {
                frm.Show();
                Assert.Equal("1", frm.txtStart.Text);
                frm.txtEnd.Text = "20";
                frm.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            // The kind comes back unchanged, and only the end is edited.
            Assert.Equal(RangeKind.Vector, manager.SelRangeUri.Kind);
            Assert.Equal("1", manager.SelRangeUri.Start);
            Assert.Equal("20", manager.SelRangeUri.End);
        }

        [Fact]
        public void DateRangeTakesAPresetAndAName()
        {
            var manager = new CommonDialogs();
            var offered = 0;
            // Called on OK with the RangeUri that would be stored, in WParam.
            manager.Callback = (sender, e) =>
            {
                offered++;
                // The first name is taken already.
                e.Cancel = ((RangeUri)e.WParam).GetParameter("PresetName") == "Taken";
            };
            using (var frm = new frmRangePkr(manager, new RangeUri(RangeKind.Series), RangePickerOption.DefineRange))
            {
                frm.Show();
                // Choosing the preset fills From and To with its range's bounds.
                frm.cmbPreset.SelectedIndex = frm.cmbPreset.FindStringExact("Last Year");
                Assert.Equal("T-1YM1D1h0m0s0", frm.txtFrom.Text);
                Assert.Equal("T-1YM12D31h23m59s59", frm.txtTo.Text);
                frm.txtName.Text = "Taken";
                // The callback refuses "Taken", so OK closes nothing and stores nothing.
                frm.AcceptButton.PerformClick();
                Assert.True(frm.Visible);
                Assert.Null(manager.SelRangeUri);
            }
            // One OK press, so the callback ran once.
            Assert.Equal(1, offered);
        }

        [Fact]
        public void NamedRangeCarriesItsName()
        {
            var manager = new CommonDialogs();
            // With no callback, the name is not checked, and OK stores the range.
            using (var frm = new frmRangePkr(manager, new RangeUri(RangeKind.Series), RangePickerOption.DefineRange))
            {
                frm.Show();
                frm.txtFrom.Text = "T-1M";
                frm.txtTo.Text = "T";
                frm.txtName.Text = "Last month";
                frm.AcceptButton.PerformClick();
            }
            Assert.Equal("Last month", manager.SelRangeUri.GetParameter("PresetName"));
            // OriginalFrom and OriginalTo keep the bounds as typed.
            Assert.Equal("T-1M", manager.SelRangeUri.OriginalFrom);
            Assert.Equal("T", manager.SelRangeUri.OriginalTo);
        }
    }
}
