/*
 * Declares the list view's COM event interface, which is dispatch-only, so each event reaches a
 * sink through IDispatch and is matched by its DispId. A sink implements these methods and the
 * control calls them as user input, label edits, item and column clicks, and OLE drag-and-drop
 * happen. Parameters passed by ref let a handler hand a value back to the control as the call
 * returns. Each of the 19 events has a delegate type with the same signature declared alongside.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace XtremeSuiteControls
{
    [Guid("C0DE1910-945A-473F-8534-1F3781DEEE7D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _DListViewEvents
    {
        /// <summary>
        /// KeyCode is by reference, so a value a handler writes into it goes back to the control;
        /// Shift is passed by value only.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-602)]
        void KeyDown(ref short KeyCode, short Shift);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-603)]
        void KeyPress(ref short KeyAscii);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-604)]
        void KeyUp(ref short KeyCode, short Shift);
        /// <summary>
        /// MouseMove is declared ahead of MouseDown although its DispId is higher; this is a
        /// dispatch-only interface, so calls bind by DispId and member order has no effect. x and y
        /// are tagged as pixel coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-606)]
        void MouseMove(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-605)]
        void MouseDown(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-607)]
        void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-601)]
        void DblClick();
        /// <summary>
        /// Cancel is a short passed by reference, so whatever a handler stores in it is returned to
        /// the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void BeforeLabelEdit(ref short Cancel);
        /// <summary>
        /// Cancel and the BSTR NewString are both by reference, so a handler can change the edited
        /// label text as well as the cancel flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void AfterLabelEdit(ref short Cancel, [MarshalAs(UnmanagedType.BStr)] ref string NewString);
        /// <summary>
        /// The column header here, and the item in ItemCheck and ItemClick, arrive as COM interface
        /// pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void ColumnClick([MarshalAs(UnmanagedType.Interface)] ListViewColumnHeader ColumnHeader);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ItemCheck([MarshalAs(UnmanagedType.Interface)] ListViewItem Item);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void ItemClick([MarshalAs(UnmanagedType.Interface)] ListViewItem Item);
        /// <summary>
        /// OLEDragOver has one more argument than OLEDragDrop, state; in both, Effect is by
        /// reference so a handler can report a drop effect back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(300)]
        void OLEDragOver([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, short state);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(301)]
        void OLEDragDrop([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        /// <summary>
        /// Data itself is by reference here, so a handler can supply a different data object;
        /// AllowedEffects can also be rewritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(303)]
        void OLEStartDrag([MarshalAs(UnmanagedType.Interface)] ref DataObject Data, ref int AllowedEffects);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(304)]
        void OLECompleteDrag(ref int Effect);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(305)]
        void OLEGiveFeedback(ref int Effect, ref bool DefaultCursors);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(306)]
        void OLESetData([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref short DataFormat);
        /// <summary>
        /// DispId 10001000 is also used for ReCreated in the month calendar, popup and progress bar
        /// event interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10001000)]
        void ReCreated();
    }
}
