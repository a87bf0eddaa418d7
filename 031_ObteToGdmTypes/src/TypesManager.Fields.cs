/*
 * The partial's state lives here with no logic of its own. Three groups of private fields follow:
 * the cached type lists, one Sel* field per kind of item for the selections, and one handler list
 * per On* event. Methods in the other parts of the class read and write these fields. The
 * qualified names pick the types of ObteTo.Gdm.API: ObteTo.Gdm.API.GroupTypes,
 * API.DataSubscriptions, API.DataOutputFileInfos and their Sel* counterparts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Types
{
    /// <summary>
    /// The cached lists, the selections the Show* dialogs leave behind and the handler lists of the
    /// events that the other TypesManager pieces read and write (Reset clears the selections).
    /// </summary>
    public partial class TypesManager
    {
        /// <summary>
        /// The base types a free property (PropertyItem) of a type may be given in the property
        /// editors (frmDataType, frmDataSubscription, ShowEditProperties): the scalar kinds.
        /// </summary>
        /// <summary>
        /// Codes of the template views whose first Case / Matrix property gives the default curve and
        /// matrix names (UpdateDefaultCurveInfo/UpdateDefaultMatrixInfo). No file states them; they are
        /// taken to be the default names themselves. A server without such views keeps the defaults.
        /// </summary>
        private const string DEFAULT_CURVE_VIEW = "CURVE";
        private const string DEFAULT_MATRIX_VIEW = "MATRIX";

        /// <summary>
        /// Four scalar kinds; static, so every TypesManager instance shares the same array.
        /// </summary>
        internal static readonly BaseType[] DefaultPropertyTypes = { BaseType.String, BaseType.Numeric, BaseType.DateTime, BaseType.Boolean };

        private CalendarTypes _CalendarTypes;
        private TimeZoneTypes _TimeZoneTypes;
        private Units _Units;
        private ReasonTypes _ReasonTypes;
        private FormulaInfos _Formulas;
        private Templates _Templates;
        private TemplateViews _TemplateViews;
        private NotificationEvents _NotificationEvents;
        private ModelTypes _ModelTypes;
        private LinkTypes _LinkTypes;
        private IdentityTypes _IdentityTypes;
        private ObteTo.Gdm.API.GroupTypes _GroupTypes;
        private EventTypes _EventTypes;
        private EventStatusTypes _EventStatusTypes;
        private DataTypes _DataTypes;
        private DataSuppliers _DataSuppliers;
        private DataPackages _DataPackages;
        private AccessTypes _AccessTypes;
        private API.DataSubscriptions _DataSubscriptions;
        private API.DataOutputFileInfos _DataOutputFiles;
        /// <summary>
        /// Maps an int key to a pair of an AccessorType and a BaseType.
        /// </summary>
        private Dictionary<int, KeyValuePair<AccessorType, BaseType>> _AccessorInfos;
        private NotificationAlerts _AlertGroups;
        private CategoryInfos _Categories;
        private NodeItems _CurrencyProviders;
        /// <summary>
        /// Held as a DataTable, not as one of the typed collections the other caches use.
        /// </summary>
        private DataTable _ForwardContracts;
        /// <summary>
        /// Java time zone ids, kept apart from the plain _TimeZones list below.
        /// </summary>
        private StringCollection _JavaTimeZoneIds;
        private StringCollection _PeriodCodes;
        private NodeItems _Resources;
        private StringCollection _TimeZones;
        private TransformInfos _TransformTypes;
        /// <summary>
        /// A second Units list, separate from _Units.
        /// </summary>
        private Units _SystemUnits;
        /// <summary>
        /// The selections start here. frmCalendarType, for one, sets the manager's SelCalendarType
        /// after every successful create or update.
        /// </summary>
        private AccessType _SelAccessType;
        private NotificationAlert _SelAlertGroup;
        private BaseType _SelBaseType;
        /// <summary>
        /// Typed as ICalendarInfo and distinct from _SelCalendarType below, which holds a concrete
        /// CalendarType.
        /// </summary>
        private ICalendarInfo _SelCalType;
        private CalendarType _SelCalendarType;
        private CategoryInfo _SelCategory;
        private DataContact _SelDataContact;
        private DataContent _SelDataContent;
        private DataContentFile _SelDataContentFile;
        private DataContentSet _SelDataContentSet;
        private DataLicense _SelDataLicense;
        /// <summary>
        /// Uses the API types, like the _DataOutputFiles cache.
        /// </summary>
        private API.DataOutputFileInfo _SelDataOutputFile;
        private DataPackage _SelDataPackage;
        private API.DataSubscription _SelDataSubscription;
        private DataSupplier _SelDataSupplier;
        private DataType _SelDataType;
        private DatasetPackage _SelDatasetPackage;
        private NotificationDigest _SelDigest;
        private EventStatusType _SelEventStatusType;
        private ObteTo.Gdm.API.EventType _SelEventType;
        private FormulaInfo _SelFormula;
        private GroupType _SelGroupType;
        private IdentityType _SelIdentityType;
        private LinkType _SelLinkType;
        private ModelType _SelModelType;
        /// <summary>
        /// A single selected event; _SelNotificationEvents beside it holds a whole collection.
        /// </summary>
        private NotificationEvent _SelNotificationEvent;
        private NotificationEvents _SelNotificationEvents;
        private ReasonType _SelReasonType;
        private NodeItem _SelResource;
        /// <summary>
        /// Uses the same NodeItem type as _SelResource, though no matching source list is cached
        /// here.
        /// </summary>
        private NodeItem _SelSource;
        private Template _SelTemplate;
        /// <summary>
        /// The property collection of a template, beside the single _SelTemplateProperty below.
        /// </summary>
        private TemplateProperties _SelTemplateProperties;
        private TemplateProperty _SelTemplateProperty;
        private TemplateView _SelTemplateView;
        private TimeZoneType _SelTimeZoneType;
        private TransformInfo _SelTransform;
        private Unit _SelUnit;

        /// <summary>
        /// The only list of plain EventHandler; every other list below holds ExecutionEventHandler.
        /// </summary>
        private List<EventHandler> e_OnAlertGroupsChanged;
        /// <summary>
        /// Each list holds the subscribers of one On* event, named after the kind of item it
        /// concerns.
        /// </summary>
        private List<ExecutionEventHandler> e_OnAccessType;
        private List<ExecutionEventHandler> e_OnAlertGroup;
        private List<ExecutionEventHandler> e_OnCalendarType;
        private List<ExecutionEventHandler> e_OnCategory;
        /// <summary>
        /// Currency providers and period codes have cached lists above but no Sel* field.
        /// </summary>
        private List<ExecutionEventHandler> e_OnCurrencyProvider;
        private List<ExecutionEventHandler> e_OnDataContact;
        private List<ExecutionEventHandler> e_OnDataContent;
        private List<ExecutionEventHandler> e_OnDataContentSet;
        private List<ExecutionEventHandler> e_OnDataContentFile;
        private List<ExecutionEventHandler> e_OnDataLicense;
        private List<ExecutionEventHandler> e_OnDataOutputFile;
        private List<ExecutionEventHandler> e_OnDataPackage;
        private List<ExecutionEventHandler> e_OnDataSubscription;
        private List<ExecutionEventHandler> e_OnDataSupplier;
        private List<ExecutionEventHandler> e_OnDataType;
        private List<ExecutionEventHandler> e_OnDatasetPackage;
        private List<ExecutionEventHandler> e_OnEventStatusType;
        private List<ExecutionEventHandler> e_OnEventType;
        private List<ExecutionEventHandler> e_OnFormula;
        private List<ExecutionEventHandler> e_OnGroupType;
        private List<ExecutionEventHandler> e_OnIdentityType;
        private List<ExecutionEventHandler> e_OnLinkType;
        private List<ExecutionEventHandler> e_OnModelType;
        private List<ExecutionEventHandler> e_OnNotificationEvent;
        private List<ExecutionEventHandler> e_OnPeriodCode;
        private List<ExecutionEventHandler> e_OnReasonType;
        private List<ExecutionEventHandler> e_OnResource;
        private List<ExecutionEventHandler> e_OnSource;
        private List<ExecutionEventHandler> e_OnTemplate;
        private List<ExecutionEventHandler> e_OnTemplateView;
        private List<ExecutionEventHandler> e_OnTimeZoneType;
        /// <summary>
        /// Pairs with the _TransformTypes cache and _SelTransform.
        /// </summary>
        private List<ExecutionEventHandler> e_OnTransformType;
        /// <summary>
        /// Pairs with the _Units cache and _SelUnit.
        /// </summary>
        private List<ExecutionEventHandler> e_OnUnitType;
    }
}
