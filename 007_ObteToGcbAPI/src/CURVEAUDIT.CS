using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Text;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
namespace ObteTo.Gcb.API;
#region CurveAudit

[Guid("64F8B9FF-2832-4060-AA09-06681DBE42AB")]
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_CurveAudit))]
[Serializable()]
[DataContract()]
[XmlType(Namespace = "java:com.lorvidex.data")]
public class CurveAudit : IEntity<CurveAudit>, IReadOnlyEntity<CurveAudit>, ICloneable<CurveAudit>,
    ICopyable<CurveAudit>, IReplicable, IUri, IReadOnlyUri, _CurveAudit
{
    #region Public Methods   

    public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

    public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<CurveAudit>(xml));

    public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

    public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<CurveAudit>(json));

    public CurveAudit Clone()
    {
        CurveAudit newObj = new CurveAudit();
        CopyTo(newObj);
        return newObj;
    }

    public virtual void CopyFrom(CurveAudit info)
    {
        _Name = info.Name;
        _Profile = info.Profile;
        _ProcessLog = info.ProcessLog;
        _Uri = info.Uri;
        _OnDate = info.OnDate;
        _BuildTime = info.BuildTime;
        _Status = info.Status;
        _Inputs = info._Inputs?.Clone();
    }

    public virtual void CopyTo(CurveAudit info) => info.CopyFrom(this);

    #endregion Public Methods
    #region Public Properties

    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.NotCopyable |
        GdmElementFlags.ReadOnly)]
    public string Name
    {
        get => _Name;
        set => _Name = value;
    }

    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.NotCopyable |
        GdmElementFlags.ReadOnly)]
    public string Profile
    {
        get => _Profile;
        set => _Profile = value;
    }

    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.NotCopyable)]
    public CurveSources? Inputs
    {
        get => _Inputs;
        set => _Inputs = value;
    }

    public bool HasInputs => _Inputs != null;

    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.NotCopyable |
        GdmElementFlags.ReadOnly)]
    public string ProcessLog
    {
        get => _ProcessLog;
        set => _ProcessLog = value;
    }

    [XmlIgnore()]
    public bool HasProcessLog => !string.IsNullOrWhiteSpace(_ProcessLog);

    [XmlIgnore()]
    [GdmElement(GdmElementFlags.NotCopyable |
        GdmElementFlags.ReadOnly)]
    public DateTime OnDate
    {
        get => _OnDate;
        set => _OnDate = value;
    }

    [XmlElement("Ondate", IsNullable = true)]
    [DataMember(Name = "Ondate")]
    [GdmElement(GdmElementFlags.NotCopyable |
        GdmElementFlags.ReadOnly)]
    public string OnDateAsString
    {
        get => _OnDate.ToString("dd-MM-yyyy");
        set => OnDate = CoreGlobals.ParseDateTime(value);
    }

    [XmlElement()]
    [DataMember]
    [GdmElement(GdmElementFlags.NotCopyable |
        GdmElementFlags.ReadOnly)]
    public string BuildTime
    {
        get => _BuildTime;
        set => _BuildTime = value;
    }

    [XmlElement()]
    [DataMember]
    [GdmElement(GdmElementFlags.NotCopyable |
        GdmElementFlags.ReadOnly)]
    public CurveStatus Status
    {
        get => _Status;
        set => _Status = value;
    }

    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.NotCopyable |
        GdmElementFlags.ReadOnly)]
    public string Uri
    {
        get => _Uri;
        set => _Uri = value;
    }

    [XmlIgnore()]
    public object Tag
    {
        get => _Tag;
        set => _Tag = value;
    }

    public static string GetProcessLog(CurveAudit? info)
    {

        if (info == null)
        {
            return string.Empty;
        }

        StringBuilder? sb = new StringBuilder(4096);
        var curveInputs = info.HasInputs &&
            info.Inputs != null ?
            (from t in info.Inputs
             where t.HasData &&
             t.Data != null && t.Data.HasValues
             select t) : null;

        if (curveInputs != null)
        {
            foreach (var input in curveInputs)
            {
                foreach (var code in input.Data?.Values!)
                {
                    sb.AppendLine($"0:source: {input.Data!.SourceIdentity}, product: {input.Data.ProductCode}, profile: {input.Data.Profile}, period: {code.PeriodCode}, value: {code.Value} ");
                }
            }
        }

        if (info.HasProcessLog)
        {
            sb.AppendLine(info.ProcessLog);
        }

        return sb.ToString();
    }

    #endregion Public Properties
    #region DataMembers

    string? _Name;
    string? _Profile;
    string? _ProcessLog;
    DateTime _OnDate;
    string? _BuildTime;
    CurveStatus _Status;
    CurveSources? _Inputs;
    string? _Uri;
    object? _Tag;

    #endregion DataMembers
}
#endregion CurveAudit
