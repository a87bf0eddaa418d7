using System;
using System.Collections.Generic;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowEditCurveGroup: a new group (with the given curves)
    // or a copy of an existing one, edited in a grid; OK creates or updates it and sets
    // SelCurveGroup.

    /// <summary>
    /// Adds or edits a curve group.
    /// </summary>
    internal class frmCurveGroup : frmGcbEditor<CurveGroup>
    {
        public frmCurveGroup(GcbManager manager, CurveGroup group, IEnumerable<string> curves)
            : base(manager, group == null ? "New Curve Group" : "Curve Group", NewGroup(group, curves), group == null,
                   group != null && !manager.PolicyControl.CanUpdate(group.Uri))
        {
        }

        private static CurveGroup NewGroup(CurveGroup group, IEnumerable<string> curves)
        {
            CurveGroup item = group?.Clone() ?? new CurveGroup();
            if (curves != null)
                foreach (string curve in curves)
                    item.AddCurve(curve);
            return item;
        }

        protected override bool Save(ref CurveGroup item)
            => IsNew ? ((IManagedActions)Manager).CreateCurveGroup(ref item) : ((IManagedActions)Manager).UpdateCurveGroup(ref item);

        protected override void Select(CurveGroup item) => Manager.SelCurveGroup = item;
    }
}
