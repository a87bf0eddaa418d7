/*
 * Gives the input dialog a label and a text box and presses OK twice. The manager's callback
 * receives the dialog's controls and cancels while the name is blank. The dialog stays open after
 * the first press and closes with OK after the second.
 */
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // The input dialog hands its controls to the manager's callback on OK; a callback that
    // rejects the input keeps the dialog open.
    public class InputTests
    {
        [Fact]
        public void CallbackChecksTheInputBeforeOk()
        {
            var manager = new CommonDialogs();
            var txtName = new TextBox { Name = "txtName" };
            var checks = 0;
            // Called on every OK press; WParam holds the dialog's controls, searched for the text
            // box by its name.
            manager.Callback = (sender, e) =>
            {
                checks++;
                Assert.Equal(DialogAction.DefaultAction, (DialogAction)e.ActionId);
                var box = (TextBox)((Control.ControlCollection)e.WParam).Find("txtName", true)[0];
                // Cancel is set for an empty or blank name, and that keeps the dialog open.
                e.Cancel = box.Text.Trim().Length == 0;
            };
            using (var frm = new frmInput(manager, new Control[] { new Label { Text = "&Name:" }, txtName }, "Header Format", "Type a name", null))
            {
                frm.Show();
                frm.AcceptButton.PerformClick();
                Assert.True(frm.Visible);
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                txtName.Text = "Monthly";
                frm.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            // One check for the rejected press and one for the accepted press.
            Assert.Equal(2, checks);
        }
    }
}
