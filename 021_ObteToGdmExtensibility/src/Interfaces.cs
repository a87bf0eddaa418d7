/*
 * Declares the extension contracts and option flags that the IDE's handlers, workspaces, charts,
 * explorers and monitors are built against. IAppExt gathers the app-wide managers and is inherited
 * by IHandlerExt, which IPluginExt extends. IdeWorkspace implements IAppExt along with
 * IWorkspaceExt. The flag enums combine with bitwise OR and are tested with HasFlag, as the model
 * tree does with IdeModelOption.ShowStructureVersions. IdeViewMode splits its 64-bit range into
 * low bits that combine and higher values meant to stand alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using XtremeCommandBars;
using XtremeDockingPane;

namespace ObteTo.Gdm.Extensibility {

    #region Interfaces ...

    #region IdeModelOption ...

    /// <summary>
    /// Each option is a distinct bit, so settings combine. For example, ShowUris |
    /// ShowStructureVersions is 4 + 256 = 260, and HasFlag tests each option on its own.
    /// </summary>
    [Flags]
    public enum IdeModelOption {
        None = 0,
        ShowCurveVersions = 1,
        ShowTenorVersions = 2,
        ShowUris = 4,
        ShowMatrixVersions = 8,
        ShowOptionVersions = 16,
        ShowOptionTenorVersions = 32,
        CategorizeOnDates = 64,
        ShowMatrixTenorVersions = 128,
        ShowStructureVersions = 256,
    }

    #endregion

    #region IdeViewMode ...

    /// <summary>
    /// Backed by long because values reach past bit 31. Group sits at 1L &lt;&lt; 31 and
    /// Hierarchical at 1L &lt;&lt; 32, and neither fits an int-backed enum.
    /// </summary>
    [Flags]
    public enum IdeViewMode : long {
        /// <summary>
        /// -1 has every bit set, so Custom.HasFlag(x) is true for any x and Custom &amp; x equals
        /// x. Test for Custom with == instead.
        /// </summary>
        Custom = -1,
        None = 0,
        Folders = 1,
        Models = 2,
        Profiles = 4,
        Versions = 8,
        Events = 16,
        Identities = 32,
        Templates = 64,
        Links = 128,
        Groups = 256,
        History = 512,
        Properties = 1024,
        Views = 2048,
        Curves = 4096,
        OnDates = 8192,
        Tenors = 16384,
        Matrices = 32768,
        Options = 65536,
        Structures = 131072,
        Notifications = 262144,
        Formulas = 524288,
        /// <summary>
        /// Composites are unions of the single bits above. For example, TenorVersions = 16384 |
        /// 4096 | 8 = 20488, and HasFlag(TenorVersions) needs all three bits. Unlike
        /// MatrixTenorVersions and OptionTenorVersions, it includes Curves.
        /// </summary>
        GroupModels = Models | Groups,
        FormulaModels = Models | Formulas,
        ModelVersions = Models | Versions,
        ModelProperties = Models | Properties,
        ModelLinks = Models | Links,
        TemplateModels = Templates | Models,
        TemplateViews = Templates | Views,
        CurveDates = Curves | OnDates,
        CurveVersions = Curves | Versions,
        TenorVersions = Tenors | Curves | Versions,
        OptionDates = Options | OnDates,
        OptionTenors = Options | Tenors,
        OptionVersions = Options | Versions,
        OptionTenorVersions = Options | Tenors | Versions,
        MatrixDates = Matrices | OnDates,
        MatrixTenors = Matrices | Tenors,
        MatrixVersions = Matrices | Versions,
        MatrixTenorVersions = Matrices | Tenors | Versions,
        StructureDates = Structures | OnDates,
        StructureVersions = Structures | Versions,
        /// <summary>
        /// 4 + 4096 + 32768 + 65536 + 131072 = 233476. This covers profiles, curves, matrices,
        /// options and structures, but not Tenors, OnDates or Versions.
        /// </summary>
        ModelData = Profiles | Curves | Matrices | Options | Structures,
        /// <summary>
        /// The IDE's browser and explorer views, bits 20 to 46 (combined in allowed-view sets).
        /// </summary>
        Aggregated = 1L << 20,
        AuditInfo = 1L << 21,
        Browser = 1L << 22,
        Components = 1L << 23,
        Data = 1L << 24,
        Detailed = 1L << 25,
        EditTable = 1L << 26,
        Filters = 1L << 27,
        FlexGrid = 1L << 28,
        Grid = 1L << 29,
        GridView = 1L << 30,
        /// <summary>
        /// 1L &lt;&lt; 31 is 2147483648, one past int.MaxValue. The L suffix keeps the shift in 64
        /// bits, since 1 &lt;&lt; 31 on an int would be negative.
        /// </summary>
        Group = 1L << 31,
        Hierarchical = 1L << 32,
        Model = 1L << 33,
        NewGridView = 1L << 34,
        NodeTree = 1L << 35,
        Profile = 1L << 36,
        Scripts = 1L << 37,
        SelectView = 1L << 38,
        Selection = 1L << 39,
        Series = 1L << 40,
        Summary = 1L << 41,
        Tabbed = 1L << 42,
        TreeView = 1L << 43,
        Variable = 1L << 44,
        Version = 1L << 45,
        UserData = 1L << 46,
        /// <summary>
        /// Views never combined (compare them with equality): numbers above all the bits.
        /// </summary>
        Aliases = 1L << 47,
        /// <summary>
        /// The stand-alone values are multiples of 1L &lt;&lt; 47, for example All = 2L &lt;&lt; 47
        /// = 1L &lt;&lt; 48. They share no bit with the values below bit 47, but they overlap each
        /// other: Aliases | All gives 3L &lt;&lt; 47, which is AllRelate.
        /// </summary>
        All = 2L << 47,
        AllRelate = 3L << 47,
        Aspect = 4L << 47,
        AspectData = 5L << 47,
        Attributes = 6L << 47,
        Audit = 7L << 47,
        Break = 8L << 47,
        /// <summary>
        /// 9L &lt;&lt; 47 has the Aliases bit set, so Chart.HasFlag(Aliases) returns true. This is
        /// why these values are compared with ==.
        /// </summary>
        Chart = 9L << 47,
        Collections = 10L << 47,
        Columns = 11L << 47,
        Consolidated = 12L << 47,
        Consolidation = 13L << 47,
        Content = 14L << 47,
        Context = 15L << 47,
        DataTransform = 16L << 47,
        DataView = 17L << 47,
        Detail = 18L << 47,
        DetailView = 19L << 47,
        Documentation = 20L << 47,
        Evolution = 21L << 47,
        FavoriteIds = 22L << 47,
        Formatted = 23L << 47,
        Grains = 24L << 47,
        Granularity = 25L << 47,
        Holding = 26L << 47,
        InspectionLight = 27L << 47,
        LinkedModels = 28L << 47,
        ListChartView = 29L << 47,
        ListView = 30L << 47,
        Locale = 31L << 47,
        MapHierarchy = 32L << 47,
        ModelAspect = 33L << 47,
        ModelBrowser = 34L << 47,
        ModelEdit = 35L << 47,
        ModelPoolNames = 36L << 47,
        Name = 37L << 47,
        Normal = 38L << 47,
        OptionInfo = 39L << 47,
        Records = 40L << 47,
        Relate = 41L << 47,
        Relationship = 42L << 47,
        Report = 43L << 47,
        SearchBooks = 44L << 47,
        Security = 45L << 47,
        Standard = 46L << 47,
        TableGrid = 47L << 47,
        Tables = 48L << 47,
        Tasks = 49L << 47,
        Template = 50L << 47,
        Transform = 51L << 47,
        Unknown = 52L << 47,
        VersionBrowser = 53L << 47,
        VersionList = 54L << 47,
        ViewAudit = 55L << 47,
        ViewByFolders = 56L << 47,
        ViewByTypes = 57L << 47,
        ViewEvents = 58L << 47,
        ViewIdentities = 59L << 47,
        ViewLinks = 60L << 47,
        XtremeListBox = 61L << 47,
        /// <summary>
        /// The largest value, 62L &lt;&lt; 47, is below 2^53 and so stays positive in a long.
        /// </summary>
        XtremeReport = 62L << 47,
    }

    #endregion
    
    #region IMonitorInstance ...

    /// <summary>
    /// Bundles one monitor's control, context menu, hosting pane, owning dashboard and history
    /// search criteria. It is the instance passed to IMonitor.Initialize(instance, ideApp).
    /// </summary>
    [CLSCompliant(false)]
    public interface IMonitorInstance {
        Monitor Control { get; set; }
        CommandBar ContextMenu { get; set; }
        Pane Pane { get; set; }
        IDashboard Owner { get; set; }
        NotificationSearchCriteria HistoryCriteria { get; set; }
    }

    #endregion

    #region MonitorOption ...

    /// <summary>
    /// Independent bits, so Default is RunsOnline alone (1) and All is 1 + 2 + 4 + 8 + 16 = 31.
    /// </summary>
    [Flags]
    public enum MonitorOption  {
        None = 0,
        RunsOnline = 1,
        RunsOffline = 2,
        Configurable = 4,
        MultiInstance = 8,
        Asynchronous = 16,

        Default = RunsOnline,
        All = RunsOnline | RunsOffline | Configurable | MultiInstance | Asynchronous,
    }

    #endregion
 
    #region IAppExt ...

    /// <summary>
    /// Adds the app's managers to IApp and IGdmAPI. In IdeWorkspace these forward to the IdeApp
    /// given at Initialize, and Connected returns its initialization flag.
    /// </summary>
    public interface IAppExt : IApp, IGdmAPI {
        #region Properties ...

        Dialogs.DialogsManager Dialogs { get; }
        Types.TypesManager Types { get; }
        Data.DataManager Data { get; }
        Security.SecurityManager Security { get; }
        Transforms.TransformManager Transforms { get; }
        Data.IManagedDataActions ManagedAPI { get; }
        ToolsManager Tools { get; }

        Boolean Connected { get; }

        #endregion
    }

    #endregion

    #region IHandlerExt ...

    /// <summary>
    /// A handler of the IDE (handler, plug-in or window) that reaches the app's Ext services and
    /// its settings stores.
    /// </summary>
    public interface IHandlerExt : IHandler, IAppExt, IStoreBase {
    }

    #endregion

    #region IPluginExt ...

    /// <summary>
    /// A plug-in handler that also keeps its own notification subscriptions.
    /// </summary>
    [CLSCompliant(false)]
    public interface IPluginExt : IPlugin, IHandlerExt, ISubscriber {
    }

    #endregion

    #region ISubscriberExt ...

    /// <summary>
    /// Adds registration of other ISubscriber objects to ISubscriber, with Boolean results from
    /// Subscribe and Unsubscribe and a HasSubscribers check.
    /// </summary>
    public interface ISubscriberExt : ISubscriber {
        #region Methods ...

        Boolean Subscribe(ISubscriber subscriber);
        Boolean Unsubscribe(ISubscriber subscriber);

        #endregion

        #region Properties ...

        Boolean HasSubscribers { get; }

        #endregion

        IdeMsgEventArgs SendIdeMessage(Object sender, IdeMsgEventArgs e);
    }

    #endregion

    #region IWorkspaceExt ...

    /// <summary>
    /// Implemented by IdeWorkspace, where Models is null and Initialized is false until Initialize
    /// runs.
    /// </summary>
    public interface IWorkspaceExt {
        IdeModels Models { get; }
        
        Boolean Initialized { get; }
    } 

    #endregion

    #region IDataChartExt ...

    /// <summary>
    /// Combines the chart contract with subscription, persistence and message processing. The
    /// string and ModelUri AddModel forms each come with and without a validate flag.
    /// </summary>
    public interface IDataChartExt : ISubscriber, IPersistence, IDataChart, IMsgProcessor {
        #region Methods ...

        #region AddModel ...

        Boolean AddModel(String uri);
        Boolean AddModel(String uri, Boolean validate);
        Boolean AddModel(ModelUri uri);
        Boolean AddModel(ModelUri uri, Boolean validate);
        Boolean AddModels(IEnumerable<String> uris);
        Boolean AddModels(IEnumerable<String> uris, Boolean validate);

        // Extensibility ...
        Boolean AddModel(ObteTo.DataLibrary.NormeZa normeZa);
        /// <summary>
        /// Takes the DataLibrary item type directly instead of a URI.
        /// </summary>
        Boolean AddModels(IEnumerable<ObteTo.DataLibrary.NormeZa> normeZas);

        #endregion

        #region GetChartData ...

        // Extensibility ...
        IEnumerable<ObteTo.DataLibrary.NormeZa> GetNormeZas();
        /// <summary>
        /// The overloads narrow the returned items by a BaseType or a BaseTypeAttribute, and the
        /// parameterless form applies neither.
        /// </summary>
        IEnumerable<ObteTo.DataLibrary.NormeZa> GetNormeZas(BaseType baseType);

        // Extensibility ...
        IEnumerable<ObteTo.DataLibrary.NormeZa> GetNormeZas(BaseTypeAttribute attributes);

        #endregion

        #region Initialize ...

        /// <summary>
        /// Initialization can start from a server address, an API actions object or the IDE app
        /// extension. Initialized reports whether it has happened.
        /// </summary>
        void Initialize(ServerUri serverUri);
        void Initialize(GdmActions gdmActions);
        void Initialize(IdeAppExt ideApp);

        #endregion

        #endregion

        #region Properties ...

        Boolean Initialized { get; }

        #endregion
    }

    #endregion

    #region IDashboard ...

    public interface IDashboard {
        #region Methods ...

        /// <summary>
        /// EditorBrowsableState.Never hides MainForm and IdeApp from IntelliSense, but both remain
        /// callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Form MainForm { get; }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        IdeAppExt IdeApp { get; }

        IdeMsgEventArgs SendIdeMessage(Object sender, IdeMsgEventArgs e);

        #endregion
    }

    #endregion

    #region ICom ...

    /// <summary>
    /// CLSCompliant(false) exempts this interface from CLS checks. Its members expose the IDE's
    /// menu, pane, folder, explorer, search bar and workspace extensions.
    /// </summary>
    [CLSCompliant(false)]
    public interface IComExt : ICom {
        #region Properties ...

        IdeMenusExt Menus { get; }
        IdePanesExt Panes { get; }
        IdeFoldersExt Folders { get; }
        IdeExplorerExt Explorer { get; }
        IdeSearchBarExt SearchBar { get; }
        IdeWorkspace Workspace { get; }

        #endregion
    }

    #endregion

    #region IExplorerExt ...

    /// <summary>
    /// Extends IExplorer with disposal, so implementers own resources to release. ViewMode is an
    /// IdeViewMode and may hold a combination of its low bits.
    /// </summary>
    [CLSCompliant(false)]
    public interface IExplorerExt : IExplorer, IDisposable {
        #region Properties ...

        IdeViewMode ViewMode { get; }
        IdeBrowserExt Browser { get; }
        FiltersViewExt Filters { get; }

        #endregion

        #region Methods ...

        #region AddToChart ...

        Boolean AddToChart(String uri);
        Boolean AddToChart(IEnumerable<String> uris);
        /// <summary>
        /// The fullest AddToChart form takes validate and activate flags. The other forms take one
        /// URI, a list, or a list paired with a BaseType or a BaseTypeAttribute.
        /// </summary>
        Boolean AddToChart(IEnumerable<String> uris, Boolean validate, Boolean activate);
        Boolean AddToChart(IEnumerable<String> uris, BaseType baseType);
        Boolean AddToChart(IEnumerable<String> uris, BaseTypeAttribute attributes);

        #endregion

        #region SendToChart ...

        void SendToChart(String uri);
        void SendToChart(Int32 cmdId, String name, IEnumerable<String> uris);

        #endregion
        
        #region AddSendToChartCmds ...

        void AddSendToChartCmds(CommandBar cmdBar);
        void AddSendToChartCmds(CommandBar cmdBar, Boolean beginGroup);

        #endregion

        #region AddToWorkspace ...

        void AddToWorkspace(String uri);
        void AddToWorkspace(IEnumerable<String> uris);

        /// <summary>
        /// Declared with new, these are separate members from any same-signature SyncWorkspaces
        /// inherited through IExplorer. A single public method of matching signature satisfies
        /// both.
        /// </summary>
        new void SyncWorkspaces(Model model);
        new void SyncWorkspaces(IEnumerable<Model> models);
        new void SyncWorkspaces(Model model, Boolean children);
        new void SyncWorkspaces(IEnumerable<Model> models, Boolean children);

        #endregion
        
        #region SendToWorkspace ...

        void SendToWorkspace(String uri);
        void SendToWorkspace(Int32 cmdId, String name, IEnumerable<String> uris);

        #endregion
        
        #region AddSendToWorkspaceCmds ...

        void AddSendToWorkspaceCmds(CommandBar cmdBar);
        void AddSendToWorkspaceCmds(CommandBar cmdBar, Boolean beginGroup);

        #endregion
        
        #region AddToGroup ...

        /// <summary>
        /// Groups can be fed either by model ids or by URI strings. CreateGroup takes either ids or
        /// a SearchCriteria.
        /// </summary>
        void AddToGroup(IEnumerable<Int32> ids);
        void AddToGroup(IEnumerable<string> uris);

        #endregion

        #region CreateGroup ...

        void CreateGroup(IEnumerable<int> modelIds);
        void CreateGroup(SearchCriteria criteria);
        #endregion

        #region AddInsertToGroupCmds ...

        void AddInsertToGroupCmds(CommandBar cmdBar);
        void AddInsertToGroupCmds(CommandBar cmdBar, Boolean beginGroup);

        #endregion

        #endregion
    }

    #endregion

    #region IMonitor ...

    /// <summary>
    /// A monitor can be initialized with the IDE app alone or together with an IMonitorInstance
    /// carrying its control, pane and owner. It is also an ISubscriber.
    /// </summary>
    [CLSCompliant(false)]
    public interface IMonitor : ISubscriber {
        void Initialize(IdeAppExt ideApp);
        void Initialize(IMonitorInstance instance, IdeAppExt ideApp);

        void InjectOfflineNotifications(ReadOnlySubscription[] subscriptions);
        void AddOfflineNotification(ReadOnlyNotification notification);
        void AddOfflineNotifications(ReadOnlyNotification[] notifications);
        /// <summary>
        /// HasOfflineNotifications, OfflineNotifications and ClearOfflineNotifications work on the
        /// same held set that the Add and Inject methods supply.
        /// </summary>
        Boolean HasOfflineNotifications { get; }
        List<ReadOnlyNotification> OfflineNotifications { get; }
        void ClearOfflineNotifications();

        void ProcessArgs(String args);
        Int32 OfflineInterval { get; set; }
        /// <summary>
        /// IsOnline and IsOffline are separate members rather than one flag, in line with the
        /// separate RunsOnline and RunsOffline bits of MonitorOption.
        /// </summary>
        Boolean IsOnline { get; }
        Boolean IsOffline { get; }

        DateTime BuildDate { get; }
        String BuildVersion { get; }

        /// <summary>
        /// One form names a Monitor recipient and the other does not. Both return an
        /// IdeMsgEventArgs, the same type they receive.
        /// </summary>
        IdeMsgEventArgs SendIdeMessage(Object sender, Monitor recipient, IdeMsgEventArgs e);
        IdeMsgEventArgs SendIdeMessage(Object sender, IdeMsgEventArgs e);
    }

    #endregion

    #endregion
}
