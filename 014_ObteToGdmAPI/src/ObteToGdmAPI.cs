/*
 * Wraps a licensing web service and a transform web service behind COM-visible action classes, and
 * defines the event data and a formula-branch collection used alongside them. Each action method
 * clears the stored exception and calls a service proxy. On failure it records the exception in
 * the inherited Exception property and returns an empty collection, null or false instead of
 * throwing. The proxy is created lazily from the base ServerUri, or straight away by Connect when
 * early binding is requested. Disconnect disposes the proxy and discards it. Abort, CancelAsync
 * and SetPassword are passed to a proxy only if one already exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.OpenID;
using Microsoft.Web.Services3;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// COM clients reach this class through _LicenseActions. The fixed Guid keeps its class
	/// identity stable across builds.
	/// </summary>
	[Guid("17657E18-260F-470D-93B2-DD4163A71B63")]
	[ComDefaultInterface(typeof(_LicenseActions))]
	[ClassInterface(ClassInterfaceType.None)]
	public class LicenseActions : ServiceActions, _LicenseActions
	{
		/// <summary>
		/// Cached proxy; null until Service is first read or an early-binding Connect runs.
		/// Disconnect disposes it and sets it back to null.
		/// </summary>
		private LicenseActionsService _Service;

		public SessionInfos GetSessionInfos()
		{
			// The exception is cleared before the call, so afterwards Exception describes only
			// this call.
			ClearException();
			try
			{
				return new SessionInfos(Service.GetSessionInfos());
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				// On failure an empty SessionInfos is returned rather than null, so callers must
				// test Exception to tell a failure from a server with no sessions.
				return new SessionInfos();
			}
		}

		public LicenseInfo GetLicenseInfo()
		{
			ClearException();
			try
			{
				return Service.GetLicenseInfo();
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				// Unlike the collection methods, this one returns null on failure.
				return null;
			}
		}

		public LicenseActions NewInstance()
		{
			// Each overload hands its settings (none, a timeout, credentials or ServerOption) to
			// the inherited generic factory, typed as LicenseActions.
			return NewInstance<LicenseActions>();
		}

		public LicenseActions NewInstance(int timeout)
		{
			return NewInstance<LicenseActions>(timeout);
		}

		public LicenseActions NewInstance(string username, string password)
		{
			return NewInstance<LicenseActions>(username, password);
		}

		public LicenseActions NewInstance(ServerOption options)
		{
			return NewInstance<LicenseActions>(options);
		}

		public override ServiceInfo ServiceInfo => Service.ServiceInfo;

		/// <summary>
		/// Hides object.GetType and returns typeof(LicenseActions) even for derived instances, but
		/// only when called through a reference of this class type.
		/// </summary>
		public new Type GetType()
		{
			return typeof(LicenseActions);
		}

		/// <summary>
		/// Reading Service creates the proxy on first use from base.ServerUri, so every action
		/// method gets a proxy even without early binding.
		/// </summary>
		public LicenseActionsService Service => _Service ?? (_Service = new LicenseActionsService(base.ServerUri));

		public override void Connect(ServerUri uri)
		{
			// With early binding a new proxy is built from the uri argument before base.Connect
			// runs. Otherwise any existing proxy is kept.
			if (uri.EarlyBinding)
			{
				_Service = new LicenseActionsService(uri);
			}

			base.Connect(uri);
		}

		public override void Disconnect()
		{
			// The proxy is disposed and then set to null, so the next Service read builds a fresh
			// one.
			_Service?.Dispose();
			_Service = null;
			base.Disconnect();
		}

		public override void Abort()
		{
			// The null-conditional call means aborting never creates a proxy just to abort it.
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
			// The password is passed to the current proxy, if any, and then to the base.
			_Service?.SetPassword(password);
			base.SetPassword(password);
		}

		/// <summary>
		/// The parameterless constructor targets localhost on port 80.
		/// </summary>
		public LicenseActions() : this("http://localhost:80/")
		{
		}

		public LicenseActions(string uri) : this(new ServerUri(uri))
		{
		}

		public LicenseActions(ServerUri uri) : this(null, uri)
		{
		}

		/// <summary>
		/// Every constructor chains here, so Connect runs during construction. An early-binding uri
		/// therefore has its proxy ready at once.
		/// </summary>
		public LicenseActions(ServiceActions host, ServerUri uri) : base(host)
		{
			Connect(uri);
		}
	}

	[Guid("D6B264F8-CE59-4858-8230-B5FD7161D18E")]
	[ComDefaultInterface(typeof(_TransformActions))]
	[ClassInterface(ClassInterfaceType.None)]
	public class TransformActions : ServiceActions, _TransformActions
	{
		private TransformActionsService _Service;

		/// <summary>
		/// COM interfaces cannot overload, so the interface uses distinct names such as
		/// ApplyTransformForUri. These explicit members forward to the overloaded public methods.
		/// </summary>
		string _TransformActions.ApplyTransformForUri(string uri, string content)
		{
			return ApplyTransform(uri, content);
		}

		public string ApplyTransform(string uri, string content)
		{
			ClearException();
			try
			{
				// Looks up the transform by uri on the server and applies it to content. Returns
				// null on failure.
				return Service.ApplyTransformForUri(uri, content);
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return null;
			}
		}

		public string ApplyTransform(Transform transform, string content)
		{
			ClearException();
			try
			{
				return Service.ApplyTransform(transform, content);
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return null;
			}
		}

		public TransformInfos GetTransformVersions(string uri)
		{
			ClearException();
			try
			{
				// The service's result is wrapped in a TransformInfos collection. An empty one is
				// returned on failure.
				return new TransformInfos(Service.GetTransformVersions(uri));
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return new TransformInfos();
			}
		}

		public Transforms GetAllTransforms()
		{
			ClearException();
			try
			{
				return new Transforms(Service.GetAllTransforms());
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return new Transforms();
			}
		}

		public TransformInfos GetAllTransformInfos()
		{
			ClearException();
			try
			{
				return new TransformInfos(Service.GetAllTransformInfos());
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return new TransformInfos();
			}
		}

		public StringCollection GetAllTransformCategories()
		{
			ClearException();
			try
			{
				return new StringCollection(Service.GetAllTransformCategories());
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return new StringCollection();
			}
		}

		Transforms _TransformActions.GetTransformsForCategory(string category)
		{
			return GetTransforms(category);
		}

		public Transforms GetTransforms(string category)
		{
			ClearException();
			try
			{
				return new Transforms(Service.GetTransformsForCategory(category));
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return new Transforms();
			}
		}

		TransformInfos _TransformActions.GetTransformInfosForUris(StringCollection uris)
		{
			return GetTransformInfos(uris);
		}

		public TransformInfos GetTransformInfos(IEnumerable<string> uris)
		{
			ClearException();
			try
			{
				// AsArray turns the sequence into the array the proxy expects. StringCollection
				// from the COM interface arrives here as IEnumerable<string>.
				return new TransformInfos(Service.GetTransformInfosForUris(uris.AsArray()));
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return new TransformInfos();
			}
		}

		Transforms _TransformActions.GetTransformsForUris(StringCollection uris)
		{
			return GetTransforms(uris);
		}

		public Transforms GetTransforms(IEnumerable<string> uris)
		{
			ClearException();
			try
			{
				return new Transforms(Service.GetTransformsForUris(uris.AsArray()));
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return new Transforms();
			}
		}

		TransformInfos _TransformActions.GetTransformInfos(Int32Collection ids)
		{
			return GetTransformInfos(ids);
		}

		public TransformInfos GetTransformInfos(IEnumerable<int> ids)
		{
			ClearException();
			try
			{
				return new TransformInfos(Service.GetTransformInfos(ids.AsArray()));
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return new TransformInfos();
			}
		}

		public Transforms GetTransforms(IEnumerable<TransformInfo> transforms)
		{
			// Only the Ids of the given infos are sent, and the full transforms are then fetched
			// by id. This overload has no try of its own; the id overload does the error handling.
			return GetTransforms(transforms.GetIds());
		}

		Transforms _TransformActions.GetTransforms(Int32Collection ids)
		{
			return GetTransforms(ids);
		}

		public Transforms GetTransforms(IEnumerable<int> ids)
		{
			ClearException();
			try
			{
				return new Transforms(Service.GetTransforms(ids.AsArray()));
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return new Transforms();
			}
		}

		public TransformInfo GetTransformInfo(int id)
		{
			ClearException();
			try
			{
				return Service.GetTransformInfo(id);
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return null;
			}
		}

		TransformInfo _TransformActions.GetTransformInfoForUri(string uri)
		{
			return GetTransformInfo(uri);
		}

		public TransformInfo GetTransformInfo(string uri)
		{
			ClearException();
			try
			{
				return Service.GetTransformInfoForUri(uri);
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return null;
			}
		}

		public Transform GetTransform(int id)
		{
			ClearException();
			try
			{
				return Service.GetTransform(id);
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return null;
			}
		}

		Transform _TransformActions.GetTransformForUri(string uri)
		{
			return GetTransform(uri);
		}

		public Transform GetTransform(string uri)
		{
			ClearException();
			try
			{
				return Service.GetTransformForUri(uri);
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return null;
			}
		}

		bool _TransformActions.DeleteTransformsForUris(StringCollection uris)
		{
			return DeleteTransforms(uris);
		}

		public bool DeleteTransforms(IEnumerable<string> uris)
		{
			ClearException();
			try
			{
				// Reports success as true only when the delete call returns without throwing. The
				// proxy's return value, if any, is not inspected.
				Service.DeleteTransformsForUris(uris.AsArray());
				return true;
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return false;
			}
		}

		public bool DeleteTransforms(IEnumerable<TransformInfo> transforms)
		{
			// Reduces the infos to their Ids and deletes by id.
			return DeleteTransforms(transforms.GetIds());
		}

		bool _TransformActions.DeleteTransforms(Int32Collection ids)
		{
			return DeleteTransforms(ids);
		}

		public bool DeleteTransforms(IEnumerable<int> ids)
		{
			ClearException();
			try
			{
				Service.DeleteTransforms(ids.AsArray());
				return true;
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return false;
			}
		}

		public bool DeleteTransform(TransformInfo transform)
		{
			// transform.Id is read before the guarded call, so transform must not be null.
			return DeleteTransform(transform.Id);
		}

		public bool DeleteTransform(int id)
		{
			ClearException();
			try
			{
				Service.DeleteTransform(id);
				return true;
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return false;
			}
		}

		bool _TransformActions.CreateTransforms(ref Transforms transforms)
		{
			return CreateTransforms(ref transforms);
		}
		
		public bool CreateTransforms(ref Transforms transforms)
		{
			// Creating and updating share one service call. The same holds for the
			// single-transform and TransformInfo overloads below.
			return UpdateTransforms(ref transforms);
		}

		public bool UpdateTransforms(ref Transforms transforms)
		{
			ClearException();
			try
			{
				// The caller's reference is replaced only after the service returns, so on failure
				// the original collection is left untouched.
				transforms = new Transforms(Service.UpdateTransforms(transforms.AsArray()));
				return true;
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return false;
			}
		}

		public bool CreateTransform(ref Transform transform)
		{
			return UpdateTransform(ref transform);
		}

		public bool UpdateTransform(ref Transform transform)
		{
			ClearException();
			try
			{
				// The caller receives the object the service sends back, not the one it passed in.
				transform = Service.UpdateTransform(transform);
				return true;
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return false;
			}
		}

		bool _TransformActions.CreateTransformInfo(ref TransformInfo transform)
		{
			return CreateTransform(ref transform);
		}

		public bool CreateTransform(ref TransformInfo transform)
		{
			return UpdateTransform(ref transform);
		}

		bool _TransformActions.UpdateTransformInfo(ref TransformInfo transform)
		{
			return UpdateTransform(ref transform);
		}

		public bool UpdateTransform(ref TransformInfo transform)
		{
			ClearException();
			try
			{
				// Same pattern for the lighter TransformInfo: the returned info replaces the
				// caller's on success.
				transform = Service.UpdateTransformInfo(transform);
				return true;
			}
			catch (Exception argument)
			{
				Exception = new ExceptionEventArgs(argument);
				return false;
			}
		}

		public TransformActions NewInstance()
		{
			return NewInstance<TransformActions>();
		}

		public TransformActions NewInstance(int timeout)
		{
			return NewInstance<TransformActions>(timeout);
		}

		public TransformActions NewInstance(string username, string password)
		{
			return NewInstance<TransformActions>(username, password);
		}

		public TransformActions NewInstance(ServerOption options)
		{
			return NewInstance<TransformActions>(options);
		}

		public override ServiceInfo ServiceInfo => Service.ServiceInfo;

		public new Type GetType()
		{
			return typeof(TransformActions);
		}

		/// <summary>
		/// Lazily creates the transform proxy from base.ServerUri, as in LicenseActions.
		/// </summary>
		public TransformActionsService Service => _Service ?? (_Service = new TransformActionsService(base.ServerUri));

		public override void Connect(ServerUri uri)
		{
			if (uri.EarlyBinding)
			{
				_Service = new TransformActionsService(uri);
			}
			else
			{
				// Without early binding any previous proxy is dropped, so the next Service read
				// builds one from base.ServerUri.
				_Service = null;
			}

			base.Connect(uri);
		}

		public override void Disconnect()
		{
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
			_Service?.SetPassword(password);
			base.SetPassword(password);
		}

		/// <summary>
		/// Defaults to localhost on port 80, and chains to the host/uri constructor, which
		/// connects.
		/// </summary>
		public TransformActions() : this("http://localhost:80/")
		{
		}

		public TransformActions(string uri) : this(new ServerUri(uri))
		{
		}

		public TransformActions(ServerUri uri) : this(null, uri)
		{
		}

		public TransformActions(ServiceActions host, ServerUri uri) : base(host)
		{
			Connect(uri);
		}
	}

	[ComVisible(false)]
	public class ConnectionStatusEventArgs : EventArgs
	{
		private readonly ServerUri _Server;

		private readonly ConnectionStatus _Status;

		/// <summary>
		/// False when the instance was built with a status only.
		/// </summary>
		public bool HasServer => _Server != null;

		public ServerUri Server => _Server;

		public ConnectionStatus Status => _Status;

		public ConnectionStatusEventArgs(ConnectionStatus status)
		{
			_Status = status;
		}

		public ConnectionStatusEventArgs(ServerUri server, ConnectionStatus status)
		{
			_Server = server;
			_Status = status;
		}
	}

	[ComVisible(false)]
	public class DiscardEventArgs : Gdm.Core.HandleableEventArgs
	{
		/// <summary>
		/// Readonly and set only by the constructor.
		/// </summary>
		private readonly DateTime _EndTime;

		public DateTime EndTime => _EndTime;

		public DiscardEventArgs(DateTime endTime)
		{
			_EndTime = endTime;
		}
	}

	[ComVisible(false)]
	public class InvokeEventArgs : Gdm.Core.HandleableEventArgs
	{
		/// <summary>
		/// The url is fixed at construction. Method details, parameters, timing, exception and the
		/// cached flag are filled in later through the protected internal setters.
		/// </summary>
		private readonly string _Url;

		private string _MethodName;

		private MethodInfo _Method;

		private object[] _ReqParameters;

		private object[] _ResParameters;

		private DateTime _StartTime;

		private DateTime _EndTime;

		private Exception _Exception;

		private bool _Cached;

		public T GetAttribute<T>()
		{
			return GetAttribute<T>(false);
		}

		public T GetAttribute<T>(bool inherit)
		{
			if (HasMethod && HasAttribute(typeof(T), inherit))
			{
				// HasAttribute has already confirmed the attribute is defined, so index 0 exists.
				// If several are defined, the first returned is used.
				return (T)_Method.GetCustomAttributes(typeof(T), inherit)[0];
			}

			// With no method set or no attribute found, default(T) is returned, which is null for
			// attribute types.
			return default(T);
		}

		public bool HasAttribute(Type type)
		{
			return HasAttribute(type, false);
		}

		public bool HasAttribute(Type type, bool inherit)
		{
			return HasMethod && _Method.IsDefined(type, inherit);
		}

		public bool HasReturnType => ReturnType != null;

		public Type ReturnType
		{
			get
			{
				if (!HasMethod)
				{
					return null;
				}

				return _Method.ReturnType;
			}
		}

		public bool HasMethod => _Method != null;

		public MethodInfo Method => _Method;

		public string MethodName => _MethodName;

		public string Url => _Url;

		public TimeSpan GetElapsedTime()
		{
			// Elapsed time is the tick difference of the two stamps, e.g. start 10:00:00.000 and
			// end 10:00:01.500 give 1.5 seconds. If SetEndTime has not run, _EndTime is
			// DateTime.MinValue and the result is negative.
			return new TimeSpan(_EndTime.Ticks - _StartTime.Ticks);
		}

		public DateTime StartTime => _StartTime;

		public DateTime EndTime => _EndTime;

		public bool Cached => _Cached;

		protected internal void SetStartTime()
		{
			// DateTime.Now gives local time, so a clock change between the two stamps shifts the
			// elapsed time.
			_StartTime = DateTime.Now;
		}

		protected internal void SetEndTime()
		{
			_EndTime = DateTime.Now;
		}

		protected internal void SetMethod(MethodInfo method)
		{
			_Method = method;
			// The name now follows the method, overwriting any name passed to the constructor. A
			// null method clears the name too.
			_MethodName = _Method?.Name;
		}

		/// <summary>
		/// False for both a null and a zero-length array.
		/// </summary>
		public bool HasReqParameters => _ReqParameters != null && _ReqParameters.Length > 0;

		public object[] ReqParameters => _ReqParameters;

		public object GetReqParameter(int index)
		{
			// No bounds check is made, so an index outside the array throws
			// IndexOutOfRangeException.
			return _ReqParameters[index];
		}

		protected internal void SetReqParameters(object[] parameters)
		{
			_ReqParameters = parameters;
		}

		public bool HasResParameters => _ResParameters != null && _ResParameters.Length > 0;

		public object[] ResParameters => _ResParameters;

		public object GetResParameter(int index)
		{
			return _ResParameters[index];
		}

		protected internal void SetResParameters(object[] parameters)
		{
			// The one-argument form resets Cached to false, so callers that used a cache must pass
			// true explicitly.
			SetResParameters(parameters, false);
		}

		protected internal void SetResParameters(object[] parameters, bool cached)
		{
			_Cached = cached;
			_ResParameters = parameters;
		}

		public bool HasException => _Exception != null;

		public Exception Exception => _Exception;

		protected internal void SetException(Exception e)
		{
			_Exception = e;
		}

		public InvokeEventArgs()
		{
			// Empty arrays rather than null keep ReqParameters and ResParameters non-null for the
			// default case.
			_ReqParameters = new object[0];
			_ResParameters = new object[0];
		}

		public InvokeEventArgs(string url, string methodName) : this()
		{
			_Url = url;
			_MethodName = methodName;
		}

		public InvokeEventArgs(string url, string methodName, object[] parameters, object result) : this(url, methodName)
		{
			_ReqParameters = parameters;
			// The result is wrapped in a one-element array, so HasResParameters is true even when
			// result itself is null.
			_ResParameters = new[]
			{
				result
			};
		}
	}

	[Serializable]
	[Guid("3C9279A3-2353-4E2A-9DA2-353772F60E37")]
	[ComDefaultInterface(typeof(_FormulaBranches))]
	[ClassInterface(ClassInterfaceType.None)]
	public class FormulaBranches : Entities<FormulaBranches, FormulaBranch>, _FormulaBranches
	{
		/// <summary>
		/// Explicit _FormulaBranches members expose the inherited list operations to COM under the
		/// interface's signatures and simply forward to them.
		/// </summary>
		System.Collections.IEnumerator _FormulaBranches.GetEnumerator()
		{
			return GetEnumerator();
		}

		void _FormulaBranches.FromArray(ref FormulaBranch[] branches)
		{
			FromArray(branches);
		}

		void _FormulaBranches.AddRange(FormulaBranches branches)
		{
			AddRange(branches);
		}

		void _FormulaBranches.InsertRange(int index, FormulaBranches branches)
		{
			InsertRange(index, branches);
		}

		FormulaBranches _FormulaBranches.GetRange(int index, int count)
		{
			// The base range is rewrapped so COM callers get a FormulaBranches rather than the
			// base list type.
			return new FormulaBranches(GetRange(index, count));
		}

		FormulaBranch[] _FormulaBranches.ToArray()
		{
			return ToArray();
		}

		Int32Collection _FormulaBranches.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		bool _FormulaBranches.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex);
		}

		void _FormulaBranches.RemoveRange(int index, int count)
		{
			RemoveRange(index, count);
		}

		void _FormulaBranches.Reverse()
		{
			Reverse();
		}

		void _FormulaBranches.ReverseRange(int index, int count)
		{
			ReverseRange(index, count);
		}

		void _FormulaBranches.Remove(FormulaBranch branch)
		{
			base.Remove(branch);
		}

		public override void Sort(SortByMethod sortBy)
		{
			// Sorting through the override also sorts each branch's versions.
			Sort(sortBy, true);
		}

		public void Sort(SortByMethod sortBy, bool children)
		{
			// The branches are sorted first; then, if children is true, each branch's Versions
			// list is sorted with the same method. Branches whose Versions is null are skipped.
			base.Sort(sortBy);

			if (!children)
			{
				return;
			}

			foreach (var item in this)
			{
				item.Versions?.Sort(sortBy);
			}
		}

		protected override int Compare(FormulaBranch x, FormulaBranch y)
		{
			// Name compares ordinally ignoring case, and DatabaseOrder compares by Id. Any other
			// sort method falls back to EffectiveDate.
			switch (SortBy)
			{
				case SortByMethod.Name:
					return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
				case SortByMethod.DatabaseOrder:
					return x.Id.CompareTo(y.Id);
				default:
					return x.EffectiveDate.CompareTo(y.EffectiveDate);
			}
		}

		public FormulaBranch Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		public FormulaBranch Find(string name)
		{
			return Find(name, FindByMethod.Name);
		}

		public override FormulaBranch Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					// The Id search ignores excludeId and ignoreCase. A non-numeric string
					// expression makes Convert.ToInt32 throw FormatException once the list has
					// elements.
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Name:
					// excludeId lets a search skip one branch, e.g. Find("Main",
					// FindByMethod.Name, 7) ignores branch 7 even if its name is Main.
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Uri:
					return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				default:
					// For any other method the expression decides the search: "42" searches Id 42,
					// while "Main" searches by name.
					return Find(expression, Core.Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}

		public void EnforceRelations()
		{
			// Each branch enforces its own relations. The overload with branchId and branchUri
			// passes those values to every branch.
			this.ForEach(p => p.EnforceRelations());
		}

		public void EnforceRelations(int branchId, string branchUri)
		{
			this.ForEach(p => p.EnforceRelations(branchId, branchUri));
		}

		public static void EnforceRelations(IEnumerable<FormulaBranch> profiles)
		{
			profiles.ForEach(p => p.EnforceRelations());
		}

		public static void EnforceRelations(IEnumerable<FormulaBranch> profiles, int branchId, string branchUri)
		{
			profiles.ForEach(p => p.EnforceRelations(branchId, branchUri));
		}

		/// <summary>
		/// The name indexer uses the Name search with ignoreCase left true, so this["main"] also
		/// finds "Main". It returns null when nothing matches.
		/// </summary>
		public FormulaBranch this[string name] => Find(name);

		public new void Remove(int id)
		{
			// The branch is looked up by id first, and the match is passed to the base Remove.
			base.Remove(Find(id));
		}

		public void Remove(string name)
		{
			base.Remove(Find(name));
		}

		public bool Contains(int id)
		{
			// Contains is true only when Find returns a branch.
			return Find(id) != null;
		}

		public bool Contains(string name)
		{
			return Find(name) != null;
		}

		/// <summary>
		/// The parameterless constructor starts with a capacity of 10.
		/// </summary>
		public FormulaBranches() : base(10)
		{
		}

		public FormulaBranches(int capacity) : base(capacity)
		{
		}

		public FormulaBranches(IEnumerable<FormulaBranch> branches) : base(branches)
		{
		}
	}
}
