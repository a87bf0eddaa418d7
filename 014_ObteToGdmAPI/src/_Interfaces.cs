/*
 * Declares COM-facing member contracts for a family of API objects. Every interface carries a
 * fixed Guid, is hidden from editor completion lists and is marked not CLS-compliant. Most record
 * interfaces pair XML and JSON string round trips with Clone, CopyFrom and CopyTo, which take the
 * concrete class, and then list typed properties and an untyped Tag. The list interfaces expose
 * index access, Sort, Find and the same serialization over one element type, and most also add
 * array, range, swap and reverse operations. _TransformActions combines connection lifetime
 * members with methods named for fetching, creating, updating and deleting Transform and
 * TransformInfo objects.
 */
namespace ObteTo.Gdm.API
{

	using System;
	using System.Runtime.InteropServices;
	using System.Collections;
	using System.ComponentModel;

	using ObteTo.Gdm.Base;

	/// <summary>
	/// Contract for one setting addressed by Section and Key, with its text in Value and typed
	/// views of it. The Guid attribute fixes the interface identifier that COM interop uses. When
	/// the interface is exposed to COM, member order forms the vtable layout, so reordering or
	/// inserting members changes what already-bound clients call.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("823EF0F7-B0D1-4F6F-80D3-B612254046CA")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _ServerSetting
	{
		/// <summary>
		/// FromXml and FromJson return void and are instance members, so whatever they load lands
		/// on the object they are called on. Clone is the member that hands back a separate object.
		/// </summary>
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		/// <summary>
		/// CopyFrom and CopyTo take the concrete ServerSetting class, not this interface. A caller
		/// holding only some other _ServerSetting implementation cannot pass it here.
		/// </summary>
		ServerSetting Clone();
		void CopyFrom(
			ServerSetting setting);
		void CopyTo(
			ServerSetting setting);
		int Id
		{
		  get;
		  set;
		}
		string Section
		{
		  get;
		  set;
		}
		string Key
		{
		  get;
		  set;
		}
		string Value
		{
		  get;
		  set;
		}
		int TypeId
		{
		  get;
		  set;
		}
		string Description
		{
		  get;
		  set;
		}
		bool IsSystem
		{
		  get;
		  set;
		}
		/// <summary>
		/// Type has the same BaseType type that FormatValue takes as its first argument.
		/// </summary>
		ObteTo.Gdm.Base.BaseType Type
		{
		  get;
		  set;
		}
		/// <summary>
		/// DisplayName, Permission, PermissionText and HasValue have no setter in this contract, so
		/// callers of the interface can only read them.
		/// </summary>
		string DisplayName
		{
		  get;
		}
		string Uri
		{
		  get;
		  set;
		}
		ObteTo.Gdm.Base.Permission Permission
		{
		  get;
		}
		string PermissionText
		{
		  get;
		}
		bool HasValue
		{
		  get;
		}
		object Tag
		{
		  get;
		  set;
		}
		double ValueAsDouble
		{
		  get;
		  set;
		}
		int ValueAsInteger
		{
		  get;
		  set;
		}
		bool ValueAsBoolean
		{
		  get;
		  set;
		}
		DateTime ValueAsDateTime
		{
		  get;
		  set;
		}
		bool HasPermission(
			ObteTo.Gdm.Base.Permission permission);
		void Reset();
		/// <summary>
		/// Each Format method takes an optional style string, and FormatValue also takes the
		/// BaseType as an explicit argument.
		/// </summary>
		string FormatBoolean(
			string style = "");
		string FormatInteger(
			string style = "");
		string FormatDouble(
			string style = "");
		string FormatDateTime(
			string style = "");
		string FormatValue(
			ObteTo.Gdm.Base.BaseType type,
			string style = "");
		bool IsEmpty();
		int ToInteger();
		double ToDouble();
		bool ToBoolean();
		DateTime ToDateTime();
	}

	/// <summary>
	/// List contract over ServerSetting. Besides index-based editing, it has lookups and writes
	/// addressed by a section and key pair.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("9CA33A68-736C-40C2-9613-19C578B6396E")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _ServerSettings
	{
		/// <summary>
		/// The default SortByMethod.Default is compiled into callers that omit the argument.
		/// </summary>
		void Sort(
			ObteTo.Gdm.Base.SortByMethod sortBy =
				ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		/// <summary>
		/// FromArray takes the array by ref, so an implementation can assign a different array back
		/// to the caller's variable. The argument must therefore be an assignable variable, not an
		/// expression.
		/// </summary>
		ServerSetting[] ToArray();
		void FromArray(
			ref ServerSetting[] settings);
		ServerSettings Clone();
		/// <summary>
		/// Defaults for optional parameters are copied into each call site. Find(expr, method)
		/// therefore compiles as Find(expr, method, int.MinValue, true), and changing either
		/// default affects a caller only after that caller is recompiled.
		/// </summary>
		ServerSetting Find(
			object expression,
			ObteTo.Gdm.Base.FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true);
		ObteTo.Gdm.Base.Int32Collection GetIds();
		ObteTo.Gdm.Base.StringCollection GetUris();
		/// <summary>
		/// The typed GetValueAs getters take only section and key. Only GetValue accepts a
		/// defaultValue, and it is null when the caller omits it.
		/// </summary>
		double GetValueAsDouble(
			string section,
			string key);
		int GetValueAsInteger(
			string section,
			string key);
		DateTime GetValueAsDateTime(
			string section,
			string key);
		bool GetValueAsBoolean(
			string section,
			string key);
		string GetValue(
			string section,
			string key,
			string defaultValue = null);
		/// <summary>
		/// Every SetValue variant returns a ServerSetting, not void. The untyped one takes a
		/// BaseType and a string separately, while the typed ones take a native DateTime, int,
		/// double or bool.
		/// </summary>
		ServerSetting SetValue(
			string section,
			string key,
			ObteTo.Gdm.Base.BaseType type,
			string value);
		ServerSetting SetValueAsDateTime(
			string section,
			string key,
			DateTime value);
		ServerSetting SetValueAsInteger(
			string section,
			string key,
			int value);
		ServerSetting SetValueAsDouble(
			string section,
			string key,
			double value);
		ServerSetting SetValueAsBoolean(
			string section,
			string key,
			bool value);
		/// <summary>
		/// Unlike Find, HasValue gives ignoreCase no default, so every caller must pass it.
		/// </summary>
		bool HasValue(
			string section,
			string key,
			bool ignoreCase);
		/// <summary>
		/// AddRange and InsertRange take another ServerSettings list, not an array. Arrays go
		/// through FromArray instead.
		/// </summary>
		void Add(
			ServerSetting setting);
		void AddRange(
			ServerSettings settings);
		void Insert(
			int index,
			ServerSetting setting);
		void InsertRange(
			int index,
			ServerSettings settings);
		ServerSettings GetRange(
			int index,
			int count);
		/// <summary>
		/// Swap reports its outcome as a bool, while RemoveRange and ReverseRange return nothing.
		/// </summary>
		bool Swap(
			int fromIndex,
			int toIndex);
		void RemoveRange(
			int index,
			int count);
		void Reverse();
		void ReverseRange(
			int index,
			int count);
		ServerSetting this[int index]
		{
			get;
			set;
		}
		int IndexOf(
			ServerSetting setting);
		void Remove(
			ServerSetting setting);
		bool Contains(
			ServerSetting setting);
		void Clear();
		void RemoveAt(
			int index);
		/// <summary>
		/// GetEnumerator is the non-generic form. A foreach over a variable of this interface type
		/// reads items as object through IEnumerator.Current, so a loop variable typed
		/// ServerSetting applies an explicit cast to each element.
		/// </summary>
		IEnumerator GetEnumerator();
		int Count
		{
		  get;
		}
		/// <summary>
		/// Any implementing class satisfies ToString, GetHashCode and Equals through the public
		/// members it inherits from object. Declaring them here only makes them part of the
		/// interface's member set.
		/// </summary>
		string ToString();
		int GetHashCode();
		bool Equals(
			object obj);
	}

	/// <summary>
	/// Contract for a server endpoint made of Server, Port, Service and Context. It adds client,
	/// user and proxy details, a keyed parameter set, and read-only version, exception, login and
	/// host state.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("1EF2FC6B-D9AC-4CFE-B530-E1E8A3D65189")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _ServerUri
	{
		void FromXml(
			string xml);
		string ToXml();
		string ToJson();
		void FromJson(
			string json);
		ServerUri Clone();
		void CopyFrom(
			ServerUri uri);
		void CopyTo(
			ServerUri uri);
		/// <summary>
		/// The version, build, exception, login and host members are get-only here, so their values
		/// can only come from the implementation.
		/// </summary>
		bool HasVersion
		{
		  get;
		}
		string Version
		{
		  get;
		}
		string BuildVersion
		{
		  get;
		}
		string ShortBuildVersion
		{
		  get;
		}
		DateTime BuildDate
		{
		  get;
		}
		bool HasException
		{
		  get;
		}
		ObteTo.Gdm.Base.ExceptionEventArgs Exception
		{
		  get;
		}
		string ClientName
		{
		  get;
		  set;
		}
		string ClientVersion
		{
		  get;
		  set;
		}
		string Name
		{
		  get;
		  set;
		}
		string Server
		{
		  get;
		  set;
		}
		int Port
		{
		  get;
		  set;
		}
		string Service
		{
		  get;
		  set;
		}
		string Context
		{
		  get;
		  set;
		}
		string Color
		{
		  get;
		  set;
		}
		int Timeout
		{
		  get;
		  set;
		}
		string ProxyServer
		{
		  get;
		  set;
		}
		int ProxyPort
		{
		  get;
		  set;
		}
		string Username
		{
		  get;
		  set;
		}
		string Password
		{
		  get;
		  set;
		}
		ObteTo.Gdm.API.ServerOption Options
		{
		  get;
		  set;
		}
		bool EnableDecompression
		{
		  get;
		  set;
		}
		ObteTo.Gdm.API.AuthenticationMethod AuthenticationMethod
		{
		  get;
		  set;
		}
		bool UseWindowsAuthentication
		{
		  get;
		  set;
		}
		bool HasLoginId
		{
		  get;
		}
		string LoginId
		{
		  get;
		}
		bool HasHostName
		{
		  get;
		}
		string HostName
		{
		  get;
		}
		bool IsClientSet
		{
		  get;
		}
		bool IsUserSet
		{
		  get;
		}
		bool IsPasswordSet
		{
		  get;
		}
		bool IsProxySet
		{
		  get;
		}
		bool SslEnabled
		{
		  get;
		  set;
		}
		/// <summary>
		/// ClearException pairs with the read-only HasException and Exception members above, which
		/// callers cannot reset any other way through this interface.
		/// </summary>
		void ClearException();
		string GetServerIPAddress();
		string GetServerName();
		/// <summary>
		/// SetClient, SetUser and SetProxy each set a pair of values in one call. The same values
		/// also have individual setters: ClientName and ClientVersion, Username and Password, and
		/// ProxyServer and ProxyPort.
		/// </summary>
		void SetClient(
			string name,
			string version);
		void SetUser(
			string name,
			string password);
		void SetProxy(
			string server,
			int port);
		bool IsReadOnly
		{
		  get;
		}
		bool IsValid
		{
		  get;
		}
		/// <summary>
		/// A call written as IsActive() passes a timeout of 0.
		/// </summary>
		bool IsActive(
			int timeout = 0);
		string GetServerUrl();
		string GetServerUri();
		string GetUri();
		void SetUri(
			string uri);
		void Validate();
		void Reset();
		/// <summary>
		/// Parameters are addressed per key, with typed get and set pairs for double, int, DateTime
		/// and bool. GetParameters and SetParameters move the whole set as one string, and
		/// ClearParameters empties it.
		/// </summary>
		bool HasParameters();
		bool HasParameter(
			string key);
		string GetParameter(
			string key);
		double GetParameterAsDouble(
			string key);
		int GetParameterAsInteger(
			string key);
		DateTime GetParameterAsDateTime(
			string key);
		bool GetParameterAsBoolean(
			string key);
		void SetParameter(
			string key,
			string value);
		void SetParameterAsDateTime(
			string key,
			DateTime value);
		void SetParameterAsInteger(
			string key,
			int value);
		void SetParameterAsDouble(
			string key,
			double value);
		void SetParameterAsBoolean(
			string key,
			bool value);
		string GetParameters();
		void SetParameters(
			string parameters);
		void RemoveParameter(
			string key);
		void ClearParameters();
		int Id
		{
		  get;
		  set;
		}
		string Uri
		{
		  get;
		  set;
		}
		object Tag
		{
		  get;
		  set;
		}
		string ToString();
		int GetHashCode();
		bool Equals(
			object obj);
		/// <summary>
		/// Register, Unregister and SetDefault report their outcome as bool, while Authenticate
		/// returns a TriState instead.
		/// </summary>
		bool SuppressExceptions
		{
		  get;
		  set;
		}
		bool Register();
		bool Unregister();
		bool SetDefault(
			bool state);
		ObteTo.Gdm.Base.TriState Authenticate();
	}

	[CLSCompliant(false)]
	[Guid("34FD7104-6403-4E81-AF4B-4A563DC8271D")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public partial interface _SessionInfo
	{
		/// <summary>
		/// This is the only record interface here without XML, JSON, Clone or CopyTo members.
		/// CopyFrom is its single method, and every other member is a read-write property.
		/// </summary>
		void CopyFrom(
			SessionInfo session);
		string Id
		{
		  get;
		  set;
		}
		string Username
		{
		  get;
		  set;
		}
		DateTime StartTime
		{
		  get;
		  set;
		}
		DateTime LastAccessTime
		{
		  get;
		  set;
		}
		string IPAddress
		{
		  get;
		  set;
		}
		string ClientName
		{
		  get;
		  set;
		}
		object Tag
		{
		  get;
		  set;
		}
	}

	[CLSCompliant(false)]
	[Guid("9F3426EC-09F4-4EE6-A93E-878A4DFB8CE7")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public partial interface _SessionInfos
	{
		/// <summary>
		/// Narrower list contract than the others. It has Add, Insert, IndexOf, Contains, Clear and
		/// RemoveAt, but no Remove, ToArray, GetIds, range, swap, reverse or GetEnumerator member.
		/// </summary>
		void Sort(
			ObteTo.Gdm.Base.SortByMethod sortBy =
				ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		SessionInfos Clone();
		SessionInfo Find(
			object expression,
			ObteTo.Gdm.Base.FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true);
		void Add(
			SessionInfo session);
		void Insert(
			int index,
			SessionInfo session);
		SessionInfo this[int index]
		{
			get;
			set;
		}
		int IndexOf(
			SessionInfo session);
		bool Contains(
			SessionInfo session);
		void Clear();
		void RemoveAt(
			int index);
		int Count
		{
		  get;
		}
		string ToString();
		int GetHashCode();
		bool Equals(
			object obj);
	}

	/// <summary>
	/// Job contract that holds a Timer and a JobData as nested objects, with HasTimer, HasJobData
	/// and HasUser reporting on those object-valued members.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("CED3DB01-8F6A-4A8E-844D-C56C588D4DCA")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StandardJob
	{
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		StandardJob Clone();
		void CopyFrom(
			StandardJob job);
		void CopyTo(
			StandardJob job);
		int Id
		{
		  get;
		  set;
		}
		string Name
		{
		  get;
		  set;
		}
		string Category
		{
		  get;
		  set;
		}
		string Description
		{
		  get;
		  set;
		}
		bool IsConcurrent
		{
		  get;
		  set;
		}
		bool IsArchived
		{
		  get;
		  set;
		}
		bool IsDisabled
		{
		  get;
		  set;
		}
		bool IsAutoRecoverable
		{
		  get;
		  set;
		}
		bool IsJobLevelDebug
		{
		  get;
		  set;
		}
		string Message
		{
		  get;
		  set;
		}
		StandardTimer Timer
		{
		  get;
		  set;
		}
		StandardJobData JobData
		{
		  get;
		  set;
		}
		/// <summary>
		/// Priority is exposed twice, as PriorityAsInt (int) and Priority (JobPriority), and both
		/// are read-write.
		/// </summary>
		int PriorityAsInt
		{
		  get;
		  set;
		}
		int ExpectedRuntime
		{
		  get;
		  set;
		}
		JobPriority Priority
		{
		  get;
		  set;
		}
		int Retries
		{
		  get;
		  set;
		}
		int RetriesInterval
		{
		  get;
		  set;
		}
		string LastExecutionStatus
		{
		  get;
		  set;
		}
		DateTime LastExecutionTime
		{
		  get;
		  set;
		}
		DateTime NextExecutionTime
		{
		  get;
		  set;
		}
		DateTime ModifiedDate
		{
		  get;
		  set;
		}
		User User
		{
		  get;
		  set;
		}
		string Uri
		{
		  get;
		  set;
		}
		bool HasUser
		{
		  get;
		}
		bool HasJobData
		{
		  get;
		}
		bool HasTimer
		{
		  get;
		}
		ObteTo.Gdm.Base.Permission Permission
		{
		  get;
		}
		string PermissionText
		{
		  get;
		}
		object Tag
		{
		  get;
		  set;
		}
		bool HasPermission(
			ObteTo.Gdm.Base.Permission permission);
	}

	/// <summary>
	/// Holds a StringCollection of Uris and a StandardProperties object, and HasUris and
	/// HasProperties are get-only.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("94093F9E-4ED4-441B-91D7-6B0DD137FBB3")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StandardJobData
	{
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		StandardJobData Clone();
		void CopyFrom(
			StandardJobData jobData);
		void CopyTo(
			StandardJobData jobData);
		ObteTo.Gdm.Base.StringCollection Uris
		{
		  get;
		  set;
		}
		StandardProperties Properties
		{
		  get;
		  set;
		}
		bool HasUris
		{
		  get;
		}
		bool HasProperties
		{
		  get;
		}
		object Tag
		{
		  get;
		  set;
		}
	}

	/// <summary>
	/// Record with Created, Start and End timestamps, text State, Message and Reason, and IsTest
	/// and IsJobLevelDebug flags. Priority reuses the JobPriority type from the job contract.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("7C3D0BB6-178F-4207-A64D-3DC3235CD4B1")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StandardJobExecution
	{
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		StandardJobExecution Clone();
		void CopyFrom(
			StandardJobExecution execution);
		void CopyTo(
			StandardJobExecution execution);
		int Id
		{
		  get;
		  set;
		}
		DateTime Created
		{
		  get;
		  set;
		}
		DateTime Start
		{
		  get;
		  set;
		}
		DateTime End
		{
		  get;
		  set;
		}
		string Message
		{
		  get;
		  set;
		}
		string State
		{
		  get;
		  set;
		}
		string ServerUrl
		{
		  get;
		  set;
		}
		object Tag
		{
		  get;
		  set;
		}
		bool IsTest
		{
		  get;
		  set;
		}
		bool IsJobLevelDebug
		{
		  get;
		  set;
		}
		string Reason
		{
		  get;
		  set;
		}
		JobPriority Priority
		{
		  get;
		  set;
		}
	}

	/// <summary>
	/// Has the same list shape as _ServerSettings, minus GetUris and the section and key getters
	/// and setters.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("31BCEDBF-C9F1-4828-AA0A-C8C0C2E65A12")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StandardJobExecutions
	{
		void Sort(
			ObteTo.Gdm.Base.SortByMethod sortBy =
				ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		StandardJobExecution[] ToArray();
		void FromArray(
			ref StandardJobExecution[] executions);
		StandardJobExecutions Clone();
		StandardJobExecution Find(
			object expression,
			ObteTo.Gdm.Base.FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true);
		ObteTo.Gdm.Base.Int32Collection GetIds();
		void Add(
			StandardJobExecution execution);
		void AddRange(
			StandardJobExecutions executions);
		void Insert(
			int index,
			StandardJobExecution execution);
		void InsertRange(
			int index,
			StandardJobExecutions executions);
		StandardJobExecutions GetRange(
			int index,
			int count);
		bool Swap(
			int fromIndex,
			int toIndex);
		void RemoveRange(
			int index,
			int count);
		void Reverse();
		void ReverseRange(
			int index,
			int count);
		StandardJobExecution this[int index]
		{
			get;
			set;
		}
		int IndexOf(
			StandardJobExecution execution);
		void Remove(
			StandardJobExecution execution);
		bool Contains(
			StandardJobExecution execution);
		void Clear();
		void RemoveAt(
			int index);
		IEnumerator GetEnumerator();
		int Count
		{
		  get;
		}
		string ToString();
		int GetHashCode();
		bool Equals(
			object obj);
	}

	/// <summary>
	/// Has the same list shape as _StandardJobExecutions, plus GetUris.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("98CA511F-AA68-48FD-A7B9-320172B8250B")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StandardJobs
	{
		void Sort(
			ObteTo.Gdm.Base.SortByMethod sortBy =
				ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		StandardJob[] ToArray();
		void FromArray(
			ref StandardJob[] jobs);
		StandardJobs Clone();
		StandardJob Find(
			object expression,
			ObteTo.Gdm.Base.FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true);
		ObteTo.Gdm.Base.Int32Collection GetIds();
		ObteTo.Gdm.Base.StringCollection GetUris();
		void Add(
			StandardJob job);
		void AddRange(
			StandardJobs jobs);
		void Insert(
			int index,
			StandardJob job);
		void InsertRange(
			int index,
			StandardJobs jobs);
		StandardJobs GetRange(
			int index,
			int count);
		bool Swap(
			int fromIndex,
			int toIndex);
		void RemoveRange(
			int index,
			int count);
		void Reverse();
		void ReverseRange(
			int index,
			int count);
		StandardJob this[int index]
		{
			get;
			set;
		}
		int IndexOf(
			StandardJob item);
		void Remove(
			StandardJob item);
		bool Contains(
			StandardJob item);
		void Clear();
		void RemoveAt(
			int index);
		IEnumerator GetEnumerator();
		int Count
		{
		  get;
		}
		string ToString();
		int GetHashCode();
		bool Equals(
			object obj);
	}

	/// <summary>
	/// Timer contract. GetNextFiringTime returns a single DateTime, while GetFiringTimes takes a
	/// from and to pair and returns an array.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("73CF4847-2387-4640-B31E-E860A3AAB5A4")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StandardTimer
	{
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		StandardTimer Clone();
		void CopyFrom(
			StandardTimer timer);
		void CopyTo(
			StandardTimer timer);
		DateTime GetNextFiringTime();
		DateTime[] GetFiringTimes(
			DateTime from,
			DateTime to);
		string CronExpression
		{
		  get;
		  set;
		}
		DateTime StartTime
		{
		  get;
		  set;
		}
		DateTime EndTime
		{
		  get;
		  set;
		}
		int RepeatCount
		{
		  get;
		  set;
		}
		int RepeatInterval
		{
		  get;
		  set;
		}
		string TimeZone
		{
		  get;
		  set;
		}
		DateTime DueNext
		{
		  get;
		  set;
		}
		DateTime LastRun
		{
		  get;
		  set;
		}
		string State
		{
		  get;
		  set;
		}
		DateTime FinalFireTime
		{
		  get;
		  set;
		}
		string Calendar
		{
		  get;
		  set;
		}
		/// <summary>
		/// HasCalendar and CalendarCode are get-only, even though Calendar itself is read-write.
		/// </summary>
		bool HasCalendar
		{
		  get;
		}
		string CalendarCode
		{
		  get;
		}
		string MisfirePolicy
		{
		  get;
		  set;
		}
		bool RunOnlyOnHolidays
		{
		  get;
		  set;
		}
		object Tag
		{
		  get;
		  set;
		}
		/// <summary>
		/// Of the object members, only ToString is redeclared here. GetHashCode and Equals are not
		/// part of this contract.
		/// </summary>
		void Reset();
		string ToString();
	}

	/// <summary>
	/// Subscriptions and Policies are StringCollection properties, each paired with a get-only Has
	/// flag.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("9A6FBB2C-4F4C-4BC6-AF12-026B62BBCB87")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Subscriber
	{
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		Subscriber Clone();
		void CopyFrom(
			Subscriber subscriber);
		void CopyTo(
			Subscriber subscriber);
		int Id
		{
		  get;
		  set;
		}
		string Name
		{
		  get;
		  set;
		}
		string Description
		{
		  get;
		  set;
		}
		bool IsDirect
		{
		  get;
		  set;
		}
		ObteTo.Gdm.Base.StringCollection Subscriptions
		{
		  get;
		  set;
		}
		ObteTo.Gdm.Base.StringCollection Policies
		{
		  get;
		  set;
		}
		bool HasSubscriptions
		{
		  get;
		}
		bool HasPolicies
		{
		  get;
		}
		object Tag
		{
		  get;
		  set;
		}
	}

	/// <summary>
	/// Has the same list shape as _StandardJobExecutions.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("E0382673-7D0B-44AA-B3D6-5D6FADF9D5FD")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Subscribers
	{
		void Sort(
			ObteTo.Gdm.Base.SortByMethod sortBy =
				ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		Subscriber[] ToArray();
		void FromArray(
			ref Subscriber[] subscribers);
		Subscribers Clone();
		Subscriber Find(
			object expression,
			ObteTo.Gdm.Base.FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true);
		ObteTo.Gdm.Base.Int32Collection GetIds();
		void Add(
			Subscriber subscriber);
		void AddRange(
			Subscribers subscribers);
		void Insert(
			int index,
			Subscriber subscriber);
		void InsertRange(
			int index,
			Subscribers subscribers);
		Subscribers GetRange(
			int index,
			int count);
		bool Swap(
			int fromIndex,
			int toIndex);
		void RemoveRange(
			int index,
			int count);
		void Reverse();
		void ReverseRange(
			int index,
			int count);
		Subscriber this[int index]
		{
			get;
			set;
		}
		int IndexOf(
			Subscriber subscriber);
		void Remove(
			Subscriber subscriber);
		bool Contains(
			Subscriber subscriber);
		void Clear();
		void RemoveAt(
			int index);
		IEnumerator GetEnumerator();
		int Count
		{
		  get;
		}
		string ToString();
		int GetHashCode();
		bool Equals(
			object obj);
	}

	/// <summary>
	/// Declares every _TransformInfo member, plus Filename, Content, HasContent, ReadFrom and
	/// WriteTo. The two interfaces are unrelated types, so a member added to one is not added to
	/// the other.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("D57A228A-02CC-45C7-B5B1-D024709CE1DE")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Transform
	{
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		Transform Clone();
		void CopyFrom(
			Transform transform);
		void CopyTo(
			Transform transform);
		string Filename
		{
		  get;
		  set;
		}
		string Content
		{
		  get;
		  set;
		}
		bool HasContent
		{
		  get;
		}
		int Id
		{
		  get;
		  set;
		}
		string Category
		{
		  get;
		  set;
		}
		string Code
		{
		  get;
		  set;
		}
		string Name
		{
		  get;
		  set;
		}
		string Description
		{
		  get;
		  set;
		}
		int FormatId
		{
		  get;
		  set;
		}
		bool IsSystem
		{
		  get;
		  set;
		}
		int Version
		{
		  get;
		  set;
		}
		bool EnableVersioning
		{
		  get;
		  set;
		}
		string ModifiedBy
		{
		  get;
		  set;
		}
		string ModifiedReason
		{
		  get;
		  set;
		}
		DateTime ModifiedDate
		{
		  get;
		  set;
		}
		ObteTo.Gdm.Base.Permission Permission
		{
		  get;
		}
		string PermissionText
		{
		  get;
		}
		string Uri
		{
		  get;
		  set;
		}
		string DisplayName
		{
		  get;
		}
		object Tag
		{
		  get;
		  set;
		}
		/// <summary>
		/// ReadFrom and WriteTo each take a filename and an isBase64 flag, and each returns a bool
		/// result.
		/// </summary>
		bool ReadFrom(
			string filename,
			bool isBase64);
		bool WriteTo(
			string filename,
			bool isBase64);
		bool HasPermission(
			ObteTo.Gdm.Base.Permission permission);
	}

	/// <summary>
	/// Joins IServerConnection, IException and IDisposable, so an implementing class must supply
	/// the members of all three along with those declared here.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("A8652613-BA01-42A7-A796-E00A75B15C9C")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TransformActions :
		IServerConnection,
		ObteTo.Gdm.Core.IException,
		IDisposable
	{
		/// <summary>
		/// Server identity and version details are get-only on this contract.
		/// </summary>
		ServerUri ServerUri
		{
		  get;
		}
		bool Connected
		{
		  get;
		}
		string LoginId
		{
		  get;
		}
		string Version
		{
		  get;
		}
		string TimeZone
		{
		  get;
		}
		string BuildVersion
		{
		  get;
		}
		DateTime BuildDate
		{
		  get;
		}
		bool TestConnection();
		bool HasException
		{
		  get;
		}
		void ClearException();
		ObteTo.Gdm.Base.ExceptionEventArgs Exception
		{
		  get;
		}
		/// <summary>
		/// Connect and Reconnect both take a ServerUri, while Disconnect, Abort and Reset take
		/// nothing.
		/// </summary>
		void Reset();
		void Abort();
		void Disconnect();
		void Connect(
			ServerUri serverUri);
		void Reconnect(
			ServerUri serverUri);
		void CancelAsync(
			object userState);
		#region IDisposable Methods

		/// <summary>
		/// One public Dispose method on the implementing class satisfies both this declaration and
		/// IDisposable.Dispose.
		/// </summary>
		void Dispose();
		#endregion
		/// <summary>
		/// Both ApplyTransform methods take content and return a string. One selects the transform
		/// by a uri string, the other by a Transform object.
		/// </summary>
		string ApplyTransformForUri(
			string uri,
			string content);
		string ApplyTransform(
			Transform transform,
			string content);
		/// <summary>
		/// Each Get method has a single form taking an int id or a string uri and a plural form
		/// taking an Int32Collection or a StringCollection. They return either full Transforms or
		/// the TransformInfos.
		/// </summary>
		Transforms GetAllTransforms();
		TransformInfos GetAllTransformInfos();
		TransformInfos GetTransformVersions(
			string uri);
		ObteTo.Gdm.Base.StringCollection GetAllTransformCategories();
		TransformInfos GetTransformInfosForUris(
			ObteTo.Gdm.Base.StringCollection uris);
		TransformInfos GetTransformInfos(
			ObteTo.Gdm.Base.Int32Collection ids);
		TransformInfo GetTransformInfoForUri(
			string uri);
		TransformInfo GetTransformInfo(
			int id);
		/// <summary>
		/// The delete methods report their outcome as bool, for one id, a collection of ids or a
		/// collection of uris.
		/// </summary>
		bool DeleteTransformsForUris(
			ObteTo.Gdm.Base.StringCollection uris);
		Transforms GetTransformsForCategory(
			string category);
		Transforms GetTransformsForUris(
			ObteTo.Gdm.Base.StringCollection uris);
		Transforms GetTransforms(
			ObteTo.Gdm.Base.Int32Collection ids);
		Transform GetTransformForUri(
			string uri);
		Transform GetTransform(
			int id);
		bool DeleteTransforms(
			ObteTo.Gdm.Base.Int32Collection ids);
		bool DeleteTransform(
			int id);
		/// <summary>
		/// Create and Update take their argument by ref, so an implementation can assign a
		/// different object or collection back to the caller's variable. Callers must pass an
		/// assignable variable.
		/// </summary>
		bool UpdateTransforms(
			ref Transforms transforms);
		bool CreateTransforms(
			ref Transforms transforms);
		bool UpdateTransform(
			ref Transform transform);
		bool CreateTransform(
			ref Transform transform);
		bool UpdateTransformInfo(
			ref TransformInfo transform);
		bool CreateTransformInfo(
			ref TransformInfo transform);
	}

	/// <summary>
	/// Declares the same members as _Transform without the Filename and Content members or the
	/// ReadFrom and WriteTo methods.
	/// </summary>
	[CLSCompliant(false)]
	[Guid("60F09071-0522-4845-87F6-FA5A33ED3EC7")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TransformInfo
	{
		string ToXml();
		void FromXml(
			string xml);
		string ToJson();
		void FromJson(
			string json);
		TransformInfo Clone();
		void CopyFrom(
			TransformInfo transform);
		void CopyTo(
			TransformInfo transform);
		int Id
		{
		  get;
		  set;
		}
		string Category
		{
		  get;
		  set;
		}
		string Code
		{
		  get;
		  set;
		}
		string Name
		{
		  get;
		  set;
		}
		string Description
		{
		  get;
		  set;
		}
		int FormatId
		{
		  get;
		  set;
		}
		bool IsSystem
		{
		  get;
		  set;
		}
		int Version
		{
		  get;
		  set;
		}
		bool EnableVersioning
		{
		  get;
		  set;
		}
		string ModifiedBy
		{
		  get;
		  set;
		}
		string ModifiedReason
		{
		  get;
		  set;
		}
		DateTime ModifiedDate
		{
		  get;
		  set;
		}
		ObteTo.Gdm.Base.Permission Permission
		{
		  get;
		}
		string PermissionText
		{
		  get;
		}
		string Uri
		{
		  get;
		  set;
		}
		string DisplayName
		{
		  get;
		}
		object Tag
		{
		  get;
		  set;
		}
		/// <summary>
		/// HasPermission takes one Permission value and returns a bool, alongside the get-only
		/// Permission and PermissionText.
		/// </summary>
		bool HasPermission(
			ObteTo.Gdm.Base.Permission permission);
	}
}
	// End of interfaces
