/*
 * Declares the managed COM interop types for the report control. Each coclass interface pairs a
 * Guid with the dispatch interface it extends. Five of them also carry CoClass, so C# can create
 * an object from the interface name. The field chooser interface joins its dispatch members with
 * .NET events that _DFieldChooserEvents_EventProvider wires to COM sinks.
 * ReportControlGlobalSettingsClass has only extern members, which the runtime dispatches by DispId
 * to the COM object.
 */
namespace XtremeReportControl
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // Coclass interfaces: each carries the Guid of the dispatch interface it extends and adds no
    // members, so calls made through it go to that interface's DispIds.

    [ComImport, Guid("C0DE1910-B4A5-492F-ADA0-56E1B0772A53")]
    public interface ReportColumn : IReportColumn
    {
    }

    /// <summary>
    /// Interfaces here without CoClass cannot be used with new, so references to them come back
    /// from members of other report objects, for example a column collection from a control
    /// property.
    /// </summary>
    [ComImport, Guid("C0DE1910-3BC3-43C8-89D2-C02FAFA07DA5")]
    public interface ReportColumns : IReportColumns
    {
    }

    [ComImport, Guid("C0DE1910-B183-4574-97CE-6EE5B6F1DDF8")]
    public interface ReportColumnOrder : IReportColumnOrder
    {
    }

    [ComImport, Guid("C0DE1910-27ED-44D7-970B-9F526E977C3C")]
    public interface ReportDataManager : IReportDataManager
    {
    }

    [ComImport, Guid("C0DE1910-0C85-41DD-8A5B-DDF486AF03F8")]
    public interface ReportHyperlinks : IReportHyperlinks
    {
    }

    [ComImport, Guid("C0DE1910-E540-4F68-8B20-DDC0E2FE8FA4")]
    public interface ReportNavigator : IReportNavigator
    {
    }

    [ComImport, Guid("C0DE1910-E975-4E69-BB3B-717CB0F3E5D5")]
    public interface ReportRecord : IReportRecord
    {
    }

    [ComImport, Guid("C0DE1910-E015-4F87-885D-DE3326A63BEA")]
    public interface ReportRecordItem : IReportRecordItem
    {
    }

    [ComImport, Guid("C0DE1910-F19C-4651-93B4-BDFE02B0E15C")]
    public interface ReportRecordItemConstraints : IReportRecordItemConstraints
    {
    }

    [ComImport, Guid("C0DE1910-78A4-42D6-AE6A-362F90DA6A70")]
    public interface ReportRecordItemEditOptions : IReportRecordItemEditOptions
    {
    }

    [ComImport, Guid("C0DE1910-31B6-47E4-A0EA-AC8952588573")]
    public interface ReportItemControl : IReportItemControl
    {
    }

    [ComImport, Guid("C0DE1910-193B-41CE-826B-B5A39EEE90D5")]
    public interface ReportItemButton : IReportItemButton
    {
    }

    [ComImport, Guid("C0DE1910-0A2A-42D7-9982-BF524C62C413")]
    public interface ReportItemControls : IReportItemControls
    {
    }

    [ComImport, Guid("C0DE1910-08EF-489E-89AB-5CEBA43765E3")]
    public interface ReportInplaceButton : IReportInplaceButton
    {
    }

    [ComImport, Guid("C0DE1910-E765-4788-9E62-0BFE7728B55B")]
    public interface ReportPaintManager : IReportPaintManager
    {
    }

    /// <summary>
    /// ReportGroupRow adds no members of its own, so casting a row reference to it gives only the
    /// IReportGroupRow members.
    /// </summary>
    [ComImport, Guid("C0DE1910-F4CE-42CF-9DAB-EA5EBC76880D")]
    public interface ReportGroupRow : IReportGroupRow
    {
    }

    [ComImport, Guid("C0DE1910-3549-4AAD-9490-EB0E5A4CA0F8")]
    public interface ReportRecords : IReportRecords
    {
    }

    [ComImport, Guid("C0DE1910-27CF-4F7E-AFA3-43F67114D3A5")]
    public interface ReportRow : IReportRow
    {
    }

    [ComImport, Guid("C0DE1910-5511-4EBD-A03A-945BB2307777")]
    public interface ReportRows : IReportRows
    {
    }

    [ComImport, Guid("C0DE1910-27BF-4CB1-9ABF-1788D9835113")]
    public interface ReportSelectedRows : IReportSelectedRows
    {
    }

    /// <summary>
    /// ToolTipContext has no CoClass either, so callers only receive it and never construct it.
    /// </summary>
    [ComImport, Guid("C0DE1910-BFB7-4925-9BB5-D3A0DDA469AF")]
    public interface ToolTipContext : IToolTipContext
    {
    }

    /// <summary>
    /// Because of CoClass, `new ColorManager()` compiles to creating ColorManagerClass and
    /// returning it typed as this interface, which gives a direct way to get these five types.
    /// </summary>
    [ComImport, Guid("C0DE1910-DE43-4B56-BCEB-E14B825CF245"), CoClass(typeof(ColorManagerClass))]
    public interface ColorManager : IColorManager
    {
    }

    [ComImport, Guid("C0DE1910-CD87-48F0-AD57-63682A2F3FCC"), CoClass(typeof(ImageManagerIconsClass))]
    public interface ImageManagerIcons : IImageManagerIcons
    {
    }

    [ComImport, Guid("C0DE1910-E015-4F87-885D-DE3326A63BDE"), CoClass(typeof(TrackPaintManagerClass))]
    public interface TrackPaintManager : ITrackPaintManager
    {
    }

    [ComImport, Guid("C0DE1910-09F5-4E50-A6E4-A8B5A193C8D1"), CoClass(typeof(ReportControlGlobalSettingsClass))]
    public interface ReportControlGlobalSettings : IReportControlGlobalSettings
    {
    }

    /// <summary>
    /// FieldChooser extends both the dispatch interface and the event interface. One reference
    /// therefore exposes the chooser's methods and its ReCreated and SelectionChanged events, with
    /// no separate cast needed.
    /// </summary>
    [ComImport, Guid("C0DE1910-39A7-4D1E-868A-589E7EBF158C"), CoClass(typeof(FieldChooserClass))]
    public interface FieldChooser : _DFieldChooser, _DFieldChooserEvents_Event
    {
    }

    /// <summary>
    /// The field chooser's events as .NET events; _DFieldChooserEvents_EventProvider adds and
    /// removes the COM sinks behind them.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden), ComEventInterface(typeof(_DFieldChooserEvents), typeof(_DFieldChooserEvents_EventProvider))]
    public interface _DFieldChooserEvents_Event
    {
        /// <summary>
        /// Adding or removing a handler on these events goes through the event provider named in
        /// ComEventInterface and not through a field on this interface.
        /// </summary>
        event _DFieldChooserEvents_ReCreatedEventHandler ReCreated;
        event _DFieldChooserEvents_SelectionChangedEventHandler SelectionChanged;
    }

    /// <summary>
    /// COM coclass for the global settings; the runtime creates it (AxReportControl.CreateComObject
    /// with this class's Guid), so members have no managed body.
    /// </summary>
    [ComImport, Guid("C0DE1910-8D21-4F6A-B3E9-0C57A2D4E1B6"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FPreDeclId)]
    public class ReportControlGlobalSettingsClass : IReportControlGlobalSettings, ReportControlGlobalSettings
    {
        /// <summary>
        /// Each extern member has no managed body, and InternalCall leaves the call to the runtime.
        /// The DispId picks the dispatch member, so changing a number sends the call to a different
        /// COM member.
        /// </summary>
        [DispId(107), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PropExchange CreatePropExchange();
        /// <summary>
        /// UseReportCustomHeap and UseBatchAllocation take no arguments, and their bool results
        /// come from the COM object under DispIds 2 and 3.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool UseReportCustomHeap();
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool UseBatchAllocation();
        /// <summary>
        /// FreeBatchExtraData returns nothing, so any result is visible only through the object's
        /// later state.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FreeBatchExtraData();
        /// <summary>
        /// License is marshaled as a BSTR in both directions, so the .NET string is converted to
        /// and from a COM string on each get and set.
        /// </summary>
        [DispId(1)]
        public virtual extern string License { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Icons is passed as an interface pointer both ways, so an ImageManagerIcons created with
        /// new through its CoClass can be assigned here.
        /// </summary>
        [DispId(5)]
        public virtual extern ImageManagerIcons Icons { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// ResourceImages declares only a getter, so assigning to it does not compile, and callers
        /// work with the object it returns.
        /// </summary>
        [DispId(6)]
        public virtual extern ResourceImages ResourceImages { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
