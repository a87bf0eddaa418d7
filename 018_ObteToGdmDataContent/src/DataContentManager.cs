using System.Windows.Forms;

using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// The data content plug-in's manager (as the intelligence and quality managers): the IDE's
    /// types, dialogs and policies for the data content screens (the search control, the data file
    /// wizard), and the security message those screens show when a right is missing.
    /// </summary>
    public partial class DataContentManager : IdeAppManager
    {
        public DataContentManager(IdeAppExt ideApp) : base(ideApp) { }

        public DataContentManager(GdmActions actions) : base(actions) { }

        public DataContentManager(ServerUri uri) : base(uri) { }

        /// <summary>
        /// The message for a missing general right (the user may not create or change items of
        /// the kind): an access-denied error; returns Abort, the answer of a refused step.
        /// </summary>
        protected internal DialogResult ShowSecurityMessage()
        {
            ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.Shield, TaskDialogButton.OK);
            return DialogResult = DialogResult.Abort;
        }

        /// <summary>
        /// For an existing item: when the user may not update it, the update-denied error naming
        /// its uri and Abort; else no message and None.
        /// </summary>
        protected internal DialogResult ShowSecurityMessage(IReadOnlyUri item)
        {
            if (PolicyControl.CanUpdate(item.Uri))
                return DialogResult.None;
            ErrorDialog.Show(GenericError.UpdateDenied, item.Uri);
            return DialogResult = DialogResult.Abort;
        }
    }
}
