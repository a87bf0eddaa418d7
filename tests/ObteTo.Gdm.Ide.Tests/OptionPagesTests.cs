using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Settings;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// Tools > Options, opened as the IDE opens it (its application made as Main makes it, then
    /// SettingsManager.ShowOptions), lists the header formats and range presets pages, which the
    /// IDE's dialogs manager gives.
    /// </summary>
    public class OptionPagesTests
    {
        static OptionPagesTests() => IdeStart.Main();

        [Fact]
        public void OptionsListsThePagesAndShowsTheKeptHeaderFormats()
        {
            var kept = CommonDialogs.GetHeaderFormats(SettingKeys.HeaderFormatSettings);
            var formats = new PropertyItems();
            formats.Add(new PropertyItem(-1, "Plain", BaseType.String, "{ModelName}"));
            formats.Add(new PropertyItem(1, "With unit", BaseType.String, "{ModelName}[ ({Unit})]"));
            CommonDialogs.SaveHeaderFormats(formats);
            try
            {
                string[] shown = null;
                string presetsPage = null;
                ShowOptions((tree, pages) =>
                {
                    tree.SelectedNode = tree.Nodes[SettingKeys.HeaderFormatSettings];
                    var list = (ListView)ShownPage(pages).Controls.Find("lvFormats", true).Single();
                    shown = list.Items.Cast<ListViewItem>().Select(it => it.Text).ToArray();
                    tree.SelectedNode = tree.Nodes[SettingKeys.RangePresetSettings];
                    presetsPage = ShownPage(pages).Name;
                }, "Cancel");
                Assert.Equal(new[] { "Plain", "With unit" }, shown);
                Assert.Equal("OPRangePresets", presetsPage);
            }
            finally
            {
                CommonDialogs.SaveHeaderFormats(kept);
            }
        }

        /// <summary>
        /// New on the range presets page opens the range picker; the range named there and kept
        /// with OK is a preset the range picker then offers.
        /// </summary>
        [Fact]
        public void RangePresetAddedOnItsPageIsOfferedByTheRangePicker()
        {
            try
            {
                WhenShown("frmRangePkr", pkr =>
                {
                    Field<TextBox>(pkr, "txtFrom").Text = "T-3M";
                    Field<TextBox>(pkr, "txtTo").Text = "T";
                    Field<TextBox>(pkr, "txtName").Text = "Last Quarter Test";
                    ((Button)pkr.AcceptButton).PerformClick();
                });
                ShowOptions((tree, pages) =>
                {
                    tree.SelectedNode = tree.Nodes[SettingKeys.RangePresetSettings];
                    var bar = (ToolStrip)ShownPage(pages).Controls.Find("tsCmds", true).Single();
                    // A click on the bar's New (Mono's PerformClick does not tell the bar).
                    typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(bar, new object[] { new ToolStripItemClickedEventArgs(bar.Items["tbNew"]) });
                }, "OK");

                string[] offered = null;
                WhenShown("frmRangePkr", pkr =>
                {
                    offered = Field<ComboBox>(pkr, "cmbPreset").Items.Cast<object>().Select(i => i.ToString()).ToArray();
                    pkr.Close();
                });
                MyApp.Dialogs.ShowSelectRange(RangeKind.Series, RangePickerOption.DefineRange);
                Assert.Contains("Last Quarter Test", offered);
            }
            finally
            {
                CommonDialogs.SaveRangePresets(RangePreset.RangePresets.Where(rp => rp.Code != "LastQuarterTest").ToList());
            }
        }

        private static T Field<T>(Form form, string name)
            => (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        private static Control ShownPage(Panel pages) => pages.Controls.Cast<Control>().Single(c => c.Visible);

        // Answers the modal dialog of that name once it is up, as the user would.
        private static void WhenShown(string name, Action<Form> answer)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == name && f.Visible);
                if (form == null)
                    return;
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>
        /// frmIde's Tools > Options: hands the dialog's tree and page panel to the action once it
        /// is shown, then presses the button.
        /// </summary>
        private static void ShowOptions(Action<TreeView, Panel> action, string button)
        {
            WhenShown("frmOptions", form =>
            {
                action(form.Controls.OfType<TreeView>().First(), form.Controls.OfType<Panel>().First());
                form.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            });
            SettingsManager.ShowOptions((IWin32Window)null);
        }
    }
}
