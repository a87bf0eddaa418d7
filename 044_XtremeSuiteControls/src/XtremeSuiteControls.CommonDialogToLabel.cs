/*
 * Declares managed late-bound views of a set of ActiveX controls: a common-dialog helper, a
 * date-time picker, a flat edit box, a form extender, a group box, a hex editor and a label. Each
 * control has a dispatch interface for its methods and properties, and most also have an events
 * interface with one ComVisible(false) delegate per event method whose parameter types copy that
 * method. No member has a managed body. The runtime routes every call through IDispatch::Invoke
 * using the DispId on the member, so the DispIds and interface GUIDs are what must match the
 * control, not the names or the declaration order. Negative DispIds and zero are the standard OLE
 * numbers; positive ones are specific to each control.
 */
namespace XtremeSuiteControls {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch, so this is a pure dispinterface.
    /// The Guid is its interface ID, and casting a COM object to this type fails with
    /// InvalidCastException if the object does not answer to that ID. TypeLibType 4112 is
    /// FDispatchable plus FHidden from TypeLibTypeFlags. The events interfaces below carry 4096,
    /// which is FDispatchable without the hidden flag.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType((System.Int16)4112), System.Runtime.InteropServices.InterfaceType((System.Int16)2), System.Runtime.InteropServices.Guid("C0DE1910-D274-417F-9252-4A5836D0A0C9")]
    public interface _DCommonDialog {
        /// <summary>
        /// DispId 25 is the number passed to Invoke for this call, and the method name plays no
        /// part in dispatch. Renaming the method does not change which control member runs, but
        /// changing the number reaches a different member or fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(25)]
        int ShowColor();

        /// <summary>
        /// The int result comes back from the dispatch call unchanged. Nothing in these
        /// declarations fixes which values mean success or cancel, so callers have to read the
        /// result against the control's own convention.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(26)]
        int ShowOpen();

        /// <summary>
        /// This call takes no arguments, so nothing the dialog needs beyond its defaults can be
        /// supplied through it. The same holds for ShowColor, ShowOpen, ShowBrowseFolder, ShowFont,
        /// ShowHelp and ShowPrinter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(28)]
        int ShowSave();

        /// <summary>
        /// This call has the same zero-argument, int-returning shape as the other Show methods.
        /// Only its DispId, 29, tells it apart at dispatch time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(29)]
        int ShowBrowseFolder();

        /// <summary>
        /// ShowFont returns only an int. The font itself is not returned here, because this
        /// interface declares no property to hold one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(30)]
        int ShowFont();

        /// <summary>
        /// ShowHelp has the same shape and result handling as the other argumentless Show calls,
        /// dispatched by DispId 31.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(31)]
        int ShowHelp();

        /// <summary>
        /// Startup is the only input to this call. As a bool packed into a dispatch argument it
        /// travels as a VARIANT_BOOL, so true reaches the control as -1 and false as 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(32)]
        int ShowTipOfTheDay([System.Runtime.InteropServices.In] bool Startup);

        /// <summary>
        /// hWndMDIClient is a 32-bit int under the OLE_HANDLE alias, so an IntPtr handle must be
        /// narrowed first, for example with ToInt32. ToInt32 throws OverflowException on a 64-bit
        /// value that does not fit. The ComAliasName only records the type-library name and does
        /// not change marshalling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(33)]
        int ShowWindowList([System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")] int hWndMDIClient);

        /// <summary>
        /// This is the one member of the interface that returns a string instead of an int or
        /// nothing. The BStr marshalling on the return matches the BSTR result type of the dispatch
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(34)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetNextFileName();

        /// <summary>
        /// ShowPrinter follows the same argumentless pattern as the other Show calls, with its
        /// result taken from DispId 35.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(35)]
        int ShowPrinter();

        /// <summary>
        /// DispId -552 is the standard OLE DISPID_ABOUTBOX. Every control (non-event) interface in
        /// this namespace declares AboutBox with that number, so one late-bound call by DispId
        /// works on any of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-552)]
        void AboutBox();
    }
    /// <summary>
    /// This events interface lists the notifications of the date-time picker. A sink object
    /// implements it, and the control selects which sink method runs by DispId, exactly as calls go
    /// the other way.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType(4096), System.Runtime.InteropServices.InterfaceType((System.Int16)2), System.Runtime.InteropServices.Guid("C0DE1910-7A7E-43B6-8468-0B74ADBA1168")]
    public interface _DDateTimePickerEvents {
        /// <summary>
        /// Change, DropDown and CloseUp use control-specific DispIds 1 to 3. KeyDown and DblClick
        /// use the stock negative event numbers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
        void Change();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
        void DropDown();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
        void CloseUp();

        /// <summary>
        /// KeyCode is passed by reference, so a sink can write a new value that the control reads
        /// back when the call returns. Shift is passed by value, so a sink's change to it is lost.
        /// DispId -602 is the standard DISPID_KEYDOWN.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-602)]
        void KeyDown(ref short KeyCode, short Shift);

        /// <summary>
        /// DispId -601 is the standard DISPID_DBLCLICK, the same number used for DblClick on
        /// _DFlatEditEvents.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-601)]
        void DblClick();

        /// <summary>
        /// ReCreated carries DispId 10001000 in every events interface in this namespace and never
        /// takes parameters. One parameterless sink method shape therefore serves all of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10001000)]
        void ReCreated();
    }
    /// <summary>
    /// Each ComVisible(false) delegate mirrors one event method by name and parameter types and is
    /// hidden from COM, so it serves only managed subscribers. A signature change on the event
    /// method has to be repeated on its delegate.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDateTimePickerEvents_ChangeEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDateTimePickerEvents_CloseUpEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDateTimePickerEvents_DblClickEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDateTimePickerEvents_DropDownEventHandler();
    /// <summary>
    /// The delegate keeps KeyCode as ref, so a subscriber's change can travel back through the
    /// event method's by-reference parameter. Shift stays by value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDateTimePickerEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
    /// <summary>
    /// This delegate is parameterless like every ReCreated delegate in the namespace. Its arguments
    /// are none, and its position in the event list has no bearing on dispatch.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DDateTimePickerEvents_ReCreatedEventHandler();
    /// <summary>
    /// DefaultMember names Value, which is also the member with DispId 0, the OLE DISPID_VALUE.
    /// Reflection's default member and COM's default property therefore point at the same place.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("C0DE1910-D0DC-4E43-8B92-55946D1A8DFE"), System.Runtime.InteropServices.TypeLibType((System.Int16)4112), System.Runtime.InteropServices.InterfaceType((System.Int16)2), System.Reflection.DefaultMember("Value")]
    public interface _DDateTimePicker {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-552)]
        void AboutBox();

        /// <summary>
        /// Value is typed as object because it crosses as a VARIANT. Callers should test the
        /// runtime type of what they read before casting, and a DateTime assigned here is sent as a
        /// VT_DATE.
        /// </summary>
        [DispId(0)]
        object Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] set; }

        /// <summary>
        /// DispId -514 is the standard DISPID_ENABLED, shared with the group box, hex edit and
        /// label interfaces.
        /// </summary>
        [DispId(-514)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        /// <summary>
        /// The handle is a 32-bit int under the OLE_HANDLE alias, and DispId -515 is the standard
        /// DISPID_HWND. new IntPtr(hWnd) widens it for Win32 calls.
        /// </summary>
        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        /// <summary>
        /// Font uses the stdole StdFont automation type with stock DispId -512, so an assigned
        /// value must be a stdole font object, not a System.Drawing.Font.
        /// </summary>
        [DispId(-512)]
        stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

        /// <summary>
        /// CheckBox is a control-specific bool at DispId 1. Its meaning is set by the control, not
        /// by this declaration.
        /// </summary>
        [DispId(1)]
        bool CheckBox { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        /// <summary>
        /// MarshalAs BStr appears on both the getter's return and the setter's parameter, so the
        /// string crosses as a BSTR in each direction.
        /// </summary>
        [DispId(2)]
        string CustomFormat { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Format is typed with the DateTimeFormat enum, which crosses as its underlying integer.
        /// C# allows any integer to be cast to the enum, so a value outside its named members is
        /// still sent as it is.
        /// </summary>
        [DispId(3)]
        DateTimeFormat Format { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        /// <summary>
        /// MaxDate and MinDate are DateTime values, so they are converted to and from the OLE
        /// Automation date form on each access.
        /// </summary>
        [DispId(4)]
        DateTime MaxDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        /// <summary>
        /// Nothing in this declaration orders MinDate against MaxDate. Any such rule is applied
        /// inside the control.
        /// </summary>
        [DispId(5)]
        DateTime MinDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// UpDown is a plain bool at DispId 6. Its effect is set by the control, not by this
        /// declaration.
        /// </summary>
        [DispId(6)]
        bool UpDown { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        /// <summary>
        /// Year through Second split the date and time into six int parts with DispIds 7 to 12.
        /// Each read or write is a separate dispatch call with no shared snapshot, so reading all
        /// six takes six round trips.
        /// </summary>
        [DispId(7)]
        int Year { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        [DispId(8)]
        int Month { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        [DispId(9)]
        int Day { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] set; }

        [DispId(10)]
        int Hour { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] set; }

        [DispId(11)]
        int Minute { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] set; }

        [DispId(12)]
        int Second { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] set; }

        /// <summary>
        /// ControlToolTip is DispId 70 here and on _DLabel, and ToolTipContext is 71 on both
        /// interfaces. The tooltip members keep the same numbers across the two controls.
        /// </summary>
        [DispId(70)]
        string ControlToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// ReCreateReparented carries DispId 10002000 on every control interface in this namespace
        /// that declares it, alongside ReCreated at 10001000 on the events side.
        /// </summary>
        [DispId(10002000)]
        bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// This property has a getter only, so code can use the returned object but cannot replace
        /// it. MarshalAs Interface means the result arrives as a COM object wrapped by the runtime.
        /// </summary>
        [DispId(71)]
        ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(71)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    /// <summary>
    /// This dispatch interface for the flat edit control declares three methods and no properties.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("C0DE1910-31B8-4F06-99A6-17A150A6FBE2"), System.Runtime.InteropServices.TypeLibType((System.Int16)4112), System.Runtime.InteropServices.InterfaceType((System.Int16)2), System.Reflection.DefaultMember("Text")]
    public interface _DFlatEdit {
        /// <summary>
        /// Mask and Literal are required BSTR inputs. Prompt is marked Optional and marshalled as a
        /// VARIANT (UnmanagedType.Struct), so it accepts any automation value. When a caller leaves
        /// it out, C# passes Type.Missing, which reaches the control as a missing argument rather
        /// than a default character.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(103)]
        void SetMask([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Mask, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Literal, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.Optional] object Prompt);

        /// <summary>
        /// AboutBox sits at the stock DispId -552 even on this interface, whose other two methods
        /// use the control-specific numbers 103 and 62.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-552)]
        void AboutBox();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(62)]
        void OLEDrag();
    }
    /// <summary>
    /// This events interface covers click, mouse, key and OLE drag-and-drop notifications. Its
    /// negative DispIds are the stock OLE event numbers, and the drag-and-drop events use
    /// control-specific numbers from 300 to 306.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("C0DE1910-B654-4763-A103-A3830E7E3B2D"), System.Runtime.InteropServices.TypeLibType(4096), System.Runtime.InteropServices.InterfaceType((System.Int16)2)]
    public interface _DFlatEditEvents {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
        void Change();

        /// <summary>
        /// DispId -600 is the standard DISPID_CLICK. The event carries no arguments, so the click
        /// position is available only through the mouse events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-600)]
        void Click();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-601)]
        void DblClick();

        /// <summary>
        /// x and y are pixel positions, as the OLE_XPOS_PIXELS and OLE_YPOS_PIXELS aliases record.
        /// All four parameters are by value, so a sink cannot alter them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-605)]
        void MouseDown(short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        /// <summary>
        /// MouseMove has the same parameter list as MouseDown and MouseUp, so one handler body can
        /// serve all three when it only needs the button, shift state and position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-606)]
        void MouseMove(short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        /// <summary>
        /// DispId -607 is the standard DISPID_MOUSEUP, completing the -605 to -607 run of stock
        /// mouse events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-607)]
        void MouseUp(short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-602)]
        void KeyDown(ref short KeyCode, short Shift);

        /// <summary>
        /// KeyAscii is the only parameter and is passed by reference. The value a sink leaves in it
        /// is what the control reads back after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-603)]
        void KeyPress(ref short KeyAscii);

        /// <summary>
        /// KeyUp has the same shape as KeyDown: KeyCode is by reference and writable by the sink,
        /// and Shift is by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-604)]
        void KeyUp(ref short KeyCode, short Shift);

        /// <summary>
        /// Data arrives as the DataObject interface and is marked In only. Effect is the one
        /// by-reference value the sink can pass back. The trailing state parameter is what this
        /// event has that OLEDragDrop lacks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(300)]
        void OLEDragOver([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, short state);

        /// <summary>
        /// OLEDragDrop has the same parameters as OLEDragOver minus state. Effect stays by
        /// reference, so the sink's final value returns to the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(301)]
        void OLEDragDrop([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        /// <summary>
        /// Data is In and Out by reference, so a sink may supply or replace the DataObject the
        /// control reads back. AllowedEffects is by reference too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(303)]
        void OLEStartDrag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref DataObject Data, ref int AllowedEffects);

        /// <summary>
        /// Effect is the only parameter and is passed by reference. Whatever the sink writes into
        /// it flows back to the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(304)]
        void OLECompleteDrag(ref int Effect);

        /// <summary>
        /// Both values are by reference. DefaultCursors is a bool that crosses as a VARIANT_BOOL
        /// inside the dispatch call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(305)]
        void OLEGiveFeedback(ref int Effect, ref bool DefaultCursors);

        /// <summary>
        /// Data is In only, while DataFormat is a by-reference short the sink may change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(306)]
        void OLESetData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] DataObject Data, ref short DataFormat);

        /// <summary>
        /// This ReCreated carries the same parameterless shape and DispId 10001000 as on every
        /// other events interface here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10001000)]
        void ReCreated();
    }
    /// <summary>
    /// The flat edit delegates follow the same one-per-event rule, with names built from the events
    /// interface name, the event name and EventHandler.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_ChangeEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_ClickEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_DblClickEventHandler();
    /// <summary>
    /// The KeyDown, KeyPress and KeyUp delegates keep their by-reference key parameters, matching
    /// the writable values of the event methods.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_KeyPressEventHandler(ref short KeyAscii);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_KeyUpEventHandler(ref short KeyCode, short Shift);
    /// <summary>
    /// The mouse delegates keep the ComAliasName labels on x and y. Those labels only name the
    /// parameters and do not alter how the values are passed.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_MouseDownEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_MouseMoveEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_MouseUpEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_OLECompleteDragEventHandler(ref int Effect);
    /// <summary>
    /// This delegate keeps DataObject with MarshalAs Interface and Effect as ref, so a subscriber
    /// sees the same data and can change the same value as a sink of OLEDragDrop.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_OLEDragDropEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
    /// <summary>
    /// Among the drag delegates, only the OLEDragOver one carries the trailing short state.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_OLEDragOverEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, short state);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_OLEGiveFeedbackEventHandler(ref int Effect, ref bool DefaultCursors);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_OLESetDataEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref short DataFormat);
    /// <summary>
    /// Data stays ref here, so a subscriber's replacement object can travel back through the event
    /// method's by-reference parameter.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_OLEStartDragEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref DataObject Data, ref int AllowedEffects);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFlatEditEvents_ReCreatedEventHandler();
    /// <summary>
    /// This dispatch interface for the form extender exposes two placement methods, AboutBox, and
    /// read-write properties for caption, transparency, dragging, closing, topmost state, client
    /// size limits and a region picture.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType((System.Int16)4112), System.Runtime.InteropServices.InterfaceType((System.Int16)2), System.Runtime.InteropServices.Guid("C0DE1910-771D-4652-8C75-7BE414CEA1E3")]
    public interface _DFormExtender {
        /// <summary>
        /// SavePlacement and RestorePlacement take the same three In-only BSTR strings in the same
        /// order, RegistryKey, AppName and Section. Neither returns a value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(16)]
        void SavePlacement([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RegistryKey, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string AppName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Section);

        /// <summary>
        /// RestorePlacement differs from SavePlacement only by DispId, 17 against 16. Swapping the
        /// two numbers would swap the operations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(17)]
        void RestorePlacement([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RegistryKey, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string AppName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Section);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-552)]
        void AboutBox();

        /// <summary>
        /// Caption is DispId 4 here, not the stock -518 that _DGroupBox and _DLabel use. A
        /// late-bound call copied from those interfaces would therefore miss this property.
        /// </summary>
        [DispId(4)]
        string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Transparency is a plain int, and this declaration sets no range on it, so any value is
        /// passed straight to the control.
        /// </summary>
        [DispId(1)]
        int Transparency { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        /// <summary>
        /// AllowDragClient, Closable and TopMost are bools at DispIds 2, 5 and 6. Each crosses as a
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(2)]
        bool AllowDragClient { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        [DispId(5)]
        bool Closable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        [DispId(6)]
        bool TopMost { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        /// <summary>
        /// The four client size limits are independent ints with DispIds 12 to 15. This interface
        /// does not tie each minimum to its maximum or state a unit.
        /// </summary>
        [DispId(12)]
        int ClientMinWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] set; }

        [DispId(13)]
        int ClientMinHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(13)] set; }

        [DispId(14)]
        int ClientMaxWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(14)] set; }

        [DispId(15)]
        int ClientMaxHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(15)] set; }

        /// <summary>
        /// ReCreateReparented uses the shared DispId 10002000 here as on the other control
        /// interfaces that declare it.
        /// </summary>
        [DispId(10002000)]
        bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// Region is typed as stdole.StdPicture with both a getter and a setter, so what is
        /// assigned must be a stdole picture object.
        /// </summary>
        [DispId(3)]
        stdole.StdPicture Region { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }
    }
    /// <summary>
    /// The form extender's events interface declares ReCreated alone, so a sink for it needs just
    /// one method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType(4096), System.Runtime.InteropServices.InterfaceType((System.Int16)2), System.Runtime.InteropServices.Guid("C0DE1910-B768-43F0-B9AF-C31CD2103724")]
    public interface _DFormExtenderEvents {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10001000)]
        void ReCreated();
    }
    /// <summary>
    /// This delegate is parameterless, like its counterparts for the other controls.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DFormExtenderEvents_ReCreatedEventHandler();
    /// <summary>
    /// This group box dispatch interface combines stock properties (Caption, Font, colours, hWnd,
    /// Enabled, RightToLeft) with control-specific styling at small positive DispIds.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType((System.Int16)4112), System.Runtime.InteropServices.InterfaceType((System.Int16)2), System.Runtime.InteropServices.Guid("C0DE1910-A1F7-4397-8CE5-B61747D56B8E")]
    public interface _DGroupBox {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-552)]
        void AboutBox();

        /// <summary>
        /// DispId -518 is the standard DISPID_CAPTION, also used by _DLabel.
        /// </summary>
        [DispId(-518)]
        string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(-512)]
        stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

        /// <summary>
        /// OLE_COLOR is an unsigned 32-bit value here, so a System.Drawing.Color must be converted,
        /// for example with ColorTranslator.ToOle, and its int result cast to uint. Color.Red gives
        /// 255, because OLE_COLOR keeps red in the low byte. A system colour converts to a negative
        /// int, so that cast has to be unchecked.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] set; }

        /// <summary>
        /// ForeColor takes the same OLE_COLOR conversion as BackColor, at the stock DispId -513.
        /// </summary>
        [DispId(-513)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] set; }

        /// <summary>
        /// The window handle is typed as int with stock DispId -515, as on the other control
        /// interfaces.
        /// </summary>
        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        [DispId(-514)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        /// <summary>
        /// Transparent is DispId 3 here and also DispId 3 on _DLabel.
        /// </summary>
        [DispId(3)]
        bool Transparent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        /// <summary>
        /// DispIds are scoped to each interface: UseVisualStyle is 5 here and 1 on _DHexEdit. A
        /// number cannot be carried from one interface to another without checking.
        /// </summary>
        [DispId(5)]
        bool UseVisualStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// Appearance uses the AppearanceStyle enum at DispId 6 here and at 9 on _DHexEdit. Any
        /// integer cast to the enum is sent unchanged.
        /// </summary>
        [DispId(6)]
        AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        /// <summary>
        /// BorderStyle is typed with GroupBoxBorderStyle, an enum used only by this interface among
        /// those shown.
        /// </summary>
        [DispId(11)]
        GroupBoxBorderStyle BorderStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] set; }

        /// <summary>
        /// DispId -611 is the standard DISPID_RIGHTTOLEFT, shared with _DLabel.
        /// </summary>
        [DispId(-611)]
        bool RightToLeft { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] set; }

        [DispId(10002000)]
        bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }
    }
    /// <summary>
    /// The group box events interface has mouse and key events plus ReCreated, but no Click or
    /// DblClick.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("C0DE1910-DF35-44EC-BDBD-94CD0B3BF4D8"), System.Runtime.InteropServices.TypeLibType(4096), System.Runtime.InteropServices.InterfaceType((System.Int16)2)]
    public interface _DGroupBoxEvents {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-605)]
        void MouseDown(short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-606)]
        void MouseMove(short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-607)]
        void MouseUp(short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        /// <summary>
        /// As on the other controls, KeyCode is by reference and Shift by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-602)]
        void KeyDown(ref short KeyCode, short Shift);

        /// <summary>
        /// KeyAscii is by reference, so a sink's replacement character code is what the control
        /// sees after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-603)]
        void KeyPress(ref short KeyAscii);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-604)]
        void KeyUp(ref short KeyCode, short Shift);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10001000)]
        void ReCreated();
    }
    /// <summary>
    /// The group box delegates mirror its seven event methods one to one, keeping ref on the key
    /// parameters.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DGroupBoxEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DGroupBoxEvents_KeyPressEventHandler(ref short KeyAscii);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DGroupBoxEvents_KeyUpEventHandler(ref short KeyCode, short Shift);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DGroupBoxEvents_MouseDownEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DGroupBoxEvents_MouseMoveEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DGroupBoxEvents_MouseUpEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DGroupBoxEvents_ReCreatedEventHandler();
    /// <summary>
    /// This dispatch interface for the hex editor puts data in and out through VARIANT methods and
    /// configures display through bool and int properties.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType((System.Int16)4112), System.Runtime.InteropServices.InterfaceType((System.Int16)2), System.Runtime.InteropServices.Guid("C0DE1910-7F70-434B-9679-BEAB0B8EC24A")]
    public interface _DHexEdit {
        /// <summary>
        /// Data is marshalled as a VARIANT (UnmanagedType.Struct), so a managed byte array travels
        /// as a SAFEARRAY of VT_UI1. The declaration itself accepts any object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10)]
        void SetData([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Data);

        /// <summary>
        /// GetData returns the VARIANT as object, so callers must check its runtime type, for
        /// example byte[], before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetData();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-552)]
        void AboutBox();

        [DispId(1)]
        bool UseVisualStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        /// <summary>
        /// ShowAddress, ShowHex and ShowAscii are separate bools at DispIds 2 to 4. Each is set by
        /// its own dispatch call.
        /// </summary>
        [DispId(2)]
        bool ShowAddress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        [DispId(3)]
        bool ShowHex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        [DispId(4)]
        bool ShowAscii { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        [DispId(5)]
        bool WideAddress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// BytePerRow is an int with no range set here, so zero or a negative value goes straight
        /// to the control.
        /// </summary>
        [DispId(6)]
        int BytePerRow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        [DispId(7)]
        bool Locked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        /// <summary>
        /// MaxLength is an int, and this declaration does not relate it to the read-only Length.
        /// </summary>
        [DispId(8)]
        int MaxLength { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        /// <summary>
        /// Appearance is DispId 9 on this interface, unlike 6 on _DGroupBox, because DispIds are
        /// scoped per interface.
        /// </summary>
        [DispId(9)]
        AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] set; }

        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        [DispId(-514)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        /// <summary>
        /// ForeColor and BackColor use the same OLE_COLOR uint conversion shown on _DGroupBox.
        /// </summary>
        [DispId(-513)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] set; }

        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] set; }

        /// <summary>
        /// ShowBorder uses DispId 40 and is a bool.
        /// </summary>
        [DispId(40)]
        bool ShowBorder { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(40)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(40)] set; }

        /// <summary>
        /// The two UpdateColorOnAppearanceChange flags at DispIds 110 and 111 are independent
        /// bools, so each must be set separately.
        /// </summary>
        [DispId(110)]
        bool UpdateBackColorOnAppearanceChange { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(110)] set; }

        [DispId(111)]
        bool UpdateForeColorOnAppearanceChange { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(111)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(111)] set; }

        [DispId(10002000)]
        bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// Length has a getter only, at DispId 11 between SetData at 10 and GetData at 12. This
        /// interface offers no way to assign it directly.
        /// </summary>
        [DispId(11)]
        int Length { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] get; }
    }
    /// <summary>
    /// The hex editor events interface declares ReCreated only, with the shared DispId 10001000.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType(4096), System.Runtime.InteropServices.InterfaceType((System.Int16)2), System.Runtime.InteropServices.Guid("C0DE1910-EF36-4585-941C-9FCC90A153B1")]
    public interface _DHexEditEvents {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10001000)]
        void ReCreated();
    }
    /// <summary>
    /// This delegate matches that single parameterless event.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DHexEditEvents_ReCreatedEventHandler();
    /// <summary>
    /// This dispatch interface for the label has stock appearance properties, text layout flags, an
    /// icon, markup and tooltip support.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType((System.Int16)4112), System.Runtime.InteropServices.InterfaceType((System.Int16)2), System.Runtime.InteropServices.Guid("C0DE1910-A03D-4B53-8C43-AA02C1AAFEA9")]
    public interface _DLabel {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-552)]
        void AboutBox();

        /// <summary>
        /// BackColor is an OLE_COLOR uint at stock DispId -501, so it takes the same conversion as
        /// on the group box.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] set; }

        /// <summary>
        /// The label's Caption uses the stock DispId -518, like the group box and unlike the form
        /// extender's DispId 4.
        /// </summary>
        [DispId(-518)]
        string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(-514)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        [DispId(-512)]
        stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

        [DispId(-513)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] set; }

        /// <summary>
        /// Alignment is typed with the AlignmentStyle enum, which crosses as its underlying
        /// integer.
        /// </summary>
        [DispId(2)]
        AlignmentStyle Alignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        [DispId(3)]
        bool Transparent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        /// <summary>
        /// UseMnemonic takes DispId 1, and WordWrap, AutoEllipsis and AutoSize use 4, 5 and 6.
        /// </summary>
        [DispId(1)]
        bool UseMnemonic { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        [DispId(4)]
        bool WordWrap { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        [DispId(-611)]
        bool RightToLeft { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] set; }

        [DispId(5)]
        bool AutoEllipsis { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// The icon crosses as a COM interface in both directions, so any object assigned must be
        /// an ImageManagerIcon COM object.
        /// </summary>
        [DispId(13)]
        ImageManagerIcon Icon { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(13)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// EnableMarkup at DispId 24 sits next to the read-only MarkupContext at 25.
        /// </summary>
        [DispId(24)]
        bool EnableMarkup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(24)] set; }

        [DispId(70)]
        string ControlToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(10002000)]
        bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// MarkupContext has a getter only and returns a wrapped COM interface, so it can be used
        /// but not replaced.
        /// </summary>
        [DispId(25)]
        MarkupContext MarkupContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(25)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// ToolTipContext is DispId 71 and get-only here, the same as on _DDateTimePicker.
        /// </summary>
        [DispId(71)]
        ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(71)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// AutoSize is a bool at DispId 6. Here it is the last declared member, though declaration
        /// order has no effect on a dispinterface.
        /// </summary>
        [DispId(6)]
        bool AutoSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }
    }
}
