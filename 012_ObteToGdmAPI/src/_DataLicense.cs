using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

#if (API)
#else
#endif

namespace ObteTo.Gdm.API {
	[GuidAttribute("461CDE4D-33E8-4CB3-88C0-77AF95DBEA63")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]

	public interface _DataLicense {
		[DispId(0x60020004)]
        new string ToXml();

		[DispId(0x60020005)]
		new void FromXml(string xml);

		[DispId(0x60020006)]
		new string ToJson();

		[DispId(0x60020007)]
		new void FromJson(string json);

		[DispId(0x60020008)]
        new DataLicense Clone();

		[DispId(0x60020009)]
		void CopyFrom(DataLicense license);

		[DispId(0x6002000A)]
		void CopyTo(DataLicense license);

		[DispId(0x6002000B)]
		DataUser FindUser(
			[In, MarshalAs(UnmanagedType.Struct)] object expression,
			FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true
		);
        
		[DispId(0x60020019)]
		int Id { get; set; }

		[DispId(0x6002002A)]
		int TypeAsInt { get; set; }

		[DispId(0x6002002B)]
		DataLicenseType Type { get; set; }

		[DispId(0x6002002C)]
		int Quantity { get; set; }

		[DispId(0x6002002D)]
		string Details { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(0x6002002E)]
		double Cost { get; set; }

		[DispId(0x6002002F)]
		string Currency { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(0x60020030)]
		DateTime StartTime { get; set; }

		[DispId(0x60020031)]
		DateTime EndTime { get; set; }

		[DispId(0x60020032)]
		string Reference { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(0x60020033)]
		string Contract { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(0x60020034)]
		int ContentId { get; set; }

		[DispId(0x60020040)]
		DataUsers Users {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x60020041)]
		string Status { [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(0x60020042)]
		bool HasUsers { get; }

		[DispId(0x60020043)]
		object Tag {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
	}
}
