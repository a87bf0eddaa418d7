/*
 * Supplies an abstract explorer that hands the host application's services to derived explorers,
 * and a set of extension helpers for drag events and chart values. OnInitialize stores the base
 * class's IdeCom and IdeApp objects as their extended types, and almost every protected property
 * reads through those two fields, so the properties work only between OnInitialize and
 * OnUninitialize. Each interface member is implemented explicitly and returns the matching
 * protected property, so callers through an interface and derived classes reach the same objects.
 * The helpers classify dragged URIs by kind and decode a chart value's status into typed states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using XtremeCommandBars;
using Version = System.Version;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Derived explorers must supply the view mode, browser, filters and filters-pane control;
    /// group, chart and workspace operations are optional overrides.
    /// </summary>
    [System.CLSCompliant(false)]
    public abstract class IdeExplorerExt : IdeExplorer, IAppExt, IExplorerExt
    {
        /// <summary>
        /// Set by OnInitialize through an "as" cast, so it is null when the base object is not an
        /// IdeComExt; Folders then throws NullReferenceException.
        /// </summary>
        private IdeComExt _IdeCom;
        /// <summary>
        /// Same cast rule as _IdeCom; a null here makes API, Tools, Data and the other forwarding
        /// properties throw NullReferenceException.
        /// </summary>
        private IdeAppExt _IdeApp;

        public abstract IdeViewMode ViewMode { get; }
        public abstract IdeBrowserExt Browser { get; }
        public abstract FiltersViewExt Filters { get; }
        public abstract bool IsFiltersPaneShown { get; }
        public abstract void ShowFiltersPane();
        public abstract void HideFiltersPane();

        #region IExplorerExt Members
        #region Groups
        /// <summary>
        /// The group, chart and workspace members are empty defaults, so an explorer that does not
        /// override one silently ignores the request.
        /// </summary>
        public virtual void AddToGroup(IEnumerable<int> ids) { }
        public virtual void AddToGroup(IEnumerable<string> uris) { }
        public virtual void CreateGroup(IEnumerable<int> modelIds) { }
        public virtual void CreateGroup(SearchCriteria criteria) { }
        public virtual void AddInsertToGroupCmds(CommandBar cmdBar) { }
        public virtual void AddInsertToGroupCmds(CommandBar cmdBar, bool beginGroup) { }
        #endregion
        #region Charts
        /// <summary>
        /// Each AddToChart overload returns false unless overridden, so callers see the add as not
        /// done.
        /// </summary>
        public virtual bool AddToChart(string uri) { return false; }
        public virtual bool AddToChart(IEnumerable<string> uris) { return false; }
        public virtual bool AddToChart(IEnumerable<string> uris, bool validate, bool activate) { return false; }
        public virtual bool AddToChart(IEnumerable<string> uris, BaseType baseType) { return false; }
        public virtual bool AddToChart(IEnumerable<string> uris, BaseTypeAttribute attributes) { return false; }
        public virtual void SendToChart(string uri) { }
        public virtual void SendToChart(int cmdId, string name, IEnumerable<string> uris) { }
        public virtual void AddSendToChartCmds(CommandBar cmdBar) { }
        public virtual void AddSendToChartCmds(CommandBar cmdBar, bool beginGroup) { }
        #endregion
        #region Workspaces
        public virtual void AddToWorkspace(string uri) { }
        public virtual void AddToWorkspace(IEnumerable<string> uris) { }
        public virtual void SendToWorkspace(string uri) { }
        public virtual void SendToWorkspace(int cmdId, string name, IEnumerable<string> uris) { }
        public virtual void SyncWorkspaces(Model model) { }
        public virtual void SyncWorkspaces(IEnumerable<Model> models) { }
        public virtual void SyncWorkspaces(Model model, bool children) { }
        public virtual void SyncWorkspaces(IEnumerable<Model> models, bool children) { }
        public virtual void AddSendToWorkspaceCmds(CommandBar cmdBar) { }
        public virtual void AddSendToWorkspaceCmds(CommandBar cmdBar, bool beginGroup) { }
        #endregion
        #endregion

        #region IAppExt Members

        /// <summary>
        /// The explicit IGdmBaseAPI and IGdmAPI members both return the one protected API object,
        /// typed once as GdmBaseActions and once as GdmActions.
        /// </summary>
        GdmBaseActions IGdmBaseAPI.API { get { return API; } }
        protected GdmActions API { get { return _IdeApp.API; } }

        protected ToolsManager Tools { get { return _IdeApp.Tools; } }

        ServerUri IGdmBaseAPI.ServerUri { get { return ServerUri; } }

        protected ServerUri ServerUri { get { return _IdeApp.ServerUri; } }

        Version IGdmBaseAPI.VersionInfo { get { return VersionInfo; } }

        protected Version VersionInfo { get { return _IdeApp.VersionInfo; } }

        GdmActions IGdmAPI.API { get { return API; } }

        ToolsManager IAppExt.Tools { get { return Tools; } }

        protected Transforms.TransformManager Transforms { get { return _IdeApp.Transforms; } }

        Transforms.TransformManager IAppExt.Transforms { get { return Transforms; } }

        protected Security.SecurityManager Security { get { return _IdeApp.Security; } }

        Security.SecurityManager IAppExt.Security { get { return Security; } }

        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo { get { return ServerInfo; } }

        /// <summary>
        /// ServerInfo and the three control properties below it cast API to ServiceActions; the
        /// cast throws InvalidCastException if the API object is not one.
        /// </summary>
        protected ReadOnlyPropertyItems ServerInfo { get { return ((ServiceActions)API).ServerInfo; } }

        LicenseControl IGdmBaseAPI.LicenseControl { get { return LicenseControl; } }

        protected LicenseControl LicenseControl { get { return ((ServiceActions)API).LicenseControl; } }

        FeatureControl IGdmBaseAPI.FeatureControl { get { return FeatureControl; } }

        protected FeatureControl FeatureControl { get { return ((ServiceActions)API).FeatureControl; } }

        PolicyControl IGdmBaseAPI.PolicyControl { get { return PolicyControl; } }

        protected PolicyControl PolicyControl { get { return ((ServiceActions)API).PolicyControl; } }

        bool IAppExt.Connected { get { return Connected; } }

        /// <summary>
        /// Reports the base class's Initialized flag rather than asking the application object, so
        /// it is true between initialization and uninitialization whatever the server state.
        /// </summary>
        protected bool Connected { get { return Initialized; } }

        protected Data.IManagedDataActions ManagedAPI { get { return _IdeApp.ManagedAPI; } }

        Data.IManagedDataActions IAppExt.ManagedAPI { get { return ManagedAPI; } }

        protected Data.DataManager Data { get { return _IdeApp.Data; } }

        Data.DataManager IAppExt.Data { get { return Data; } }

        protected Types.TypesManager Types { get { return _IdeApp.Types; } }

        Types.TypesManager IAppExt.Types { get { return Types; } }

        /// <summary>
        /// IApp.Dialogs returns the same DialogsManager, typed as CommonDialogs.
        /// </summary>
        Dialogs.CommonDialogs IApp.Dialogs { get { return Dialogs; } }

        protected Dialogs.DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }

        Dialogs.DialogsManager IAppExt.Dialogs { get { return Dialogs; } }
        #endregion
        #region COM wrapper object
        protected IdeFoldersExt Folders { get { return _IdeCom.Folders; } }
        #endregion

        protected override void OnInitialize()
        {
            // Runs when the base class initializes; the casts store null rather than throwing when
            // the objects are not the extended types.
            _IdeCom = base.IdeCom as IdeComExt;
            _IdeApp = base.IdeApp as IdeAppExt;
        }

        protected override void OnUninitialize()
        {
            // Dropping both references makes every forwarding property throw until the next
            // OnInitialize.
            _IdeApp = null;
            _IdeCom = null;
        }
    }

    public static class ExtensibilityExtensions
    {
        /// <summary>
        /// Returns true if DragUris includes at least one node matching the specified type.
        /// </summary>
        /// <param name="e">Drag node event args.</param>
        /// <param name="type">The type of extensible Uri.</param>
        /// <returns>True if DragUris includes at least one node matching the specified type.</returns>
        public static bool ContainsDragUris(this IdeDragNodeEventArgs e, Type type)
        {
            // An event without drag URIs never matches, whatever type is asked for.
            if (!e.HasDragUris)
                return false;
            // The checks run in a fixed order and the first type that accepts a URI class decides;
            // passing typeof(object), which accepts all three, tests only for model URIs.
            if(type.IsAssignableFrom(typeof(ModelUri)))
                return e.DragUris.Any(u => UriBase.IsModelUri(u));
            if (type.IsAssignableFrom(typeof(GroupUri)))
                return e.DragUris.Any(u => UriBase.IsGroupUri(u));
            if (type.IsAssignableFrom(typeof(TemplateUri)))
                return e.DragUris.Any(u => UriBase.IsTemplateUri(u));
            // A type that none of the three URI classes can be assigned to yields false.
            return false;
        }

        /// <summary>
        /// Each helper reads the raw status at index through GetStatus and decodes one aspect of it
        /// with DataLibrary.DataStatuses.
        /// </summary>
        public static DataLibrary.DataCheckState GetCheckState<T>(this DataCharts.ChartValues<T> data, int index)
        { return DataLibrary.DataStatuses.GetCheckState(data.GetStatus(index)); }
        public static DataLibrary.DataActionState GetActionState<T>(this DataCharts.ChartValues<T> data, int index)
        { return DataLibrary.DataStatuses.GetActionState(data.GetStatus(index)); }
        public static DataLibrary.DataMultiSourceCheckState GetMultiSourceCheckState<T>(this DataCharts.ChartValues<T> data, int index)
        { return DataLibrary.DataStatuses.GetMultiSourceCheckState(data.GetStatus(index)); }
        public static DataLibrary.DataDeliveryState GetDeliveryState<T>(this DataCharts.ChartValues<T> data, int index)
        { return DataLibrary.DataStatuses.GetDeliveryState(data.GetStatus(index)); }
        public static bool GetLockedState<T>(this DataCharts.ChartValues<T> data, int index)
        { return DataLibrary.DataStatuses.GetLockedState(data.GetStatus(index)); }
    }
}
