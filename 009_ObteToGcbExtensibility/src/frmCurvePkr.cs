using System;
using System.Collections.Generic;
using System.Linq;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowSelectCurve: picks one of the manager's curve
    // definitions; OK sets SelCurveDefinition.

    /// <summary>
    /// Picks a curve definition.
    /// </summary>
    internal class frmCurvePkr : frmGcbPicker<CurveDefinitionInfo>
    {
        public frmCurvePkr(GcbManager manager) : base(manager, "Select Curve", false, "Category", "Code", "Name")
        {
            Fill(manager.CurveDefinitions?.OrderBy(d => d.Category).ThenBy(d => d.Code), d => new[] { d.Category, d.Code, d.Name });
        }

        protected override bool Select(IEnumerable<CurveDefinitionInfo> items)
        {
            Manager.SelCurveDefinition = items.First();
            return true;
        }
    }
}
