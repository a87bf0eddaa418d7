/*
 * Holds a structure's profile: the shared profile fields plus a holiday calendar and an on-date
 * range, with the inherited time zone re-exposed so it carries serialization attributes. All
 * copying ends in CopyFrom, which Clone and CopyTo call. XML and JSON loading deserialize into a
 * temporary instance and copy it into the current object, so existing references to it stay valid.
 */
namespace ObteTo.Gdm.API;

using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;


/// <summary> Represents the profile of a <see cref="Structure"/>.
/// </summary>
[Serializable]
[System.Runtime.Serialization.DataContract]
[ClassInterface(ClassInterfaceType.None)]
[Guid("4CE546E9-048A-46A7-B4C4-508BF02E5958")]
[XmlType(Namespace = "java:com.lorvidex.gdm.model")]
[ComDefaultInterface(typeof(_StructureInfo))]
public class StructureInfo : ProfileBase, IEntity<StructureInfo>, 
  IReadOnlyEntity<StructureInfo>, ICloneable<StructureInfo>, ICopyable<StructureInfo>, IReplicable, _StructureInfo
{
  public override string ToXml() {
    return BaseGlobals.ConvertToXml(this);
  }
  public override void FromXml(string xml) {
    // Only the fields that CopyFrom handles are taken from the parsed object.
    this.CopyFrom(BaseGlobals.ConvertFromXml<StructureInfo>(xml));
  }
  public override string ToJson() {
    return BaseGlobals.ConvertToJson(this);
  }
  public override void FromJson(string json) {
    this.CopyFrom(BaseGlobals.ConvertFromJson<StructureInfo>(json));
  }
  /// <summary> Creates a copy of this structure profile. 
  /// </summary>
  public StructureInfo Clone() {
    // Always builds a plain StructureInfo, even on a derived instance, and fills it through
    // CopyTo.
    var p = new StructureInfo();
    CopyTo(p);
    return p;
  }
  public virtual void CopyFrom(StructureInfo structure) {
    // Any field added to this class must also be copied here, or Clone, FromXml and FromJson will
    // drop it.
    base.CopyFrom(structure);
    _HolidayCalendar = structure.HolidayCalendar;
    _OnDateRange     = structure.OnDateRange;
  }
  public virtual void CopyTo(StructureInfo structure) {
    // Calls the target's CopyFrom, so an override on the target decides what gets copied.
    structure.CopyFrom(this);
  }
  /// <summary> Gets/sets the corresponding data attribute. </summary>
  [System.Xml.Serialization.XmlElement(IsNullable = true)]
  [System.Runtime.Serialization.DataMember]
  [GdmElement(GdmElementFlags.Empty)]
  public string HolidayCalendar {
    get { return _HolidayCalendar; }
    set { _HolidayCalendar = value; }
  }
  /// <summary> Gets/sets the corresponding data attribute. </summary>
  [System.Xml.Serialization.XmlElement("OndateRange", IsNullable = true)]
  [System.Runtime.Serialization.DataMember(Name = "OndateRange")]
  [GdmElement(GdmElementFlags.Empty)]
  public string OnDateRange {
    // Serialized under the name OndateRange rather than the property name.
    get { return _OnDateRange; }
    set { _OnDateRange = value; }
  }
  /// <summary> Gets/sets the corresponding data attribute. </summary>
  [System.Xml.Serialization.XmlElement(IsNullable = true)]
  [System.Runtime.Serialization.DataMember]
  [GdmElement(GdmElementFlags.Empty)]
  public new string TimeZone {
    // Redeclared with new only to attach attributes; the value still lives in ProfileBase.
    get { return base.TimeZone; }
    set { base.TimeZone = value; }
  }
  public override OriginKind Origin {
    // Fixed for every instance, whatever its fields hold.
    get { return OriginKind.Structure; }
  }
  string _HolidayCalendar;
  string _OnDateRange;

  public StructureInfo() {}
  public StructureInfo(string name, int typeId) : base(name, typeId) {
  }
  public StructureInfo(string name, int typeId, string currency, string provider) : base(name, typeId, currency, provider) {}
  public StructureInfo(string name, int typeId, string currency, string provider, string unit) : base(name, typeId, currency, provider, unit) {}
  public StructureInfo(string name, int typeId, string currency, string provider, string unit, string timeZone) : base(name, typeId, currency, provider, unit, timeZone) {}
}
