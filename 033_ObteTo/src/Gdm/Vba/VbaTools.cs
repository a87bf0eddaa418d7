/*
 * Gives COM clients access to the IDE's data and search dialogs and to the shared dialog state,
 * all through an IdeAppImpl supplied at construction. Each Show method forwards to the
 * ToolsManager and casts its numeric result to VbaDialogResult. The Sel properties read values
 * from that same ToolsManager. The Title, Description, Canceled, DialogResult and Reset members
 * forward to the DialogsManager.
 */
using System.Runtime.InteropServices;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;

using ObteTo.Gdm.Types;
using ObteTo.Gdm.Dialogs;

using ObteTo.Gdm.Data;

namespace ObteTo.Gdm.Vba
{
    // FB89D39A-5764-4f3c-9342-CD5D668C9695
    [Guid("FB89D39A-5764-4f3c-9342-CD5D668C9695")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaTools))]
    public class VbaTools : _VbaTools
    {
        #region VbaTools Variables

        /// <summary>
        /// Set once by the constructor. Every manager property reads through this field on each
        /// access, so it must not be null.
        /// </summary>
        private readonly IdeAppImpl _IdeApp;

        #endregion

        #region VbaTools Members

        #region Data Dialogs

        /// <summary>
        /// The cast keeps the number unchanged, so each VbaDialogResult member must have the same
        /// value as the matching result from the manager.
        /// </summary>
        public VbaDialogResult ShowFormulaEditor(string formula = null)
            => (VbaDialogResult)Tools.ShowFormulaEditor(formula);

        /// <summary>
        /// Read from the same ToolsManager that the Show methods use; nothing in this class sets
        /// it.
        /// </summary>
        public string SelFormula => Tools.SelFormula;

        public VbaDialogResult ShowProperties(ObteTo.DataLibrary.DataProperties properties)
            => (VbaDialogResult)Tools.ShowProperties(properties);

        public VbaDialogResult ShowConversions(ObteTo.DataLibrary.DataProperties properties)
            => (VbaDialogResult)Tools.ShowConversions(properties);

        public ModelUri SelConversionUri => Tools.SelConversionUri;

        public VbaDialogResult ShowCurveViewer(StringCollection uris)
            => (VbaDialogResult)Tools.ShowCurveViewer(uris);

        public VbaDialogResult ShowVectorViewer(StringCollection uris)
            => (VbaDialogResult)Tools.ShowVectorViewer(uris);

        public VbaDialogResult ShowAggregatedCurveViewer(string uri)
            => (VbaDialogResult)Tools.ShowAggregatedCurveViewer(uri);

        public VbaDialogResult ShowMatrixViewer(string uri)
            => (VbaDialogResult)Tools.ShowMatrixViewer(uri);

        public VbaDialogResult ShowStructureViewer(string uri)
            => (VbaDialogResult)Tools.ShowStructureViewer(uri);

        public VbaDialogResult ShowSeriesViewer(StringCollection uris)
            => (VbaDialogResult)Tools.ShowSeriesViewer(uris);

        #endregion

        #region Search Dialogs

        public VbaDialogResult ShowSearchGroups()
            => (VbaDialogResult)Tools.ShowSearchGroups();

        public GroupInfos SelGroups => Tools.SelGroups;

        public VbaDialogResult ShowSearchTemplates()
            => (VbaDialogResult)Tools.ShowSearchTemplates();

        public TemplateInfos SelTemplates => Tools.SelTemplates;

        public VbaDialogResult ShowSearchModels()
            => (VbaDialogResult)Tools.ShowSearchModels();

        public ModelInfos SelModels => Tools.SelModels;

        #endregion

        #region Dialog Members

        /// <summary>
        /// Both accessors forward to the DialogsManager without storing anything locally.
        /// </summary>
        public string Title
        {
            get => Dialogs.Title;
            set => Dialogs.Title = value;
        }

        public string Description
        {
            get => Dialogs.Description;
            set => Dialogs.Description = value;
        }

        public bool Canceled => Dialogs.Canceled;

        public VbaDialogResult DialogResult
        {
            get => (VbaDialogResult)Dialogs.DialogResult;
            // The setter goes through the IDialogs interface to reach its DialogResult setter and
            // converts the value to the Windows Forms DialogResult by number. Only code in the
            // same assembly or in derived classes can set it.
            protected internal set => ((Ixbetia.WinACL.IDialogs)Dialogs).DialogResult = (System.Windows.Forms.DialogResult)value;
        }

        public void Reset() => Dialogs.Reset();

        #endregion

        #region Private Members

        internal ToolsManager Tools => _IdeApp.Tools;

        internal DataManager Data => _IdeApp.Data;

        internal TypesManager Types => _IdeApp.Types;

        internal DialogsManager Dialogs => _IdeApp.Dialogs;

        /// <summary>
        /// The constructor is internal, so COM clients cannot create this class themselves and
        /// receive instances built inside the assembly.
        /// </summary>
        internal VbaTools(IdeAppImpl ideApp)
        {
            _IdeApp = ideApp;
        }

        #endregion

        #endregion
    }
}
