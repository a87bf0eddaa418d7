/*
 * This part of TypesManager connects the dialogs inherited from DialogsManager to a GdmActions API
 * object and to helper managers for security, tools and transforms, handing most store and
 * selection state through to the base class. The constructor stores the API, loads help topics and
 * registers every report and import/export handler, so the API must exist before anything reads
 * policy, license or server data. SecurityManager and TransformManager are created on first
 * access, but the tools manager is only ever assigned from outside. The reason dialogs filter
 * reason types by category and offer an add-new callback only when policy allows creating them.
 * The report shortcuts build a ReportTask from a data object and its handler, then pass it to the
 * transform manager.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using System.Data;
using System.Windows.Forms;
using AxXtremeReportControl;

using Ixbetia.WinACL;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Transforms;

using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Security;

using ObteTo.Gdm.Extensibility;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremePropertyGrid;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;


namespace ObteTo.Gdm.Types
{
	//################################################################################
	#region TypesManager Class
	public partial class TypesManager : DialogsManager, IGdmAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
	{
		/// <summary>
		/// Set once by the constructor and cleared in Dispose; the policy, feature, server and
		/// version properties read straight from it, so they fail once it is null.
		/// </summary>
		private GdmActions _API;

		/// <summary>Object to to handle all Report Transforms (Import/Export/Report)</summary>
		private TransformManager _Transforms;

		/// <summary>Object to to handle all Security Policy requirments</summary>
		private SecurityManager _Security;

		/// <summary>
		/// Unlike the security and transform managers, this is never created lazily; it stays null
		/// until a caller assigns IToolsContext.Tools.
		/// </summary>
		private IToolsManager _Tools;

        /// <summary>
        /// Backing list for the OnStatus event; it stays null until the first handler subscribes.
        /// </summary>
        private List<OnStatusEventHandler> e_OnStatus;

		//##################################################
		#region Report Type
		public ReasonDialogResult ShowReasonDialog(ReasonDialogInfo taskInfo, IWin32Window owner = null)
        {
			// Every ShowReasonDialog and ShowSaveDialog overload ends in the four-argument
			// ShowSaveDialog; overloads without a category use ReasonCategory.General.
			return ShowSaveDialog(taskInfo, ReasonCategory.General, owner);
        }

        public ReasonDialogResult ShowReasonDialog(ReasonDialogInfo taskInfo, ReasonCategory category, IWin32Window owner = null)
        {
			return ShowSaveDialog(taskInfo, category, owner);
        }

        public ReasonDialogResult ShowSaveDialog(ReasonDialogInfo taskInfo, IWin32Window owner = null)
		{
			return ShowSaveDialog(taskInfo, ReasonCategory.General, owner);
		}

		public ReasonDialogResult ShowSaveDialog(ReasonDialogInfo taskInfo, ReasonCategory category, IWin32Window owner = null)
		{
			WaitCursor.Show();

			// Without create permission for reason types, null is passed in place of the add
			// callback, so the dialog gets the filtered list but no way to add a new entry.
			if (!PolicyControl.CanCreate(MetaType.ReasonTypes))
            {
				// Only reason types whose Category equals the requested one are offered; for
				// example, asking for General leaves out every non-General entry. ToArray fixes
				// the list at the moment the dialog opens.
				return base.ShowReasonDialog(taskInfo, ReasonTypes.Where(p => p.Category == category).ToArray(), null, owner);
			}

			return base.ShowReasonDialog(taskInfo, ReasonTypes.Where(p => p.Category == category).ToArray(), () =>
			{
				// The callback returns null when the add dialog closes with anything other than
				// OK; otherwise it returns SelReasonType as it stands after that dialog.
				if (this.ShowAddReasonType(category) != System.Windows.Forms.DialogResult.OK)
				{
					return null;
				}

				return SelReasonType;
			}, owner);
		}
		#endregion

        //################################################################################

        public StringCollection SelUris
        {
            get
            {
                return base.SelUris;
            }

            protected internal set
            {
                base.SelUris = value;
            }
        }

		/// <summary>
		/// Clears each selection field held by this part of the class, then lets the base class
		/// clear its own state. _SelBaseType is a value with no null, so BaseType.None serves as
		/// its empty value.
		/// </summary>
		public void Reset()
		{
			_SelDigest = null;
            _SelAlertGroup = null;
            _SelNotificationEvent = null;
            _SelNotificationEvents = null;

            _SelCategory = null;
            _SelTemplateProperty = null;
			_SelTemplate = null;
			_SelBaseType = BaseType.None;
			_SelAccessType = null;
			_SelDataType = null;
			_SelGroupType = null;
			_SelModelType = null;
			_SelIdentityType = null;
			_SelEventType = null;
			_SelEventStatusType = null;
			_SelCalendarType = null;
			_SelCalType = null;
			_SelDataContentFile = null;
			_SelDataContentSet = null;
			_SelDatasetPackage = null;
			_SelDataContent = null;
			_SelDataPackage = null;
			_SelDataSupplier = null;
			_SelDataContact = null;
			_SelDataLicense = null;
			_SelUnit = null;
			_SelTransform = null;
			_SelDataSubscription = null;
            _SelDataContentSet = null;

            // The base reset runs after the fields here have been cleared.
            base.Reset();
		}

        public DialogResult DialogResult
        {
            get
            {
                return base.DialogResult;
            }

            protected internal set
            {
                base.DialogResult = value;
            }
        }

        protected internal bool HasStore
        {
            get
            {
                return base.HasStore;
            }
        }

        protected internal IStoreBase Store
        {
            get
            {
                return base.Store;
            }

            set
            {
                base.Store = value;
            }
        }

        protected internal StoreBase AppStore
        {
            get
            {
                return base.AppStore;
            }
        }

        protected internal bool HasAppStore
        {
            get
            {
                return base.HasAppStore;
            }
        }

        protected internal bool HasServerStore
        {
            get
            {
                return base.HasServerStore;
            }
        }

        protected internal StoreBase ServerStore
        {
            get
            {
                return base.ServerStore;
            }
        }

        /// <summary>
        /// Reports only whether a tools manager has been assigned; Tools below returns the same
        /// field and may therefore give null.
        /// </summary>
        protected internal bool HasTools => _Tools != null;

        protected internal IToolsManager Tools
        {
            get
            {
                return ((IToolsContext)this).Tools;
            }
        }

        bool IToolsContext.HasTools
		{
			get { return HasTools; }
		}

		IToolsManager IToolsContext.Tools
        {
            get { return _Tools; }
            set { _Tools = value; }
        }

        /// <summary>
        /// Because the Security getter creates the manager on demand, this is false only until the
        /// first read of Security or until someone assigns null.
        /// </summary>
        protected internal bool HasSecurity => _Security != null;

        protected internal SecurityManager Security
        {
            get
            {
                return ((ISecurityContext)this).Security;
            }
        }

        bool ISecurityContext.HasSecurity
		{
			get { return HasSecurity; }
		}

		SecurityManager ISecurityContext.Security
		{
			// Built on first read from the current API and this instance, then cached. Setting
			// null makes the next read build a new one, so _API must already be set.
			get { return _Security ?? (_Security = new SecurityManager(API, this)); }
			set { _Security = value; }
		}

        protected internal bool HasTransforms => _Transforms != null;

        protected internal TransformManager Transforms
        {
            get
            {
                return ((ITransformContext)this).Transforms;
            }
        }

        bool ITransformContext.HasTransforms
		{
			get { return HasTransforms; }
		}

		TransformManager ITransformContext.Transforms
		{
			// Same lazy pattern as Security: the first read builds a TransformManager from API and
			// this, and every report shortcut below goes through it.
			get { return _Transforms ?? (_Transforms = new TransformManager(API, this)); }
			set { _Transforms = value; }
		}

		//##################################################
		private void InitializeTransformHandlers()
		{
			// Called from the constructor, so each new TypesManager registers this full set of
			// report handlers and import/export handlers. Some handlers receive this instance and
			// others are built without it.
			ReportHandler.AddHandler(new AccessTypeReportHandler());
			ReportHandler.AddHandler(new DataTypeReportHandler(this));
			ReportHandler.AddHandler(new GroupTypeReportHandler());
			ReportHandler.AddHandler(new ModelTypeReportHandler());
			ReportHandler.AddHandler(new IdentityTypeReportHandler());
			ReportHandler.AddHandler(new EventTypeReportHandler());
			ReportHandler.AddHandler(new EventStatusTypeReportHandler());
			ReportHandler.AddHandler(new LinkTypeReportHandler());
			ReportHandler.AddHandler(new ReasonTypeReportHandler());
			ReportHandler.AddHandler(new TimeZoneTypeReportHandler());
			ReportHandler.AddHandler(new CalendarTypeReportHandler());
			ReportHandler.AddHandler(new UnitReportHandler());

            ReportHandler.AddHandler(new NotificationReportHandler(this));
            ReportHandler.AddHandler(new NotificationEventReportHandler());

            // The Meta Types format entry is registered ahead of the import/export handlers that
            // follow; its label and icon come from the resource modules.
            ImportExportFormatHandler.AddHandler(ImportExportFormatHandler.NewHandler(TransformFormat.GDMXGD21, "Meta Types", ResModule.LoadResString(122), GlobalResources.LoadGlbResIcon(1100), 1100));
			ImportExportHandler.AddHandler(new DataTypeImportExportHandler(this));
			ImportExportHandler.AddHandler(new GroupTypeImportExportHandler(this));
			ImportExportHandler.AddHandler(new ModelTypeImportExportHandler(this));
			ImportExportHandler.AddHandler(new IdentityTypeImportExportHandler(this));
			ImportExportHandler.AddHandler(new EventTypeImportExportHandler(this));
			ImportExportHandler.AddHandler(new CalendarTypeImportExportHandler(this));
			ImportExportHandler.AddHandler(new LinkTypeImportExportHandler(this));
			ImportExportHandler.AddHandler(new ReasonTypeImportExportHandler(this));
			ImportExportHandler.AddHandler(new TimeZoneTypeImportExportHandler(this));
            ImportExportHandler.AddHandler(new NotificationEventImportExportHandler(this));
            ImportExportHandler.AddHandler(new NotificationAlertImportExportHandler(this));
            ImportExportHandler.AddHandler(new FormulaImportExportHandler(this));
            ImportExportHandler.AddHandler(new UnitImportExportHandler(this));
			ImportExportHandler.AddHandler(new TransformImportExportHandler(this));
			
			ImportExportHandler.AddHandler(new TemplateImportExportHandler(this));
			ImportExportHandler.AddHandler(new DataContentImportExportHandler(this));
			ImportExportHandler.AddHandler(new DataContentSetImportExportHandler(this));
			ImportExportHandler.AddHandler(new DataContentFileImportExportHandler(this));
			ImportExportHandler.AddHandler(new DataSupplierImportExportHandler(this));
			ImportExportHandler.AddHandler(new DataPackageImportExportHandler(this));
			ImportExportHandler.AddHandler(new DataSubscriptionImportExportHandler(this));
			ImportExportHandler.AddHandler(new DataOutputFileImportExportHandler(this));
			ImportExportHandler.AddHandler(new DataQualityImportExportHandler(this));
		}

		//##################################################

		ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo => ServerInfo;

        protected internal ReadOnlyPropertyItems ServerInfo
        {
            get
            {
                // Reads through the API property, while the properties below read _API directly;
                // both refer to the same field.
                return API.ServerInfo;
            }
        }


        LicenseControl IGdmBaseAPI.LicenseControl => LicenseControl;

        protected internal LicenseControl LicenseControl
        {
            get
            {
                return API.LicenseControl;
            }
        }


        PolicyControl IGdmBaseAPI.PolicyControl => PolicyControl;

        protected internal PolicyControl PolicyControl
        {
            get
            {
                return _API.PolicyControl;
            }
        }

        FeatureControl IGdmBaseAPI.FeatureControl => FeatureControl;

        protected internal FeatureControl FeatureControl
        {
            get
            {
                return _API.FeatureControl;
            }
        }

		ServerUri IGdmBaseAPI.ServerUri => ServerUri;

        protected internal ServerUri ServerUri
        {
            get
            {
                return _API.ServerUri;
            }
        }

		System.Version IGdmBaseAPI.VersionInfo => VersionInfo;

        protected internal System.Version VersionInfo
        {
            get
            {
                return _API.VersionInfo;
            }
        }

		GdmActions IGdmAPI.API => API;

		GdmBaseActions IGdmBaseAPI.API => API;

        /// <summary>
        /// Returns null after Dispose, since Dispose clears _API.
        /// </summary>
        protected internal GdmActions API => _API;

        //##################################################

        public override void Dispose()
        {
	        // Order matters: Reset clears selections and base state while the API is still set,
	        // then the API reference is dropped, and base.Dispose runs last.
	        Reset();
            _API = null;
	        base.Dispose();
		}


        //##################################################

        public event OnStatusEventHandler OnStatus
        {
            add
            {
                // The list is created on the first subscription; adding the same handler twice
                // adds it twice.
                if (e_OnStatus == null) e_OnStatus = new List<OnStatusEventHandler>();
                e_OnStatus.Add(value);
            }

            // Does nothing when no handler was ever added; List.Remove removes only the first
            // matching entry.
            remove { e_OnStatus?.Remove(value); }
        }

        protected internal void RaiseOnStatus(object sender, StatusEventArgs e)
        {
            // Handlers run in the order they were added, and null entries are skipped. An
            // exception from one handler stops the ones after it and reaches the caller.
            e_OnStatus?.ForEach(h => h?.Invoke(sender, e));
        }

        //##################################################
        //##################################################

        public TypesManager(ServerUri uri) : this(new GdmActions(uri))
        {
        }

        /// <summary>
        /// The ServerUri constructor chains here with a new GdmActions, so both constructors follow
        /// the same setup path.
        /// </summary>
        public TypesManager(GdmActions actions)
		{
            _API = actions;

			// Help topics are loaded from embedded resource data before the handlers are
			// registered.
			HelpManager.SetHelpTopics(ResModule.LoadResData("HELPTOPICS"));

			InitializeTransformHandlers();
		}


        #region HolidayCalendarReport

        public DialogResult ShowHolidayCalendarReport(CalendarType type, RangeUri range, IWin32Window owner = null, bool modeless = false)
		{
			// The type and range are passed to the report data as given, without cloning.
			return Transforms.ShowReport(new ReportTask(new HolidayCalendarReportHandler.ReportData(type, range), new HolidayCalendarReportHandler()), owner, modeless);
		}

        #endregion

        #region CalendarReport

        public DialogResult ShowCalendarReport(RangeUri quoting, IWin32Window owner = null, bool modeless = false)
		{
			return ShowCalendarReport(quoting, null, owner, modeless);
		}

		public DialogResult ShowCalendarReport(RangeUri quoting, RangeUri rollover, IWin32Window owner = null, bool modeless = false)
		{
			// Each range is cloned, so the report works on its own copies rather than the caller's
			// objects. quoting is dereferenced and must not be null; rollover may be null and is
			// passed on as null.
			return Transforms.ShowReport(new ReportTask(new CalendarReportHandler.ReportData(quoting.Clone(), rollover?.Clone()), new CalendarReportHandler(this)), owner, modeless);
	   	}
		#endregion

		#region RolloverExpiryReport

		public DialogResult ShowRolloverExpiryReport(string rollover, RangeUri range, IWin32Window owner = null, bool modeless = false)
		{
			// The calendar type is looked up by name through CalendarTypes.Find before the typed
			// overload runs.
			return ShowRolloverExpiryReport(CalendarTypes.Find(rollover), range, owner, modeless);
		}

		public DialogResult ShowRolloverExpiryReport(CalendarType type, RangeUri range, IWin32Window owner = null, bool modeless = false)
		{
			// range may be null here; it is cloned only when present.
			return Transforms.ShowReport(new ReportTask(new RolloverExpiryReportHandler.ReportData(type, range?.Clone()), new RolloverExpiryReportHandler(this)), owner, modeless);
		}

		#endregion

		#region StandardTimersReport

		public DialogResult ShowCronFiringReport(StandardTimer timer, RangeUri range, IWin32Window owner = null, bool modeless = false)
		{
			// Unlike the calendar reports, the range is passed without cloning.
			return Transforms.ShowReport(new ReportTask(new TimerFiringReportHandler.ReportData(timer, range), new TimerFiringReportHandler()), owner, modeless);
		}
		#endregion

		protected override ICalendarInfo ShowCopyCalendar(ICalendarInfo type)
		{
			// The source type is stored before the selection dialog opens, and TypeDialog_OnAction
			// is set as the callback for that dialog. Only standard calendar types are offered; a
			// result other than OK returns null, otherwise SelCalendarType is returned.
			_SelCalType = type;

			Callback = new DialogActionEventHandler(TypeDialog_OnAction);

			Description = ResModule.LoadResString(370);
			if (ShowSelectType(MetaType.CalendarTypes, CalendarBaseType.Standard) != DialogResult.OK)
				return null;

			return SelCalendarType;
		}

	}
	#endregion
}
