/*
 * Declares COM-identified interfaces for the workflow API: item interfaces for objects such as
 * jobs, tasks, timers, values, variables and workflows, collection interfaces over those items,
 * and _WorkflowActions, a service interface that connects to a server and fetches, creates,
 * updates, runs and deletes them. Each item interface pairs ToXml/FromXml and ToJson/FromJson with
 * Clone, CopyFrom and CopyTo. The collection interfaces share a list-shaped member set. Service
 * methods take and return these item and collection types, and their ref parameters let the
 * service replace the caller's object.
 */
namespace ObteTo.Gdm.Workflow.API
{
    using System;
    using System.Collections;
    using System.Xml.Serialization;


    using System.Runtime.InteropServices;
    using System.ComponentModel;

    using Base1 = ObteTo.Gdm.Base;
    using API6 = ObteTo.Gdm.API;
    using Base = ObteTo.Gdm.Base;
    using Core = ObteTo.Gdm.Core;

    /// <summary>
    /// Guid fixes the identifier COM clients use to find this interface, so changing it breaks any
    /// client built against the old value. EditorBrowsable(Never) hides the interface from
    /// IntelliSense in consuming projects, and CLSCompliant(false) exempts it from CLS checks; the
    /// other interfaces here carry the same three attributes. When an interface like this is
    /// exposed to COM, declaration order sets its method slots, so new members belong at the end.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    [Guid("CE4CF89B-8661-480E-8E30-4F3A3F6E9D2D")]
    public interface _JobInfo
    {
        System.String ToXml();
        /// <summary>
        /// FromXml returns nothing, so whatever it parses can only land on the receiving object. It
        /// fills an existing instance rather than building a new one, and FromJson has the same
        /// shape.
        /// </summary>
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        /// <summary>
        /// Clone returns a new JobInfo. CopyFrom and CopyTo instead take an instance the caller
        /// supplies and owns, so no object is created on that path.
        /// </summary>
        JobInfo Clone();
        void CopyFrom(JobInfo job);
        void CopyTo(JobInfo job);
        Int32 Id { get; set; }
        Int32 WorkflowId { get; set; }
        String Name { get; set; }
        String Category { get; set; }
        String Description { get; set; }
        Boolean IsConcurrent { get; set; }
        Boolean IsDisabled { get; set; }
        Boolean IsAutoRecoverable { get; set; }
        Boolean IsJobLevelDebug { get; set; }
        String Message { get; set; }
        /// <summary>
        /// Timer is settable and HasTimer is get-only, so callers can assign a timer but cannot set
        /// the flag directly.
        /// </summary>
        Timer Timer { get; set; }
        /// <summary>
        /// Priority is exposed twice, as an Int32 here and as API6.JobPriority below, and both
        /// views are settable.
        /// </summary>
        Int32 PriorityAsInt { get; set; }
        Int32 ExpectedRuntime { get; set; }
        API6.JobPriority Priority { get; set; }
        String LastExecutionStatus { get; set; }
        DateTime LastExecutionTime { get; set; }
        DateTime NextExecutionTime { get; set; }
        String WorkflowName { get; set; }
        Boolean HasTimer { get; }
        /// <summary>
        /// Permission is settable, while PermissionText is get-only, and HasPermission takes a
        /// Base1.Permission to test against the job.
        /// </summary>
        Base1.Permission Permission { get; set; }
        String PermissionText { get; }
        String Uri { get; set; }
        Object Tag { get; set; }
        Boolean HasPermission(Base1.Permission permission);
    }

    /// <summary>
    /// Job search filter. The dates come in From/To pairs bounding due-next and last-run times, and
    /// the other fields are plain strings. IsEmpty and Reset both act on this instance; Reset
    /// returns nothing.
    /// </summary>
    [Guid("192FEE32-4F9B-4338-8227-122189747184")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _JobSearchCriteria
    {
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        JobSearchCriteria Clone();
        void CopyFrom(JobSearchCriteria criteria);
        void CopyTo(JobSearchCriteria criteria);
        String Workflow { get; set; }
        /// <summary>
        /// DueNextFrom and DueNextTo are non-nullable DateTime, so each bound holds some date
        /// whether or not the caller set it.
        /// </summary>
        DateTime DueNextFrom { get; set; }
        DateTime DueNextTo { get; set; }
        String Username { get; set; }
        DateTime LastRunFrom { get; set; }
        DateTime LastRunTo { get; set; }
        String State { get; set; }
        String Category { get; set; }
        Object Tag { get; set; }
        Boolean IsEmpty();
        void Reset();
    }

    /// <summary>
    /// Collection of JobInfo items. It is list-shaped, with indexer, Insert/Remove ranges, Capacity
    /// and Count, plus XML/JSON round-trip, array conversion, Find and id/URI extraction. The other
    /// collection interfaces repeat this shape over their own element types.
    /// </summary>
    [Guid("FA13AC3E-9C6E-47CA-BE41-21391AB2DEDE")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _JobInfos
    {
        /// <summary>
        /// The default argument is the default value of Base1.SortByMethod. C# compiles that value
        /// into every call site that omits it, so changing the default takes effect only after
        /// callers are recompiled.
        /// </summary>
        void Sort(Base1.SortByMethod sortBy = default(Base1.SortByMethod));
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        JobInfo[] ToArray();
        /// <summary>
        /// The array is passed by ref, so the caller must pass an assigned variable, and the callee
        /// may replace the array that variable points to.
        /// </summary>
        void FromArray(ref JobInfo[] jobs);
        JobInfos Clone();
        /// <summary>
        /// Find returns one item. excludeId defaults to Int32.MinValue and ignoreCase to true. Like
        /// all optional parameters, these defaults are baked into callers at compile time.
        /// </summary>
        JobInfo Find(Object expression, Base1.FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true);
        /// <summary>
        /// GetIds returns a Base1.Int32Collection and GetUris a Base1.StringCollection. Only the
        /// job collections here declare GetUris.
        /// </summary>
        Base1.Int32Collection GetIds();
        Base1.StringCollection GetUris();
        void Add(JobInfo job);
        void AddRange(JobInfos jobs);
        void Insert(Int32 index, JobInfo job);
        void InsertRange(Int32 index, JobInfos jobs);
        JobInfos GetRange(Int32 index, Int32 count);
        /// <summary>
        /// Swap is the only reordering member that returns a Boolean; Reverse and ReverseRange
        /// return nothing.
        /// </summary>
        Boolean Swap(Int32 fromIndex, Int32 toIndex);
        void RemoveRange(Int32 index, Int32 count);
        void Reverse();
        void ReverseRange(Int32 index, Int32 count);
        Int32 IndexOf(JobInfo job);
        JobInfo this[Int32 index] { get; set; }
        void Remove(JobInfo job);
        Boolean Contains(JobInfo job);
        void Clear();
        void RemoveAt(Int32 index);
        /// <summary>
        /// GetEnumerator is the non-generic IEnumerator, so Current is typed object. A foreach that
        /// names JobInfo as its loop type casts each element at run time.
        /// </summary>
        IEnumerator GetEnumerator();
        /// <summary>
        /// Capacity is settable while Count is get-only, so callers can size the store but cannot
        /// set the item count directly.
        /// </summary>
        Int32 Capacity { get; set; }
        Int32 Count { get; }
        /// <summary>
        /// ToString, GetHashCode and Equals are redeclared so they belong to the interface's own
        /// member list. Object's versions are not interface members, so COM clients would not see
        /// them without these lines.
        /// </summary>
        String ToString();
        Int32 GetHashCode();
        Boolean Equals(Object obj);
    }

    /// <summary>
    /// Collection of Job items with the same member set as the JobInfo collection, GetUris
    /// included.
    /// </summary>
    [Guid("9500419C-F5B5-4C95-8359-F35445AFD8A5")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Jobs
    {
        void Sort(Base1.SortByMethod sortBy = default(Base1.SortByMethod));
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        Job[] ToArray();
        void FromArray(ref Job[] jobs);
        Jobs Clone();
        Job Find(Object expression, Base1.FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true);
        Base1.Int32Collection GetIds();
        Base1.StringCollection GetUris();
        void Add(Job job);
        void AddRange(Jobs jobs);
        void Insert(Int32 index, Job job);
        void InsertRange(Int32 index, Jobs jobs);
        Jobs GetRange(Int32 index, Int32 count);
        Boolean Swap(Int32 fromIndex, Int32 toIndex);
        void RemoveRange(Int32 index, Int32 count);
        void Reverse();
        void ReverseRange(Int32 index, Int32 count);
        Int32 IndexOf(Job job);
        Job this[Int32 index] { get; set; }
        void Remove(Job job);
        Boolean Contains(Job job);
        void Clear();
        void RemoveAt(Int32 index);
        IEnumerator GetEnumerator();
        Int32 Capacity { get; set; }
        Int32 Count { get; }
        String ToString();
        Int32 GetHashCode();
        Boolean Equals(Object obj);
    }

    /// <summary>
    /// Collection of RuntimeActivity items. It keeps GetIds but, unlike the job collections,
    /// declares no GetUris.
    /// </summary>
    [Guid("3F521405-5CA9-4EAA-B90B-32EDB75040BA")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _RuntimeActivities
    {
        void Sort(Base1.SortByMethod sortBy = default(Base1.SortByMethod));
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        RuntimeActivity[] ToArray();
        void FromArray(ref RuntimeActivity[] activities);
        RuntimeActivities Clone();
        RuntimeActivity Find(Object expression, Base1.FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true);
        Base1.Int32Collection GetIds();
        void Add(RuntimeActivity activity);
        void AddRange(RuntimeActivities activities);
        void Insert(Int32 index, RuntimeActivity activity);
        void InsertRange(Int32 index, RuntimeActivities activities);
        RuntimeActivities GetRange(Int32 index, Int32 count);
        Boolean Swap(Int32 fromIndex, Int32 toIndex);
        void RemoveRange(Int32 index, Int32 count);
        void Reverse();
        void ReverseRange(Int32 index, Int32 count);
        Int32 IndexOf(RuntimeActivity activity);
        RuntimeActivity this[Int32 index] { get; set; }
        void Remove(RuntimeActivity activity);
        Boolean Contains(RuntimeActivity activity);
        void Clear();
        void RemoveAt(Int32 index);
        IEnumerator GetEnumerator();
        Int32 Capacity { get; set; }
        Int32 Count { get; }
        String ToString();
        Int32 GetHashCode();
        Boolean Equals(Object obj);
    }

    /// <summary>
    /// Runtime activity: an Id, a Workflow, an Arguments context, a modification date and a Tag.
    /// HasWorkflow and HasContext are get-only companions of the two object-typed properties.
    /// </summary>
    [Guid("1D2FEA45-A5C1-40C4-8431-5CF40E3B5E75")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _RuntimeActivity
    {
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        RuntimeActivity Clone();
        void CopyFrom(RuntimeActivity activity);
        void CopyTo(RuntimeActivity activity);
        Int32 Id { get; set; }
        Workflow Workflow { get; set; }
        Arguments Context { get; set; }
        DateTime ModifiedDate { get; set; }
        Object Tag { get; set; }
        Boolean HasWorkflow { get; }
        Boolean HasContext { get; }
    }

    /// <summary>
    /// Task definition with Variables for inputs and outputs and a string collection of
    /// transitions. Assignee and Template are settable strings, and HasTemplate is get-only.
    /// </summary>
    [Guid("B8182D65-2787-4DC7-AA92-82A717CFEAC9")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Task
    {
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        Task Clone();
        void CopyFrom(Task task);
        void CopyTo(Task task);
        String Assignee { get; set; }
        String Template { get; set; }
        Boolean HasTemplate { get; }
        Int32 Id { get; set; }
        String Name { get; set; }
        String Category { get; set; }
        String Description { get; set; }
        /// <summary>
        /// Inputs and Outputs are both Variables, the collection declared further down, so a task's
        /// parameters use the same Variable items as a workflow's.
        /// </summary>
        Variables Inputs { get; set; }
        Variables Outputs { get; set; }
        Base1.StringCollection Transitions { get; set; }
        Object Tag { get; set; }
        Boolean HasInputs { get; }
        Boolean HasOutputs { get; }
        Boolean HasTransitions { get; }
        String DisplayCategory { get; }
    }

    /// <summary>
    /// Task execution. It declares the same Id, Workflow, Context, ModifiedDate, Tag, HasWorkflow
    /// and HasContext members as the runtime activity, plus references to the owning JobExecution
    /// and the Task being run.
    /// </summary>
    [Guid("19B8B23D-14EF-473F-AFBA-728332BA0037")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _TaskExecution
    {
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        TaskExecution Clone();
        void CopyFrom(TaskExecution execution);
        void CopyTo(TaskExecution execution);
        String State { get; set; }
        JobExecution JobExecution { get; set; }
        Task Task { get; set; }
        String User { get; set; }
        Base1.StringCollection Comments { get; set; }
        /// <summary>
        /// Due, Start and End are non-nullable DateTime, unlike the nullable DateValue on Value, so
        /// each one holds a date whether or not it was assigned.
        /// </summary>
        DateTime Due { get; set; }
        DateTime Start { get; set; }
        DateTime End { get; set; }
        /// <summary>
        /// Priority here is a plain Int32, not the API6.JobPriority type the job info uses.
        /// </summary>
        Int32 Priority { get; set; }
        String Outcome { get; set; }
        Boolean HasTask { get; }
        Boolean HasJobExecution { get; }
        Boolean HasComments { get; }
        Int32 Id { get; set; }
        Workflow Workflow { get; set; }
        Arguments Context { get; set; }
        DateTime ModifiedDate { get; set; }
        Object Tag { get; set; }
        Boolean HasWorkflow { get; }
        Boolean HasContext { get; }
    }

    /// <summary>
    /// Collection of TaskExecution items with GetIds but no GetUris.
    /// </summary>
    [Guid("2F348461-0587-4B85-97AB-8EE0DB62B040")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _TaskExecutions
    {
        void Sort(Base1.SortByMethod sortBy = default(Base1.SortByMethod));
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        TaskExecution[] ToArray();
        void FromArray(ref TaskExecution[] executions);
        TaskExecutions Clone();
        TaskExecution Find(Object expression, Base1.FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true);
        Base1.Int32Collection GetIds();
        void Add(TaskExecution execution);
        void AddRange(TaskExecutions executions);
        void Insert(Int32 index, TaskExecution execution);
        void InsertRange(Int32 index, TaskExecutions executions);
        TaskExecutions GetRange(Int32 index, Int32 count);
        Boolean Swap(Int32 fromIndex, Int32 toIndex);
        void RemoveRange(Int32 index, Int32 count);
        void Reverse();
        void ReverseRange(Int32 index, Int32 count);
        Int32 IndexOf(TaskExecution execution);
        TaskExecution this[Int32 index] { get; set; }
        void Remove(TaskExecution execution);
        Boolean Contains(TaskExecution execution);
        void Clear();
        void RemoveAt(Int32 index);
        IEnumerator GetEnumerator();
        Int32 Capacity { get; set; }
        Int32 Count { get; }
        String ToString();
        Int32 GetHashCode();
        Boolean Equals(Object obj);
    }

    /// <summary>
    /// Collection of Task items. It declares neither GetIds nor GetUris, so ids have to be read
    /// from the items themselves.
    /// </summary>
    [Guid("6A1416A4-F5ED-4976-A1A5-6436A65E5C97")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Tasks
    {
        void Sort(Base1.SortByMethod sortBy = default(Base1.SortByMethod));
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        Task[] ToArray();
        void FromArray(ref Task[] tasks);
        Tasks Clone();
        Task Find(Object expression, Base1.FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true);
        void Add(Task task);
        void AddRange(Tasks tasks);
        void Insert(Int32 index, Task task);
        void InsertRange(Int32 index, Tasks tasks);
        Tasks GetRange(Int32 index, Int32 count);
        Boolean Swap(Int32 fromIndex, Int32 toIndex);
        void RemoveRange(Int32 index, Int32 count);
        void Reverse();
        void ReverseRange(Int32 index, Int32 count);
        Int32 IndexOf(Task task);
        Task this[Int32 index] { get; set; }
        void Remove(Task task);
        Boolean Contains(Task task);
        void Clear();
        void RemoveAt(Int32 index);
        IEnumerator GetEnumerator();
        Int32 Capacity { get; set; }
        Int32 Count { get; }
        String ToString();
        Int32 GetHashCode();
        Boolean Equals(Object obj);
    }

    /// <summary>
    /// Schedule description. It holds a cron expression alongside start/end times and repeat
    /// count/interval, plus a time zone, calendar and misfire policy. It also carries runtime
    /// fields such as DueNext, LastRun, State and FinalFireTime.
    /// </summary>
    [Guid("68100F2E-C03F-464C-9716-F22AFA60C8E2")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Timer
    {
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        Timer Clone();
        void CopyFrom(Timer timer);
        void CopyTo(Timer timer);
        /// <summary>
        /// GetNextFiringTime returns a single DateTime. GetFiringTimes returns every time computed
        /// between the from and to arguments as an array.
        /// </summary>
        DateTime GetNextFiringTime();
        DateTime[] GetFiringTimes(DateTime from, DateTime to);
        String ToString();
        String CronExpression { get; set; }
        DateTime StartTime { get; set; }
        DateTime EndTime { get; set; }
        Int32 RepeatCount { get; set; }
        Int32 RepeatInterval { get; set; }
        String TimeZone { get; set; }
        DateTime DueNext { get; set; }
        DateTime LastRun { get; set; }
        String State { get; set; }
        DateTime FinalFireTime { get; set; }
        /// <summary>
        /// Calendar is settable, while HasCalendar and CalendarCode are get-only. RunOnlyOnHolidays
        /// is a separate settable flag.
        /// </summary>
        String Calendar { get; set; }
        String MisfirePolicy { get; set; }
        Boolean HasCalendar { get; }
        String CalendarCode { get; }
        Boolean RunOnlyOnHolidays { get; set; }
        Object Tag { get; set; }
        Boolean HasSchedule { get; }
    }

    /// <summary>
    /// Typed value container. Kind is a ValueKind, and there is one property per scalar type plus
    /// list, map and expression forms. SetValue and SetMap give an alternative to assigning the
    /// typed properties one by one.
    /// </summary>
    [Guid("374624BC-DCFD-4CFA-BE2E-6E761A02ABCE")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Value
    {
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        Value Clone();
        void CopyFrom(Value value);
        void CopyTo(Value value);
        String Type { get; set; }
        /// <summary>
        /// The scalar slots are nullable, so an unset Int32 (null) is distinct from a stored zero.
        /// NullValue is a separate Boolean, apart from those nulls.
        /// </summary>
        Boolean NullValue { get; set; }
        Int32? IntegerValue { get; set; }
        Single? FloatValue { get; set; }
        Int16? ShortValue { get; set; }
        Byte? ByteValue { get; set; }
        DateTime? DateValue { get; set; }
        Boolean? BooleanValue { get; set; }
        String StringValue { get; set; }
        Int64? LongValue { get; set; }
        Double? DoubleValue { get; set; }
        String ExpressionValue { get; set; }
        /// <summary>
        /// ListValues and MapEntries are Values collections, and MapEntryKey and MapEntryValue are
        /// single Value instances. A Value can therefore nest further Values, and the signatures
        /// set no depth limit.
        /// </summary>
        Values ListValues { get; set; }
        Values MapEntries { get; set; }
        Value MapEntryKey { get; set; }
        Value MapEntryValue { get; set; }
        ValueKind Kind { get; set; }
        Object Tag { get; set; }
        Boolean HasMapEntryKey { get; }
        Boolean HasMapEntryValue { get; }
        Boolean HasListValues { get; }
        Boolean HasMapEntries { get; }
        Boolean HasValue { get; }
        String ToString();
        /// <summary>
        /// SetMap takes a string key and a string value, both typed String.
        /// </summary>
        void SetMap(String key, String value);
        /// <summary>
        /// SetValue takes the value as object, so value types are boxed on the way in, and the
        /// ValueKind argument names the kind being set.
        /// </summary>
        void SetValue(ValueKind kind, Object value);
        void Reset();
    }

    /// <summary>
    /// Collection of Value items. It declares neither GetIds nor GetUris, matching the task
    /// collection.
    /// </summary>
    [Guid("5ECB412A-30DA-4E09-8400-59601A54AAB0")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Values
    {
        void Sort(Base1.SortByMethod sortBy = default(Base1.SortByMethod));
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        Value[] ToArray();
        void FromArray(ref Value[] values);
        Values Clone();
        Value Find(Object expression, Base1.FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true);
        void Add(Value value);
        void AddRange(Values values);
        void Insert(Int32 index, Value value);
        void InsertRange(Int32 index, Values values);
        Values GetRange(Int32 index, Int32 count);
        Boolean Swap(Int32 fromIndex, Int32 toIndex);
        void RemoveRange(Int32 index, Int32 count);
        void Reverse();
        void ReverseRange(Int32 index, Int32 count);
        Int32 IndexOf(Value value);
        Value this[Int32 index] { get; set; }
        void Remove(Value value);
        Boolean Contains(Value value);
        void Clear();
        void RemoveAt(Int32 index);
        IEnumerator GetEnumerator();
        Int32 Capacity { get; set; }
        Int32 Count { get; }
        String ToString();
        Int32 GetHashCode();
        Boolean Equals(Object obj);
    }

    /// <summary>
    /// Variable declaration: a name, type, description, optional flag and Kind, with a Value as its
    /// default. The UI members, DisplayDescription and Category are get-only, so callers read them
    /// but cannot assign them.
    /// </summary>
    [Guid("EA470DBF-9379-4460-BB0E-A252FFFE6FE8")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Variable
    {
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        Variable Clone();
        void CopyFrom(Variable variable);
        void CopyTo(Variable variable);
        String Name { get; set; }
        String Type { get; set; }
        String Description { get; set; }
        Value DefaultValue { get; set; }
        Boolean IsOptional { get; set; }
        ValueKind Kind { get; set; }
        Boolean HasDefaultValue { get; }
        Object Tag { get; set; }
        Boolean HasUIHandler { get; }
        String UIAssembly { get; }
        String UIType { get; }
        String UIData { get; }
        String DisplayDescription { get; }
        ValueCategory Category { get; }
        String ToString();
        /// <summary>
        /// SetValue uses the same ValueKind-plus-object shape as Value.SetValue. ResetValue returns
        /// nothing and acts on this variable.
        /// </summary>
        void SetValue(ValueKind kind, Object value);
        void ResetValue();
    }

    /// <summary>
    /// Collection of Variable items. Besides the shared list members it adds SetValue by variable
    /// name, and like the task and value collections it has no GetIds or GetUris.
    /// </summary>
    [Guid("82A31F79-28F0-4847-A406-12DDE5B00873")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Variables
    {
        void Sort(Base1.SortByMethod sortBy = default(Base1.SortByMethod));
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        Variable[] ToArray();
        void FromArray(ref Variable[] variables);
        Variables Clone();
        Variable Find(Object expression, Base1.FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true);
        /// <summary>
        /// SetValue locates the variable by name and reports its outcome as a Boolean rather than
        /// returning the variable.
        /// </summary>
        Boolean SetValue(String name, Object value);
        void Add(Variable variable);
        void AddRange(Variables variables);
        void Insert(Int32 index, Variable variable);
        void InsertRange(Int32 index, Variables variables);
        Variables GetRange(Int32 index, Int32 count);
        Boolean Swap(Int32 fromIndex, Int32 toIndex);
        void RemoveRange(Int32 index, Int32 count);
        void Reverse();
        void ReverseRange(Int32 index, Int32 count);
        Int32 IndexOf(Variable variable);
        Variable this[Int32 index] { get; set; }
        void Remove(Variable variable);
        Boolean Contains(Variable variable);
        void Clear();
        void RemoveAt(Int32 index);
        IEnumerator GetEnumerator();
        Int32 Capacity { get; set; }
        Int32 Count { get; }
        String ToString();
        Int32 GetHashCode();
        Boolean Equals(Object obj);
    }

    /// <summary>
    /// Workflow definition. It carries the same Id, Name, Category, Description, Inputs, Outputs,
    /// Transitions, Tag, Has* and DisplayCategory members as the task interface, plus text, image,
    /// diagram, actions, tasks, sub-workflows, errors, versioning, deployment and permission data.
    /// </summary>
    [Guid("16AEC62C-5AFB-455A-9B76-E6BB24D96BA0")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Workflow
    {
        System.String ToXml();
        void FromXml(System.String xml);
        System.String ToJson();
        void FromJson(System.String json);
        Workflow Clone();
        void CopyFrom(Workflow workflow);
        void CopyTo(Workflow workflow);
        /// <summary>
        /// ResetIds returns nothing and acts on this workflow.
        /// </summary>
        void ResetIds();
        String Text { get; set; }
        String Image { get; set; }
        String Diagram { get; set; }
        Actions Actions { get; set; }
        Tasks Tasks { get; set; }
        /// <summary>
        /// SubWorkflows is a Workflows collection, so a workflow can contain workflows to any depth
        /// the data carries.
        /// </summary>
        Workflows SubWorkflows { get; set; }
        Base1.StringCollection Errors { get; set; }
        Boolean HasText { get; }
        Boolean HasImage { get; }
        Boolean HasDiagram { get; }
        Boolean HasActions { get; }
        Boolean HasTasks { get; }
        Boolean HasSubWorkflows { get; }
        Boolean HasErrors { get; }
        DateTime ModifiedDate { get; set; }
        String ModifiedBy { get; set; }
        String ModifiedReason { get; set; }
        /// <summary>
        /// Version state is exposed twice, as an Int32 (VersionStateAsInt) and as Base1.DeployState
        /// (VersionState), and both are settable. Deployed and State are separate settable fields.
        /// </summary>
        Int32 Version { get; set; }
        Int32 VersionStateAsInt { get; set; }
        String State { get; set; }
        Boolean Deployed { get; set; }
        String DisplayName { get; }
        Base1.Permission Permission { get; set; }
        String PermissionText { get; }
        String Uri { get; set; }
        Base1.DeployState VersionState { get; set; }
        Int32 Id { get; set; }
        String Name { get; set; }
        String Category { get; set; }
        String Description { get; set; }
        Variables Inputs { get; set; }
        Variables Outputs { get; set; }
        Base1.StringCollection Transitions { get; set; }
        Object Tag { get; set; }
        Boolean HasInputs { get; }
        Boolean HasOutputs { get; }
        Boolean HasTransitions { get; }
        String DisplayCategory { get; }
        Boolean HasPermission(Base1.Permission permission);
        String ToString();
    }

    /// <summary>
    /// Server-facing service interface. It inherits API6.IServerConnection, Core.IException and
    /// IDisposable and redeclares connection, exception and disposal members in its own list. The
    /// rest fetches, creates, updates, runs, schedules and deletes the types declared above, plus
    /// actions, activations and deployments.
    /// </summary>
    [Guid("B4D48EA8-E74C-490E-80FD-7DBE743F6332")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _WorkflowActions : API6.IServerConnection, Core.IException, IDisposable
    {
        API6.ServerUri ServerUri { get; }
        Boolean Connected { get; }
        String LoginId { get; }
        String Version { get; }
        String TimeZone { get; }
        String BuildVersion { get; }
        DateTime BuildDate { get; }
        /// <summary>
        /// TestConnection reports through a Boolean. Connected and LoginId are get-only views of
        /// the connection.
        /// </summary>
        Boolean TestConnection();
        /// <summary>
        /// Failure is exposed as state: HasException and Exception can be read after a call, and
        /// ClearException resets them.
        /// </summary>
        Boolean HasException { get; }
        void ClearException();
        /// <summary>
        /// Base here and Base1 everywhere else alias the same namespace, ObteTo.Gdm.Base, so this
        /// is the same ExceptionEventArgs either way.
        /// </summary>
        Base.ExceptionEventArgs Exception { get; }
        void Reset();
        void Abort();
        void Disconnect();
        /// <summary>
        /// Connect and Reconnect both take an API6.ServerUri, and Disconnect, Abort and Reset take
        /// no arguments.
        /// </summary>
        void Connect(API6.ServerUri serverUri);
        void Reconnect(API6.ServerUri serverUri);
        /// <summary>
        /// CancelAsync takes an object userState, the standard token pattern for choosing which
        /// pending asynchronous call to cancel.
        /// </summary>
        void CancelAsync(Object userState);
        /// <summary>
        /// Dispose is redeclared even though IDisposable is already inherited, so it also appears
        /// in this interface's own member list.
        /// </summary>
        void Dispose();
        String ToString();
        Int32 GetHashCode();
        Boolean Equals(Object obj);
        TaskExecution GetTask(Int32 id);
        TaskExecutions GetTasks(Base1.Int32Collection ids);
        /// <summary>
        /// UpdateTasks and UpdateTask take their argument by ref. The implementation can replace
        /// the caller's object with the server's version, and a Boolean reports the outcome.
        /// </summary>
        Boolean UpdateTasks(ref TaskExecutions executions);
        TaskExecutions GetUserTasks(String username);
        /// <summary>
        /// Tasks can be read by id or id list, by user, workgroup, execution, workflow URI, or all
        /// at once, and each query returns a TaskExecutions collection.
        /// </summary>
        TaskExecutions GetExecutionTasks(Execution execution);
        TaskExecutions GetWorkflowTasks(String uri);
        TaskExecutions GetAllTasks();
        TaskExecutions GetMyWorkgroupTasks();
        Boolean UpdateTask(ref TaskExecution execution);
        TaskExecutions GetMyTasks();
        TaskExecutions GetWorkgroupTasks(String workgroup);
        Actions GetAllActions();
        Action GetAction(Int32 id);
        Actions GetActions(Base1.Int32Collection ids);
        /// <summary>
        /// The ForName lookups for actions and activations need both a deployment name and an item
        /// name, not a name alone.
        /// </summary>
        Action GetActionForName(String deployment, String name);
        Actions GetAllActionsForCategory(String category);
        Base1.StringCollection GetAllActionCategories();
        Base1.StringCollection GetAllActivationCategories();
        Activation GetActivation(Int32 id);
        Activation GetActivationForName(String deployment, String name);
        Activations GetActivations(Base1.Int32Collection ids);
        Activations GetAllActivationsForCategory(String category);
        Activations GetAllActivations();
        Deployments GetDeployments(Base1.Int32Collection ids);
        Deployment GetDeployment(Int32 id);
        Deployments GetAllDeployments();
        Deployment GetDeploymentForName(String name);
        /// <summary>
        /// CreateDeployment and UpdateDeployment pass the deployment by ref, so the caller's
        /// variable can point to a new object afterwards.
        /// </summary>
        Boolean CreateDeployment(ref Deployment deployment);
        Boolean UpdateDeployment(ref Deployment deployment);
        Boolean DeleteDeployment(Int32 id);
        Boolean AbortJobExecution(Int32 id);
        Boolean AbortJobExecutions(Base1.Int32Collection ids);
        /// <summary>
        /// Takes a job URI and a collection of state strings as a filter and returns one
        /// JobExecution.
        /// </summary>
        JobExecution GetLastExecutionForJobUri(String uri, Base1.StringCollection states);
        /// <summary>
        /// Runs a job once, given a workflow URI, a job URI and an Arguments set, and returns the
        /// resulting JobExecution.
        /// </summary>
        JobExecution ExecuteJobOnce(String workflowUri, String jobUri, Arguments arguments);
        /// <summary>
        /// Jobs can be executed by id list, by URI list, or from Job objects carrying their own
        /// context, and each call returns a JobExecutions collection.
        /// </summary>
        JobExecutions ExecuteJobs(Base1.Int32Collection ids);
        JobExecutions ExecuteJobsForUris(Base1.StringCollection uris);
        JobExecutions ExecuteJobsWithContext(Jobs jobs);
        /// <summary>
        /// ScheduleJobs pairs an id list with a single Job template, so every listed id receives
        /// the same template.
        /// </summary>
        Boolean ScheduleJobs(Base1.Int32Collection ids, Job template);
        /// <summary>
        /// EnableJobs applies one Boolean to every id in the list, so enabling and disabling need
        /// separate calls.
        /// </summary>
        Boolean EnableJobs(Base1.Int32Collection ids, Boolean enable);
        /// <summary>
        /// The debug level is passed as a string along with the execution id, and the log comes
        /// back as a single string.
        /// </summary>
        String GetExecutionLog(Int32 executionId, String debugLevel);
        JobExecution ExecuteJob(String uri, Job job);
        Boolean DeleteJob(Int32 id);
        Boolean DeleteJobs(Base1.Int32Collection ids);
        Boolean UpdateJobContexts(Jobs jobs);
        /// <summary>
        /// UpdateJobs, UpdateJob and CreateJob pass their jobs by ref and take a start flag, so one
        /// call both saves the job and chooses whether to start it.
        /// </summary>
        Boolean UpdateJobs(ref Jobs jobs, Boolean start);
        Boolean UpdateJob(ref Job job, Boolean start);
        Boolean CreateJob(ref Job job, Boolean start);
        Job GetJob(Int32 id);
        Jobs GetJobs(Base1.Int32Collection ids);
        Jobs GetJobContexts(Base1.Int32Collection ids);
        JobInfos GetAllJobInfos();
        Jobs GetAllJobs();
        Jobs GetAllJobsForCategory(String category);
        Base1.StringCollection GetAllJobCategories();
        /// <summary>
        /// SearchJobs takes a page and a pageSize, and SearchJobsCount takes the same criteria
        /// without paging. Dividing the count by pageSize and rounding up gives the number of
        /// pages: 45 matches at a pageSize of 20 need three pages.
        /// </summary>
        Jobs SearchJobs(JobSearchCriteria criteria, Int32 page, Int32 pageSize);
        Int32 SearchJobsCount(JobSearchCriteria criteria);
        JobExecution GetJobExecution(Int32 id);
        /// <summary>
        /// Execution searches come in two result shapes, info items and full executions. The full
        /// variant adds a fullDetails flag, and a matching count method takes the same criteria.
        /// </summary>
        JobExecutionInfos SearchJobExecutionInfos(JobExecutionSearchCriteria criteria, Int32 page, Int32 pageSize);
        JobExecutions SearchJobExecutions(JobExecutionSearchCriteria criteria, Boolean fullDetails, Int32 page, Int32 pageSize);
        Int32 SearchJobExecutionsCount(JobExecutionSearchCriteria criteria);
        Workflows GetWorkflows(Base1.Int32Collection ids);
        Workflows GetWorkflowsForUris(Base1.StringCollection uris);
        WorkflowInfos GetAllWorkflowInfos();
        Workflows GetAllWorkflows();
        Workflows GetAllWorkflowsForCategory(String category);
        Workflows GetAllLatestWorkflows();
        Boolean RollbackWorkflow(Int32 id);
        /// <summary>
        /// UpdateWorkflow and CreateWorkflow pass the workflow by ref and take a deploy flag, so
        /// saving and deploying happen in one call.
        /// </summary>
        Boolean UpdateWorkflow(ref Workflow workflow, Boolean deploy);
        Boolean CreateWorkflow(ref Workflow workflow, Boolean deploy);
        Boolean DeleteWorkflow(Int32 id);
        Boolean DeleteWorkflowForUri(String uri);
        Boolean DeleteWorkflows(Base1.Int32Collection ids);
        Workflow GetWorkflow(Int32 id);
        Workflow GetWorkflowForUri(String uri);
        Base1.StringCollection GetAllWorkflowCategories();
        /// <summary>
        /// GetBestWorkflow selects one workflow for a URI, and GetBestWorkflows does the same for a
        /// list of URIs.
        /// </summary>
        Workflow GetBestWorkflow(String uri);
        Workflows GetBestWorkflows(Base1.StringCollection uris);
        /// <summary>
        /// Version-level operations address individual versions by id: delete one or many, list
        /// versions as WorkflowInfos, set a version's Base1.DeployState, or fetch one version.
        /// </summary>
        Boolean DeleteWorkflowVersion(Int32 id);
        Boolean DeleteWorkflowVersions(Base1.Int32Collection ids);
        WorkflowInfos GetWorkflowVersions(Int32 id);
        Boolean SetWorkflowVersionState(Int32 id, Base1.DeployState state);
        Workflow GetWorkflowVersion(Int32 id);
    }
}
