using System;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowProperties: shows an object's properties, read-only.

    /// <summary>
    /// The properties of any object, read-only.
    /// </summary>
    internal class frmProperties : frmGcbDialog
    {
        public frmProperties(GcbManager manager, object obj) : base(manager, "Properties")
        {
            var grid = new System.Windows.Forms.PropertyGrid { ToolbarVisible = false, HelpVisible = true, SelectedObject = obj };
            AddContent(grid);
            btnCancel.Visible = false;
        }
    }
}
