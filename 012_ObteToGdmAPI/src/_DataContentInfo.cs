using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

#if (API)
#else
#endif

namespace ObteTo.Gdm.API {
	[GuidAttribute("E323CBAB-EE36-4EDC-B518-2AB8CD9FC543")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]

	public interface _DataContentInfo {
		[DispId(0x60010002)]
		new string ToXml();

		[DispId(0x60010003)]
		new void FromXml(string xml);

		[DispId(0x60010004)]
		new string ToJson();

		[DispId(0x60010005)]
		new void FromJson(string json);

		[DispId(0x60010006)]
        new DataContentInfo Clone();

		[DispId(0x60010007)]
		void CopyFrom(DataContentInfo content);

		[DispId(0x60010008)]
		void CopyTo(DataContentInfo content);
        
		[DispId(0x60010019)]
		int Id { get; set; }

		[DispId(0x6001002A)]
		string Code { get; set; }

		[DispId(0x6001002B)]
		string Name { get; set; }

		[DispId(0x6001002C)]
		string Details { get; set; }

		[DispId(0x6001002D)]
		int Importance { get; set; }

		[DispId(0x6001002E)]
		string ResponsibleQuality { get; set; }

		[DispId(0x6001002F)]
		string ResponsibleOwner { get; set; }

		[DispId(0x60010030)]
		string ResponsibleLicense { get; set; }

		[DispId(0x60010031)]
		int SupplierId { get; set; }

		[DispId(0x60010034)]
		string Uri { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(0x60010035)]
		Permission Permission { get; }

		[DispId(0x60010036)]
		string PermissionText { [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(0x60010037)]
		object Tag {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x60010048)]
		bool HasPermission(Permission permission);
                
		[DispId(0x6001004A)]
		string DisplayName { get; }
	}
}
