using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
	#region ' _CurveDates Interface Definition '
	#endregion
	/// <summary>
	/// Class for performing operations on a collection of CurveDate(s) objects.
	/// Collection of objects that define the dates on which a time series will have versions.
	/// </summary>
	[Serializable]
	[Guid( "27CCE10E-9F28-4549-8C64-0E5DCF431741" )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( _CurveDates ) )]
	public class CurveDates : Entities<CurveDates, CurveDate>, _CurveDates
	{
		#region ' Constructors '
		/// <summary>
		/// Creates an empty collection with the default capacity
		/// </summary>
		public CurveDates() : base( 100 )
		{
		}

		/// <summary>
		/// Creates an empty collection with the specified capacity
		/// </summary>
		/// <param name="capacity">The initial capacity</param>
		public CurveDates( Int32 capacity ) : base( capacity )
		{
		}

		/// <summary>
		/// Creates a collection holding the specified CurveDate objects
		/// </summary>
		/// <param name="curveDates">The CurveDate objects to add</param>
		public CurveDates( IEnumerable<CurveDate> curveDates ) : base( curveDates )
		{
		}
		#endregion

		#region ' Explicit Interface Implementations '
		/// <summary>
		/// Explicit implementations expose the _CurveDates members to COM. Each forwards to the
		/// class or base member of the same name, and explicit implementations cannot be reached
		/// from those members, so none of them recurses.
		/// </summary>
		System.Collections.IEnumerator _CurveDates.GetEnumerator()
		{
			return GetEnumerator();
		}
		void _CurveDates.FromArray( ref CurveDate[] curveDates )
		{
			// The COM signature takes the array by ref, but the reference is never reassigned, so
			// the caller's array variable is left as it was passed.
			FromArray( curveDates );
		}
		void _CurveDates.AddRange( CurveDates curveDates )
		{
			AddRange( curveDates );
		}
		void _CurveDates.InsertRange( Int32 index, CurveDates curveDates )
		{
			InsertRange( index, curveDates );
		}
		CurveDates _CurveDates.GetRange( Int32 index, Int32 count )
		{
			// Wrapped in a new CurveDates so COM callers receive the collection type that
			// _CurveDates declares.
			return new CurveDates( GetRange( index, count ) );
		}
		Int32Collection _CurveDates.GetIds()
		{
			// Inside an explicit implementation, this.GetIds() resolves to the class's own member
			// rather than to _CurveDates.GetIds, so the call does not loop. The result is wrapped
			// for COM.
			return new Int32Collection( this.GetIds() );
		}
		StringCollection _CurveDates.GetUris()
		{
			return new StringCollection( this.GetUris() );
		}
		CurveDate[] _CurveDates.ToArray()
		{
			return ToArray();
		}
		Boolean _CurveDates.Swap( Int32 fromIndex, Int32 toIndex )
		{
			return Swap( fromIndex, toIndex );
		}
		void _CurveDates.RemoveRange( Int32 index, Int32 count )
		{
			RemoveRange( index, count );
		}
		void _CurveDates.Reverse()
		{
			Reverse();
		}
		void _CurveDates.ReverseRange( Int32 index, Int32 count )
		{
			ReverseRange( index, count );
		}
		void _CurveDates.Remove( CurveDate curveDate )
		{
			// base.Remove removes by element. This class's Remove(Int32) overload removes by Id
			// instead.
			base.Remove( curveDate );
		}
		#endregion

		/// <summary>
		/// Compares two CurveDate objects
		/// </summary>
		/// <param name="x">CurveDate to be compared</param>
		/// <param name="y">CurveDate to be compared</param>
		/// <returns>0 if both objects are the same - 1 if they differs</returns>
		protected override Int32 Compare( CurveDate x, CurveDate y )
		{
			Int32 retValue;

			// SortBy picks the key. Only Id and Uri are handled explicitly, so every other value,
			// Name included, sorts by OnDate.
			switch( SortBy )
			{
				case SortByMethod.Id:
					retValue = x.Id.CompareTo( y.Id );
					break;
				case SortByMethod.Uri:
					// The comparison is ordinal and case-insensitive, so the order does not depend
					// on the current culture. A null Uri sorts before any non-null one.
					retValue = String.Compare( x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase );
					break;
				default:
					// DateTime comparison uses ticks only. Two dates that differ only in time of
					// day are ordered apart, and Kind is ignored.
					retValue = x.OnDate.CompareTo( y.OnDate );
					break;
			}

			return retValue;
		}

		#region ' Public methods '
		/// <summary>
		/// Returns the CurveDate that has the specified CurveDate ID.
		/// </summary>
		/// <param name="id">CurveDate ID to find.</param>
		/// <returns>The CurveDate object that has the specified Id, or null if not found.</returns>
		public CurveDate Find( Int32 id )
		{
			return Find( id, FindByMethod.Id );
		}

		/// <summary>
		/// Returns the CurveDate object that has the specified OnDate.
		/// </summary>
		/// <param name="onDate">OnDate to find.</param>
		/// <returns>The CurveDate object that has the OnDate specified, or null if not found.</returns>
		public CurveDate Find( DateTime onDate )
		{
			return Find( onDate, FindByMethod.Name );
		}

		/// <summary>
		/// Returns the 1st CurveDate found that has the specified Id, OnDate or Uri (to find by OnDate, 
		/// the expression should be a correctly formatted date)
		/// </summary>
		/// <param name="expression">Id, OnDate or Uri to find</param>
		/// <param name="findBy">Find expression</param>
		/// <param name="excludeId">Exclude this row in search, used in exist test against an updateable entity</param>
		/// <param name="ignoreCase">Ignore case in string search (id not relevant)</param>
		/// <returns>The 1st CurveDate found that has the specified Id, OnDate or Uri, or null if not found</returns>
		public override CurveDate Find( Object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true )
		{
			switch( findBy )
			{
				case FindByMethod.Id:
					// excludeId is not applied to Id searches. Convert.ToInt32 runs for each
					// element and throws for input that cannot be converted to an integer. A null
					// expression converts to 0.
					return this.FirstOrDefault( p => p.Id == Convert.ToInt32( expression ) );
				case FindByMethod.Name:
				{
					// For CurveDate, FindByMethod.Name means a search by OnDate. Anything IsDate
					// rejects falls through to the break below and returns null.
					if( Information.IsDate( expression ) )
					{
						DateTime dt = Convert.ToDateTime( expression );
						// DateTime equality compares ticks, so a value with a time part does not
						// match an OnDate at midnight. The default excludeId of Int32.MinValue
						// excludes no element unless one carries that Id.
						return this.FirstOrDefault( p => ( p.OnDate == dt && p.Id != excludeId ) );
					}
				}
				break;
				case FindByMethod.Uri:
					// String.Compare with a Boolean argument uses the current culture, unlike the
					// ordinal comparison used for sorting.
					return this.FirstOrDefault( p => String.Compare( p.Uri, Convert.ToString( expression ), ignoreCase ) == 0 && p.Id != excludeId );
				default:
					// Any other search kind is resolved here: numeric expressions search by Id,
					// everything else by Uri. Both are handled as explicit cases above, so the
					// recursion stops after one step.
					return Find( expression, Information.IsNumeric( expression ) ? FindByMethod.Id : FindByMethod.Uri, excludeId, ignoreCase );
			}

			return null;
		}

		/// <summary>
		/// Find the CurveVersion in CurveDates by Id
		/// </summary>
		/// <param name="id">Id to find</param>
		/// <returns>The CurveVersion object that contains the specified Id, null otherwise</returns>
		public CurveVersion FindVersion(Int32 id)
		{
			return FindVersion(id, FindByMethod.Id);
		}

		/// <summary>
		/// Find the CurveVersion in CurveDates by name
		/// </summary>
		/// <param name="name">Name to find</param>
		/// <returns>The CurveVersion object that contains the specified name, null otherwise</returns>
		public CurveVersion FindVersion(String name)
		{
			return FindVersion(name, FindByMethod.Name);
		}

		/// <summary>
		/// Find the CurveVersion in CurveDates by Id or name
		/// </summary>
		/// <param name="expression">Id or Name to find</param>
		/// <param name="findBy">Find expression</param>
		/// <param name="excludeId">Exclude this row in search, used in exist test against an updateable entity</param>
		/// <param name="ignoreCase">Ignore case in string search (id not relevant)</param>
		/// <returns>The CurveVersion object that contains the specified Id or name, null otherwise</returns>
		public CurveVersion FindVersion( Object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true )
		{
			// Select is lazy, so dates are searched in collection order and the search stops at
			// the first date whose versions hold a match.
			return this.Select( cd => cd.FindVersion( expression, findBy, excludeId, ignoreCase ) ).FirstOrDefault( vr => vr != null );
		}

		/// <summary>
		/// Copies CurveDates values. DeepCopy.
		/// </summary>
		public override CurveDates Clone()
		{
			// Each CurveDate is cloned with children set, so the copy holds new CurveDate objects
			// carrying cloned Versions collections.
			return new CurveDates( this.Select( p => p.Clone( true ) ) );
		}

		/// <summary>
		/// Will reset all child's Ids to prepare for insert
		/// </summary>
		public virtual void ResetIds()
		{
			this.ForEach( p => p.ResetIds() );
		}

		/// <summary>
		/// Method to enforce all relations such as CurveVersion row and all CurveVersions CurveDate columns
		/// </summary>
		/// <note>Obsoleted, no longer used - CurveDate/Version usage has been removed from entities</note>
		public void EnforceRelations()
		{
			#pragma warning disable 618
			// Warning 618 is the compiler warning for using members marked obsolete. It is
			// silenced only around these calls.
			this.ForEach( p => p.EnforceRelations() );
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
			#pragma warning disable 618
			this.ForEach( p => p.EnforceRelations( curveDateId, curveDateUri ) );
			#pragma warning restore 618
		}

		/// <summary>
		/// Method to enforce all relations such as CurveVersion row and all CurveVersions CurveDate columns
		/// This call is for local CurveDate IEnumerables
		/// </summary>
		/// <param name="curveDates">The IEnumerable to set enforce</param>
		/// <note>Obsoleted, no longer used - CurveDate/Version usage has been removed from entities</note>
		public static void EnforceRelations( IEnumerable<CurveDate> curveDates )
		{
			#pragma warning disable 618
			curveDates.ForEach( p => p.EnforceRelations() );
			#pragma warning restore 618
		}

		/// <summary>
		/// Method to enforce all relations such as CurveVersion row and all CurveVersions CurveDate columns
		/// This call is for local CurveDate IEnumerables
		/// </summary>
		/// <param name="curveDates">The IEnumerable to set enforce</param>
		/// <param name="curveDateId">Id value to set for all child Objects where CurveVersion CurveDateId exists</param>
		/// <param name="curveDateUri">Uri value to set for all child Objects where CurveVersion CurveDateUri exists</param>
		/// <note>Obsoleted, no longer used - CurveDate/Version usage has been removed from entities</note>
		public static void EnforceRelations( IEnumerable<CurveDate> curveDates, Int32 curveDateId, String curveDateUri )
		{
			#pragma warning disable 618
			curveDates.ForEach( p => p.EnforceRelations( curveDateId, curveDateUri ) );
			#pragma warning restore 618
		}

		/// <summary>
		/// Removes CurveDate by Id from CurveDates
		/// </summary>
		/// <param name="id">The Id of the CurveDate to be removed</param>
		public void Remove( Int32 id )
		{
			// Only the first CurveDate with this Id is looked up and removed.
			base.Remove( Find( id ) );
		}

		/// <summary>
		/// Boolean to check if ID exists in CurveDates
		/// </summary>
		/// <param name="id">The Id of the CurveDate to check for</param>
		/// <returns>True if the Id exists, false otherwise</returns>
		public Boolean Contains( Int32 id )
		{
			return Find( id ) != null;
		}
		#endregion
	}
}
