#pragma warning disable 108
using System;
using ObteTo.Gdm.Base;
using System.Linq;
using System.Web.Services;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// COM callers see only _IdentityActions. The Guid is the COM registration identity and must
	/// stay fixed.
	/// </summary>
	[ComDefaultInterface(typeof(_IdentityActions))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("8BCBBE8B-415E-4393-B186-FDE9AE12775C")]
	public class IdentityActions: ServiceActions, _IdentityActions
	{
		/// <summary>
		/// This field is created lazily by Service, or eagerly in Connect when early binding is on.
		/// Disconnect sets it to null.
		/// </summary>
		private IdentityActionsService _Service;

#region API
		/// <summary>
		/// Returns the identities for a model, profile or curve
		/// </summary>
		/// <param name="refId">The table row id of the model, profile or curve</param>
		/// <param name="kind">The kind of row</param>
		/// <returns>The identities if the model is found, empty collection otherwise</returns>
		public Identities GetIdentities(int refId, OriginKind kind)
		{
			ClearException();

			try {
				// The service takes kind as an int, so the enum values must match the server's. On
				// failure an empty Identities is returned.
				return new Identities(Service.GetIdentities(refId, (int)kind));
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new Identities();
			}
		}
		/// <summary>
		/// Returns the identities for multiple models, profiles or curves
		/// </summary>
		/// <param name="refIds">The table row id's of the models, profiles or curves</param>
		/// <param name="kind">The kind of row</param>
		/// <returns>The identities if the model is found, empty collection otherwise</returns>
		Identities _IdentityActions.GetIdentitiesForRefIds(Int32Collection refIds, OriginKind kind)
		{
			// This explicit member gives COM a distinct name for the multi-id overload.
			return GetIdentities(refIds, kind);
		}
		/// <summary>
		/// Returns the identities for multiple models, profiles or curves
		/// </summary>
		/// <param name="refIds">The table row id's of the models, profiles or curves</param>
		/// <param name="kind">The kind of row</param>
		/// <returns>The identities if the model is found, empty collection otherwise</returns>
		public Identities GetIdentities(IEnumerable<int> refIds, OriginKind kind)
		{
			ClearException();

			try {
				// A null refIds throws inside the try block and is reported through Exception.
				return new Identities(Service.GetIdentitiesForRefIds(refIds.AsArray(), (int)kind));
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new Identities();
			}
		}
		/// <summary>
		/// Deletes identities for an entity
		/// </summary>
		/// <param name="identities">The identities to delete for an entity</param>
		/// <param name="kind">The kind of row</param>
		/// <returns>True if the identities were deleted successfully</returns>
		public bool DeleteIdentities(IEnumerable<Identity> identities, OriginKind kind)
		{
			// The ids are extracted from identities before the try block, so a null collection
			// here throws to the caller.
			return DeleteIdentities(identities.GetIds(), kind);
		}
		/// <summary>
		/// Deletes identities by id
		/// </summary>
		/// <param name="ids">The ids of the identities to delete</param>
		/// <param name="kind">The kind of row</param>
		/// <returns>True if the identities were deleted successfully</returns>
		bool _IdentityActions.DeleteIdentities(Int32Collection ids, OriginKind kind)
		{
			// This explicit member passes the Int32Collection through as IEnumerable<int>.
			return DeleteIdentities(ids, kind);
		}

		/// <summary>
		/// Deletes identities by id
		/// </summary>
		/// <param name="ids">The ids of the identities to delete</param>
		/// <param name="kind">The kind of row</param>
		/// <returns>True if the identities were deleted successfully</returns>
		public bool DeleteIdentities(IEnumerable<int> ids, OriginKind kind)
		{
			ClearException();

			try {
				// true only means the service call did not throw.
				Service.DeleteIdentities(ids.AsArray(), (int)kind);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Deletes an identity for an entity
		/// </summary>
		/// <param name="identity">The identity to delete for an entity</param>
		/// <param name="kind">The kind of row</param>
		/// <returns>True if the identity was deleted successfully</returns>
		public bool DeleteIdentity(Identity identity, OriginKind kind)
		{
			// Dereferencing identity.Id throws outside the try block when identity is null.
			return DeleteIdentity(identity.Id, kind);
		}
		/// <summary>
		/// Deletes an identity by id
		/// </summary>
		/// <param name="id">The id of the identity to delete</param>
		/// <param name="kind">The kind of row</param>
		/// <returns>True if the identity was deleted successfully</returns>
		public bool DeleteIdentity(int id, OriginKind kind)
		{
			ClearException();

			try {
				Service.DeleteIdentity(id, (int)kind);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Creates identities for a model
		/// </summary>
		/// <param name="model">The model the identities target</param>
		/// <param name="identities">The identities to create</param>
		/// <returns>True if the identities were created successfully</returns>
		public bool CreateIdentities(ModelInfo model,
			ref Identities identities)
		{
			// Creating and updating share one service call. The server distinguishes new
			// identities from existing ones.
			return UpdateIdentities(model.Id, ref identities, OriginKind.Model);
		}
		/// <summary>
		/// Creates identities for a profile
		/// </summary>
		/// <param name="profile">The profile the identities target</param>
		/// <param name="identities">The identities to create</param>
		/// <returns>True if the identities were created successfully</returns>
		public bool CreateIdentities(ProfileInfo profile,
			ref Identities identities)
		{
			return UpdateIdentities(profile.Id, ref identities,
				OriginKind.Profile);
		}
		/// <summary>
		/// Creates identities for a curve
		/// </summary>
		/// <param name="curve">The curve the identities target</param>
		/// <param name="identities">The identities to create</param>
		/// <returns>True if the identities were created successfully</returns>
		public bool CreateIdentities(CurveInfo curve,
			ref Identities identities)
		{
			return UpdateIdentities(curve.Id, ref identities, OriginKind.Curve);
		}
		/// <summary>
		/// Creates identities for a group
		/// </summary>
		/// <param name="group">The group the identities target</param>
		/// <param name="identities">The identities to create</param>
		/// <returns>True if the identities were created successfully</returns>
		public bool CreateIdentities(GroupInfo group,
			ref Identities identities)
		{
			return UpdateIdentities(group.Id, ref identities, OriginKind.Group);
		}
		/// <summary>
		/// Creates identities for a model, group profile or curve
		/// </summary>
		/// <param name="refId">The table row id of a model, group profile or curve</param>
		/// <param name="identities">The identities to create</param>
		/// <param name="kind">The kind of row</param>
		/// <returns>True if the identities were created successfully</returns>
		public bool CreateIdentities(int refId, ref Identities identities,
			OriginKind kind)
		{
			// This forwards to UpdateIdentities, so create and update behave identically.
			return UpdateIdentities(refId, ref identities, kind);
		}
		/// <summary>
		/// Updates identities for a model
		/// </summary>
		/// <param name="model">The model the identities target</param>
		/// <param name="identities">The identities to update</param>
		/// <returns>True if the identities were updated successfully</returns>
		public bool UpdateIdentities(ModelInfo model,
			ref Identities identities)
		{
			return UpdateIdentities(model.Id, ref identities, OriginKind.Model);
		}
		/// <summary>
		/// Updates identities for a profile
		/// </summary>
		/// <param name="profile">The profile the identities target</param>
		/// <param name="identities">The identities to update</param>
		/// <returns>True if the identities were updated successfully</returns>
		public bool UpdateIdentities(ProfileInfo profile,
			ref Identities identities)
		{
			return UpdateIdentities(profile.Id, ref identities,
				OriginKind.Profile);
		}
		/// <summary>
		/// Updates identities for a curve
		/// </summary>
		/// <param name="curve">The curve the identities target</param>
		/// <param name="identities">The identities to update</param>
		/// <returns>True if the identities were updated successfully</returns>
		public bool UpdateIdentities(CurveInfo curve,
			ref Identities identities)
		{
			return UpdateIdentities(curve.Id, ref identities, OriginKind.Curve);
		}
		/// <summary>
		/// Updates identities for a group
		/// </summary>
		/// <param name="group">The group the identities target</param>
		/// <param name="identities">The identities to update</param>
		/// <returns>True if the identities were updated successfully</returns>
		public bool UpdateIdentities(GroupInfo group,
			ref Identities identities)
		{
			return UpdateIdentities(group.Id, ref identities, OriginKind.Group);
		}
		/// <summary>
		/// Updates identities for a model, group curve or profile
		/// </summary>
		/// <param name="refId">The table row id of a model, group curve or profile</param>
		/// <param name="identities">The identities to create</param>
		/// <param name="kind">The kind of row</param>
		/// <returns>True if the identities were updated successfully</returns>
		public bool UpdateIdentities(int refId, ref Identities identities,
			OriginKind kind)
		{
			ClearException();

			try {
				// A null identities throws inside the try block and returns false. On success the
				// collection is replaced with the server's result.
				identities =
					new Identities(Service.UpdateIdentities(refId, identities.ToArray(), (int)kind));
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Creates an identity for a model
		/// </summary>
		/// <param name="model">The model the identity targets</param>
		/// <param name="identity">The identity to create</param>
		/// <returns>True if the identity was created successfully</returns>
		public bool CreateIdentity(ModelInfo model, ref Identity identity)
		{
			// Create forwards to UpdateIdentity. The server decides whether the identity is new.
			return UpdateIdentity(model.Id, ref identity, OriginKind.Model);
		}
		/// <summary>
		/// Creates an identity for a profile
		/// </summary>
		/// <param name="profile">The profile the identity targets</param>
		/// <param name="identity">The identity to create</param>
		/// <returns>True if the identity was created successfully</returns>
		public bool CreateIdentity(ProfileInfo profile, ref Identity identity)
		{
			return UpdateIdentity(profile.Id, ref identity, OriginKind.Profile);
		}
		/// <summary>
		/// Creates an identity for a curve
		/// </summary>
		/// <param name="curve">The curve the identity targets</param>
		/// <param name="identity">The identity to create</param>
		/// <returns>True if the identity was created successfully</returns>
		public bool CreateIdentity(CurveInfo curve, ref Identity identity)
		{
			return UpdateIdentity(curve.Id, ref identity, OriginKind.Curve);
		}
		/// <summary>
		/// Creates an identity for a group
		/// </summary>
		/// <param name="group">The group the identity targets</param>
		/// <param name="identity">The identity to create</param>
		/// <returns>True if the identity was created successfully</returns>
		public bool CreateIdentity(GroupInfo group, ref Identity identity)
		{
			return UpdateIdentity(group.Id, ref identity, OriginKind.Group);
		}
		/// <summary>
		/// Creates an identity for a model
		/// </summary>
		/// <param name="refId">The table row id of the model, profile or group</param>
		/// <param name="identity">The identity to create</param>
		/// <param name="kind">The kind of row</param>
		/// <returns>True if the identity was created successfully</returns>
		public bool CreateIdentity(int refId, ref Identity identity, OriginKind kind)
		{
			return UpdateIdentity(refId, ref identity, kind);
		}
		/// <summary>
		/// Updates an identity for a model
		/// </summary>
		/// <param name="model">The model the identity targets</param>
		/// <param name="identity">The identity to update</param>
		/// <returns>True if the identity was updated successfully</returns>
		public bool UpdateIdentity(ModelInfo model, ref Identity identity)
		{
			return UpdateIdentity(model.Id, ref identity, OriginKind.Model);
		}
		/// <summary>
		/// Updates an identity for a profile
		/// </summary>
		/// <param name="profile">The profile the identity targets</param>
		/// <param name="identity">The identity to update</param>
		/// <returns>True if the identity was updated successfully</returns>
		public bool UpdateIdentity(ProfileInfo profile, ref Identity identity)
		{
			return UpdateIdentity(profile.Id, ref identity, OriginKind.Profile);
		}
		/// <summary>
		/// Updates an identity for a curve
		/// </summary>
		/// <param name="curve">The curve the identity targets</param>
		/// <param name="identity">The identity to update</param>
		/// <returns>True if the identity was updated successfully</returns>
		public bool UpdateIdentity(CurveInfo curve, ref Identity identity)
		{
			return UpdateIdentity(curve.Id, ref identity, OriginKind.Curve);
		}
		/// <summary>
		/// Updates an identity for a group
		/// </summary>
		/// <param name="group">The group the identity targets</param>
		/// <param name="identity">The identity to update</param>
		/// <returns>True if the identity was updated successfully</returns>
		public bool UpdateIdentity(GroupInfo group, ref Identity identity)
		{
			return UpdateIdentity(group.Id, ref identity, OriginKind.Group);
		}
		/// <summary>
		/// Updates an identity for a model
		/// </summary>
		/// <param name="refId">The table row id of the model, profile or group</param>
		/// <param name="identity">The identity to create</param>
		/// <param name="kind">The kind of row</param>
		/// <returns>True if the identity was updated successfully</returns>
		public bool UpdateIdentity(int refId, ref Identity identity, OriginKind kind)
		{
			ClearException();

			try {
				// identity is replaced with the server's copy on success, and left unchanged on
				// failure.
				identity = Service.UpdateIdentity(refId, identity, (int)kind);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
#endregion
#region Copying
		/// <summary>
		/// These NewInstance overloads create another IdentityActions through the base class's
		/// generic factory.
		/// </summary>
		public IdentityActions NewInstance()
		{
			return NewInstance<IdentityActions>();
		}
		public IdentityActions NewInstance(int timeout)
		{
			return NewInstance<IdentityActions>(timeout);
		}
		public IdentityActions NewInstance(string username, string password)
		{
			return NewInstance<IdentityActions>(username, password);
		}
		public IdentityActions NewInstance(ServerOption options)
		{
			return NewInstance<IdentityActions>(options);
		}	
#endregion
#region COM Overrides
		public override ServiceInfo ServiceInfo {
			get { return Service.ServiceInfo; }
		}
#endregion
#region .NET Overrides
		/// <summary>
		/// This hides object.GetType, which is why warning 108 is suppressed.
		/// </summary>
		public Type GetType()
		{
			return typeof(IdentityActions);
		} // GetType
#endregion
#region Service
		#pragma warning disable 618
		public IdentityActionsService Service {
			get {
				// The proxy is created on demand from ServerUri, including after Disconnect.
				return _Service ?? (_Service = new IdentityActionsService(ServerUri));
			}
		} // Service
		#pragma warning restore 618
#endregion
#region ServiceActions Implementation
		public override void Connect(ServerUri uri)
		{
			// Only early binding replaces the proxy immediately. Otherwise creation is deferred to
			// Service.
			if (uri.EarlyBinding) {
				_Service = new IdentityActionsService(uri);
			} else {
				_Service?.Dispose();
				_Service = null;
			}
			base.Connect(uri);
		}
		public override void Disconnect()
		{
			// The proxy is disposed and cleared before base disconnects, so it is never reused
			// afterwards.
			_Service?.Dispose();
			_Service = null;
			base.Disconnect();
		}
		public override void Abort()
		{
			_Service?.Abort();
			base.Abort();
		}
		public override void CancelAsync(object userState)
		{
			_Service?.CancelAsync(userState);
			base.CancelAsync(userState);
		}
		protected override void SetPassword(string password)
		{
			// The password is updated on an existing proxy only.
			_Service?.SetPassword(password);
			base.SetPassword(password);
		}
#endregion
#region Ctor Overrides
		/// <summary>
		/// The default constructor targets localhost on port 80.
		/// </summary>
		public IdentityActions()
			: this("http://localhost:80/")
		{
		}
		public IdentityActions(string uri)
			: this(new ServerUri(uri))
		{
		}
		public IdentityActions(ServerUri uri)
			: this(null, uri)
		{
		}
		public IdentityActions(ServiceActions host, ServerUri uri)
			: base(host)
		{
			// A virtual Connect runs during construction and may create the proxy immediately.
			Connect(uri);
		}
#endregion
	} // IdentityActions
}
