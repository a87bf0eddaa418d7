using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Web.Services.Protocols;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
namespace ObteTo.Gdm.API
{
	/// <summary>
	/// A quality check: a DataQualityInfo plus the tested property, rules, status settings and
	/// extra properties. XmlType fixes the XML namespace, so changing it stops existing XML from
	/// reading back.
	/// </summary>
	[Serializable]
	[DataContract]
	[Guid("CA64976A-15DB-42F3-B2B1-A6FF5AFE57AB")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_DataQuality))]
	[XmlType(Namespace = "java:com.lorvidex.dataquality")]
	public class DataQuality : DataQualityInfo , IEntity<DataQuality> , _DataQuality
	{
		#region member variables
		private string _Property;
		private Int32 _FailedType;
		private Int32 _TransitionStatus;
		private Boolean _IsStringStatusEnabled;
		private StringCollection _Rules;
		private PropertyItems _Properties;
		#endregion
		
		#region public method(s)
		
		
		/// <summary>
		/// Converts the DataQuality to XML
		/// </summary>
		/// <returns>An XML string</returns>
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}
		
		/// <summary>
		/// Populates the DataQuality with information that contained in the supplied XML
		/// </summary>
		/// <param name="xml">The XML string to read the DataQuality information from</param>
		public override void FromXml(string xml)
		{
			// Deserializes into a temporary instance and copies it in, so this object keeps its
			// identity. Permission is not in the xml, so it is kept.
			var permission = Permission;
			CopyFrom(BaseGlobals.ConvertFromXml<DataQuality>(xml));
			Permission = permission;
		}
		
		/// <summary>
		/// Converts the DataQuality to Json
		/// </summary>
		/// <returns>An Json string</returns>
		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}
		
		/// <summary>
		/// Populates the DataQuality with information that contained in the supplied Json
		/// </summary>
		/// <param name="json">The Json string to read the DataQuality information from</param>
		public override void FromJson(string json)
		{
			var permission = Permission;
			CopyFrom(BaseGlobals.ConvertFromJson<DataQuality>(json));
			Permission = permission;
		}
		
		/// <summary>
		/// Returns a copy of the DataQuality
		/// </summary>
		/// <returns>A DataQuality</returns>
		public new DataQuality Clone()
		{
			// CopyTo runs CopyFrom on the new object, so the clone gets its own copies of Rules
			// and Properties.
			DataQuality dataQuality = new DataQuality();
			CopyTo(dataQuality);
			return dataQuality;
		}
		
		/// <summary>
		/// Copies the DataQuality from another DataQuality
		/// </summary>
		/// <param name="dataQuality">The DataQuality to copy from</param>
		public virtual void CopyFrom(DataQuality dataQuality)
		{
			// Base fields are copied first, then the fields added by this class.
			base.CopyFrom(dataQuality);
			this._Property = dataQuality.Property;
			this._TransitionStatus = dataQuality.TransitionStatus;
			this._FailedType = dataQuality.FailedType;
			this._IsStringStatusEnabled = dataQuality.IsStringStatusEnabled;
			// Non-empty collections are cloned so the two objects never share a list. A null or
			// empty source gives a fresh empty collection, so after a copy neither field is null.
			this._Rules = dataQuality.HasRules ? dataQuality.Rules.Clone() : new StringCollection();
			this._Properties = dataQuality.HasProperties ? dataQuality.Properties.Clone() : new PropertyItems();
		}
		
		/// <summary>
		/// Copies the DataQuality to another DataQuality
		/// </summary>
		/// <param name="dataQuality">The DataQuality to copy to</param>
		public virtual void CopyTo(DataQuality dataQuality)
		{
			dataQuality.CopyFrom(this);
		}
		#endregion
		
		#region public read/write property(s)
		
		/// <summary>
		/// Gets or sets the property for the Quality Check
		/// </summary>
		[XmlElement(IsNullable=true)] 
		[GdmElement(GdmElementFlags.CreateUpdate)]
		[DataMember] 
		public string Property
		{
			get 
			{
				return _Property;
			}
			set	
			{
				_Property = value;
			} 
		}
		
		/// <summary>
		/// Gets or sets whether or not String Status is enabled.
		/// </summary>
		[GdmElement(GdmElementFlags.CreateUpdate)]
		[DataMember] 
		public bool IsStringStatusEnabled
		{
			get 
			{
				return _IsStringStatusEnabled;
			}
			set	
			{
				_IsStringStatusEnabled = value;
			} 
		}
		
		/// <summary>
		/// Gets or sets the TransitionStatus
		/// </summary>
		[GdmElement(GdmElementFlags.CreateUpdate)]
		[DataMember] 
		public int TransitionStatus
		{
			get 
			{
				return _TransitionStatus;
			}
			set	
			{
				_TransitionStatus = value;
			} 
		}
		
		/// <summary>
		/// Gets or sets the FailedType
		/// </summary>
		[GdmElement(GdmElementFlags.CreateUpdate)]
		[DataMember] 
		public int FailedType
		{
			get 
			{
				return _FailedType;
			}
			set	
			{
				_FailedType = value;
			} 
		}
		
		/// <summary>
		/// Gets or sets the test name(s) for the Quality Check
		/// </summary>
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.CreateUpdate)]
		[DataMember] 
		public string TestNames
		{
			// only used for serialization
			get	
			{
				// Rules travel as comma-joined text, e.g. "A","B" becomes "A,B". No rules gives
				// null, which is written as a nil element.
				if (_Rules == null || _Rules.Count <= 0)
					return null;
				
				return _Rules.ToText(",");
			}
			set	
			{
				// Null or empty text leaves an empty collection, not null. A rule name that
				// contains a comma would come back split in two.
				_Rules = !String.IsNullOrEmpty(value) ? new StringCollection(value, ",", SplitOptions.RemoveEmptyEntries) : new StringCollection();
			} 
		}

		/// <summary>
		/// Rules has no serialization attribute of its own; it round-trips only through TestNames.
		/// </summary>
		[XmlIgnore]
		public StringCollection Rules
		{
			get 
			{
				// The getter never returns null. A null set here is replaced with an empty
				// collection on the next read.
				return _Rules ?? (_Rules = new StringCollection());
			}
			set	
			{
				_Rules = value;
			} 
		}
		
		/// <summary>
		/// Gets or sets the properties for extensible functionality
		/// </summary>
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.KeyValuePair)]
		[DataMember] 
		public PropertyItems Properties
		{
			get 
			{
				return _Properties ?? (_Properties = new PropertyItems());
			}
			set	
			{
				_Properties = value;
			} 
		}
		#endregion
		
		#region public read-only property(s)
		
		/// <summary>
		/// Gets a value indicating whether or not Rules are available.
		/// </summary>
		[XmlIgnore]
		public bool HasRules
		{
			get	
			{
				// Reads the field directly, so checking does not create an empty collection.
				return (_Rules != null && _Rules.Count > 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether or not Properties are available.
		/// </summary>
		[XmlIgnore]
		public bool HasProperties
		{
			get	
			{
				return (_Properties != null && _Properties.Count > 0);
			}
		}
		#endregion
		
		#region constructors
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor.
		/// </summary>
		public DataQuality()
		{}
		
		public DataQuality(QualityCheckType type) : base(type)
		{}

		/// <summary>
		/// Copies only DataQualityInfo fields. Property stays null, the ints 0, the flag false, and
		/// Rules and Properties empty until set.
		/// </summary>
		public DataQuality(DataQualityInfo dataQuality)
		{
			base.CopyFrom(dataQuality);
		}

		public DataQuality(string name, string description) : base(name, description)
		{}

		public DataQuality(string name, QualityCheckType type) : base(name, type)
		{}

		public DataQuality(string name, QualityCheckType type, string description) : base(name, type, description)
		{}

		#endregion
	}
}
