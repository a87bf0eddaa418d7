using System.Linq;
using Ixbetia.WinACL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // The cron rule dialog offers its presets, each rule written as CronRule writes it, so a typed
    // rule equal to a preset selects that preset. (Its Load then stops at the ActiveX task panel
    // under Mono, before the parts' type and week lists.)
    public class CronRuleListsTests
    {
        [Fact]
        public void CronRuleDialogOffersItsPresets()
        {
            using (var frm = new frmCronRule(new CommonDialogs(), "0 0 0 * * ? *", CronRuleOption.QuartzSpecific))
            {
                frm.Show();
                var rules = frm.cmbPreset.Items.Cast<ItemData>().Select(i => (string)i.Data).ToArray();
                Assert.NotEmpty(rules);
                Assert.All(rules, rule => Assert.Equal(rule, new CronRule(rule).RuleString));
                Assert.All(rules, rule => Assert.Equal(CronRulePart.All, CronRule.GetParserStatus(rule)));
            }
        }
    }
}
