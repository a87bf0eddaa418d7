/*
 * Represents one row of property values tied to a model URI, with an error text and flags for
 * dropping and change tracking. The row converts to a DataTable or DataSet, to XML and to JSON.
 * Reading from XML or JSON copies a parsed instance into this object. Both IUri and IReadOnlyUri
 * map Uri onto ModelUri, so setting Uri changes ModelUri.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
	[Guid("A3127D92-3000-4FD3-ACE8-B8133EE3536F")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_PropertyRow))]
	[XmlType(Namespace = "java:com.lorvidex.types.type")]
	[DataContract(Name = "PropertyRow")]
	[Serializable]
	public class PropertyRow : IEntity<PropertyRow>, IUri, IId, _PropertyRow
	{
		#region Internal Fields 

		private int _Id;
		private string _ModelUri;
		private string _Error;
		private bool _DropRow;
		private bool _Changed;
		private object _Tag;
		private PropertyItems _Values = new PropertyItems();
		
		#endregion
		#region Public Fields 

		[DataMember]
		[GdmElement(GdmElementFlags.Descriptor)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		[DataMember, XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Descriptor)]
		public string ModelUri
		{
			get { return _ModelUri; }
			set { _ModelUri = value; }
		}

		[DataMember, XmlElement(IsNullable = true)]
		public PropertyItems Values
		{
			get { return _Values; }
			set { _Values = value; }
		}
		
		/// <summary>
		/// Indexes straight into Values and fails if Values is null or the index is out of range.
		/// </summary>
		[XmlIgnore]
		public PropertyItem this[int index]
		{
			get { return _Values[index]; }
			set { _Values[index] = value; }
		}
		
		public IEnumerator GetEnumerator()
		{
			return _Values.GetEnumerator();
		}

		[DataMember, XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Descriptor)]
		public string Error
		{
			get { return _Error; }
			set { _Error = value; }
		}

		[XmlIgnore]
		public bool DropRow
		{
			get { return _DropRow; }
			set { _DropRow = value; }
		}

		[XmlIgnore]
		public bool Changed
		{
			get { return _Changed; }
			set { _Changed = value; }
		}

		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}
		
		#endregion
		#region Public Properties

		[XmlIgnore]
		public bool HasValues => Values != null && Values.Count > 0;

		[XmlIgnore]
		public int ValueCount => Values?.Count ?? 0;

		#endregion
		#region IReadOnlyUri

		string IReadOnlyUri.Uri => ModelUri;

		#endregion
		#region IUri

		string IUri.Uri
		{
			get => ModelUri;
			set => ModelUri = value;
		}

		#endregion
		#region Public Methods

		public DataTable ToDataTable()
		{
			// Produces a table of the row's items with Name and Value columns.
			return BaseGlobals.ConvertToTable(Values, new []{ "Name", "Value" });
		}

		public DataSet ToDataSet()
		{
			return ToDataTable().AsDataSet();
		}

		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<PropertyRow>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<PropertyRow>(json));
		}

		public PropertyRow Clone()
		{
			PropertyRow row = new PropertyRow();
			CopyTo(row);
			return row;
		}

		/// <summary>
		/// Changed and Tag are not copied, so a clone starts unchanged with no tag. Values is taken
		/// from Values.Clone(), or becomes a new empty PropertyItems when the source has none.
		/// </summary>
		public virtual void CopyFrom(PropertyRow row)
		{
			_Id = row.Id;
			_ModelUri = row.ModelUri;
			_Error = row.Error;
			_DropRow = row.DropRow;
			_Values = row.Values != null ? row.Values.Clone() : new PropertyItems();
		}

		public virtual void CopyTo(PropertyRow row)
		{
			row.CopyFrom(this);
		}

		public virtual void ResetIds()
		{
			_Id = 0;
			_Values?.ResetIds();
		}

		#endregion
		#region Constructors

		public PropertyRow() : base() {}

		/// <summary>
		/// Stores the given collection itself, not a copy, so later changes to it show in this row.
		/// </summary>
		public PropertyRow(PropertyItems values) : this()
		{
			_Values = values;
		}

		#endregion
	}
}
