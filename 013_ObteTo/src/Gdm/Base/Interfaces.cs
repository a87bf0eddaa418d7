/*
 * Declares the shared contracts of this namespace: delegates for exception and execution events,
 * entity capabilities (cloning, copying, finding, replication, a Tag slot), criteria that carry a
 * sort order and custom property items, and loggers that accept messages or exceptions and can be
 * flushed. SortColumn and ValidationCriteria implement IEntity. In those classes CopyTo only calls
 * CopyFrom on the target, so Clone and the From methods all end up in CopyFrom.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
    [ComVisible(false)]
    public delegate void ExceptionEventHandler(Object sender, ExceptionEventArgs e);

    [ComVisible(false)]
    public delegate void ExecutionEventHandler(Object sender, ExecutionEventArgs e);

    [ComVisible(false)]
    public interface IBasePropertyItem : IReadOnlyBasePropertyItem
    {
        String Name { get; set; }

        String Value { get; set; }
    }

    [ComVisible(false)]
    public interface ICalendarInfo
    {
        String Code { get; set; }

        String Name { get; set; }

        String Algorithm { get; set; }

        CalendarBaseType BaseType { get; set; }

        String Description { get; set; }

        Boolean IsValid { get; }

        Boolean IsSystem { get; }
    }

    [ComVisible(false)]
    public interface ICloneable<out T>
    {
        T Clone();
    }

    /// <summary>
    /// Contravariant in T. Implementers shown here keep all copy logic in CopyFrom and make CopyTo
    /// call CopyFrom on the target.
    /// </summary>
    [ComVisible(false)]
    public interface ICopyable<in T>
    {
        void CopyFrom(T entity);

        void CopyTo(T entity);
    }

    /// <summary>
    /// Adds a sort order and a set of custom property items to simple criteria. The Has... flags
    /// report whether each part is present, so callers can test before reading it.
    /// </summary>
    [ComVisible(false)]
    public interface ICustomCriteria : ISimpleCriteria
    {
        SortColumns SortOrder { get; set; }

        Boolean HasSortOrder { get; }

        void ResetSortOrder();

        Boolean Custom { get; set; }

        PropertyItems CustomCriteria { get; set; }

        Boolean HasCustomCriteria { get; }
    }

    [ComVisible(false)]
    public interface IDataView
    {
        DataTable ToDataTable();

        DataSet ToDataSet();
    }

    /// <summary>
    /// Combines the read-only view with Clone, CopyFrom, CopyTo and replication. It adds a Tag slot
    /// for caller data, which the shown implementations neither copy nor serialize to XML.
    /// </summary>
    [ComVisible(false)]
    public interface IEntity<T> : IReadOnlyEntity<T>, ICloneable<T>, ICopyable<T>, IReplicable
    {
        Object Tag { get; set; }
    }

    [ComVisible(false)]
    public interface IEventLogger
    {
        void LogEvent(String message);

        void LogEvent(LoggingLevel level, String message);

        void LogEvent(Exception exception);

        void LogEvent(LoggingLevel level, Exception exception);

        void LogEvent(LoggingLevel level, Exception exception, String context);
    }

    /// <summary>
    /// The eight Add overloads cover every combination of optional level, flush flag and context
    /// around the exception.
    /// </summary>
    [ComVisible(false)]
    public interface IExceptionLogger : IFlushable
    {
        void Add(Exception exception);

        void Add(Exception exception, String context);

        void Add(LoggingLevel level, Exception exception);

        void Add(LoggingLevel level, Exception exception, String context);

        void Add(Boolean flush, Exception exception);

        void Add(Boolean flush, Exception exception, String context);

        void Add(LoggingLevel level, Boolean flush, Exception exception);

        void Add(LoggingLevel level, Boolean flush, Exception exception, String context);
    }

    [ComVisible(false)]
    public interface IFindable<out T>
    {
        /// <summary>
        /// excludeId defaults to Int32.MinValue. In SortColumns.Find this skips no entry unless
        /// that entry's Id is Int32.MinValue. Case is ignored by default.
        /// </summary>
        T Find(Object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true);
    }

    [ComVisible(false)]
    public interface IFlushable
    {
        void Flush();
    }

    [ComVisible(false)]
    public interface IId : IReadOnlyId
    {
        Int32 Id { get; set; }
    }

    /// <summary>
    /// The four Add overloads cover every combination of optional level and flush flag around the
    /// message.
    /// </summary>
    [ComVisible(false)]
    public interface IMessageLogger : IFlushable
    {
        void Add(String message);

        void Add(Boolean flush, String message);

        void Add(LoggingLevel level, String message);

        void Add(LoggingLevel level, Boolean flush, String message);
    }

    [ComVisible(false)]
    public interface IMetaType : IIdentifier, IId, IReadOnlyId, IUri, IReadOnlyUri, IPermission, IReadOnlyPermission
    {
        String Code { get; set; }

        String Name { get; set; }

        Boolean IsSystem { get; set; }

        /// <summary>
        /// DisplayName is read-only here, unlike Code and Name.
        /// </summary>
        String DisplayName { get; }
    }

    [ComVisible(false)]
    public interface IModifierInfo
    {
        String ModifiedBy { get; set; }

        String ModifiedReason { get; set; }

        DateTime ModifiedDate { get; set; }
    }

    [ComVisible(false)]
    public interface IPermission : IReadOnlyPermission, IReadOnlyUri, IUri
    {
        Permission Permission { get; set; }
    }

    /// <summary>
    /// HasProperties lets a caller check for property items before touching Properties.
    /// </summary>
    [ComVisible(false)]
    public interface IProperties
    {
        PropertyItems Properties { get; set; }

        Boolean HasProperties { get; }
    }
}
