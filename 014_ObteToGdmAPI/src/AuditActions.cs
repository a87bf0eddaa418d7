using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace ObteTo.Gdm.API {
	/// <summary>
	/// Access TELVINO Audit api
	/// </summary>
	[Guid("BD3A306B-0541-45a2-AE85-1FA01FBDCE8C"),
	ComDefaultInterface(typeof(_AuditActions)),
	ClassInterface(ClassInterfaceType.None)]
	public class AuditActions : ServiceActions, _AuditActions {
		/// <summary>
		/// Created lazily by Service, or eagerly by Connect when the uri asks for early binding.
		/// Disconnect disposes it and sets it to null, and the next access builds a new one.
		/// </summary>
		private AuditActionsService _Service;
		public AuditActions() : this("http://localhost:80/") { }
		public AuditActions(string uri) : this(new ServerUri(uri)) { }
		public AuditActions(ServerUri uri) : this(null, uri) { }
		public AuditActions(ServiceActions host, ServerUri uri) : base(host) {
			Connect(uri);
		}
		/// <summary>
		/// Search audit records matching criteria.
		/// </summary>
		/// <param name="criteria">Search criteria.</param>
		public SearchResult<AuditInfos> SearchAudit(SearchCriteria<AuditSearchCriteria> criteria) {
			ClearException();
			try {
				// The count query runs only when FetchSize is set or this is page 1. Later pages
				// reuse the total the caller already holds, which saves a round trip.
				return SearchResult<AuditInfos>.Execute(() => { return Service.SearchAuditCount(criteria.Criteria); },
														() => { return new AuditInfos(Service.SearchAudit(criteria.Criteria, criteria.Page, criteria.PageSize)); },
														criteria.FetchSize || criteria.Page == 1);
			} catch (Exception e) {
				// Failures never throw to the caller. The exception is stored for inspection and
				// an empty result comes back, so callers must check Exception to tell "no matches"
				// from "error".
				Exception = new ExceptionEventArgs(e);
				return new SearchResult<AuditInfos>(new AuditInfos());
			}
		}
		/// <summary>
		/// Each public call starts with ClearException. A stale error from an earlier call is
		/// therefore never reported against this one.
		/// </summary>
		public AuditInfos SearchAudit(AuditSearchCriteria criteria, int page, int pageSize)  {
			ClearException();
			try {
				return new AuditInfos(Service.SearchAudit(criteria, page, pageSize));
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new AuditInfos();
			}
		}
		public int SearchAuditCount(AuditSearchCriteria criteria) {
			ClearException();
			try {
				return Service.SearchAuditCount(criteria);
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				// Zero is also what an error returns, so it cannot by itself mean that nothing
				// matched.
				return 0;
			}
		}
		/// <summary>
		/// Retrieve all audit events available for audit actions.
		/// </summary>
		/// <returns></returns>
		public AuditEvents GetAllAuditEvents() {
			ClearException();
			try {
				return new AuditEvents(Service.GetAllAuditEvents());
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new AuditEvents();
			}
		}
		/// <summary>
		/// "%" is a match-all pattern for the uri filter of GetAuditPolicies.
		/// </summary>
		public AuditPolicies GetAllAuditPolicies() { return GetAuditPolicies("%"); }
		/// <summary>
		/// Retrieve all policies containing matching uri in policy information collection.
		/// </summary>
		/// <param name="uri">Uri (like).</param>
		/// <returns></returns>
		public AuditPolicies GetAuditPolicies(string uri) {
			ClearException();
			try {
				return new AuditPolicies(Service.GetAuditPolicies(uri));
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new AuditPolicies();
			}
		}
		/// <summary>
		/// Deleted audit policy(-ies) from the database.
		/// </summary>
		/// <param name="policies">Audit policy(-ies) to delete.</param>
		/// <returns><c>true</c> if delete is success, otherwise <c>false</c></returns>
		public bool DeleteAuditPolicies(IEnumerable<AuditPolicy> policies) {
			// This reduces the policies to their ids, so only Id needs to be populated on each
			// policy.
			return DeleteAuditPolicies(policies.GetIds());
		}
		/// <summary>
		/// The COM interface takes Int32Collection. This explicit implementation forwards to the
		/// IEnumerable&lt;int&gt; overload.
		/// </summary>
		bool _AuditActions.DeleteAuditPolicies(Int32Collection ids) { return DeleteAuditPolicies(ids); }
		/// <summary>
		/// Deleted audit policy(-ies) from the database.
		/// </summary>
		/// <param name="ids">Audit policy id(s) to delete.</param>
		/// <returns><c>true</c> if delete is success, otherwise <c>false</c></returns>
		public bool DeleteAuditPolicies(IEnumerable<int> ids) {
			ClearException();
			try {
				Service.DeleteAuditPolicies(ids.AsArray());
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Deleted audit policy from the database.
		/// </summary>
		/// <param name="policy">Audit policy (with id) to delete.</param>
		/// <returns><c>true</c> if delete is success, otherwise <c>false</c></returns>
		public bool DeleteAuditPolicy(AuditPolicy policy) {
			return DeleteAuditPolicy(policy.Id);
		}
		/// <summary>
		/// Deleted audit policy from the database.
		/// </summary>
		/// <param name="id">Audit policy id to delete.</param>
		/// <returns><c>true</c> if delete is success, otherwise <c>false</c></returns>
		public bool DeleteAuditPolicy(int id) {
			ClearException();
			try {
				Service.DeleteAuditPolicy(id);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Update given audit policy in policy collection.
		/// </summary>
		/// <para>Set auditPolicy information before calling this method.</para>
		/// <param name="policies">Reference to Audit policy collection.</param>
		/// <returns></returns>
		public bool UpdateAuditPolicies(ref AuditPolicies policies) {
			ClearException();
			try {
				// The cast picks the IEnumerable<AuditPolicy> AsArray extension. The ref argument
				// is then replaced with the server's returned set, so ids the server assigns reach
				// the caller. On failure the caller's collection is left untouched.
				policies = new AuditPolicies(Service.UpdateAuditPolicies(((IEnumerable<AuditPolicy>)policies).AsArray()));
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		public bool UpdateAuditPolicy(ref AuditPolicy policy) {
			ClearException();
			try {
				// The returned policy replaces the caller's object, so server-side changes such as
				// a new id are visible.
				policy = Service.UpdateAuditPolicy(policy);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Create and update share one server call. A policy with no id yet is expected to be
		/// inserted by the server.
		/// </summary>
		public bool CreateAuditPolicies(ref AuditPolicies policies) { return UpdateAuditPolicies(ref policies); }
		public bool CreateAuditPolicy(ref AuditPolicy policy) { return UpdateAuditPolicy(ref policy); }
		public AuditActions NewInstance() { return NewInstance<AuditActions>(); }
		public AuditActions NewInstance(int timeout) { return NewInstance<AuditActions>(timeout); }
		public AuditActions NewInstance(string username, string password) { return NewInstance<AuditActions>(username, password); }
		public AuditActions NewInstance(ServerOption options) { return NewInstance<AuditActions>(options); }
		public override ServiceInfo ServiceInfo {
			get {
				return Service.ServiceInfo;
			}
		}
		/// <summary>
		/// This hides object.GetType so that COM and late-bound callers see the concrete type.
		/// </summary>
		public new Type GetType() { return typeof(AuditActions); }
		public AuditActionsService Service { get { return _Service ?? (_Service = new AuditActionsService(ServerUri)); } }
		public override void Connect(ServerUri uri) {
			// With early binding the proxy is built now. Otherwise the old one is dropped and the
			// next use of Service builds one.
			if (uri.EarlyBinding) _Service = new AuditActionsService(uri);
			else _Service = null;
			base.Connect(uri);
		}
		public override void Disconnect() {
			// The proxy is disposed and the field cleared before the base teardown runs.
			_Service?.Dispose();
			_Service = null;
			base.Disconnect();
		}
		public override void Abort() {
			// These overrides act only when a proxy already exists. A proxy that was never created
			// needs no abort or cancel.
			_Service?.Abort();
			base.Abort();
		}
		public override void CancelAsync(object userState) {
			_Service?.CancelAsync(userState);
			base.CancelAsync(userState);
		}
		protected override void SetPassword(string password) {
			// The password is pushed into an existing proxy so that its credentials stay in step
			// with the base state.
			_Service?.SetPassword(password);
			base.SetPassword(password);
		}
	}
}
