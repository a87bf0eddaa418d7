/*
 * Declares managed bindings to the COM types of a report control library, plus the event plumbing
 * for its field chooser. The interfaces and coclasses are extern declarations with no managed
 * logic; the runtime sends their calls to COM by DispId. The field-chooser event provider finds a
 * connection point on the container given to its constructor, but only when the first handler is
 * added. Each added delegate gets its own newly advised sink helper, and the provider keeps these
 * sinks in a list. When COM fires an event, the sink invokes its one stored delegate. Removing the
 * last delegate, or disposing, unadvises every sink and releases the connection point, so the next
 * add looks it up again.
 */
namespace XtremeReportControl
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    /// <summary>
    /// Receives _DFieldChooserEvents callbacks from COM and forwards each one to a delegate field.
    /// The provider fills only one of the two delegates per instance, so a callback for the other
    /// event does nothing. ClassInterfaceType.None means COM sees only the implemented event
    /// interface, and FHidden keeps the type out of type-library browsing.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DFieldChooserEvents_SinkHelper : _DFieldChooserEvents
    {
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this sink. Unadvise needs it to end
        /// exactly this sink's connection, and it stays zero until Advise succeeds.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Handler for ReCreated, or null when this sink serves SelectionChanged.
        /// </summary>
        public _DFieldChooserEvents_ReCreatedEventHandler m_ReCreatedDelegate;
        /// <summary>
        /// Handler for SelectionChanged, or null when this sink serves ReCreated.
        /// </summary>
        public _DFieldChooserEvents_SelectionChangedEventHandler m_SelectionChangedDelegate;

        /// <summary>
        /// Internal, so only code in this assembly, in practice the provider, creates sinks.
        /// </summary>
        internal _DFieldChooserEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_SelectionChangedDelegate = null;
            this.m_ReCreatedDelegate = null;
        }

        /// <summary>
        /// Called by COM through the connection point. With no ReCreated delegate stored, it
        /// returns without doing anything.
        /// </summary>
        public void ReCreated()
        {
            if (this.m_ReCreatedDelegate != null)
            {
                this.m_ReCreatedDelegate();
            }
        }

        /// <summary>
        /// COM calls this on every advised sink. Only sinks that were created for SelectionChanged
        /// have a delegate to run.
        /// </summary>
        public void SelectionChanged()
        {
            if (this.m_SelectionChangedDelegate != null)
            {
                this.m_SelectionChangedDelegate();
            }
        }
    }

    /// <summary>
    /// Implements the .NET events of _DFieldChooserEvents_Event by managing COM connection-point
    /// subscriptions on the object passed in. Every add, remove and Dispose locks on this instance,
    /// so the connection point and the sink list always change together.
    /// </summary>
    internal sealed class _DFieldChooserEvents_EventProvider : _DFieldChooserEvents_Event, IDisposable
    {
        /// <summary>
        /// Advised sinks in add order, shared by both events. It is null before the first add and
        /// after the last remove or Dispose, which is exactly when m_ConnectionPoint is null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface, set by Init. It is released with
        /// Marshal.ReleaseComObject once no sinks remain.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Container supplied at construction. It is kept for later lookups and is never released
        /// by this class.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// The cast queries the object for IConnectionPointContainer and throws
        /// InvalidCastException if that is unsupported, so a wrong object fails here rather than at
        /// the first add.
        /// </summary>
        public _DFieldChooserEvents_EventProvider(object pCPC)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) pCPC;
        }

        /// <summary>
        /// Each add makes its own sink and COM connection. Adding the same delegate twice therefore
        /// yields two sinks and two calls per event.
        /// </summary>
        public event _DFieldChooserEvents_ReCreatedEventHandler ReCreated
        {
            add
            {
                _DFieldChooserEvents_SinkHelper pSink;
                int cookie;
                // lockTaken turns true only when Monitor.Enter actually acquires the lock, so the
                // finally block never exits a lock it does not hold.
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // Setup happens on the first add, or on the first add after teardown. It looks
                    // up the connection point and creates a fresh list.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    pSink = new _DFieldChooserEvents_SinkHelper();
                    cookie = 0;
                    // If Advise throws, the sink is never stored, the lock is released in finally,
                    // and the exception leaves the accessor.
                    this.m_ConnectionPoint.Advise(pSink, out cookie);
                    pSink.m_dwCookie = cookie;
                    // The delegate is stored after Advise. An event fired in between reaches a
                    // sink whose delegate is still null, and the sink's null check ignores it.
                    pSink.m_ReCreatedDelegate = value;
                    this.m_aEventSinkHelpers.Add(pSink);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            // Scans the list in order and removes only the first sink whose ReCreated delegate
            // equals value. SelectionChanged sinks have a null ReCreated delegate and are skipped,
            // and a value that was never added changes nothing.
            remove
            {
                _DFieldChooserEvents_SinkHelper helper;
                int count;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // A null list means nothing is subscribed, either never added or already torn
                    // down, so removal does nothing.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                helper = (_DFieldChooserEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                                if ((helper.m_ReCreatedDelegate != null) && helper.m_ReCreatedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // count was read before RemoveAt, so count <= 1 means the list
                                    // is now empty. For example, with one sink count is 1: the
                                    // sink is removed and unadvised, the connection point is
                                    // released, and both fields are reset so the next add calls
                                    // Init again.
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    // Stops after the first match, so a delegate added twice needs
                                    // two removes.
                                    break;
                                }
                                index++;
                                // Ends the scan once every index below count has been checked
                                // without a match.
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Works like ReCreated, but the handler goes into m_SelectionChangedDelegate. Both events
        /// share one connection point and one list, while each sink answers only one of them.
        /// </summary>
        public event _DFieldChooserEvents_SelectionChangedEventHandler SelectionChanged
        {
            add
            {
                _DFieldChooserEvents_SinkHelper pSink;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    pSink = new _DFieldChooserEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(pSink, out cookie);
                    pSink.m_dwCookie = cookie;
                    pSink.m_SelectionChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(pSink);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            // Same search as ReCreated's remove, matched on m_SelectionChangedDelegate. Teardown
            // happens only when the shared list, which holds sinks of both events, becomes empty.
            remove
            {
                _DFieldChooserEvents_SinkHelper helper;
                int count;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                helper = (_DFieldChooserEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                                if ((helper.m_SelectionChangedDelegate != null) && helper.m_SelectionChangedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Unadvises every sink, releases the connection point and clears both fields. With no
        /// connection point it does nothing inside the lock. A later add still works, because
        /// m_ConnectionPoint is null and Init runs again.
        /// </summary>
        public void Dispose()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DFieldChooserEvents_SinkHelper helper = (_DFieldChooserEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Released only after the loop, because each Unadvise call goes through this
                    // connection point.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Asks the container for the connection point of the event interface identified by the
        /// GUID below, then starts an empty sink list. Callers hold the lock and call this only
        /// when m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // The interface id is built from a 16-byte array using the Guid byte-array
            // constructor.
            Guid guid = new Guid(new byte[]
			{
				0x10,
				0x19,
				0xde,
				0xc0,
				0xd3,
				0x2b,
				0x61,
				0x43,
				0x8f,
				0x99,
				0xf1,
				5,
				0xc2,
				0x89,
				0xe0,
				0x3a
			});
            // The ComTypes declaration of FindConnectionPoint throws on a failing HRESULT. That
            // happens before either field is assigned, so the provider stays in its unsubscribed
            // state.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }
    }

    /// <summary>
    /// Coclass for the color manager; ClassInterface((short)0) is ClassInterfaceType.None. Its
    /// extern methods use the same DispIds as IColorManager, so calls through the class or the
    /// interface reach the same COM members.
    /// </summary>
    [ComImport, Guid("C0DE1910-F3FE-46E7-BB64-DB033F439F8B"), ClassInterface((short)0)]
    public class ColorManagerClass : IColorManager, ColorManager
    {
        // Methods
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern XTPCurrentSystemTheme GetCurrentSystemTheme();
        /// <summary>
        /// The color crosses the boundary as a uint that the type library aliases to
        /// stdole.OLE_COLOR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void SetColor(XTPColorManagerColor Index, [ComAliasName("stdole.OLE_COLOR")] uint Color);
    }

    /// <summary>
    /// Dispatch-only interface: InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch, and
    /// TypeLibType 0x1000 is FDispatchable. Calls are resolved by DispId through IDispatch, so
    /// declaration order does not matter, but the DispIds must not change.
    /// </summary>
    [ComImport, Guid("C0DE1910-300E-4EB2-AE9B-6F1BA025DF31"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface DataObject
    {
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Clear();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        bool GetFormat(int Format);
        /// <summary>
        /// UnmanagedType.Struct on an object return marshals the value as a VARIANT.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetData(int Format);
        /// <summary>
        /// Both parameters are marshalled as VARIANTs and marked Optional, so callers may leave
        /// either out.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetData([MarshalAs(UnmanagedType.Struct), In, Optional] object vValue, [MarshalAs(UnmanagedType.Struct), In, Optional] object Format);
        /// <summary>
        /// Read-only property that returns the files collection as an interface pointer.
        /// </summary>
        [DispId(1)]
        DataObjectFiles Files { [return: MarshalAs(UnmanagedType.Interface)]
[DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]get; }
    }

    /// <summary>
    /// Read-only collection of strings. DispId 0 makes the indexer the default member, and DispId
    /// -4 is DISPID_NEWENUM, the COM enumerator that foreach uses.
    /// </summary>
    [ComImport, InterfaceType((short)2), TypeLibType((short)0x1000), Guid("C0DE1910-604D-4242-954B-DF38BBFA8BE3")]
    public interface DataObjectFiles : IEnumerable
    {
        [DispId(0)]
        string this[int Index] { [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]get; }
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]get; }

        /// <summary>
        /// EnumeratorToEnumVariantMarshaler adapts the IEnumVARIANT returned by COM to IEnumerator.
        /// TypeLibFunc 1 is FRestricted.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short)1), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Creatable control coclass for the field chooser: TypeLibType 0x22 combines FCanCreate and
    /// FControl. ComSourceInterfaces names _DFieldChooserEvents as its event source, in a list
    /// ended by null characters.
    /// </summary>
    [ComSourceInterfaces("XtremeReportControl._DFieldChooserEvents\0\0"), Guid("C0DE1910-4B8C-4830-B77F-4CDFCF11A5F4"), TypeLibType((short)0x22), ClassInterface((short)0), ComImport]
    public class FieldChooserClass : _DFieldChooser, FieldChooser, _DFieldChooserEvents_Event
    {
        /// <summary>
        /// DispId -552 is the standard DISPID_ABOUTBOX.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();
        /// <summary>
        /// These events are extern, so subscribing goes through COM event plumbing for
        /// _DFieldChooserEvents rather than through managed delegate fields.
        /// </summary>
        public virtual extern event _DFieldChooserEvents_ReCreatedEventHandler ReCreated;
        public virtual extern event _DFieldChooserEvents_SelectionChangedEventHandler SelectionChanged;
    }

    /// <summary>
    /// Dispatch interface for the color manager, with the DispIds that ColorManagerClass repeats.
    /// </summary>
    [ComImport, InterfaceType((short)2), Guid("C0DE1910-DE43-4B56-BCEB-E14B825CF245"), TypeLibType((short)0x1000)]
    public interface IColorManager
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetColor(XTPColorManagerColor Index, [ComAliasName("stdole.OLE_COLOR")] uint Color);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        XTPCurrentSystemTheme GetCurrentSystemTheme();
    }

    /// <summary>
    /// Dispatch interface for an icon collection whose methods address images by an integer Command
    /// and an XTPImageState. Its enumerator is exposed through DispId -4, like the other
    /// collections here.
    /// </summary>
    [ComImport, InterfaceType((short)2), TypeLibType((short)0x1000), Guid("C0DE1910-CD87-48F0-AD57-63682A2F3FCC")]
    public interface IImageManagerIcons : IEnumerable
    {
        /// <summary>
        /// Commands travels as a VARIANT, unlike AddIcon's single int Command.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddBitmap(int Handle, [In, MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState, bool Alpha);
        /// <summary>
        /// Module is typed OLE_HANDLE in the type library and carried as an int on the managed
        /// side.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadBitmapFromResource([ComAliasName("stdole.OLE_HANDLE")] int Module, int Resource, [In, MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddIcon(int Handle, int Command, XTPImageState imageState);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddIcons([MarshalAs(UnmanagedType.Interface)] ImageManagerIcons Icons);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadBitmap([MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveIcon(int Command);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadIcon([MarshalAs(UnmanagedType.BStr)] string Path, int Command, XTPImageState imageState);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RefreshAll();
        /// <summary>
        /// Looks up an image by both Command and Width and returns an ImageManagerIcon interface
        /// pointer.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        ImageManagerIcon GetImage(int Command, int Width);
        [DispId(-4), TypeLibFunc((short)1)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")][MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        IEnumerator GetEnumerator();
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DoPropExchange([MarshalAs(UnmanagedType.Interface), In] PropExchange pPX);
        [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadIconFromResource([ComAliasName("stdole.OLE_HANDLE")] int Module, int Resource, int Command, XTPImageState imageState);
        /// <summary>
        /// Unlike the other loaders, the three vector-icon methods return a bool from COM.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool LoadVectorIcon([MarshalAs(UnmanagedType.BStr)] string Path, int nIDCommand, int nWidth, XTPImageState imageState);
        [DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool LoadVectorIconCode([MarshalAs(UnmanagedType.BStr)] string Code, int nIDCommand, int nWidth, XTPImageState imageState);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(19)]
        bool LoadVectorIconFromResource([ComAliasName("stdole.OLE_HANDLE")] int Module, [MarshalAs(UnmanagedType.BStr)] string ResourceType, int Resource, int nIDCommand, int nWidth, XTPImageState imageState);
        /// <summary>
        /// Number of icons held; callers use it as the next free command id.
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

    }

    /// <summary>
    /// Dispatch interface of seven read-write bool properties. Unlike most declarations here, its
    /// accessors carry InternalCall without PreserveSig.
    /// </summary>
    [ComImport, TypeLibType((short)0x1000), Guid("C0DE1910-0DEE-437E-99BC-AE745A3AD92E"), InterfaceType((short)2)]
    public interface IReportBehaviorRowModifier
    {
        /// <summary>
        /// A property's getter and setter share one DispId; IDispatch tells them apart by the
        /// invoke kind, property get or property put.
        /// </summary>
        [DispId(3)]
        bool SelectRow { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]set; }
        [DispId(5)]
        bool MultipleSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]set; }
        [DispId(4)]
        bool SelectRowTemporarily { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]set; }
        [DispId(6)]
        bool KeepSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]set; }
        [DispId(1)]
        bool FocusRow { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]set; }
        [DispId(7)]
        bool KeepFocus { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]set; }
        [DispId(2)]
        bool FocusRowTemporarily { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]set; }
    }

    /// <summary>
    /// Dispatch interface for a single column: three methods and many properties. Of the
    /// properties, only EditOptions, ItemIndex and Index are read-only.
    /// </summary>
    [ComImport, Guid("C0DE1910-B4A5-492F-ADA0-56E1B0772A53"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface IReportColumn
    {
        [DispId(26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void BestFit();
        [DispId(31), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnsureVisible();
        [DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Move(int Index);
        /// <summary>
        /// ItemIndex is the index of the record item the column shows; Index is its position among the columns.
        /// </summary>
        [DispId(1)]
        int ItemIndex { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        int Index { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The caption crosses as a BSTR in both directions, as do the other string properties.
        /// </summary>
        [DispId(3)]
        string Caption { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(4)]
        int Width { [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(5)]
        bool Visible { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(32)]
        bool AutoSize { [DispId(32), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(32), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(6)]
        XTPColumnAlignment Alignment { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(7)]
        XTPColumnAlignment FooterAlignment { [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(8)]
        bool AllowDrag { [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(9)]
        bool AllowRemove { [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(10)]
        bool DrawFooterDivider { [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(11)]
        bool DrawHeaderDivider { [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Has only a getter, so edit options are changed through the returned
        /// ReportRecordItemEditOptions object, not by assigning a new one.
        /// </summary>
        [DispId(12)]
        ReportRecordItemEditOptions EditOptions { [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(13)]
        bool Editable { [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(14)]
        bool Filterable { [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(15)]
        bool Groupable { [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(16)]
        int Icon { [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(17)]
        int MinimumWidth { [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(19)]
        int NextVisualBlock { [DispId(19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(20)]
        bool PlusMinus { [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(21)]
        bool Resizable { [DispId(21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(22)]
        bool ShowInFieldChooser { [DispId(22), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(22), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(23)]
        bool SortAscending { [DispId(23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(24)]
        bool Sortable { [DispId(24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Tag is marshalled as a VARIANT both ways, so it can hold any value COM can represent as
        /// a VARIANT.
        /// </summary>
        [DispId(25)]
        object Tag { [DispId(25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(27)]
        string Tooltip { [DispId(27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(28)]
        bool TreeColumn { [DispId(28), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(28), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispIds do not follow declaration order; for example, AutoSize uses 32 and BestFit 26.
        /// Dispatch is by id alone.
        /// </summary>
        [DispId(29)]
        bool Expanded { [DispId(29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

    }

    /// <summary>
    /// Dispatch collection of ReportColumn references that supports adding, looking up a position,
    /// removing by position and clearing. The DispId 0 indexer and the DispId -4 enumerator give
    /// indexed and foreach access.
    /// </summary>
    [ComImport, InterfaceType((short)2), TypeLibType((short)0x1000), Guid("C0DE1910-B183-4574-97CE-6EE5B6F1DDF8")]
    public interface IReportColumnOrder : IEnumerable
    {
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int IndexOf([MarshalAs(UnmanagedType.Interface)] ReportColumn Column);
        /// <summary>
        /// Removes by position, whereas Add and IndexOf take the column itself.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAt([In] int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short)1), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] ReportColumn Column);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DeleteAll();
        [DispId(0)]
        ReportColumn this[int Index] { [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

    }
}
