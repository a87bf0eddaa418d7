using System;

using ObteTo.Gdm.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowEditUnit: a new unit or a copy of an existing one,
    // edited in a grid; OK creates or updates it and sets SelUnit.

    /// <summary>
    /// Adds or edits a unit.
    /// </summary>
    internal class frmUnit : frmGcbEditor<Unit>
    {
        public frmUnit(GcbManager manager, Unit type)
            : base(manager, type == null ? "New Unit" : "Unit", type?.Clone() ?? new Unit(), type == null)
        {
        }

        protected override bool Save(ref Unit item)
            => IsNew ? ((IManagedActions)Manager).CreateUnit(ref item) : ((IManagedActions)Manager).UpdateUnit(ref item);

        protected override void Select(Unit item) => Manager.SelUnit = item;
    }
}
