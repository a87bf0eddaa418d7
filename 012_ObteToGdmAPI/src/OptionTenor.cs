/*
 * Models a tenor as its inherited info data plus one collection of versions. FromXml, FromJson and
 * Clone all go through CopyFrom. CopyFrom copies the info data, then either clones the source's
 * versions when children is true or keeps this tenor's own, creating an empty collection if none
 * exists. EnforceRelations then writes the tenor's Id and Uri onto each version.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.API
{
	#region OptionTenor
	
#pragma warning disable CS1591
	[Serializable, DataContract]
	[Guid("4D556515-BFEB-4F02-8966-0B6C38F99E6C")]
	[ComDefaultInterface(typeof(_OptionTenor))]
	[ClassInterface(ClassInterfaceType.None)]
	#region XmlSchemaAttribute
	[XmlType(Namespace = "java:com.lorvidex.gdm.model")]
	#endregion
	public class OptionTenor : OptionTenorInfo,
			IEntity<OptionTenor>, IReadOnlyEntity<OptionTenor>, ICloneable<OptionTenor>, ICopyable<OptionTenor>, IReplicable, _OptionTenor
	{
		/// <summary>
		/// Starts as null because no constructor creates it, so it exists only after a CopyFrom or
		/// a setter call.
		/// </summary>
		private OptionTenorVersions _Versions;

		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml<OptionTenor>(this);
		}

		/// <summary>
		/// Copies with children, so versions in the text replace the existing ones.
		/// </summary>
		public override void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<OptionTenor>(xml), true);
		}

		#region IJsonSerializer
		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson<OptionTenor>(this);
		}

		public override void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<OptionTenor>(json), true);
		}
		#endregion

		#region ICloneable<OptionTenor>
		public OptionTenor Clone()
		{
			return Clone(false);
		}

		public OptionTenor Clone(bool children)
		{
			// The fresh tenor has no versions collection yet, so even Clone(false) leaves the copy
			// with the empty one CopyFrom creates.
			var c = new OptionTenor();
			CopyTo(c, children);
			return c;
		}

		public virtual void CopyFrom(OptionTenor tenor)
		{
			CopyFrom(tenor, false);
		}

		/// <summary>
		/// With children false, or a source without versions, this tenor keeps its own versions.
		/// Copying with children then sets each cloned version's TenorId and Uri to this tenor's.
		/// </summary>
		public virtual void CopyFrom(OptionTenor tenor, bool children)
		{
			base.CopyFrom(tenor);

			if (children && tenor.Versions != null)
			{
				_Versions = tenor.Versions.Clone();
			}
			else if (_Versions == null)
			{
				_Versions = new OptionTenorVersions();
			}

			if (children)
			{
				EnforceRelations();
			}
		}

		public virtual void CopyTo(OptionTenor tenor)
		{
			CopyTo(tenor, false);
		}

		public virtual void CopyTo(OptionTenor tenor, bool children)
		{
			tenor.CopyFrom(this, children);
		}
		#endregion

		public override void ResetIds()
		{
			base.ResetIds();

			if (_Versions != null) _Versions.ResetIds();
		}

		public OptionTenorVersion FindVersion(int id)
		{
			return FindVersion(id, FindByMethod.Id);
		}

		public OptionTenorVersion FindVersion(string name)
		{
			return FindVersion(name, FindByMethod.Name);
		}

		public OptionTenorVersion FindVersion(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			// Returns null when no versions collection exists, and otherwise lets the collection's
			// Find do the matching.
			return _Versions != null ? _Versions.Find(expression, findBy, excludeId, ignoreCase) : null;
		}

	#region Child Relations
	

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.Deep)]
		public OptionTenorVersions Versions
		{
			get { return _Versions; }
			set { _Versions = value; }
		}

		// Helper method to return if the property has a collection that contains any item
		[XmlIgnore]
		public bool HasVersions
		{
			// False for both a null and an empty collection.
			get { return Versions != null && Versions.Count > 0; }
		}


		public void EnforceRelations()
		{
			EnforceRelations(Id, Uri);
		}

		/// <summary>
		/// Does nothing when Versions is null, and otherwise gives every version tenorId as its
		/// TenorId and tenorUri as its Uri. When reached through an option, this tenor's Uri has
		/// just been set to the option's Uri.
		/// </summary>
		public void EnforceRelations(int tenorId, string tenorUri)
		{
			if (Versions == null) return;

			foreach (var i in Versions)
			{
				i.TenorId = tenorId;
				i.Uri = tenorUri;
			}
		}

        #endregion //Child Relations

		#region Constructors
		public OptionTenor() { }
		/// <summary>
		/// Copies only the info data, so Versions stays null.
		/// </summary>
		public OptionTenor(OptionTenorInfo tenor) : base() { base.CopyFrom(tenor); }
		public OptionTenor(string name, int typeId)
			: base(name, typeId) { }
		public OptionTenor(string name, int typeId, string defaultVersion)
			: base(name, typeId, defaultVersion) { }
		public OptionTenor(string name, int typeId, string currency, string provider, string defaultVersion)
			: base(name, typeId, currency, provider, defaultVersion) { }
		public OptionTenor(string name, int typeId, string currency, string provider, string unit, string defaultVersion)
			: base(name, typeId, currency, provider, unit, defaultVersion) { }
		#endregion //Constructors
	}
	#endregion  // OptionTenor

#pragma warning restore CS1591
}
