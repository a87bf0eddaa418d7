// Declarations of the command bars type library that the project's files use and that the other
// files of this folder do not hold: coclass interfaces, dispatch interfaces, enums and the command
// ids of XTPControlId. Types that another interop part declares are taken from there, not declared
// again: IToolTipContext, XTPToolTipIcon and XTPToolTipStyle from QuaroNix, XTPTabColorStyle,
// XTPTabClientFrame, XTPTabToolTipBehaviour and TabManagerMargin from XtremeSuiteControls.
// Members are reached by DispId through IDispatch; ids below 200 are the ones the wrappers and the
// other files give, ids from 201 on are numbered here.
#pragma warning disable 1591


namespace XtremeCommandBars {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1910-A899-4393-364A-CE07AAD69B9C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _DCommandBars : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard COM id for a collection's enumerator. The custom marshaler
        /// turns the returned IEnumVARIANT into a .NET IEnumerator, so foreach can walk the command
        /// bars. FRestricted keeps the member out of scripting views, and new hides the inherited
        /// IEnumerable.GetEnumerator, so calls through this interface reach the control.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Calls on this dispinterface go through IDispatch::Invoke by DispId. The C# name can be
        /// renamed freely, but the id must stay as the control defines it. The getter and setter
        /// share id 5 and differ only in the property-get and property-put flags. Values come from
        /// XTPVisualTheme below.
        /// </summary>
        [DispId(5)]
        XTPVisualTheme VisualTheme {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Both accessors pass the icon collection as a COM interface pointer, so assigning sends
        /// another ImageManagerIcons object to the control. GlobalSettings.Icons returns the same
        /// type at DispId 413, but only as a getter.
        /// </summary>
        [DispId(29)]
        ImageManagerIcons Icons {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set;
        }
        
        /// <summary>
        /// An enum crosses as its underlying int. A value cast from an arbitrary int is therefore
        /// sent unchecked, and only the control decides what to do with it.
        /// </summary>
        [DispId(30)]
        XTPScaleMode ScaleMode {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Through IDispatch a bool travels as a VARIANT_BOOL. The setter takes effect on the
        /// control as soon as the Invoke call returns.
        /// </summary>
        [DispId(46)]
        bool RightToLeft {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// IStatusBar declares its own SetAllCaps under id 249, the same id this interface uses for
        /// its SetAllCaps method. That is allowed because ids are looked up on the object being
        /// called, not across the library.
        /// </summary>
        [DispId(69)]
        bool IsAllCaps {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// This property at id 71 and the AllowFrameTransparency method at id 250 are separate
        /// dispatch members. Each is its own Invoke call with its own id.
        /// </summary>
        [DispId(71)]
        bool IsAllowFrameTransparency {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// The id lies far from its neighbours. Keep it exactly as written, because Invoke matches
        /// the number and nothing else.
        /// </summary>
        [DispId(10002000)]
        bool ReCreateReparented {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only, so assigning to Count does not compile. With the DispId 0 indexer it lets a
        /// loop walk the bars by position instead of through the enumerator.
        /// </summary>
        [DispId(1)]
        int Count {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member, so bars[i] in C# calls the control's
        /// default property. Whether the first index is 0 or 1 is the control's rule, not this
        /// declaration's, so check it before looping up to Count.
        /// </summary>
        [DispId(0)]
        CommandBar this[[In()] int index] {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// The result is wrapped as MenuBar, which is IMenuBar under the same Guid. That view has
        /// Controls, Visible and docking calls but no Title or Position.
        /// </summary>
        [DispId(4)]
        MenuBar ActiveMenuBar {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Returns the shortcut table. Entries go in through IKeyBindings.Add, which takes three
        /// ints, or through AddShortcut, which takes a command id and a shortcut string.
        /// </summary>
        [DispId(10)]
        KeyBindings KeyBindings {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// The options object is fetched, not assigned. Changing one of its switches, such as
        /// UpdatePeriod, is a call on that object and not on this one.
        /// </summary>
        [DispId(12)]
        CommandBarsOptions Options {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Read-only. ShowTabWorkspace at DispId 213 is the method form: it takes a bool and also
        /// returns a TabWorkspace.
        /// </summary>
        [DispId(22)]
        TabWorkspace TabWorkspace {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Returns the status bar. Its panes are created by IStatusBar.AddPane and found again by
        /// FindPane using the same integer id.
        /// </summary>
        [DispId(25)]
        StatusBar StatusBar {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// MessageBarClosed in the event interfaces, at DispId 275, hands a MessageBar of this type
        /// back to the handler, so the handler can compare it with this object.
        /// </summary>
        [DispId(28)]
        MessageBar MessageBar {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// The result is a CommandBarControls collection. It is read through Count at DispId 316
        /// and the DispId 0 indexer declared on ICommandBarControls.
        /// </summary>
        [DispId(27)]
        CommandBarControls DesignerControls {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// CommandBarsGlobalSettings carries a CoClass attribute naming
        /// CommandBarsGlobalSettingsClass. Its License property has only a setter, so it can be
        /// written but never read back.
        /// </summary>
        [DispId(33)]
        CommandBarsGlobalSettings GlobalSettings {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(40)]
        CommandBarControl CustomizedControl {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Typed as this library's ToolTipContext, which extends QuaroNix.IToolTipContext with
        /// Style and MaxTipWidth. IStatusBar has its own ToolTipContext getter at DispId 355.
        /// </summary>
        [DispId(42)]
        ToolTipContext ToolTipContext {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Read-only. TrackingModeChanged at DispId 268 in the event interfaces passes a CommandBar
        /// together with a bool mode.
        /// </summary>
        [DispId(43)]
        bool TrackingMode {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(44)]
        CommandBar FocusedCommandBar {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Returns the action collection. ICommandBarActions.Add creates an action from an int id
        /// and four strings. The parameterless EnableActions at DispId 236 is a separate call on
        /// this interface.
        /// </summary>
        [DispId(54)]
        CommandBarActions Actions {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Returns the paint settings object. IPaintManager declares FlatToolBar, ShowShadow and
        /// RefreshMetrics at DispId 385.
        /// </summary>
        [DispId(55)]
        PaintManager PaintManager {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(61)]
        CommandBarsContextMenus ContextMenus {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// IRecentFileList offers Add by file name, Remove by index, a settable MaxSize, a
        /// read-only Count and a DispId 0 indexer returning RecentFileListItem.
        /// </summary>
        [DispId(64)]
        RecentFileList RecentFileList {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// The name crosses as a BSTR and the position as an XTPBarPosition int. The result is the
        /// same CommandBar type the indexer returns. Id 201 is also an Add method on IRibbonGroup,
        /// ICommandBarActions, IKeyBindings and IRecentFileList, each with different parameters;
        /// ids are resolved only on the object being called.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBar Add([In(), MarshalAs(UnmanagedType.BStr)] string name, [In()] XTPBarPosition position);
        
        /// <summary>
        /// MarshalAs Struct sends the object as a VARIANT, so any COM-marshalable value compiles
        /// here. The C# compiler does not check what kind of image list is passed.
        /// </summary>
        [DispId(202)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddImageList([In(), MarshalAs(UnmanagedType.Struct)] object imageList);
        
        /// <summary>
        /// Results come back through four out ints, so every call needs four variables, for example
        /// GetClientRect(out int l, out int t, out int r, out int b). Nothing is returned through
        /// the method's own value.
        /// </summary>
        [DispId(203)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetClientRect(out int left, out int top, out int right, out int bottom);
        
        /// <summary>
        /// Takes no arguments and returns nothing. ITabToolBar declares its own RecalcLayout under
        /// the unrelated id 32.
        /// </summary>
        [DispId(204)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RecalcLayout();
        
        /// <summary>
        /// The icon handle, command id and image state all go as plain 32-bit ints, and alpha as a
        /// VARIANT_BOOL. Nothing in the declaration validates them before the call.
        /// </summary>
        [DispId(205)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddIconHandle([In()] int icon, [In()] int command, [In()] int imageState, [In()] bool alpha);
        
        /// <summary>
        /// All three arguments are optional VARIANTs. A C# caller may omit any of them; the
        /// compiler then passes Type.Missing, which reaches the control as a missing parameter.
        /// </summary>
        [DispId(206)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SaveCommandBars([In(), Optional(), MarshalAs(UnmanagedType.Struct)] object registryKey, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object appName, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object section);
        
        /// <summary>
        /// Takes the same optional trio as SaveCommandBars, in the same order: registryKey,
        /// appName, section.
        /// </summary>
        [DispId(207)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadCommandBars([In(), Optional(), MarshalAs(UnmanagedType.Struct)] object registryKey, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object appName, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object section);
        
        /// <summary>
        /// Both arguments are optional VARIANTs. fileNameOrResource therefore accepts a string or
        /// any other marshalable value, and instance may be left out.
        /// </summary>
        [DispId(208)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadDesignerBars([In(), Optional(), MarshalAs(UnmanagedType.Struct)] object fileNameOrResource, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object instance);
        
        /// <summary>
        /// All four criteria are optional VARIANTs, so FindControl() with no arguments compiles and
        /// sends four missing parameters. The result is a CommandBarControl interface, which is
        /// null when the control returns no object.
        /// </summary>
        [DispId(209)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarControl FindControl([In(), Optional(), MarshalAs(UnmanagedType.Struct)] object type, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object id, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object visible, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object recursive);
        
        /// <summary>
        /// _DImageManager declares AboutBox under the same id 210.
        /// </summary>
        [DispId(210)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
        
        /// <summary>
        /// The bar goes in as a CommandBar interface pointer, with x, y and an XTPBarPosition. A
        /// bar from Add or CreateCommandBar has the matching type.
        /// </summary>
        [DispId(211)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DockToolBar([In()] CommandBar toolBar, [In()] int x, [In()] int y, [In()] XTPBarPosition position);
        
        /// <summary>
        /// The color comes back as an unsigned 32-bit value. SetSpecialColor at id 222 takes the
        /// same index enum and a uint. SpecialColorChanged at id 260 is an argument-less event.
        /// </summary>
        [DispId(212)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        uint GetSpecialColor([In()] XTPColorManagerColor index);
        
        /// <summary>
        /// One call both passes the show flag in and returns the TabWorkspace as an interface
        /// pointer. The result can be used straight away without reading the TabWorkspace property.
        /// </summary>
        [DispId(213)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TabWorkspace ShowTabWorkspace([In()] bool show);
        
        /// <summary>
        /// control goes in as a VARIANT. The four out ints carry a rectangle back in the same left,
        /// top, right, bottom order that GetClientRect uses.
        /// </summary>
        [DispId(214)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MoveAlignedControl([In(), MarshalAs(UnmanagedType.Struct)] object control, out int left, out int top, out int right, out int bottom);
        
        /// <summary>
        /// profile is a BSTR. The three bools travel by value in the order restoreControls,
        /// restoreOptions, silent, so swapping two of them still compiles.
        /// </summary>
        [DispId(215)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadStateFromString([In(), MarshalAs(UnmanagedType.BStr)] string profile, [In()] bool restoreControls, [In()] bool restoreOptions, [In()] bool silent);
        
        /// <summary>
        /// The three bools are saveControls, saveOnlyCustomized and saveOptions, in that order. The
        /// state returns as a BSTR that the marshaler converts to a managed string.
        /// </summary>
        [DispId(216)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveStateToString([In()] bool saveControls, [In()] bool saveOnlyCustomized, [In()] bool saveOptions);
        
        [DispId(217)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableCustomization([In()] bool enable);
        
        /// <summary>
        /// Both bools are positional. enable comes first and defaultYes second.
        /// </summary>
        [DispId(218)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableDefaultResetCustomizedToolbarChoice([In()] bool enable, [In()] bool defaultYes);
        
        /// <summary>
        /// The return value is unmarshaled from a VARIANT into object. The caller gets whatever the
        /// VARIANT held and must cast it.
        /// </summary>
        [DispId(219)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDispatch();
        
        /// <summary>
        /// Window handles here go as 32-bit ints, the same as in AttachToWindow at id 232 and the
        /// four *Handle methods at ids 238, 239, 245 and 246.
        /// </summary>
        [DispId(220)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetMDIClient([In()] int hWnd);
        
        [DispId(221)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ClosePopups();
        
        /// <summary>
        /// Takes the same XTPColorManagerColor index as GetSpecialColor, plus the new color as a
        /// uint.
        /// </summary>
        [DispId(222)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetSpecialColor([In()] XTPColorManagerColor index, [In()] uint color);
        
        /// <summary>
        /// Takes the same name and position pair as Add at id 201, but the result is typed
        /// DialogBar rather than CommandBar.
        /// </summary>
        [DispId(223)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DialogBar AddDialogBar([In(), MarshalAs(UnmanagedType.BStr)] string name, [In()] XTPBarPosition position);
        
        /// <summary>
        /// profile and state are BSTRs. options is an optional interface parameter, so leaving it
        /// out makes the C# compiler pass null rather than Type.Missing.
        /// </summary>
        [DispId(224)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadStateFromXMLString([In(), MarshalAs(UnmanagedType.BStr)] string profile, [In(), MarshalAs(UnmanagedType.BStr)] string state, [In(), Optional(), MarshalAs(UnmanagedType.Interface)] StateOptions options);
        
        /// <summary>
        /// The XML text returns as a BSTR string. As with the load call, an omitted options
        /// argument is sent as null.
        /// </summary>
        [DispId(225)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveStateToXMLString([In(), MarshalAs(UnmanagedType.BStr)] string profile, [In(), Optional(), MarshalAs(UnmanagedType.Interface)] StateOptions options);
        
        /// <summary>
        /// Returns the StateOptions object that LoadStateFromXMLString, SaveStateToXMLString and
        /// DoPropExchange take as their optional last argument.
        /// </summary>
        [DispId(226)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StateOptions CreateStateOptions();
        
        /// <summary>
        /// A PropExchange can come from CommandBarsGlobalSettingsClass.CreatePropExchange.
        /// IImageManagerIcons reuses id 227 for a one-argument DoPropExchange.
        /// </summary>
        [DispId(227)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DoPropExchange([In()] PropExchange pPX, [In(), Optional(), MarshalAs(UnmanagedType.Interface)] StateOptions options);
        
        [DispId(228)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DeleteAll();
        
        /// <summary>
        /// The result is typed CommandBar, not MenuBar. ActiveMenuBar at DispId 4 gives the
        /// IMenuBar view instead.
        /// </summary>
        [DispId(229)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBar AddMenuBar([In(), MarshalAs(UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// Returns TabToolBar, the coclass interface over ITabToolBar. It shares ITabToolBar's Guid
        /// and names TabToolBarClass as its CoClass.
        /// </summary>
        [DispId(230)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TabToolBar AddTabToolBar([In(), MarshalAs(UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// Returns IRibbonBar. On it, tabs come from InsertTab, and each tab's groups come from
        /// Groups.InsertGroup.
        /// </summary>
        [DispId(231)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RibbonBar AddRibbonBar([In(), MarshalAs(UnmanagedType.BStr)] string name);
        
        [DispId(232)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AttachToWindow([In()] int hWnd);
        
        /// <summary>
        /// activeTab is a plain int. The declaration gives it no range.
        /// </summary>
        [DispId(233)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowCustomizeDialog([In()] int activeTab);
        
        [DispId(234)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableOffice2007Frame([In()] bool enable);
        
        /// <summary>
        /// IRibbonBar also uses id 235 for an EnableFrameTheme, but one that takes no argument.
        /// Which of the two runs depends on the object called, not on the name.
        /// </summary>
        [DispId(235)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableFrameTheme([In()] bool enable);
        
        /// <summary>
        /// Takes no arguments. It is a separate member from the read-only Actions collection at
        /// DispId 54.
        /// </summary>
        [DispId(236)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableActions();
        
        /// <summary>
        /// Takes an int id and returns a CommandBarGalleryItems interface. That interface declares
        /// no members of its own here beyond its base.
        /// </summary>
        [DispId(237)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarGalleryItems CreateGalleryItems([In()] int id);
        
        [DispId(238)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableOffice2007FrameHandle([In()] int hWnd);
        
        [DispId(239)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableFrameThemeHandle([In()] int hWnd);
        
        /// <summary>
        /// className goes as a BSTR. The result is a CommandBarControl interface, which is null
        /// when the control returns no object.
        /// </summary>
        [DispId(240)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarControl CreateCommandBarControl([In(), MarshalAs(UnmanagedType.BStr)] string className);
        
        /// <summary>
        /// Creates a bar from a BSTR class name. The result can then be handed to AddCustomBar at
        /// id 247 together with a name and position.
        /// </summary>
        [DispId(241)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBar CreateCommandBar([In(), MarshalAs(UnmanagedType.BStr)] string className);
        
        /// <summary>
        /// Returns an int straight from the dispatch result. Its meaning is left to the control.
        /// </summary>
        [DispId(242)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ContextHelp();
        
        /// <summary>
        /// Takes no arguments. OLEStartDrag and OLECompleteDrag in the event interfaces, at ids 276
        /// and 277, take their data by reference.
        /// </summary>
        [DispId(243)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OLEDrag();
        
        /// <summary>
        /// Returns MiniToolBar, which exposes Controls, PopupContextMenu and PopupMiniToolBar.
        /// </summary>
        [DispId(244)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MiniToolBar AddMiniToolBar([In(), MarshalAs(UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// Has the same int handle signature as EnableOffice2007FrameHandle at id 238, but a
        /// different id.
        /// </summary>
        [DispId(245)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DisableOffice2007FrameHandle([In()] int hWnd);
        
        [DispId(246)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DisableFrameThemeHandle([In()] int hWnd);
        
        /// <summary>
        /// The bar goes in first as a CommandBar interface, then the name as a BSTR, then the
        /// position as an XTPBarPosition.
        /// </summary>
        [DispId(247)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddCustomBar([In()] CommandBar commandBar, [In(), MarshalAs(UnmanagedType.BStr)] string name, [In()] XTPBarPosition position);
        
        [DispId(248)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableToolbarComposition([In()] bool enable);
        
        /// <summary>
        /// A single by-value bool.
        /// </summary>
        [DispId(249)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetAllCaps([In()] bool setAllCaps);
        
        [DispId(250)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AllowFrameTransparency([In()] bool setAllowTransparency);
        
        /// <summary>
        /// Returns a bool from the dispatch result. The XTPBackImage argument travels as its int
        /// value.
        /// </summary>
        [DispId(251)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetOfficeSetBackImage([In()] XTPBackImage backImage);
    }
    
    [Guid("C0DE1910-DDB0-EC13-61C4-70A6DA2853B5")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _DCommandBarsFrame : System.Collections.IEnumerable {
        
        /// <summary>
        /// Same enumerator declaration as on _DCommandBars. _DCommandBarsFrame does not derive from
        /// _DCommandBars, so a method taking one type won't accept the other, even though the ids
        /// and signatures below repeat.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// CommandBarsFrame is the coclass interface over this dispinterface and shares its Guid,
        /// just as CommandBars does over _DCommandBars.
        /// </summary>
        [DispId(5)]
        XTPVisualTheme VisualTheme {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Icons here is id 29, the same as on _DCommandBars, while _DImageManager exposes Icons at
        /// id 1. Each is resolved on its own object.
        /// </summary>
        [DispId(29)]
        ImageManagerIcons Icons {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set;
        }
        
        [DispId(30)]
        XTPScaleMode ScaleMode {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(46)]
        bool RightToLeft {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(69)]
        bool IsAllCaps {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(71)]
        bool IsAllowFrameTransparency {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(10002000)]
        bool ReCreateReparented {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// foreach through GetEnumerator and a for loop over Count with this[i] reach the bars
        /// through different ids: -4, versus 1 and 0.
        /// </summary>
        [DispId(1)]
        int Count {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(0)]
        CommandBar this[[In()] int index] {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(4)]
        MenuBar ActiveMenuBar {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(10)]
        KeyBindings KeyBindings {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(12)]
        CommandBarsOptions Options {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(22)]
        TabWorkspace TabWorkspace {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(25)]
        StatusBar StatusBar {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(28)]
        MessageBar MessageBar {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(27)]
        CommandBarControls DesignerControls {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(33)]
        CommandBarsGlobalSettings GlobalSettings {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(40)]
        CommandBarControl CustomizedControl {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(42)]
        ToolTipContext ToolTipContext {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(43)]
        bool TrackingMode {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(44)]
        CommandBar FocusedCommandBar {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(54)]
        CommandBarActions Actions {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(55)]
        PaintManager PaintManager {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(61)]
        CommandBarsContextMenus ContextMenus {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(64)]
        RecentFileList RecentFileList {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Same name and position signature as _DCommandBars.Add. A CommandBar from either
        /// interface has the same managed type.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBar Add([In(), MarshalAs(UnmanagedType.BStr)] string name, [In()] XTPBarPosition position);
        
        [DispId(202)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddImageList([In(), MarshalAs(UnmanagedType.Struct)] object imageList);
        
        [DispId(203)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetClientRect(out int left, out int top, out int right, out int bottom);
        
        [DispId(204)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RecalcLayout();
        
        [DispId(205)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddIconHandle([In()] int icon, [In()] int command, [In()] int imageState, [In()] bool alpha);
        
        /// <summary>
        /// The three optional VARIANTs work as on _DCommandBars. Any omitted argument goes as
        /// Type.Missing.
        /// </summary>
        [DispId(206)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SaveCommandBars([In(), Optional(), MarshalAs(UnmanagedType.Struct)] object registryKey, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object appName, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object section);
        
        [DispId(207)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadCommandBars([In(), Optional(), MarshalAs(UnmanagedType.Struct)] object registryKey, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object appName, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object section);
        
        [DispId(208)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadDesignerBars([In(), Optional(), MarshalAs(UnmanagedType.Struct)] object fileNameOrResource, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object instance);
        
        /// <summary>
        /// To pass only the id, use a named argument, for example FindControl(id:
        /// XTPControlId.FILE_SAVE). That boxes 1731 into a VARIANT, and type, visible and recursive
        /// go as missing.
        /// </summary>
        [DispId(209)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarControl FindControl([In(), Optional(), MarshalAs(UnmanagedType.Struct)] object type, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object id, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object visible, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object recursive);
        
        [DispId(210)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
        
        [DispId(211)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DockToolBar([In()] CommandBar toolBar, [In()] int x, [In()] int y, [In()] XTPBarPosition position);
        
        [DispId(212)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        uint GetSpecialColor([In()] XTPColorManagerColor index);
        
        [DispId(213)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TabWorkspace ShowTabWorkspace([In()] bool show);
        
        [DispId(214)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MoveAlignedControl([In(), MarshalAs(UnmanagedType.Struct)] object control, out int left, out int top, out int right, out int bottom);
        
        /// <summary>
        /// profile is a BSTR and the three bools are positional, just as on _DCommandBars.
        /// </summary>
        [DispId(215)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadStateFromString([In(), MarshalAs(UnmanagedType.BStr)] string profile, [In()] bool restoreControls, [In()] bool restoreOptions, [In()] bool silent);
        
        [DispId(216)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveStateToString([In()] bool saveControls, [In()] bool saveOnlyCustomized, [In()] bool saveOptions);
        
        [DispId(217)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableCustomization([In()] bool enable);
        
        [DispId(218)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableDefaultResetCustomizedToolbarChoice([In()] bool enable, [In()] bool defaultYes);
        
        [DispId(219)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDispatch();
        
        [DispId(220)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetMDIClient([In()] int hWnd);
        
        [DispId(221)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ClosePopups();
        
        [DispId(222)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetSpecialColor([In()] XTPColorManagerColor index, [In()] uint color);
        
        [DispId(223)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DialogBar AddDialogBar([In(), MarshalAs(UnmanagedType.BStr)] string name, [In()] XTPBarPosition position);
        
        /// <summary>
        /// options is optional and defaults to null when omitted; profile and state are required
        /// BSTRs.
        /// </summary>
        [DispId(224)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadStateFromXMLString([In(), MarshalAs(UnmanagedType.BStr)] string profile, [In(), MarshalAs(UnmanagedType.BStr)] string state, [In(), Optional(), MarshalAs(UnmanagedType.Interface)] StateOptions options);
        
        [DispId(225)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveStateToXMLString([In(), MarshalAs(UnmanagedType.BStr)] string profile, [In(), Optional(), MarshalAs(UnmanagedType.Interface)] StateOptions options);
        
        [DispId(226)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StateOptions CreateStateOptions();
        
        [DispId(227)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DoPropExchange([In()] PropExchange pPX, [In(), Optional(), MarshalAs(UnmanagedType.Interface)] StateOptions options);
        
        [DispId(228)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DeleteAll();
        
        [DispId(229)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBar AddMenuBar([In(), MarshalAs(UnmanagedType.BStr)] string name);
        
        [DispId(230)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TabToolBar AddTabToolBar([In(), MarshalAs(UnmanagedType.BStr)] string name);
        
        [DispId(231)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RibbonBar AddRibbonBar([In(), MarshalAs(UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// The handle is a 32-bit int, as elsewhere in this library.
        /// </summary>
        [DispId(232)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AttachToWindow([In()] int hWnd);
        
        [DispId(233)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowCustomizeDialog([In()] int activeTab);
        
        [DispId(234)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableOffice2007Frame([In()] bool enable);
        
        /// <summary>
        /// Takes a bool here. IRibbonBar's EnableFrameTheme under the same id takes none.
        /// </summary>
        [DispId(235)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableFrameTheme([In()] bool enable);
        
        [DispId(236)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableActions();
        
        [DispId(237)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarGalleryItems CreateGalleryItems([In()] int id);
        
        [DispId(238)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableOffice2007FrameHandle([In()] int hWnd);
        
        [DispId(239)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableFrameThemeHandle([In()] int hWnd);
        
        [DispId(240)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarControl CreateCommandBarControl([In(), MarshalAs(UnmanagedType.BStr)] string className);
        
        [DispId(241)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBar CreateCommandBar([In(), MarshalAs(UnmanagedType.BStr)] string className);
        
        [DispId(242)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ContextHelp();
        
        [DispId(243)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OLEDrag();
        
        [DispId(244)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MiniToolBar AddMiniToolBar([In(), MarshalAs(UnmanagedType.BStr)] string name);
        
        [DispId(245)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DisableOffice2007FrameHandle([In()] int hWnd);
        
        [DispId(246)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DisableFrameThemeHandle([In()] int hWnd);
        
        [DispId(247)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddCustomBar([In()] CommandBar commandBar, [In(), MarshalAs(UnmanagedType.BStr)] string name, [In()] XTPBarPosition position);
        
        [DispId(248)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableToolbarComposition([In()] bool enable);
        
        [DispId(249)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetAllCaps([In()] bool setAllCaps);
        
        [DispId(250)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AllowFrameTransparency([In()] bool setAllowTransparency);
        
        /// <summary>
        /// Returns a bool from the dispatch result. The XTPBackImage enum crosses as an int.
        /// </summary>
        [DispId(251)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetOfficeSetBackImage([In()] XTPBackImage backImage);
    }
    
    [Guid("C0DE1910-EEB7-A3B0-8C57-B605678930B6")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _DImageManager {
        
        /// <summary>
        /// This interface uses id 1 for Icons, whereas the command bars interfaces use id 29. Code
        /// must not copy the id across when declaring a similar member.
        /// </summary>
        [DispId(1)]
        ImageManagerIcons Icons {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set;
        }
        
        /// <summary>
        /// Parameterless query returning a bool through the dispatch result.
        /// </summary>
        [DispId(252)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool IsAlphaIconsSupported();
        
        [DispId(210)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
    }
    
    [Guid("C0DE1910-2A97-DAA5-9E47-85F62F0C60F9")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _DCommandBarsEvents {
        
        /// <summary>
        /// Event interface: the control calls these methods on a client sink, so the client
        /// implements them, and incoming Invoke calls are matched by these DispIds. Execute passes
        /// a CommandBarControl whose Id, at DispId 282, is an int that can be compared with the
        /// XTPControlId constants.
        /// </summary>
        [DispId(253)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Execute([In()] CommandBarControl control);
        
        /// <summary>
        /// Receives a CommandBarControl by value. Changes are made through that object's settable
        /// properties, such as Enabled, Visible or Checked.
        /// </summary>
        [DispId(254)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Update([In()] CommandBarControl control);
        
        /// <summary>
        /// Carries no arguments, so a handler has to read any sizes it needs from the control
        /// itself.
        /// </summary>
        [DispId(255)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Resize();
        
        /// <summary>
        /// The four sides arrive by reference. Values the handler assigns are passed back to the
        /// control when the handler returns.
        /// </summary>
        [DispId(256)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetClientBordersWidth(ref int left, ref int top, ref int right, ref int bottom);
        
        [DispId(257)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ControlSelected([In()] CommandBarControl control);
        
        /// <summary>
        /// Receives the CommandBar being prepared. Its Controls collection can be read through
        /// Count and the DispId 0 indexer.
        /// </summary>
        [DispId(258)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void InitCommandsPopup([In()] CommandBar commandBar);
        
        /// <summary>
        /// The four ints arrive by value, unlike the ref parameters of GetClientBordersWidth.
        /// Assigning to them in the handler does not reach the control.
        /// </summary>
        [DispId(259)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ResizeClient([In()] int left, [In()] int top, [In()] int right, [In()] int bottom);
        
        [DispId(260)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SpecialColorChanged();
        
        /// <summary>
        /// Passed by reference, so the handler can move the rectangle edges and the control
        /// receives the new values.
        /// </summary>
        [DispId(261)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RepositionAlignedControls(ref int left, ref int top, ref int right, ref int bottom);
        
        /// <summary>
        /// Receives a CustomizeOptions object. Its four bool properties, such as AllowNewToolbars,
        /// can be set during the handler.
        /// </summary>
        [DispId(262)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Customization([In()] CustomizeOptions options);
        
        [DispId(263)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ToolBarVisibleChanged([In()] CommandBar toolBar);
        
        [DispId(264)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ControlRButtonUp([In()] CommandBarControl control);
        
        [DispId(265)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CustomizationDone();
        
        /// <summary>
        /// keyCode is by reference and can be replaced by the handler. shift is by value and
        /// read-only in effect.
        /// </summary>
        [DispId(266)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CommandBarKeyDown(ref int keyCode, [In()] int shift);
        
        /// <summary>
        /// Passes two bars: the toolbar and a popup CommandBar. Both are interface pointers, not
        /// copies.
        /// </summary>
        [DispId(267)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ToolBarContextMenu([In()] CommandBar toolBar, [In()] CommandBar popup);
        
        /// <summary>
        /// Passes the bar and a bool mode. The TrackingMode property at DispId 43 reads the same
        /// setting from the command bars object.
        /// </summary>
        [DispId(268)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void TrackingModeChanged([In()] CommandBar commandBar, [In()] bool mode);
        
        [DispId(269)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CustomizationResetToolBar([In()] CommandBar toolBar);
        
        [DispId(270)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CustomizationAddToolBar([In()] CommandBar toolBar);
        
        [DispId(271)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CustomizationDeleteToolBar([In()] CommandBar toolBar);
        
        /// <summary>
        /// notifyData arrives as a by-value VARIANT. handled is a by-reference VARIANT, so a
        /// handler can assign it, for example handled = true, and the control sees the new value.
        /// </summary>
        [DispId(272)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ControlNotify([In()] CommandBarControl control, [In()] int code, [In(), MarshalAs(UnmanagedType.Struct)] object notifyData, ref object handled);
        
        /// <summary>
        /// id is by reference, so the handler supplies the value by assigning to it.
        /// </summary>
        [DispId(273)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetActiveDocumentID(ref int id);
        
        [DispId(274)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CustomizationResetAll();
        
        /// <summary>
        /// Hands back the MessageBar involved. It has the same type the MessageBar property at
        /// DispId 28 returns.
        /// </summary>
        [DispId(275)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MessageBarClosed([In()] MessageBar messageBar);
        
        /// <summary>
        /// Both data and allowedEffects are by reference. The handler can supply the drag payload
        /// as a VARIANT and change the allowed effects int.
        /// </summary>
        [DispId(276)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OLEStartDrag(ref object data, ref int allowedEffects);
        
        /// <summary>
        /// effect is by reference, so the handler sees the current value and may overwrite it.
        /// </summary>
        [DispId(277)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OLECompleteDrag(ref int effect);
        
        /// <summary>
        /// Takes no arguments. The ReCreateReparented property at id 10002000 is a separate member
        /// and is not linked to it by any shown call.
        /// </summary>
        [DispId(278)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ReCreated();
    }
    
    [Guid("C0DE1910-05DA-804C-C473-1CDCF574D847")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _DCommandBarsFrameEvents {
        
        /// <summary>
        /// Same event set and ids as _DCommandBarsEvents. Neither interface derives from the other,
        /// so a sink class meant for both has to implement each one.
        /// </summary>
        [DispId(253)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Execute([In()] CommandBarControl control);
        
        [DispId(254)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Update([In()] CommandBarControl control);
        
        [DispId(255)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Resize();
        
        /// <summary>
        /// As in the non-frame events, the four sides are by reference and can be changed by the
        /// handler.
        /// </summary>
        [DispId(256)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetClientBordersWidth(ref int left, ref int top, ref int right, ref int bottom);
        
        [DispId(257)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ControlSelected([In()] CommandBarControl control);
        
        [DispId(258)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void InitCommandsPopup([In()] CommandBar commandBar);
        
        [DispId(259)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ResizeClient([In()] int left, [In()] int top, [In()] int right, [In()] int bottom);
        
        [DispId(260)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SpecialColorChanged();
        
        [DispId(261)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RepositionAlignedControls(ref int left, ref int top, ref int right, ref int bottom);
        
        [DispId(262)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Customization([In()] CustomizeOptions options);
        
        [DispId(263)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ToolBarVisibleChanged([In()] CommandBar toolBar);
        
        [DispId(264)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ControlRButtonUp([In()] CommandBarControl control);
        
        [DispId(265)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CustomizationDone();
        
        /// <summary>
        /// keyCode is passed by reference and shift by value, as in _DCommandBarsEvents.
        /// </summary>
        [DispId(266)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CommandBarKeyDown(ref int keyCode, [In()] int shift);
        
        [DispId(267)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ToolBarContextMenu([In()] CommandBar toolBar, [In()] CommandBar popup);
        
        [DispId(268)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void TrackingModeChanged([In()] CommandBar commandBar, [In()] bool mode);
        
        [DispId(269)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CustomizationResetToolBar([In()] CommandBar toolBar);
        
        [DispId(270)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CustomizationAddToolBar([In()] CommandBar toolBar);
        
        [DispId(271)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CustomizationDeleteToolBar([In()] CommandBar toolBar);
        
        /// <summary>
        /// handled is a by-reference VARIANT here as well. The handler's assignment is what the
        /// control reads back.
        /// </summary>
        [DispId(272)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ControlNotify([In()] CommandBarControl control, [In()] int code, [In(), MarshalAs(UnmanagedType.Struct)] object notifyData, ref object handled);
        
        [DispId(273)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetActiveDocumentID(ref int id);
        
        [DispId(274)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CustomizationResetAll();
        
        [DispId(275)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MessageBarClosed([In()] MessageBar messageBar);
        
        [DispId(276)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OLEStartDrag(ref object data, ref int allowedEffects);
        
        [DispId(277)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OLECompleteDrag(ref int effect);
        
        [DispId(278)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ReCreated();
    }
    
    [Guid("C0DE1910-0AE6-2B7F-54C0-1A5BAB5D851D")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _DImageManagerEvents {
    }
    
    [Guid("C0DE1910-2592-0072-2C43-573816E73641")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ITabToolBarEvents {
    }
    
    [Guid("C0DE1910-C332-354B-A69B-EAE44F55B011")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ITabWorkspaceEvents {
    }
    
    [ComVisible(false)]
    public partial interface ITabToolBarEvents_Event {
    }
    
    [ComVisible(false)]
    public partial interface ITabWorkspaceEvents_Event {
    }
    
    [Guid("C0DE1910-B78F-92BF-CBB7-147F80788DA7")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ITabToolBar : System.Collections.IEnumerable {
        
        /// <summary>
        /// ITabToolBar numbers its members with small ids of its own, such as 8, 14 and 17, unlike
        /// ICommandBar's EnableDocking at 325. Flags combine by bitwise or, for example
        /// xtpFlagAlignTop | xtpFlagAlignBottom = 0x3.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableDocking([In()] XTPToolBarFlags dwFlags);
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Delete();
        
        /// <summary>
        /// Id 17 matches ICommandBar.GetWindowRect. The rectangle comes back through four out ints
        /// in left, top, right, bottom order.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetWindowRect(out int Left, out int Top, out int Right, out int Bottom);
        
        /// <summary>
        /// Width and height go as two ints. GetIconWidth and GetIconHeight, at ids 43 and 44, read
        /// them back one at a time.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetIconSize([In()] int cx, [In()] int cy);
        
        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetIconWidth();
        
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetIconHeight();
        
        /// <summary>
        /// Takes four optional VARIANT criteria, as on the command bars object, but under id 11
        /// here instead of 209.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarControl FindControl([In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Type, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Id, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Visible, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Recursive);
        
        /// <summary>
        /// Argument order is Add, then Remove, both XTPMenuBarFlags.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetFlags([In()] XTPMenuBarFlags Add, [In()] XTPMenuBarFlags Remove);
        
        /// <summary>
        /// Argument order is Remove, then Add, the reverse of SetFlags just above. Both arguments
        /// are XTPCommandBarStyle, so swapping them still compiles and asks for the opposite
        /// change.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ModifyStyle([In()] XTPCommandBarStyle Remove, [In()] XTPCommandBarStyle Add);
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RedrawBar();
        
        [DispId(32)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RecalcLayout();
        
        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Takes an insertion index and a category caption, and returns the TabControlItem created
        /// for it.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TabControlItem InsertCategory([In()] int Index, [In(), MarshalAs(UnmanagedType.BStr)] string Category);
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Removes by int index, not by TabControlItem. The index must be worked out before the
        /// call.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveCategory([In()] int Index);
        
        [DispId(105)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void UpdateTabs();
    }
    
    [Guid("C0DE1910-B78F-92BF-CBB7-147F80788DA7")]
    [CoClass(typeof(TabToolBarClass))]
    [ComImport()]
    public partial interface TabToolBar : ITabToolBar {
    }
    
    [Guid("C0DE1910-ED2B-9676-8480-259F08E4CD3D")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ITabWorkspace : System.Collections.IEnumerable {
        
        /// <summary>
        /// ITabWorkspace members here use small ids, such as 5, 6, 0 and 9. The second part of this
        /// interface further down uses ids from 393 to 418.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableGroups();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Refresh();
        
        /// <summary>
        /// DispId 0 makes Item the default member, but because it is declared as a method, C# calls
        /// it as Item(i), not ws[i].
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TabControlItem Item([In()] int Index);
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// x and y go as ints. The result is null when no tab item comes back.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TabControlItem HitTest([In()] int x, [In()] int y);
        
        /// <summary>
        /// XTPWorkspaceCommand has no named values below, so callers pass an int cast to it, for
        /// example (XTPWorkspaceCommand)n.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DoWorkspaceCommand([In()] XTPWorkspaceCommand Id);
        
        /// <summary>
        /// Takes the same kind of cast value as DoWorkspaceCommand and returns a bool from the
        /// dispatch result.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool IsWorkspaceCommandEnabled([In()] XTPWorkspaceCommand Id);
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TabControlItem FindItem([In()] int hWnd);
        
        /// <summary>
        /// Returns a group number as an int. MoveToGroup at id 24 takes a group in the same int
        /// form.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int FindGroup([In()] TabControlItem pItem);
        
        /// <summary>
        /// Horiz is a positional bool after the item.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CreateGroup([In()] TabControlItem Item, [In()] bool Horiz);
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MoveToGroup([In()] TabControlItem Item, [In()] int Group);
        
        /// <summary>
        /// Show comes first and then an int command id, both by value.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowNewWindowTab([In()] bool Show, [In()] int Command);
    }
    
    [Guid("C0DE1910-ED2B-9676-8480-259F08E4CD3D")]
    [CoClass(typeof(TabWorkspaceClass))]
    [ComImport()]
    public partial interface TabWorkspace : ITabWorkspace {
    }
    
    [Guid("C0DE1910-2615-0847-B075-36CE51D5FFDE")]
    [CoClass(typeof(ToolTipContextClass))]
    [ComImport()]
    public partial interface ToolTipContext : QuaroNix.IToolTipContext {
        
        /// <summary>
        /// Id 279 also belongs to ICommandBarControl.Style, which has a different type,
        /// XTPButtonStyle. Since ids are per object, the two never collide.
        /// </summary>
        [DispId(279)]
        QuaroNix.XTPToolTipStyle Style {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// An int width, with no range given in the declaration.
        /// </summary>
        [DispId(280)]
        int MaxTipWidth {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    [Guid("C0DE1910-4F53-182A-9B24-EB2B74B96192")]
    [ComImport()]
    public partial interface TabControlItem : ITabControlItem {
    }
    
    [Guid("C0DE1910-976E-D751-5E27-909CBE483249")]
    [ComImport()]
    public partial interface CommandBar : ICommandBar {
    }
    
    [Guid("C0DE1910-602C-2B9C-4388-A6E0B4ED7474")]
    [ComImport()]
    public partial interface CommandBarControl : ICommandBarControl {
    }
    
    [Guid("C0DE1910-D445-C9BB-6FA7-0E7AD38CE272")]
    [ComImport()]
    public partial interface CommandBarControls : ICommandBarControls {
    }
    
    [Guid("C0DE1910-50B5-185D-4747-C3409A8B22E8")]
    [ComImport()]
    public partial interface CommandBarPopup : ICommandBarPopup {
    }
    
    [Guid("C0DE1910-0994-B90F-62DD-09DD83413101")]
    [ComImport()]
    public partial interface CommandBarEdit : ICommandBarEdit {
    }
    
    [Guid("C0DE1910-5DD0-A0B1-FB50-87D4FDE2446C")]
    [ComImport()]
    public partial interface CommandBarComboBox : ICommandBarComboBox {
    }
    
    [Guid("C0DE1910-0D2F-210D-98EB-EF1C1AB00008")]
    [ComImport()]
    public partial interface CommandBarCheckBox : ICommandBarCheckBox {
    }
    
    [Guid("C0DE1910-ED02-70B1-C84E-1035839682A7")]
    [ComImport()]
    public partial interface CommandBarControlCustom : ICommandBarControlCustom {
    }
    
    [Guid("C0DE1910-9C8D-A711-0577-673399D4B726")]
    [ComImport()]
    public partial interface CommandBarGallery : ICommandBarGallery {
    }
    
    [Guid("C0DE1910-23FD-68A1-2B3A-2C1C6C54CDF6")]
    [ComImport()]
    public partial interface CommandBarGalleryItems : ICommandBarGalleryItems {
    }
    
    [Guid("C0DE1910-7661-05AE-769A-9A81E6E0C766")]
    [ComImport()]
    public partial interface CommandBarsContextMenus : ICommandBarsContextMenus {
    }
    
    [Guid("C0DE1910-D9E2-5DBD-8A13-9ABDB9DD2881")]
    [CoClass(typeof(CommandBarsGlobalSettingsClass))]
    [ComImport()]
    public partial interface CommandBarsGlobalSettings : ICommandBarsGlobalSettings {
    }
    
    [Guid("C0DE1910-62DD-41B8-4D1F-777CED38F642")]
    [ComImport()]
    public partial interface CommandBarsOptions : ICommandBarsOptions {
    }
    
    [Guid("C0DE1910-CA77-73BB-31C5-AD5D18795A1A")]
    [ComImport()]
    public partial interface CustomizeOptions : ICustomizeOptions {
    }
    
    [Guid("C0DE1910-F00E-AC93-EFE0-56773013488C")]
    [ComImport()]
    public partial interface DialogBar : IDialogBar {
    }
    
    [Guid("C0DE1910-F2DE-7CC0-D8D3-A51AED768FE9")]
    [ComImport()]
    public partial interface FrameShadow : IFrameShadow {
    }
    
    [Guid("C0DE1910-79F1-2068-AC66-1D1C0CF37EF8")]
    [ComImport()]
    public partial interface FrameShadowManager : IFrameShadowManager {
    }
    
    [Guid("C0DE1910-B2AF-718D-9C3F-CDCC29A0CE6A")]
    [ComImport()]
    public partial interface FrameShadows : IFrameShadows {
    }
    
    [Guid("C0DE1910-E41C-4123-378B-B682B40FC786")]
    [ComImport()]
    public partial interface StatusBar : IStatusBar {
    }
    
    [Guid("C0DE1910-34B0-66EB-C24C-CFDBBCE17854")]
    [ComImport()]
    public partial interface StatusBarPane : IStatusBarPane {
    }
    
    [Guid("C0DE1910-B47B-AACF-0B6A-A39D65189C92")]
    [ComImport()]
    public partial interface RibbonBar : IRibbonBar {
    }
    
    [Guid("C0DE1910-A527-B2D4-F0B1-D063B1A8123E")]
    [ComImport()]
    public partial interface RibbonTab : IRibbonTab {
    }
    
    [Guid("C0DE1910-9C68-00B2-2CD0-054B459A261D")]
    [ComImport()]
    public partial interface RibbonGroup : IRibbonGroup {
    }
    
    [Guid("C0DE1910-1168-A957-BCE1-EE6AA5FAFB85")]
    [ComImport()]
    public partial interface StateOptions : IStateOptions {
    }
    
    [Guid("C0DE1910-2EFA-BC27-9D92-D53B43430A03")]
    [ComImport()]
    public partial interface CommandBarAction : ICommandBarAction {
    }
    
    [Guid("C0DE1910-EA9B-468D-2075-85477200B008")]
    [ComImport()]
    public partial interface CommandBarActions : ICommandBarActions {
    }
    
    [Guid("C0DE1910-CEF1-6B4A-F29D-03B9AA9BD670")]
    [ComImport()]
    public partial interface ImageManagerIcons : IImageManagerIcons {
    }
    
    [Guid("C0DE1910-A98C-7310-215D-01A62647BBA0")]
    [ComImport()]
    public partial interface MiniToolBar : IMiniToolBar {
    }
    
    [Guid("C0DE1910-B83B-49C5-CEDE-038DE856266B")]
    [ComImport()]
    public partial interface PropExchange : IPropExchange {
    }
    
    [Guid("C0DE1910-9FEC-A380-B9FD-D715ADE03687")]
    [ComImport()]
    public partial interface KeyBindings : IKeyBindings {
    }
    
    [Guid("C0DE1910-9E43-7B35-AAE8-1B60FF96613E")]
    [ComImport()]
    public partial interface RecentFileList : IRecentFileList {
    }
    
    [Guid("C0DE1910-8010-33C7-7063-403F33F55748")]
    [ComImport()]
    public partial interface RecentFileListItem : IRecentFileListItem {
    }
    
    [Guid("C0DE1910-2E57-7208-7838-99EFEEB5E77B")]
    [ComImport()]
    public partial interface MessageBar : IMessageBar {
    }
    
    [Guid("C0DE1910-A026-0324-DC85-BE0747266DE1")]
    [ComImport()]
    public partial interface PaintManager : IPaintManager {
    }
    
    public partial interface ICommandBarControl {
        
        /// <summary>
        /// A control's Parent uses id 425 and returns a CommandBar, while ICommandBar.Parent uses
        /// id 329 and returns a CommandBarControl. Walking up alternates between the two types.
        /// </summary>
        [DispId(425)]
        CommandBar Parent {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Id 281 is the Caption id on every interface here that has a Caption, including popup,
        /// ribbon tab, ribbon group, action and recent-file item.
        /// </summary>
        [DispId(281)]
        string Caption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        /// <summary>
        /// Id 282 is writable here. On IStatusBarPane and ICommandBarAction the same id is
        /// read-only.
        /// </summary>
        [DispId(282)]
        int Id {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(283)]
        bool Enabled {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(284)]
        bool Visible {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// ICommandBarAction has a Checked property under the same id 285.
        /// </summary>
        [DispId(285)]
        bool Checked {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(286)]
        bool BeginGroup {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// The icon id is a plain int. ICommandBarAction.IconId uses the same id 287.
        /// </summary>
        [DispId(287)]
        int IconId {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(288)]
        int Width {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(289)]
        string TooltipText {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(290)]
        string DescriptionText {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(291)]
        string Parameter {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        /// <summary>
        /// The style enum crosses as an int. ICommandBarPopup repeats this member under the same
        /// id.
        /// </summary>
        [DispId(279)]
        XTPButtonStyle Style {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only. A control's type is chosen when it is created, for example by
        /// IRibbonGroup.Add, which takes an XTPControlType.
        /// </summary>
        [DispId(292)]
        XTPControlType Type {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(293)]
        string Category {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        /// <summary>
        /// Id 294 is reused by ITabWorkspace.Flags, which has a different enum type,
        /// XTPWorkspaceButtons.
        /// </summary>
        [DispId(294)]
        XTPControlFlags Flags {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(295)]
        XTPControlHideFlags HideFlags {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Get and set pass a CommandBarAction interface, so assigning links this control to an
        /// action object from the Actions collection.
        /// </summary>
        [DispId(296)]
        CommandBarAction Action {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set;
        }
        
        /// <summary>
        /// C# allows a property to share its type's name. Inside this interface CommandBar refers
        /// to the type unless used as a member access.
        /// </summary>
        [DispId(297)]
        CommandBar CommandBar {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Id 298 is Controls on ICommandBar, IMenuBar, IRibbonBar and IMiniToolBar as well.
        /// </summary>
        [DispId(298)]
        CommandBarControls Controls {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(299)]
        int Height {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only. The index is the control's position as the control reports it; nothing here
        /// sets it.
        /// </summary>
        [DispId(300)]
        int Index {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(301)]
        bool DefaultItem {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(302)]
        bool CloseSubMenuOnClick {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    public partial interface ICommandBarPopup {
        
        [DispId(281)]
        string Caption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(279)]
        XTPButtonStyle Style {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only, with the same id 297 as ICommandBarControl.CommandBar.
        /// </summary>
        [DispId(297)]
        CommandBar CommandBar {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
    }
    
    public partial interface ICommandBarEdit {
        
        [DispId(286)]
        bool BeginGroup {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(282)]
        int Id {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(289)]
        string TooltipText {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(288)]
        int Width {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Text is id 303 here, on ICommandBarComboBox and on IStatusBarPane.
        /// </summary>
        [DispId(303)]
        string Text {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(304)]
        string EditHint {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(305)]
        int EditIconId {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// The buddy button is named by an int id, in the same form as the Id property.
        /// </summary>
        [DispId(306)]
        int BuddyButtonId {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only int. It is only a value and does not keep any window alive.
        /// </summary>
        [DispId(307)]
        int EditHandle {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(308)]
        XTPCommandBarEditStyle EditStyle {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// A by-value bool set through property-put.
        /// </summary>
        [DispId(309)]
        bool ReadOnly {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    public partial interface ICommandBarComboBox {
        
        [DispId(283)]
        bool Enabled {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(284)]
        bool Visible {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(288)]
        int Width {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(303)]
        string Text {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        /// <summary>
        /// Get and set an int position in the list. Allowed values are left to the control.
        /// </summary>
        [DispId(310)]
        int ListIndex {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only count. It can be compared with List.Length after reading List.
        /// </summary>
        [DispId(311)]
        int ListCount {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// The getter unmarshals a SAFEARRAY of BSTRs into a new string[]. Editing the returned
        /// array does not change the combo box, and there is no setter.
        /// </summary>
        [DispId(312)]
        string[] List {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] get;
        }
        
        [DispId(313)]
        bool AutoComplete {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(314)]
        bool DropDownListStyle {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Same id 304 and type as ICommandBarEdit.EditHint.
        /// </summary>
        [DispId(304)]
        string EditHint {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(305)]
        int EditIconId {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    [Guid("C0DE1910-114A-3972-19CE-4689ECC27EFE")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ICommandBarControlColorSelector {
        
        /// <summary>
        /// An unsigned 32-bit color with get and set. Id 315 is also Color on IRibbonTab and
        /// ITabPaintManager, with other types.
        /// </summary>
        [DispId(315)]
        uint Color {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    [Guid("C0DE1910-114A-3972-19CE-4689ECC27EFE")]
    [ComImport()]
    public partial interface CommandBarControlColorSelector : ICommandBarControlColorSelector {
    }
    
    [Guid("C0DE1910-4316-D849-9980-E4AE56C72A03")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ICommandBarGalleryItem {
    }
    
    [Guid("C0DE1910-4316-D849-9980-E4AE56C72A03")]
    [ComImport()]
    public partial interface CommandBarGalleryItem : ICommandBarGalleryItem {
    }
    
    public partial interface ICommandBarControls {
        
        /// <summary>
        /// ICommandBarControls uses 316 for Count, while the command bars collection uses 1.
        /// IImageManagerIcons and IRecentFileList also use 316.
        /// </summary>
        [DispId(316)]
        int Count {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// DispId 0 makes this the default member, so controls[i] calls it.
        /// </summary>
        [DispId(0)]
        CommandBarControl this[[In()] int Index] {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
    }
    
    [Guid("C0DE1910-976E-D751-5E27-909CBE483249")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ICommandBar {
        
        /// <summary>
        /// Returns a CommandBarControl. IMenuBar and IRibbonBar use the same id 329 for an int
        /// hWnd.
        /// </summary>
        [DispId(329)]
        CommandBarControl Parent {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(298)]
        CommandBarControls Controls {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(284)]
        bool Visible {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read and written as a BSTR.
        /// </summary>
        [DispId(317)]
        string Title {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(318)]
        bool Closeable {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(319)]
        bool ContextMenuPresent {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(320)]
        bool Customizable {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(321)]
        bool ShowExpandButton {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(322)]
        bool ShowGripper {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// The position is an XTPBarPosition, the same enum that Add and DockToolBar take.
        /// </summary>
        [DispId(323)]
        XTPBarPosition Position {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// IKeyBindings.Delete uses the same id 324 but takes an int.
        /// </summary>
        [DispId(324)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Delete();
        
        [DispId(325)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableDocking([In()] XTPToolBarFlags dwFlags);
        
        [DispId(326)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ModifyStyle([In()] XTPCommandBarStyle Remove, [In()] XTPCommandBarStyle Add);
        
        /// <summary>
        /// Uses the same id 209 and the same optional VARIANT criteria as the command bars
        /// FindControl. ITabToolBar uses id 11.
        /// </summary>
        [DispId(209)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarControl FindControl([In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Type, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Id, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Visible, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Recursive);
        
        /// <summary>
        /// All three arguments are optional VARIANTs, so a flags enum can be boxed in. For example,
        /// XTPTrackPopupFlags.xtpTrackPopupReturnCmd | xtpTrackPopupRight sends 0x1 | 0x4 = 0x5.
        /// The int result comes straight from the dispatch call.
        /// </summary>
        [DispId(327)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ShowPopup([In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Flags, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object x, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object y);
        
        /// <summary>
        /// Uses id 328 here, while ITabToolBar.SetIconSize uses 7. Both take cx and cy as ints.
        /// </summary>
        [DispId(328)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetIconSize([In()] int cx, [In()] int cy);
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetWindowRect(out int Left, out int Top, out int Right, out int Bottom);
    }
    
    [Guid("C0DE1910-C874-2ECF-B208-E35E8446E7B3")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IMenuBar {
        
        [DispId(298)]
        CommandBarControls Controls {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(284)]
        bool Visible {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(318)]
        bool Closeable {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(319)]
        bool ContextMenuPresent {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(320)]
        bool Customizable {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(321)]
        bool ShowExpandButton {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// A read-only int. Because the id matches ICommandBar.Parent, a call made through the
        /// wrong interface on an object would return a different member.
        /// </summary>
        [DispId(329)]
        int hWnd {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// IMenuBar takes the same flags and id 325 as ICommandBar.EnableDocking.
        /// </summary>
        [DispId(325)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableDocking([In()] XTPToolBarFlags dwFlags);
        
        [DispId(326)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ModifyStyle([In()] XTPCommandBarStyle Remove, [In()] XTPCommandBarStyle Add);
    }
    
    [Guid("C0DE1910-C874-2ECF-B208-E35E8446E7B3")]
    [ComImport()]
    public partial interface MenuBar : IMenuBar {
    }
    
    [Guid("C0DE1910-B47B-AACF-0B6A-A39D65189C92")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IRibbonBar : System.Collections.IEnumerable {
        
        /// <summary>
        /// The restricted -4 enumerator lets foreach walk the ribbon's items.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(298)]
        CommandBarControls Controls {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(284)]
        bool Visible {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Get and set a bool. AllowMinimize at id 333 is a separate switch.
        /// </summary>
        [DispId(330)]
        bool Minimized {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only count of tabs. RemoveTab and InsertTab take positions as ints.
        /// </summary>
        [DispId(331)]
        int TabCount {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Get and set pass a RibbonTab interface. Assigning a tab object selects it through
        /// property-put.
        /// </summary>
        [DispId(332)]
        RibbonTab SelectedTab {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set;
        }
        
        [DispId(333)]
        bool AllowMinimize {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(334)]
        bool AllowQuickAccessCustomization {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only, and a single control. QuickAccessControls at id 336 is the collection.
        /// </summary>
        [DispId(335)]
        CommandBarControl ControlQuickAccess {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(336)]
        CommandBarControls QuickAccessControls {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(337)]
        bool ShowQuickAccess {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(338)]
        bool TabsVisible {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Same id 329 and int type as IMenuBar.hWnd.
        /// </summary>
        [DispId(329)]
        int hWnd {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(339)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveTab([In()] int Index);
        
        /// <summary>
        /// Looks a tab up by its Id, at DispId 282 on IRibbonTab, not by index. The result is null
        /// when no tab comes back.
        /// </summary>
        [DispId(340)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RibbonTab FindTab([In()] int Id);
        
        /// <summary>
        /// Uses id 341 here rather than the 17 used by ICommandBar and ITabToolBar, with the same
        /// four out ints.
        /// </summary>
        [DispId(341)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetWindowRect(out int Left, out int Top, out int Right, out int Bottom);
        
        /// <summary>
        /// Takes the insertion index first and then the caption, returning the new RibbonTab.
        /// </summary>
        [DispId(342)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RibbonTab InsertTab([In()] int Index, [In(), MarshalAs(UnmanagedType.BStr)] string Caption);
        
        /// <summary>
        /// Returns the new button typed as CommandBarPopup, which exposes Caption, Style and
        /// CommandBar.
        /// </summary>
        [DispId(343)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarPopup AddSystemButton();
        
        [DispId(325)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableDocking([In()] XTPToolBarFlags dwFlags);
        
        /// <summary>
        /// Takes no arguments, unlike _DCommandBars.EnableFrameTheme under the same id 235.
        /// </summary>
        [DispId(235)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableFrameTheme();
    }
    
    [Guid("C0DE1910-A527-B2D4-F0B1-D063B1A8123E")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IRibbonTab {
        
        [DispId(281)]
        string Caption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        /// <summary>
        /// Id 315 with an XTPRibbonTabContextColor enum. The same id holds a uint on the color
        /// selector.
        /// </summary>
        [DispId(315)]
        XTPRibbonTabContextColor Color {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(344)]
        string ContextCaption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(282)]
        int Id {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(300)]
        int Index {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// A get/set bool. IRibbonBar.SelectedTab is the other way to choose a tab.
        /// </summary>
        [DispId(345)]
        bool Selected {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(284)]
        bool Visible {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only. New groups come from the returned collection's InsertGroup.
        /// </summary>
        [DispId(346)]
        RibbonGroups Groups {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Id 347 is shared with IRibbonGroup.GetRect, with the same four out ints.
        /// </summary>
        [DispId(347)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetRect(out int Left, out int Top, out int Right, out int Bottom);
    }
    
    [Guid("C0DE1910-0E3F-D243-7EB7-C83B0F06C58D")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IRibbonGroups : System.Collections.IEnumerable {
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Read-only count at id 348, not the 316 used by the other collections.
        /// </summary>
        [DispId(348)]
        int GroupCount {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Takes the index, the caption and an int Id in that order, and returns the new
        /// RibbonGroup.
        /// </summary>
        [DispId(349)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RibbonGroup InsertGroup([In()] int Index, [In(), MarshalAs(UnmanagedType.BStr)] string Caption, [In()] int Id);
    }
    
    [Guid("C0DE1910-0E3F-D243-7EB7-C83B0F06C58D")]
    [ComImport()]
    public partial interface RibbonGroups : IRibbonGroups {
    }
    
    [Guid("C0DE1910-9C68-00B2-2CD0-054B459A261D")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IRibbonGroup : System.Collections.IEnumerable {
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Before and Temporary are optional VARIANTs. Add(type, XTPControlId.FILE_SAVE, "Save")
        /// sends 1731 as the id and both optional arguments as missing.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarControl Add([In()] XTPControlType Type, [In()] int Id, [In(), MarshalAs(UnmanagedType.BStr)] string Caption, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Before, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Temporary);
        
        [DispId(281)]
        string Caption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(282)]
        int Id {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// An int, not a bool, so values other than 0 and 1 can be sent.
        /// </summary>
        [DispId(350)]
        int AllowReduce {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(351)]
        bool AutoArrangeEditCaption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(352)]
        bool ControlsCentering {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(353)]
        bool ControlsGrouping {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(417)]
        bool ShowOptionButton {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(284)]
        bool Visible {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(347)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetRect(out int Left, out int Top, out int Right, out int Bottom);
    }
    
    [Guid("C0DE1910-E41C-4123-378B-B682B40FC786")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IStatusBar {
        
        [DispId(284)]
        bool Visible {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read and written as a BSTR.
        /// </summary>
        [DispId(354)]
        string IdleText {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        /// <summary>
        /// Same ToolTipContext type as the command bars object, but reached through id 355.
        /// </summary>
        [DispId(355)]
        ToolTipContext ToolTipContext {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(249)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetAllCaps([In()] bool AllCaps);
        
        /// <summary>
        /// Creates a pane from an int id. FindPane at id 357 finds it again by that id, and the
        /// pane's own Id property is read-only.
        /// </summary>
        [DispId(356)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StatusBarPane AddPane([In()] int Id);
        
        [DispId(357)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StatusBarPane FindPane([In()] int Id);
    }
    
    [Guid("C0DE1910-34B0-66EB-C24C-CFDBBCE17854")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IStatusBarPane {
        
        /// <summary>
        /// Unsigned 32-bit color. TextColor and TextGrayColor, at ids 361 and 362, use the same
        /// form.
        /// </summary>
        [DispId(358)]
        uint BackgroundColor {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Gets and sets an int. The same id 359 is read-only on ITabControlItem.
        /// </summary>
        [DispId(359)]
        int Handle {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Id 360 is shared with ITabControlItem.Color, which holds a uint.
        /// </summary>
        [DispId(360)]
        int IconIndex {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only. The id is fixed by AddPane.
        /// </summary>
        [DispId(282)]
        int Id {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(303)]
        string Text {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(361)]
        uint TextColor {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(362)]
        uint TextGrayColor {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(363)]
        string ToolTip {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(284)]
        bool Visible {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(288)]
        int Width {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [DispId(364)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RedrawPane();
        
        /// <summary>
        /// Uses id 416 with four out ints in left, top, right, bottom order.
        /// </summary>
        [DispId(416)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetRect(out int Left, out int Top, out int Right, out int Bottom);
    }
    
    [Guid("C0DE1910-1168-A957-BCE1-EE6AA5FAFB85")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IStateOptions {
    }
    
    [Guid("C0DE1910-2EFA-BC27-9D92-D53B43430A03")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ICommandBarAction {
        
        [DispId(281)]
        string Caption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(285)]
        bool Checked {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(290)]
        string DescriptionText {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(283)]
        bool Enabled {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(287)]
        int IconId {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only. The id is the first argument given to ICommandBarActions.Add.
        /// </summary>
        [DispId(282)]
        int Id {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Get and set a VARIANT. Any marshalable value can be stored, and the getter returns it
        /// unmarshaled as object.
        /// </summary>
        [DispId(365)]
        object Tag {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set;
        }
        
        [DispId(289)]
        string TooltipText {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(284)]
        bool Visible {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    [Guid("C0DE1910-EA9B-468D-2075-85477200B008")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ICommandBarActions : System.Collections.IEnumerable {
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The int Id comes first, then Caption, TooltipText, DescriptionText and Category, all as
        /// BSTRs. The four strings share a type, so their order is not checked by the compiler.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarAction Add([In()] int Id, [In(), MarshalAs(UnmanagedType.BStr)] string Caption, [In(), MarshalAs(UnmanagedType.BStr)] string TooltipText, [In(), MarshalAs(UnmanagedType.BStr)] string DescriptionText, [In(), MarshalAs(UnmanagedType.BStr)] string Category);
    }
    
    [Guid("C0DE1910-CEF1-6B4A-F29D-03B9AA9BD670")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IImageManagerIcons : System.Collections.IEnumerable {
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Read-only count at id 316.
        /// </summary>
        [DispId(316)]
        int Count {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Removes by command id, not by position.
        /// </summary>
        [DispId(366)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveIcon([In()] int Command);
        
        /// <summary>
        /// Handle and command go as ints and the image state as an XTPImageState int.
        /// </summary>
        [DispId(367)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddIcon([In()] int Handle, [In()] int Command, [In()] XTPImageState imageState);
        
        /// <summary>
        /// Commands is a VARIANT. An int[] boxed into it crosses as a SAFEARRAY of 32-bit ints, and
        /// Alpha goes as a bool.
        /// </summary>
        [DispId(368)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddBitmap([In()] int Handle, [In(), MarshalAs(UnmanagedType.Struct)] object Commands, [In()] XTPImageState imageState, [In()] bool Alpha);
        
        /// <summary>
        /// Takes the same PropExchange as _DCommandBars.DoPropExchange, but without the
        /// StateOptions argument.
        /// </summary>
        [DispId(227)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DoPropExchange([In()] PropExchange pPX);
    }
    
    [Guid("C0DE1910-2A2C-0C3C-276D-562BB7BBBD14")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IImageManagerIcon {
    }
    
    [Guid("C0DE1910-2A2C-0C3C-276D-562BB7BBBD14")]
    [ComImport()]
    public partial interface ImageManagerIcon : IImageManagerIcon {
    }
    
    [Guid("C0DE1910-A98C-7310-215D-01A62647BBA0")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IMiniToolBar {
        
        [DispId(298)]
        CommandBarControls Controls {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// The menu is a required CommandBar. Flags, x and y are optional VARIANTs sent as missing
        /// when omitted, and the int result comes back directly.
        /// </summary>
        [DispId(369)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int PopupContextMenu([In()] CommandBar ContextMenu, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Flags, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object x, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object y);
        
        /// <summary>
        /// All three arguments are optional VARIANTs, as in ICommandBar.ShowPopup.
        /// </summary>
        [DispId(370)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int PopupMiniToolBar([In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Flags, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object x, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object y);
    }
    
    [Guid("C0DE1910-B83B-49C5-CEDE-038DE856266B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IPropExchange {
        
        /// <summary>
        /// Loading and FileName go by value, and the result is a bool.
        /// </summary>
        [DispId(371)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CreateAsBinaryFile([In()] bool Loading, [In(), MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Value is a by-reference BSTR. The string passed in can be replaced by the call, so
        /// callers must use a variable, not a literal.
        /// </summary>
        [DispId(372)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExchangeString([In(), MarshalAs(UnmanagedType.BStr)] string PropName, [In(), MarshalAs(UnmanagedType.BStr)] ref string Value);
    }
    
    [Guid("C0DE1910-9FEC-A380-B9FD-D715ADE03687")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IKeyBindings {
        
        /// <summary>
        /// A get/set bool.
        /// </summary>
        [DispId(373)]
        bool AllowDoubleKeyShortcuts {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(374)]
        bool DisableOnCapture {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Deletes by an int id through id 324.
        /// </summary>
        [DispId(324)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Delete([In()] int Id);
        
        /// <summary>
        /// All three are ints, in the order fVirt, Key, Cmd. Swapping any two still compiles.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Add([In()] int fVirt, [In()] int Key, [In()] int Cmd);
        
        /// <summary>
        /// The command id goes first as an int, and the shortcut follows as a BSTR.
        /// </summary>
        [DispId(375)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddShortcut([In()] int Cmd, [In(), MarshalAs(UnmanagedType.BStr)] string Shortcut);
    }
    
    [Guid("C0DE1910-9E43-7B35-AAE8-1B60FF96613E")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IRecentFileList : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId 0 makes this the default indexer, so list[i] calls it and returns
        /// RecentFileListItem.
        /// </summary>
        [DispId(0)]
        RecentFileListItem this[int Index] {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(316)]
        int Count {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Get and set an int.
        /// </summary>
        [DispId(376)]
        int MaxSize {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Removes by index, not by file name.
        /// </summary>
        [DispId(377)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([In()] int Index);
        
        /// <summary>
        /// Adds by file name as a BSTR and returns the new item.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RecentFileListItem Add([In(), MarshalAs(UnmanagedType.BStr)] string FileName);
    }
    
    [Guid("C0DE1910-8010-33C7-7063-403F33F55748")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IRecentFileListItem {
        
        /// <summary>
        /// Read and written as a BSTR. Caption at id 281 is a separate string.
        /// </summary>
        [DispId(378)]
        string PathName {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(281)]
        string Caption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
    }
    
    [Guid("C0DE1910-2E57-7208-7838-99EFEEB5E77B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IMessageBar {
        
        /// <summary>
        /// Read and written as a BSTR.
        /// </summary>
        [DispId(379)]
        string Message {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(284)]
        bool Visible {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// The tool tip goes as a BSTR. The id of the added button isn't chosen by the caller.
        /// </summary>
        [DispId(380)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddCloseButton([In(), MarshalAs(UnmanagedType.BStr)] string ToolTip);
        
        /// <summary>
        /// Takes an int Id, then Caption and ToolTip as BSTRs.
        /// </summary>
        [DispId(381)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddButton([In()] int Id, [In(), MarshalAs(UnmanagedType.BStr)] string Caption, [In(), MarshalAs(UnmanagedType.BStr)] string ToolTip);
        
        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [DispId(382)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveButtons();
    }
    
    [Guid("C0DE1910-A026-0324-DC85-BE0747266DE1")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface IPaintManager {
        
        /// <summary>
        /// A get/set bool.
        /// </summary>
        [DispId(383)]
        bool FlatToolBar {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(384)]
        bool ShowShadow {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [DispId(385)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RefreshMetrics();
    }
    
    [Guid("C0DE1910-4F53-182A-9B24-EB2B74B96192")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ITabControlItem {
        
        /// <summary>
        /// Read-only int, shared with IStatusBarPane.Handle by id.
        /// </summary>
        [DispId(359)]
        int Handle {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Get and set a uint.
        /// </summary>
        [DispId(360)]
        uint Color {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    [Guid("C0DE1910-2AFC-C993-9C3A-A6E1C75A08F6")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ITabPaintManager {
        
        [DispId(386)]
        bool BoldSelected {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(387)]
        bool HotTracking {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(388)]
        bool ShowIcons {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Typed with XtremeSuiteControls enums.
        /// </summary>
        [DispId(315)]
        XtremeSuiteControls.XTPTabColorStyle Color {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(389)]
        XtremeSuiteControls.XTPTabClientFrame ClientFrame {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only interface from XtremeSuiteControls, returned as a pointer and not a value
        /// copy.
        /// </summary>
        [DispId(390)]
        XtremeSuiteControls.TabManagerMargin ClientMargin {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// An int, not a bool.
        /// </summary>
        [DispId(391)]
        int SelectTabOnDragOver {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(392)]
        XtremeSuiteControls.XTPTabToolTipBehaviour ToolTipBehaviour {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    [Guid("C0DE1910-2AFC-C993-9C3A-A6E1C75A08F6")]
    [ComImport()]
    public partial interface TabPaintManager : ITabPaintManager {
    }
    
    public partial interface ITabWorkspace {
        
        /// <summary>
        /// Read-only. The returned TabControlItem exposes Handle and Color.
        /// </summary>
        [DispId(418)]
        TabControlItem Selected {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(393)]
        bool AllowReorder {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(394)]
        bool AutoTheme {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(395)]
        bool AutoUpdateTabCaption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(396)]
        bool EnableMarkup {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Flags combine bitwise, for example xtpWorkspaceHideArrows | xtpWorkspaceHideClose = 0x1
        /// | 0x2 = 0x3.
        /// </summary>
        [DispId(294)]
        XTPWorkspaceButtons Flags {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Read-only TabPaintManager, which is the coclass interface over ITabPaintManager with the
        /// same Guid.
        /// </summary>
        [DispId(397)]
        TabPaintManager PaintManager {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(398)]
        bool ThemedBackColor {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    public partial class TabWorkspaceClass {
        
        /// <summary>
        /// extern members on this class are carried out by the runtime as dispatch calls to the COM
        /// object. The ids and types here repeat the ITabWorkspace members above, so class and
        /// interface references reach the same members.
        /// </summary>
        [DispId(418)]
        public virtual extern TabControlItem Selected {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(393)]
        public virtual extern bool AllowReorder {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(394)]
        public virtual extern bool AutoTheme {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(395)]
        public virtual extern bool AutoUpdateTabCaption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(396)]
        public virtual extern bool EnableMarkup {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Same id 294 and XTPWorkspaceButtons type as ITabWorkspace.Flags.
        /// </summary>
        [DispId(294)]
        public virtual extern XTPWorkspaceButtons Flags {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(397)]
        public virtual extern TabPaintManager PaintManager {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(398)]
        public virtual extern bool ThemedBackColor {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    public partial interface ICommandBarsOptions {
        
        [DispId(399)]
        bool AltDragCustomization {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(400)]
        bool IconsWithShadow {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(401)]
        bool ShowContextMenuAccelerators {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(402)]
        bool ShowKeyboardTips {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(403)]
        bool ToolBarAccelTips {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(404)]
        bool ToolBarScreenTips {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(405)]
        bool UseDisabledIcons {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(406)]
        bool UseFadedIcons {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Get and set an int. Its unit is the control's.
        /// </summary>
        [DispId(407)]
        int UpdatePeriod {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    public partial interface ICustomizeOptions {
        
        /// <summary>
        /// A get/set bool. It can be changed inside the Customization event handler.
        /// </summary>
        [DispId(408)]
        bool AllowNewToolbars {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(409)]
        bool ShowMenusPage {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(410)]
        bool ShowOptionsPage {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(411)]
        bool ShowRibbonQuickAccessPage {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    public partial interface ICommandBarsGlobalSettings {
        
        /// <summary>
        /// Has a setter only, so reading License does not compile.
        /// </summary>
        [DispId(412)]
        string License {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(413)]
        ImageManagerIcons Icons {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(414)]
        ResourceImages ResourceImages {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
    }
    
    [Guid("C0DE1910-942E-8FD6-713C-1316B1C1391C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public partial class CommandBarsGlobalSettingsClass : ICommandBarsGlobalSettings, CommandBarsGlobalSettings {
        
        /// <summary>
        /// Declared on the class at id 107. It returns the PropExchange type that DoPropExchange
        /// takes.
        /// </summary>
        [DispId(107)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PropExchange CreatePropExchange();
        
        /// <summary>
        /// Write-only, as on the interface.
        /// </summary>
        [DispId(412)]
        public virtual extern string License {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        [DispId(413)]
        public virtual extern ImageManagerIcons Icons {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(414)]
        public virtual extern ResourceImages ResourceImages {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
    }
    
    [Guid("C0DE1910-CD6C-CFB8-24B7-E2318D218B1A")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ResourceImages {
        
        /// <summary>
        /// Both file names go as BSTRs, and the result comes back as a bool.
        /// </summary>
        [DispId(415)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool LoadFromFile([In(), MarshalAs(UnmanagedType.BStr)] string DllFileName, [In(), MarshalAs(UnmanagedType.BStr)] string IniFileName);
    }
    
    public partial class ToolTipContextClass {
        
        /// <summary>
        /// extern members that forward to the COM object, with the same ids as the ToolTipContext
        /// interface.
        /// </summary>
        [DispId(279)]
        public virtual extern QuaroNix.XTPToolTipStyle Style {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(280)]
        public virtual extern int MaxTipWidth {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    [Guid("C0DE1910-A899-4393-364A-CE07AAD69B9C")]
    [ComImport()]
    public partial interface CommandBars : _DCommandBars {
    }
    
    [Guid("C0DE1910-DDB0-EC13-61C4-70A6DA2853B5")]
    [ComImport()]
    public partial interface CommandBarsFrame : _DCommandBarsFrame {
    }
    
    /// <summary>
    /// Aliases share a value with their xtp-prefixed members, so Office2007 == xtpThemeOffice2007
    /// == 0. A switch over this enum can't list both names of a pair as separate cases.
    /// </summary>
    [Guid("C0DE1910-0514-615C-E004-068FA13B8DC9")]
    public enum XTPVisualTheme {
        
        // Fields
        
        xtpThemeOffice2007 = 0,
        
        /// <summary>
        /// Numbers run from 0 to 4 in declaration order.
        /// </summary>
        xtpThemeRibbon = 1,
        
        xtpThemeVisualStudio2010 = 2,
        
        xtpThemeOffice2013 = 3,
        
        xtpThemeResource = 4,
        
        /// <summary>
        /// Alias for 0.
        /// </summary>
        Office2007 = xtpThemeOffice2007,
        
        /// <summary>
        /// Alias for 1. xtpThemeVisualStudio2010 and xtpThemeResource have no short alias.
        /// </summary>
        Ribbon = xtpThemeRibbon,
        
        /// <summary>
        /// Alias for 3.
        /// </summary>
        Office2013 = xtpThemeOffice2013,
    }
    
    /// <summary>
    /// A bit set: each member is a single bit except xtpFlagAlignAny. Combine members with |, for
    /// example xtpFlagAlignLeft | xtpFlagFloating = 0x14.
    /// </summary>
    [Guid("C0DE1910-32E4-B6B9-3EA2-D515F9779DB7")]
    [Flags()]
    public enum XTPToolBarFlags {
        
        // Fields
        
        xtpFlagAlignTop = 0x1,
        
        xtpFlagAlignBottom = 0x2,
        
        xtpFlagAlignLeft = 0x4,
        
        xtpFlagAlignRight = 0x8,
        
        xtpFlagFloating = 0x10,
        
        xtpFlagHideWrap = 0x20,
        
        xtpFlagStretched = 0x40,
        
        /// <summary>
        /// 0xF = 0x1 | 0x2 | 0x4 | 0x8, so it covers the four align bits but not xtpFlagFloating
        /// (0x10). Docking anywhere and floating is xtpFlagAlignAny | xtpFlagFloating = 0x1F.
        /// </summary>
        xtpFlagAlignAny = 0xF,
    }
    
    /// <summary>
    /// Declares no named values. default(XTPWorkspaceCommand) is 0, and any other value must be
    /// cast from an int.
    /// </summary>
    [Guid("C0DE1910-FC5F-C433-26BB-5DB85E3E65AF")]
    public enum XTPWorkspaceCommand {
        
        // Fields
    }
    
    /// <summary>
    /// Bits combine with |, for example xtpTrackPopupReturnCmd | xtpTrackPopupReturnSelected = 0x3.
    /// </summary>
    [Guid("C0DE1910-0FAD-257B-66EF-F7CB41DAFE33")]
    [Flags()]
    public enum XTPTrackPopupFlags {
        
        // Fields
        
        xtpTrackPopupReturnCmd = 0x1,
        
        xtpTrackPopupReturnSelected = 0x2,
        
        xtpTrackPopupRight = 0x4,
        
        xtpFlagReturnTrackEvent = 0x8,
        
        /// <summary>
        /// Alias equal to xtpTrackPopupReturnCmd, 0x1.
        /// </summary>
        TPM_RETURNCMD = xtpTrackPopupReturnCmd,
    }
    
    /// <summary>
    /// Here xtpThemeResource is 0, whereas XTPVisualTheme.xtpThemeResource is 4. Casting between
    /// the two enums by number does not map one name to the other.
    /// </summary>
    [Guid("C0DE1910-2B60-21BF-E84C-793C419FA585")]
    public enum XTPRibbonTheme {
        
        // Fields
        
        xtpThemeResource = 0,
    }
    
    /// <summary>
    /// Each member is one bit, so members combine with |.
    /// </summary>
    [Guid("C0DE1910-2F91-D1FA-B314-8F2115F31EA6")]
    [Flags()]
    public enum XTPWorkspaceButtons {
        
        // Fields
        
        xtpWorkspaceHideArrows = 0x1,
        
        xtpWorkspaceHideClose = 0x2,
        
        xtpWorkspaceHideAll = 0x4,
        
        xtpWorkspaceShowActiveFiles = 0x8,
        
        xtpWorkspaceShowCloseTab = 0x10,
        
        /// <summary>
        /// Alias for 0x10, xtpWorkspaceShowCloseTab.
        /// </summary>
        CloseActive = xtpWorkspaceShowCloseTab,
        
        /// <summary>
        /// Alias for 0x8, xtpWorkspaceShowActiveFiles.
        /// </summary>
        NavigateButtons = xtpWorkspaceShowActiveFiles,
    }
    
    /// <summary>
    /// const values are copied into callers when they compile, so changing one here only takes
    /// effect in code that is rebuilt. All fourteen values differ, so a switch on them has no
    /// duplicate cases.
    /// </summary>
    public static class XTPControlId {
        
        /// <summary>
        /// 1731 fits the int Id arguments and properties in this library, such as
        /// ICommandBarControl.Id or FindControl(id: 1731).
        /// </summary>
        public const int FILE_SAVE = 1731;
        
        public const int FILE_CLOSE = 505;
        
        /// <summary>
        /// EDIT_CUT through EDIT_SELECTALL are the consecutive values 751 to 754.
        /// </summary>
        public const int EDIT_CUT = 751;
        
        public const int EDIT_COPY = 752;
        
        public const int EDIT_PASTE = 753;
        
        public const int EDIT_SELECTALL = 754;
        
        /// <summary>
        /// EDIT_FIND and EDIT_FIND_NEXT are 776 and 777.
        /// </summary>
        public const int EDIT_FIND = 776;
        
        public const int EDIT_FIND_NEXT = 777;
        
        public const int VSTUDIO_ERRORLIST = 836;
        
        public const int EDIT_GOTO = 1529;
        
        /// <summary>
        /// ACTION_FIND is 1530, ACTION_FINDREPLACE is 1532 and ACTION_FINDNEXT is 1533; no constant
        /// here is 1531.
        /// </summary>
        public const int ACTION_FIND = 1530;
        
        public const int ACTION_FINDREPLACE = 1532;
        
        public const int ACTION_FINDNEXT = 1533;
        
        /// <summary>
        /// The last constant, 1536, is an int like the others and is ready for any int id
        /// parameter.
        /// </summary>
        public const int FORMULA_CHECK = 1536;
    }
}
