using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Ixbetia.WinACL;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // The server progress dialogs do one batch per pass and close after the last; each pass must
    // run the work and then its completion, and closing must be reported once.
    [Collection("WinForms")]
    public class ProgressDialogTests
    {
        private class CountingDialog : ProgressDialog
        {
            public int Passes, Completions, Closings;

            protected override void OnDoWork(object sender, DoWorkEventArgs e)
            {
                e.Result = ++Passes;
            }

            protected override void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                Completions++;
                Assert.Equal(Passes, (int)e.Result);
                Increment(1);
                if (Completions == 3) Close();
            }

            protected override void OnClosing(object sender, EventArgs e) => Closings++;
        }

        [Fact]
        public void PassesRunUntilTheDialogCloses()
        {
            var dialog = new CountingDialog { AutoClose = true, AutoWorkerAsync = true, Maximum = 3 };
            dialog.Show(null);
            var watch = Stopwatch.StartNew();
            while (dialog.Closings == 0 && watch.ElapsedMilliseconds < 20000)
                Application.DoEvents();
            Assert.Equal(3, dialog.Passes);
            Assert.Equal(3, dialog.Completions);
            Assert.Equal(1, dialog.Closings);
            Assert.Equal(3, dialog.Value);
        }
    }
}
