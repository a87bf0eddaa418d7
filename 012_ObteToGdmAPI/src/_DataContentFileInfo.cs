using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

#if (API)
#else
#endif

namespace ObteTo.Gdm.API {
	[GuidAttribute("21B3D2D9-F498-4B5D-A825-7D85F288267B")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]

	public interface _DataContentFileInfo {
		[DispId(0x60010002)]
        new string ToXml();

		[DispId(0x60010003)]
		new void FromXml(string xml);

		[DispId(0x60010004)]
		new string ToJson();

		[DispId(0x60010005)]
		new void FromJson(string json);

		[DispId(0x60010006)]
        new DataContentFileInfo Clone();

		[DispId(0x60010007)]
		void CopyFrom(DataContentFileInfo contentFile);

		[DispId(0x60010008)]
		void CopyTo(DataContentFileInfo contentFile);
        
		[DispId(0x60010019)]
		int Id { get; set; }

		[DispId(0x6001002A)]
		string Code { get; set; }

		[DispId(0x6001002B)]
		string Name { get; set; }

		[DispId(0x6001002C)]
		string Details { get; set; }

		[DispId(0x6001002D)]
		int ContentId { get; set; }

		[DispId(0x6001002E)]
		string DeliveryCal { get; set; }

		[DispId(0x60010033)]
		int MinFileSize { get; set; }

		[DispId(0x60010034)]
		int MaxFileSize { get; set; }

		[DispId(0x60010035)]
		int MinModelCount { get; set; }

		[DispId(0x60010036)]
		int MaxModelCount { get; set; }

		[DispId(0x60010037)]
		int MinProfileCount { get; set; }

		[DispId(0x60010038)]
		int MaxProfileCount { get; set; }

		[DispId(0x6001003A)]
		bool IsMultipleLoad { get; set; }

		[DispId(0x6001003C)]
		bool IsEnabled { get; set; }

		[DispId(0x6001003D)]
		string IndexDate { get; set; }

		[DispId(0x6001003E)]
	    int StartTime { get; set; }

		[DispId(0x6001003F)]
		int EndTime { get; set; }

		[DispId(0x60010040)]
		PropertyItems Properties {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x60010041)]
		string SupplierName { get; set; }

		[DispId(0x60010042)]
		DateTime AsOfDate { get; set; }

		[DispId(0x6001004E)]
		bool HasProperties { get; }

		[DispId(0x6001004F)]
		string Uri { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(0x60010052)]
		Permission Permission { get; }

		[DispId(0x60010053)]
		string PermissionText { [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(0x60010054)]
		object Tag {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x60010065)]
        bool HasPermission(Permission permission);

		[DispId(0x60010066)]
		string DisplayName { get; }

		[DispId(0x60010067)]
        bool InSizeRange(int value);

        [DispId(0x60010068)]
        bool InModelRange(int value);

        [DispId(0x60010069)]
        bool InProfileRange(int value);
    }
}
