/*
 * Wraps seven per-area web service clients (server admin, license, security, audit, notification,
 * transform and formula) behind one facade whose methods mostly forward to the matching actions
 * object. Connect creates all the actions objects at once when the URI asks for early binding and
 * has a version. Otherwise each property creates its object on first use. Disconnect disposes them
 * and clears them. The notification, transform and formula services get OnAfterInvoke attached
 * when ServerUri.Options is above zero, which applies meta-type policies and enforces formula
 * relations on each result. Policy, feature and license controls and the server properties are
 * cached in fields, built partly from parallel server queries, and an optional host can supply the
 * controls instead.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Web.Services;
using System.Web.Services.Configuration;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.OpenID;
using ObteTo.Gdm.Core;

#endregion

namespace ObteTo.Gdm.API
{
	#region IServerActions Interface

	/// <summary>
	/// This interface exposes the classes available on the referenced GDM server.
	/// </summary>
	/// <remarks>
	/// All members exposed by this interface have been 
	/// implemented using remote web method calls against a
	/// GDM server.
	/// </remarks>
	[GuidAttribute("9623E11E-2AE8-460A-BFEB-10248C0C6EBE")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_GdmBaseActions))]
	public partial class GdmBaseActions : ServiceActions, _GdmBaseActions, IServerConnection, ObteTo.Gdm.Core.IException, IGdmBaseAPI
	{
		/// <summary>
		/// Optional outer API, set once by the constructor. When it is non-null, PolicyControl,
		/// FeatureControl and LicenseControl come from it instead of from this instance's own
		/// server calls.
		/// </summary>
		private readonly IGdmBaseAPI _Host;
		#region Member variables

		#region Global variables

		/// <summary>
		/// Cache for LicenseControl, filled on first read and cleared by Reset and Disconnect.
		/// </summary>
		private LicenseControl _LicenseCtl;

		/// <summary>
		/// Cache for FeatureControl. It is built from PolicyControl, so every path that clears
		/// _PolicyCtl clears this too, and SyncPolicyControl rebuilds it only if it was already
		/// built.
		/// </summary>
		private FeatureControl _FeatureCtl;

		/// <summary>
		/// Cache for PolicyControl. Null means not yet built, which SyncPolicyControl treats as
		/// nothing to synchronize.
		/// </summary>
		private PolicyControl _PolicyCtl;

		/// <summary>
		/// Handler list behind OnSyncPolicies; it stays null until the first subscription.
		/// </summary>
		private List<EventHandler> e_OnSyncPolicies;

		#endregion
		
		#region Service variables

		/// <summary>
		/// The seven actions objects below stay null until Connect or their properties create them.
		/// SetPassword, Abort and CancelAsync reach only those that exist, and Disconnect disposes
		/// and nulls each one.
		/// </summary>
		private AuditActions _AuditActions;

		private FormulaActions _FormulaActions;

		private LicenseActions _LicenseActions;

		private NotificationActions _NotificationActions;

		private SecurityActions _SecurityActions;

		private ServerAdminActions _ServerActions;

		private TransformActions _TransformActions;

		#endregion

		#region Read-Only Properties

		#region Object properties

		/// <summary>
		/// Builds a fresh control for the login held on the server URI, bypassing the _PolicyCtl
		/// cache.
		/// </summary>
		public virtual PolicyControl GetPolicyControl()
		{
			return GetPolicyControl(base.ServerUri.LoginId);
		}

		/// <summary>
		/// Builds a policy control for loginId from the user record, the SECURITY_DOMAIN server
		/// settings, the user's policies and workgroup names. These are fetched on parallel tasks,
		/// and any result still missing afterwards is fetched again on this thread. The result is
		/// not stored in _PolicyCtl; the PolicyControl property and SyncPolicyControl do that.
		/// </summary>
		public virtual PolicyControl GetPolicyControl(string loginId)
		{
			// Clears an earlier error first, so Exception afterwards reflects only this build.
			base.ClearException();

			// A host supplies its own cached control, so none of the server queries below run.
			if (_Host != null)
			{
				return _Host.PolicyControl;
			}

			// Declared outside the try blocks so the fallbacks after them can see what the
			// parallel pass produced, or null if it failed.
			var user = null as User;
			var serverSettings = null as ServerSettings;
			var policies = null as Policies;
			var wgNames = null as string[];

			Task[] taskArray;
			
			// Servers reporting version 6.0.0 or later answer per-user policy and workgroup-name
			// queries directly. Older servers take the policy-group path in the else branch.
			if (Is6X)
			{
				try
				{
					// ServerInfo's value is never read here. Running it fills the lazily cached
					// _ServerInfo that MergeServerSettings reads below. Results are picked by
					// array position, so the order of these tasks must match the index reads that
					// follow.
					Task<object>[] taskList =
					{
						Task.Run<object>(() => ServerInfo),
						Task.Run<object>(() => GetServerSettings("SECURITY_DOMAIN")),
						Task.Run<object>(() => GetUser(loginId)),
						Task.Run<object>(() => GetUserPolicies(loginId)),
						Task.Run<object>(() => GetUserWorkgroupNames(loginId))
					};

					taskArray = taskList;
					
					// Blocks until every task ends. If any task faults, WaitAll throws an
					// AggregateException, the catch records it, and none of the assignments below
					// run.
					Task.WaitAll(taskArray);

					serverSettings = (taskList[1].Result as ServerSettings);
					user = (taskList[2].Result as User);
					// The as casts turn a wrong or null result into null instead of throwing. Null
					// then triggers one more synchronous policy request.
					policies = (taskList[3].Result as Policies) ?? GetUserPolicies(loginId);
					// A missing name list is likewise requested again, then copied into a plain
					// array through its CollectionBase<string> base.
					wgNames = ((CollectionBase<string>)((taskList[4].Result as StringCollection) ?? GetUserWorkgroupNames(loginId))).ToArray();
				}
				catch (Exception e)
				{
					// The failure is stored rather than thrown, so the method still returns a
					// PolicyControl. Settings and user are fetched again below, while policies and
					// wgNames keep null.
					Exception = new ExceptionEventArgs(e);
				}
			}
			else
			{
				try
				{
					// The same parallel pattern with four tasks. Policy groups replace the
					// separate policy and workgroup-name queries.
					Task<object>[] taskList =
					{
						Task.Run<object>(() => ServerInfo),
						Task.Run<object>(() => GetServerSettings("SECURITY_DOMAIN")),
						Task.Run<object>(() => GetUser(loginId)),
						Task.Run<object>(() => GetPolicyGroups(loginId))
					};

					taskArray = taskList;
					
					Task.WaitAll(taskArray);

					serverSettings = (taskList[1].Result as ServerSettings);
					user = (taskList[2].Result as User);
					// A missing result becomes an empty PolicyGroups, so MergePolicies and the
					// Select below see no null; an empty collection yields an empty name array.
					var policyGroups = (taskList[3].Result as PolicyGroups) ?? new PolicyGroups();
					policies = PolicyControl.MergePolicies(policyGroups);
					// Workgroup names on this path are the policy group names. For example, groups
					// named A and B give wgNames of A and B, in that order.
					wgNames = policyGroups.Select(pg => pg.Name).ToArray();
				}
				catch (Exception e)
				{
					Exception = new ExceptionEventArgs(e);
				}
			}

			// Runs after either branch. A null settings result, including one after a caught
			// failure, is fetched once more, then merged with ServerInfo. ServerInfo is itself
			// fetched here if the parallel pass did not cache it.
			serverSettings = PolicyControl.MergeServerSettings(serverSettings ?? GetServerSettings("SECURITY_DOMAIN"), this.ServerInfo);

			// A user missing after the parallel pass is requested once more. The new control's
			// flags are then handed to ServerGlobals, which ResetPolicyControl later clears.
			var pc = new PolicyControl(user ?? GetUser(loginId), policies, wgNames, serverSettings);
			ServerGlobals.SetPolicyControlInfo(pc.Flags);

			return pc;
		}

		/// <summary>
		/// Built once and cached. When UsePolicies is off on the server URI, a default
		/// PolicyControl is cached instead, and no server call is made.
		/// </summary>
		public override PolicyControl PolicyControl
		{
			get
			{
				return (_PolicyCtl ?? (_PolicyCtl = ((base.ServerUri.UsePolicies)? GetPolicyControl(base.LoginId) : new PolicyControl())));
			}
		}

		/// <summary>
		/// Cached on first read. Building it reads PolicyControl, which may itself trigger the
		/// policy queries.
		/// </summary>
		public override FeatureControl FeatureControl
		{
			get
			{
				return (_FeatureCtl ?? (_FeatureCtl = GetFeatureControl()));
			}
		}

		public virtual FeatureControl GetFeatureControl()
		{
			// Without a host, combines the current PolicyControl with the server Version; with a
			// host, returns the host's FeatureControl.
			return ((_Host == null)? new FeatureControl(this.PolicyControl, this.Version) : _Host.FeatureControl);
		}

		#endregion

		#region Other members

		/// <summary>
		/// Clears the ServerGlobals flags set by GetPolicyControl and both caches, so the next
		/// PolicyControl or FeatureControl read rebuilds from the server.
		/// </summary>
		public virtual void ResetPolicyControl()
		{
			ServerGlobals.ResetPolicyControlInfo();

			_PolicyCtl  = null;
			_FeatureCtl = null;
		}

		public virtual bool SyncPolicyControl()
		{
			// Returns false, with no server call and no event, when policies are off or nothing is
			// cached yet; this method never creates the control lazily.
			if (!base.ServerUri.UsePolicies || _PolicyCtl == null)
			{
				return false;
			}

			// The policy control is rebuilt before the feature control because GetFeatureControl
			// reads PolicyControl.
			_PolicyCtl = GetPolicyControl(base.LoginId);

			if (_FeatureCtl != null)
			{
				_FeatureCtl = GetFeatureControl();
			}

			// Subscribers run only after both caches hold the new controls.
			RaiseOnSyncPolicies(this, EventArgs.Empty);

			return true;
		}

		/// <summary>
		/// Hidden from editors. Updates the cached control in place from the given user without
		/// querying the server, raises no event, and returns false when nothing is cached. Unlike
		/// the parameterless overload, it does not check UsePolicies.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool SyncPolicyControl(User user)
		{
			if (_PolicyCtl == null)
			{
				return false;
			}

			_PolicyCtl.Synchronize(user);

			return true;
		}
		
		/// <summary>
		/// Attached to the notification, transform and formula services when ServerUri.Options is
		/// above zero, and called after each of their web method calls.
		/// </summary>
		protected virtual void OnAfterInvoke(object sender, InvokeEventArgs e)
	    {
			// Only a response whose first result parameter is non-null is touched. Policies are
			// applied first when ApplyPolicies is set, then formula relations when
			// EnforceRelations is set.
			if (e.HasResParameters && e.ResParameters[0] != null)
			{
				if (base.ServerUri.ApplyPolicies)
				{
					((PolicyControl)this.PolicyControl).ApplyMetaTypePolicies(e);
				}

				if (base.ServerUri.EnforceRelations)
				{
					EnforceTypeRelations(e);
				}
			}

			// The event is marked handled in every case, including when nothing was applied.
			e.Handled = true;
	    }

		#endregion

		#endregion

		#region Methods

		/// <summary>
		/// Dispatches on the runtime type of the first result parameter. Formula arrays and single
		/// formulas, formula branch arrays and single branches each get their EnforceRelations
		/// call. Returns true only for those four types; a missing or null parameter, or any other
		/// type, returns false.
		/// </summary>
		internal static bool EnforceTypeRelations(InvokeEventArgs e)
		{
			if (!e.HasResParameters || e.GetResParameter(0) == null)
			{
				return false;
			}

			var resParam = e.GetResParameter(0);

			// Array checks come first, but the four types do not overlap, so only one branch can
			// match.
			if (resParam is Formula[])
			{
				Formulas.EnforceRelations((Formula[])resParam);

				return true;
			}
			else if (resParam is Formula)
			{
				((Formula)resParam).EnforceRelations();

				return true;
			}
			else if (resParam is FormulaBranch[])
			{
				FormulaBranches.EnforceRelations((FormulaBranch[])resParam);

				return true;
			}
			else if (resParam is FormulaBranch)
			{
				((FormulaBranch)resParam).EnforceRelations();

				return true;
			}

			return false;
		}

		protected virtual void OnBeforeInvoke(object sender, InvokeEventArgs e)
		{
		}

		#endregion
		
		#region Events

		/// <summary>
		/// Custom accessors keep handlers in e_OnSyncPolicies. Adding the same handler twice
		/// registers it twice, remove drops one occurrence, and removing before any add does
		/// nothing.
		/// </summary>
		public event EventHandler OnSyncPolicies
		{
			add { (e_OnSyncPolicies ?? (e_OnSyncPolicies = new List<EventHandler>())).Add(value); }
			remove { if (e_OnSyncPolicies != null) e_OnSyncPolicies.Remove(value); }
		}

		/// <summary>
		/// Raised by SyncPolicyControl after both controls are rebuilt.
		/// </summary>
		protected internal void RaiseOnSyncPolicies(object sender, EventArgs e)
		{
			if ((e_OnSyncPolicies != null))
			{
				// Iterates a copy of the list, so a handler may subscribe or unsubscribe while the
				// event is raised. Null entries are skipped, and an exception from one handler
				// stops the handlers after it.
				e_OnSyncPolicies.ToList().ForEach(h => { if (h != null) h(sender, e); });
			}
		}

		#endregion
	}

	#endregion

	#region GdmBaseActions Class

	partial class GdmBaseActions
	{
		#region Read-Only Properties

		#region Object properties

		/// <summary>
		/// Cached server system properties, cleared by Reset and Disconnect.
		/// </summary>
		private ReadOnlyPropertyItems _ServerInfo;

		public override ReadOnlyPropertyItems ServerInfo
		{
			get
			{
				// The first read fetches the system properties through the server admin service
				// and keeps a read-only wrapper. GetPolicyControl depends on this value when
				// merging settings.
				return (_ServerInfo ?? (_ServerInfo = GetSystemProperties().AsReadOnly()));
			}
		}

		public override LicenseControl LicenseControl
		{
			get
			{
				// Cached on first read. Without a host, building it costs one license info
				// request.
				return (_LicenseCtl ?? (_LicenseCtl = this.GetLicenseControl()));
			}
		}

		public virtual LicenseControl GetLicenseControl()
		{
			return ((_Host == null)? new LicenseControl(this.GetLicenseInfo()) : _Host.LicenseControl);
		}

		#endregion

		#region Other properties

		/// <summary>
		/// The version gates compare VersionInfo against fixed version strings. Is6X selects the
		/// policy query path in GetPolicyControl.
		/// </summary>
		public bool SupportsFormulas
		{
			get { return (VersionInfo.IsGreaterThanEqualTo("5.3")); }
		}

		public bool SupportsAgreements
		{
			get { return (VersionInfo.IsGreaterThanEqualTo("4.4.9")); }
		}

		public bool Is5X
		{
			get { return (VersionInfo.IsGreaterThanEqualTo("5.0.0")); }
		}

		public bool Is6X
		{
			get { return (VersionInfo.IsGreaterThanEqualTo("6.0.0")); }
		}

		#region New Members

		/// <summary>
		/// The NewInstance overloads forward to the generic NewInstance with GdmBaseActions as the
		/// type argument, passing along a timeout, credentials or options.
		/// </summary>
		public GdmBaseActions NewInstance()
		{
			return this.NewInstance<GdmBaseActions>();
		}

		public GdmBaseActions NewInstance(int timeout)
		{
			return this.NewInstance<GdmBaseActions>(timeout);
		}

		public GdmBaseActions NewInstance(string username, string password)
		{
			return this.NewInstance<GdmBaseActions>(username, password);
		}

		public GdmBaseActions NewInstance(ServerOption options)
		{
			return this.NewInstance<GdmBaseActions>(options);
		}
		
		#endregion

		#endregion

		#endregion
		
		#region Method Members

		/// <summary>
		/// Authenticates first, then creates the actions objects if early binding applies, then
		/// makes the base connection.
		/// </summary>
		public override void Connect(ServerUri uri)
		{
			// A False result copies the URI's error into Exception, but connecting still
			// continues.
			if (uri.Authenticate() == TriState.False)
			{
				Exception = uri.Exception;
			}
			
			// Only when the URI asks for early binding and carries a version are all seven actions
			// objects created here. Otherwise their properties create them on first use.
			if (uri.EarlyBinding && uri.HasVersion)
			{
				_ServerActions = new ServerAdminActions(this, uri);
				_LicenseActions = new LicenseActions(this, uri);
				_SecurityActions = new SecurityActions(this, uri);
				_AuditActions = new AuditActions(this, uri);
				_NotificationActions = new NotificationActions(this, uri);
				_TransformActions = new TransformActions(this, uri);
				_FormulaActions = new FormulaActions(this, uri);
				
				// Uses the same Options test as the lazy getters and Disconnect, so each of these
				// three services gets the handler attached once and detached once.
				if (uri.Options > 0)
				{
					_NotificationActions.Service.OnAfterInvoke += OnAfterInvoke;
					_TransformActions.Service.OnAfterInvoke    += OnAfterInvoke;
					_FormulaActions.Service.OnAfterInvoke      += OnAfterInvoke;
				}
			}

			base.Connect(uri);
		}

		/// <summary>
		/// Detaches OnAfterInvoke from the three services that had it and disposes every existing
		/// actions object, in the reverse of Connect's creation order. It then clears all service
		/// fields and cached controls so a later Connect or property read starts fresh.
		/// </summary>
		public override void Disconnect()
		{
			if (_FormulaActions != null)
			{
				// The same Options > 0 test used when attaching, so this removal matches an
				// earlier +=.
				if (base.ServerUri.Options > 0)
				{
					_FormulaActions.Service.OnAfterInvoke -= OnAfterInvoke;
				}

				_FormulaActions.Dispose();
			}

			if (_TransformActions != null)
			{
				if (base.ServerUri.Options > 0)
				{
					_TransformActions.Service.OnAfterInvoke -= OnAfterInvoke;
				}

				_TransformActions.Dispose();
			}

			if (_NotificationActions != null)
			{
				if (base.ServerUri.Options > 0)
				{
					_NotificationActions.Service.OnAfterInvoke -= OnAfterInvoke;
				}

				_NotificationActions.Dispose();
			}

			if (_AuditActions != null)
			{
				_AuditActions.Dispose();
			}

			if (_SecurityActions != null)
			{
				_SecurityActions.Dispose();
			}

			if (_LicenseActions != null)
			{
				_LicenseActions.Dispose();
			}

			if (_ServerActions != null)
			{
				_ServerActions.Dispose();
			}

			// Fields are nulled after disposal so the lazy properties build new clients instead of
			// returning disposed ones.
			_FormulaActions = null;
			_TransformActions = null;
			_NotificationActions = null;
			_AuditActions = null;
			_SecurityActions = null;
			_LicenseActions = null;
			_ServerActions = null;

			// Controls and server info belong to the old connection, so they are dropped as well.
			_PolicyCtl = null;
			_FeatureCtl = null;
			_LicenseCtl = null;
			_ServerInfo = null;

			base.Disconnect();
		}

		/// <summary>
		/// Pushes the new password to each service client that already exists, then to the base.
		/// Clients not yet created are not touched here.
		/// </summary>
		protected override void SetPassword(string password)
		{
			if (_ServerActions != null)
			{
				_ServerActions.Service.SetPassword(password);
			}

			if (_LicenseActions != null)
			{
				_LicenseActions.Service.SetPassword(password);
			}

			if (_SecurityActions != null)
			{
				_SecurityActions.Service.SetPassword(password);
			}

			if (_AuditActions != null)
			{
				_AuditActions.Service.SetPassword(password);
			}

			if (_NotificationActions != null)
			{
				_NotificationActions.Service.SetPassword(password);
			}

			if (_TransformActions != null)
			{
				_TransformActions.Service.SetPassword(password);
			}

			if (_FormulaActions != null)
			{
				_FormulaActions.Service.SetPassword(password);
			}

			base.SetPassword(password);
		}
		
		/// <summary>
		/// Calls Abort on each existing actions object, then on the base.
		/// </summary>
		public override void Abort()
		{
			if (_ServerActions != null)
			{
				_ServerActions.Abort();
			}

			if (_LicenseActions != null)
			{
				_LicenseActions.Abort();
			}

			if (_SecurityActions != null)
			{
				_SecurityActions.Abort();
			}

			if (_AuditActions != null)
			{
				_AuditActions.Abort();
			}

			if (_NotificationActions != null)
			{
				_NotificationActions.Abort();
			}

			if (_TransformActions != null)
			{
				_TransformActions.Abort();
			}

			if (_FormulaActions != null)
			{
				_FormulaActions.Abort();
			}

			base.Abort();
		}

		/// <summary>
		/// Forwards userState to each existing client's CancelAsync before the base. For audit the
		/// call goes through the actions object rather than its Service.
		/// </summary>
		public override void CancelAsync(object userState)
		{
			if (_ServerActions != null)
			{
				_ServerActions.Service.CancelAsync(userState);
			}

			if (_LicenseActions != null)
			{
				_LicenseActions.Service.CancelAsync(userState);
			}

			if (_SecurityActions != null)
			{
				_SecurityActions.Service.CancelAsync(userState);
			}

			if (_AuditActions != null)
			{
				_AuditActions.CancelAsync(userState);
			}

			if (_NotificationActions != null)
			{
				_NotificationActions.Service.CancelAsync(userState);
			}

			if (_TransformActions != null)
			{
				_TransformActions.Service.CancelAsync(userState);
			}

			if (_FormulaActions != null)
			{
				_FormulaActions.Service.CancelAsync(userState);
			}

			base.CancelAsync(userState);
		}

		/// <summary>
		/// Drops only the cached controls and server info. Unlike Disconnect, the service clients
		/// stay connected.
		/// </summary>
		public override void Reset()
		{
			_PolicyCtl = null;
			_FeatureCtl = null;
			_LicenseCtl = null;
			_ServerInfo = null;

			base.Reset();
		}

		/// <summary>
		/// The agreement, logon option and login calls route through SecurityActions, which is
		/// created on demand.
		/// </summary>
		public virtual string GetLicenseAgreement()
		{
			return SecurityActions.GetLicenseAgreement();
		}

		public virtual bool UpdateUserLicenseAgreement()
		{
			return SecurityActions.UpdateUserLicenseAgreement();
		}

		public virtual bool ResetUsersLicenseAgreement()
		{
			return SecurityActions.ResetUsersLicenseAgreement();
		}

		public virtual LoginOption GetLogonOptions()
		{
			return SecurityActions.GetLogonOptions();
		}

		public virtual bool LogoffUser(bool async)
		{
			return SecurityActions.LogoffUser(async);
		}

		public virtual bool LoginUser(bool async)
		{
			return SecurityActions.LoginUser(async);
		}

		/// <summary>
		/// Hides object.GetType. A call through a GdmBaseActions-typed reference returns
		/// typeof(GdmBaseActions) even on a derived instance, while a call through object still
		/// reports the runtime type.
		/// </summary>
		public new Type GetType()
		{
			return typeof(GdmBaseActions);
		}
		
		#endregion
	}

	#endregion

	#region GdmBaseActions Class

	partial class GdmBaseActions : System.IDisposable
	{
		#region Constructors

		/// <summary>
		/// Every constructor ends in the (host, ServerUri) one. Without a URI, the local address on
		/// port 80 is used.
		/// </summary>
		public GdmBaseActions() : this(null, "http://localhost:80/")
		{
		}

		public GdmBaseActions(IGdmBaseAPI host) : this(host, "http://localhost:80/")
		{
		}

		public GdmBaseActions(string uri) : this(null, uri)
		{
		}

		public GdmBaseActions(IGdmBaseAPI host, string uri) : this(host, new ServerUri(uri))
		{
		}

		public GdmBaseActions(ServerUri uri) : this(null, uri)
		{
		}

		/// <summary>
		/// _Host is set before Connect, so any control built during or after connecting is taken
		/// from the host.
		/// </summary>
		public GdmBaseActions(IGdmBaseAPI host, ServerUri uri)
		{
			_Host = host;

			Connect(uri);
		}

		#endregion
	}

	#endregion

	#region Exposed Classes (GdmBaseActions)

	partial class GdmBaseActions
	{
		#region Read-Only Properties

		#region Read-Only Intf Properties

		/// <summary>
		/// Explicit interface member backed by API, which returns this object itself.
		/// </summary>
		GdmBaseActions IGdmBaseAPI.API { get { return this.API; } }

		#endregion

		#region Read-Only Object Properties
		
		protected internal GdmBaseActions API { get { return this; } }

		#endregion

		#endregion

		#region _AuditActions Members

		#region Read-Only Intf Methods
		
		/// <summary>
		/// The audit members forward to AuditActions, which is created on first use.
		/// </summary>
		public virtual SearchResult<AuditInfos> SearchAudit(SearchCriteria<AuditSearchCriteria> criteria)
		{
			return this.AuditActions.SearchAudit(criteria);
		}

		public AuditInfos SearchAudit(AuditSearchCriteria criteria, int page, int pageSize)
		{
			return this.AuditActions.SearchAudit(criteria, page, pageSize);
		}

		public AuditEvents GetAllAuditEvents()
		{
			return this.AuditActions.GetAllAuditEvents();
		}

		/// <summary>
		/// The same call as GetAuditPolicies, with the fixed argument "%" in place of a caller URI.
		/// </summary>
		public AuditPolicies GetAllAuditPolicies()
		{
			return this.AuditActions.GetAuditPolicies("%");
		}

		public AuditPolicies GetAuditPolicies(string uri)
		{
			return this.AuditActions.GetAuditPolicies(uri);
		}
		
		#endregion

		#region Read/Write Intf Methods

		public bool DeleteAuditPolicies(IEnumerable<AuditPolicy> policies)
		{
			return this.AuditActions.DeleteAuditPolicies(policies);
		}

		/// <summary>
		/// Int32Collection and StringCollection forms are implemented explicitly, so they are
		/// reachable only through _GdmBaseActions. They forward to the same actions calls as the
		/// public overloads.
		/// </summary>
		bool _GdmBaseActions.DeleteAuditPolicies(Int32Collection ids)
		{
			return this.AuditActions.DeleteAuditPolicies(ids);
		}

		public bool DeleteAuditPolicies(IEnumerable<int> ids)
		{
			return this.AuditActions.DeleteAuditPolicies(ids);
		}

		public bool DeleteAuditPolicy(AuditPolicy policy)
		{
			return this.AuditActions.DeleteAuditPolicy(policy);
		}

		public bool DeleteAuditPolicy(int id)
		{
			return this.AuditActions.DeleteAuditPolicy(id);
		}

		public bool CreateAuditPolicies(ref AuditPolicies policies)
		{
			return this.AuditActions.CreateAuditPolicies(ref policies);
		}

		public bool UpdateAuditPolicies(ref AuditPolicies policies)
		{
			return this.AuditActions.UpdateAuditPolicies(ref policies);
		}

		public bool CreateAuditPolicy(ref AuditPolicy policy)
		{
			return this.AuditActions.CreateAuditPolicy(ref policy);
		}

		public bool UpdateAuditPolicy(ref AuditPolicy policy)
		{
			return this.AuditActions.UpdateAuditPolicy(ref policy);
		}
		
		#endregion

		#endregion

		#region _AuditActions Properties

		#region ServiceInfo

		/// <summary>
		/// Each ServiceInfo property reads its Service, and each Service reads the lazily created
		/// actions object, so any of the three may create the client.
		/// </summary>
		public ServiceInfo AuditServiceInfo
		{
			get { return AuditService.ServiceInfo; }
		}

		#endregion

		#region Service

		public AuditActionsService AuditService
		{
			get { return this.AuditActions.Service; }
		}

		#endregion

		#region Actions

		public AuditActions AuditActions
		{
			// Created on first read with this object and the current ServerUri. No after-invoke
			// handler is attached to audit.
			get { return (_AuditActions ?? (_AuditActions = new AuditActions(this, this.ServerUri))); }
		}

		#endregion

		#endregion

		#region _FormulaActions Members

		#region Read-Only Intf Methods

		public FormulaInfos GetAllFormulaInfos()
		{
			return this.FormulaActions.GetAllFormulaInfos();
		}

		public FormulaVersions GetFormulaVersionInfos(string uri)
		{
			return this.FormulaActions.GetFormulaVersionInfos(uri);
		}

		/// <summary>
		/// Explicit interface members can't be called through this, so this call resolves to the
		/// public IEnumerable&lt;string&gt; overload.
		/// </summary>
		FormulaVersions _GdmBaseActions.GetFormulaVersions(StringCollection uris)
		{
			return this.GetFormulaVersions(uris);
		}

		public FormulaVersions GetFormulaVersions(IEnumerable<string> uris)
		{
			return this.FormulaActions.GetFormulaVersions(uris);
		}

		#endregion

		#region Read/Write Intf Methods

		/// <summary>
		/// Like GetFormulaVersions above, this resolves to the public IEnumerable&lt;string&gt;
		/// overload.
		/// </summary>
		bool _GdmBaseActions.DeleteFormulaVersions(StringCollection uris)
		{
			return this.DeleteFormulaVersions(uris);
		}

		public bool DeleteFormulaVersions(IEnumerable<string> uris)
		{
			return this.FormulaActions.DeleteFormulaVersions(uris);
		}

		public bool RevertFormula(string uri)
		{
			return this.FormulaActions.RevertFormula(uri);
		}

		public Formula GetFormula(string uri)
		{
			return this.FormulaActions.GetFormula(uri);
		}

		public bool CreateFormula(ref Formula formula)
		{
			return this.FormulaActions.CreateFormula(ref formula);
		}

		public bool UpdateFormula(ref Formula formula)
		{
			return this.FormulaActions.UpdateFormula(ref formula);
		}

		public bool DeleteFormula(string uri)
		{
			return this.FormulaActions.DeleteFormula(uri);
		}

		#endregion

		#endregion

		#region _FormulaActions Properties

		#region ServiceInfo

		public ServiceInfo FormulaServiceInfo
		{
			get { return this.FormulaActions.ServiceInfo; }
		}

		#endregion

		#region Service

		public FormulaActionsService FormulaService
		{
			get { return this.FormulaActions.Service; }
		}

		#endregion

		#region Actions

		/// <summary>
		/// Lazy creation that also attaches OnAfterInvoke when Options is above zero, matching
		/// Connect. The early return keeps the handler from being attached a second time.
		/// </summary>
		public FormulaActions FormulaActions
		{
			get
			{
				if (_FormulaActions != null)
				{
					return _FormulaActions;
				}

				_FormulaActions = new FormulaActions(this, this.ServerUri);

				if (this.ServerUri.Options > 0)
				{
					_FormulaActions.Service.OnAfterInvoke += OnAfterInvoke;
				}

				return _FormulaActions;
			}
		}

		#endregion

		#endregion

		#region _LicenseActions Members

		#region Read-Only Intf Methods

		/// <summary>
		/// The license members forward to LicenseActions. GetLicenseInfo also supplies
		/// GetLicenseControl.
		/// </summary>
		public virtual SessionInfos GetSessionInfos()
		{
			return this.LicenseActions.GetSessionInfos();
		}

		public virtual LicenseInfo GetLicenseInfo()
		{
			return this.LicenseActions.GetLicenseInfo();
		}
		
		#endregion

		#region Read/Write Intf Methods
		
		#endregion

		#endregion

		#region _LicenseActions Properties

		#region ServiceInfo

		public ServiceInfo LicenseServiceInfo
		{
			get { return LicenseService.ServiceInfo; }
		}

		#endregion

		#region Service

		public LicenseActionsService LicenseService
		{
			get { return this.LicenseActions.Service; }
		}

		#endregion

		#region Actions

		public LicenseActions LicenseActions
		{
			get { return (_LicenseActions ?? (_LicenseActions = new LicenseActions(this, this.ServerUri))); }
		}

		#endregion

		#endregion

		#region _NotificationActions Members

		#region Read-Only Intf Methods

		/// <summary>
		/// Two search forms: one takes wrapped criteria and returns a SearchResult, the other takes
		/// raw criteria with page and page size.
		/// </summary>
		public SearchResult<Notifications> SearchNotifications(SearchCriteria<NotificationSearchCriteria> criteria)
		{
			return this.NotificationActions.SearchNotifications(criteria);
		}

		public Notifications SearchNotifications(NotificationSearchCriteria criteria, int page, int pageSize)
		{
			return this.NotificationActions.SearchNotifications(criteria, page, pageSize);
		}

		#endregion

		#region Read/Write Intf Methods

		public bool DismissNotification(int id, string message)
		{
			return this.NotificationActions.DismissNotification(id, message);
		}

		bool _GdmBaseActions.DismissNotifications(Int32Collection ids, string message)
		{
			return this.NotificationActions.DismissNotifications(ids, message);
		}

		public bool DismissNotifications(IEnumerable<int> ids, string message)
		{
			return this.NotificationActions.DismissNotifications(ids, message);
		}

		public NotificationAlerts GetNotificationAlerts(int userId)
		{
			return this.NotificationActions.GetNotificationAlerts(userId);
		}

		public NotificationAlert GetNotificationAlert(int id)
		{
			return this.NotificationActions.GetNotificationAlert(id);
		}

		public bool UpdateNotificationAlertMethods(IEnumerable<NotificationAlert> alerts, AlertOption options)
		{
			return this.NotificationActions.UpdateNotificationAlertMethods(alerts, options);
		}

		bool _GdmBaseActions.UpdateNotificationAlertMethods(Int32Collection ids, AlertOption options)
		{
			return this.NotificationActions.UpdateNotificationAlertMethods(ids, options);
		}

		public bool UpdateNotificationAlertMethods(IEnumerable<int> ids, AlertOption options)
		{
			return this.NotificationActions.UpdateNotificationAlertMethods(ids, options);
		}

		public bool EnableNotificationAlerts(IEnumerable<NotificationAlert> alerts, bool enable)
		{
			return this.NotificationActions.EnableNotificationAlerts(alerts, enable);
		}

		bool _GdmBaseActions.EnableNotificationAlerts(Int32Collection ids, bool enable)
		{
			return this.NotificationActions.EnableNotificationAlerts(ids, enable);
		}

		public bool EnableNotificationAlerts(IEnumerable<int> ids, bool enable)
		{
			return this.NotificationActions.EnableNotificationAlerts(ids, enable);
		}

		bool _GdmBaseActions.DeleteNotificationAlerts(Int32Collection ids)
		{
			return this.NotificationActions.DeleteNotificationAlerts(ids);
		}

		public bool DeleteNotificationAlerts(IEnumerable<int> ids)
		{
			return this.NotificationActions.DeleteNotificationAlerts(ids);
		}

		public bool DeleteNotificationAlert(NotificationAlert alert)
		{
			return this.NotificationActions.DeleteNotificationAlert(alert);
		}

		public bool DeleteNotificationAlert(int id)
		{
			return this.NotificationActions.DeleteNotificationAlert(id);
		}

		public NotificationDigest GetNotificationDigest(int userId)
		{
			return this.NotificationActions.GetNotificationDigest(userId);
		}

		public bool UpdateNotificationDigest(ref NotificationDigest digest)
		{
			return this.NotificationActions.UpdateNotificationDigest(ref digest);
		}

		public bool UpdateNotificationAlerts(ref NotificationAlerts alerts)
		{
			return this.NotificationActions.UpdateNotificationAlerts(ref alerts);
		}

		public bool CreateNotificationAlert(ref NotificationAlert alert)
		{
			return this.NotificationActions.CreateNotificationAlert(ref alert);
		}

		public bool UpdateNotificationAlert(ref NotificationAlert alert)
		{
			return this.NotificationActions.UpdateNotificationAlert(ref alert);
		}

		public NotificationEvents GetAllNotificationEvents()
		{
			return this.NotificationActions.GetAllNotificationEvents();
		}

		public NotificationEvent GetNotificationEvent(int id)
		{
			return this.NotificationActions.GetNotificationEvent(id);
		}

		public bool DeleteNotificationEvents(IEnumerable<NotificationEvent> events)
		{
			return this.NotificationActions.DeleteNotificationEvents(events);
		}

		bool _GdmBaseActions.DeleteNotificationEvents(Int32Collection ids)
		{
			return this.NotificationActions.DeleteNotificationEvents(ids);
		}

		public bool DeleteNotificationEvents(IEnumerable<int> ids)
		{
			return this.NotificationActions.DeleteNotificationEvents(ids);
		}

		/// <summary>
		/// Sends only the event's Id, so a null event throws a NullReferenceException before any
		/// service call.
		/// </summary>
		public bool DeleteNotificationEvent(NotificationEvent @event)
		{
			return this.NotificationActions.DeleteNotificationEvent(@event.Id);
		}

		public bool DeleteNotificationEvent(int id)
		{
			return this.NotificationActions.DeleteNotificationEvent(id);
		}

		public bool UpdateNotificationEvents(ref NotificationEvents events)
		{
			return this.NotificationActions.UpdateNotificationEvents(ref events);
		}

		public bool CreateNotificationEvent(ref NotificationEvent @event)
		{
			return this.NotificationActions.CreateNotificationEvent(ref @event);
		}

		public bool UpdateNotificationEvent(ref NotificationEvent @event)
		{
			return this.NotificationActions.UpdateNotificationEvent(ref @event);
		}

		public bool GetSubscriptionStatus(Subscriber subscriber)
		{
			return this.NotificationActions.GetSubscriptionStatus(subscriber);
		}

		public bool GetSubscriptionStatus(int id)
		{
			return this.NotificationActions.GetSubscriptionStatus(id);
		}

		public bool DeleteSubscriber(Subscriber subscriber)
		{
			return this.NotificationActions.DeleteSubscriber(subscriber);
		}

		public bool DeleteSubscriber(int id)
		{
			return this.NotificationActions.DeleteSubscriber(id);
		}

		public bool UpdateSubscriber(ref Subscriber subscriber)
		{
			return this.NotificationActions.UpdateSubscriber(ref subscriber);
		}
		
		#endregion

		#endregion

		#region _NotificationActions Properties

		#region ServiceInfo

		public ServiceInfo NotificationServiceInfo
		{
			get { return NotificationService.ServiceInfo; }
		}

		#endregion

		#region Service

		public NotificationActionsService NotificationService
		{
			get { return this.NotificationActions.Service; }
		}

		#endregion

		#region Actions

		/// <summary>
		/// The same lazy pattern as FormulaActions: OnAfterInvoke is attached only when the client
		/// is first created and Options is above zero.
		/// </summary>
		public NotificationActions NotificationActions
		{
			get {
				if (_NotificationActions != null)
				{
					return _NotificationActions;
				}

				_NotificationActions = new NotificationActions(this, this.ServerUri);

				if (this.ServerUri.Options > 0)
				{
					_NotificationActions.Service.OnAfterInvoke += OnAfterInvoke;
				}

				return _NotificationActions;
			}
		}

		#endregion

		#endregion

		#region _SecurityActions Members

		#region Read-Only Intf Methods

		/// <summary>
		/// The security members forward to SecurityActions. GetUser, GetUserPolicies,
		/// GetUserWorkgroupNames and GetPolicyGroups are the calls GetPolicyControl runs in
		/// parallel.
		/// </summary>
		public Workgroups GetAllWorkgroups()
		{
			return this.SecurityActions.GetAllWorkgroups();
		}

		public Workgroups GetWorkgroups(string loginId)
		{
			return this.SecurityActions.GetWorkgroups(loginId);
		}

		#endregion

		#region Read/Write Intf Methods

		public bool DeleteWorkgroups(IEnumerable<Workgroup> workgroups)
		{
			return this.SecurityActions.DeleteWorkgroups(workgroups);
		}

		bool _GdmBaseActions.DeleteWorkgroups(Int32Collection ids)
		{
			return this.SecurityActions.DeleteWorkgroups(ids);
		}

		public bool DeleteWorkgroups(IEnumerable<int> ids)
		{
			return this.SecurityActions.DeleteWorkgroups(ids);
		}

		/// <summary>
		/// Interface member with a distinct name for the URI form. It maps onto the URI overload of
		/// SecurityActions.DeleteWorkgroups.
		/// </summary>
		bool _GdmBaseActions.DeleteWorkgroupsForUris(StringCollection uris)
		{
			return this.SecurityActions.DeleteWorkgroups(uris);
		}

		public bool DeleteWorkgroups(IEnumerable<string> uris)
		{
			return this.SecurityActions.DeleteWorkgroups(uris);
		}

		public bool DeleteWorkgroup(Workgroup workgroup)
		{
			return this.SecurityActions.DeleteWorkgroup(workgroup);
		}

		public bool DeleteWorkgroup(int id)
		{
			return this.SecurityActions.DeleteWorkgroup(id);
		}

		bool _GdmBaseActions.DeleteWorkgroupForUri(string uri)
		{
			return this.SecurityActions.DeleteWorkgroup(uri);
		}

		public bool DeleteWorkgroup(string uri)
		{
			return this.SecurityActions.DeleteWorkgroup(uri);
		}

		/// <summary>
		/// Map and unmap sets for one workgroup are passed together in a single SecurityActions
		/// call.
		/// </summary>
		public bool MapPolicyGroups(IEnumerable<PolicyGroup> mapGroups, IEnumerable<PolicyGroup> unmapGroups, Workgroup workgroup)
		{
			return this.SecurityActions.MapPolicyGroups(mapGroups, unmapGroups, workgroup);
		}

		bool _GdmBaseActions.MapPolicyGroups(Int32Collection mapIds, Int32Collection unmapIds, int workgroupId)
		{
			return this.SecurityActions.MapPolicyGroups(mapIds, unmapIds, workgroupId);
		}

		public bool MapPolicyGroups(IEnumerable<int> mapIds, IEnumerable<int> unmapIds, int workgroupId)
		{
			return this.SecurityActions.MapPolicyGroups(mapIds, unmapIds, workgroupId);
		}

		bool _GdmBaseActions.MapPolicyGroupsForUris(StringCollection mapUris, StringCollection unmapUris, string workgroupUri)
		{
			return this.SecurityActions.MapPolicyGroups(mapUris, unmapUris, workgroupUri);
		}

		public bool MapPolicyGroups(IEnumerable<string> mapUris, IEnumerable<string> unmapUris, string workgroupUri)
		{
			return this.SecurityActions.MapPolicyGroups(mapUris, unmapUris, workgroupUri);
		}

		public bool MapWorkgroups(IEnumerable<Workgroup> mapGroups, IEnumerable<Workgroup> unmapGroups, User user)
		{
			return this.SecurityActions.MapWorkgroups(mapGroups, unmapGroups, user);
		}

		bool _GdmBaseActions.MapWorkgroups(Int32Collection mapIds, Int32Collection unmapIds, int userId)
		{
			return this.SecurityActions.MapWorkgroups(mapIds, unmapIds, userId);
		}

		public bool MapWorkgroups(IEnumerable<int> mapIds, IEnumerable<int> unmapIds, int userId)
		{
			return this.SecurityActions.MapWorkgroups(mapIds, unmapIds, userId);
		}

		bool _GdmBaseActions.MapWorkgroupsForUris(StringCollection mapUris, StringCollection unmapUris, string userUri)
		{
			return this.SecurityActions.MapWorkgroups(mapUris, unmapUris, userUri);
		}

		public bool MapWorkgroups(IEnumerable<string> mapUris, IEnumerable<string> unmapUris, string userUri)
		{
			return this.SecurityActions.MapWorkgroups(mapUris, unmapUris, userUri);
		}

		public bool UpdateWorkgroups(ref Workgroups workgroups)
		{
			return this.SecurityActions.UpdateWorkgroups(ref workgroups);
		}

		public bool CreateWorkgroup(ref Workgroup workgroup)
		{
			return this.SecurityActions.CreateWorkgroup(ref workgroup);
		}

		public bool UpdateWorkgroup(ref Workgroup workgroup)
		{
			return this.SecurityActions.UpdateWorkgroup(ref workgroup);
		}

		public Policies GetAllPolicies()
		{
			return this.SecurityActions.GetAllPolicies();
		}

		public PolicyGroups GetAllPolicyGroups()
		{
			return this.SecurityActions.GetAllPolicyGroups();
		}

		public PolicyGroups GetPolicyGroups(string loginId)
		{
			return this.SecurityActions.GetPolicyGroups(loginId);
		}

		PolicyGroup _GdmBaseActions.GetPolicyGroupForName(string name)
		{
			return this.SecurityActions.GetPolicyGroup(name);
		}

		public PolicyGroup GetPolicyGroup(string name)
		{
			return this.SecurityActions.GetPolicyGroup(name);
		}

		public PolicyGroup GetPolicyGroup(int id)
		{
			return this.SecurityActions.GetPolicyGroup(id);
		}

		public bool DeletePolicyGroups(IEnumerable<PolicyGroup> policyGroups)
		{
			return this.SecurityActions.DeletePolicyGroups(policyGroups);
		}

		bool _GdmBaseActions.DeletePolicyGroups(Int32Collection ids)
		{
			return this.SecurityActions.DeletePolicyGroups(ids);
		}

		public bool DeletePolicyGroups(IEnumerable<int> ids)
		{
			return this.SecurityActions.DeletePolicyGroups(ids);
		}

		bool _GdmBaseActions.DeletePolicyGroupsForUris(StringCollection uris)
		{
			return this.SecurityActions.DeletePolicyGroups(uris);
		}

		public bool DeletePolicyGroups(IEnumerable<string> uris)
		{
			return this.SecurityActions.DeletePolicyGroups(uris);
		}

		public bool DeletePolicyGroup(PolicyGroup policyGroup)
		{
			return this.SecurityActions.DeletePolicyGroup(policyGroup);
		}

		public bool DeletePolicyGroup(int id)
		{
			return this.SecurityActions.DeletePolicyGroup(id);
		}

		bool _GdmBaseActions.DeletePolicyGroupForUri(string uri)
		{
			return this.SecurityActions.DeletePolicyGroup(uri);
		}

		public bool DeletePolicyGroup(string uri)
		{
			return this.SecurityActions.DeletePolicyGroup(uri);
		}

		public bool CreatePolicyGroups(ref PolicyGroups policyGroups)
		{
			return this.SecurityActions.CreatePolicyGroups(ref policyGroups);
		}

		public bool UpdatePolicyGroups(ref PolicyGroups policyGroups)
		{
			return this.SecurityActions.UpdatePolicyGroups(ref policyGroups);
		}

		public bool CreatePolicyGroup(ref PolicyGroup policyGroup)
		{
			return this.SecurityActions.CreatePolicyGroup(ref policyGroup);
		}

		public bool UpdatePolicyGroup(ref PolicyGroup policyGroup)
		{
			return this.SecurityActions.UpdatePolicyGroup(ref policyGroup);
		}

		public Policies GetUserPolicies()
		{
			return this.SecurityActions.GetUserPolicies();
		}

		public Policies GetUserPolicies(string username)
		{
			return this.SecurityActions.GetUserPolicies(username);
		}

		public StringCollection GetUserWorkgroupNames()
		{
			return this.SecurityActions.GetUserWorkgroupNames();
		}

		public StringCollection GetUserWorkgroupNames(string username)
		{
			return this.SecurityActions.GetUserWorkgroupNames(username);
		}

		public Users GetAllUsers()
		{
			return this.SecurityActions.GetAllUsers();
		}

		User _GdmBaseActions.GetUserForName(string loginId)
		{
			return this.SecurityActions.GetUser(loginId);
		}

		public User GetUser(string loginId)
		{
			return this.SecurityActions.GetUser(loginId);
		}

		public bool DeleteUsers(IEnumerable<User> users)
		{
			return this.SecurityActions.DeleteUsers(users);
		}

		bool _GdmBaseActions.DeleteUsers(Int32Collection ids)
		{
			return this.SecurityActions.DeleteUsers(ids);
		}

		public bool DeleteUsers(IEnumerable<int> ids)
		{
			return this.SecurityActions.DeleteUsers(ids);
		}

		bool _GdmBaseActions.DeleteUsersForUris(StringCollection uris)
		{
			return this.SecurityActions.DeleteUsers(uris);
		}

		public bool DeleteUsers(IEnumerable<string> uris)
		{
			return this.SecurityActions.DeleteUsers(uris);
		}

		public bool DeleteUser(User user)
		{
			return this.SecurityActions.DeleteUser(user);
		}

		public bool DeleteUser(int id)
		{
			return this.SecurityActions.DeleteUser(id);
		}

		bool _GdmBaseActions.DeleteUserForUri(string uri)
		{
			return this.SecurityActions.DeleteUser(uri);
		}

		public bool DeleteUser(string uri)
		{
			return this.SecurityActions.DeleteUser(uri);
		}
		
		/// <summary>
		/// Hidden from editors. Both password calls forward their arguments to SecurityActions
		/// unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ResetUserPassword(string loginId, string password)
		{
			return this.SecurityActions.ResetUserPassword(loginId, password);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ChangeUserPassword(string oldPassword, string newPassword)
		{
			return this.SecurityActions.ChangeUserPassword(oldPassword, newPassword);
		}

		public bool CreateUser(ref User user)
		{
			return this.SecurityActions.CreateUser(ref user);
		}

		public bool UpdateUser(ref User user)
		{
			return this.SecurityActions.UpdateUser(ref user);
		}
		
		public CompanyInfos GetAllCompanies()
		{
			return this.SecurityActions.GetAllCompanies();
		}

		CompanyInfo _GdmBaseActions.GetCompanyForCode(string code)
		{
			return this.SecurityActions.GetCompany(code);
		}

		public CompanyInfo GetCompany(string code)
		{
			return this.SecurityActions.GetCompany(code);
		}

		public CompanyInfo GetUserCompany()
		{
			return this.SecurityActions.GetUserCompany();
		}

		public bool DeleteCompany(CompanyInfo company)
		{
			return this.SecurityActions.DeleteCompany(company);
		}

		public bool DeleteCompany(int id)
		{
			return this.SecurityActions.DeleteCompany(id);
		}

		public bool CreateCompany(ref CompanyInfo company)
		{
			return this.SecurityActions.CreateCompany(ref company);
		}

		public bool UpdateCompany(ref CompanyInfo company)
		{
			return this.SecurityActions.UpdateCompany(ref company);
		}

		/// <summary>
		/// This overload also passes a workgroup along with the new company.
		/// </summary>
		public bool CreateCompany(ref CompanyInfo company, Workgroup workgroup)
		{
			return this.SecurityActions.CreateCompany(ref company, workgroup);
		}
		
		#endregion

		#endregion

		#region _SecurityActions Properties

		#region ServiceInfo

		public ServiceInfo SecurityServiceInfo
		{
			get { return SecurityService.ServiceInfo; }
		}

		#endregion

		#region Service

		public SecurityActionsService SecurityService
		{
			get { return this.SecurityActions.Service; }
		}

		#endregion

		#region Actions

		/// <summary>
		/// Created on first read with this object and the current ServerUri. Security results get
		/// no after-invoke handler.
		/// </summary>
		public SecurityActions SecurityActions
		{
			get { return (_SecurityActions ?? (_SecurityActions = new SecurityActions(this, this.ServerUri))); }
		}

		#endregion

		#endregion

		#region _ServerActions Members

		#region Read-Only Intf Methods

		/// <summary>
		/// The server admin members forward to ServerActions. GetServerSettings and
		/// GetSystemProperties also supply GetPolicyControl and ServerInfo.
		/// </summary>
		public ServerSettings GetAllServerSettings()
		{
			return ServerActions.GetAllServerSettings();
		}

		public ServerSettings GetServerSettings(string section)
		{
			return ServerActions.GetServerSettings(section);
		}

		/// <summary>
		/// Passes defaultValue, null unless given, through to ServerActions along with section and
		/// key.
		/// </summary>
		public string GetServerSettingValue(string section, string key, string defaultValue=null)
		{
			return ServerActions.GetServerSettingValue(section, key, defaultValue);
		}

		public ServerSetting GetServerSetting(string section, string key, string defaultValue = null)
		{
			return ServerActions.GetServerSetting(section, key, defaultValue);
		}
		
		#endregion

		#region Read/Write Intf Methods

		public bool DeleteServerSettings(IEnumerable<ServerSetting> settings)
		{
			return ServerActions.DeleteServerSettings(settings);
		}

		bool _GdmBaseActions.DeleteServerSettings(Int32Collection ids)
		{
			return ServerActions.DeleteServerSettings(ids);
		}

		public bool DeleteServerSettings(IEnumerable<int> ids)
		{
			return ServerActions.DeleteServerSettings(ids);
		}

		public bool DeleteServerSetting(ServerSetting setting)
		{
			return ServerActions.DeleteServerSetting(setting);
		}

		public bool DeleteServerSetting(int id)
		{
			return ServerActions.DeleteServerSetting(id);
		}

		public bool CreateServerSettings(ref ServerSettings settings)
		{
			return ServerActions.CreateServerSettings(ref settings);
		}

		public bool UpdateServerSettings(ref ServerSettings settings)
		{
			return ServerActions.UpdateServerSettings(ref settings);
		}

		public bool CreateServerSetting(ref ServerSetting setting)
		{
			return ServerActions.CreateServerSetting(ref setting);
		}

		public bool UpdateServerSetting(ref ServerSetting setting)
		{
			return ServerActions.UpdateServerSetting(ref setting);
		}

		public PropertyItems GetSystemProperties()
		{
			return ServerActions.GetSystemProperties();
		}

		public string GetServerTimeZone()
		{
			return ServerActions.GetServerTimeZone();
		}

		public bool IsDatabaseAlive()
		{
			return ServerActions.IsDatabaseAlive();
		}

		public bool SetLoggerLevel(string logger, string level)
		{
			return ServerActions.SetLoggerLevel(logger, level);
		}

		public string GetLoggerLevel(string logger)
		{
			return ServerActions.GetLoggerLevel(logger);
		}
		
		#endregion

		#endregion

		#region _ServerActions Properties

		#region ServiceInfo

		public ServiceInfo ServerServiceInfo
		{
			get { return ServerService.ServiceInfo; }
		}

		#endregion

		#region Service

		public ServerAdminActionsService ServerService
		{
			get { return ServerActions.Service; }
		}

		#endregion

		#region Actions

		/// <summary>
		/// Created on first read. ServerInfo and GetPolicyControl reach this client through
		/// GetSystemProperties and GetServerSettings.
		/// </summary>
		public ServerAdminActions ServerActions
		{
			get { return (_ServerActions ?? (_ServerActions = new ServerAdminActions(this, this.ServerUri))); }
		}

		#endregion

		#endregion
		
		#region _TransformActions Members

		#region Read-Only Intf Methods

		/// <summary>
		/// The transform members forward to TransformActions, whose service gets OnAfterInvoke when
		/// Options is above zero.
		/// </summary>
		string _GdmBaseActions.ApplyTransformForUri(string uri, string content)
		{
			return this.TransformActions.ApplyTransform(uri, content);
		}

		public string ApplyTransform(string uri, string content)
		{
			return this.TransformActions.ApplyTransform(uri, content);
		}

		public string ApplyTransform(Transform transform, string content)
		{
			return this.TransformActions.ApplyTransform(transform, content);
		}

		public Transforms GetAllTransforms()
		{
			return this.TransformActions.GetAllTransforms();
		}

		public TransformInfos GetAllTransformInfos()
		{
			return this.TransformActions.GetAllTransformInfos();
		}

		public TransformInfos GetTransformVersions(string uri)
		{
			return this.TransformActions.GetTransformVersions(uri);
		}

		public StringCollection GetAllTransformCategories()
		{
			return this.TransformActions.GetAllTransformCategories();
		}

		Transforms _GdmBaseActions.GetTransformsForCategory(string category)
		{
			return this.TransformActions.GetTransforms(category);
		}

		public Transforms GetTransforms(string category)
		{
			return this.TransformActions.GetTransforms(category);
		}

		TransformInfos _GdmBaseActions.GetTransformInfosForUris(StringCollection uris)
		{
			return this.TransformActions.GetTransformInfos(uris);
		}

		public TransformInfos GetTransformInfos(IEnumerable<string> uris)
		{
			return this.TransformActions.GetTransformInfos(uris);
		}

		/// <summary>
		/// Turns the infos into ids with GetIds, then loads the full transforms through another
		/// GetTransforms overload.
		/// </summary>
		public Transforms GetTransforms(IEnumerable<TransformInfo> transforms)
		{
			return this.GetTransforms(transforms.GetIds());
		}

		TransformInfos _GdmBaseActions.GetTransformInfos(Int32Collection ids)
		{
			return this.TransformActions.GetTransformInfos(ids);
		}

		public TransformInfos GetTransformInfos(IEnumerable<int> ids)
		{
			return this.TransformActions.GetTransformInfos(ids);
		}

		Transforms _GdmBaseActions.GetTransformsForUris(StringCollection uris)
		{
			return this.TransformActions.GetTransforms(uris);
		}

		public Transforms GetTransforms(IEnumerable<string> uris)
		{
			return this.TransformActions.GetTransforms(uris);
		}

		Transforms _GdmBaseActions.GetTransforms(Int32Collection ids)
		{
			return this.TransformActions.GetTransforms(ids);
		}

		public Transforms GetTransforms(IEnumerable<int> ids)
		{
			return this.TransformActions.GetTransforms(ids);
		}

		public TransformInfo GetTransformInfo(int id)
		{
			return this.TransformActions.GetTransformInfo(id);
		}

		TransformInfo _GdmBaseActions.GetTransformInfoForUri(string uri)
		{
			return this.TransformActions.GetTransformInfo(uri);
		}

		public TransformInfo GetTransformInfo(string uri)
		{
			return this.TransformActions.GetTransformInfo(uri);
		}

		public Transform GetTransform(int id)
		{
			return this.TransformActions.GetTransform(id);
		}

		Transform _GdmBaseActions.GetTransformForUri(string uri)
		{
			return this.TransformActions.GetTransform(uri);
		}

		public Transform GetTransform(string uri)
		{
			return this.TransformActions.GetTransform(uri);
		}
		
		#endregion

		#region Read/Write Intf Methods

		bool _GdmBaseActions.DeleteTransformsForUris(StringCollection uris)
		{
			return this.TransformActions.DeleteTransforms(uris);
		}

		public bool DeleteTransforms(IEnumerable<string> uris)
		{
			return this.TransformActions.DeleteTransforms(uris);
		}

		public bool DeleteTransforms(IEnumerable<TransformInfo> transforms)
		{
			return this.TransformActions.DeleteTransforms(transforms);
		}

		bool _GdmBaseActions.DeleteTransforms(Int32Collection ids)
		{
			return this.TransformActions.DeleteTransforms(ids);
		}

		public bool DeleteTransforms(IEnumerable<int> ids)
		{
			return this.TransformActions.DeleteTransforms(ids);
		}

		public bool DeleteTransform(TransformInfo transform)
		{
			return this.TransformActions.DeleteTransform(transform);
		}

		public bool DeleteTransform(int id)
		{
			return this.TransformActions.DeleteTransform(id);
		}

		public bool CreateTransforms(ref Transforms transforms)
		{
			return this.TransformActions.CreateTransforms(ref transforms);
		}

		public bool UpdateTransforms(ref Transforms transforms)
		{
			return this.TransformActions.UpdateTransforms(ref transforms);
		}

		public bool CreateTransform(ref Transform transform)
		{
			return this.TransformActions.CreateTransform(ref transform);
		}

		public bool UpdateTransform(ref Transform transform)
		{
			return this.TransformActions.UpdateTransform(ref transform);
		}

		/// <summary>
		/// The TransformInfo create and update forms get distinct interface names but share the ref
		/// TransformInfo overloads of TransformActions.
		/// </summary>
		bool _GdmBaseActions.CreateTransformInfo(ref TransformInfo transform)
		{
			return this.TransformActions.CreateTransform(ref transform);
		}

		public bool CreateTransform(ref TransformInfo transform)
		{
			return this.TransformActions.CreateTransform(ref transform);
		}

		bool _GdmBaseActions.UpdateTransformInfo(ref TransformInfo transform)
		{
			return this.TransformActions.UpdateTransform(ref transform);
		}

		public bool UpdateTransform(ref TransformInfo transform)
		{
			return this.TransformActions.UpdateTransform(ref transform);
		}
		
		#endregion

		#endregion

		#region _TransformActions Properties

		#region ServiceInfo

		public ServiceInfo TransformServiceInfo
		{
			get { return TransformService.ServiceInfo; }
		}

		#endregion

		#region Service

		public TransformActionsService TransformService
		{
			get { return this.TransformActions.Service; }
		}

		#endregion

		#region Actions

		/// <summary>
		/// The same lazy pattern as FormulaActions and NotificationActions. A change to the handler
		/// rule must be made here, in those two getters, in Connect and in Disconnect.
		/// </summary>
		public TransformActions TransformActions
		{
			get {
				if (_TransformActions != null)
				{
					return _TransformActions;
				}

				_TransformActions = new TransformActions(this, this.ServerUri);
				
				if (this.ServerUri.Options > 0)
				{
					_TransformActions.Service.OnAfterInvoke += OnAfterInvoke;
				}
				
				return _TransformActions;
			}
		}

		#endregion

		#endregion

		#endregion
	}
	#endregion
}
