/*
 * Keeps an ordered list of NotificationEvent objects on the Entities base class and exposes it to
 * COM through explicit _NotificationEvents members that forward to the base. Lookups by id or name
 * return the first match or null, and Remove and Contains are built on those lookups. GetEvents
 * selects events whose computed Uri matches a module/entity/action pattern and returns clones
 * rather than the stored objects. Compare supplies the order chosen by the SortBy setting.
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
	/// A collection of notification events.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( _NotificationEvents ) )]
	[Guid( "B330717D-94CB-414D-BA50-EB854BBF3CE4" )]
	public class NotificationEvents : Entities<NotificationEvents, NotificationEvent>, _NotificationEvents
	{
		// IEnumerable<T> (explicit)
		
		IEnumerator _NotificationEvents.GetEnumerator()
		{ 
			return base.GetEnumerator(); 
		}

		// Entities<NotificationEvents, NotificationEvent>

		void _NotificationEvents.FromArray( ref NotificationEvent[] events )
		{ 
			// The array arrives by ref to fit the COM signature, but this method never reassigns
			// it.
			base.FromArray( events ); 
		}

		void _NotificationEvents.AddRange( NotificationEvents events )
		{ 
			base.AddRange( events ); 
		}

		void _NotificationEvents.InsertRange( int index, NotificationEvents events )
		{ 
			base.InsertRange( index, events ); 
		}
		
		NotificationEvents _NotificationEvents.GetRange( int index, int count )
		{ 
			// Wraps the base result in a new NotificationEvents so COM callers receive the
			// collection type.
			return new NotificationEvents( base.GetRange( index, count ) ); 
		}

		NotificationEvent[] _NotificationEvents.ToArray()
		{ 
			return base.ToArray(); 
		}

		bool _NotificationEvents.Swap( int fromIndex, int toIndex )
		{ 
			return base.Swap( fromIndex, toIndex ); 
		}

		void _NotificationEvents.RemoveRange( int index, int count )
		{ 
			base.RemoveRange( index, count ); 
		}

		void _NotificationEvents.Reverse()
		{ 
			base.Reverse(); 
		}

		void _NotificationEvents.ReverseRange( int index, int count )
		{ 
			base.ReverseRange( index, count ); 
		}

		void _NotificationEvents.Remove( NotificationEvent @event )
		{ 
			base.Remove( @event ); 
		}

		// _IEntities<NotificationEvents, NotificationEvent>

		Int32Collection _NotificationEvents.GetIds()
		{ 
			// Copies the ids into an Int32Collection for COM callers; GetUris below does the same
			// for Uris with a StringCollection.
			return new Int32Collection( this.GetIds() ); 
		}

		StringCollection _NotificationEvents.GetUris()
		{ 
			return new StringCollection( this.GetUris() ); 
		}

		// Entities<TEntities, TEntity>

		protected override int Compare( NotificationEvent x, NotificationEvent y )
		{
			int res;

			// Id compares numerically, and the string keys compare ordinally while ignoring case.
			// Any other SortBy value, Name included, falls to the default and sorts by Name.
			// Sorting by Uri uses the value computed from Module, Entity and Action.
			switch ( SortBy )
			{
				case SortByMethod.Id:
					res = x.Id.CompareTo( y.Id );
					break;
					
				case SortByMethod.Module:
					res = string.Compare( x.Module, y.Module, StringComparison.OrdinalIgnoreCase );
					break;

				case SortByMethod.Entity:
					res = string.Compare( x.Entity, y.Entity, StringComparison.OrdinalIgnoreCase );
					break;

				case SortByMethod.Action:
					res = string.Compare( x.Action, y.Action, StringComparison.OrdinalIgnoreCase );
					break;

				case SortByMethod.Uri:
					res = string.Compare( x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase );
					break;

				default:
					res = string.Compare( x.Name, y.Name, StringComparison.OrdinalIgnoreCase );
					break;
			}

			return res;
		}

		// Methods

		public NotificationEvent Find( int id )
		{
			return Find( id, FindByMethod.Id );
		}

		public NotificationEvent Find( string name )
		{
			return Find( name, FindByMethod.Name );
		}

		public override NotificationEvent Find( object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true )
		{
			NotificationEvent ret;

			switch ( findBy )
			{
				case FindByMethod.Id:
					// Convert.ToInt32 runs once per element, so a non-numeric string throws
					// FormatException as soon as the collection has any event. The Id search
					// ignores excludeId.
					ret = this.FirstOrDefault( p => p.Id == Convert.ToInt32( expression ) );
					break;

				case FindByMethod.Name:
					// excludeId skips the event with that id. For example, Find("Created",
					// FindByMethod.Name, 5) passes over event 5 even if it is named "Created",
					// then returns another match or null.
					ret = this.FirstOrDefault( p => string.Compare( p.Name, Convert.ToString( expression ), ignoreCase ) == 0 && p.Id != excludeId );
					break;

				default:
					// For any other FindByMethod, the value itself picks the search. A numeric
					// value such as "12" searches ids, and anything else searches names; the
					// method then recurses once with that concrete choice.
					ret = Find( expression, Information.IsNumeric( expression ) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase );
					break;
			}

			return ret;
		}

		public IEnumerable<NotificationEvent> GetEvents( string module = null, string entity = null, string action = null )
		{
			// Null or empty parts are replaced by "*", so each of the three URI parts always has a
			// value when the NotificationUri is built.
			if ( string.IsNullOrEmpty( module ) )
			{
				module = "*";
			}

			if ( string.IsNullOrEmpty( entity ) )
			{
				entity = "*";
			}

			if ( string.IsNullOrEmpty( action ) )
			{
				action = "*";
			}

			return GetEvents( new NotificationUri( module, entity, action ) );
		}

		public IEnumerable<NotificationEvent> GetEvents( NotificationUri uri )
		{
			// Each event's computed Uri is pattern-matched against the built URI. The query is
			// deferred, so it reflects the collection as it stands when enumerated. Each match is
			// cloned, so edits to the results never reach the stored events, and the clones carry
			// the default Permission and a null Tag.
			return from p in this 
				   where Strings.Like( p.Uri, uri.GetUri() )
				   select p.Clone();
		}

		public NotificationEvent this[ string name ]
		{
			get
			{
				// Case-insensitive name lookup that returns null when no event has that name.
				return Find( name );
			}
		}

		public void Remove( int id )
		{
			// Removes whatever Find returns for the id, which is the first event with that id.
			Remove( Find( id ) );
		}

		public void Remove( string name )
		{
			Remove( Find( name ) );
		}

		public bool Contains( int id )
		{
			// Contains simply reports whether the matching Find overload returned an event.
			return Find( id ) != null;
		}

		public bool Contains( string name )
		{
			return Find( name ) != null;
		}

		// .ctor

		public NotificationEvents()
			: base( 30 )
		{
		}

		public NotificationEvents( int capacity )
			: base( capacity )
		{
		}

		public NotificationEvents( IEnumerable<NotificationEvent> events )
			: base( events )
		{
		}
	}
}
