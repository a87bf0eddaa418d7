/*
 * Defines one node in a tree of template properties: a record of scalar settings plus a child
 * collection of further properties. XML and JSON input is first read into a temporary instance and
 * then copied onto this one through CopyFrom, and Clone uses the same copier. Several typed
 * properties read and write the same integer fields: BaseType uses _BaseTypeId, StatusTracking
 * uses _Workflow, VersionType and VersionPurgingType use their Id fields, and the three structure
 * settings share the packed _StructureOptions. Lookup and IsDefined queries return empty or false
 * when there are no children and otherwise delegate to ChildProperties.
 */
namespace ObteTo.Gdm.API
{
	using System;
	using System.Xml;
	using System.Reflection;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

	using ObteTo.DataLibrary;


	#region TemplateProperty Interface

	/// <summary>
	/// COM-visible dual interface that the class exposes as its default. Each property carries a
	/// GdmElement tag: Value for plain settings, NonSerialized for derived or runtime-only members,
	/// and Collection for ChildProperties.
	/// </summary>
	[Guid("3579BE47-414D-4155-814B-45514E1D0C5F")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface _TemplateProperty
	{
		#region Accesors

		/// <summary>
		/// The Xml and Json methods are pairs: FromXml and FromJson load into the existing object,
		/// not into a new one, and Clone returns a separate instance.
		/// </summary>
		string							ToXml();
		void							FromXml(string xml);
		string							ToJson();
		void							FromJson(string json);
		TemplateProperty				Clone();
		void							CopyFrom(TemplateProperty property);
		void							CopyTo(TemplateProperty property);
		StructureDefinition				ToStructureDefinition();

		#endregion

		#region Properties

		[GdmElement(GdmElementFlags.Value)]
		int								Id { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		string							Name { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		int 							DataTypeId { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		int 							BaseTypeId { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		string							Description { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		int								ParentId { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		int								Position { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		int								Size { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		string							TableName { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		bool							DropProperty { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		bool							IncludeInFilter { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		bool							ShowInList { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		int								VersionPurgingTypeId { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		int								VersionPurgingValue { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		int 							VersionTypeId { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		string							VersionName { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		int								Chart { get; set; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		int								Workflow { get; set; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		BaseType 						BaseType { get; set; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		DataStatusTracking				StatusTracking { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		string							DefaultValue { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		int								MaxPartitionSize { get; set; }
		[GdmElement(GdmElementFlags.Value)]
		int								StructureOptions { get; set; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		StructurePartitionType			StructurePartitionType { get; set; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		StructureUpdateStrategy			StructureUpdateStrategy { get; set; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		StructureColumnType				StructureColumnType { get; set; }
		[GdmElement(GdmElementFlags.Collection)]
		TemplateProperties				ChildProperties { get; set; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		bool							EnableVersioning { get; set; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		string							DisplayName { get; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		object							Tag { get; set; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		bool							HasChildren { get; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		VersionType						VersionType { get; set; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		PurgingType						VersionPurgingType { get; set; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		BaseType						EnumType { get; }
		[GdmElement(GdmElementFlags.NonSerialized)]
		CalendarBaseType				EnumCalendarType { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Reset methods zero groups of related fields. EnforceRelations rewrites the ParentId of
		/// every descendant.
		/// </summary>
		StringCollection				GetEnumerationList();
        void							ResetVersionControl();
        void							ResetVersionPurging();
		void							ResetStructureOptions();
		void							EnforceRelations();

		#endregion
	}

	#endregion

	#region TemplateProperty Support

	/// <summary>
	/// Serialized by DataContract and by XmlSerializer under the given XML namespace.
	/// ClassInterfaceType.None means COM clients see only the members of _TemplateProperty.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(Namespace="java:com.lorvidex.gdm.template.core")]
	[Guid("A2DA2775-893E-4715-9C33-191C63B618F4")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_TemplateProperty))]
	public class TemplateProperty : IEntity<TemplateProperty>, IId, _TemplateProperty
	{
		#region Serialization Support

        public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}
		/// <summary>
		/// Deserializes into a temporary TemplateProperty and copies its fields over this one, so
		/// existing references to this object stay valid. _Tag is left untouched because CopyFrom
		/// does not copy it.
		/// </summary>
		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<TemplateProperty>(xml));
		}
		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}
		/// <summary>
		/// Works the same way as FromXml, with BaseGlobals doing the JSON parsing.
		/// </summary>
		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<TemplateProperty>(json));
		}

		#endregion

		#region Copier Support

		/// <summary>
		/// Starts from an empty instance and fills it through CopyTo, which calls
		/// clone.CopyFrom(this). The clone gets every backing field except _Tag.
		/// </summary>
		public TemplateProperty Clone()
		{
			var clone = new TemplateProperty();
			CopyTo(clone);
			return clone;
		}
		/// <summary>
		/// Copies each backing field except _Tag. Typed views such as BaseType, StatusTracking and
		/// the structure settings come along because they read the copied integers. A null argument
		/// throws NullReferenceException on the first read.
		/// </summary>
		public virtual void CopyFrom(TemplateProperty property)
		{
			_Id						= property.Id;
			_Name					= property.Name;
			_Description			= property.Description;
			_DataTypeId				= property.DataTypeId;
			_BaseTypeId				= property.BaseTypeId;
			_Size					= property.Size;
			_ShowInList				= property.ShowInList;
			_IncludeInFilter		= property.IncludeInFilter;
			_Position				= property.Position;
			_ParentId				= property.ParentId;
			_TableName				= property.TableName;
			_DropProperty			= property.DropProperty;
			_Chart					= property.Chart;
			_VersionPurgingValue	= property.VersionPurgingValue;
			_VersionPurgingTypeId	= property.VersionPurgingTypeId;
			_Workflow				= property.Workflow;
			_VersionTypeId			= property.VersionTypeId;
			_VersionName			= property.VersionName;
			_ModifiedReason			= property.ModifiedReason;
			_DefaultValue			= property.DefaultValue;
			_StructureOptions 		= property.StructureOptions;
			_MaxPartitionSize 		= property.MaxPartitionSize;
			// The child collection is replaced by its own Clone, not shared by reference. If the
			// source has a null collection, the target gets a new empty one, so HasChildren on the
			// target reads false instead of failing.
			_ChildProperties		= (property.ChildProperties != null) ? property.ChildProperties.Clone() : new TemplateProperties();
		}
		/// <summary>
		/// Reverses the direction by calling CopyFrom on the target, so an override of CopyFrom on
		/// the target's type decides what is copied.
		/// </summary>
		public virtual void CopyTo(TemplateProperty property)
		{
			property.CopyFrom(this);
		}

		#endregion

		#region Structure Definition Support

		/// <summary>
		/// Builds a column layout from the children of a structure-typed property. Any other base
		/// type yields a new, empty StructureDefinition.
		/// </summary>
		public StructureDefinition ToStructureDefinition()
		{
			var structure = new StructureDefinition();
			if (!BaseType.IsStructure())
				return structure;
			// The work is done on a clone, so the Sort below runs on the clone's collection from
			// TemplateProperties.Clone and not on this instance's ChildProperties.
			var property = Clone();
			// Update strategy and partition type are both unpacked from the same _StructureOptions
			// value.
			structure.UpdateStrategy	= property.StructureUpdateStrategy;
			structure.PartitionType		= property.StructurePartitionType;
			structure.PartitionMaxSize	= property.MaxPartitionSize;
			// Columns are appended in sorted order. Each column's Index is still taken from the
			// child's Position, so Index values need not be 0, 1, 2 in sequence.
			property.ChildProperties.Sort();
			foreach (var _property in property.ChildProperties)
				structure.Columns.Add(new StructureColumnDefinition(_property.Name, _property.BaseType, _property.StructureColumnType) { Description = _property.Description, DefaultValue = _property.DefaultValue, Index = _property.Position });
			return structure;
		}

		#endregion

		#region IReplicable Support

		/// <summary>
		/// Clears this node's Id and ParentId, then asks the child collection to do the same. The
		/// null-conditional call means a null collection is skipped instead of throwing.
		/// </summary>
		public virtual void ResetIds()
		{
			_Id = 0;
			_ParentId = 0;
			_ChildProperties?.ResetIds();
		}

		#endregion

		#region Property Lookup Methods

		/// <summary>
		/// Each lookup overload returns a new empty array when HasChildren is false, whether the
		/// collection is null or empty. Otherwise it hands the query to ChildProperties. Overloads
		/// without includeChildren pass true.
		/// </summary>
		public IEnumerable<TemplateProperty> GetProperties(IEnumerable<int> ids)
		{
			return (!HasChildren) ? new TemplateProperty[0] : ChildProperties.GetProperties(ids);
		}
		public IEnumerable<TemplateProperty> GetProperties(IEnumerable<string> names)
		{
			return (!HasChildren) ? new TemplateProperty[0] : ChildProperties.GetProperties(names);
		}
		public IEnumerable<TemplateProperty> GetProperties(BaseType baseType)
		{
			return GetProperties(baseType, true);
		}
		public IEnumerable<TemplateProperty> GetProperties(BaseType baseType, bool includeChildren)
		{
			return (!HasChildren) ? new TemplateProperty[0] : ChildProperties.GetProperties(baseType, includeChildren);
		}
		public IEnumerable<TemplateProperty> GetProperties(BaseTypeAttribute attributes)
		{
			return GetProperties(attributes, true);
		}
		public IEnumerable<TemplateProperty> GetProperties(BaseTypeAttribute attributes, bool includeChildren)
		{
			return (!HasChildren) ? new TemplateProperty[0] : ChildProperties.GetProperties(attributes, includeChildren);
		}
		public IEnumerable<TemplateProperty> GetProperties(bool includeChildren)
		{
			return (!HasChildren) ? new TemplateProperty[0] : ChildProperties.GetProperties(includeChildren);
		}
		/// <summary>
		/// The dropped, browsable, filterable, static and versioning queries follow the same
		/// pattern: the short form passes includeChildren as true, and the long form guards on
		/// HasChildren before delegating.
		/// </summary>
		public IEnumerable<TemplateProperty> GetDroppedProperties()
		{
			return GetDroppedProperties(true);
		}
		public IEnumerable<TemplateProperty> GetDroppedProperties(bool includeChildren)
		{
			return (!HasChildren) ? new TemplateProperty[0] : ChildProperties.GetDroppedProperties(includeChildren);
		}
		public IEnumerable<TemplateProperty> GetBrowsableProperties()
		{
			return GetBrowsableProperties(true);
		}
		public IEnumerable<TemplateProperty> GetBrowsableProperties(bool includeChildren)
		{
			return (!HasChildren) ? new TemplateProperty[0] : ChildProperties.GetBrowsableProperties(includeChildren);
		}
		public IEnumerable<TemplateProperty> GetFilterableProperties()
		{
			return GetFilterableProperties(true);
		}
		public IEnumerable<TemplateProperty> GetFilterableProperties(bool includeChildren)
		{
			return (!HasChildren) ? new TemplateProperty[0] : ChildProperties.GetFilterableProperties(includeChildren);
		}
		public IEnumerable<TemplateProperty> GetStaticProperties()
		{
			return GetStaticProperties(true);
		}
		public IEnumerable<TemplateProperty> GetStaticProperties(bool includeChildren)
		{
			return (!HasChildren) ? new TemplateProperty[0] : ChildProperties.GetStaticProperties(includeChildren);
		}
		public IEnumerable<TemplateProperty> GetVersioningProperties()
		{
			return GetVersioningProperties(true);
		}
		public IEnumerable<TemplateProperty> GetVersioningProperties(bool includeChildren)
		{
			return (!HasChildren) ? new TemplateProperty[0] : ChildProperties.GetVersioningProperties(includeChildren);
		}
	
		/// <summary>
		/// Every IsDefined overload is false when there are no children. The &amp;&amp;
		/// short-circuits, so ChildProperties is never touched while it is null.
		/// </summary>
		public bool IsDefined(string name)
		{
			return IsDefined(name, true);
		}
		public bool IsDefined(string name, bool includeChildren)
		{
			return HasChildren && ChildProperties.IsDefined(name, includeChildren);
		}
		public bool IsDefined(string name, int dataTypeId)
		{
			return IsDefined(name, dataTypeId, true);
		}
		public bool IsDefined(string name, int dataTypeId, bool includeChildren)
		{
			return HasChildren && ChildProperties.IsDefined(name, dataTypeId, includeChildren);
		}
		public bool IsDefined(string name, BaseType baseType)
		{
			return IsDefined(name, baseType, true);
		}
		public bool IsDefined(string name, BaseType baseType, bool includeChildren)
		{
			return HasChildren && ChildProperties.IsDefined(name, baseType, includeChildren);
		}
		public bool IsDefined(string name, BaseTypeAttribute attributes)
		{
			return IsDefined(name, attributes, true);
		}
		public bool IsDefined(string name, BaseTypeAttribute attributes, bool includeChildren)
		{
			return HasChildren && ChildProperties.IsDefined(name, attributes, includeChildren);
		}

		#endregion

		#region Data Members

		/// <summary>
		/// Backing fields are read and written directly by CopyFrom, the resets and the typed
		/// views, which bypasses the public setters.
		/// </summary>
		private int					_Id;
		private string				_Name;
		private string				_Description;
		private int					_DataTypeId;
		private int					_BaseTypeId;
		private int					_Size;
		private bool				_ShowInList;
		private bool				_IncludeInFilter;
		private int					_Position;
		private int					_ParentId;
		private string				_TableName;
		private bool				_DropProperty;
		private int					_Chart;
		private int					_VersionTypeId;
		private string				_VersionName;
		private int					_VersionPurgingValue;
		private int					_VersionPurgingTypeId;
		private int					_Workflow;
		private string				_ModifiedReason;
		private int					_StructureOptions;
		private int					_MaxPartitionSize;
		private string				_DefaultValue;
		private object				_Tag;
		/// <summary>
		/// Starts as an empty collection, so a new instance reads HasChildren false. The
		/// ChildProperties setter can later put null here, and every method in this class guards
		/// against that.
		/// </summary>
		private TemplateProperties	_ChildProperties = new TemplateProperties();

		#endregion

		#region Constructor

		public TemplateProperty() {}
		/// <summary>
		/// Sets only the name and data type id. BaseTypeId stays 0 until it is set separately.
		/// </summary>
		public TemplateProperty(string name, int dataTypeId) : this()
		{
			_Name = name;
			_DataTypeId = dataTypeId;
		}
		/// <summary>
		/// Chains through the two-argument constructor, then adds the size.
		/// </summary>
		public TemplateProperty(string name, int dataTypeId, int size) : this(name, dataTypeId)
		{
			_Size = size;
		}

		#endregion

		#region Properties

		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		public int							    Id
										        { get { return _Id; } set { _Id = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		[XmlElement(IsNullable=true)]
		public string						    Name
										        { get { return _Name; } set { _Name = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		public int 							    DataTypeId
										        { get { return _DataTypeId; } set { _DataTypeId = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		public int 							    BaseTypeId
										        { get { return _BaseTypeId; } set { _BaseTypeId = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		[XmlElement(IsNullable=true)]
		public string						    Description
										        { get { return _Description; } set { _Description = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		public int							    ParentId
										        { get { return _ParentId; } set { _ParentId = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		public int							    Position
										        { get { return _Position; } set { _Position = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		public int							    Size
										        { get { return _Size; } set { _Size = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		[XmlElement(IsNullable=true)]
		public string						    TableName
										        { get { return _TableName; } set { _TableName = value; } }
		/// <summary>
		/// ModifiedReason appears only on the class, not on _TemplateProperty, so COM clients
		/// cannot reach it. It is still copied by CopyFrom.
		/// </summary>
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		[XmlElement(IsNullable=true)]
		public string						    ModifiedReason
										        { get { return _ModifiedReason; } set { _ModifiedReason = value; } }
		[DataMember]
		public bool							    DropProperty
										        { get { return _DropProperty; } set { _DropProperty = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		public bool							    IncludeInFilter
										        { get { return _IncludeInFilter; } set { _IncludeInFilter = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		public bool						  	    ShowInList
										        { get { return _ShowInList; } set { _ShowInList = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		public int							    VersionPurgingTypeId
										        { get { return _VersionPurgingTypeId; } set { _VersionPurgingTypeId = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		public int							    VersionPurgingValue
										        { get { return _VersionPurgingValue; } set { _VersionPurgingValue = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		public int							    VersionTypeId
										        { get { return _VersionTypeId; } set { _VersionTypeId = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		[XmlElement(IsNullable=true)]
		public string						    VersionName
										        { get { return _VersionName; } set { _VersionName = value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		public int							    Chart
										        { get { return _Chart; } set { _Chart = value; } }
        /// <summary>
        /// Workflow is excluded from XML and has no DataMember. Its value therefore travels only
        /// through JSON if the JSON converter picks up public properties.
        /// </summary>
        [XmlIgnore]
		[GdmElement(GdmElementFlags.Value)]
		public int							    Workflow
										        { get { return _Workflow; } set { _Workflow = value; } }
        /// <summary>
        /// A cast view of _BaseTypeId. Only BaseTypeId is written to XML, and setting either
        /// property changes both.
        /// </summary>
        [XmlIgnore]
		[GdmElement(GdmElementFlags.Value)]
		public BaseType						    BaseType
										        { get { return (BaseType)_BaseTypeId;} set { _BaseTypeId = (int)value; } }
        /// <summary>
        /// Shares _Workflow with Workflow, so assigning StatusTracking also changes the Workflow
        /// number, and the reverse.
        /// </summary>
        [XmlIgnore]
		[GdmElement(GdmElementFlags.Value)]
		public DataStatusTracking               StatusTracking
										        { get { return (DataStatusTracking)_Workflow; } set { _Workflow = (int)value; } }
		[DataMember]
        [GdmElement(GdmElementFlags.Value)]
		[XmlElement(IsNullable=true)]
		public string						    DefaultValue
										        { get { return _DefaultValue; } set { _DefaultValue = value; } }
		/// <summary>
		/// Copied into StructureDefinition.PartitionMaxSize by ToStructureDefinition. It is
		/// cleared, together with StructureOptions, by ResetStructureOptions.
		/// </summary>
		[DataMember]
		[GdmElement(GdmElementFlags.Value)]
		public int 						        MaxPartitionSize
										        { get { return _MaxPartitionSize;} set { _MaxPartitionSize = value; } }
		/// <summary>
		/// The packed integer behind StructurePartitionType, StructureUpdateStrategy and
		/// StructureColumnType. It is the only form of those three settings that is serialized.
		/// </summary>
		[DataMember]
		[GdmElement(GdmElementFlags.Value)]
		public int 						        StructureOptions
										        { get { return _StructureOptions;} set { _StructureOptions = value; } }
		/// <summary>
		/// Each structure setter hands the current _StructureOptions to a Set helper and stores the
		/// integer that comes back. Partition and update go through StructureOption, while
		/// StructureColumnType reads the same integer through StructureColumnOption.
		/// </summary>
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Value)]
		public StructurePartitionType           StructurePartitionType
                                                { get { return ((StructureOption)_StructureOptions).GetPartitionType(); } set { _StructureOptions = (int)((StructureOption)_StructureOptions).SetPartitionType(value); } }
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Value)]
		public StructureUpdateStrategy          StructureUpdateStrategy
                                                { get { return ((StructureOption)_StructureOptions).GetUpdateStrategy(); } set { _StructureOptions = (int)((StructureOption)_StructureOptions).SetUpdateStrategy(value); } }
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Value)]
		public StructureColumnType              StructureColumnType
                                                { get { return ((StructureColumnOption)_StructureOptions).GetColumnType(); } set { _StructureOptions = (int)((StructureColumnOption)_StructureOptions).SetColumnType(value); } }
		[DataMember]
		[GdmElement(GdmElementFlags.Collection)]
		[XmlElement(IsNullable=true)]
		public TemplateProperties               ChildProperties
                                                { get { return _ChildProperties; } set { _ChildProperties = value; } }
		/// <summary>
		/// True only when VersionType is PropertyVersioning. Assigning false writes None, and
		/// assigning true writes PropertyVersioning; either assignment replaces whatever
		/// VersionType was set before.
		/// </summary>
		[XmlIgnore]
        [GdmElement(GdmElementFlags.Value)]
		public bool				                EnableVersioning
										        { get { return (VersionType == API.VersionType.PropertyVersioning); } set { VersionType = (value) ? API.VersionType.PropertyVersioning : API.VersionType.None; } }
		/// <summary>
		/// Falls back to _Name when _Description is null or empty. The result can be null if both
		/// are unset.
		/// </summary>
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Value)]
		public string 							DisplayName
												{
													get
													{
														if (!string.IsNullOrEmpty(_Description))
															return _Description;
														return _Name;
													}
												}
		[XmlIgnore]
		public object 						    Tag
										        { get { return _Tag; } set { _Tag = value; } }
		/// <summary>
		/// False for both a null collection and an empty one. Every lookup, IsDefined and
		/// EnforceRelations checks this before it touches ChildProperties.
		/// </summary>
		[XmlIgnore]
		public bool							    HasChildren
								                { get { return (_ChildProperties != null) && (_ChildProperties.Count > 0); } }
		/// <summary>
		/// A cast over _VersionTypeId. Any integer is accepted, including values with no named
		/// member.
		/// </summary>
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Value)]
		public VersionType                      VersionType
										        { get { return (VersionType)_VersionTypeId; } set { _VersionTypeId = (int)value; } }
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Value)]
		public PurgingType                      VersionPurgingType
										        { get { return (PurgingType)_VersionPurgingTypeId; } set { _VersionPurgingTypeId = (int)value; } }
		/// <summary>
		/// Derived from _DefaultValue by Globals.GetAutoListEnumType, so the same string also
		/// serves as input here. EnumCalendarType below reads it the same way.
		/// </summary>
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Value)]
		public BaseType	                        EnumType
						                        { get { return Globals.GetAutoListEnumType(_DefaultValue); } }
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Value)]
		public CalendarBaseType	                EnumCalendarType
						                        { get { return Globals.GetAutoListEnumCalendarType(_DefaultValue); } }

        /// <summary>
        /// Builds a StringCollection from _DefaultValue using the middle-dot character as the
        /// separator and SplitOptions.None.
        /// </summary>
        public StringCollection GetEnumerationList() { return new StringCollection(_DefaultValue, "·", SplitOptions.None); }
        /// <summary>
        /// Clears the version type id and name, then calls ResetVersionPurging, so one call clears
        /// all versioning settings.
        /// </summary>
        public void ResetVersionControl() 
        {
            _VersionTypeId = 0;
            _VersionName = null;
            ResetVersionPurging();
         }
        /// <summary>
        /// Zeros both the purging type id and the purging value. The version type and name are left
        /// as they are.
        /// </summary>
        public void ResetVersionPurging() 
        {
            _VersionPurgingTypeId = 0;
            _VersionPurgingValue = 0;
         }
		/// <summary>
		/// Zeroing _StructureOptions resets the partition type, update strategy and column type at
		/// once, because all three read that integer.
		/// </summary>
		public void ResetStructureOptions()
		{
			_StructureOptions = 0;
			_MaxPartitionSize = 0;
		}

		/// <summary>
		/// Walks the tree depth-first and sets each child's ParentId to its parent's current Id.
		/// For example, parent Id 7 with child Id 12 gives the child ParentId 7 and the grandchild
		/// ParentId 12. If it runs while ids are still 0, for instance after ResetIds, every child
		/// gets ParentId 0.
		/// </summary>
		public void EnforceRelations()
		{
			if (!HasChildren)
				return;
			foreach (var _property in ChildProperties)
			{
				_property.ParentId = Id;
				_property.EnforceRelations();
			}
		}

        #endregion
    }

	#endregion
}
