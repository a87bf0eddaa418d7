namespace XtremeTaskPanel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interfaces: each carries the Guid of the dispatch interface it extends and adds no
    /// members, so calls made through it go to that interface's DispIds.
    /// </summary>
    [Guid("C0DE1910-DE43-4B56-BCEB-E14B825CF245"), ComImport, CoClass(typeof(ColorManagerClass))]
    public interface ColorManager : IColorManager
    {
    }

    [Guid("C0DE1910-CD87-48F0-AD57-63682A2F3FCC"), ComImport]
    public interface ImageManagerIcons : IImageManagerIcons
    {
    }

    [Guid("C0DE1910-302B-4777-B101-B66249E16713"), ComImport]
    public interface TaskPanelItem : ITaskPanelItem
    {
    }

    [Guid("C0DE1910-42C4-4CC1-9B7C-04345B9BA591"), ComImport]
    public interface TaskPanelGroup : ITaskPanelGroup
    {
    }

    [Guid("C0DE1910-60D3-4529-9973-3DEFE0F4ECC6"), ComImport]
    public interface TaskPanelGroupItem : ITaskPanelGroupItem
    {
    }

    [Guid("C0DE1910-84F6-418C-A952-33B09EA4C99C"), ComImport]
    public interface TaskPanelGroups : ITaskPanelGroups
    {
    }

    [Guid("C0DE1910-9128-4258-84DD-AFCB00C2C0D4"), ComImport]
    public interface TaskPanelGroupItems : ITaskPanelGroupItems
    {
    }

    [Guid("C0DE1910-792F-4218-8677-3B4D7443D012"), ComImport, CoClass(typeof(TaskPanelGlobalSettingsClass))]
    public interface TaskPanelGlobalSettings : ITaskPanelGlobalSettings
    {
    }

    /// <summary>
    /// COM coclass for the global settings; the runtime creates it (AxTaskPanel.CreateComObject with
    /// this class's Guid), so members have no managed body.
    /// </summary>
    [Guid("C0DE1910-5A7E-4C1B-9D2F-7E31B84A06C5"), ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FPreDeclId)]
    public class TaskPanelGlobalSettingsClass : ITaskPanelGlobalSettings, TaskPanelGlobalSettings
    {
        [DispId(0x6b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PropExchange CreatePropExchange();
        [DispId(1)]
        public virtual extern string License { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        public virtual extern ResourceImages ResourceImages { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
