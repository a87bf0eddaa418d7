#region Using Directives

using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

#endregion

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// This class is generated to hold the search criteria
	/// for the curve entity.
	/// </summary>
	[Serializable]
	[DataContract]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof(_CurveSearchCriteria) )]
	[XmlType( Namespace="java:com.lorvidex.curvebuilder.define" )]
	[Guid("F0FC8E78-D21D-4A7A-97AB-D5254C5E4A41")]
	public class CurveSearchCriteria
		: IEntity<CurveSearchCriteria>, ISimpleCriteria, _CurveSearchCriteria
	{
		#region public methods

		/// <summary>
		/// Creates a string representation of the class.
		/// </summary>
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml( this );
		}

		/// <summary>
		/// Creates a class from a string representation.
		/// </summary>
		public virtual void FromXml( string xml )
		{
			// Parses into a separate instance and copies it in, so references to this object stay
			// valid.
			CopyFrom( BaseGlobals.ConvertFromXml<CurveSearchCriteria>( xml ) );
		}

		/// <summary>
		/// Creates a string representation of the class.
		/// </summary>
		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson( this );
		}

		/// <summary>
		/// Creates a class from a string representation.
		/// </summary>
		public virtual void FromJson( string json )
		{
			CopyFrom( BaseGlobals.ConvertFromJson<CurveSearchCriteria>( json ) );
		}

		/// <summary>
		/// Creates a deep copy of this instance
		/// </summary>
		public CurveSearchCriteria Clone()
		{
			var ret = new CurveSearchCriteria();
			CopyTo( ret );
			return ret;
		}

		/// <summary>
		/// Copies attributes from an CurveSearchCriteria.
		/// </summary>
		public virtual void CopyFrom( CurveSearchCriteria criteria )
		{
			// Tag is not copied, so Clone gives a null Tag and FromXml or FromJson keep this
			// instance's Tag. A null criteria throws NullReferenceException.
			this._Expression = criteria.Expression;
			this._ModifiedRange = criteria.ModifiedRange;
			// The dates are read through the public getters and stored without the setters'
			// GetLocalDateTime step.
			this._ModifiedFrom = criteria.ModifiedFrom;
			this._ModifiedTo = criteria.ModifiedTo;
			this._StrictMatch = criteria.StrictMatch;
			this._ModifiedBy = criteria.ModifiedBy;
		}

		/// <summary>
		/// Copies attributes to a CurveSearchCriteria.
		/// </summary>
		public virtual void CopyTo( CurveSearchCriteria criteria )
		{
			// Goes through the target's CopyFrom, so an override there decides what is copied.
			criteria.CopyFrom( this );
		}

		#endregion public methods

		#region public properties
		/// <summary>
		/// Attribute retrieval/finalization method.
		/// Indicates the user who modified the curve.
		/// </summary>
		[XmlElement( IsNullable = true )]
		[DataMember]
		public string ModifiedBy
		{
			get { return _ModifiedBy; }
			set { _ModifiedBy = value; }
		}

		/// <summary>
		/// Attribute retrieval/finalization method.
		/// Indicates the expression set in this criteria.
		/// </summary>
		[XmlElement( IsNullable = true )]
		[DataMember]
		public string Expression
		{
			get { return _Expression; }
			set { _Expression = value; }
		}

		/// <summary>
		/// Attribute retrieval/finalization method.
		/// Indicates the range  set in this criteria.
		/// </summary>
		[XmlElement( IsNullable = true )]
		[DataMember]
		public string ModifiedRange
		{
			get { return _ModifiedRange; }
			set { _ModifiedRange = value; }
		}

		/// <summary>
		/// Attribute retrieval/finalization method.
		/// Indicates the start of the modification period set in this criteria.
		/// </summary>
		[XmlElement( IsNullable = false )]
		[DataMember]
		public DateTime ModifiedFrom
		{
			get { return CoreGlobals.GetSerializableDateTime( _ModifiedFrom ); }
			// Stored as local time. The getter converts it back for serialization.
			set { _ModifiedFrom = CoreGlobals.GetLocalDateTime( value ); }
		}

		/// <summary>
		/// Attribute retrieval/finalization method.
		/// Indicates the end of the modification period set in this criteria.
		/// </summary>
		[XmlElement( IsNullable = false )]
		[DataMember]
		public DateTime ModifiedTo
		{
			get { return  CoreGlobals.GetSerializableDateTime( _ModifiedTo ); }
			set { _ModifiedTo = CoreGlobals.GetLocalDateTime( value ); }
		}

		/// <summary>
		/// Attribute retrieval/finalization method.
		/// Indicates the strictMatch flag  set in this criteria.
		/// </summary>
		[DataMember]
		public bool StrictMatch
		{
			get { return _StrictMatch; }
			set { _StrictMatch = value; }
		}

		/// <summary>
		/// Attribute retrieval/finalization method.
		/// Provides application predefined storage for Search criteria.
		/// </summary>
		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}
		#endregion public properties

		#region ISimpleCriteria Implementation
		/// <summary>
		/// Indicates whether this criteria has an expression.
		/// </summary>
		public bool HasExpression
		{
			// An expression that trims to empty counts as no expression.
			get { return !string.IsNullOrEmpty( Strings.Trim( _Expression ) ); }
		}

		/// <summary>
		/// Checks whether or not there is a criteria object has any filters
		/// or is empty
		/// </summary>
		public bool IsEmpty()
		{
			// Compares the XML with that of a freshly built instance, ignoring case. Tag is
			// XmlIgnore and never counts, but a ModifiedBy value or a set StrictMatch makes the
			// criteria non-empty.
			return (String.Compare( ToXml(), new CurveSearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase ) == 0);
		}

		/// <summary>
		/// Resets the expression, the strict match flag and the range.
		/// </summary>
		public void Reset()
		{
			_Expression = null;
			_StrictMatch = false;
			// ModifiedBy and Tag are left as they are.
			ResetRange();
		}

		/// <summary>
		/// Resets the range
		/// </summary>
		public void ResetRange()
		{
			_ModifiedRange = null;
			// new DateTime() is DateTime.MinValue, the value a new instance holds, which IsEmpty
			// treats as no date filter.
			_ModifiedFrom = new DateTime();
			_ModifiedTo = new DateTime();
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public CurveSearchCriteria()
		{
			// Sets the same defaults Reset gives, which the default instance in IsEmpty relies on.
			Reset();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="expression">Expression to search for</param>
		public CurveSearchCriteria( string expression )
			: this()
		{
			_Expression = expression;
		}

		#endregion ISimpleCriteria Implementation

		#region member data

		/// <summary>
		/// Member variable to track the  Expression;
		/// </summary>
		string _Expression;

		/// <summary>
		/// Member variable to track the user who modified the curve.
		/// </summary>
		string _ModifiedBy;

		/// <summary>
		/// Member variable to track the ModifiedRange
		/// </summary>
		string _ModifiedRange;

		/// <summary>
		/// Member variable to store the starting date of the ModifiedRange
		/// </summary>
		DateTime _ModifiedFrom;

		/// <summary>
		/// Member variable to store the ending date of the ModifiedRange
		/// </summary>
		DateTime _ModifiedTo;

		/// <summary>
		/// Member variable to track if curves are to be strictly matched.
		/// </summary>
		bool _StrictMatch = false;

		/// <summary>
		/// Member variable to track application specific data
		/// </summary>
		object _Tag = null;

		#endregion member data
	}
}
