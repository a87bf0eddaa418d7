namespace ObteTo.Gdm.API
{
	/// <summary>
	/// The GDM API Object that is the Java equivalent of the <code>OptionInfo</code>
	/// GDM Object. This object represents a GDM Option Series whether it is an Option 
	/// Production (PartitionType = virtual) or an Option Composite (PartitionType = combination).
	/// Use this object for adding/updating Option Composite information in GDM. Successful
	/// retrieval and persistence depends on knowing the [partitionType, type, qualifier 
	/// and name].
	/// </summary>
	/// 
	using System ;
	using System.Runtime.CompilerServices ;
	using System.Runtime.InteropServices ;
	using System.Xml ;
	using System.Xml.Serialization ;
	using System.Runtime.Serialization ;
	using System.Web.Services ;
	using ObteTo.Gdm.Base ;

	[ClassInterface (ClassInterfaceType.None)]
	[Guid ("178ABF3C-4DEF-4E3C-8195-90B48F606461")]
	[ComDefaultInterface (typeof (_OptionInfo))]
	[DataContract]
	[Serializable]
	[XmlType (Namespace = "java:com.lorvidex.gdm.model")]
	public class OptionInfo : ProfileBase, IEntity<OptionInfo>, _OptionInfo
	{
			/// <summary>
			/// This is not nullable, so an unset model reads as 0.
			/// </summary>
			private Int32 _FuturesModelId ;

			/// <summary>
			/// The default is null. With IsNullable set, the XML keeps the element as nil instead
			/// of omitting it.
			/// </summary>
			private String _HolidayCalendar = null ;

			private String _RolloverCalendar = null ;

			/// <summary>
			/// This field is serialized as "OndateRange" in both XML and JSON. Renaming it there
			/// would stop existing documents from mapping onto it.
			/// </summary>
			private String _OnDateRange = null ;

			/// <summary>
			/// Returns the XML representation of the class.
			/// </summary>
			public override String ToXml ()
			{
					return BaseGlobals.ConvertToXml<OptionInfo> (this) ;
			}

			/// <summary>
			/// Initializes the class from its XML representation.
			/// </summary>
			public override void FromXml (String xml)
			{
					// The XML is read into a separate instance and then copied onto this one, so
					// existing references to this object see the new values.
					CopyFrom (BaseGlobals.ConvertFromXml<OptionInfo> (xml)) ;
			}

			/// <summary>
			/// Returns the JSON representation of the class.
			/// </summary>
			public override String ToJson ()
			{
					return BaseGlobals.ConvertToJson<OptionInfo> (this) ;
			}


			/// <summary>
			/// Initializes the class from its JSON representation..
			/// </summary>
			public override void FromJson (String json)
			{
					// The JSON is handled the same way as the XML: it is read into a new instance
					// and copied onto this one.
					CopyFrom (BaseGlobals.ConvertFromJson<OptionInfo> (json)) ;
			}


			/// <summary>
			/// Return a deep copy of this object.
			/// </summary>
			public new OptionInfo Clone ()
			{

					// Every field of this class is an Int32 or an immutable String, so field
					// assignment is enough to copy them.
					var option = new OptionInfo () ;
					CopyTo (option) ;
					return option ;
			}

			/// <summary>
			/// Copy information from the specified object.
			/// </summary>
			public virtual void CopyFrom (OptionInfo option)
			{
					// The ProfileBase fields are copied first, then the four option fields. A new
					// field must be added below, or Clone, FromXml and FromJson will silently drop
					// it.
					base.CopyFrom (option) ;

					FuturesModelId = option.FuturesModelId ; 
					HolidayCalendar = option.HolidayCalendar ; 
					RolloverCalendar = option.RolloverCalendar ; 
					OnDateRange = option.OnDateRange ;
			}

			/// <summary>
			/// Copy information to the specified object.
			/// </summary>
			public virtual void CopyTo (OptionInfo option)
			{
					// All copying happens in CopyFrom on the target, so a subclass that overrides
					// CopyFrom controls what CopyTo and Clone carry over. A null target throws
					// here.
					option.CopyFrom (this) ;
			}

			/// <summary>
			/// Contains the integer identifier for the GDM FuturesModel definition used by this option.
			/// FuturesModelIds are defined in the FuturesModel table of a GDM database.
			/// </summary>
			[DataMember]
			[GdmElementAttribute (GdmElementFlags.NullReal | GdmElementFlags.NullInt)]
			public Int32 FuturesModelId
			{ 
					get
					{
							return _FuturesModelId ;
					}
					set
					{
							_FuturesModelId = value ;
					}
			}

			/// <summary>
			/// Returns the Holiday Calendar for the option series.
			/// </summary>
			[XmlElement (IsNullable = true)]
			[DataMember]
			[GdmElementAttribute (GdmElementFlags.NullReal | GdmElementFlags.NullInt)]
			public String HolidayCalendar
			{ 
					get
					{
							return _HolidayCalendar ;
					}

					set
					{
							_HolidayCalendar = value ;
					}
			}

			/// <summary>
			/// Returns the Rollover Calendar for the option series.
			/// </summary>
			[XmlElement (IsNullable = true)]
			[DataMember]
			[GdmElementAttribute (GdmElementFlags.NullReal | GdmElementFlags.NullInt)]
			public String RolloverCalendar
			{ 
					get
					{
							return _RolloverCalendar ;
					}
					set
					{
							_RolloverCalendar = value ;
					}
			}

			/// <summary>
			/// Returns the OnDateRange for Option Series.
			/// </summary>
			[XmlElement ("OndateRange", IsNullable = true)]
			[DataMember (Name = "OndateRange")]
			[GdmElementAttribute (GdmElementFlags.NullReal | GdmElementFlags.NullInt)]
			public String OnDateRange
			{ get
					{
							return _OnDateRange ;
					}
					set
					{
							_OnDateRange = value ;
					}
			}

			/// <summary>
			/// Overridden to return the correct value. 
			/// <para>This property is Read-Only</para>
			/// </summary>
			public override OriginKind Origin
			{ 
					get 
					{
							// This is always OptionSeries, for productions and composites alike,
							// and it has no setter.
							return OriginKind.Option ;
					}
			}
			/// <summary>
			/// Constructor.
			/// </summary>
			public OptionInfo () { }

			/// <summary>
			/// Constructor used primarily to set the name and type of a profile.
			/// </summary>
			public OptionInfo (String name, Int32 typeId) : base (name, typeId) { }

			/// <summary>
			/// Constructor used primarily to set identifying information.
			/// </summary>
			public OptionInfo (String name, Int32 typeId, String currency, String provider) : 
					base (name, typeId, currency, provider) { }

			/// <summary>
			/// Constructor used primarily to set identifying information.
			/// </summary>
			public OptionInfo (String name, Int32 typeId, String currency, String provider,
					String unit) : base (name, typeId, currency, provider, unit) { }

	}
}
