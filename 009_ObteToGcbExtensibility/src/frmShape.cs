using System;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowEditShapeDefinition: a new shape definition or a
    // copy of an existing one, edited in a grid; OK creates or updates it and sets
    // SelShapeDefinition.

    /// <summary>
    /// Adds or edits a curve shape definition.
    /// </summary>
    internal class frmShape : frmGcbEditor<ShapeDefinition>
    {
        public frmShape(GcbManager manager, ShapeDefinition definition)
            : base(manager, definition == null ? "New Shape Definition" : "Shape Definition", definition?.Clone() ?? new ShapeDefinition(), definition == null,
                   definition != null && !manager.PolicyControl.CanUpdate(definition.Uri))
        {
        }

        protected override bool Save(ref ShapeDefinition item)
            => IsNew ? ((IManagedActions)Manager).CreateShapeDefinition(ref item) : ((IManagedActions)Manager).UpdateShapeDefinition(ref item);

        protected override void Select(ShapeDefinition item) => Manager.SelShapeDefinition = item;
    }
}
