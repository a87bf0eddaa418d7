/*
 * Turns calls made through the _DFlowGraphEvents interface into calls on plain .NET delegates.
 * Each interface method checks the public delegate field named after the same event and, if it is
 * set, passes its arguments on unchanged; if it is null, the call does nothing. The fields are
 * public, so code outside this class decides which events are heard by assigning or clearing them.
 * Parameters passed by ref go straight through to the handler, so values the handler writes reach
 * the caller. The constructor starts every field empty, so a new instance forwards nothing until
 * delegates are assigned.
 */
namespace QuaroNix
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	
	
		/// <summary>
		/// ClassInterface None stops the runtime from generating a class interface, so COM callers
		/// reach this object only through the interfaces it implements; FHidden marks the type as
		/// hidden in type library browsers.
		/// </summary>
		[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
		public sealed class _DFlowGraphEvents_SinkHelper : _DFlowGraphEvents
		{
			/// <summary>
			/// The class has fifteen delegate fields, one for each interface method, matched by
			/// event name; a null field means that event is dropped without error.
			/// </summary>
			public _DFlowGraphEvents_MouseMoveEventHandler m_MouseMoveDelegate;

			public _DFlowGraphEvents_MouseDownEventHandler m_MouseDownDelegate;

			public _DFlowGraphEvents_MouseUpEventHandler m_MouseUpDelegate;

			public _DFlowGraphEvents_DblClickEventHandler m_DblClickDelegate;

			public _DFlowGraphEvents_ConnectionChangedEventHandler m_ConnectionChangedDelegate;

			public _DFlowGraphEvents_SelectionChangedEventHandler m_SelectionChangedDelegate;

			public _DFlowGraphEvents_PageZoomLevelChangedEventHandler m_PageZoomLevelChangedDelegate;

			public _DFlowGraphEvents_PageScrollOffsetChangedEventHandler m_PageScrollOffsetChangedDelegate;

			public _DFlowGraphEvents_NodeLocationChangedEventHandler m_NodeLocationChangedDelegate;

			public _DFlowGraphEvents_ActivePageChangedEventHandler m_ActivePageChangedDelegate;

			public _DFlowGraphEvents_EndLabelEditEventHandler m_EndLabelEditDelegate;

			public _DFlowGraphEvents_ConnectionChangingEventHandler m_ConnectionChangingDelegate;

			public _DFlowGraphEvents_OLEDragOverEventHandler m_OLEDragOverDelegate;

			public _DFlowGraphEvents_OLEDragDropEventHandler m_OLEDragDropDelegate;

			public _DFlowGraphEvents_ReCreatedEventHandler m_ReCreatedDelegate;

			/// <summary>
			/// The constructor sets this to 0, and no method of this class reads or changes it
			/// after that.
			/// </summary>
			public int m_dwCookie;

            /// <summary>
            /// button and shift arrive as shorts and x and y as ints, and they reach the handler
            /// exactly as received, with no conversion or range check.
            /// </summary>
            public void MouseMove(short button, short shift, int x, int y)
            {
                if (m_MouseMoveDelegate != null)
                {
                    m_MouseMoveDelegate(button, shift, x, y);
                    // This return only leaves the method early; the method returns nothing either
                    // way, so a missing handler and a called handler look the same to the caller.
                    return;
                }
            }

            public void MouseDown(short button, short shift, int x, int y)
            {
                if (m_MouseDownDelegate != null)
                {
                    m_MouseDownDelegate(button, shift, x, y);
                    return;
                }
            }

            public void MouseUp(short button, short shift, int x, int y)
            {
                if (m_MouseUpDelegate != null)
                {
                    m_MouseUpDelegate(button, shift, x, y);
                    return;
                }
            }

            /// <summary>
            /// This and the other parameterless events carry no data, so the handler learns only
            /// that the event happened.
            /// </summary>
            public void DblClick()
            {
                if (m_DblClickDelegate != null)
                {
                    m_DblClickDelegate();
                    return;
                }
            }

            /// <summary>
            /// action is forwarded as a raw int; this class gives its values no meaning.
            /// </summary>
            public void ConnectionChanged(FlowGraphConnection connection, int action)
            {
                if (m_ConnectionChangedDelegate != null)
                {
                    m_ConnectionChangedDelegate(connection, action);
                    return;
                }
            }

            public void SelectionChanged()
            {
                if (m_SelectionChangedDelegate != null)
                {
                    m_SelectionChangedDelegate();
                    return;
                }
            }

            public void PageZoomLevelChanged()
            {
                if (m_PageZoomLevelChangedDelegate != null)
                {
                    m_PageZoomLevelChangedDelegate();
                    return;
                }
            }

            public void PageScrollOffsetChanged()
            {
                if (m_PageScrollOffsetChangedDelegate != null)
                {
                    m_PageScrollOffsetChangedDelegate();
                    return;
                }
            }

            /// <summary>
            /// The node reference is passed on as given, so if the caller sends null the handler
            /// receives null.
            /// </summary>
            public void NodeLocationChanged(FlowGraphNode node)
            {
                if (m_NodeLocationChangedDelegate != null)
                {
                    m_NodeLocationChangedDelegate(node);
                    return;
                }
            }

            public void ActivePageChanged()
            {
                if (m_ActivePageChangedDelegate != null)
                {
                    m_ActivePageChangedDelegate();
                    return;
                }
            }

            /// <summary>
            /// newString and cancel are both by ref, so a handler can replace the edited text or
            /// set cancel, and both values go back to the caller; with no handler, both return
            /// exactly as they were sent.
            /// </summary>
            public void EndLabelEdit(FlowGraphElement item, ref string newString, ref bool cancel)
            {
                if (m_EndLabelEditDelegate != null)
                {
                    m_EndLabelEditDelegate(item, ref newString, ref cancel);
                    return;
                }
            }

            public void ConnectionChanging(FlowGraphConnection connection, FlowGraphConnectionPoint inputConnectionPoint, ref bool cancel)
            {
                if (m_ConnectionChangingDelegate != null)
                {
                    // cancel is passed by ref, so the handler's value returns to the component. With no
                    // handler, cancel comes back unchanged.
                    m_ConnectionChangingDelegate(connection, inputConnectionPoint, ref cancel);
                    return;
                }
            }

            /// <summary>
            /// state is taken only by the drag-over call and is forwarded untouched along with the
            /// pointer position and button and shift values.
            /// </summary>
            public void OLEDragOver(DataObject data, ref int effect, short button, short shift, int x, int y, short state)
            {
                if (m_OLEDragOverDelegate != null)
                {
                    // The handler may rewrite effect, and that value goes back to the component.
                    // Without a handler, effect is returned as received.
                    m_OLEDragOverDelegate(data, ref effect, button, shift, x, y, state);
                    return;
                }
            }

            /// <summary>
            /// Unlike OLEDragOver, this call has no state parameter, so the handler delegate takes
            /// one fewer argument.
            /// </summary>
            public void OLEDragDrop(DataObject data, ref int effect, short button, short shift, int x, int y)
            {
                if (m_OLEDragDropDelegate != null)
                {
                    // This follows the same by-ref rule as OLEDragOver: effect carries the handler's
                    // value back to the component.
                    m_OLEDragDropDelegate(data, ref effect, button, shift, x, y);
                    return;
                }
            }

            /// <summary>
            /// Like the other parameterless events, this forwards nothing beyond the fact that it
            /// was raised.
            /// </summary>
            public void ReCreated()
            {
                if (m_ReCreatedDelegate != null)
                {
                    m_ReCreatedDelegate();
                    return;
                }
            }

            /// <summary>
            /// Because the constructor is internal, only code in this assembly can create the
            /// helper; the explicit nulls and 0 match the defaults the runtime already gives these
            /// fields.
            /// </summary>
            internal _DFlowGraphEvents_SinkHelper()
            {
                m_dwCookie = 0;
                m_MouseMoveDelegate = null;
                m_MouseDownDelegate = null;
                m_MouseUpDelegate = null;
                m_DblClickDelegate = null;
                m_ConnectionChangedDelegate = null;
                m_SelectionChangedDelegate = null;
                m_PageZoomLevelChangedDelegate = null;
                m_PageScrollOffsetChangedDelegate = null;
                m_NodeLocationChangedDelegate = null;
                m_ActivePageChangedDelegate = null;
                m_EndLabelEditDelegate = null;
                m_ConnectionChangingDelegate = null;
                m_OLEDragOverDelegate = null;
                m_OLEDragDropDelegate = null;
                m_ReCreatedDelegate = null;
            }
		}
}
