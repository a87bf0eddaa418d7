/*
 * Implements the events of _DFlowGraphEvents_Event on the event provider by forwarding each add
 * and remove to the provider's matching add_ and remove_ method, and tears the connection down in
 * Finalize. Finalize works on m_ConnectionPoint and m_aEventSinkHelpers: under a lock on the
 * provider it unadvises each sink helper by its m_dwCookie, releases the connection point and sets
 * both fields to null.
 */
using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
	internal sealed partial class _DFlowGraphEvents_EventProvider
	{
		// Each event of _DFlowGraphEvents_Event is served by its add_ and remove_ pair.
		event _DFlowGraphEvents_MouseMoveEventHandler _DFlowGraphEvents_Event.MouseMove
		{
			// Explicit implementation: a handler added through the _DFlowGraphEvents_Event view
			// goes straight to add_MouseMove, and every event below forwards the same way.
			add { add_MouseMove ( value ) ; }
			remove { remove_MouseMove ( value ) ; }
		}

		event _DFlowGraphEvents_MouseDownEventHandler _DFlowGraphEvents_Event.MouseDown
		{
			add { add_MouseDown ( value ) ; }
			remove { remove_MouseDown ( value ) ; }
		}

		event _DFlowGraphEvents_MouseUpEventHandler _DFlowGraphEvents_Event.MouseUp
		{
			add { add_MouseUp ( value ) ; }
			remove { remove_MouseUp ( value ) ; }
		}

		event _DFlowGraphEvents_DblClickEventHandler _DFlowGraphEvents_Event.DblClick
		{
			add { add_DblClick ( value ) ; }
			remove { remove_DblClick ( value ) ; }
		}

		event _DFlowGraphEvents_ConnectionChangedEventHandler _DFlowGraphEvents_Event.ConnectionChanged
		{
			add { add_ConnectionChanged ( value ) ; }
			remove { remove_ConnectionChanged ( value ) ; }
		}

		event _DFlowGraphEvents_SelectionChangedEventHandler _DFlowGraphEvents_Event.SelectionChanged
		{
			add { add_SelectionChanged ( value ) ; }
			remove { remove_SelectionChanged ( value ) ; }
		}

		event _DFlowGraphEvents_PageZoomLevelChangedEventHandler _DFlowGraphEvents_Event.PageZoomLevelChanged
		{
			add { add_PageZoomLevelChanged ( value ) ; }
			remove { remove_PageZoomLevelChanged ( value ) ; }
		}

		event _DFlowGraphEvents_PageScrollOffsetChangedEventHandler _DFlowGraphEvents_Event.PageScrollOffsetChanged
		{
			add { add_PageScrollOffsetChanged ( value ) ; }
			remove { remove_PageScrollOffsetChanged ( value ) ; }
		}

		event _DFlowGraphEvents_NodeLocationChangedEventHandler _DFlowGraphEvents_Event.NodeLocationChanged
		{
			add { add_NodeLocationChanged ( value ) ; }
			remove { remove_NodeLocationChanged ( value ) ; }
		}

		event _DFlowGraphEvents_ActivePageChangedEventHandler _DFlowGraphEvents_Event.ActivePageChanged
		{
			add { add_ActivePageChanged ( value ) ; }
			remove { remove_ActivePageChanged ( value ) ; }
		}

		event _DFlowGraphEvents_EndLabelEditEventHandler _DFlowGraphEvents_Event.EndLabelEdit
		{
			add { add_EndLabelEdit ( value ) ; }
			remove { remove_EndLabelEdit ( value ) ; }
		}

		event _DFlowGraphEvents_ConnectionChangingEventHandler _DFlowGraphEvents_Event.ConnectionChanging
		{
			add { add_ConnectionChanging ( value ) ; }
			remove { remove_ConnectionChanging ( value ) ; }
		}

		event _DFlowGraphEvents_OLEDragOverEventHandler _DFlowGraphEvents_Event.OLEDragOver
		{
			add { add_OLEDragOver ( value ) ; }
			remove { remove_OLEDragOver ( value ) ; }
		}

		event _DFlowGraphEvents_OLEDragDropEventHandler _DFlowGraphEvents_Event.OLEDragDrop
		{
			add { add_OLEDragDrop ( value ) ; }
			remove { remove_OLEDragDrop ( value ) ; }
		}

		event _DFlowGraphEvents_ReCreatedEventHandler _DFlowGraphEvents_Event.ReCreated
		{
			add { add_ReCreated ( value ) ; }
			remove { remove_ReCreated ( value ) ; }
		}

		/// <summary>
		/// Unadvises every sink still connected and releases the connection point. Dispose calls
		/// this; afterwards the next add looks the connection point up again.
		/// </summary>
		public void Finalize ()
		{
			// Locking the provider keeps this teardown from interleaving with other code that
			// locks the same object, such as a second Finalize call.
			lock ( this )
			{
				// A null connection point means teardown already ran or none was obtained, so a
				// repeated call returns here without touching the sink list.
				if ( m_ConnectionPoint == null ) return ;
				try
				{
					// Each sink helper was advised under its own cookie, and Unadvise with that
					// cookie stops the control calling that sink.
					foreach ( QuaroNix._DFlowGraphEvents_SinkHelper aSinkObject in m_aEventSinkHelpers )
						m_ConnectionPoint.Unadvise ( aSinkObject.m_dwCookie ) ;
					// Drops the provider's reference to the connection point once the loop has
					// unadvised the sinks.
					Marshal.ReleaseComObject ( m_ConnectionPoint ) ;
				}
				catch ( Exception )
				{
				}
				// Runs even when the block above threw, because the exception is dropped; the
				// cleared fields are what make a repeated call stop at the null check.
				m_ConnectionPoint = null ;
				m_aEventSinkHelpers = null ;
			}
		}
	}
}
