/*
 * Wraps the IDE app's data manager for COM scripts: each Show method opens a data dialog and
 * returns its result converted to VbaDialogResult, and the matching Sel property reads what the
 * user picked. Callers therefore call a Show method first and read its Sel property only after an
 * OK result. Title, Description, Canceled, DialogResult and Reset go instead to the IDE app's
 * dialogs manager, the same member VbaDialogs uses. Nothing here triggers a connection, though
 * reaching this object through VbaApp.Data does.
 */
using System;
using System.Runtime.InteropServices;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Vba
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaData))]
    [Guid("5C03930D-33D1-4188-AD33-2F9B36EAA6FB")]
    public class VbaData : _VbaData
	{
        private readonly IdeAppImpl _IdeApp;

        /// <summary>
        /// Internal, so instances come only from code in this assembly, each holding the IDE app
        /// whose managers every member reads.
        /// </summary>
        internal VbaData(IdeAppImpl ideApp)
        {
            _IdeApp = ideApp;
        }

        #region ShowAddEvent Methods
        public VbaDialogResult ShowAddEvent(int refId, OriginKind origin)
        {
            // The cast keeps the numeric value of the manager's result, so VbaDialogResult members
            // must share values with it.
            return (VbaDialogResult)Data.ShowAddEvent(refId, origin);
        }

        public Event SelEvent { get { return Data.SelEvent; } }
        #endregion

        #region ShowAddIdentity Methods

        public VbaDialogResult ShowAddIdentity(int refId, OriginKind origin)
        {
            return (VbaDialogResult)Data.ShowAddIdentity(refId, origin);
        }

        public Identity SelIdentity { get { return Data.SelIdentity; } }
        #endregion

        #region ShowAddVersion Methods

        public VbaDialogResult ShowAddVersion(Profile profile)
        {
            return (VbaDialogResult)Data.ShowAddVersion(profile);
        }

        public API.Version SelVersion { get { return Data.SelVersion; } }
        #endregion

        #region ShowAddCurve Methods

        public VbaDialogResult ShowAddCurve(Model model)
        {
            return (VbaDialogResult)Data.ShowAddCurve(model);
        }

        public Curve SelCurve { get { return Data.SelCurve; } }
        #endregion

        #region ShowAddProfile Methods
        public VbaDialogResult ShowAddProfile(Model model)
        {
            return (VbaDialogResult)Data.ShowAddProfile(model);
        }

        public Profile SelProfile { get { return Data.SelProfile; } }
        #endregion

        #region ShowAddModel Methods
        public VbaDialogResult ShowNewModelWizard()
        {
            return (VbaDialogResult)Data.ShowNewModelWizard();
        }

        public VbaDialogResult ShowAddModel()
        {
            return (VbaDialogResult)Data.ShowAddModel();
        }

        public Model SelModel { get { return Data.SelModel; } }
        #endregion

        #region ShowSelectGroup Methods

        public VbaDialogResult ShowSelectGroup()
        {
            // Opens the group picker with fixed arguments, the private group kind and no select
            // option; scripts cannot pass their own.
            return (VbaDialogResult)Data.ShowSelectGroup(GroupKind.Private, SelectOption.None);
        }

        public VbaDialogResult ShowAddGroup()
        {
            return (VbaDialogResult)Data.ShowAddGroup();
        }

        public GroupKind SelGroupKind { get { return Data.SelGroupKind; } }
        public Group SelGroup { get { return Data.SelGroup; } }
        #endregion

        #region Group Objects
        public Groups GlobalGroups { get { return Data.GlobalGroups; } }
        public Groups SharedGroups { get { return Data.SharedGroups; } }
        public Groups LocalGroups { get { return Data.LocalGroups; } }
        #endregion

        #region IDialogs Members

        public string Title { get { return Dialogs.Title; } set { Dialogs.Title = value; } }
        public string Description { get { return Dialogs.Description; } set { Dialogs.Description = value; } }
        public bool Canceled { get { return Dialogs.Canceled; } }

        public VbaDialogResult DialogResult
        {
            get { return (VbaDialogResult)Dialogs.DialogResult; }
            // Only this assembly or derived classes may set it; the value goes through the library
            // IDialogs interface after a numeric cast to the Windows Forms DialogResult.
            protected internal set { ((Ixbetia.WinACL.IDialogs)Dialogs).DialogResult = (System.Windows.Forms.DialogResult)value; }
        }

        public void Reset()
        {
            Dialogs.Reset();
        }

        #endregion

        #region Internal Properties
        /// <summary>
        /// These read the IDE app on every call instead of caching, so they follow whichever
        /// managers it currently holds.
        /// </summary>
        internal DataManager Data { get { return _IdeApp.Data; } }
        internal Types.TypesManager Types { get { return _IdeApp.Types; } }
        internal DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }
        #endregion
    }
}
