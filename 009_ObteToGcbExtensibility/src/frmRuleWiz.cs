using System;
using System.Linq;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowNewRulePackage: a new rule package, blank or a copy
    // of the package with the clone id, edited in a grid; OK creates it and sets SelRulePackage.

    /// <summary>
    /// Creates a rule package.
    /// </summary>
    internal class frmRuleWiz : frmGcbEditor<RulePackage>
    {
        public frmRuleWiz(GcbManager manager, int cloneId)
            : base(manager, cloneId > 0 ? "Clone Rule Package" : "New Rule Package", NewPackage(manager, cloneId), true)
        {
        }

        private static RulePackage NewPackage(GcbManager manager, int cloneId)
        {
            if (cloneId > 0)
            {
                RulePackageInfo info = manager.RulePackages?.FirstOrDefault(p => p.Id == cloneId);
                RulePackage source = info == null ? null : ((IManagedActions)manager).GetLatestRulePackage(info.Uri);
                if (source != null)
                    return source.Clone();
            }
            return new RulePackage();
        }

        protected override bool Save(ref RulePackage item) => ((IManagedActions)Manager).CreateRulePackage(ref item);

        protected override void Select(RulePackage item) => Manager.SelRulePackage = item;
    }
}
