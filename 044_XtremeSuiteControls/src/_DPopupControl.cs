using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace XtremeSuiteControls
{
	/// <summary>
	/// Dispatch interface of the popup window. DefaultMember names Item, which sits at DISPID 0,
	/// the dispatch default value ID.
	/// </summary>
	[Guid("C0DE1910-034B-4EFA-A7D8-94E409B7F8F1")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("Item")]
	[ComImport]
    public interface _DPopupControl
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(10)]
		void SetSize(int cx, int cy);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(11)]
		void Show();

		/// <summary>
		/// The colors travel as VARIANTs, so any automation value fits. When the caller omits them,
		/// Type.Missing is sent. The added item is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PopupControlItem AddItem(int Left, int Top, int Right, int Bottom, [MarshalAs(UnmanagedType.BStr)] string Caption, [In][MarshalAs(UnmanagedType.Struct)][Optional] object BackgroundColor, [In][MarshalAs(UnmanagedType.Struct)][Optional] object BorderColor);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(13)]
		void RemoveAllItems();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(15)]
		void Close();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		void Hide();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(19)]
		void RemoveItem(int Index);

		/// <summary>
		/// DISPID 0 makes Item the default member, so changing this ID breaks default-member
		/// access.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PopupControlItem Item(int Index);

		/// <summary>
		/// Bound to the standard stock AboutBox DISPID; keep that value.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		void AboutBox();
	}
}
