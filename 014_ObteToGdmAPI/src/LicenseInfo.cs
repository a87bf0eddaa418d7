using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API;

/// <summary>Holds the license information for a given product.</summary>
[Guid("75F90768-A42C-426C-87FB-9320A846A6E6")]
[ComDefaultInterface(typeof(_LicenseInfo))]
[ClassInterface(ClassInterfaceType.None)]
[XmlType(Namespace = "java:com.lorvidex.license")]
[Serializable]
[DataContract]
public class LicenseInfo : IEntity<LicenseInfo>, IReadOnlyEntity<LicenseInfo>, ICloneable<LicenseInfo>, ICopyable<LicenseInfo>, IReplicable, _LicenseInfo
{
    private string _LicensedTo;

    private string _LicenseType;

    private StringCollection _Products;

    private int _MaxConnections;

    private DateTime _ExpiryDate;

    private int _UserIdleTime;

    private int _HistoryRead;

    private object _Tag;

    /// <summary>Denotes the client to which the license is issued.</summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.Element)]
    public string LicensedTo
    {
        get
        {
            return _LicensedTo;
        }
        set
        {
            _LicensedTo = value;
        }
    }

    /// <summary>Denotes the license type.</summary>
    /// <remarks>Denotes the type is fixed, demonstration, constrained or actual. Unless, the type is fixed
    /// the rest of the property are not meaningful.</remarks>
    [DataMember]
    [XmlElement(IsNullable = true)]
    [GdmElement(GdmElementFlags.Element)]
    public string LicenseType
    {
        get
        {
            return _LicenseType;
        }
        set
        {
            _LicenseType = value;
        }
    }

    /// <summary>Denotes the products licensed.</summary>
    [DataMember]
    [XmlElement(IsNullable = true)]
    [GdmElement(GdmElementFlags.Collection)]
    public StringCollection Products
    {
        get
        {
            return _Products;
        }
        set
        {
            _Products = value;
        }
    }

    /// <summary>Denotes the maximum number of simultaneous connections allowed.</summary>
    /// <remarks>Denotes the maximum number of simultaneous connections allowed by the server, which must be shared between
    /// primary, distributed and shadow servers.</remarks>
    [DataMember]
    [GdmElement(GdmElementFlags.Element)]
    public int MaxConnections
    {
        get
        {
            return _MaxConnections;
        }
        set
        {
            _MaxConnections = value;
        }
    }

    /// <summary>Denotes the license expiration date.</summary>
    [XmlElement(IsNullable = false)]
    [DataMember]
    [GdmElement(GdmElementFlags.Element)]
    public DateTime ExpiryDate
    {
        get
        {
            // Stored as local time and converted again on read, so round-tripping through XML or
            // JSON keeps the same instant.
            return CoreGlobals.GetSerializableDateTime(_ExpiryDate);
        }
        set
        {
            // Incoming values are turned into local time before storing; the getter undoes this
            // for serialisation.
            _ExpiryDate = CoreGlobals.GetLocalDateTime(value);
        }
    }

    /// <summary>Denotes the maximum time a user can stay logged in doing nothing.</summary>
    /// <remarks>Denotes the maximum time in minutes. After this has elapsed the server will automatically log out the user.</remarks>
    [DataMember]
    [GdmElement(GdmElementFlags.Element)]
    public int UserIdleTime
    {
        get
        {
            return _UserIdleTime;
        }
        set
        {
            _UserIdleTime = value;
        }
    }

    /// <summary>Denotes the historical read limit.</summary>
    /// <remarks>This element is no longer used.</remarks>
    [DataMember]
    [GdmElement(GdmElementFlags.Element)]
    public int HistoryRead
    {
        get
        {
            return _HistoryRead;
        }
        set
        {
            _HistoryRead = value;
        }
    }

    /// <summary>Denotes if the license has at least one product.</summary>
    [XmlIgnore]
    public bool HasProducts
    {
        get
        {
            // A null list, which a deserialiser or the Products setter can leave behind, counts as
            // having no products.
            if (_Products != null)
            {
                return _Products.Count > 0;
            }
            return false;
        }
    }

    /// <summary>Gets or sets the tag associated with this license information.</summary>
    [XmlIgnore]
    public object Tag
    {
        get
        {
            return _Tag;
        }
        set
        {
            _Tag = value;
        }
    }

    /// <summary>Converts the entity into XML format.</summary>
    /// <returns>The XML representation of the entity.</returns>
    public virtual string ToXml()
    {
        return BaseGlobals.ConvertToXml(this);
    }

    /// <summary>Converts and stores the XML data to the entity.</summary>
    /// <param name="xml">The XML representation of the entity fields.</param>
    public virtual void FromXml(string xml)
    {
        // Deserialises into a temporary instance and copies it in, so this object keeps its
        // identity and its Tag.
        CopyFrom(BaseGlobals.ConvertFromXml<LicenseInfo>(xml));
    }

    /// <summary>Converts the entity into JSON format.</summary>
    /// <returns>The JSON representation of the entity.</returns>
    public virtual string ToJson()
    {
        return BaseGlobals.ConvertToJson(this);
    }

    /// <summary>Converts and stores the JSON data to the entity.</summary>
    /// <param name="json">The JSON representation of the entity fields.</param>
    public virtual void FromJson(string json)
    {
        CopyFrom(BaseGlobals.ConvertFromJson<LicenseInfo>(json));
    }

    /// <summary>Similar to <c>CopyFrom</c> without needing to declare variables.</summary>
    /// <returns>A newly created entity containing all the copied field information.</returns>
    public LicenseInfo Clone()
    {
        // Built through CopyTo, so a clone gets its own product list, not a shared one.
        LicenseInfo licenseInfo = new();
        CopyTo(licenseInfo);
        return licenseInfo;
    }

    /// <summary>Copies the contents of one entity to another.</summary>
    /// <param name="license">The entity to copy the contents from.</param>
    /// <remarks>This method assumes the source entity is valid and error free therefore any entity references are bound.</remarks>
    public virtual void CopyFrom(LicenseInfo license)
    {
        // Tag is not copied, so clones and objects loaded from XML or JSON keep the tag they
        // already had.
        _LicensedTo = license.LicensedTo;
        _LicenseType = license.LicenseType;
        // The product list is cloned, never shared, and a null source list becomes an empty one so
        // HasProducts and Contains keep working.
        _Products = (license.Products != null) ? license.Products.Clone() : new StringCollection();
        _MaxConnections = license.MaxConnections;
        // Reads through the source getter, so the value passes through GetSerializableDateTime
        // before it is stored.
        _ExpiryDate = license.ExpiryDate;
        _UserIdleTime = license.UserIdleTime;
        _HistoryRead = license.HistoryRead;
    }

    /// <summary>Copies the entity's contents to the destination entity.</summary>
    /// <param name="license">The destination entity to copy the contents to.</param>
    public virtual void CopyTo(LicenseInfo license)
    {
        license.CopyFrom(this);
    }

    /// <summary>Initializes a new instance with an empty product list.</summary>
    public LicenseInfo()
    {
        // Starts with an empty list so Products is not null before any data is loaded.
        _Products = new StringCollection();
    }
}
