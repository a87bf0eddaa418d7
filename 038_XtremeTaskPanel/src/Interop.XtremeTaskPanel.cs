/*
 * Declares how .NET code talks to a COM task panel control. It has three parts: a dispatch
 * interface for calling the control's methods and properties, a source dispatch interface for the
 * events the control raises, and one delegate per event for managed subscribers. The enumerations
 * that those members take and return are declared alongside. Every interface member is bound late
 * through IDispatch by its DispId, so the DispId decides which control entry a call reaches; a
 * member's position or name does not. Enum members without an initialiser take their position, and
 * the resulting ints are what cross to the control, so their order matters as much as their names.
 */
namespace XtremeTaskPanel
{
    /// <summary>
    /// ComImport with this Guid ties the interface to the control's dispatch interface. The runtime
    /// supplies every member body and turns each call into an IDispatch invocation keyed by the
    /// member's DispId. InterfaceIsIDispatch means no vtable order is relied on, so moving members
    /// around here is harmless. Changing a DispId sends the call to a different entry in the
    /// control. FHidden keeps the interface out of type browsers that honour the flag.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-4A99-4A75-A11F-D3AE80ECD453")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTaskPanel
    {
        /// <summary>
        /// The image list crosses as an IDispatch pointer. The argument must therefore be an object
        /// the interop layer can expose through IDispatch, normally a COM object obtained from the
        /// control's own library.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetImageList([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ImageList);
        
        /// <summary>
        /// The handle crosses as a 32-bit int. A caller holding an IntPtr converts it first, for
        /// example with ToInt32, which throws OverflowException when the pointer value does not fit
        /// in 32 bits.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddIconHandle([System.Runtime.InteropServices.InAttribute()] int Handle);
        
        /// <summary>
        /// Five distances in one call: the four sides in left, top, right, bottom order, followed
        /// by Middle. All five are plain ints, so swapping two arguments at a call site compiles
        /// and silently moves the wrong edge.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMargins([System.Runtime.InteropServices.InAttribute()] int left, [System.Runtime.InteropServices.InAttribute()] int top, [System.Runtime.InteropServices.InAttribute()] int right, [System.Runtime.InteropServices.InAttribute()] int bottom, [System.Runtime.InteropServices.InAttribute()] int Middle);
        
        /// <summary>
        /// Same IDispatch marshaling as SetImageList, but under its own DispId 8. The group image
        /// list and the item image list are therefore set by separate calls and do not replace each
        /// other through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGroupImageList([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ImageList);
        
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reposition();
        
        /// <summary>
        /// cx is the width and cy the height, in that order. These parameters lack the InAttribute
        /// the margin setters carry, but ints are passed by value either way, so the control cannot
        /// change the caller's variables.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetIconSize(int cx, int cy);
        
        /// <summary>
        /// The four setters under DispIds 20 to 23 share one signature: left, top, right, bottom.
        /// Inner and outer margins, for groups and for items, each have their own DispId, so each
        /// combination is a separate call into the control.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGroupInnerMargins([System.Runtime.InteropServices.InAttribute()] int left, [System.Runtime.InteropServices.InAttribute()] int top, [System.Runtime.InteropServices.InAttribute()] int right, [System.Runtime.InteropServices.InAttribute()] int bottom);
        
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGroupOuterMargins([System.Runtime.InteropServices.InAttribute()] int left, [System.Runtime.InteropServices.InAttribute()] int top, [System.Runtime.InteropServices.InAttribute()] int right, [System.Runtime.InteropServices.InAttribute()] int bottom);
        
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetItemInnerMargins([System.Runtime.InteropServices.InAttribute()] int left, [System.Runtime.InteropServices.InAttribute()] int top, [System.Runtime.InteropServices.InAttribute()] int right, [System.Runtime.InteropServices.InAttribute()] int bottom);
        
        [System.Runtime.InteropServices.DispId(23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetItemOuterMargins([System.Runtime.InteropServices.InAttribute()] int left, [System.Runtime.InteropServices.InAttribute()] int top, [System.Runtime.InteropServices.InAttribute()] int right, [System.Runtime.InteropServices.InAttribute()] int bottom);
        
        /// <summary>
        /// Takes the item as an interface pointer. The EndRenameItem event in the events interface
        /// receives the same TaskPanelItem type, together with NewString and Cancel passed by
        /// reference.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RenameItem([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelItem Item);
        
        /// <summary>
        /// UnmanagedType.Struct makes ByteArray travel as a VARIANT. A managed byte[] passed here
        /// is wrapped by the marshaler as a VARIANT holding a SAFEARRAY of bytes. The result comes
        /// back as a TaskPanelGroupItem interface, the same type Find returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TaskPanelGroupItem CreateItemFromDropArray([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ByteArray);
        
        /// <summary>
        /// Format is an XTPItemAlignment whose members, apart from the two zero names, are distinct
        /// bits and combine with |. For example, DT_CENTER | DT_VCENTER | DT_SINGLELINE is 1 + 4 +
        /// 32 = 37, and the control receives the int 37.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetItemTextFormat(XTPItemAlignment Format);
        
        /// <summary>
        /// Same four-side left, top, right, bottom signature as the margin setters, with
        /// InAttribute on each int. It is a separate call under DispId 32, so it sets none of the
        /// margins.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetImageLayoutIconPadding([System.Runtime.InteropServices.InAttribute()] int left, [System.Runtime.InteropServices.InAttribute()] int top, [System.Runtime.InteropServices.InAttribute()] int right, [System.Runtime.InteropServices.InAttribute()] int bottom);
        
        /// <summary>
        /// Width then height, like SetIconSize, but under its own DispId 33. Group icons and item
        /// icons are sized by different calls, and setting one leaves the other call untouched.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGroupIconSize(int cx, int cy);
        
        /// <summary>
        /// -552 is the standard OLE DISPID_ABOUTBOX, the stock id containers use for an about
        /// command. That is why it stands apart from the positive sequence the control's own
        /// members use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-552)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox();
        
        /// <summary>
        /// The PropExchange argument is marshaled as an interface pointer and marked In. The
        /// control receives a reference to the caller's object, and the caller's reference itself
        /// is not replaced on return.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DoPropExchange([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PropExchange pPX);
        
        /// <summary>
        /// Looks an entry up by an int Id and returns a TaskPanelGroupItem interface. A null
        /// interface pointer from the control arrives as a managed null, so callers check the
        /// result before using it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TaskPanelGroupItem Find([System.Runtime.InteropServices.InAttribute()] int Id);
        
        /// <summary>
        /// Takes the same XTPItemAlignment flags as SetItemTextFormat. Its DispId 48 sits among the
        /// property ids rather than next to DispId 31, so ids here are not grouped by kind and none
        /// can be inferred from its neighbours.
        /// </summary>
        [System.Runtime.InteropServices.DispId(48)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGroupTextFormat(XTPItemAlignment Format);
        
        /// <summary>
        /// Properties of the control, read and written through IDispatch by the same DispIds the
        /// AxTaskPanel wrapper carries on its pass-through properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        XTPTaskPanelVisualTheme VisualTheme { [System.Runtime.InteropServices.DispId(2)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(2)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// A bool member of an IDispatch interface crosses as VARIANT_BOOL, which the marshaler
        /// maps to and from .NET bool. Call sites pass and receive true or false with no
        /// conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        bool Expandable { [System.Runtime.InteropServices.DispId(5)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(5)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// XTPTaskPanelAnimation starts at xtpTaskPanelAnimationYes = 0.
        /// default(XTPTaskPanelAnimation), or a field never assigned, is therefore Yes, not No.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        XTPTaskPanelAnimation Animation { [System.Runtime.InteropServices.DispId(6)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(6)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// -515 is the stock DISPID_HWND. ComAliasName records the type library's
        /// stdole.OLE_HANDLE, which this property carries as a 32-bit int. Code that needs a window
        /// handle builds one from it, as new IntPtr(value).
        /// </summary>
        [System.Runtime.InteropServices.DispId(-515)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        int hWnd { [System.Runtime.InteropServices.DispId(-515)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(-515)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// -514 is the stock DISPID_ENABLED, the same id containers use for the enabled state of
        /// any OLE control. The value crosses as VARIANT_BOOL like the other bool properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-514)]
        bool Enabled { [System.Runtime.InteropServices.DispId(-514)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(-514)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Both the getter's return and the setter's value are marshaled as interface pointers.
        /// Assigning passes a reference to the ImageManagerIcons object across the call, not a copy
        /// of its contents.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        ImageManagerIcons Icons { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// Fonts are typed as the stdole.StdFont interface, not System.Drawing.Font. A managed Font
        /// has to be turned into a StdFont object before it can be assigned here or to ItemsFont.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        stdole.StdFont CaptionFont { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// Has its own DispId 12, separate from CaptionFont's 11. Caption text and item text
        /// therefore each take their own StdFont, and assigning one leaves the other property's
        /// value as it was.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        stdole.StdFont ItemsFont { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// Takes one of the three XTPTaskPanelBehaviour values, 0 to 2. Nothing on the managed side
        /// checks the enum, so a cast such as (XTPTaskPanelBehaviour)5 still reaches the control as
        /// 5.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        XTPTaskPanelBehaviour Behaviour { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [System.Runtime.InteropServices.DispId(14)]
        bool SelectItemOnFocus { [System.Runtime.InteropServices.DispId(14)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(14)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Set with XTPTaskPanelItemAllowDrag flag values, which may be or-ed. For example, copy
        /// within group plus move within group gives 0x02 | 0x20 = 0x22, the value also named
        /// xtpTaskItemAllowDragWithinGroup.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        XTPTaskPanelItemAllowDrag AllowDrag { [System.Runtime.InteropServices.DispId(15)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(15)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// The four XTPTaskPanelItemLayout values run 0 to 3 by position. xtpTaskItemLayoutDefault
        /// is 0 and so is also the default of the enum type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        XTPTaskPanelItemLayout ItemLayout { [System.Runtime.InteropServices.DispId(16)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(16)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [System.Runtime.InteropServices.DispId(17)]
        XTPTaskPanelHotTrackStyle HotTrackStyle { [System.Runtime.InteropServices.DispId(17)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(17)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [System.Runtime.InteropServices.DispId(19)]
        bool DrawFocusRect { [System.Runtime.InteropServices.DispId(19)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(19)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [System.Runtime.InteropServices.DispId(26)]
        bool LockRedraw { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [System.Runtime.InteropServices.DispId(27)]
        bool SingleSelection { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Read-write through an interface pointer. FocusedItemChanged in the events interface has
        /// no parameters, so a handler that needs the new item reads it from this property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        TaskPanelItem FocusedItem { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }
        
        [System.Runtime.InteropServices.DispId(35)]
        bool MultiColumn { [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [System.Runtime.InteropServices.DispId(36)]
        int ColumnWidth { [System.Runtime.InteropServices.DispId(36)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(36)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [System.Runtime.InteropServices.DispId(37)]
        bool RightToLeft { [System.Runtime.InteropServices.DispId(37)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(37)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [System.Runtime.InteropServices.DispId(40)]
        int MinimumGroupClientHeight { [System.Runtime.InteropServices.DispId(40)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(40)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Same pattern as FocusedItem. The parameterless HotItemChanged event carries no item, so
        /// the current value has to be read from this property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        TaskPanelItem HotItem { [System.Runtime.InteropServices.DispId(41)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; [System.Runtime.InteropServices.DispId(41)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// Typed as OLEDropConstants, and like every enum here it crosses as an int. The
        /// OLEDragOver and OLEDragDrop events, under DispIds 300 and 301, carry the drop data and
        /// an Effect a handler may change.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        OLEDropConstants OLEDropMode { [System.Runtime.InteropServices.DispId(42)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(42)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// XTPTaskPanelBorderStyle has two pairs of names sharing a value. ToString on a value read
        /// back may give either name of a pair, so code compares by value, not by name string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(44)]
        XTPTaskPanelBorderStyle BorderStyle { [System.Runtime.InteropServices.DispId(44)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(44)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [System.Runtime.InteropServices.DispId(45)]
        int HotItemMousePointer { [System.Runtime.InteropServices.DispId(45)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(45)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [System.Runtime.InteropServices.DispId(47)]
        bool EnableAnimation { [System.Runtime.InteropServices.DispId(47)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(47)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [System.Runtime.InteropServices.DispId(49)]
        bool EnableMarkup { [System.Runtime.InteropServices.DispId(49)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(49)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// DispId 10002000 lies far outside the small ids used by the other members. Dispatch
        /// matches by number only, so it must stay exactly as declared for the call to reach the
        /// same entry.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002000)]
        bool ReCreateReparented { [System.Runtime.InteropServices.DispId(10002000)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(10002000)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Get-only, with no setter. The collection object cannot be replaced through this
        /// interface, and an assignment to Groups does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        TaskPanelGroups Groups { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// Get-only as well. The caller works with the returned TaskPanelColorSet interface and
        /// cannot install a different object through this property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        TaskPanelColorSet ColorSet { [System.Runtime.InteropServices.DispId(25)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        
        [System.Runtime.InteropServices.DispId(29)]
        ToolTipContext ToolTipContext { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// Read-only int. ClientHeightChanged in the events interface carries no value, so a
        /// handler that needs the new height reads it here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        int ClientHeight { [System.Runtime.InteropServices.DispId(38)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Read-only item reference under DispId 43. The OLE drag events below pass the data,
        /// effect, buttons and pixel coordinates, but no item argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        TaskPanelItem DragOverItem { [System.Runtime.InteropServices.DispId(43)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
    }
    
    /// <summary>
    /// A source interface. The control makes these calls, through IDispatch::Invoke with the
    /// DispIds given, on whatever object implements the interface and is connected to the control.
    /// A sink method whose DispId does not match what the control raises never receives that event.
    /// Unlike _DTaskPanel, this interface is not marked FHidden.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-DC51-46E1-8484-90143C199441")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTaskPanelEvents
    {
        /// <summary>
        /// ItemClick, BeginDrag, ItemDrop and ItemDblClick pass a TaskPanelGroupItem, while
        /// ItemRButtonDown and EndRenameItem pass a TaskPanelItem. A handler shared between them
        /// has to accept the right type for each.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ItemClick([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroupItem Item);
        
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ItemRButtonDown([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelItem Item);
        
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BeginDrag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroupItem Item);
        
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ItemDrop([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroupItem Item);
        
        /// <summary>
        /// Cancel is by reference, so a handler can set it to true and the new value goes back to
        /// the control when the call returns. Expanding is a plain by-value bool. GroupExpanded,
        /// which follows, has no Cancel at all.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GroupExpanding([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroup Group, bool Expanding, ref bool Cancel);
        
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GroupExpanded([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroup Group);
        
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ItemDblClick([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroupItem Item);
        
        /// <summary>
        /// Parameterless, as are ClientHeightChanged and HotItemChanged. The new state they
        /// announce has to be read from the matching control property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FocusedItemChanged();
        
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClientHeightChanged();
        
        /// <summary>
        /// NewString and Cancel are both by reference. NewString is marshaled as a BSTR, so a
        /// handler may replace the text with any .NET string, and null becomes a null BSTR. The
        /// control sees the replacement when the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EndRenameItem([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelItem Item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string NewString, ref bool Cancel);
        
        /// <summary>
        /// -604 and -602 are the stock DISPID_KEYUP and DISPID_KEYDOWN. KeyCode is by reference, so
        /// a handler may change it, for instance to 0, and the control receives that value. Shift
        /// is a by-value modifier mask; in the stock form, 1 is Shift, 2 is Ctrl and 4 is Alt.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-604)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void KeyUp(ref short KeyCode, short Shift);
        
        [System.Runtime.InteropServices.DispId(-602)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void KeyDown(ref short KeyCode, short Shift);
        
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HotItemChanged();
        
        /// <summary>
        /// Effect is by reference, so the handler can report a drop effect back to the control. x
        /// and y carry the OLE_XPOS_PIXELS and OLE_YPOS_PIXELS aliases, so they are pixel
        /// positions. state is the extra short that OLEDragDrop lacks.
        /// </summary>
        [System.Runtime.InteropServices.DispId(300)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OLEDragOver([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y, short state);
        
        [System.Runtime.InteropServices.DispId(301)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OLEDragDrop([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
        
        /// <summary>
        /// -605, -606 and -607 are the stock DISPID_MOUSEDOWN, DISPID_MOUSEMOVE and DISPID_MOUSEUP.
        /// All three take Button and Shift as short masks, followed by x and y as pixel coordinates
        /// per their aliases.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-605)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseDown(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
        
        [System.Runtime.InteropServices.DispId(-606)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseMove(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
        
        [System.Runtime.InteropServices.DispId(-607)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseUp(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
        
        /// <summary>
        /// Carries the moved TaskPanelGroup as an interface pointer. There is no Cancel flag,
        /// unlike GroupExpanding, so a handler has no by-reference argument to answer through.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GroupMove([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroup Group);

        /// <summary>
        /// DispId 10001000, like ReCreateReparented's 10002000, is outside the low range the other
        /// events use. It must match the number the control raises, or the event is not delivered
        /// to this method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10001000)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReCreated();
    }
    
    /// <summary>
    /// Each delegate below matches one method of _DTaskPanelEvents parameter for parameter,
    /// including ref and MarshalAs. ComVisible(false) keeps them out of any type library exported
    /// from this assembly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_ItemClickEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroupItem Item);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_ItemRButtonDownEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelItem Item);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_BeginDragEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroupItem Item);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_ItemDropEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroupItem Item);
    
    /// <summary>
    /// With a multicast delegate of this type, all handlers share the one ref Cancel. Each handler
    /// sees the value left by the one before it, and the last assignment is what remains after the
    /// invocation.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_GroupExpandingEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroup Group, bool Expanding, ref bool Cancel);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_GroupExpandedEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroup Group);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_ItemDblClickEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroupItem Item);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_FocusedItemChangedEventHandler();
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_ClientHeightChangedEventHandler();
    
    /// <summary>
    /// The same ref sharing applies to NewString and Cancel. A later handler in a multicast
    /// invocation sees, and can overwrite, an earlier handler's change.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_EndRenameItemEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelItem Item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string NewString, ref bool Cancel);
    
    /// <summary>
    /// Same shape as the KeyDown delegate that follows: ref short KeyCode and by-value Shift. The
    /// two are still distinct delegate types, so an instance of one cannot be assigned to a
    /// variable of the other without wrapping it in a new delegate.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_KeyUpEventHandler(ref short KeyCode, short Shift);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_HotItemChangedEventHandler();
    
    /// <summary>
    /// Seven parameters ending in state, matching OLEDragOver. The OLEDragDrop delegate that
    /// follows has only the first six, so the two cannot share one handler method.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_OLEDragOverEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y, short state);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_OLEDragDropEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_MouseDownEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_MouseMoveEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_MouseUpEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_GroupMoveEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TaskPanelGroup Group);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DTaskPanelEvents_ReCreatedEventHandler();
    
    /// <summary>
    /// Members without initialisers count up from 0, so xtpToolTipMarkup is 7 and
    /// xtpToolTipOffice2013 is 8. Inserting a name above them would renumber every later member.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-B35E-475C-A137-D4F6EB712324")]
    public enum XTPToolTipStyle
    {
        xtpToolTipStandard,
        xtpToolTipBalloon,
        xtpToolTipOffice,
        xtpToolTipRTF,
        xtpToolTipLuna,
        xtpToolTipResource,
        xtpToolTipHTML,
        xtpToolTipMarkup,
        xtpToolTipOffice2013,
        /// <summary>
        /// The explicit 8 repeats xtpToolTipOffice2013's value, making the two names one value.
        /// ToString or Enum.GetName on 8 may return either name.
        /// </summary>
        xtpToolTipOffice2016 = 8
    }
    
    /// <summary>
    /// Four positional values, from xtpToolTipIconNone as 0 up to xtpToolTipIconError as 3.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-EFBF-4AFF-B22D-BE33E8082BD3")]
    public enum XTPToolTipIcon
    {
        xtpToolTipIconNone,
        xtpToolTipIconInfo,
        xtpToolTipIconWarning,
        xtpToolTipIconError,
    }
    
    /// <summary>
    /// Values follow position, 0 to 17 for the first eighteen members. Only the last two are
    /// explicit. Inserting a member anywhere above them would renumber everything after it and send
    /// different numbers to the control.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-5DA5-48E6-AA90-854969926E69")]
    public enum XTPTaskPanelVisualTheme
    {
        xtpTaskPanelThemeOffice2000,
        xtpTaskPanelThemeOffice2003,
        xtpTaskPanelThemeNativeWinXP,
        xtpTaskPanelThemeOffice2000Plain,
        xtpTaskPanelThemeOfficeXPPlain,
        xtpTaskPanelThemeOffice2003Plain,
        xtpTaskPanelThemeNativeWinXPPlain,
        xtpTaskPanelThemeToolbox,
        xtpTaskPanelThemeToolboxWhidbey,
        xtpTaskPanelThemeListView,
        xtpTaskPanelThemeListViewOfficeXP,
        xtpTaskPanelThemeListViewOffice2003,
        xtpTaskPanelThemeShortcutBarOffice2003,
        xtpTaskPanelThemeResource,
        xtpTaskPanelThemeVisualStudio2010,
        xtpTaskPanelThemeVisualStudio2012Light,
        xtpTaskPanelThemeVisualStudio2012Dark,
        xtpTaskPanelThemeOffice2013,
        /// <summary>
        /// Set to 17, the same value xtpTaskPanelThemeOffice2013 takes by position, so the two
        /// names are one value. xtpTaskPanelThemeVisualStudio2015 is pinned to 18 right after it.
        /// </summary>
        xtpTaskPanelThemeOffice2016 = 17,
        xtpTaskPanelThemeVisualStudio2015 = 18
    }
    
    /// <summary>
    /// Numbering starts at 1. default(XTPTaskPanelItemType), which is 0, therefore matches no named
    /// member.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-4700-44D7-844A-8E77479A1EE0")]
    public enum XTPTaskPanelItemType
    {
        xtpTaskItemTypeLink = 1,
        xtpTaskItemTypeText = 2,
        xtpTaskItemTypeControl = 3,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-1CBE-4AEB-B318-AFF34D7C355E")]
    public enum XTPTaskPanelItemLayout
    {
        xtpTaskItemLayoutDefault,
        xtpTaskItemLayoutImages,
        xtpTaskItemLayoutImagesWithText,
        xtpTaskItemLayoutImagesWithTextBelow,
    }
    
    /// <summary>
    /// Bit flags without a [Flags] attribute: single bits from 0x2 to 0x80, plus named unions. Copy
    /// is 0x4 | 0x8 = 0xC and Move is 0x40 | 0x80 = 0xC0. Without [Flags], ToString on an unnamed
    /// union such as 0x2 | 0x4 = 6 prints "6".
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-C6E1-4DC2-8DBA-E5579BF730DD")]
    public enum XTPTaskPanelItemAllowDrag
    {
        xtpTaskItemAllowDragNone = 0,
        /// <summary>
        /// 1 is a value of its own, not a union of the bits below, since none of them is 1.
        /// </summary>
        xtpTaskItemAllowDragDefault = 1,
        xtpTaskItemAllowDragCopyWithinGroup = 2,
        xtpTaskItemAllowDragCopyWithinControl = 0x4,
        xtpTaskItemAllowDragCopyOutsideControl = 0x8,
        xtpTaskItemAllowDragCopy = 0xc,
        xtpTaskItemAllowDragMoveWithinGroup = 0x20,
        xtpTaskItemAllowDragMoveWithinControl = 0x40,
        xtpTaskItemAllowDragMoveOutsideControl = 0x80,
        xtpTaskItemAllowDragMove = 0xc0,
        /// <summary>
        /// WithinGroup is the copy bit 0x2 with the move bit 0x20, giving 0x22. WithinControl is
        /// 0x4 with 0x40, giving 0x44.
        /// </summary>
        xtpTaskItemAllowDragWithinGroup = 0x22,
        xtpTaskItemAllowDragWithinControl = 0x44,
        /// <summary>
        /// 0xCC is Copy | Move, that is 0xC | 0xC0. It does not contain the within-group bits 0x2
        /// and 0x20, so it does not include xtpTaskItemAllowDragWithinGroup.
        /// </summary>
        xtpTaskItemAllowDrag = 0xCC,
    }
    
    /// <summary>
    /// xtpBorderNone through xtpBorderFrame take 0 to 4 by position.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-A4C2-40CC-B0AF-B177F268BE7F")]
    public enum XTPTaskPanelBorderStyle
    {
        xtpBorderNone,
        xtpBorderFlat,
        xtpBorderStaticEdge,
        xtpBorderClientEdge,
        xtpBorderFrame,
        /// <summary>
        /// The names the project's files use for the first two styles; same values as
        /// xtpBorderNone and xtpBorderFlat.
        /// </summary>
        xtpTaskBorderNone = 0,
        xtpTaskBorderFlat = 1,
    }
    
    /// <summary>
    /// Three positional values: Explorer 0, List 1, Toolbox 2. Behaviour on the panel interface
    /// takes these.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-B124-4923-BAA8-239BB3966D81")]
    public enum XTPTaskPanelBehaviour
    {
        xtpTaskPanelBehaviourExplorer,
        xtpTaskPanelBehaviourList,
        xtpTaskPanelBehaviourToolbox,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-1849-4E7F-AF8D-EDBD0BBCF323")]
    public enum XTPTaskPanelAnimation
    {
        xtpTaskPanelAnimationYes,
        xtpTaskPanelAnimationNo,
        xtpTaskPanelAnimationSystem,
    }
    
    /// <summary>
    /// xtpTaskPanelHighlightNone is 4, not 0. The zero value, and so the enum's default, is
    /// xtpTaskPanelHighlightDefault.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-52E9-477A-8E67-F4C0981581DA")]
    public enum XTPTaskPanelHotTrackStyle
    {
        xtpTaskPanelHighlightDefault,
        xtpTaskPanelHighlightText,
        xtpTaskPanelHighlightImage,
        xtpTaskPanelHighlightItem,
        xtpTaskPanelHighlightNone,
    }
    
    /// <summary>
    /// Seven positional values, from 0 for xtpSystemThemeUnknown up to 6 for xtpSystemThemeAuto.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-F093-478A-A745-0BE78B9CF98E")]
    public enum XTPCurrentSystemTheme
    {
        xtpSystemThemeUnknown,
        xtpSystemThemeBlue,
        xtpSystemThemeOlive,
        xtpSystemThemeSilver,
        xtpSystemThemeRoyale,
        xtpSystemThemeAero,
        xtpSystemThemeAuto,
    }
    
    /// <summary>
    /// Values equal the Win32 DrawText DT_ flags of the same names, so they combine bitwise. DT_TOP
    /// and DT_LEFT are both 0, meaning top and left are what remain when no vertical or horizontal
    /// bit is set. DT_RIGHT | DT_BOTTOM | DT_END_ELLIPSIS is 2 + 8 + 32768 = 32778. With no [Flags]
    /// attribute, ToString on such a union prints the number.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPItemAlignment
    {
        DT_TOP = 0,
        DT_LEFT = 0,
        DT_CENTER = 1,
        DT_RIGHT = 2,
        DT_VCENTER = 4,
        DT_BOTTOM = 8,
        DT_WORDBREAK = 16,
        DT_SINGLELINE = 32,
        /// <summary>
        /// 32768 is 0x8000, bit 15, well above the other bits, so it can be or-ed with any of them
        /// without overlap.
        /// </summary>
        DT_END_ELLIPSIS = 32768,
    }
    
    /// <summary>
    /// Five positional states, from xtpImageNormal as 0 up to xtpImagePressed as 4.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-5DA5-48E6-AA90-433DF9926E69")]
    public enum XTPImageState
    {
        xtpImageNormal,
        xtpImageDisabled,
        xtpImageHot,
        xtpImageChecked,
        xtpImagePressed,
    }
}
