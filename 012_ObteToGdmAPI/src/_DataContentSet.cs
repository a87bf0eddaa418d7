using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

#if (API)
#else
#endif

namespace ObteTo.Gdm.API {
	[GuidAttribute("47D7727B-6D00-41EC-A583-AEB249A30E29")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]

	public interface _DataContentSet {
		[DispId(0x60010004)]
        new string ToXml();

		[DispId(0x60010005)]
		new void FromXml(string xml);

		[DispId(0x60010006)]
		new string ToJson();

		[DispId(0x60010007)]
		new void FromJson(string json);

		[DispId(0x60010008)]
        new DataContentSet Clone();

		[DispId(0x60010009)]
		void CopyFrom(DataContentSet contentSet);

		[DispId(0x6001000A)]
		void CopyTo(DataContentSet contentSet);
        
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
		DatasetPackages DatasetPackages {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x6001003E)]
		bool HasDatasetPackages { get; }

		[DispId(0x6001003F)]
		string Uri { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(0x60010040)]
		Permission Permission { get; }

		[DispId(0x60010041)]
		string PermissionText { [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(0x60010042)]
		object Tag {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x60010053)]
        bool HasPermission(Permission permission);
                
		[DispId(0x60010055)]
		string DisplayName { get; }
	}
}
