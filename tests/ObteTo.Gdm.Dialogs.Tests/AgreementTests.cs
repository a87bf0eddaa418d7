/*
 * Shows the agreement dialog modally. A timer that ticks inside the modal loop records what the
 * dialog shows and clicks one of its buttons. Each case checks the result that button gives, in
 * the accepting mode and the read-only mode.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // The licence agreement at logon is taken only through its Accept button; Decline gives
    // Cancel; shown read only (legal info) it has just a Close button, which gives OK.
    public class AgreementTests
    {
        /// <summary>
        /// ShowAgreement blocks until the dialog closes, so the clicking is done by a WinForms
        /// timer, whose Tick runs on the UI thread inside the modal loop. The values it reads are
        /// handed back only after the call returns.
        /// </summary>
        private static DialogResult Show(DialogsManager manager, bool readOnly, string button, out bool acceptShown, out string text)
        {
            bool shown = false;
            string shownText = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Stopped first so the handler runs only once per dialog.
                timer.Stop();
                var form = Application.OpenForms.Cast<Form>().First(f => f.Name == "frmAgreement");
                shown = form.Controls["btnOK"].Visible;
                shownText = form.Controls["txtAgreement"].Text;
                ((Button)form.Controls[button]).PerformClick();
            };
            timer.Start();
            // Returns after the clicked button has closed the dialog.
            var result = manager.ShowAgreement("You agree to the terms.", readOnly);
            acceptShown = shown;
            text = shownText;
            return result;
        }

        [Fact]
        public void AgreementIsAcceptedOnlyThroughItsAcceptButton()
        {
            var manager = new DialogsManager();
            Assert.Equal(DialogResult.OK, Show(manager, false, "btnOK", out var accept, out var text));
            Assert.True(accept);
            Assert.Equal("You agree to the terms.", text);
            Assert.Equal(DialogResult.Cancel, Show(manager, false, "btnCancel", out _, out _));
            // Read only, btnCancel acts as the Close button and gives OK, while the accept button
            // is hidden.
            Assert.Equal(DialogResult.OK, Show(manager, true, "btnCancel", out accept, out _));
            Assert.False(accept);
        }
    }
}
