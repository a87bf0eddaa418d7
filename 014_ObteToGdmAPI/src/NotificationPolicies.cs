/*
 * Keeps an ordered list of NotificationPolicy objects on the Entities base class and exposes it to
 * COM through explicit _NotificationPolicies members that forward to the base. A policy is
 * identified by its id or by its Uri. Lookups return the first match or null, and Remove and
 * Contains are built on them. Compare sorts by id or otherwise by Uri, and ToPolicies projects the
 * list into a Policies collection of id/Uri pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// A collection of notification policies.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( _NotificationPolicies ) )]
	[Guid( "54379FC1-E645-4D87-A6EF-2DDF81E303F5" )]
	public class NotificationPolicies : Entities<NotificationPolicies, NotificationPolicy>, _NotificationPolicies
	{
		// IEnumerable<T> (explicit)

		IEnumerator _NotificationPolicies.GetEnumerator()
		{ 
			return base.GetEnumerator(); 
		}

		// Entities<NotificationPolicies, NotificationPolicy>

		void _NotificationPolicies.FromArray( ref NotificationPolicy[] policies )
		{ 
			// The array arrives by ref to fit the COM signature, but this method never reassigns
			// it.
			base.FromArray( policies ); 
		}

		void _NotificationPolicies.AddRange( NotificationPolicies policies )
		{ 
			base.AddRange( policies ); 
		}

		void _NotificationPolicies.InsertRange( int index, NotificationPolicies policies )
		{ 
			base.InsertRange( index, policies ); 
		}

		NotificationPolicies _NotificationPolicies.GetRange( int index, int count )
		{ 
			// Wraps the base result in a new NotificationPolicies so COM callers receive the
			// collection type.
			return new NotificationPolicies( base.GetRange( index, count ) ); 
		}

		NotificationPolicy[] _NotificationPolicies.ToArray()
		{ 
			return base.ToArray(); 
		}

		bool _NotificationPolicies.Swap( int fromIndex, int toIndex )
		{ 
			return base.Swap( fromIndex, toIndex ); 
		}

		void _NotificationPolicies.RemoveRange( int index, int count )
		{ 
			base.RemoveRange( index, count ); 
		}

		void _NotificationPolicies.Reverse()
		{ 
			base.Reverse(); 
		}

		void _NotificationPolicies.ReverseRange( int index, int count )
		{ 
			base.ReverseRange( index, count ); 
		}

		void _NotificationPolicies.Remove( NotificationPolicy policy )
		{ 
			base.Remove( policy ); 
		}

		// _IEntities<NotificationPolicies, NotificationPolicy>

		Int32Collection _NotificationPolicies.GetIds()
		{ 
			// Copies the ids into an Int32Collection for COM callers; GetUris below does the same
			// for Uris with a StringCollection.
			return new Int32Collection( this.GetIds() ); 
		}

		StringCollection _NotificationPolicies.GetUris()
		{ 
			return new StringCollection( this.GetUris() ); 
		}

		// Entities<TEntities, TEntity>

		protected override int Compare( NotificationPolicy x, NotificationPolicy y )
		{
			int res;

			// Only SortByMethod.Id compares numerically; every other SortBy value sorts by Uri,
			// compared ordinally while ignoring case.
			if ( this.SortBy == SortByMethod.Id )
			{
				res = x.Id.CompareTo( y.Id );
			}
			else
			{
				res = string.Compare( x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase );
			}

			return res;
		}

		// Methods

		public NotificationPolicy Find( int id )
		{
			return Find( id, FindByMethod.Id );
		}

		public NotificationPolicy Find( string uri )
		{
			return Find( uri, FindByMethod.Uri );
		}

		public override NotificationPolicy Find( object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true )
		{
			NotificationPolicy ret;

			switch ( findBy )
			{
				case FindByMethod.Id:
					// Convert.ToInt32 runs once per element, so a non-numeric string throws
					// FormatException as soon as the collection has any policy.
					ret = this.FirstOrDefault( p => p.Id == Convert.ToInt32( expression ) );
					break;

				case FindByMethod.Uri:
					// excludeId plays no part here; the whole Uri must match, with case ignored by
					// default.
					ret = this.FirstOrDefault( p => string.Compare( p.Uri, Convert.ToString( expression ), ignoreCase ) == 0 );
					break;

				default:
					// For any other FindByMethod, the value itself picks the search: "7" searches
					// ids and other text searches Uris. The method then recurses once with that
					// choice.
					ret = Find( expression, Information.IsNumeric( expression ) ? FindByMethod.Id : FindByMethod.Uri, excludeId, ignoreCase );
					break;
			}

			return ret;
		}

		public Policies ToPolicies()
		{
			// Each policy becomes a Policy built from its Id and Uri, in list order; no other
			// NotificationPolicy data is carried over.
			return new Policies( from p in this select new Policy( p.Id, p.Uri ) );
		}

		public NotificationPolicy this[ string uri ]
		{
			get
			{
				// Returns null when no policy has that Uri.
				return Find( uri );
			}
		}

		public void Remove( int id )
		{
			// Removes whatever Find returns for the id, which is the first policy with that id.
			Remove( Find( id ) );
		}

		public void Remove( string uri )
		{
			Remove( Find( uri ) );
		}

		public bool Contains( int id )
		{
			// Contains simply reports whether the matching Find overload returned a policy.
			return Find( id ) != null;
		}

		public bool Contains( string uri )
		{
			return Find( uri ) != null;
		}

		// .ctor

		public NotificationPolicies()
			: base( 30 )
		{
		}

		public NotificationPolicies( int capacity )
			: base( capacity )
		{
		}

		public NotificationPolicies( IEnumerable<NotificationPolicy> policies )
			: base( policies )
		{
		}
	}
}
