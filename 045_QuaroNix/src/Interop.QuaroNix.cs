/*
 * Declares the managed view of a COM flow-graph control and the objects it works with, so .NET
 * code can drive the control through the runtime's COM interop. Each member is an extern or an
 * interface slot tagged with a DispId, and every call goes straight to the native object. The
 * runtime marshals strings as BSTRs, VARIANT parameters as object and interface pointers as typed
 * interfaces. FlowGraphClass is the creatable control and hands out page, history and other helper
 * objects. The connection, connection-point and collection interfaces link to one another, and no
 * state is kept on the managed side.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using stdole;

namespace QuaroNix
{
	/// <summary>
	/// Dual interface for a data-transfer object queried by format number, callable through its
	/// vtable or late-bound through IDispatch. For a dual ComImport interface the runtime maps
	/// members to vtable slots in declaration order, so reordering, inserting or removing members
	/// sends every later call to the wrong native method.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("C0DE1910-300E-4EB2-AE9B-6F1BA025DF31"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface DataObject
	{
		/// <summary>
		/// Takes a format number and answers with a bool. The number reaches the native side
		/// unchanged, so which values are valid is decided entirely by the control.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool GetFormat(int Format);
		/// <summary>
		/// Files has DispId 1 and GetData has 3 even though GetFormat is declared first. Late-bound
		/// callers resolve members by these ids, not by position.
		/// </summary>
		[DispId(1)]
		DataObjectFiles Files
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(1)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// The result is a VARIANT unwrapped to object. Depending on what the format holds, the
		/// caller gets a boxed value, a string, an array or a COM object, and must cast it.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetData(int Format);
		/// <summary>
		/// Both parameters are optional VARIANTs. When a C# caller omits one, Type.Missing is
		/// passed, and COM receives it as a missing argument rather than as null.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetData([In][Optional][MarshalAs(UnmanagedType.Struct)] object vValue, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Format);
		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Clear();
	}

	/// <summary>
	/// Read-only list of the file names exposed by DataObject.Files, read by position and
	/// enumerable with foreach.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("C0DE1910-604D-4242-954B-DF38BBFA8BE3")]
	public interface DataObjectFiles : IEnumerable
	{
		/// <summary>
		/// DispId 0 makes this the default member, so late-bound callers can write Files(i). The
		/// BSTR result is converted to a managed string, and whether indexes start at 0 or 1 is up
		/// to the native object.
		/// </summary>
		[DispId(0)]
		string this[int Index]
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(0)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}
		[DispId(1)]
		int Count
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}
		/// <summary>
		/// DispId -4 is the standard new-enumerator id. The custom marshaler wraps the IEnumVARIANT
		/// returned by the object in an IEnumerator, which is what makes IEnumerable and foreach
		/// work. FRestricted marks the member as not for direct use from macro languages.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Creatable COM class for the control itself. Because ClassInterface is None, no class
	/// interface is generated, so calls go through the implemented interfaces and casting to one of
	/// them performs a QueryInterface. The ComSourceInterfaces string names the event source
	/// interface and ends in two null characters, which terminate the attribute's list. The runtime
	/// uses that name to hook the events below to the native connection point.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("C0DE1910-C12A-49A3-8D95-94C2AE4E8BA6")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	[ComSourceInterfaces("QuaroNix._DFlowGraphEvents\0\0")]
	public class FlowGraphClass : _DFlowGraph, FlowGraph, _DFlowGraphEvents_Event
	{

		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Reposition();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void RedrawControl();
		/// <summary>
		/// Both zoom bounds are sent as doubles with no managed check that MinZoom is below
		/// MaxZoom. What a reversed pair does is decided by the control alone.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetZoomRange(double MinZoom, double MaxZoom);
		[DispId(9)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SelectAll();
		/// <summary>
		/// The node is sent as a COM interface pointer. DispIds in this class are not contiguous
		/// (RenameNode is 10 and RenameConnectionPoint is 35), so late-bound code must use the ids
		/// rather than member order.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void RenameNode([MarshalAs(UnmanagedType.Interface)] FlowGraphNode Node);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(11)]
		public virtual extern void DoPropExchange([MarshalAs(UnmanagedType.Interface)] PropExchange pPX);
		[DispId(12)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Arrange();
		[DispId(13)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ZoomToSelection();
		[DispId(14)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ZoomFitToWindow();
		/// <summary>
		/// The rectangle is given as left, top, right, bottom, not as x, y, width, height. For
		/// example, a 200-by-100 region whose corner is at (50, 20) is ZoomToRect(50, 20, 250, 120,
		/// animate).
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ZoomToRect(int left, int top, int right, int bottom, bool Animate);
		/// <summary>
		/// The OLE_XPOS_PIXELS and OLE_YPOS_PIXELS aliases mark x and y as pixel positions. The
		/// element found there comes back typed only as FlowGraphElement, so callers test or cast
		/// it to learn its concrete kind.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern FlowGraphElement HitTest([ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
		[DispId(35)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void RenameConnectionPoint([MarshalAs(UnmanagedType.Interface)] FlowGraphConnectionPoint ConnectionPoint);
		/// <summary>
		/// Returns a bare IUnknown as object. The caller must cast it to the interface it needs,
		/// and the runtime turns that cast into a QueryInterface.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(150)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreatePrintView();
		/// <summary>
		/// The file name is sent as a BSTR, and the bool result is the control's success value. A
		/// false return raises no exception, so callers must check it.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(151)]
		public virtual extern bool SaveToFile([MarshalAs(UnmanagedType.BStr)] string FileName);
		/// <summary>
		/// DispId -552 is the stock AboutBox id, which containers call to show the control's about
		/// dialog.
		/// </summary>
		[DispId(-552)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AboutBox();

		/// <summary>
		/// DispId -515 is the stock hWnd id. The OLE_HANDLE alias types the window handle as a
		/// 32-bit int rather than as IntPtr.
		/// </summary>
		[DispId(-515)]
		[ComAliasName("stdole.OLE_HANDLE")]
		public virtual extern int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

		/// <summary>
		/// These property accessors lack PreserveSig, so a failing HRESULT from get or set is
		/// turned into a COMException by the runtime. The ActivePage setter sends the page as an
		/// interface pointer.
		/// </summary>
		[DispId(2)]
		public virtual extern FlowGraphPage ActivePage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [param: MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(32)]
		public virtual extern bool AllowMoveNodes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(32)] set; }

		/// <summary>
		/// AllowResizeNodes is typed as FlowGraphResize rather than bool, so it selects among
		/// resize modes instead of simply switching resizing on or off.
		/// </summary>
		[DispId(33)]
		public virtual extern FlowGraphResize AllowResizeNodes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(33)] set; }

		[DispId(34)]
		public virtual extern bool AllowModifyConnections { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(34)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(34)] set; }

		[DispId(36)]
		public virtual extern FlowGraphSmoothingMode SmoothingMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(36)] set; }

		[DispId(49)]
		public virtual extern bool EnableMarkup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(49)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(49)] set; }

		/// <summary>
		/// ScrollBarAppearance is a plain int with no managed range check, so the control alone
		/// gives meaning to its values.
		/// </summary>
		[DispId(240)]
		public virtual extern int ScrollBarAppearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(240)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(240)] set; }

		[DispId(42)]
		public virtual extern OLEDropConstants OLEDropMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(42)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(42)] set; }

		[DispId(10002000)]
		public virtual extern bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

		/// <summary>
		/// Pages through History are get-only, so these helper objects can be used but never
		/// replaced. Each returned wrapper holds a COM reference until it is released, for example
		/// with Marshal.ReleaseComObject, or until it is collected.
		/// </summary>
		[DispId(1)]
		public virtual extern FlowGraphPages Pages { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(29)]
		public virtual extern ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(29)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(5)]
		public virtual extern FlowGraphUndoManager UndoManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(7)]
		public virtual extern FlowGraphPaintManager PaintManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(30)]
		public virtual extern FlowGraphImages Images { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(30)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(31)]
		public virtual extern FlowGraphPageHistory History { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(31)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		// The events of _DFlowGraphEvents_Event; the runtime serves them through the event provider.
		public virtual extern event _DFlowGraphEvents_MouseMoveEventHandler MouseMove;
		public virtual extern event _DFlowGraphEvents_MouseDownEventHandler MouseDown;
		public virtual extern event _DFlowGraphEvents_MouseUpEventHandler MouseUp;
		public virtual extern event _DFlowGraphEvents_DblClickEventHandler DblClick;
		public virtual extern event _DFlowGraphEvents_ConnectionChangedEventHandler ConnectionChanged;
		public virtual extern event _DFlowGraphEvents_SelectionChangedEventHandler SelectionChanged;
		public virtual extern event _DFlowGraphEvents_PageZoomLevelChangedEventHandler PageZoomLevelChanged;
		public virtual extern event _DFlowGraphEvents_PageScrollOffsetChangedEventHandler PageScrollOffsetChanged;
		public virtual extern event _DFlowGraphEvents_NodeLocationChangedEventHandler NodeLocationChanged;
		public virtual extern event _DFlowGraphEvents_ActivePageChangedEventHandler ActivePageChanged;
		public virtual extern event _DFlowGraphEvents_EndLabelEditEventHandler EndLabelEdit;
		public virtual extern event _DFlowGraphEvents_ConnectionChangingEventHandler ConnectionChanging;
		public virtual extern event _DFlowGraphEvents_OLEDragOverEventHandler OLEDragOver;
		public virtual extern event _DFlowGraphEvents_OLEDragDropEventHandler OLEDragDrop;
		public virtual extern event _DFlowGraphEvents_ReCreatedEventHandler ReCreated;
	}

	/// <summary>
	/// Dual interface for a single connection. As with the other dual interfaces, declaration order
	/// fixes the vtable slots and late-bound callers rely on the DispIds. Remove is declared
	/// between Caption and Tooltip yet has DispId 7.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("C0DE1910-D6ED-41B5-B980-4F229707D9D5")]
	public interface FlowGraphConnection
	{
		/// <summary>
		/// DispId -518 is the stock caption id, so containers and scripts treat Caption as the
		/// standard caption property.
		/// </summary>
		[DispId(-518)]
		string Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(-518)]
			get;
			[DispId(-518)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(7)]
		void Remove();
		[DispId(2)]
		string Tooltip
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(2)]
			set;
		}
		/// <summary>
		/// OLE_COLOR is a 32-bit value laid out as 0x00BBGGRR, so red is 0x000000FF and blue is
		/// 0x00FF0000. A value whose high byte is 0x80 names a system color instead of an RGB
		/// triple.
		/// </summary>
		[DispId(3)]
		[ComAliasName("stdole.OLE_COLOR")]
		uint Color
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(3)]
			set;
		}
		/// <summary>
		/// Style and Width are plain ints whose meaning lies with the control, and nothing here
		/// limits their range.
		/// </summary>
		[DispId(4)]
		int Style
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(4)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		[DispId(8)]
		string Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(8)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(8)]
			set;
		}
		/// <summary>
		/// OutputPoint and InputPoint are read-write. Assigning one sends a new
		/// FlowGraphConnectionPoint to the control as an interface pointer.
		/// </summary>
		[DispId(5)]
		FlowGraphConnectionPoint OutputPoint
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(5)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
        }
        [DispId(6)]
		FlowGraphConnectionPoint InputPoint
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		[DispId(9)]
		int Width
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		[DispId(10)]
		bool Dashed
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(10)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(10)]
			set;
		}
	}
	/// <summary>
	/// Dual interface for one connection point. Its caption, tooltip, color and style members carry
	/// the same DispIds as on FlowGraphConnection but sit in this interface's own vtable.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("C0DE1910-0AF3-41B8-BC87-0114B5231B97")]
	public interface FlowGraphConnectionPoint
	{
		[DispId(-518)]
		string Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(-518)]
			get;
			[DispId(-518)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		[DispId(2)]
		string Tooltip
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		[ComAliasName("stdole.OLE_COLOR")]
		[DispId(3)]
		uint Color
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		[DispId(4)]
		int Style
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(4)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		/// <summary>
		/// Id is a settable int. FlowGraphConnectionPoints.FindConnectionPoint takes an int of the
		/// same name to look a point up.
		/// </summary>
		[DispId(5)]
		int Id
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(5)]
			set;
		}
		/// <summary>
		/// Typed with FlowGraphConnectionPointType, so code that switches on Type must cover every
		/// value of that enum, including the two separate combined ones.
		/// </summary>
		[DispId(6)]
		FlowGraphConnectionPointType Type
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(6)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		[DispId(8)]
		bool Locked
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(8)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(8)]
			set;
		}
		/// <summary>
		/// MaxConnections is an int with no managed bounds check, so how zero or a negative value
		/// is treated is decided by the control.
		/// </summary>
		[DispId(9)]
		int MaxConnections
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(9)]
			set;
		}
		[DispId(14)]
		int ImageIndex
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}

		/// <summary>
		/// Node is get-only, so a point cannot be moved to another node through this interface.
		/// </summary>
		[DispId(7)]
		FlowGraphNode Node
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(7)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// ConnectionsCount, InputConnectionsCount and OutputConnectionsCount are separate
		/// read-only counts. Pair the input and output counts with the InputConnection indexer and
		/// get_OutputConnection when looping.
		/// </summary>
		[DispId(10)]
		int ConnectionsCount
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}
		[DispId(15)]
		int InputConnectionsCount
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(15)]
			get;
		}
		[DispId(16)]
		int OutputConnectionsCount
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(16)]
			get;
		}
		/// <summary>
		/// IndexerName renames the accessor to get_InputConnection. In C# this is written point[i],
		/// while late-bound callers see it as InputConnection(i).
		/// </summary>
		[IndexerName("InputConnection")]
		[DispId(17)]
		FlowGraphConnection this[[In] int Index]
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(17)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}
		/// <summary>
		/// C# allows only one indexer with a single int parameter, so the output side is declared
		/// as a SpecialName method named like a property getter. C# callers call
		/// get_OutputConnection(i) directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FlowGraphConnection get_OutputConnection([In] int Index);
		/// <summary>
		/// Remove has DispId 19 here but 7 on FlowGraphConnection, so the same name maps to
		/// different dispatch ids on the two interfaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(19)]
		void Remove();
	}
	/// <summary>
	/// Carries only a Guid and no ComImport. It is a plain managed enum whose values cross COM as
	/// ints.
	/// </summary>
	[Guid("C0DE1910-62A1-4532-BD1A-6B73EF628BD6")]
	public enum FlowGraphConnectionPointType
	{
		/// <summary>
		/// Values run in declaration order from 0 for xtpFlowGraphPointNone to 4 for
		/// xtpFlowGraphPointBoth.
		/// </summary>
		xtpFlowGraphPointNone,
		xtpFlowGraphPointInput,
		xtpFlowGraphPointOutput,
		xtpFlowGraphPointInputAndOutput,
		/// <summary>
		/// InputAndOutput is 3 and Both is 4: they are distinct values despite their similar names,
		/// so comparing against one never matches the other.
		/// </summary>
		xtpFlowGraphPointBoth,
		// The same input and output values under the names callers also use.
		flowConnectionInput = xtpFlowGraphPointInput,
		/// <summary>
		/// Because these names share the values 1 and 2 with the xtp names, flowConnectionInput ==
		/// xtpFlowGraphPointInput is true, and Enum.ToString on 1 may print either name.
		/// </summary>
		flowConnectionOutput = xtpFlowGraphPointOutput
	}
	/// <summary>
	/// Collection of connection points. Count and the default indexer read the native list,
	/// RemoveAt and RemoveAll change it, and foreach goes through GetEnumerator.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("C0DE1910-0996-42E3-84A7-A77FBED84061")]
	public interface FlowGraphConnectionPoints : IEnumerable
	{
		[DispId(1)]
		int Count
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void RemoveAll();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void RemoveAt(int Index);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FlowGraphConnectionPoint FindConnectionPoint(int Id);
		/// <summary>
		/// The Caption and Name lookups each take an optional VARIANT filter. Omitting it from C#
		/// sends Type.Missing, which COM sees as an absent argument.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		FlowGraphConnectionPoint FindConnectionPointByCaption([MarshalAs(UnmanagedType.BStr)] string Caption, [Optional][MarshalAs(UnmanagedType.Struct)] object Type);
		[DispId(7)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FlowGraphConnectionPoint FindConnectionPointByName([MarshalAs(UnmanagedType.BStr)] string Name, [Optional][MarshalAs(UnmanagedType.Struct)] object Type);
		/// <summary>
		/// DispId 0 makes this the default member. For late-bound callers its accessor is named
		/// ConnectionPoint, while C# writes points[i].
		/// </summary>
		[IndexerName("ConnectionPoint")]
		[DispId(0)]
		FlowGraphConnectionPoint this[[In] int Index]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Collection of connections. AddConnection returns the new connection object so the caller can
	/// then assign its InputPoint and OutputPoint.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("C0DE1910-059C-47BA-BAB8-DA52F816E3E8"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface FlowGraphConnections : IEnumerable
	{
		[DispId(1)]
		int Count
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FlowGraphConnection AddConnection();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(3)]
		void RemoveAll();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void RemoveAt(int Index);
		[IndexerName("Connection")]
		[DispId(0)]
		FlowGraphConnection this[[In] int Index]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Uses the same enumerator slot as the other collections: DispId -4 with the enumerator
		/// marshaler. Because it is a non-generic IEnumerator, foreach yields each connection as
		/// object, and it needs a cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
	}
}
