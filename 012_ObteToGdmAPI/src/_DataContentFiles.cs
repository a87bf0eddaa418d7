using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

#if (API)
#else
#endif

namespace ObteTo.Gdm.API {
	[GuidAttribute("6D7CBB8F-007A-40DF-85F3-85B820F47520")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]

	public interface _DataContentFiles {
		[DispId(0x60020001)]
		void Sort(SortByMethod sortBy = default(SortByMethod));

		[DispId(0x60020004)]
        new string ToXml();

		[DispId(0x60020005)]
		new void FromXml(string xml);

		[DispId(0x60020006)]
		new string ToJson();

		[DispId(0x60020007)]
		new void FromJson(string json);

		[DispId(0x60020008)]
		DataContentFile[] ToArray();

        [DispId(0x60020009)]
        void FromArray(ref DataContentFile[] contentFiles);

		[DispId(0x6002000A)]
		DataContentFiles Clone();

		[DispId(0x6002000B)]
		DataContentFile Find(
			[In, MarshalAs(UnmanagedType.Struct)] object expression,
			FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true
		);
                
		[DispId(0x6002000D)]
        DataLoad FindDataLoad(
			[In, MarshalAs(UnmanagedType.Struct)] object expression,
			FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true
		);

        [DispId(0x6002000E)]
        Int32Collection GetIds();

        [DispId(0x6002000F)]
        StringCollection GetUris();

		[DispId(0x60020010)]
		void Add(DataContentFile contentFile);

		[DispId(0x60020011)]
		void AddRange(DataContentFiles contentFiles);

		[DispId(0x60020013)]
		void Insert(int index, DataContentFile contentFile);

		[DispId(0x60020014)]
		void InsertRange(int index, DataContentFiles contentFiles);

		[DispId(0x60020015)]
		DataContentFiles GetRange(int index, int count);

		[DispId(0x60020016)]
        bool Swap(int fromIndex, int toIndex);

		[DispId(0x60020017)]
		void RemoveRange(int index, int count);

		[DispId(0x60020018)]
		void Reverse();

		[DispId(0x60020019)]
		void ReverseRange(int index, int count);

		[DispId(0x6002001A)]
		DataContentFile this[int index] {
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(0x6002001B)]
		int IndexOf(DataContentFile contentFile);

		[DispId(0x6002001C)]
		void Remove(DataContentFile contentFile);

		[DispId(0x6002001D)]
		bool Contains(DataContentFile contentFile);
        
		[DispId(0x6002001E)]
		void Clear();

		[DispId(0x6002001F)]
		void RemoveAt(int index);

        [DispId(0x60020021)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(GenericEnumeratorMarshaler))]
        IEnumerator GetEnumerator();

		[DispId(0x60020045)]
        int Count { get; }

		[DispId(0x60020058)]
		string ToString();

        [ComVisible(false)]
        [DispId(0x60020059)]
        int GetHashCode();

        [DispId(0x6002005A)]
        bool Equals(
#if(DISP)
            [In, MarshalAs(UnmanagedType.Struct)] object obj
#else
          object obj
#endif
            );
    }
}
