/*
 * Declares interface contracts for model-property rows, tables, values and versions, search
 * criteria, statuses, model types, model URIs, models and options, plus the collection interfaces
 * that list them. Each interface carries a fixed GUID, is marked not CLS-compliant and is hidden
 * from editor completion. No state or behaviour lives here, and any class implementing one of
 * these interfaces must supply every member with the exact signature shown. The single-item
 * interfaces share one surface: ToXml/FromXml, ToJson/FromJson, Clone, CopyFrom, CopyTo and a
 * free-form Tag. The collection interfaces share one list surface: Sort, Find, the range members,
 * an indexer, an enumerator and Count. The signatures also chain the types: a table has Columns
 * and Rows, each row has Values, and an option has OptionDates whose entries have Versions.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Description;
using System.Diagnostics.CodeAnalysis;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    #region ModelPropertyRow

    // COM interface
    [GuidAttribute("AE0FAA4A-2BDB-4B5B-A731-813293404F4B")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [SuppressMessage(@"Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Covariance")]
    public interface _ModelPropertyRow
    {
        /// <summary>
        /// The serialization pair fixes only the shape: a string comes out and a string goes in.
        /// When this interface is exported to COM, member order sets vtable slot order. Inserting
        /// or reordering a member would shift every later slot for early-bound clients built
        /// against the earlier layout.
        /// </summary>
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        /// <summary>
        /// Clone, CopyFrom and CopyTo take and return the concrete ModelPropertyRow type, not
        /// _ModelPropertyRow. An argument to CopyFrom or CopyTo must therefore be that type or
        /// derive from it. Some other implementation of this interface will not compile there.
        /// </summary>
        ModelPropertyRow Clone();
        void CopyFrom(ModelPropertyRow row);
        void CopyTo(ModelPropertyRow row);
        /// <summary>
        /// The SuppressMessage attributes on the accessors only silence code-analysis rules, such
        /// as the one that flags identifiers clashing with the Visual Basic keyword Set. They
        /// change no runtime behaviour and nothing a caller sees.
        /// </summary>
        int Id { [SuppressMessage(@"Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification="Inherited")] get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int ModelId { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// Values is typed as ModelPropertyValues, the same type whose contract appears further
        /// down. The name-based GetValue, SetValue and HasValue helpers on this row therefore sit
        /// beside similar helpers on that collection.
        /// </summary>
        ModelPropertyValues Values { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool DropRow { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string ModelUri { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Error { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        object Tag { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// HasValues, ValueCount and HasError have no setter, so callers through this interface can
        /// read them but never assign them. ValueCount is an int, so an empty row reads as 0, never
        /// null.
        /// </summary>
        bool HasValues { get; }
        int ValueCount { get; }
        bool HasError { get; }
        /// <summary>
        /// The changed flag is exposed as a SetChanged/HasChanged method pair rather than a
        /// property. Callers write it with SetChanged(true) or SetChanged(false) and read it back
        /// with HasChanged().
        /// </summary>
        void SetChanged(bool state);
        bool HasChanged();
        /// <summary>
        /// The typed getters return value types, so none of them can return null for an absent
        /// name. A caller who must tell a missing name from a real 0, false or DateTime value can
        /// call HasValue first. Unlike GetValue and HasValue, these getters take no ignoreCase
        /// argument.
        /// </summary>
        double GetValueAsDouble(string name);
        int GetValueAsInteger(string name);
        DateTime GetValueAsDateTime(string name);
        bool GetValueAsBoolean(string name);
        /// <summary>
        /// ignoreCase defaults to true. C# compiles an optional argument's default into each call
        /// site, using the default declared on the static type the call goes through. Changing this
        /// value therefore reaches only callers that are recompiled and call through this
        /// interface.
        /// </summary>
        string GetValue(string name, bool ignoreCase = true);
        /// <summary>
        /// This SetValue returns nothing, whereas SetValue on _ModelPropertyValues returns a
        /// ModelPropertyValue. Code that needs the value object back must go through Values
        /// instead.
        /// </summary>
        void SetValue(string name, string value);
        bool HasValue(string name, bool ignoreCase = true);
    }

    #endregion
    #region ModelPropertyRows

    // COM interface
    [GuidAttribute("D8E8D0B8-C801-43F6-947A-115501A80A4C")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _ModelPropertyRows
    {
        /// <summary>
        /// Leaving out sortBy passes default(SortByMethod), the zero value of that type. When
        /// exported to a type library, the parameter appears as optional, so automation clients may
        /// omit it.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        /// <summary>
        /// FromArray takes its array by ref. Callers must pass an assignable variable, not an
        /// expression such as a method result, and the callee is able to replace the caller's
        /// reference. ToArray goes the other way and hands back a plain ModelPropertyRow[].
        /// </summary>
        ModelPropertyRow[] ToArray();
        void FromArray(ref ModelPropertyRow[] rows);
        ModelPropertyRows Clone();
        /// <summary>
        /// expression is typed object, so one signature accepts any key, for example an int or a
        /// string; value types are boxed on the way in. findBy picks the matching method. When
        /// excludeId is omitted, int.MinValue is passed, and such a call cannot be told apart from
        /// one that passes int.MinValue explicitly.
        /// </summary>
        ModelPropertyRow Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();
        /// <summary>
        /// AddRange and InsertRange take another ModelPropertyRows rather than an array or
        /// IEnumerable. Rows held in a ModelPropertyRow[] go in through FromArray or through one
        /// Add per element.
        /// </summary>
        void Add(ModelPropertyRow row);
        void AddRange(ModelPropertyRows rows);
        void Insert(int index, ModelPropertyRow row);
        void InsertRange(int index, ModelPropertyRows rows);
        ModelPropertyRows GetRange(int index, int count);
        /// <summary>
        /// Swap is the only member of this list surface that reports an outcome, as a bool.
        /// RemoveRange, ReverseRange and the other range members return void, so a bad index or
        /// count can only surface as an exception or not at all.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        /// <summary>
        /// The indexer is read-write, so a row can be replaced in place by position. A C# indexer
        /// compiles to a property named Item with get_Item and set_Item accessors, and that is the
        /// name COM and reflection callers see.
        /// </summary>
        ModelPropertyRow this[int index] { get; set; }
        int IndexOf(ModelPropertyRow row);
        void Remove(ModelPropertyRow row);
        bool Contains(ModelPropertyRow row);
        void Clear();
        void RemoveAt(int index);
        /// <summary>
        /// GetEnumerator returns the non-generic IEnumerator, so foreach over this interface works
        /// by pattern, but each element arrives as object. Each element is cast to the loop
        /// variable's declared type at run time, and a mismatch throws InvalidCastException.
        /// </summary>
        IEnumerator GetEnumerator();
        int Count { get; }
        /// <summary>
        /// Redeclaring ToString, GetHashCode and Equals puts them into the interface, so they are
        /// callable through an interface reference. An implementing class satisfies them with its
        /// public overrides or, failing those, with the ones inherited from Object. If Equals is
        /// overridden, GetHashCode must give equal values for objects Equals calls equal, or
        /// hash-based lookups break.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    #endregion
    #region ModelPropertyTable

    // COM interface
    [GuidAttribute("8A32781C-408C-4494-B7E1-137D447D039D")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [SuppressMessage(@"Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Covariance")]
    public interface _ModelPropertyTable
    {
        /// <summary>
        /// Unlike the collection interfaces, this Sort takes no sortBy argument, so no ordering can
        /// be chosen through the table contract.
        /// </summary>
        void Sort();
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelPropertyTable Clone();
        void CopyFrom(ModelPropertyTable table);
        void CopyTo(ModelPropertyTable table);
        int Id { [SuppressMessage(@"Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification="Inherited")] get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Name { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int TypeId { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// Columns is a ModelPropertyValues, while Rows is a ModelPropertyRows whose entries each
        /// carry their own ModelPropertyValues in Values. In member terms, a cell is reached as
        /// Rows[r].Values[c], and the two-index indexer below also returns a ModelPropertyValue.
        /// </summary>
        ModelPropertyValues Columns { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        ModelPropertyRows Rows { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// TypeId (an int) and Type (a BaseType) are both settable. The contract does not bind the
        /// two, so setting one promises nothing about the other.
        /// </summary>
        BaseType Type { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        object Tag { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// The Has and Count members are get-only, and ColumnCount and RowCount are ints. An empty
        /// table reads 0 for each, never null.
        /// </summary>
        bool HasValues { get; }
        bool HasColumns { get; }
        int ColumnCount { get; }
        bool HasRows { get; }
        int RowCount { get; }
        /// <summary>
        /// NewIndex is get-only. AddRow hands back the ModelPropertyRow it produces, typed as the
        /// concrete class, and RemoveRow takes that same type, so a row obtained from AddRow can be
        /// passed straight back to RemoveRow.
        /// </summary>
        int NewIndex { get; }
        ModelPropertyRow AddRow();
        void RemoveRow(ModelPropertyRow row);
        void ClearRows();
        /// <summary>
        /// The column comes first and the row second here, the reverse of the Rows[r].Values[c]
        /// path. For example, table[2, 0] asks for column 2 of row 0. This indexer is get-only, so
        /// a cell object cannot be swapped through it.
        /// </summary>
        ModelPropertyValue this[int columnIndex, int rowIndex] { get; }
    }

    #endregion
    #region ModelPropertyTables

    // COM interface
    [GuidAttribute("FCF3D968-E59B-4BBD-962B-F25ED667BEDD")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _ModelPropertyTables
    {
        /// <summary>
        /// This list surface matches the row collection's, but it declares no GetUris. GetIds is
        /// the only bulk key extraction available for tables.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelPropertyTable[] ToArray();
        /// <summary>
        /// Passed by ref, the array is exported to a type library as an in/out SAFEARRAY. An
        /// automation client sees a by-reference array parameter here.
        /// </summary>
        void FromArray(ref ModelPropertyTable[] tables);
        ModelPropertyTables Clone();
        ModelPropertyTable Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        void Add(ModelPropertyTable table);
        void AddRange(ModelPropertyTables tables);
        void Insert(int index, ModelPropertyTable table);
        void InsertRange(int index, ModelPropertyTables tables);
        ModelPropertyTables GetRange(int index, int count);
        /// <summary>
        /// The range members and Swap take plain int positions. Reverse with no arguments and
        /// ReverseRange with an index and count are separate entry points, so reversing part of the
        /// list never needs GetRange followed by a reinsert.
        /// </summary>
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        ModelPropertyTable this[int index] { get; set; }
        int IndexOf(ModelPropertyTable table);
        void Remove(ModelPropertyTable table);
        bool Contains(ModelPropertyTable table);
        void Clear();
        void RemoveAt(int index);
        /// <summary>
        /// When exported to a type library, a GetEnumerator method returning IEnumerator is given
        /// the standard new-enumerator dispatch id. That is what lets automation clients run For
        /// Each over the collection.
        /// </summary>
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        /// <summary>
        /// Equals takes object, so comparing against a value of an unrelated type compiles and is
        /// left to the implementing class to answer.
        /// </summary>
        bool Equals(object obj);
    }

    #endregion
    #region ModelPropertyValue

    // COM interface
    [GuidAttribute("BE6E1145-A640-483B-8BCA-A6DF64684BE8")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [SuppressMessage(@"Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Covariance")]
    public interface _ModelPropertyValue
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        /// <summary>
        /// Clone, CopyFrom and CopyTo are typed on the concrete ModelPropertyValue, so a value
        /// object from another implementation of this interface cannot be handed to CopyFrom or
        /// CopyTo.
        /// </summary>
        ModelPropertyValue Clone();
        void CopyFrom(ModelPropertyValue value);
        void CopyTo(ModelPropertyValue value);
        int Id { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Name { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int TypeId { [SuppressMessage(@"Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification="Inherited")] get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// Value holds the content as a string. Beside it are typed read/write ValueAs properties,
        /// parameterless To conversions and Format methods that return strings, giving three
        /// separate typed routes over a value.
        /// </summary>
        string Value { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int Size { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// Model and Document are settable reference-typed properties, paired with the read-only
        /// HasModel and HasDocument flags further down. A reference-typed property may hold null,
        /// so the flags can be checked before dereferencing.
        /// </summary>
        ModelInfo Model { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        DocumentInfo Document { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Description { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// EffectiveDate is a DateTime, a value type, so it cannot be null. An unset effective date
        /// has to be encoded as some ordinary DateTime value.
        /// </summary>
        DateTime EffectiveDate { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string ModifiedReason { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Uri { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// DisplayName is get-only, unlike Name above, so callers can read it but can only change
        /// Name.
        /// </summary>
        string DisplayName { get; }
        BaseType Type { get; set; }
        bool Changed { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// Permission and PermissionText are get-only, so permissions cannot be granted through
        /// this interface. HasPermission takes a single Permission to test, so callers ask about
        /// one permission per call.
        /// </summary>
        Permission Permission { get; }
        string PermissionText { get; }
        object Tag { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasValue { get; }
        bool HasDocument { get; }
        bool HasModel { get; }
        /// <summary>
        /// ValueAsModelUri is typed string, not ModelUri, so a URI read or written through it is
        /// plain text. The separate ModelUri type is needed to work with its parts.
        /// </summary>
        string ValueAsModelUri { get; set; }
        double ValueAsDouble { get; set; }
        int ValueAsInteger { get; set; }
        bool ValueAsBoolean { get; set; }
        /// <summary>
        /// DateTime members cross COM as the automation DATE type, which has no Kind. A Utc or
        /// Local marking on a .NET DateTime does not survive a round trip through an automation
        /// client.
        /// </summary>
        DateTime ValueAsDateTime { get; set; }
        bool HasPermission(Permission permission);
        void Reset();
        /// <summary>
        /// Each Format method takes an optional style string. FormatValue is the general form that
        /// also takes the BaseType to format as, beside the four fixed-type formatters for boolean,
        /// integer, double and date.
        /// </summary>
        string FormatBoolean(String style = "");
        string FormatInteger(String style = "");
        string FormatDouble(String style = "");
        string FormatDateTime(String style = "");
        string FormatValue(BaseType type, String style = "");
        /// <summary>
        /// IsEmpty is a method while HasValue is a property. The contract does not declare one as
        /// the negation of the other, so that should not be assumed from the names alone.
        /// </summary>
        bool IsEmpty();
        int ToInteger();
        double ToDouble();
        bool ToBoolean();
        DateTime ToDateTime();
    }
    #endregion
    #region ModelPropertyValues

    // COM interface
    [GuidAttribute("18468B60-39F5-4B07-8178-63B8B1A0E1D6")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _ModelPropertyValues
    {
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelPropertyValue[] ToArray();
        void FromArray(ref ModelPropertyValue[] values);
        ModelPropertyValues Clone();
        ModelPropertyValue Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();
        /// <summary>
        /// As on the row contract, the typed getters return value types and cannot return null for
        /// an absent name. GetValue is the only getter here with an ignoreCase argument.
        /// </summary>
        double GetValueAsDouble(string name);
        int GetValueAsInteger(string name);
        DateTime GetValueAsDateTime(string name);
        bool GetValueAsBoolean(string name);
        string GetValue(string name, bool ignoreCase = true);
        /// <summary>
        /// Each setter takes a name and returns a ModelPropertyValue, so calls can be chained. For
        /// example, values.SetValueAsInteger("n", 5).Description = "d" sets a value and then its
        /// description through the returned object. The typed setters take .NET types directly, so
        /// no string conversion is needed before the call.
        /// </summary>
        ModelPropertyValue SetValue(string name, string value);
        ModelPropertyValue SetValueAsDateTime(string name, DateTime value);
        ModelPropertyValue SetValueAsInteger(string name, int value);
        ModelPropertyValue SetValueAsDouble(string name, double value);
        ModelPropertyValue SetValueAsBoolean(string name, bool value);
        /// <summary>
        /// Add and Insert take a single concrete ModelPropertyValue, while AddRange and InsertRange
        /// take a whole ModelPropertyValues. No overload accepts an array or a name/value pair.
        /// </summary>
        void Add(ModelPropertyValue value);
        void AddRange(ModelPropertyValues values);
        void Insert(int index, ModelPropertyValue value);
        void InsertRange(int index, ModelPropertyValues values);
        ModelPropertyValues GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        /// <summary>
        /// The read-write indexer addresses entries by position only. Access by name goes through
        /// GetValue, SetValue or Find.
        /// </summary>
        ModelPropertyValue this[int index] { get; set; }
        int IndexOf(ModelPropertyValue value);
        void Remove(ModelPropertyValue value);
        bool Contains(ModelPropertyValue value);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    #endregion
    #region ModelPropertyVersion

    // COM interface
    [GuidAttribute("35A5A599-0584-490A-8C20-7D414486AC36")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _ModelPropertyVersion
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelPropertyVersion Clone();
        void CopyFrom(ModelPropertyVersion version);
        void CopyTo(ModelPropertyVersion version);
        /// <summary>
        /// ModelId and PropertyId are plain int keys rather than object references. A version links
        /// to its model and property by number only, and the caller resolves those numbers
        /// separately.
        /// </summary>
        int Id { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int ModelId { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int PropertyId { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Value { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// Version is an int. ModifiedDate and EffectiveDate are separate DateTime members, and as
        /// value types neither can be null, so an unset date has to be some ordinary DateTime
        /// value.
        /// </summary>
        int Version { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string ModifiedBy { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string ModifiedReason { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        DateTime ModifiedDate { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        DateTime EffectiveDate { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// Tag is typed object, so it can hold any value and crosses COM as a VARIANT. Value types
        /// stored in it are boxed.
        /// </summary>
        object Tag { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
    }

    #endregion
    #region ModelPropertyVersions

    // COM interface
    [GuidAttribute("6E92E9D5-4B13-4F1F-99C2-39237923133D")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _ModelPropertyVersions
    {
        /// <summary>
        /// This list surface matches the others but declares no GetUris. Version entries are keyed
        /// here only through GetIds and Find.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelPropertyVersion[] ToArray();
        void FromArray(ref ModelPropertyVersion[] versions);
        ModelPropertyVersions Clone();
        /// <summary>
        /// Find returns a single ModelPropertyVersion. When the expression matches more than one
        /// entry, the signature has room for only one result.
        /// </summary>
        ModelPropertyVersion Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        void Add(ModelPropertyVersion version);
        void AddRange(ModelPropertyVersions versions);
        void Insert(int index, ModelPropertyVersion version);
        void InsertRange(int index, ModelPropertyVersions versions);
        ModelPropertyVersions GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        ModelPropertyVersion this[int index] { get; set; }
        /// <summary>
        /// IndexOf names its parameter value where the other members say version. The type is the
        /// same ModelPropertyVersion, so only the name differs for named-argument callers.
        /// </summary>
        int IndexOf(ModelPropertyVersion value);
        void Remove(ModelPropertyVersion version);
        bool Contains(ModelPropertyVersion version);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    #endregion
    #region ModelSearchCriteria

    // COM interface
    [GuidAttribute("16C34F95-FBFE-478A-BFA3-C22BE562D032")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [SuppressMessage(@"Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Covariance")]
    public interface _ModelSearchCriteria
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelSearchCriteria Clone();
        void CopyFrom(ModelSearchCriteria criteria);
        void CopyTo(ModelSearchCriteria criteria);
        /// <summary>
        /// Nearly all criteria are strings, so null or an empty string is the only way to leave one
        /// of them unset. The int, bool and DateTime members cannot be null and always carry some
        /// value.
        /// </summary>
        string Category { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Code { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Name { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Description { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string TypeCode { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string IdentityTypeCode { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string ProfileName { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string ProfileTypeCode { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string QuotingCalendarCode { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string RolloverCalendarCode { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string CurrencyProvider { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Currency { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Unit { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string TimeZone { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string VersionName { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string VersionSource { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string VersionResource { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// VersionTypeId (an int) and VersionType (a VersionType) are both settable. Nothing in the
        /// contract keeps them in step.
        /// </summary>
        int VersionTypeId { [SuppressMessage(@"Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification="Inherited")] get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string ModifiedBy { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// ModifiedRange is a string, while ModifiedFrom and ModifiedTo are DateTime values. The
        /// interface therefore offers a text form and a pair of typed bounds side by side, and
        /// ResetRange below is a separate call for them.
        /// </summary>
        string ModifiedRange { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        DateTime ModifiedFrom { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        DateTime ModifiedTo { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool StrictMatch { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string ModifiedReason { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string GroupCode { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string TemplateCode { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string SupplierCode { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string ContentCode { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string DataPackageCode { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string DatasetPackageCode { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string LinkTypeCode { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Alias { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Formula { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Expression { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool Custom { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        FormulaSearchOption FormulaOptions { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// CustomCriteria is a PropertyItems and SortOrder a SortColumns, each with a read-only
        /// flag further down: HasCustomCriteria and HasSortOrder. SortOrder also has its own
        /// ResetSortOrder call.
        /// </summary>
        PropertyItems CustomCriteria { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        SortColumns SortOrder { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// SampleOf is a plain int, so it cannot be null. A caller reading it always gets a number,
        /// even if it was never set.
        /// </summary>
        int SampleOf { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        VersionType VersionType { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        object Tag { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasExpression { get; }
        bool HasCustomCriteria { get; }
        bool HasSortOrder { get; }
        /// <summary>
        /// IsEmpty is a method, whereas the Has flags above are properties. Reset, ResetRange and
        /// ResetSortOrder are three separate entry points, so a caller can clear part of the
        /// criteria without calling Reset.
        /// </summary>
        bool IsEmpty();
        void Reset();
        void ResetRange();
        void ResetSortOrder();
    }

    #endregion
    #region ModelStatuses

    // COM interface
    [GuidAttribute("509BF5B1-F054-49BB-985D-09BA1A9A1B16")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [SuppressMessage(@"Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Covariance")]
    public interface _ModelStatuses
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelStatuses Clone();
        void CopyFrom(ModelStatuses statuses);
        void CopyTo(ModelStatuses statuses);
        /// <summary>
        /// Value is a plain int, next to a separately settable PropertyCheckState. Only ToString is
        /// redeclared here; Equals and GetHashCode are not, unlike in most interfaces in this file.
        /// </summary>
        int Value { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        PropertyCheckState PropertyCheckState { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        object Tag { [SuppressMessage(@"Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification="Inherited")] get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string ToString();
    }

    #endregion
    #region ModelType

    // COM interface
    [GuidAttribute("B28E8D77-EBC1-4EDE-A8EC-1994AB49BD4C")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [SuppressMessage(@"Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Covariance")]
    public interface _ModelType
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelType Clone();
        void CopyFrom(ModelType type);
        void CopyTo(ModelType type);
        /// <summary>
        /// Code, Name and Uri are settable strings and Id a settable int. An identifier can
        /// therefore be changed on an existing ModelType object, which matters for any hash-based
        /// collection keyed on it.
        /// </summary>
        string DefaultProfile { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Uri { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int Id { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Code { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Name { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int IconId { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// IsSystem is a settable bool, while Permission and PermissionText are get-only. Through
        /// this contract a caller can change the system flag but not the permission.
        /// </summary>
        bool IsSystem { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        Permission Permission { get; }
        string PermissionText { get; }
        object Tag { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasPermission(Permission permission);
        string ToString();
        /// <summary>
        /// Among the single-item interfaces, only _ModelType and _ModelUri redeclare Equals and
        /// GetHashCode, so equality of these items is part of the published contract. Any override
        /// must keep equal objects returning equal hash codes.
        /// </summary>
        int GetHashCode();
        bool Equals(object obj);
    }

    #endregion
    #region ModelTypes

    // COM interface
    [GuidAttribute("6BC1D617-ADDE-45D8-8F53-13DC357E02A3")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _ModelTypes
    {
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelType[] ToArray();
        void FromArray(ref ModelType[] types);
        ModelTypes Clone();
        /// <summary>
        /// Find returns a ModelType and accepts any boxed key as expression. Contains, IndexOf and
        /// Remove instead take a ModelType instance, so looking something up by a key goes through
        /// Find.
        /// </summary>
        ModelType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();
        void Add(ModelType type);
        void AddRange(ModelTypes types);
        void Insert(int index, ModelType type);
        void InsertRange(int index, ModelTypes types);
        ModelTypes GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        /// <summary>
        /// The read-write indexer stores a ModelType at a position. A later Contains or IndexOf on
        /// that collection is handed a ModelType object, not a key.
        /// </summary>
        ModelType this[int index] { get; set; }
        int IndexOf(ModelType type);
        void Remove(ModelType type);
        bool Contains(ModelType type);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    #endregion
    #region ModelUri

    // COM interface
    [GuidAttribute("7D0D9F6B-CC61-4374-891B-BA3441236D40")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [SuppressMessage(@"Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Covariance")]
    public interface _ModelUri
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelUri Clone();
        void CopyFrom(ModelUri uri);
        void CopyTo(ModelUri uri);
        /// <summary>
        /// Most parts come as a read-only HasX flag paired with a settable string X, for example
        /// HasTenor with Tenor. Dated parts such as StructureDate and CurveDate are strings, while
        /// OnDate alone is a DateTime.
        /// </summary>
        bool HasHour { get; }
        string Hour { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasStructureVersion { get; }
        string StructureVersion { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasStructureDate { get; }
        string StructureDate { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasStructure { get; }
        string Structure { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasOptionVersion { get; }
        string OptionVersion { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasOptionDate { get; }
        string OptionDate { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasOption { get; }
        string Option { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasMatrixVersion { get; }
        string MatrixVersion { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasMatrixDate { get; }
        string MatrixDate { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasMatrix { get; }
        string Matrix { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasTenorVersion { get; }
        string TenorVersion { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasTenor { get; }
        string Tenor { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasCurveVersion { get; }
        string CurveVersion { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// HasOnDate and OnDate sit between HasCurveDate and CurveDate. When exported to COM, slot
        /// order follows declaration order, so moving them next to each other would renumber every
        /// later member.
        /// </summary>
        bool HasCurveDate { get; }
        bool HasOnDate { get; }
        DateTime OnDate { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string CurveDate { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasCurve { get; }
        string Curve { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// IsDatedCopy and HasVersion are get-only. Like the other Has flags, they can only be
        /// observed through this contract.
        /// </summary>
        bool IsDatedCopy { get; }
        bool HasVersion { get; }
        string Version { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasProfile { get; }
        string Profile { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Code { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Category { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// Id is a settable int with a read-only HasId flag. Because an int cannot be null, a
        /// caller has HasId to ask whether an id is present rather than reading a null.
        /// </summary>
        int Id { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasId { get; }
        bool IsAlias { get; }
        /// <summary>
        /// IsValid is a read-only flag, while Validate below returns void. Validity can be tested
        /// without calling Validate, and anything Validate reports cannot come back as a return
        /// value.
        /// </summary>
        bool IsValid { get; }
        /// <summary>
        /// Uri is a settable string property, and GetUri and SetUri are declared further down as a
        /// method pair that also takes and gives plain strings.
        /// </summary>
        string Uri { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        object Tag { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// IsReadOnly is get-only. The setters above return void, so refusing a write can only
        /// surface as an exception, and callers can check IsReadOnly before assigning.
        /// </summary>
        bool IsReadOnly { get; }
        /// <summary>
        /// Fourteen parameterless methods, from GetStructureDateUri down to GetUri, each return a
        /// string. GetPeriodCode is the only one among them whose name does not end in Uri.
        /// </summary>
        string GetStructureDateUri();
        string GetStructureUri();
        string GetOptionDateUri();
        string GetOptionUri();
        string GetMatrixDateUri();
        string GetMatrixUri();
        string GetCurveDateUri();
        string GetCurveUri();
        string GetTenorUri();
        string GetPeriodCode();
        string GetVersionUri();
        string GetProfileUri();
        string GetModelUri();
        string GetUri();
        void SetUri(string uri);
        bool HasParameters();
        /// <summary>
        /// Parameters are keyed by string. The typed getters return value types and cannot return
        /// null for a missing key, so HasParameter can be asked first. GetParameters and
        /// SetParameters move every parameter at once as one string, while RemoveParameter and
        /// ClearParameters drop one or all.
        /// </summary>
        bool HasParameter(string key);
        string GetParameter(string key);
        double GetParameterAsDouble(string key);
        int GetParameterAsInteger(string key);
        DateTime GetParameterAsDateTime(string key);
        bool GetParameterAsBoolean(string key);
        void SetParameter(string key, string value);
        void SetParameterAsDateTime(string key, DateTime value);
        void SetParameterAsInteger(string key, int value);
        void SetParameterAsDouble(string key, double value);
        void SetParameterAsBoolean(string key, bool value);
        string GetParameters();
        void SetParameters(string parameters);
        void RemoveParameter(string key);
        void ClearParameters();
        /// <summary>
        /// IsLike takes a single pattern string and returns bool, so a match test needs no separate
        /// parsing step by the caller.
        /// </summary>
        bool IsLike(string pattern);
        void Validate();
        void Reset();
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    #endregion
    #region Models

    // COM interface
    [GuidAttribute("33AE4E60-700F-4664-83F4-CFE5E2F9286B")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _Models
    {
        /// <summary>
        /// _Models has the same list surface as the other collections, including GetUris. Entries
        /// are the concrete Model type throughout, from Add to the indexer.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        Model[] ToArray();
        /// <summary>
        /// Because the array is passed by ref, a caller holding Model[] must pass it as a variable.
        /// A temporary from another call is rejected at compile time.
        /// </summary>
        void FromArray(ref Model[] models);
        Models Clone();
        Model Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();
        void Add(Model model);
        void AddRange(Models models);
        void Insert(int index, Model model);
        void InsertRange(int index, Models models);
        /// <summary>
        /// GetRange returns a Models rather than an array, so a slice keeps the collection type.
        /// Removing entries is done with RemoveRange, RemoveAt, Remove or Clear.
        /// </summary>
        Models GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        Model this[int index] { get; set; }
        int IndexOf(Model model);
        void Remove(Model model);
        bool Contains(Model model);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    #endregion
    #region Option

    // COM interface
    [GuidAttribute("187CEF2F-EE41-41D2-9ECE-8980484F4D3B")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [SuppressMessage(@"Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Covariance")]
    public interface _Option
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        /// <summary>
        /// Clone, CopyFrom and CopyTo here require a children flag with no default, so every caller
        /// must state it. It sits beside the collection members OptionDates, Tenors, Identities and
        /// Events, which _OptionInfo lacks.
        /// </summary>
        Option Clone(bool children);
        void CopyFrom(Option option, bool children);
        void CopyTo(Option option, bool children);
        /// <summary>
        /// The four collection members are settable and paired with read-only Has flags. A
        /// reference-typed collection property may hold null, and the flags give a way to check
        /// before use.
        /// </summary>
        OptionDates OptionDates { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        OptionTenors Tenors { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        Identities Identities { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        Events Events { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasOptionDates { get; }
        bool HasTenors { get; }
        bool HasEvents { get; }
        bool HasIdentities { get; }
        /// <summary>
        /// FuturesModelId is a plain int key, not a reference, so the linked model is known only by
        /// number.
        /// </summary>
        int FuturesModelId { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string HolidayCalendar { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string RolloverCalendar { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string OnDateRange { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// Origin is get-only. Unlike Id and Name below it, it cannot be assigned through this
        /// interface.
        /// </summary>
        OriginKind Origin { get; }
        int Id { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Name { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int DataTypeId { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int ModelId { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Provider { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Currency { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Unit { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        PropertyItems Properties { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Uri { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// Permission and PermissionText are get-only, and HasPermission tests one Permission at a
        /// time, the same shape as on _ModelPropertyValue and _ModelType.
        /// </summary>
        Permission Permission { get; }
        string PermissionText { get; }
        bool HasProperties { get; }
        object Tag { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasPermission(Permission permission);
        /// <summary>
        /// Only ToString is redeclared, not Equals or GetHashCode, so comparing options through
        /// this interface uses whatever the implementing class inherits.
        /// </summary>
        string ToString();
    }

    #endregion
    #region OptionDate

    // COM interface
    [GuidAttribute("8600FAD7-24F8-4C86-BF8A-763DB05F57E6")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [SuppressMessage(@"Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Covariance")]
    public interface _OptionDate
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        /// <summary>
        /// As on _Option, Clone, CopyFrom and CopyTo need an explicit children flag, and Versions,
        /// typed OptionVersions, is the collection member beside it.
        /// </summary>
        OptionDate Clone(bool children);
        void CopyFrom(OptionDate optionDate, bool children);
        void CopyTo(OptionDate optionDate, bool children);
        OptionVersions Versions { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// IsArchived and IsLocked are plain settable bools. Nothing in this contract stops a
        /// caller from setting them, and OptionId links the date to its option by number only.
        /// </summary>
        bool IsArchived { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool IsLocked { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int OptionId { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        OriginKind Origin { get; }
        bool HasVersions { get; }
        int Id { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// OnDate is a DateTime and OnDateAsString a string, both settable. They are two separate
        /// entry points for the same-named date, one typed and one textual.
        /// </summary>
        DateTime OnDate { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string OnDateAsString { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// DefaultVersion is a string rather than a reference to an entry in Versions, so it names
        /// a version rather than holding one.
        /// </summary>
        string DefaultVersion { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Uri { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        Permission Permission { get; }
        string PermissionText { get; }
        object Tag { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasPermission(Permission permission);
        string ToString();
    }

    #endregion
    #region OptionDates

    // COM interface
    [GuidAttribute("154813F0-22B2-4BB0-A546-6668B96644B0")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _OptionDates
    {
        /// <summary>
        /// The option-date collection has the full list surface, including GetUris, with OptionDate
        /// as the element type throughout.
        /// </summary>
        void Sort(SortByMethod sortBy = default(SortByMethod));
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        OptionDate[] ToArray();
        /// <summary>
        /// FromArray takes OptionDate[] by ref. As with the other collections, the caller passes a
        /// variable, and the callee may replace that reference.
        /// </summary>
        void FromArray(ref OptionDate[] optionDates);
        OptionDates Clone();
        OptionDate Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
        Int32Collection GetIds();
        StringCollection GetUris();
        void Add(OptionDate optionDate);
        void AddRange(OptionDates optionDates);
        void Insert(int index, OptionDate optionDate);
        void InsertRange(int index, OptionDates optionDates);
        OptionDates GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        /// <summary>
        /// The indexer reads and writes OptionDate by position. Removal by object goes through
        /// Remove, and removal by position through RemoveAt.
        /// </summary>
        OptionDate this[int index] { get; set; }
        int IndexOf(OptionDate optionDate);
        void Remove(OptionDate optionDate);
        bool Contains(OptionDate optionDate);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }

    #endregion
    #region OptionInfo

    // COM interface
    [GuidAttribute("592D00AE-398B-4171-A5C3-1E141B183E62")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [SuppressMessage(@"Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Covariance")]
    public interface _OptionInfo
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        /// <summary>
        /// Clone, CopyFrom and CopyTo take no children flag here, unlike _Option. From
        /// FuturesModelId down to ToString, this member list matches _Option's in the same order,
        /// so a change to one of those members in either interface has a twin in the other.
        /// </summary>
        OptionInfo Clone();
        void CopyFrom(OptionInfo option);
        void CopyTo(OptionInfo option);
        int FuturesModelId { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string HolidayCalendar { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string RolloverCalendar { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string OnDateRange { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        OriginKind Origin { get; }
        int Id { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Name { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int DataTypeId { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        int ModelId { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Provider { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Currency { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Unit { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        /// <summary>
        /// Properties is a settable PropertyItems with a read-only HasProperties flag. As a
        /// reference-typed property it may hold null, so the flag can be checked before use.
        /// </summary>
        PropertyItems Properties { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        string Uri { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        Permission Permission { get; }
        string PermissionText { get; }
        bool HasProperties { get; }
        object Tag { get; [SuppressMessage(@"Microsoft.Naming", "CA1716:ReviewVisualBasicKeywords", MessageId="Set", Justification="Inherited")] set; }
        bool HasPermission(Permission permission);
        /// <summary>
        /// Only ToString is redeclared on _OptionInfo, so equality and hashing through this
        /// interface come from the implementing class.
        /// </summary>
        string ToString();
    }

    #endregion
}
