using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

#if (API)
#else
#endif

namespace ObteTo.Gdm.API {
	[GuidAttribute("66112CC9-963F-4440-B9CD-20A1B8542B6B")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]

	public interface _DataLoad {
		[DispId(0x60010004)]
        new string ToXml();

		[DispId(0x60010005)]
		new void FromXml(string xml);

		[DispId(0x60010006)]
		new string ToJson();

		[DispId(0x60010007)]
		new void FromJson(string json);

		[DispId(0x60010008)]
        new DataLoad Clone();

		[DispId(0x60010009)]
		void CopyFrom(DataLoad dataLoad);

		[DispId(0x6001000A)]
		void CopyTo(DataLoad dataLoad);
        
		[DispId(0x60010019)]
		int Id { get; set; }
                
		[DispId(0x60010030)]
		string Name { get; set; }

		[DispId(0x60010031)]
		DateTime StartLoad { get; set; }

		[DispId(0x60010032)]
		DateTime EndLoad { get; set; }

		[DispId(0x60010033)]
		int LoadTime { get; set; }

		[DispId(0x60010034)]
		int ModelCount { get; set; }

		[DispId(0x60010035)]
		int ProfileCount { get; set; }

		[DispId(0x60010036)]
		int ObservationCount { get; set; }

		[DispId(0x60010037)]
		int ContentFileId { get; set; }

		[DispId(0x60010038)]
		int FileSize { get; set; }

		[DispId(0x60010040)]
		PropertyItems Properties {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x60010050)]
		bool IsUpdateStatus { get; set; }

		[DispId(0x60010051)]
		DateTime FileLoadStart { get; set; }

		[DispId(0x60010052)]
		DateTime FileLoadEnd { get; set; }

		[DispId(0x60010053)]
		string SupplierName { get; set; }

		[DispId(0x60010054)]
		string ContentSetName { get; set; }

		[DispId(0x60010055)]
		string ContentName { get; set; }

		[DispId(0x60010056)]
		int AverageLoadTime { get; set; }

		[DispId(0x60010057)]
		string EarliestStartTime { get; set; }

		[DispId(0x60010058)]
		string EarliestEndTime { get; set; } 

		[DispId(0x60010059)]
		string LatestStartTime { get; set; } 

		[DispId(0x60010060)]
		string LatestEndTime { get; set; } 

		[DispId(0x60010061)]
		string AverageStartTime { get; set; }

		[DispId(0x60010062)]
		string AverageEndTime { get; set; }

		[DispId(0x60010063)]
		int TenorCount { get; set; }

		[DispId(0x60010069)]
		bool HasProperties { get; }

		[DispId(0x6001006A)]
		object Tag {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
    }
}
