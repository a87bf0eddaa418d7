/*
 * Declares how .NET code reaches a family of native ActiveX controls (a check box, a button, a
 * combo box and a color picker) and receives their events through COM late binding. Each ComImport
 * dispatch interface says which DispId a call goes to; the runtime turns every call or property
 * access into an IDispatch invocation on the native object. The event interfaces list what the
 * controls fire. Each ComVisible(false) delegate copies one event method's parameters exactly, so
 * a .NET handler has the same shape as the dispatch call it answers. The enums give typed names to
 * the integer option values that the tab, tooltip and tag cloud settings pass across the same
 * boundary.
 */
namespace XtremeSuiteControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Reflection;

    /// <summary>
    /// Outgoing event interface of the check box: the control calls these methods on a connected
    /// sink through IDispatch, so the DispIds must match what the control fires or the sink never
    /// hears the event.
    /// </summary>
    [ComImport, Guid("C0DE1910-08CC-4B3D-82EA-3B7BE0CF1117"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DCheckBoxEvents
    {
        /// <summary>
        /// The negative DispIds -600 to -607 are the standard OLE stock event ids for click, key
        /// and mouse events, shared by the combo box and color picker event interfaces below.
        /// </summary>
        [DispId(-600)]
        void Click();
        /// <summary>
        /// KeyCode is passed by reference, so a handler can overwrite it and the new value goes
        /// back to the firing control. Shift is a plain value copy.
        /// </summary>
        [DispId(-602)]
        void KeyDown(ref short KeyCode, short Shift);
        [DispId(-603)]
        void KeyPress(ref short KeyAscii);
        [DispId(-604)]
        void KeyUp(ref short KeyCode, short Shift);
        /// <summary>
        /// x and y are typed int but aliased to the stdole pixel coordinate types, so they are
        /// client pixels, not twips. Button and Shift are 16-bit values, as the OLE event signature
        /// requires.
        /// </summary>
        [DispId(-605)]
        void MouseDown(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [DispId(-606)]
        void MouseMove(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [DispId(-607)]
        void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        /// <summary>
        /// Unlike OLEDragDrop, the drag-over call also carries a state argument. Effect is by
        /// reference so the sink can write back the drop effect it accepts.
        /// </summary>
        [DispId(300)]
        void OLEDragOver([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, short state);
        /// <summary>
        /// Same parameters as OLEDragOver minus state; Data arrives as a COM interface pointer
        /// because of the MarshalAs(Interface) marshaling.
        /// </summary>
        [DispId(301)]
        void OLEDragDrop([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        /// <summary>
        /// DispId 10001000 is outside the stock range and is declared with this same id in the
        /// combo box and color picker event interfaces below.
        /// </summary>
        [DispId(10001000)]
        void ReCreated();
    }

    /// <summary>
    /// This delegate and the ones after it each match one _DCheckBoxEvents method parameter for
    /// parameter, ref modifiers included. Changing one without the other breaks the one-to-one
    /// forwarding of an event to its handler. ComVisible(false) keeps them out of any exported type
    /// library.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DCheckBoxEvents_ClickEventHandler();

    [ComVisible(false)]
    public delegate void _DCheckBoxEvents_KeyDownEventHandler(ref short KeyCode, short Shift);

    [ComVisible(false)]
    public delegate void _DCheckBoxEvents_KeyPressEventHandler(ref short KeyAscii);

    [ComVisible(false)]
    public delegate void _DCheckBoxEvents_KeyUpEventHandler(ref short KeyCode, short Shift);

    [ComVisible(false)]
    public delegate void _DCheckBoxEvents_MouseDownEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    [ComVisible(false)]
    public delegate void _DCheckBoxEvents_MouseMoveEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    [ComVisible(false)]
    public delegate void _DCheckBoxEvents_MouseUpEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    /// <summary>
    /// Keeps the ref Effect of the interface method, so a handler's write to Effect reaches the
    /// caller that invoked the delegate.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DCheckBoxEvents_OLEDragDropEventHandler([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    [ComVisible(false)]
    public delegate void _DCheckBoxEvents_OLEDragOverEventHandler([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, short state);

    [ComVisible(false)]
    public delegate void _DCheckBoxEvents_ReCreatedEventHandler();

    /// <summary>
    /// Control interface of the check box. DefaultMember names Value as the member that
    /// reflection-based default access resolves to.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C0DE1910-E671-4AE7-9D30-7FCC691B24FC"), DefaultMember("Value")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DCheckBox
    {
        [DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// Dispatch interface of the button. Calls go through IDispatch by DispId, so the order of
    /// members here does not matter, only their ids.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C0DE1910-F036-40C6-8589-63F3E8E8880B")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DButton
    {
        /// <summary>
        /// -551 and -552 are the standard OLE DISPIDs for performing a click and showing the about
        /// box. The same -552 id appears on every control interface here.
        /// </summary>
        [DispId(-551)]
        void DoClick();
        [DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// Several names share a value and the enum has no Flags attribute. Enum.ToString and
    /// Enum.GetName may return any of the names bound to a shared value, so code should compare
    /// values rather than names.
    /// </summary>
    [Guid("C0DE1910-7CEF-4AA1-9A08-9A9824A7AD32")]
    public enum XTPTabColorStyle
    {
        xtpTabColorDefault = 1,
        /// <summary>
        /// 0xffff sets all of the low 16 bits. Every other member here is a single bit at or below
        /// 0x1000, so each one is contained in this value, e.g. 0x800 &amp; 0xffff == 0x800.
        /// </summary>
        xtpTabColorAll = 0xffff,
        xtpTabColorOffice2003 = 4,
        xtpTabColorOffice2007 = 0x20,
        xtpTabColorOffice2007Access = 0x80,
        /// <summary>
        /// Alias of xtpTabColorOffice2007Access (both 0x80). A switch may contain only one case
        /// label for 0x80, whichever name it uses.
        /// </summary>
        xtpTabColorAccess2007 = 0x80,
        xtpTabColorResource = 0x20,
        xtpTabColorVisualStudio = 2,
        xtpTabColorVisualStudio2003 = 2,
        xtpTabColorVisualStudio2005 = 0x10,
        xtpTabColorVisualStudio2008 = 0x40,
        xtpTabColorVisualStudio2010 = 0x100,
        xtpTabColorVisualStudio2012 = 0x200,
        xtpTabColorVisualStudio2012Dark = 0x400,
        xtpTabColorOffice2013 = 0x800,
        xtpTabColorOffice2016 = 0x800,
        xtpTabColorVisualStudio2015 = 0x1000,
        xtpTabColorWhidbey = 0x10,
        xtpTabColorWinNative = 8,
        xtpTabColorWinXP = 8
    }

    /// <summary>
    /// None is 0, so a zero or default-initialized field of this type reads as
    /// xtpTabItemButtonNone.
    /// </summary>
    [Guid("C0DE1910-E456-4CEC-A41E-69D6DD2BBAE2")]
    public enum XTPTabItemButtonFlags
    {
        xtpTabItemButtonAlways = 2,
        xtpTabItemButtonNone = 0,
        xtpTabItemButtonSelected = 1
    }

    /// <summary>
    /// Left is 0 while Center, Right and VCenter are the distinct bits 1, 2 and 4. A combined value
    /// such as 1 | 4 = 5 therefore has no single named member.
    /// </summary>
    [Guid("C0DE1910-5681-4B83-A834-C4551418D20A")]
    public enum XTPTabDrawTextFormat
    {
        xtpTabDrawTextCenter = 1,
        xtpTabDrawTextLeft = 0,
        xtpTabDrawTextRight = 2,
        xtpTabDrawTextVCenter = 4
    }

    /// <summary>
    /// Never is 0, so a default-initialized value disables tooltips. Always is 1 and ShrinkedOnly
    /// is 2.
    /// </summary>
    [Guid("C0DE1910-F776-4251-88B2-F2ECC87F1DAD")]
    public enum XTPTabToolTipBehaviour
    {
        xtpTabToolTipAlways = 1,
        xtpTabToolTipNever = 0,
        xtpTabToolTipShrinkedOnly = 2
    }

    /// <summary>
    /// Top is 0 and the values run 0 to 3 in the order top, left, bottom, right, not in declaration
    /// order.
    /// </summary>
    [Guid("C0DE1910-27B1-46B0-89DC-647642C7DAA1")]
    public enum XTPTabPosition
    {
        xtpTabPositionBottom = 2,
        xtpTabPositionLeft = 1,
        xtpTabPositionRight = 3,
        xtpTabPositionTop = 0
    }

    /// <summary>
    /// Values run 0 to 5 without gaps: AutoSize 0, SizeToFit 1, Fixed 2, Compressed 3, MultiRow 4,
    /// Rotated 5.
    /// </summary>
    [Guid("C0DE1910-4020-4D56-B2B9-2D9D9223A29A")]
    public enum XTPTabLayoutStyle
    {
        xtpTabLayoutAutoSize = 0,
        xtpTabLayoutCompressed = 3,
        xtpTabLayoutFixed = 2,
        xtpTabLayoutMultiRow = 4,
        xtpTabLayoutRotated = 5,
        xtpTabLayoutSizeToFit = 1
    }

    /// <summary>
    /// Border is 0, so it is the value of an uninitialized field, and None is 2, not 0.
    /// </summary>
    [Guid("C0DE1910-C302-41AD-A8F4-E24584633F1A")]
    public enum XTPTabClientFrame
    {
        xtpTabFrameBorder = 0,
        xtpTabFrameNone = 2,
        xtpTabFrameSingleLine = 1
    }

    /// <summary>
    /// Identifies a navigation button by index: Left 0, Right 1, Close 2. The separate
    /// XTPTabNavigateButtonFlags below sets when such a button is shown.
    /// </summary>
    [Guid("C0DE1910-4700-44D7-844A-8E77479A1EE0")]
    public enum XTPTabNavigateButton
    {
        xtpTabNavigateButtonClose = 2,
        xtpTabNavigateButtonLeft = 0,
        xtpTabNavigateButtonRight = 1
    }

    /// <summary>
    /// Same numbering pattern as XTPTabItemButtonFlags: None 0, Automatic 1, Always 2.
    /// </summary>
    [Guid("C0DE1910-6ABA-4431-BACD-8A2067B80E58")]
    public enum XTPTabNavigateButtonFlags
    {
        xtpTabNavigateButtonAlways = 2,
        xtpTabNavigateButtonAutomatic = 1,
        xtpTabNavigateButtonNone = 0
    }

    /// <summary>
    /// Every member is 0x1000000 plus a small index from 0 to 7, so the high part is shared and
    /// only the low byte differs.
    /// </summary>
    [Guid("C0DE1910-A6AC-4623-A691-69523EC9F428")]
    public enum XTPTabOneNoteColor
    {
        /// <summary>
        /// Blue is index 0, so subtracting 0x1000000 from any member gives its index, e.g. Red
        /// 0x1000003 - 0x1000000 = 3.
        /// </summary>
        xtpTabColorBlue = 0x1000000,
        xtpTabColorCyan = 0x1000005,
        xtpTabColorGreen = 0x1000002,
        xtpTabColorMagenta = 0x1000007,
        xtpTabColorOrange = 0x1000006,
        xtpTabColorPurple = 0x1000004,
        xtpTabColorRed = 0x1000003,
        xtpTabColorYellow = 0x1000001
    }

    /// <summary>
    /// Many appearance names and theme names map to one number, e.g. xtpTabAppearanceVisualStudio,
    /// xtpTabAppearanceVisualStudio2003 and xtpTabThemeVisualStudio2003 are all 5. Values cover 0
    /// to 15 with no gap.
    /// </summary>
    [Guid("C0DE1910-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPTabAppearanceStyle
    {
        xtpTabAppearanceExcel = 7,
        xtpTabAppearanceFlat = 6,
        xtpTabAppearancePropertyPage = 0,
        xtpTabAppearancePropertyPage2003 = 3,
        xtpTabAppearancePropertyPage2007 = 10,
        xtpTabAppearancePropertyPageAccess2007 = 11,
        xtpTabAppearancePropertyPageFlat = 2,
        xtpTabAppearancePropertyPageSelected = 1,
        xtpTabAppearanceStateButtons = 4,
        xtpTabAppearanceVisio = 8,
        xtpTabAppearanceVisualStudio = 5,
        xtpTabAppearanceVisualStudio2003 = 5,
        xtpTabAppearanceVisualStudio2005 = 9,
        xtpTabAppearanceVisualStudio2010 = 12,
        xtpTabAppearanceVisualStudio2012 = 13,
        xtpTabAppearanceVisualStudio2015 = 15,
        /// <summary>
        /// The xtpTabTheme names below add no new values; each repeats a number already declared
        /// above, such as 7 for Excel.
        /// </summary>
        xtpTabThemeExcel2003 = 7,
        xtpTabThemeOffice2013 = 14,
        xtpTabThemeOffice2016 = 14,
        xtpTabThemeVisualStudio2003 = 5,
        xtpTabThemeVisualStudio2005 = 9,
        xtpTabThemeVisualStudio2010 = 12,
        xtpTabThemeVisualStudio2012 = 13,
        xtpTabThemeVisualStudio2015 = 15
    }

    /// <summary>
    /// None is 0 and the other icons are 1 to 3, so a default value shows no icon.
    /// </summary>
    [Guid("C0DE1910-EFBF-4AFF-B22D-BE33E8082BD3")]
    public enum XTPToolTipIcon
    {
        xtpToolTipIconError = 3,
        xtpToolTipIconInfo = 1,
        xtpToolTipIconNone = 0,
        xtpToolTipIconWarning = 2
    }

    /// <summary>
    /// Standard is 0, the default for an unset field. Values run 0 to 8.
    /// </summary>
    [Guid("C0DE1910-B35E-475C-A137-D4F6EB712324")]
    public enum XTPToolTipStyle
    {
        xtpToolTipBalloon = 1,
        xtpToolTipHTML = 6,
        xtpToolTipLuna = 4,
        xtpToolTipMarkup = 7,
        xtpToolTipOffice = 2,
        /// <summary>
        /// Office2013 and Office2016 are both 8, so the two names cannot be told apart once
        /// converted to a number.
        /// </summary>
        xtpToolTipOffice2013 = 8,
        xtpToolTipOffice2016 = 8,
        xtpToolTipResource = 5,
        xtpToolTipRTF = 3,
        xtpToolTipStandard = 0
    }

    /// <summary>
    /// None is 0, Alpha 1, Numeric 2.
    /// </summary>
    [Guid("C0DE1910-AB3C-4D7A-8F21-E7E8407A7CAA")]
    public enum XTPTagCloudSort
    {
        xtpTagCloudAlpha = 1,
        xtpTagCloudNone = 0,
        xtpTagCloudNumeric = 2
    }

    /// <summary>
    /// Combo box control interface. Item methods take an int Index. The get_/set_ pairs are indexed
    /// property accessors, so they have to be called as methods from C#.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C0DE1910-4B48-4867-A5CB-966532041492")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DComboBox
    {
        /// <summary>
        /// Index and Data are marshaled as VARIANTs and marked Optional. When a caller omits them,
        /// the interop layer passes a missing-argument VARIANT rather than null or zero.
        /// </summary>
        [DispId(13)]
        void AddItem([MarshalAs(UnmanagedType.BStr)] string Item, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Index, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Data);
        [DispId(14)]
        void Clear();
        [DispId(16)]
        void RemoveItem(int Index);
        /// <summary>
        /// The get_ItemData and set_ItemData accessors share DispId 20. A dispatch call picks
        /// between them only by property-get versus property-put, so the ids must stay equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_ItemData(int Index);
        /// <summary>
        /// p1 is the value to store for the item at Index, sent as a VARIANT, so any
        /// COM-marshalable type can be attached to an item.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20), SpecialName]
        void set_ItemData(int Index, [In, MarshalAs(UnmanagedType.Struct)] object p1);
        /// <summary>
        /// Searches starting at IndexStart for String. Exact selects exact-match mode, and the int
        /// result comes straight back from the control.
        /// </summary>
        [DispId(0x15)]
        int FindItem(int IndexStart, [MarshalAs(UnmanagedType.BStr)] string String, bool Exact);
        /// <summary>
        /// Same accessor pattern as ItemData on DispId 0x1c, with BSTR marshaling on the returned
        /// and stored strings.
        /// </summary>
        [DispId(0x1c), SpecialName]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_MarkupList(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x1c), SpecialName]
        void set_MarkupList(int Index, [MarshalAs(UnmanagedType.BStr)] string p1);
        [DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// Combo box events. Click and the key events reuse the stock ids, while Change and DropDown
    /// use the control's own ids 1 and 2.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("C0DE1910-63FA-4657-95D5-F8C2B25BBD4B"), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface _DComboBoxEvents
    {
        [DispId(-600)]
        void Click();
        [DispId(-602)]
        void KeyDown(ref short KeyCode, short Shift);
        [DispId(-603)]
        void KeyPress(ref short KeyAscii);
        [DispId(-604)]
        void KeyUp(ref short KeyCode, short Shift);
        /// <summary>
        /// DispId 1 is specific to this control, unlike the negative stock ids around it.
        /// </summary>
        [DispId(1)]
        void Change();
        /// <summary>
        /// -601 is the standard OLE double-click DISPID. Only the combo box event interface
        /// declares it here.
        /// </summary>
        [DispId(-601)]
        void DblClick();
        [DispId(2)]
        void DropDown();
        [DispId(10001000)]
        void ReCreated();
    }

    /// <summary>
    /// Combo box delegates follow the same rule as the check box ones: each copies its
    /// _DComboBoxEvents method's parameters exactly.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DComboBoxEvents_ChangeEventHandler();

    [ComVisible(false)]
    public delegate void _DComboBoxEvents_ClickEventHandler();

    [ComVisible(false)]
    public delegate void _DComboBoxEvents_DblClickEventHandler();

    [ComVisible(false)]
    public delegate void _DComboBoxEvents_DropDownEventHandler();

    [ComVisible(false)]
    public delegate void _DComboBoxEvents_KeyDownEventHandler(ref short KeyCode, short Shift);

    [ComVisible(false)]
    public delegate void _DComboBoxEvents_KeyPressEventHandler(ref short KeyAscii);

    [ComVisible(false)]
    public delegate void _DComboBoxEvents_KeyUpEventHandler(ref short KeyCode, short Shift);

    [ComVisible(false)]
    public delegate void _DComboBoxEvents_ReCreatedEventHandler();

    /// <summary>
    /// Color picker events: the stock click, key and mouse set plus ReCreated, with no drag or
    /// change events.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("C0DE1910-D2C0-4C36-A3C5-9739EA1B7831"), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface _DColorPickerEvents
    {
        [DispId(-600)]
        void Click();
        [DispId(10001000)]
        void ReCreated();
        [DispId(-602)]
        void KeyDown(ref short KeyCode, short Shift);
        [DispId(-603)]
        void KeyPress(ref short KeyAscii);
        [DispId(-604)]
        void KeyUp(ref short KeyCode, short Shift);
        [DispId(-605)]
        void MouseDown(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [DispId(-606)]
        void MouseMove(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [DispId(-607)]
        void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
    }

    /// <summary>
    /// These delegates mirror _DColorPickerEvents one for one, so MouseDown's by-value pixel
    /// coordinates and KeyDown's by-ref KeyCode stay as declared there.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DColorPickerEvents_ClickEventHandler();

    [ComVisible(false)]
    public delegate void _DColorPickerEvents_KeyDownEventHandler(ref short KeyCode, short Shift);

    [ComVisible(false)]
    public delegate void _DColorPickerEvents_KeyPressEventHandler(ref short KeyAscii);

    [ComVisible(false)]
    public delegate void _DColorPickerEvents_KeyUpEventHandler(ref short KeyCode, short Shift);

    [ComVisible(false)]
    public delegate void _DColorPickerEvents_MouseDownEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    [ComVisible(false)]
    public delegate void _DColorPickerEvents_MouseMoveEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    [ComVisible(false)]
    public delegate void _DColorPickerEvents_MouseUpEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    [ComVisible(false)]
    public delegate void _DColorPickerEvents_ReCreatedEventHandler();

    /// <summary>
    /// Color picker interface. Unlike the other control interfaces it exposes properties, each
    /// routed through the DispId on both its accessors. MethodCodeType.Runtime means the accessors
    /// have no managed body and are carried out by the COM runtime.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C0DE1910-4AE7-47F4-BEA6-8F376D7947B2")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DColorPicker
    {
        [DispId(-552)]
        void AboutBox();
        /// <summary>
        /// DispId 0x48 (72) and GetSelectedAsLong's 0x49 (73) follow the tooltip ids 70 and 71
        /// declared below.
        /// </summary>
        [DispId(0x48)]
        void SetNoColor();
        /// <summary>
        /// Returns the selection as a signed 32-bit int, while SelectedColor below exposes it as an
        /// unsigned OLE_COLOR.
        /// </summary>
        [DispId(0x49)]
        int GetSelectedAsLong();

        /// <summary>
        /// -518 is the standard Caption DISPID. Both accessors marshal the string as a BSTR.
        /// </summary>
        [DispId(-518)]
        string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(-512)]
        stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

        /// <summary>
        /// OLE_COLOR is a 32-bit unsigned value, hence uint. Converting to System.Drawing.Color
        /// takes ColorTranslator.FromOle, not Color.FromArgb, because the byte order differs.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] set; }

        /// <summary>
        /// -515 is the standard window-handle DISPID. The handle is typed as a 32-bit int through
        /// the OLE_HANDLE alias.
        /// </summary>
        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        [DispId(-514)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        [DispId(3)]
        bool Transparent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        [DispId(4)]
        bool FlatStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        [DispId(5)]
        bool UseVisualStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// Typed with AppearanceStyle, which the dispatch call carries as an integer.
        /// </summary>
        [DispId(6)]
        AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        /// <summary>
        /// SelectedColor and DefaultColor use the same OLE_COLOR uint form as BackColor, so the
        /// same FromOle conversion applies.
        /// </summary>
        [DispId(26)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint SelectedColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(26)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(26)] set; }

        [DispId(27)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint DefaultColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(27)] set; }

        /// <summary>
        /// The two Show flags are plain booleans on DispIds 30 and 31.
        /// </summary>
        [DispId(30)]
        bool ShowAutomaticColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(30)] set; }

        [DispId(31)]
        bool ShowMoreColors { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(31)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(31)] set; }

        [DispId(70)]
        string ControlToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Uses DispId 10002000, in the same high private range as the ReCreated event's 10001000.
        /// </summary>
        [DispId(10002000)]
        bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// Read-only: only a getter is declared, and the result is marshaled as a COM interface
        /// pointer rather than copied.
        /// </summary>
        [DispId(71)]
        ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(71)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
