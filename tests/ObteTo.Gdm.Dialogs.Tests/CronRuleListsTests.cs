using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Ixbetia.WinACL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // The cron rule dialog offers its presets, each rule written as CronRule writes it, so a typed
    // rule equal to a preset selects that preset. (Its Load then stops at the ActiveX task panel
    // under Mono, before the parts' type and week lists: the weekday part is made here on a
    // stand-in of its task panel group, as the Load makes it.)
    public class CronRuleListsTests
    {
        private sealed class Group : RealProxy
        {
            public Group() : base(typeof(XtremeTaskPanel.TaskPanelGroup)) { }
            public override IMessage Invoke(IMessage msg) => new ReturnMessage(null, null, 0, null, (IMethodCallMessage)msg);
        }

        [Fact]
        public void CronRuleWeekdayPartOffersItsTypesAndWeeks()
        {
            const string text = "0 0 0 ? * 2#3 *";
            using (var frm = new frmCronRule(new CommonDialogs(), text, CronRuleOption.QuartzSpecific))
            {
                var type = typeof(frmCronRule).GetNestedType("WeekdayPartHandler", BindingFlags.NonPublic);
                var part = System.Activator.CreateInstance(type, frm, new Group().GetTransparentProxy(), new CronRule(text));
                type.GetMethod("Initialize").Invoke(part, null);
                type.GetMethod("UpdatePanel").Invoke(part, null);

                Assert.Equal(7, frm.cmbType.Items.Count);
                Assert.Equal(5, frm.udWeek.Items.Count);
                Assert.Equal(2, frm.cmbType.SelectedIndex);   // day#n
                Assert.Equal(2, frm.udWeek.SelectedIndex);    // the 3rd week
            }
        }

        [Fact]
        public void CronRuleDialogOffersItsPresets()
        {
            using (var frm = new frmCronRule(new CommonDialogs(), "0 0 0 * * ? *", CronRuleOption.QuartzSpecific))
            {
                // Its Load, as Show runs it, without a window: under Mono the Load stops at the ActiveX
                // task panel, and a shown form's pending messages would reach it after the test.
                var load = typeof(frmCronRule).GetMethod("frmCronRule_Load", BindingFlags.NonPublic | BindingFlags.Instance);
                Record.Exception(() => load.Invoke(frm, new object[] { frm, System.EventArgs.Empty }));
                var rules = frm.cmbPreset.Items.Cast<ItemData>().Select(i => (string)i.Data).ToArray();
                Assert.NotEmpty(rules);
                Assert.All(rules, rule => Assert.Equal(rule, new CronRule(rule).RuleString));
                Assert.All(rules, rule => Assert.Equal(CronRulePart.All, CronRule.GetParserStatus(rule)));
            }
        }
    }
}
