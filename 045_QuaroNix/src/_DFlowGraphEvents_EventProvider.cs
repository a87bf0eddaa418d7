/*
 * Bridges .NET event subscriptions to a COM connection point on the object given to the
 * constructor. Each add_ accessor finds the connection point on first use, creates a fresh sink
 * helper, advises it to get a cookie, stores the handler in that helper's field for the one event,
 * and keeps the helper in a list. Each remove_ accessor finds the first helper whose field for
 * that event equals the handler, unadvises it by its cookie and drops it from the list. When the
 * last helper goes, the connection point is released and both fields return to null, so the next
 * add starts over through Init. All accessors lock on the instance, and the constructor must
 * receive an object implementing IConnectionPointContainer before any accessor runs.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace QuaroNix
{
	internal sealed partial class _DFlowGraphEvents_EventProvider : QuaroNix._DFlowGraphEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and never replaced; Init queries it again each time the
		/// connection point has to be found after a full release.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer ;
		/// <summary>
		/// Holds one sink helper per subscribed handler, with all event kinds mixed in one list. It
		/// is null before the first add and again after the last remove, and every remove_ accessor
		/// treats null as having nothing to remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers ;
		/// <summary>
		/// Null here is the flag every add_ accessor checks to decide whether Init must run first;
		/// it is set by Init and cleared only when the last helper is removed.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint ;

		/// <summary>
		/// Called only from inside the lock in the add_ accessors, and only while the connection
		/// point is null. It replaces both the connection point and the helper list, which is why
		/// it must not run while helpers are still registered.
		/// </summary>
		private void Init ()
		{
			IConnectionPoint aCP = null ;
			// Interface ID asked of the container; the byte-array Guid constructor reads the 16
			// bytes in the Guid's own field order, so the array cannot be reordered or rewritten
			// as a string without changing the ID.
			Guid g = new Guid ( new byte [ 16 ] { 0x10, 0x19, 0xde, 0xc0, 0xfb, 0x2b, 0x2d, 0x47, 0x83, 0x8f, 0x31, 0x97, 0x31, 0x20, 0x6c, 0x8f } ) ;
			// The ComTypes signature returns no HRESULT, so a failure is raised as an exception
			// before the assignment below; m_ConnectionPoint then stays null and the next add
			// tries the lookup again.
			m_ConnectionPointContainer.FindConnectionPoint (  ref g , out aCP ) ;
			m_ConnectionPoint = aCP ;				
			// A fresh list each time, so helpers from an earlier, fully released connection are
			// never mixed with new ones.
			m_aEventSinkHelpers = new ArrayList () ;
		}

		/// <summary>
		/// Subscribes a MouseMove handler by giving it its own COM connection: one helper, one
		/// Advise call and one cookie per handler.
		/// </summary>
		public void add_MouseMove ( QuaroNix._DFlowGraphEvents_MouseMoveEventHandler handler )
		{
			lock ( this )
			{
				// Lazy setup: the first subscription of any event kind, or the first after
				// everything was removed, finds the connection point.
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				// Hands the helper to the COM source as its event sink; the returned cookie
				// identifies this single connection. If Advise throws, nothing below runs and the
				// list is left unchanged.
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				// The cookie is the only key Unadvise accepts later, so it must be stored on the
				// helper that owns the connection.
				aSinkObject.m_dwCookie = nCookie ;
				// Only the MouseMove slot is filled; every other delegate field on this helper
				// stays null, which is what lets the remove_ accessors for other events skip it.
				aSinkObject.m_MouseMoveDelegate = handler ;
				// Added only after Advise succeeded, so every helper in the list has a live
				// connection and a valid cookie.
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// Removes at most one subscription per call: the first helper whose MouseMove handler
		/// equals the given one.
		/// </summary>
		public void remove_MouseMove ( QuaroNix._DFlowGraphEvents_MouseMoveEventHandler handler )
		{
			lock ( this )
			{
				// Null when nothing was ever subscribed or after the last removal, which makes
				// removal a no-op in those states.
				if ( m_aEventSinkHelpers != null )
				{
					// The count is taken before the loop; because the loop breaks right after its
					// single RemoveAt, the stale bound is never used to index past the shortened
					// list.
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						// Delegate.Equals compares target and method, so a new delegate built from
						// the same method on the same object matches. If the same handler was
						// added twice, each call removes only the first of the two helpers.
						if ( ( aSinkObject.m_MouseMoveDelegate != null ) && ( aSinkObject.m_MouseMoveDelegate.Equals ( handler ) ) )
						{
							// Taken out of the list before Unadvise; if Unadvise throws, the
							// helper is already gone from the list while its connection may
							// remain.
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							// Ends this helper's COM connection using the cookie stored when it
							// was advised.
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							// nCount is the size before removal, so this branch runs when the list
							// is now empty. Example: with two helpers, removing one gives nCount 2
							// and keeps the connection point; removing the other gives nCount 1
							// and releases it.
							if ( nCount <= 1 )
							{
								// Drops this wrapper's reference to the connection point; clearing
								// both fields afterwards sends the next add back through Init.
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							// Stops after the first match, which also keeps the loop from reading
							// beyond the shortened list.
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same scheme as MouseMove, but the handler goes into the MouseDown slot; handlers for
		/// different events never share a helper or a cookie.
		/// </summary>
		public void add_MouseDown ( QuaroNix._DFlowGraphEvents_MouseDownEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_MouseDownDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// Searches only the MouseDown slot, so a MouseMove helper holding the same delegate object
		/// is left alone.
		/// </summary>
		public void remove_MouseDown ( QuaroNix._DFlowGraphEvents_MouseDownEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_MouseDownDelegate != null ) && ( aSinkObject.m_MouseDownDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Each MouseUp subscription adds one more COM connection; N handlers across all events
		/// mean N Advise calls on the one connection point.
		/// </summary>
		public void add_MouseUp ( QuaroNix._DFlowGraphEvents_MouseUpEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_MouseUpDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// Releasing the connection point here depends on the combined list of all event kinds, so
		/// removing the last MouseUp handler keeps it alive while any other event still has a
		/// helper.
		/// </summary>
		public void remove_MouseUp ( QuaroNix._DFlowGraphEvents_MouseUpEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_MouseUpDelegate != null ) && ( aSinkObject.m_MouseUpDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills only the DblClick slot of a new helper; the other slots stay null.
		/// </summary>
		public void add_DblClick ( QuaroNix._DFlowGraphEvents_DblClickEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_DblClickDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// A handler that was never added, or was already removed, finds no match, and the call
		/// returns without touching COM.
		/// </summary>
		public void remove_DblClick ( QuaroNix._DFlowGraphEvents_DblClickEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_DblClickDelegate != null ) && ( aSinkObject.m_DblClickDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same lazy setup as every add_ accessor: Init runs first if the connection point is
		/// currently null.
		/// </summary>
		public void add_ConnectionChanged ( QuaroNix._DFlowGraphEvents_ConnectionChangedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_ConnectionChangedDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// Matches on the ConnectionChanged slot only; a handler added to ConnectionChanging is not
		/// found here even if it is the same delegate.
		/// </summary>
		public void remove_ConnectionChanged ( QuaroNix._DFlowGraphEvents_ConnectionChangedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_ConnectionChangedDelegate != null ) && ( aSinkObject.m_ConnectionChangedDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills only the SelectionChanged slot; the cookie from Advise is kept on the helper for
		/// the matching remove.
		/// </summary>
		public void add_SelectionChanged ( QuaroNix._DFlowGraphEvents_SelectionChangedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_SelectionChangedDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// Unadvises exactly one connection per call, chosen by the first matching helper in
		/// insertion order.
		/// </summary>
		public void remove_SelectionChanged ( QuaroNix._DFlowGraphEvents_SelectionChangedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_SelectionChangedDelegate != null ) && ( aSinkObject.m_SelectionChangedDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds a PageZoomLevelChanged subscription with its own helper and cookie.
		/// </summary>
		public void add_PageZoomLevelChanged ( QuaroNix._DFlowGraphEvents_PageZoomLevelChangedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_PageZoomLevelChangedDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// If this removes the only remaining helper of any kind, the shared connection point is
		/// released as well.
		/// </summary>
		public void remove_PageZoomLevelChanged ( QuaroNix._DFlowGraphEvents_PageZoomLevelChangedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_PageZoomLevelChangedDelegate != null ) && ( aSinkObject.m_PageZoomLevelChangedDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills only the PageScrollOffsetChanged slot of a new helper.
		/// </summary>
		public void add_PageScrollOffsetChanged ( QuaroNix._DFlowGraphEvents_PageScrollOffsetChangedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_PageScrollOffsetChangedDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// No-op when the list is null; otherwise removes the first helper whose
		/// PageScrollOffsetChanged slot equals the handler.
		/// </summary>
		public void remove_PageScrollOffsetChanged ( QuaroNix._DFlowGraphEvents_PageScrollOffsetChangedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_PageScrollOffsetChangedDelegate != null ) && ( aSinkObject.m_PageScrollOffsetChangedDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills only the NodeLocationChanged slot; the helper joins the shared list only after
		/// Advise returns a cookie.
		/// </summary>
		public void add_NodeLocationChanged ( QuaroNix._DFlowGraphEvents_NodeLocationChangedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_NodeLocationChangedDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// The search and release rules are the same as in remove_MouseMove, applied to the
		/// NodeLocationChanged slot.
		/// </summary>
		public void remove_NodeLocationChanged ( QuaroNix._DFlowGraphEvents_NodeLocationChangedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_NodeLocationChangedDelegate != null ) && ( aSinkObject.m_NodeLocationChangedDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills only the ActivePageChanged slot of a new helper.
		/// </summary>
		public void add_ActivePageChanged ( QuaroNix._DFlowGraphEvents_ActivePageChangedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_ActivePageChangedDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// Removes the first helper whose ActivePageChanged slot equals the handler, unadvising it
		/// by its stored cookie.
		/// </summary>
		public void remove_ActivePageChanged ( QuaroNix._DFlowGraphEvents_ActivePageChangedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_ActivePageChangedDelegate != null ) && ( aSinkObject.m_ActivePageChangedDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills only the EndLabelEdit slot; every add takes the instance lock, as every remove
		/// does.
		/// </summary>
		public void add_EndLabelEdit ( QuaroNix._DFlowGraphEvents_EndLabelEditEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_EndLabelEditDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// Removes the first matching EndLabelEdit helper; other helpers keep their connections.
		/// </summary>
		public void remove_EndLabelEdit ( QuaroNix._DFlowGraphEvents_EndLabelEditEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_EndLabelEditDelegate != null ) && ( aSinkObject.m_EndLabelEditDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills only the ConnectionChanging slot, kept apart from ConnectionChanged even though
		/// both share the one connection point.
		/// </summary>
		public void add_ConnectionChanging ( QuaroNix._DFlowGraphEvents_ConnectionChangingEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_ConnectionChangingDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// Searches only the ConnectionChanging slot and releases the connection point once the
		/// combined list is empty.
		/// </summary>
		public void remove_ConnectionChanging ( QuaroNix._DFlowGraphEvents_ConnectionChangingEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_ConnectionChangingDelegate != null ) && ( aSinkObject.m_ConnectionChangingDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills only the OLEDragOver slot of a new helper.
		/// </summary>
		public void add_OLEDragOver ( QuaroNix._DFlowGraphEvents_OLEDragOverEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_OLEDragOverDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// Removes one OLEDragOver subscription, following the same pattern as the other remove_
		/// accessors.
		/// </summary>
		public void remove_OLEDragOver ( QuaroNix._DFlowGraphEvents_OLEDragOverEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_OLEDragOverDelegate != null ) && ( aSinkObject.m_OLEDragOverDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills only the OLEDragDrop slot; the helper is listed only after a successful Advise.
		/// </summary>
		public void add_OLEDragDrop ( QuaroNix._DFlowGraphEvents_OLEDragDropEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_OLEDragDropDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// Removes the first helper whose OLEDragDrop slot equals the handler.
		/// </summary>
		public void remove_OLEDragDrop ( QuaroNix._DFlowGraphEvents_OLEDragDropEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_OLEDragDropDelegate != null ) && ( aSinkObject.m_OLEDragDropDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills only the ReCreated slot of a new helper.
		/// </summary>
		public void add_ReCreated ( QuaroNix._DFlowGraphEvents_ReCreatedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_ConnectionPoint == null ) Init () ;			
				QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = new QuaroNix._DFlowGraphEvents_SinkHelper () ;
				int nCookie = 0 ;
				m_ConnectionPoint.Advise ( aSinkObject , out nCookie ) ;
				aSinkObject.m_dwCookie = nCookie ;
				aSinkObject.m_ReCreatedDelegate = handler ;
				m_aEventSinkHelpers.Add ( aSinkObject );
			}
		}

		/// <summary>
		/// Removes one ReCreated subscription; the final removal of any kind resets the provider to
		/// its state before the first add.
		/// </summary>
		public void remove_ReCreated ( QuaroNix._DFlowGraphEvents_ReCreatedEventHandler handler )
		{
			lock ( this )
			{
				if ( m_aEventSinkHelpers != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject = ( QuaroNix._DFlowGraphEvents_SinkHelper ) m_aEventSinkHelpers [ i ] ;
						if ( ( aSinkObject.m_ReCreatedDelegate != null ) && ( aSinkObject.m_ReCreatedDelegate.Equals ( handler ) ) )
						{
							m_aEventSinkHelpers.RemoveAt ( i ) ;
							m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
							if ( nCount <= 1 )
							{
								Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Only casts and stores the object, making no COM call until the first add. An object not
		/// implementing IConnectionPointContainer makes the cast throw InvalidCastException here.
		/// </summary>
		public _DFlowGraphEvents_EventProvider ( Object aObject )
		{
			m_ConnectionPointContainer = ( IConnectionPointContainer ) aObject ;
		}

		/// <summary>
		/// Runs this type's Finalize method directly, then suppresses finalization so the garbage
		/// collector does not run it a second time.
		/// </summary>
		public void Dispose ()
		{
			this.Finalize () ;
			GC.SuppressFinalize ( this ) ;
		}

	}

}
