using System;
using System.Collections.Generic;
using System.Linq;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowSelectCurveGroup: picks one of the manager's curve
    // groups; OK sets SelCurveGroup.

    /// <summary>
    /// Picks a curve group.
    /// </summary>
    internal class frmCurveGroupPkr : frmGcbPicker<CurveGroup>
    {
        public frmCurveGroupPkr(GcbManager manager) : base(manager, "Select Curve Group", false, "Code", "Name", "Description")
        {
            Fill(manager.CurveGroups, g => new[] { g.Code, g.Name, g.Description });
        }

        protected override bool Select(IEnumerable<CurveGroup> items)
        {
            Manager.SelCurveGroup = items.First();
            return true;
        }
    }
}
