/*
 * Exposes the OnDataPackage event over a handler list that is created on the first subscription.
 * RaiseOnDataPackage calls each non-null handler in subscription order with the given sender and
 * arguments.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Base;

using Wac = Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
    public partial class TypesManager : DialogsManager, IGdmAPI, ITypeLists, IManagedTypeActions
    {
    #region Operations

        public event ExecutionEventHandler OnDataPackage
        {
            // A handler added twice is stored twice and runs twice.
            add { (e_OnDataPackage ?? (e_OnDataPackage = new List<ExecutionEventHandler>())).Add(value); }
            remove { if (e_OnDataPackage != null) e_OnDataPackage.Remove(value); }
        }
        protected internal void RaiseOnDataPackage(object sender, ExecutionEventArgs e) { if (e_OnDataPackage != null) e_OnDataPackage.ForEach(h => { if (h != null) h(sender, e); }); }

    #endregion
    }
}
