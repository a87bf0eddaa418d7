namespace XtremeReportControl
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Serialization channel handed to DoPropExchange: open it with one of the CreateAs calls
    /// (Loading true reads, false writes), then exchange values in the same order both ways.
    /// </summary>
    [ComImport, Guid("C0DE1910-1659-4A68-B826-DAFCAB16E824"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface PropExchange
    {
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CreateAsBinaryFile(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Value is read on loading and written on storing; DefaultValue is what a load returns
        /// when the entry is missing.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExchangeString([MarshalAs(UnmanagedType.BStr)] string PropName, [MarshalAs(UnmanagedType.BStr)] ref string Value, [MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")] string DefaultValue);
    }

    /// <summary>
    /// Theme resources loaded from a resource dll and an ini file inside it; false means the load
    /// failed.
    /// </summary>
    [ComImport, Guid("C0DE1910-FDDA-45CE-BBFB-C5E3EE3C4E7B"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface ResourceImages
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool LoadFromFile([MarshalAs(UnmanagedType.BStr)] string DllFileName, [MarshalAs(UnmanagedType.BStr)] string IniFileName);
    }

    [ComImport, Guid("C0DE1910-6C1F-4B8E-A2D7-3E95F0B4C812"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface MarkupContext
    {
    }

    [ComImport, Guid("C0DE1910-2F7A-4D3C-8E16-B9C04A5D7E23"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface ReportBehavior
    {
    }

    [ComImport, Guid("C0DE1910-7B42-4E9D-A1C8-5F36D2E0B934"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface ReportHitTestInfo
    {
		/// <summary>
		/// Result of HitTest: the area hit (ht) and the column, row and item under the point, each null when none.
		/// </summary>
		[DispId(1)]
		ReportColumn Column { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(2)]
		ReportRow Row { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(3)]
		ReportRecordItem Item { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(4)]
		XTPReportHitTestInfoCode ht { [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

    }

    [ComImport, Guid("C0DE1910-4E85-4A17-9C3B-D2F6E8A1B045"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface ReportHyperlink
    {
    }

    [ComImport, Guid("C0DE1910-9A63-4C2F-B7D8-1E4F5C6A2B56"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface ReportPrintOptions
    {
    }

    [ComImport, Guid("C0DE1910-3D58-4F1B-8A29-C7E6B0D4F167"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface ReportRecordItemConstraint
    {
		[DispId(1)]
		string Caption { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(2)]
		object Data { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }

    }

    [ComImport, Guid("C0DE1910-8F14-4B6E-9D3A-2C5B7E0A1278"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface ReportRecordItemMetrics
    {
    }

    [ComImport, Guid("C0DE1910-5C29-4D8A-B6E1-F3A7D9C2E389"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface ReportSections
    {
    }

    [ComImport, Guid("C0DE1910-1B76-4E3F-A8C5-9D2E6F4B049A"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface ReportToolTipInfo
    {
		/// <summary>
		/// Passed to GetToolTipInfo: the row and item under the mouse; setting Text replaces the tooltip.
		/// </summary>
		[DispId(1)]
		ReportRow Row { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(2)]
		ReportRecordItem Item { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(3)]
		string Text { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }

    }

    /// <summary>
    /// OLE drop mode of the control: none, or manual (the OLEDragOver and OLEDragDrop events fire).
    /// </summary>
    [Guid("C0DE1910-2B8A-4F63-9E07-D15C6A3B92F4")]
    public enum OLEDropConstants
    {
        ccOLEDropNone = 0,
        ccOLEDropManual = 1
    }
}
