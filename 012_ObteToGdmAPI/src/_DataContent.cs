using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

#if (API)
#else
#endif

namespace ObteTo.Gdm.API {
	[GuidAttribute("2DC57266-03FE-4C17-9CBF-6A72196DEE5E")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]

	public interface _DataContent {
		[DispId(0x60010004)]
		new string ToXml();

		[DispId(0x60010005)]
		new void FromXml(string xml);

		[DispId(0x60010006)]
		new string ToJson();

		[DispId(0x60010007)]
		new void FromJson(string json);

		[DispId(0x60010008)]
        new DataContent Clone();

		[DispId(0x60010009)]
		void CopyFrom(DataContent content);

		[DispId(0x6001000A)]
		void CopyTo(DataContent content);
                
		[DispId(0x60010031)]
		DataLicenses Licenses {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
	    }

		[DispId(0x60010032)]
		DataContentSets Sets {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x60010033)]
		DataContentFiles Files {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x60010041)]
		bool HasLicenses { get; }

		[DispId(0x60010042)]
		bool HasSets { get; }

		[DispId(0x60010043)]
		bool HasFiles { get; }

		[DispId(0x60010050)]
		int Id { get; set; }

		[DispId(0x60010051)]
		string Code { get; set; }

		[DispId(0x60010052)]
		string Name { get; set; }

		[DispId(0x60010053)]
		string Details { get; set; }

		[DispId(0x60010054)]
		int Importance { get; set; }

		[DispId(0x60010055)]
		string ResponsibleQuality { get; set; }

		[DispId(0x60010056)]
		string ResponsibleOwner { get; set; }

		[DispId(0x60010057)]
		string ResponsibleLicense { get; set; }

		[DispId(0x60010058)]
		int SupplierId { get; set; }

		[DispId(0x6001005B)]
		string Uri { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(0x6001005C)]
		Permission Permission { get; }

		[DispId(0x6001005D)]
		string PermissionText { [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(0x6001005E)]
		object Tag {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x6001006F)]
		bool HasPermission(Permission permission);
	}
}
