/*
 * Defines serializable entities for finaliser logs: a search filter, a log, the items inside a
 * log, and typed collections for logs and for items. Each entity converts itself to and from XML
 * and JSON through BaseGlobals, then pulls the parsed values into the existing instance with
 * CopyFrom. Clone and CopyTo both route through the target's CopyFrom, so each class keeps its
 * copy rules in one method. FinaliserLog owns a FinaliserLogItems collection and each
 * FinaliserLogItem owns a FinaliserParameters collection, and CopyFrom gives the copy its own
 * nested collection. The two collection classes extend Entities, pick a sort key in Compare from
 * SortBy, pick a lookup key in Find from FindByMethod, and forward their explicit COM interface
 * members to inherited members.
 */
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Defines an event finaliser log filter.
    /// </summary>
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.data")]
    [DataContract]
    [Guid("7E3DB906-3EC2-40EC-B983-5EBA64613174")]
    [ComDefaultInterface(typeof(_FinaliserLogFilter))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class FinaliserLogFilter : IEntity<FinaliserLogFilter>, _FinaliserLogFilter
    {
        /// <summary />
        public virtual string ToXml()
        {
            // OnDate, TimestampStart and TimestampEnd are marked XmlIgnore, so under XmlSerializer
            // the date travels only as the "Ondate" text element from OnDateAsString, and the two
            // timestamps carry no XmlSerializer element.
            return BaseGlobals.ConvertToXml<FinaliserLogFilter>(this);
        }

        /// <summary />
        public virtual void FromXml(String xml)
        {
            // The XML is parsed into a temporary instance whose fields are then copied into this
            // one, so existing references to this object stay valid; Tag is not part of CopyFrom
            // and keeps its current value.
            CopyFrom(BaseGlobals.ConvertFromXml<FinaliserLogFilter>(xml));
        }

        /// <summary />
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<FinaliserLogFilter>(this);
        }

        /// <summary />
        public virtual void FromJson(String json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<FinaliserLogFilter>(json));
        }

        /// <summary />
        public FinaliserLogFilter Clone()
        {
            // Clone starts from a default instance and fills it through CopyTo, which is
            // entity.CopyFrom(this); Tag is therefore not carried into the clone.
            var entity = new FinaliserLogFilter();
            CopyTo(entity);
            return entity;
        }

        /// <summary />
        public virtual void CopyFrom(FinaliserLogFilter filter)
        {
            // Backing fields are written directly, so no setter logic runs; a null filter throws
            // NullReferenceException on the first read.
            _Company = filter.Company;
            _OnDate = filter.OnDate;
            _Trigger = filter.Trigger;
            _Uri = filter.Uri;
            // The timestamps are read through their getters (GetSerializableDateTime) but stored
            // straight into the fields, skipping the GetLocalDateTime().AsUniversalDate() step the
            // setters apply.
            _TimestampStart = filter.TimestampStart;
            _TimestampEnd = filter.TimestampEnd;
        }

        /// <summary />
        public virtual void CopyTo(FinaliserLogFilter filter)
        {
            // The direction is reversed by calling the target's CopyFrom, so an override of
            // CopyFrom in the target's class decides what gets copied.
            filter.CopyFrom(this);
        }

        private String _Company;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String Company
        {
            get => _Company;
            set => _Company = value;
        }

        private DateTime _OnDate;
        /// <summary />
        [XmlIgnore, GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public DateTime OnDate
        {
            get => _OnDate;
            set => _OnDate = value;
        }

        /// <summary />
        [XmlElement("Ondate", IsNullable = true)]
        [DataMember(Name = "Ondate"), GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String OnDateAsString
        {
            // Only the date part is written, as two-digit day, two-digit month and four-digit year
            // joined by dashes, so any time of day in OnDate is lost on a round trip through this
            // property.
            get => OnDate.ToString("dd-MM-yyyy");
            // This is the setter serialization uses for the "Ondate" element; the text is parsed
            // by CoreGlobals.ParseDateTime and the result goes to OnDate.
            set => OnDate = CoreGlobals.ParseDateTime(value);
        }

        private String _Trigger;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String Trigger
        {
            get => _Trigger;
            set => _Trigger = value;
        }

        private String _Uri;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String Uri
        {
            get => _Uri;
            set => _Uri = value;
        }

        private DateTime _TimestampStart;
        /// <summary />
        [XmlIgnore, GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public DateTime TimestampStart
        {
            // The stored value and the returned value can differ from what was set: reads pass
            // through GetSerializableDateTime and writes pass through GetLocalDateTime and then
            // AsUniversalDate.
            get => _TimestampStart.GetSerializableDateTime();
            set => _TimestampStart = value.GetLocalDateTime().AsUniversalDate();
        }

        private DateTime _TimestampEnd;
        /// <summary />
        [XmlIgnore, GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public DateTime TimestampEnd
        {
            // Same conversions as TimestampStart on both read and write; the two values together
            // bound a time window, but nothing here checks that the start comes before the end.
            get => _TimestampEnd.GetSerializableDateTime();
            set => _TimestampEnd = value.GetLocalDateTime().AsUniversalDate();
        }

        /// <summary>
        /// Tag has no DataMember and is XmlIgnore, and no CopyFrom in this file copies it, so it
        /// holds caller data on this instance only.
        /// </summary>
        private Object _Tag;
        /// <summary />
        [XmlIgnore]
        public Object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }
    }

    /// <summary>
    /// Defines a finaliser log item collection.
    /// </summary>
    [Guid("B33081B6-8A10-4B4D-946D-8455F73153D2")]
    [ComDefaultInterface(typeof(_FinaliserLogItems))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class FinaliserLogItems : Entities<FinaliserLogItems, FinaliserLogItem>, _FinaliserLogItems
    {
        #region _FinaliserLogItems Members

        /// <summary>
        /// The explicit members in this region expose the collection through its COM interface;
        /// GetEnumerator casts each element with LINQ Cast to give a non-generic enumerator.
        /// </summary>
        System.Collections.IEnumerator _FinaliserLogItems.GetEnumerator()
        {
            return System.Linq.Enumerable.Cast<FinaliserLogItem>(this).GetEnumerator();
        }

        /// <summary>
        /// The ref parameter exists only on the interface signature; the array is passed on to the
        /// inherited FromArray unchanged.
        /// </summary>
        void _FinaliserLogItems.FromArray(ref FinaliserLogItem[] items)
        {
            this.FromArray(items);
        }

        void _FinaliserLogItems.AddRange(FinaliserLogItems items)
        {
            AddRange(items);
        }

        void _FinaliserLogItems.InsertRange(Int32 index, FinaliserLogItems items)
        {
            InsertRange(index, items);
        }

        FinaliserLogItems _FinaliserLogItems.GetRange(Int32 index, Int32 count)
        {
            // The result of the inherited GetRange is wrapped by the IEnumerable constructor so
            // the interface returns a FinaliserLogItems.
            return new FinaliserLogItems(GetRange(index, count));
        }

        #endregion

        /// <summary />
        protected override Int32 Compare(FinaliserLogItem x, FinaliserLogItem y)
        {
            var result = 0;
            // SortByMethod.Uri orders by Uri and every other SortBy value orders by Name, both
            // ordinal and case-insensitive; String.Compare puts null before any string, so items
            // with a null key sort first, and "abc" against "ABD" gives a negative result.
            switch (SortBy)
            {
                case SortByMethod.Uri: result = String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase); break;
                default: result = String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase); break;
            }

            return result;
        }

        /// <summary />
        public FinaliserLogItem Find(String name)
        {
            // Name lookup with the default excludeId and case-insensitive matching.
            return Find(name, FindByMethod.Name);
        }

        /// <summary />
        public override FinaliserLogItem Find(object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true)
        {
            FinaliserLogItem result;
            // FindByMethod.Uri matches on Uri and every other FindByMethod value matches on Name;
            // String.Compare(string, string, bool) compares with the current culture, unlike the
            // ordinal comparison used for sorting.
            if (findBy == FindByMethod.Uri)
            {
                // An item whose computed Id equals excludeId is skipped even when its Uri matches;
                // with the default Int32.MinValue, a match is skipped only if an item's Id is that
                // value.
                result = this.FirstOrDefault(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0
                                                    && p.Id != excludeId);
            }
            else
            {
                // Returns the first match in list order, or null through FirstOrDefault, so when
                // names repeat, later items with the same name are never returned.
                result = this.FirstOrDefault(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0
                                                     && p.Id != excludeId);
            }

            return result;
        }

        /// <summary />
        public FinaliserLogItem this[String name] => Find(name);

        /// <summary />
        public void Remove(String name)
        {
            // Only the first item with a matching name is removed; further items with the same
            // name stay.
            base.Remove(Find(name));
        }

        /// <summary />
        public Boolean Contains(String name)
        {
            // True when at least one item matches by name under the same case-insensitive,
            // culture-sensitive rule.
            return Find(name) != null;
        }

        /// <summary />
        public FinaliserLogItems() : base(50)
        {
        }
        /// <summary />
        public FinaliserLogItems(Int32 capacity) : base(capacity)
        {
        }
        /// <summary />
        public FinaliserLogItems(IEnumerable<FinaliserLogItem> items) : base(items)
        {
        }
        #region _FinaliserLogItems Methods

        FinaliserLogItem[] _FinaliserLogItems.ToArray()
        {
            // An explicit interface implementation cannot be reached through this, so this call
            // resolves to the inherited or LINQ ToArray and does not recurse.
            return this.ToArray();
        }

        Boolean _FinaliserLogItems.Swap(Int32 fromIndex, Int32 toIndex)
        {
            // Returns the inherited Swap result unchanged.
            return Swap(fromIndex, toIndex);
        }

        void _FinaliserLogItems.RemoveRange(Int32 index, Int32 count)
        {
            RemoveRange(index, count);
        }

        void _FinaliserLogItems.Reverse()
        {
            Reverse();
        }

        void _FinaliserLogItems.ReverseRange(Int32 index, Int32 count)
        {
            ReverseRange(index, count);
        }

        void _FinaliserLogItems.Remove(FinaliserLogItem item)
        {
            // Resolves to the inherited item-based Remove, not the string overload declared above.
            Remove(item);
        }

        #endregion

    }

    /// <summary />
    [DataContract]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    [Guid("BB132FA6-D622-484E-BE0A-1835527E8341")]
    [ComDefaultInterface(typeof(_FinaliserLogItem))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class FinaliserLogItem : IEntity<FinaliserLogItem>, IReadOnlyId, _FinaliserLogItem
    {
        /// <summary />
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<FinaliserLogItem>(this);
        }

        /// <summary />
        public virtual void FromXml(String xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<FinaliserLogItem>(xml));
        }

        /// <summary />
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<FinaliserLogItem>(this);
        }

        /// <summary />
        public virtual void FromJson(String json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<FinaliserLogItem>(json));
        }

        /// <summary />
        public FinaliserLogItem Clone()
        {
            var entity = new FinaliserLogItem();
            CopyTo(entity);
            return entity;
        }

        /// <summary />
        public virtual void CopyFrom(FinaliserLogItem item)
        {
            // Id is not stored, because it is computed from Uri, so copying Uri also copies the
            // item's identity.
            _Name = item.Name;
            _Message = item.Message;
            _Uri = item.Uri;
            _ExportId = item.ExportId;
            _Type = item.Type;
            _Status = item.Status;

            // The copy gets its own parameters from FinaliserParameters.Clone, and a null source
            // becomes a new empty collection rather than null.
            _Parameters = item._Parameters != null ? item._Parameters.Clone() : new FinaliserParameters();
        }

        /// <summary />
        public virtual void CopyTo(FinaliserLogItem item)
        {
            item.CopyFrom(this);
        }

        /// <summary />
        [XmlIgnore]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public Int32 Id => Uri.ComputeId(true);

        private String _Name;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String Name
        {
            get => _Name;
            set => _Name = value;
        }

        private String _Message;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String Message
        {
            get => _Message;
            set => _Message = value;
        }

        private String _Uri;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String Uri
        {
            get => _Uri;
            set => _Uri = value;
        }

        private String _ExportId;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String ExportId
        {
            get => _ExportId;
            set => _ExportId = value;
        }

        private FinaliserType _Type;
        /// <summary />
        [DataMember, XmlElement()]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public FinaliserType Type
        {
            get => _Type;
            set => _Type = value;
        }

        private StatusValue _Status;
        /// <summary />
        [DataMember, XmlElement()]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public StatusValue Status
        {
            get => _Status;
            set => _Status = value;
        }

        /// <summary>
        /// The field starts as an empty collection so a new item has parameters to add to; the
        /// setter accepts null, which HasParameters and CopyFrom both handle.
        /// </summary>
        private FinaliserParameters _Parameters = new FinaliserParameters();
        /// <summary />
        [DataMember]
        [XmlElement(IsNullable = false)]
        [GdmElement(GdmElementFlags.LoadSave)]
        public FinaliserParameters Parameters
        {
            get => _Parameters;
            set => _Parameters = value;
        }
        /// <summary />
        public Boolean HasParameters => _Parameters != null && _Parameters.Count > 0;

        private Object _Tag;
        /// <summary />
        [XmlIgnore]
        public Object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }
    }

    /// <summary>
    /// Defines a finaliser log collection.
    /// </summary>
    [Guid("9B0E1F10-EB35-4EDE-9ECA-743CA6CDADC3")]
    [ComDefaultInterface(typeof(_FinaliserLogs))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class FinaliserLogs : Entities<FinaliserLogs, FinaliserLog>, _FinaliserLogs
    {
        #region _FinaliserLogs Members

        System.Collections.IEnumerator _FinaliserLogs.GetEnumerator()
        {
            // Same forwarding pattern as FinaliserLogItems, typed for FinaliserLog.
            return System.Linq.Enumerable.Cast<FinaliserLog>(this).GetEnumerator();
        }

        void _FinaliserLogs.FromArray(ref FinaliserLog[] logs)
        {
            this.FromArray(logs);
        }

        void _FinaliserLogs.AddRange(FinaliserLogs log)
        {
            AddRange(log);
        }

        void _FinaliserLogs.InsertRange(Int32 index, FinaliserLogs log)
        {
            InsertRange(index, log);
        }

        FinaliserLogs _FinaliserLogs.GetRange(Int32 index, Int32 count)
        {
            // The inherited range is wrapped so the COM caller receives a FinaliserLogs.
            return new FinaliserLogs(GetRange(index, count));
        }

        #endregion

        /// <summary />
        protected override Int32 Compare(FinaliserLog x, FinaliserLog y)
        {
            Int32 result;
            // SortByMethod.Uri compares Uri, SortByMethod.Date compares OnDate chronologically
            // including any time part, and any other value compares the string Id ordinally
            // without case, so "10" sorts before "9".
            switch (SortBy)
            {
                case SortByMethod.Uri: result = String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase); break;
                case SortByMethod.Date: result = x.OnDate.CompareTo(y.OnDate); break;
                default: result = String.Compare(x.Id, y.Id, StringComparison.OrdinalIgnoreCase); break;
            }

            return result;
        }

        /// <summary />
        public FinaliserLog Find(String id)
        {
            // FindByMethod.Name lands in the else branch of Find, which compares against Id, so
            // this lookup is by Id.
            return Find(id, FindByMethod.Name);
        }

        /// <summary />
        public override FinaliserLog Find(object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true)
        {
            FinaliserLog result;
            // FindByMethod.Uri matches on Uri and every other value matches on Id, using the
            // culture-sensitive comparison with ignoreCase as given.
            if (findBy == FindByMethod.Uri)
            {
                result = this.FirstOrDefault(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0);
            }
            else
            {
                result = this.FirstOrDefault(p => String.Compare(p.Id, Convert.ToString(expression), ignoreCase) == 0);
            }

            return result;
        }

        /// <summary />
        public FinaliserLog this[String id] => Find(id);

        /// <summary />
        public void Remove(String id)
        {
            // Only the first log whose Id matches is removed.
            base.Remove(Find(id));
        }

        /// <summary />
        public Boolean Contains(String id)
        {
            // True when at least one log's Id matches.
            return Find(id) != null;
        }

        /// <summary />
        public FinaliserLogs() : base(50)
        {
        }
        /// <summary />
        public FinaliserLogs(Int32 capacity) : base(capacity)
        {
        }
        /// <summary />
        public FinaliserLogs(IEnumerable<FinaliserLog> logs) : base(logs)
        {
        }

        #region _FinaliserLogs Methods

        FinaliserLog[] _FinaliserLogs.ToArray()
        {
            // Resolves to the inherited or LINQ ToArray, not to this explicit member.
            return this.ToArray();
        }

        Boolean _FinaliserLogs.Swap(Int32 fromIndex, Int32 toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _FinaliserLogs.RemoveRange(Int32 index, Int32 count)
        {
            RemoveRange(index, count);
        }

        void _FinaliserLogs.Reverse()
        {
            Reverse();
        }

        void _FinaliserLogs.ReverseRange(Int32 index, Int32 count)
        {
            ReverseRange(index, count);
        }

        void _FinaliserLogs.Remove(FinaliserLog log)
        {
            // Forwards to the inherited Remove that takes a log object.
            Remove(log);
        }

        #endregion

    }

    /// <summary />
    [DataContract]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    [Guid("8A915189-2194-452D-91E5-33CDA3AAB26C")]
    [ComDefaultInterface(typeof(_FinaliserLog))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class FinaliserLog : IEntity<FinaliserLog>, _FinaliserLog
    {
        /// <summary />
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<FinaliserLog>(this);
        }

        /// <summary />
        public virtual void FromXml(String xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<FinaliserLog>(xml));
        }

        /// <summary />
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<FinaliserLog>(this);
        }

        /// <summary />
        public virtual void FromJson(String json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<FinaliserLog>(json));
        }

        /// <summary />
        public FinaliserLog Clone()
        {
            var entity = new FinaliserLog();
            CopyTo(entity);
            return entity;
        }

        /// <summary />
        public virtual void CopyFrom(FinaliserLog log)
        {
            // Most fields are written directly, but Timestamp goes through both properties, so the
            // source getter's GetSerializableDateTime output then passes through this setter's
            // GetLocalDateTime.
            _Company = log.Company;
            _OnDate = log.OnDate;
            _Trigger = log.Trigger;
            _Uri = log.Uri;
            Timestamp = log.Timestamp;

            _Id = log.Id;
            _Cluster = log.Cluster;
            _Node = log.Node;

            // The copy receives its own collection from FinaliserLogItems.Clone, or a new empty
            // one when the source's is null; how deep that Clone copies the items is set by the
            // base collection.
            _Finalisers = log._Finalisers != null ? log._Finalisers.Clone() : new FinaliserLogItems();
        }

        /// <summary />
        public virtual void CopyTo(FinaliserLog log)
        {
            log.CopyFrom(this);
        }

        /// <summary>
        /// This string Id is the default sort key and the lookup key of FinaliserLogs.
        /// </summary>
        private String _Id;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String Id
        {
            get => _Id;
            set => _Id = value;
        }

        private String _Company;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String Company
        {
            get => _Company;
            set => _Company = value;
        }

        private DateTime _OnDate;
        /// <summary />
        [XmlIgnore, GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public DateTime OnDate
        {
            get => _OnDate;
            set => _OnDate = value;
        }

        /// <summary />
        [XmlElement("Ondate", IsNullable = true)]
        [DataMember(Name = "Ondate"), GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String OnDateAsString
        {
            // Same text form as the filter's OnDateAsString, so only the date part survives
            // serialization.
            get => OnDate.ToString("dd-MM-yyyy");
            set => OnDate = CoreGlobals.ParseDateTime(value);
        }

        private String _Trigger;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String Trigger
        {
            get => _Trigger;
            set => _Trigger = value;
        }

        private String _Uri;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String Uri
        {
            get => _Uri;
            set => _Uri = value;
        }

        private String _Cluster;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String Cluster
        {
            get => _Cluster;
            set => _Cluster = value;
        }

        private String _Node;
        /// <summary />
        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.SortOrFind)]
        public String Node
        {
            get => _Node;
            set => _Node = value;
        }

        /// <summary>
        /// Unlike the filter's timestamps, this one has DataMember and no XmlIgnore, so it is
        /// serialized as a DateTime element itself; its setter applies GetLocalDateTime only,
        /// without AsUniversalDate.
        /// </summary>
        private DateTime _Timestamp;
        /// <summary />
        [DataMember, XmlElement(IsNullable = false)]
        public DateTime Timestamp
        {
            get => _Timestamp.GetSerializableDateTime();
            set => _Timestamp = value.GetLocalDateTime();
        }

        /// <summary>
        /// Starts as an empty collection so items can be added at once; the setter accepts null,
        /// which HasFinalisers and CopyFrom both handle.
        /// </summary>
        private FinaliserLogItems _Finalisers = new FinaliserLogItems();
        /// <summary />
        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.LoadSave)]
        public FinaliserLogItems Finalisers
        {
            get => _Finalisers;
            set => _Finalisers = value;
        }
        /// <summary />
        public Boolean HasFinalisers => _Finalisers != null && _Finalisers.Count > 0;

        /// <summary>
        /// Not serialized and not copied by CopyFrom or Clone.
        /// </summary>
        private Object _Tag;
        /// <summary />
        [XmlIgnore]
        public Object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }
    }
}
