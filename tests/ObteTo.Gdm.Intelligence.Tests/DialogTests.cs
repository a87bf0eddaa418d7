/*
 * Drives two WinForms dialogs without showing them, setting their private controls by reflection
 * and calling the methods that collect the input. Each test runs against a local Server so the
 * manager has a connection to use.
 */
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Intelligence.API;
using Xunit;

namespace ObteTo.Gdm.Intelligence.Tests
{
    // The package wizard builds a new, unsaved package in the Development state from its page; the
    // rule properties dialog edits a copy, so the package's rule stays as it was until saved.
    public class DialogTests
    {
        /// <summary>
        /// Reads a private instance field by name. If a control is renamed, GetField returns null
        /// and GetValue throws a NullReferenceException.
        /// </summary>
        static T Field<T>(Form form, string name) where T : class =>
            (T)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);

        [Fact]
        public void NewPackageIsUnsavedInDevelopmentWithThePageValues()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                // The version answer and a list holding only Alpha (id 1) are queued before the
                // form exists, so the listener is waiting when the wizard asks.
                server.FirstAnswer(Server.Infos(Server.Info(1, "Alpha")));
                using (var form = new frmPackageWiz(manager, 0))
                {
                    // The surrounding spaces check trimming: " Beta " must become Beta.
                    Field<TextBox>(form, "txtName").Text = " Beta ";
                    Field<TextBox>(form, "txtCategory").Text = "Prices";
                    var package = form.BuildPackage();
                    Assert.Equal("Beta", package.Name);
                    Assert.Equal("Prices", package.Category);
                    // Id 0 marks a package the server has not yet saved.
                    Assert.Equal(0, package.Id);
                    Assert.Equal(DeployState.Development, package.VersionState);
                }
            }
        }

        [Fact]
        public void RulePropertiesEditACopy()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                var rule = new Rule("Low") { Salience = 5, IsEnabled = true };
                // The dialog receives the rule's collection along with the rule itself.
                using (var form = new frmRuleProperties(manager, new Rules(new[] { rule }), rule, false))
                {
                    Field<TextBox>(form, "txtName").Text = "Lower";
                    Field<NumericUpDown>(form, "numSalience").Value = 7;
                    Field<CheckBox>(form, "chkEnabled").Checked = false;
                    // Apply returns the edited rule, a separate object from rule, which is checked
                    // unchanged below.
                    var edited = form.Apply();
                    Assert.Equal(new object[] { "Lower", 7, false }, new object[] { edited.Name, edited.Salience, edited.IsEnabled });
                    Assert.Equal(new object[] { "Low", 5, true }, new object[] { rule.Name, rule.Salience, rule.IsEnabled });
                }
            }
        }
    }
}
