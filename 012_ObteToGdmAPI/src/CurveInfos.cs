using System;
using System.Linq;
using ObteTo.Gdm.Base;
using System.Collections.Generic;
using ObteTo.Gdm.Core;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
	#region ' _CurveInfos Interface Definition '
	#endregion
	/// <summary>
	/// Class for performing operations on a collection of CurveInfo(s) objects.
	/// Collection of metadata objects related to stored time series.
	/// </summary>
	[Serializable]
	[Guid( "BF95929B-FD06-413e-A69E-D5EF49E406B4" )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( _CurveInfos ) )]
	public class CurveInfos : Entities<CurveInfos, CurveInfo>, _CurveInfos
	{
		#region ' Constructors '
		/// <summary>
		/// Creates an empty collection with the default capacity
		/// </summary>
		public CurveInfos() : base( 10 )
		{
		}

		/// <summary>
		/// Creates an empty collection with the specified capacity
		/// </summary>
		/// <param name="capacity">The initial capacity</param>
		public CurveInfos( Int32 capacity ) : base( capacity )
		{
		}

		/// <summary>
		/// Creates a collection holding the specified CurveInfo objects
		/// </summary>
		/// <param name="curves">The CurveInfo objects to add</param>
		public CurveInfos( IEnumerable<CurveInfo> curves ) : base( curves )
		{
		}
		#endregion

		#region ' Explicit Interface Implementations '
		/// <summary>
		/// Explicit implementations expose the _CurveInfos members to COM and forward to the class
		/// or base members. Calls inside them reach those members rather than the interface, so
		/// none of them recurses.
		/// </summary>
		System.Collections.IEnumerator _CurveInfos.GetEnumerator()
		{
			return GetEnumerator();
		}
		void _CurveInfos.FromArray( ref CurveInfo[] curves )
		{
			FromArray( curves );
		}
		void _CurveInfos.AddRange( CurveInfos curves )
		{
			AddRange( curves );
		}
		void _CurveInfos.InsertRange( Int32 index, CurveInfos curves )
		{
			InsertRange( index, curves );
		}
		CurveInfos _CurveInfos.GetRange( Int32 index, Int32 count )
		{
			// Wrapped in a new CurveInfos so COM callers receive the collection type that
			// _CurveInfos declares.
			return new CurveInfos( GetRange( index, count ) );
		}
		Int32Collection _CurveInfos.GetIds()
		{
			return new Int32Collection( this.GetIds() );
		}
		StringCollection _CurveInfos.GetUris()
		{
			return new StringCollection( this.GetUris() );
		}
		CurveInfo[] _CurveInfos.ToArray()
		{
			return ToArray();
		}
		Boolean _CurveInfos.Swap( Int32 fromIndex, Int32 toIndex )
		{
			return Swap( fromIndex, toIndex );
		}
		void _CurveInfos.RemoveRange( Int32 index, Int32 count )
		{
			RemoveRange( index, count );
		}
		void _CurveInfos.Reverse()
		{
			Reverse();
		}
		void _CurveInfos.ReverseRange( Int32 index, Int32 count )
		{
			ReverseRange( index, count );
		}
		void _CurveInfos.Remove( CurveInfo curve )
		{
			// base.Remove removes by element. This class's Remove overloads take an Id or a name
			// instead.
			base.Remove( curve );
		}
		#endregion

		/// <summary>
		/// Compares two CurveInfo objects
		/// </summary>
		/// <param name="x">CurveInfo to be compared</param>
		/// <param name="y">CurveInfo to be compared</param>
		/// <returns>0 if both objects are the same - 1 if they differs</returns>
		protected override Int32 Compare( CurveInfo x, CurveInfo y )
		{
			Int32 retValue;

			// Only Id, DataType and Uri are handled explicitly; any other SortBy value sorts by
			// Name.
			switch( SortBy )
			{
				case SortByMethod.Id:
					retValue = x.Id.CompareTo( y.Id );
					break;
				case SortByMethod.DataType:
					retValue = x.DataTypeId.CompareTo( y.DataTypeId );
					break;
				case SortByMethod.Uri:
					// The comparison is ordinal and case-insensitive, so it does not depend on the
					// current culture. A null string sorts before any non-null one.
					retValue = String.Compare( x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase );
					break;
				default:
					retValue = String.Compare( x.Name, y.Name, StringComparison.OrdinalIgnoreCase );
					break;
			}

			return retValue;
		}

		#region ' Public methods '
		/// <summary>
		/// Gets the CurveInfo from CurveInfos list by Id
		/// </summary>
		/// <param name="id">Id of CurveInfo to be returned</param>
		/// <returns>The CurveInfo has the specified Id, or null if not found.</returns>
		public CurveInfo Find( Int32 id )
		{
			return Find( id, FindByMethod.Id );
		}

		/// <summary>
		/// Gets the CurveInfo from CurveInfos list by name.
		/// Note: When searching by the Name, CurveInfo is case insensitive.
		/// </summary>
		/// <param name="name">Name of CurveInfo to be returned</param>
		/// <returns>The CurveInfo has the specified Name, or null if not found.</returns>
		public CurveInfo Find( String name )
		{
			return Find( name, FindByMethod.Name );
		}

		/// <summary>
		/// Returns the CurveInfo object that matches the expression (Id, Name or Uri)
		/// </summary>
		/// <param name="expression">Id, Name or Uri to find</param>
		/// <param name="findBy">Find expression</param>
		/// <param name="excludeId">Exclude this row in search, used in exist test against an updateable entity</param>
		/// <param name="ignoreCase">Ignore case in string search (id not relevant)</param>
		/// <returns>The CurveInfo object that has the specified Id, Name or Uri, or null if not found</returns>
		public override CurveInfo Find( Object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true )
		{
			switch( findBy )
			{
				case FindByMethod.Id:
					// excludeId is not applied to Id searches. Convert.ToInt32 runs for each
					// element and throws for input that cannot be converted; null converts to 0.
					return this.FirstOrDefault( p => p.Id == Convert.ToInt32( expression ) );
				case FindByMethod.Name:
					// String.Compare with a Boolean argument uses the current culture. With the
					// default ignoreCase of true, "ABC" and "abc" match. The default excludeId of
					// Int32.MinValue excludes no element unless one carries that Id.
					return this.FirstOrDefault( p => String.Compare( p.Name, Convert.ToString( expression ), ignoreCase ) == 0 && p.Id != excludeId );
				case FindByMethod.Uri:
					return this.FirstOrDefault( p => String.Compare( p.Uri, Convert.ToString( expression ), ignoreCase ) == 0 && p.Id != excludeId );
				default:
					// Unlike CurveDates, a non-numeric expression falls back to a Name search, not
					// a Uri search. Both targets are explicit cases, so the recursion is one step
					// deep.
					return Find( expression, Information.IsNumeric( expression ) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase );
			}
		}

		/// <summary>
		/// Will reset all child's Ids to prepare for insert.
		/// </summary>
		public virtual void ResetIds()
		{
			this.ForEach( p => p.ResetIds() );
		}

		/// <summary>
		/// Gets the <see cref="CurveInfo"/> from CurveInfos by name.
		/// Note: When searching by the Name, CurveInfo is case insensitive.
		/// </summary>
		public CurveInfo this[String name]
		{
			// Returns null for an unknown name instead of throwing, and follows the same
			// case-insensitive search as Find(String).
			get { return Find( name ); }
		}

		/// <summary>
		/// Removes CurveInfo by Id from CurveInfos
		/// </summary>
		/// <param name="id">The Id of the CurveInfo to be removed</param>
		public void Remove( Int32 id )
		{
			base.Remove( Find( id ) );
		}

		/// <summary>
		/// Removes CurveInfo by name from CurveInfos
		/// </summary>
		/// <param name="name">The name of the CurveInfo to be removed</param>
		public void Remove( String name )
		{
			// Removes only the first CurveInfo whose name matches, compared without regard to
			// case.
			base.Remove( Find( name ) );
		}

		/// <summary>
		/// Boolean to check if ID exists in CurveInfos
		/// </summary>
		/// <param name="id">The Id of the CurveInfo to check for</param>
		public Boolean Contains( Int32 id )
		{
			return Find( id ) != null;
		}

		/// <summary>
		/// Boolean to check if name exists in CurveInfos
		/// </summary>
		/// <param name="name">The name of the CurveInfo to check for</param>
		/// <returns>True if name exists, false otherwise</returns>
		public Boolean Contains( String name )
		{
			// The search ignores case, so a name that differs only in case counts as present.
			return Find( name ) != null;
		}
		#endregion
	}
}
