using System;
using System.Collections.Generic;
using System.Linq;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowSelectRule: picks one rule of a package; OK sets
    // SelRule.

    /// <summary>
    /// Picks a rule of a rule package.
    /// </summary>
    internal class frmSelectRule : frmGcbPicker<Rule>
    {
        public frmSelectRule(GcbManager manager, RulePackage package) : base(manager, "Select Rule", false, "Name")
        {
            if (package != null)
                Text = "Select Rule - " + package.Name;
            Fill(package?.Rules, r => new[] { r.Name });
        }

        protected override bool Select(IEnumerable<Rule> items)
        {
            Manager.SelRule = items.First();
            return true;
        }
    }
}
