/*
 * Models an option as its inherited info data plus four child collections: option dates, tenors,
 * identities and events. Serialization and cloning both go through CopyFrom. CopyFrom copies the
 * inherited data, then either clones the source's collections or keeps this option's own, creating
 * empty ones where a collection is null. After a copy with children, EnforceRelations stamps the
 * option's Id and Uri onto every date and tenor, and each tenor then stamps its own onto its
 * versions. The Find methods delegate to the child collections and return null when a collection
 * is missing.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Serializable]
	[DataContractAttribute]
	[GuidAttribute("C20CA34E-AAAB-43AB-B604-D6D51EDB1938")]
	[ComDefaultInterfaceAttribute(typeof(_Option))]
	[ClassInterface(ClassInterfaceType.None)]
	[XmlType(Namespace = "java:com.lorvidex.gdm.model")]
	public class Option : OptionInfo, IEntity<Option>, IReadOnlyEntity<Option>, ICloneable<Option>, ICopyable<Option>, IReplicable, IIdentities, IEvents, _Option
	{
		// xml
		public override string ToXml() => ObteTo.Gdm.Base.BaseGlobals.ConvertToXml(this);
		/// <summary>
		/// FromXml and FromJson go through CopyFrom with children, so the child collections in the
		/// text replace this option's current ones.
		/// </summary>
		public override void FromXml(string xml) => CopyFrom(ObteTo.Gdm.Base.BaseGlobals.ConvertFromXml<Option>(xml), true);
		public override string ToJson() => ObteTo.Gdm.Base.BaseGlobals.ConvertToJson(this);
		public override void FromJson(string json) => CopyFrom(ObteTo.Gdm.Base.BaseGlobals.ConvertFromJson<Option>(json), true);
		// copy
		public Option Clone() => Clone(false);
		/// <summary>
		/// The new option starts with empty collections from the field initializers, and with
		/// children false they are kept. So Clone() yields the inherited data with no dates,
		/// tenors, identities or events.
		/// </summary>
		public Option Clone(bool children)
		{
			var option = new Option();
			CopyTo(option, children);
			return option;
		}
		public virtual void CopyFrom(Option option)
		{
			CopyFrom(option, false);
		}
		/// <summary>
		/// When children is false, or the source collection is null, this option keeps its current
		/// collection instead of taking the source's, and only a null collection is swapped for a
		/// fresh empty one. Relations are enforced only when children are requested, so the cloned
		/// dates and tenors end up carrying this option's Id and Uri.
		/// </summary>
		public virtual void CopyFrom(Option option, bool children)
		{
			base.CopyFrom(option);
			if (children && option.OptionDates != null) 
			{
				_OptionDates = option.OptionDates.Clone();
			} 
			else if (_OptionDates == null) 
			{
				_OptionDates = new OptionDates();
			}
			if (children && option.Tenors != null) 
			{
				_Tenors = option.Tenors.Clone();
			} 
			else if (_Tenors == null)
			{
				_Tenors = new OptionTenors();
			}
			if (children && option.Identities != null) 
			{
				_Identities = option.Identities.Clone();
			} 
			else if (_Identities == null)
			{
				_Identities = new Identities();
			}
			if (children && option.Events != null) 
			{
				_Events = option.Events.Clone();
			} 
			else if (_Events == null)
			{
				_Events = new Events();
			}
			// enforce relations
			if (children)
			{
				EnforceRelations();
			}
		}
		public virtual void CopyTo(Option option)
		{
			CopyTo(option, false);
		}
		/// <summary>
		/// The target pulls from this option, so copying in either direction runs through the one
		/// CopyFrom path.
		/// </summary>
		public virtual void CopyTo(Option option, bool children)
		{
			option.CopyFrom(this, children);
		}
		// object ids
		public override void ResetIds()
		{
			// Each child collection is reset after the inherited ids, and the null checks matter
			// because the public setters accept null.
			base.ResetIds();
			_OptionDates?.ResetIds();
			_Tenors?.ResetIds();
			_Identities?.ResetIds();
			_Events?.ResetIds();
		}
		// option dates
		public OptionDate FindOptionDate(int id) => FindOptionDate(id, FindByMethod.Id);
		/// <summary>
		/// The date is passed with FindByMethod.Name, leaving it to the dates collection to decide
		/// how a date is matched.
		/// </summary>
		public OptionDate FindOptionDate(DateTime onDate) => FindOptionDate(onDate, FindByMethod.Name);
		public OptionDate FindOptionDate(ModelUri uri) => FindOptionDate(uri.GetUri(), FindByMethod.Uri);
		/// <summary>
		/// Returns null when the dates collection is null, and excludeId and ignoreCase are passed
		/// to the collection's Find unchanged.
		/// </summary>
		public OptionDate FindOptionDate(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) => _OptionDates?.Find(expression, findBy, excludeId, ignoreCase);
		// tenor
		public OptionTenor FindTenor(int id) => FindTenor(id, FindByMethod.Id);
		public OptionTenor FindTenor(string name) => FindTenor(name, FindByMethod.Name);
		public OptionTenor FindTenor(ModelUri uri) => FindTenor(uri.GetUri(), FindByMethod.Uri);
		public OptionTenor FindTenor(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) => _Tenors?.Find(expression, findBy, excludeId, ignoreCase);
		// option version
		public OptionVersion FindOptionVersion(int id) => FindOptionVersion(id, FindByMethod.Id);
		public OptionVersion FindOptionVersion(string name) => FindOptionVersion(name, FindByMethod.Name);
		public OptionVersion FindOptionVersion(ModelUri uri) => FindOptionVersion(uri.GetUri(), FindByMethod.Uri);
		/// <summary>
		/// Version lookups go through the dates collection's FindVersion, not a separate list, and
		/// return null when that collection is null.
		/// </summary>
		public OptionVersion FindOptionVersion(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) => _OptionDates?.FindVersion(expression, findBy, excludeId, ignoreCase);
		// tenor version
		public OptionTenorVersion FindTenorVersion(int id) => FindTenorVersion(id, FindByMethod.Id);
		public OptionTenorVersion FindTenorVersion(string name) => FindTenorVersion(name, FindByMethod.Name);
		public OptionTenorVersion FindTenorVersion(ModelUri uri) => FindTenorVersion(uri.GetUri(), FindByMethod.Uri);
		public OptionTenorVersion FindTenorVersion(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) => _Tenors?.FindVersion(expression, findBy, excludeId, ignoreCase);
		// has versions
		public bool HasOptionVersions()
		{
			// Returns false when there are no dates, and otherwise true as soon as one date
			// reports HasVersions.
			if (HasOptionDates)
			{
				return OptionDates.Contains(p => p.HasVersions);
			}
			return false;
		}
		public bool HasOptionTenorVersions()
		{
			if (HasTenors)
			{
				return Tenors.Contains(p => p.HasVersions);
			}
			return false;
		}

		// properties
		[DataMember]
		[GdmElement(GdmElementFlags.ReadOnly)]
		[XmlElement(IsNullable = true)]
		public OptionDates OptionDates
		{
			// The setter stores the given instance as it is, null included, which is why the Has
			// properties and Find methods test for null.
			get { return _OptionDates; }
			set { _OptionDates = value; }
		}
		[DataMember]
		[GdmElement(GdmElementFlags.ReadOnly)]
		[XmlElement(IsNullable = true)]
		public OptionTenors Tenors
		{
			get { return _Tenors; }
			set { _Tenors = value; }
		}
		// identities
		[DataMember]
		[GdmElement(GdmElementFlags.ReadOnly)]
		[XmlElement(IsNullable = true)]
		public Identities Identities
		{
			get { return _Identities; }
			set { _Identities = value; }
		}
		// events
		[DataMember]
		[GdmElement(GdmElementFlags.ReadOnly)]
		[XmlElement(IsNullable = true)]
		public Events Events
		{
			get { return _Events; }
			set { _Events = value; }
		}
		/// <summary>
		/// Each Has property is false for both a null and an empty collection and is left out of
		/// XML.
		/// </summary>
		[XmlIgnore]
		public bool HasOptionDates => _OptionDates != null && _OptionDates.Count > 0;
		[XmlIgnore]
		public bool HasTenors => _Tenors != null && _Tenors.Count > 0;
		[XmlIgnore]
		public bool HasEvents => _Events != null && _Events.Count > 0;
		[XmlIgnore]
		public bool HasIdentities => _Identities != null && _Identities.Count > 0;
		// enforce relations
		public void EnforceRelations() => EnforceRelations(Id, Uri);
		/// <summary>
		/// Each date and tenor gets optionId as its OptionId and modelUri as its Uri, then runs its
		/// own EnforceRelations. For a tenor, that pushes the tenor's Id and its newly assigned Uri
		/// down to its versions. Identities and events are left untouched.
		/// </summary>
		public void EnforceRelations(int optionId, string modelUri)
		{
			if (_OptionDates != null) 
			{
				foreach (OptionDate item in _OptionDates)
				{
					item.OptionId = optionId;
					item.Uri = modelUri;
					item.EnforceRelations();
				}
			}
			if (_Tenors != null) 
			{
				foreach (OptionTenor item in _Tenors)
				{
					item.OptionId = optionId;
					item.Uri = modelUri;
					item.EnforceRelations();
				}
			}
		}

		// fields
		OptionDates _OptionDates = new OptionDates();
		/// <summary>
		/// All four collections start empty, so a newly built option can be searched and iterated
		/// before any copy.
		/// </summary>
		OptionTenors _Tenors = new OptionTenors();
		Events _Events = new Events();
		Identities _Identities = new Identities();

		// constructors
		public Option()
		{
		}
		public Option(OptionInfo option)
		{
			// Only the inherited info data is copied, and the child collections stay the empty
			// ones from the field initializers.
			base.CopyFrom(option);
		}
		public Option(string name, int typeId) : base(name, typeId)
		{
		}
		public Option(string name, int typeId, string currency, string provider) : base(name, typeId, currency, provider)
		{
		}
		public Option(string name, int typeId, string currency, string provider, string unit) : base(name, typeId, currency, provider, unit)
		{
		}
	}
}
