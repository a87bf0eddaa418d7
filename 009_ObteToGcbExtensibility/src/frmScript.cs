using System;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowNewScript: a new script edited in a grid; OK creates
    // it and sets SelScript.

    /// <summary>
    /// Creates a script.
    /// </summary>
    internal class frmScript : frmGcbEditor<Script>
    {
        public frmScript(GcbManager manager) : base(manager, "New Script", new Script(), true)
        {
        }

        protected override bool Save(ref Script item) => ((IManagedActions)Manager).CreateScript(ref item);

        protected override void Select(Script item) => Manager.SelScript = item;
    }
}
