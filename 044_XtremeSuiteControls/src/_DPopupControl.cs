/*
 * Declares the hidden dispatch interface of the popup control, which callers drive through
 * IDispatch by DispId. A caller sizes the popup with SetSize or the Width, Height, Right and
 * Bottom properties, fills it with AddItem, reaches items through Item or the default member, and
 * shows it with Show. Hide and Close act on the popup as a whole, while RemoveItem and
 * RemoveAllItems act on its items. Read-only properties report the item count, the markup context
 * and the current state; the remaining properties configure look, animation timing and behaviour.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace XtremeSuiteControls
{
	[Guid("C0DE1910-034B-4EFA-A7D8-94E409B7F8F1")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("Item")]
	[ComImport]
    public interface _DPopupControl
	{
		/// <summary>
		/// Takes the width and height as separate values cx and cy; this method has its own DispId
		/// apart from the Width and Height properties.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(10)]
		void SetSize(int cx, int cy);

		/// <summary>
		/// Show, Close and Hide each take no arguments and have their own DispIds (11, 15 and 16).
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(11)]
		void Show();

		/// <summary>
		/// The four int bounds and the BSTR caption must always be given. BackgroundColor and
		/// BorderColor are optional objects marshalled as VARIANTs, so a caller may leave them out
		/// or pass any value a VARIANT can hold. The new item comes back as a PopupControlItem
		/// interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PopupControlItem AddItem(int Left, int Top, int Right, int Bottom, [MarshalAs(UnmanagedType.BStr)] string Caption, [In][MarshalAs(UnmanagedType.Struct)][Optional] object BackgroundColor, [In][MarshalAs(UnmanagedType.Struct)][Optional] object BorderColor);

		/// <summary>
		/// Takes no arguments and applies to every item at once, unlike RemoveItem, which takes one
		/// Index.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(13)]
		void RemoveAllItems();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(15)]
		void Close();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		void Hide();

		/// <summary>
		/// The Index passed here addresses the same items as Item's Index.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(19)]
		void RemoveItem(int Index);

		/// <summary>
		/// DispId 0 makes this the interface's default member, matching the DefaultMember("Item")
		/// attribute, so indexing the object by Index resolves to this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PopupControlItem Item(int Index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		void AboutBox();

		/// <summary>
		/// The font is exchanged as a stdole.StdFont object through both get and set under DispId
		/// -512.
		/// </summary>
		[DispId(-512)]
		stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

		[DispId(1)]
		XTPPopupPaintTheme VisualTheme { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

		[DispId(4)]
		XTPPopupAnimation Animation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

		/// <summary>
		/// AnimateDelay, ShowDelay and Transparency are plain ints; their units and valid ranges
		/// are not set by this declaration.
		/// </summary>
		[DispId(5)]
		int AnimateDelay { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

		[DispId(6)]
		int ShowDelay { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

		[DispId(7)]
		int Transparency { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

		[DispId(17)]
		bool AllowMove { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(17)] set; }

		[DispId(25)]
		bool SplashScreenMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(25)] set; }

		/// <summary>
		/// Icons is marshalled as a COM interface in both directions: the getter's return value and
		/// the setter's value parameter.
		/// </summary>
		[DispId(18)]
		ImageManagerIcons Icons { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(18)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(18)] [param: MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(-611)]
		bool RightToLeft { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] set; }

		[DispId(38)]
		int BackgroundBitmap { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(38)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(38)] set; }

		[DispId(30)]
		bool EnableMarkup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(30)] set; }

		[DispId(31)]
		XTPPopupLocation DefaultLocation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(31)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(31)] set; }

		/// <summary>
		/// ReCreateReparented uses DispId 10002000, far outside the popup's other small ids and
		/// close to the 10001000 of the ReCreated events.
		/// </summary>
		[DispId(10002000)]
		bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

		/// <summary>
		/// ItemCount, MarkupContext and state have only getters, so callers can read them but never
		/// assign them.
		/// </summary>
		[DispId(20)]
		int ItemCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(20)] get; }

		[DispId(40)]
		MarkupContext MarkupContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(40)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Width, Height, Right and Bottom are each read and written as separate properties; the
		/// declaration sets no link between them.
		/// </summary>
		[DispId(2)]
		int Width { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

		[DispId(3)]
		int Height { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

		[DispId(8)]
		int Right { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

		[DispId(9)]
		int Bottom { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] set; }

		/// <summary>
		/// The property name is lower-case state, so callers must use that exact spelling.
		/// </summary>
		[DispId(14)]
		XTPPopupState state { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(14)] get; }
	}
}
