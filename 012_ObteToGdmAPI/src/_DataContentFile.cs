using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

#if (API)
#else
#endif

namespace ObteTo.Gdm.API {
	[GuidAttribute("FAF2C0EF-741D-4DE7-96CE-908A3B223AC7")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]

	public interface _DataContentFile {
		[DispId(0x60010004)]
		new string ToXml();

		[DispId(0x60010005)]
		new void FromXml(string xml);

		[DispId(0x60010006)]
		new string ToJson();

		[DispId(0x60010007)]
		new void FromJson(string json);

		[DispId(0x60010008)]
        new DataContentFile Clone();

		[DispId(0x60010009)]
		void CopyFrom(DataContentFile contentFile);

		[DispId(0x6001000A)]
		void CopyTo(DataContentFile contentFile);
        
		[DispId(0x6001000B)]
		DataLoad FindDataLoad(
			[In, MarshalAs(UnmanagedType.Struct)] object expression,
			FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true
		);
                
		[DispId(0x6001002B)]
		DataLoads DataLoads {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x6001003E)]
		bool HasDataLoads { get; }

        [DispId(0x6001003F)]
		int Id { get; set; }

		[DispId(0x60010050)]
		string Code { get; set; }

		[DispId(0x60010051)]
		string Name { get; set; }

		[DispId(0x60010052)]
		string Details { get; set; }

		[DispId(0x60010053)]
		int ContentId { get; set; }

		[DispId(0x60010054)]
		string DeliveryCal { get; set; }

		[DispId(0x60010059)]
		int MinFileSize { get; set; }

		[DispId(0x60010060)]

		int MaxFileSize { get; set; }

		[DispId(0x60010061)]
		int MinModelCount { get; set; }

		[DispId(0x60010062)]
		int MaxModelCount { get; set; }

		[DispId(0x60010063)]
		int MinProfileCount { get; set; }

		[DispId(0x60010064)]
		int MaxProfileCount { get; set; }

		[DispId(0x60010066)]
		bool IsMultipleLoad { get; set; }

		[DispId(0x60010068)]
		bool IsEnabled { get; set; }

		[DispId(0x60010069)]
		string IndexDate { get; set; }

		[DispId(0x60010070)]
		int StartTime { get; set; }

		[DispId(0x60010071)]
		int EndTime { get; set; }

		[DispId(0x60010080)]
		PropertyItems Properties {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x60010096)]
		string SupplierName { get; set; }

		[DispId(0x60010097)]
		DateTime AsOfDate { get; set; }

		[DispId(0x6001009F)]
		bool HasProperties { get; }

		[DispId(0x600100AF)]
		string Uri { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(0x600100B0)]
		Permission Permission { get; }

		[DispId(0x600100B1)]
		string PermissionText { [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(0x600100B2)]
		object Tag {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x600100C3)]
        bool HasPermission(Permission permission);

        [DispId(0x600100C4)]
        bool InSizeRange(int value);

        [DispId(0x600100C5)]
        bool InModelRange(int value);

        [DispId(0x600100C6)]
        bool InProfileRange(int value);
    }
}
