using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ObteTo.Gdm.Run.Tests
{
    public class NewScriptTests
    {
        // "/new" as Main runs it: the application, its IdeApp initialized and the IdeManager, then
        // ShowNewScript. The dialog is read while it shows and cancelled, so /new ends with 0.
        [Fact]
        public void NewShowsTheNewScriptDialogWithItsTwoKinds()
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Static;
            object Make(string name)
            {
                var field = typeof(MyApp).GetField(name, flags);
                var value = Activator.CreateInstance(field.FieldType, true);
                field.SetValue(null, value);
                return value;
            }
            Make("_MyApp");
            var ideApp = Make("_IdeApp");
            var app = ideApp.GetType().GetMethod("GetInstance").Invoke(ideApp, null);
            app.GetType().GetMethod("Initialize", Type.EmptyTypes).Invoke(app, null);
            Make("_IdeManager");

            string[] kinds = null;
            EventHandler read = (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "frmNewScript");
                if (dialog != null && kinds == null)
                    kinds = ((ListView)dialog.Controls["lvTypes"]).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                // The dialog is cancelled, and so would be the program's error boxes if its Load failed.
                foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
                    form.DialogResult = DialogResult.Cancel;
            };
            Application.Idle += read;
            try
            {
                Assert.Equal(0, typeof(MyApp).GetMethod("ShowNewScript", flags).Invoke(null, null));
            }
            finally
            {
                Application.Idle -= read;
            }
            Assert.Equal(new[] { "C# Script", "VB Script" }, kinds);
        }
    }
}
