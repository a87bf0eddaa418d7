namespace XtremeReportControl {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    
    
    /// <summary>
    /// Dispatch interface for the record collection. InterfaceType 2 is InterfaceIsIDispatch, so
    /// each call goes through IDispatch::Invoke and is matched by its DispId, not by where it sits
    /// in this declaration. Reordering members is harmless, but changing a DispId sends the call to
    /// a different member of the component. TypeLibType 4096 is the FDispatchable flag.
    /// GetEnumerator is redeclared with "new" and DispId -4 (DISPID_NEWENUM), so foreach over this
    /// interface reaches the component's own enumerator, which the custom marshaler adapts from
    /// IEnumVARIANT to IEnumerator. The four-argument MergeItems and the eight-argument
    /// FindRecordItem take plain ints, so the component, not the runtime, decides how out-of-range
    /// or reversed ranges are handled.
    /// </summary>
    [ComImport()]
    [TypeLibTypeAttribute(((short)(4096)))]
    [InterfaceTypeAttribute(((short)(2)))]
    [GuidAttribute("C0DE1910-3549-4AAD-9490-EB0E5A4CA0F8")]

    public interface IReportRecords : IEnumerable {
        
        /// <summary>
        ///Correlates to the ActiveX IReportRecords::Add method.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        ReportRecord Add();
        
        
        /// <summary>
        ///Correlates to the ActiveX IReportRecords::DeleteAll method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void DeleteAll();
        
        
        /// <summary>
        ///Correlates to the ActiveX IReportRecords::RemoveAt method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void RemoveAt(int Index);
        
        
        /// <summary>
        ///Correlates to the ActiveX IReportRecords::Insert method.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        ReportRecord Insert(int Index);
        
        
        /// <summary>
        ///Correlates to the ActiveX IReportRecords::InsertAt method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        void InsertAt(int Index, [In()] [MarshalAs(UnmanagedType.Interface)] ReportRecord Record);
        
        /// <summary>
        ///Correlates to the ActiveX IReportRecords::FindRecordItem method.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        ReportRecordItem FindRecordItem(
                    int StartRecord, 
                    int EndRecord, 
                    int StartColumn, 
                    int EndColumn, 
                    int Record, 
                    int Item, 
                    [MarshalAs(UnmanagedType.BStr)] string Text, 
                    XTPReportTextSearchParms Flags);
        
        
        /// <summary>
        ///Correlates to the ActiveX IReportRecords::MergeItems method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        void MergeItems(int RecordFrom, int RecordTo, int ColumnFrom, int ColumnTo);
        
        /// <summary>
        ///Correlates to the ActiveX IReportRecords::get_NewEnum method.
        /// </summary>
        [TypeLibFuncAttribute(((short)(1)))]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        ///Correlates to the ActiveX IReportRecords::DoPropExchange method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(41)]
        void DoPropExchange([In()] [MarshalAs(UnmanagedType.Interface)] PropExchange pPX);
        /// <summary>
        /// Index is a position in the collection (DispId 0, the default member); get_X(Index) reads the
        /// same item by the accessor name the project also uses.
        /// </summary>
        [DispId(0)]
        ReportRecord this[int Index] { [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportRecord get_Record(int Index);
        [DispId(3)]
        int Count { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

    }
    
    /// <summary>
    /// Single row. GetRect, GetItemRect and GetItemRectAsMerged return their four edges through ref
    /// ints, so the caller's variables are overwritten. Any values passed in are replaced by the
    /// component. GetItemRectAsMerged adds a flag, AsMerged, that chooses between two ways of
    /// measuring the item.
    /// </summary>
    [ComImport()]
    [TypeLibTypeAttribute(((short)(4096)))]
    [InterfaceTypeAttribute(((short)(2)))]
    [GuidAttribute("C0DE1910-27CF-4F7E-AFA3-43F67114D3A5")]

    public interface IReportRow {
        
        /// <summary>
        ///Correlates to the ActiveX IReportRow::EnsureVisible method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void EnsureVisible();
        
        
        /// <summary>
        ///Correlates to the ActiveX IReportRow::GetRect method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(101)]
        void GetRect(ref int left, ref int top, ref int right, ref int bottom);
        
        
        /// <summary>
        ///Correlates to the ActiveX IReportRow::GetItemRect method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        void GetItemRect([MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, 
                            ref int left, 
                            ref int top, 
                            ref int right, 
                            ref int bottom);

        /// <summary>
        ///Correlates to the ActiveX IReportRow::GetItemRectAsMerged method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        void GetItemRectAsMerged(
                    [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, 
                    ref int left, 
                    ref int top, 
                    ref int right, 
                    ref int bottom, 
                    bool AsMerged);
        /// <summary>
        /// Record is null on a group row; Childs holds the rows below this one in the tree.
        /// </summary>
        [DispId(1)]
        ReportRecord Record { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        int Index { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        bool Selected { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(4)]
        bool Expanded { [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(5)]
        ReportRows Childs { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        ReportRow ParentRow { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        ReportRow Parent { [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(9)]
        bool GroupRow { [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(10)]
        int Level { [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(12)]
        int RowTreeLevel { [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(14)]
        ReportRow NextSiblingRow { [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    }
    
    /// <summary>
    /// Row collection, also bound late by DispId. GetEnumerator carries TypeLibFunc 1
    /// (FRestricted), which hides it from type-library browsers while still allowing foreach
    /// through DISPID_NEWENUM. FindRowInTree is a separate dispatch member (DispId 3) from FindRow
    /// (DispId 2), and FindRecordItemByRows is one more (DispId 4). The text argument of
    /// FindRecordItemByRows is passed as a BSTR, so the runtime converts it to a COM string on
    /// every call.
    /// </summary>
    [ComImport()]
    [GuidAttribute("C0DE1910-5511-4EBD-A03A-945BB2307777")]
    [InterfaceTypeAttribute(((short)(2)))]
    [TypeLibTypeAttribute(((short)(4096)))]
    public interface IReportRows : IEnumerable {
        
        /// <summary>
        ///Correlates to the ActiveX IReportRows::get_NewEnum method.
        /// </summary>
        [DispIdAttribute(-4)]
        [PreserveSig()]
        [TypeLibFuncAttribute(((short)(1)))]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        
        /// <summary>
        ///Correlates to the ActiveX IReportRows::FindRow method.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        ReportRow FindRow([MarshalAs(UnmanagedType.Interface)] ReportRecord Record);
        
        
        /// <summary>
        ///Correlates to the ActiveX IReportRows::FindRowInTree method.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        ReportRow FindRowInTree([MarshalAs(UnmanagedType.Interface)] ReportRecord Record);
        
        /// <summary>
        ///Correlates to the ActiveX IReportRows::FindRecordItemByRows method.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        ReportRecordItem FindRecordItemByRows(
                    int StartIndex, 
                    int EndIndex, 
                    int StartColumn, 
                    int EndColumn, 
                    int Record, 
                    int Item, 
                    [MarshalAs(UnmanagedType.BStr)] string Text, 
                    XTPReportTextSearchParms Flags);
        /// <summary>
        /// Index is a position in the collection (DispId 0, the default member); get_X(Index) reads the
        /// same item by the accessor name the project also uses.
        /// </summary>
        [DispId(0)]
        ReportRow this[int Index] { [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportRow get_Row(int Index);
        [DispId(5)]
        int Count { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

    }
    
    /// <summary>
    /// Selection collection. Add takes a row interface pointer marked In, so the row itself is only
    /// passed in and is not written back to the caller. DeleteAll keeps the same DispId 5 as in the
    /// record collection, and the enumerator follows the same DISPID_NEWENUM pattern as the other
    /// collections.
    /// </summary>
    [ComImport()]
    [GuidAttribute("C0DE1910-27BF-4CB1-9ABF-1788D9835113")]
    [TypeLibTypeAttribute(((short)(4096)))]
    [InterfaceTypeAttribute(((short)(2)))]
    public interface IReportSelectedRows : IEnumerable {
        
        /// <summary>
        ///Correlates to the ActiveX IReportSelectedRows::Add method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] ReportRow Row);
        
        /// <summary>
        ///Correlates to the ActiveX IReportSelectedRows::DeleteAll method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void DeleteAll();

        /// <summary>
        ///Correlates to the ActiveX IReportSelectedRows::get_NewEnum method.
        /// </summary>
        [DispIdAttribute(-4)]
        [PreserveSig()]
        [TypeLibFuncAttribute(((short)(1)))]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Index is a position in the collection (DispId 0, the default member); get_X(Index) reads the
        /// same item by the accessor name the project also uses.
        /// </summary>
        [DispId(0)]
        ReportRow this[int Index] { [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportRow get_Row(int Index);
        [DispId(3)]
        int Count { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

    }
    
    /// <summary>
    /// Handle is an stdole.OLE_HANDLE carried as a 32-bit int. Callers must pass a value that fits
    /// in that width. nID is the key later given to Remove. AddBitmap, LoadBitmap and Remove return
    /// bool, so a false result reports a failure through the value rather than an exception, and
    /// the caller must check it.
    /// </summary>
    [ComImport()]
    [TypeLibTypeAttribute(((short)(4096)))]
    [InterfaceTypeAttribute(((short)(2)))]
    [GuidAttribute("C0DE1910-F9CE-44F1-8991-0F6B7C19336B")]

    public interface IResourceImageList {
        
        /// <summary>
        ///Correlates to the ActiveX IResourceImageList::AddBitmap method.
        /// </summary>
        /// <param name="Handle">
        ///Marshaled as: stdole.OLE_HANDLE
        ///</param>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        bool AddBitmap([In()] [ComAliasName("stdole.OLE_HANDLE")] int Handle, [In()] int nID);
        
        /// <summary>
        ///Correlates to the ActiveX IResourceImageList::LoadBitmap method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        bool LoadBitmap([In()] [MarshalAs(UnmanagedType.BStr)] string Path, [In()] int nID);
        
        /// <summary>
        ///Correlates to the ActiveX IResourceImageList::Remove method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        bool Remove([In()] int nID);
        
        /// <summary>
        ///Correlates to the ActiveX IResourceImageList::RemoveAll method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void RemoveAll();
    }
    
    /// <summary>
    /// Tooltip settings. ShowTitleAndDescription takes the on/off flag and the title icon in one
    /// call, so both must be supplied together. SetMargin takes four separate edge values, in the
    /// order left, top, right, bottom.
    /// </summary>
    [ComImport()]
    [InterfaceTypeAttribute(((short)(2)))]
    [TypeLibTypeAttribute(((short)(4096)))]
    [GuidAttribute("C0DE1910-BFB7-4925-9BB5-D3A0DDA469AF")]

    public interface IToolTipContext {
        
        /// <summary>
        ///Correlates to the ActiveX IToolTipContext::ShowTitleAndDescription method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void ShowTitleAndDescription(
                    bool ShowTitleAndDescription, 
                    XTPToolTipIcon IconTitle);
        
        
        /// <summary>
        ///Correlates to the ActiveX IToolTipContext::IsBalloonStyleSupported method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        bool IsBalloonStyleSupported();
        
        /// <summary>
        ///Correlates to the ActiveX IToolTipContext::SetMargin method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void SetMargin(int left, int top, int right, int bottom);

        /// <summary>
        ///Correlates to the ActiveX IToolTipContext::ShowImage method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void ShowImage(bool ShowImage, int ImageBase);
        [DispId(1)]
        XTPToolTipStyle Style { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

    }
    
    /// <summary>
    /// RefreshMetrics (DispId 64) is a separate member from SetPreviewIndent (DispId 13), and both
    /// are reached only by DispId.
    /// </summary>
    [ComImport()]
    [GuidAttribute("C0DE1910-E015-4F87-885D-DE3326A63BDE")]
    [TypeLibTypeAttribute(((short)(4096)))]
    [InterfaceTypeAttribute(((short)(2)))]
    public interface ITrackPaintManager {
        
        /// <summary>
        ///Correlates to the ActiveX ITrackPaintManager::SetPreviewIndent method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        void SetPreviewIndent(int left, int top, int right, int bottom);
        
        /// <summary>
        ///Correlates to the ActiveX ITrackPaintManager::RefreshMetrics method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(64)]
        void RefreshMetrics();
    }
    
    /// <summary>
    /// A single icon. Every property has a getter only, so assigning to Id, Width, Height, Scaled,
    /// Alpha or Handle does not compile. Scale returns another icon interface, so the result must
    /// be used rather than expecting the current icon to change. CreatePicture returns a bare
    /// IDispatch object. Draw takes the device context as a 32-bit OLE_HANDLE along with the target
    /// position and size.
    /// </summary>
    [ComImport()]
    [TypeLibTypeAttribute(((short)(4096)))]
    [InterfaceTypeAttribute(((short)(2)))]
    [GuidAttribute("C0DE1910-AE6D-46A8-BC77-CEE7D5CE9ED7")]

    public interface ImageManagerIcon {
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcon::get_Id method.
        /// </summary>
        [DispIdAttribute(1)]
        int Id {
            // The DispId is repeated on the accessor so the getter call carries the same dispatch
            // number as the property.
            [PreserveSig()]
            [DispIdAttribute(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcon::get_Width method.
        /// </summary>
        [DispIdAttribute(2)]
        int Width {
            // Read-only width; it has no setter.
            [PreserveSig()]
            [DispIdAttribute(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcon::get_Height method.
        /// </summary>
        [DispIdAttribute(3)]
        int Height {
            // Read-only height; it has no setter.
            [PreserveSig()]
            [DispIdAttribute(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcon::get_Scaled method.
        /// </summary>
        [DispIdAttribute(4)]
        bool Scaled {
            // Read-only flag; it has no setter.
            [PreserveSig()]
            [DispIdAttribute(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcon::get_Alpha method.
        /// </summary>
        [DispIdAttribute(5)]
        bool Alpha {
            // Read-only flag; it has no setter.
            [PreserveSig()]
            [DispIdAttribute(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcon::get_Handle method.
        /// </summary>
        [DispIdAttribute(6)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int Handle {
            // The handle comes back as a 32-bit OLE_HANDLE. ComAliasName on the return value
            // records the stdole type for type-library tools, and it does not change how the int
            // is marshaled.
            [PreserveSig()]
            [DispIdAttribute(6)]
            [return: ComAliasName("stdole.OLE_HANDLE")]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcon::Draw method.
        /// </summary>
        /// <param name="hDC">
        ///Marshaled as: stdole.OLE_HANDLE
        ///</param>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void Draw([ComAliasName("stdole.OLE_HANDLE")] int hDC, int x, int y, int cx, int cy, XTPImageState state);
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcon::CreatePicture method.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        object CreatePicture(XTPImageState state);
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcon::Scale method.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        ImageManagerIcon Scale(int Width);
    }
    
    /// <summary>
    /// Icon set: a read-only Id and Count, plus lookup by width through GetImage. GetImage here
    /// takes only a width, unlike the two-argument GetImage on the icons class. Enumeration uses
    /// the same restricted DISPID_NEWENUM member as the other collections.
    /// </summary>
    [ComImport()]
    [TypeLibTypeAttribute(((short)(4096)))]
    [InterfaceTypeAttribute(((short)(2)))]
    [GuidAttribute("C0DE1910-374B-4AED-9306-0B7AC4343BCC")]

    public interface ImageManagerIconSet : IEnumerable {
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIconSet::get_Id method.
        /// </summary>
        [DispIdAttribute(1)]
        int Id {
            // Read-only identifier for the set.
            [PreserveSig()]
            [DispIdAttribute(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        ///Correlates to the ActiveX ImageManagerIconSet::get_Count method.
        /// </summary>
        [DispIdAttribute(2)]
        int Count {
            // Read-only count. The enumerator from GetEnumerator is obtained separately through
            // DISPID_NEWENUM.
            [PreserveSig()]
            [DispIdAttribute(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIconSet::GetImage method.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        ImageManagerIcon GetImage(int Width);
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIconSet::get_NewEnum method.
        /// </summary>
        [TypeLibFuncAttribute(((short)(1)))]
        [DispIdAttribute(-4)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    ///Wrapper class for the CoCOM component.
    ///<para>This <see cref='XtremeReportControl.ImageManagerIconsClass'/> class is bound to the IImageManagerIcons interface.</para> 
    ///<para>The CLSID for this class is {C0DE1910-4290-47A7-8B05-90AC979F12D5}.</para>
    /// </summary>
    [ClassInterfaceAttribute(((short)(0)))]
    [GuidAttribute("C0DE1910-4290-47A7-8B05-90AC979F12D5")]
    [ComImport()]
    public class ImageManagerIconsClass : IImageManagerIcons, ImageManagerIcons, IEnumerable {
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::get_Count method.
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern int Count {
            [PreserveSig()]
            [DispIdAttribute(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::AddIcon method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern void AddIcon(int Handle, int Command, XTPImageState imageState);
        
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::LoadIcon method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        public virtual extern void LoadIcon([MarshalAs(UnmanagedType.BStr)] string Path, int Command, XTPImageState imageState);

        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::AddBitmap method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        public virtual extern void AddBitmap(int Handle, [In()] [MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState, bool Alpha);
        
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::LoadBitmap method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern void LoadBitmap([MarshalAs(UnmanagedType.BStr)] string Path, [In()] [MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState);
        
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::LoadBitmapFromResource method.
        /// </summary>
        /// <param name="Module">
        ///Marshaled as: stdole.OLE_HANDLE
        ///</param>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        public virtual extern void LoadBitmapFromResource([ComAliasName("stdole.OLE_HANDLE")] int Module, 
                    int Resource, [In()] [MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState);
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::LoadIconFromResource method.
        /// </summary>
        /// <param name="Module">
        ///Marshaled as: stdole.OLE_HANDLE
        ///</param>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(16)]
        public virtual extern void LoadIconFromResource([ComAliasName("stdole.OLE_HANDLE")] int Module, 
                    int Resource, int Command, XTPImageState imageState);
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::LoadVectorIcon method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        public virtual extern bool LoadVectorIcon([MarshalAs(UnmanagedType.BStr)] string Path, 
                    int nIDCommand, int nWidth, XTPImageState imageState);
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::LoadVectorIconCode method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        public virtual extern bool LoadVectorIconCode([MarshalAs(UnmanagedType.BStr)] string Code, 
                    int nIDCommand, int nWidth, XTPImageState imageState);
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::LoadVectorIconFromResource method.
        /// </summary>
        /// <param name="Module">
        ///Marshaled as: stdole.OLE_HANDLE
        ///</param>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        public virtual extern bool LoadVectorIconFromResource([ComAliasName("stdole.OLE_HANDLE")] int Module, 
                    [MarshalAs(UnmanagedType.BStr)] string ResourceType, int Resource, 
                    int nIDCommand, int nWidth, XTPImageState imageState);
        
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::RemoveAll method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void RemoveAll();

        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::AddIcons method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        public virtual extern void AddIcons([MarshalAs(UnmanagedType.Interface)] ImageManagerIcons Icons);

        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::RemoveIcon method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        public virtual extern void RemoveIcon(int Command);
        
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::RefreshAll method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        public virtual extern void RefreshAll();
        
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::GetImage method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ImageManagerIcon GetImage(int Command, int Width);
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::get_NewEnum method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(((short)(1)))]
        [DispIdAttribute(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        ///Correlates to the ActiveX ImageManagerIcons::DoPropExchange method.
        /// </summary>
        [PreserveSig()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        public virtual extern void DoPropExchange([In()] [MarshalAs(UnmanagedType.Interface)] PropExchange pPX);
    }
}
