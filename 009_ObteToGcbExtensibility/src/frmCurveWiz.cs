using System;
using System.Linq;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowNewCurve: a new curve definition, blank or a copy of
    // the definition with the clone id (its category and code are to be changed), edited in a grid;
    // OK creates it and sets SelCurveDefinition.

    /// <summary>
    /// Creates a curve definition.
    /// </summary>
    internal class frmCurveWiz : frmGcbEditor<CurveDefinition>
    {
        public frmCurveWiz(GcbManager manager, int cloneId)
            : base(manager, cloneId > 0 ? "Clone Curve Definition" : "New Curve Definition", NewDefinition(manager, cloneId), true)
        {
        }

        private static CurveDefinition NewDefinition(GcbManager manager, int cloneId)
        {
            if (cloneId > 0)
            {
                CurveDefinitionInfo info = manager.CurveDefinitions?.FirstOrDefault(d => d.Id == cloneId);
                CurveDefinition source = info == null ? null : ((IManagedActions)manager).GetLatestCurveDefinition(info.Uri);
                if (source != null)
                    return source.Clone();
            }
            return new CurveDefinition();
        }

        protected override bool Save(ref CurveDefinition item) => ((IManagedActions)Manager).CreateCurveDefinition(ref item);

        protected override void Select(CurveDefinition item) => Manager.SelCurveDefinition = item;
    }
}
