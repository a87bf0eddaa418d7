using System;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
	#region ' _CurveDate Interface Definition '
	#endregion

	/// <summary>
	/// A class to define the date on which a time series will be versioned. A date is uniquely identified by its month/day/year,
	/// (e.g.: 03/22/2009) or by its Id value. A CurveVersion object typically contains data for a given CurveInfo object for all
	/// CurveDate objects having a CurveVersion (typically, only for CurveDate objects having IsLocked set to true).
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlTypeAttribute( Namespace = "java:com.lorvidex.gdm.model" )]
	[Guid( "794A1A3F-64AE-4929-AEDD-FB880B6CDF6D" )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( _CurveDate ) )]
	public class CurveDate : OnDateBase, IEntity<CurveDate>, _CurveDate
	{
		/// <summary>
		/// Starts non-null, but the Versions setter accepts null, so every member that reads
		/// _Versions checks for null.
		/// </summary>
		private CurveVersions _Versions = new CurveVersions();

		#region ' Constructors '
		/// <summary>
		/// Creates an empty CurveDate
		/// </summary>
		public CurveDate()
		{
		}

		/// <summary>
		/// Creates a CurveDate for the specified date
		/// </summary>
		/// <param name="onDate">The date of the CurveDate</param>
		/// <param name="isArchived">Archived flag</param>
		public CurveDate( DateTime onDate, Boolean isArchived ) : base( onDate, isArchived )
		{
		}

		/// <summary>
		/// Creates a CurveDate for the specified date
		/// </summary>
		/// <param name="onDate">The date of the CurveDate</param>
		/// <param name="isArchived">Archived flag</param>
		/// <param name="isLocked">Locked flag</param>
		public CurveDate( DateTime onDate, Boolean isArchived, Boolean isLocked ) : base( onDate, isArchived, isLocked )
		{
		}

		/// <summary>
		/// Creates an unlocked CurveDate for the specified date
		/// </summary>
		/// <param name="onDate">The date of the CurveDate</param>
		/// <param name="isArchived">Archived flag</param>
		/// <param name="defaultVersion">The default version</param>
		public CurveDate( DateTime onDate, Boolean isArchived, String defaultVersion ) : base( onDate, isArchived, false, defaultVersion )
		{
		}

		/// <summary>
		/// Creates a CurveDate for the specified date
		/// </summary>
		/// <param name="onDate">The date of the CurveDate</param>
		/// <param name="isArchived">Archived flag</param>
		/// <param name="isLocked">Locked flag</param>
		/// <param name="defaultVersion">The default version</param>
		public CurveDate( DateTime onDate, Boolean isArchived, Boolean isLocked, String defaultVersion ) : base( onDate, isArchived, isLocked, defaultVersion )
		{
		}
		#endregion

		#region ' Public methods '
		/// <summary>
		/// Serialize the object to XML
		/// </summary>
		/// <returns>The object serialized as XML string</returns>
		public override String ToXml()
		{
			return BaseGlobals.ConvertToXml( this );
		}

		/// <summary>
		/// Deserializes an XML string representation of this object into this instance of object.
		/// </summary>
		/// <param name="xml">The XML string representation of the object.</param>
		public override void FromXml( String xml )
		{
			// CopyFrom is called with children, so the base values and the Versions of the parsed
			// object are taken over. Permission is not in the xml, so it is kept.
			var permission = Permission;
			CopyFrom( BaseGlobals.ConvertFromXml<CurveDate>( xml ), true );
			Permission = permission;
		}

		/// <summary>
		/// Serialize the object to JSON
		/// </summary>
		/// <returns>The object serialized as JSON string</returns>
		public override String ToJson()
		{
			return BaseGlobals.ConvertToJson( this );
		}

		/// <summary>
		/// Deserializes an JSON string representation of this object into this instance of object.
		/// </summary>
		/// <param name="json">The JSON string representation of the object.</param>
		public override void FromJson( String json )
		{
			// As with FromXml, the base values and the Versions parsed from the JSON are taken over.
			var permission = Permission;
			CopyFrom( BaseGlobals.ConvertFromJson<CurveDate>( json ), true );
			Permission = permission;
		}

		/// <summary>
		/// Clones CurveDate values
		/// </summary>
		public CurveDate Clone()
		{
			// Without children, the clone keeps the empty CurveVersions created by its field
			// initializer, so it shares no versions with this object.
			return Clone( false );
		}

		/// <summary>
		/// Clones CurveDate values
		/// </summary>
		/// <param name="children">Includes child CurveVersions</param>
		public CurveDate Clone( Boolean children )
		{
			CurveDate clone = new CurveDate();
			// CopyTo forwards to clone.CopyFrom, so all copying goes through CopyFrom and any
			// override of it.
			CopyTo( clone, children );
			return clone;
		}

		/// <summary>
		/// Copies all member variables from given object into this object.
		/// </summary>
		/// <param name="curveDate">CurveDate object to copy object values from</param>
		public virtual void CopyFrom( CurveDate curveDate )
		{
			CopyFrom( curveDate, false );
		}

		/// <summary>
		/// Copies all member variables from given object into this object (deep)
		/// </summary>
		/// <param name="curveDate">CurveDate object to copy object values from</param>
		/// <param name="children">If true, will perform a deep copy</param>
		public virtual void CopyFrom( CurveDate curveDate, Boolean children )
		{
			// Base values, Id and Uri included, are copied first; EnforceRelations below reads
			// them.
			base.CopyFrom( curveDate );
			// Versions are replaced only for a deep copy from a source that has them. Otherwise
			// this object keeps its own Versions, and a null one is replaced by an empty
			// collection.
			if( children && curveDate.Versions != null )
				_Versions = curveDate.Versions.Clone();
			else if( _Versions == null )
				_Versions = new CurveVersions();
			// After a deep copy, each cloned version is stamped with this date's Id and Uri, which
			// have just been copied from the source.
			if( children )
				#pragma warning disable 618
				EnforceRelations();
			#pragma warning restore 618
		}

		/// <summary>
		/// Copies all member variables from this object into given object. Also copies Archived flag and LockedBy.
		/// </summary>
		/// <param name="curveDate">CurveDate object to copy all object values into</param>
		/// <note>Obsoleted, replaced with Clone and CopyFrom</note>
		public virtual void CopyTo( CurveDate curveDate )
		{
			CopyTo( curveDate, false );
		}

		/// <summary>
		/// Copies all member variables from this object into given object. Also copies Archived flag and LockedBy.
		/// </summary>
		/// <param name="curveDate">CurveDate object to copy all object values into</param>
		/// <param name="children">If true, will perform a deep copy</param>
		/// <note>Obsoleted, replaced with Clone and CopyFrom</note>
		public virtual void CopyTo( CurveDate curveDate, Boolean children )
		{
			// The copy runs in the target's CopyFrom, so a derived target applies its own copy
			// logic.
			curveDate.CopyFrom( this, children );
		}

		/// <summary>
		/// Will reset all child's Ids to prepare for insert
		/// </summary>
		public override void ResetIds()
		{
			// Base Ids are reset first, then the Ids of every version. A null Versions is skipped.
			base.ResetIds();
			if( _Versions != null ) _Versions.ResetIds();
		}

		/// <summary>
		/// Find the CurveVersion in this CurveDate by Id
		/// </summary>
		/// <param name="id">Id to find</param>
		/// <returns>The CurveVersion object that contains the CurveVersion Id specified, or null otherwise</returns>
		public CurveVersion FindVersion( Int32 id )
		{
			return FindVersion( id, FindByMethod.Id );
		}

		/// <summary>
		/// Find the CurveVersion in this CurveDate by name
		/// </summary>
		/// <param name="name">Name to find</param>
		/// <returns>The CurveVersion object that contains the specified CurveVersion name, or null otherwise</returns>
		public CurveVersion FindVersion( String name )
		{
			return FindVersion( name, FindByMethod.Name );
		}

		/// <summary>
		/// Find the CurveVersion in this CurveDate by Id or name
		/// </summary>
		/// <param name="expression">Id or name to find</param>
		/// <param name="findBy">Find expression</param>
		/// <param name="excludeId">Exclude this row in search, used in exist test against an updateable entity</param>
		/// <param name="ignoreCase">Ignore case in string search (id not relevant)</param>
		/// <returns>The CurveVersion object that contains the specified CurveVersion Id or name, or null otherwise</returns>
		public CurveVersion FindVersion( Object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true )
		{
			// Returns null when Versions has been set to null, as well as when no version matches.
			return _Versions?.Find( expression, findBy, excludeId, ignoreCase );
		}
		#endregion

		#region ' Public Properties '
		/// <summary>
		/// Collection of CurveVersion objects
		/// </summary>
		[XmlElement( IsNullable = true )]
		[DataMember]
		[GdmElement( GdmElementFlags.Data )]
		public CurveVersions Versions
		{
			get { return _Versions; }
			// The reference is stored as given, so the caller and this object share the
			// collection. Null is accepted.
			set { _Versions = value; }
		}

		/// <summary>
		/// Archived bit on CurveDate
		/// </summary>
		[DataMember]
		[GdmElement( GdmElementFlags.Read | GdmElementFlags.Write )]
		public new Boolean IsArchived
		{
			// Redeclared with new so the DataMember and GdmElement attributes apply here. The
			// value is still held by the base property.
			get { return base.IsArchived; }
			set { base.IsArchived = value; }
		}

		/// <summary>
		/// Locked flag on CurveDate
		/// </summary>
		[DataMember]
		[GdmElement( GdmElementFlags.Read | GdmElementFlags.Write )]
		public new Boolean IsLocked
		{
			// Redeclared for the same reason as IsArchived; the storage stays in the base.
			get { return base.IsLocked; }
			set { base.IsLocked = value; }
		}

		/// <summary>
		/// CurveInfo id value. Set to null for local objects (might be referenced in an CurveInfo)
		/// </summary>
		[DataMember]
		[GdmElement( GdmElementFlags.Read | GdmElementFlags.Write )]
		public Int32 CurveId
		{
			// CurveId is stored as ParentId, so setting either one changes both.
			get { return ParentId; }
			set { ParentId = value; }
		}

		/// <summary>
		/// The origin of this instance
		/// </summary>
		public override OriginKind Origin
		{
			// This value is fixed: every CurveDate reports OriginKind.CurveDate, whatever its
			// data.
			get { return OriginKind.CurveDate; }
		}

		/// <summary>
		/// Boolean indicating if Versions is set and has at least one CurveVersion
		/// </summary>
		[XmlIgnore]
		public Boolean HasVersions
		{
			// False for a null Versions as well as for an empty one.
			get { return _Versions != null && _Versions.Count > 0; }
		}
		#endregion

		#region ' Public APIUtility methods '
		/// <summary>
		/// Method to enforce all relations such as CurveVersion row and all CurveVersions CurveDate columns
		/// </summary>
		/// <note>Obsoleted, no longer used - CurveDate/Version usage has been removed from entities</note>
		public void EnforceRelations()
		{
			#pragma warning disable 618
			// Uses this date's own Id and Uri.
			EnforceRelations( Id, Uri );
			#pragma warning restore 618
		}

		/// <summary>
		/// Method to enforce all relations such as CurveVersion row and all CurveVersions CurveDate columns
		/// </summary>
		/// <param name="curveDateId">Id value to set for all child Objects where CurveVersion CurveDateId exists</param>
		/// <param name="curveDateUri">Uri value to set for all child Objects where CurveVersion CurveDateUri exists</param>
		/// <note>Obsoleted, no longer used - CurveDate/Version usage has been removed from entities</note>
		public void EnforceRelations( Int32 curveDateId, String curveDateUri )
		{
			if( _Versions == null ) return;
			// Overwrites every version's CurveDateId and Uri, so each version ends up with the
			// date's Uri.
			foreach( CurveVersion obj in _Versions )
			{
				obj.CurveDateId = curveDateId;
				obj.Uri = curveDateUri;
			}
		}
		#endregion
	}
}
