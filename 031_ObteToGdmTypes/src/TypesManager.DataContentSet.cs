/*
 * Gives the entry points for the add and edit dialogs for data content sets. Each overload fills
 * the missing content or set with null and forwards to the ShowEditDataContentSet overload that
 * takes both, together with the owner window.
 */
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

        #region UI Operations

        public DialogResult ShowAddDataContentSet(IWin32Window owner = null)
        {
            // The cast fixes which overload the null set binds to.
            return ShowEditDataContentSet(null, (DataContentSet)null, owner);
        }
        public DialogResult ShowAddDataContentSet(DataContent content, IWin32Window owner = null)
        {
            return ShowEditDataContentSet(content, (DataContentSet)null, owner);
        }
        public DialogResult ShowEditDataContentSet(DataContentSet dataset, IWin32Window owner = null)
        {
            return ShowEditDataContentSet(null, dataset, owner);
        }

        #endregion UI Operations
        #endregion Operations
    }
}
