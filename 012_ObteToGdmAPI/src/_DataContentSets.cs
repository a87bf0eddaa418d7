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
	[GuidAttribute("24BB0F1F-ECD9-43B5-99AA-2F12A68B44D5")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]

	public interface _DataContentSets {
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
		DataContentSet[] ToArray();

        [DispId(0x60020009)]
        void FromArray(ref DataContentSet[] contentSets);

		[DispId(0x6002000A)]
		DataContentSets Clone();

		[DispId(0x6002000B)]
		DataContentSet Find(
			[In, MarshalAs(UnmanagedType.Struct)] object expression,
			FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true
		);

		[DispId(0x6002000C)]
        Int32Collection GetIds();

        [DispId(0x6002000D)]
        StringCollection GetUris();

		[DispId(0x6002000E)]
		void Add(DataContentSet contentSet);

		[DispId(0x6002000F)]
		void AddRange(DataContentSets contentSets);

		[DispId(0x60020011)]
		void Insert(int index, DataContentSet contentSet);

		[DispId(0x60020012)]
		void InsertRange(int index, DataContentSets contentSets);

		[DispId(0x60020013)]
		DataContentSets GetRange(int index, int count);

		[DispId(0x60020014)]
        bool Swap(int fromIndex, int toIndex);

		[DispId(0x60020015)]
		void RemoveRange(int index, int count);

		[DispId(0x60020016)]
		void Reverse();

		[DispId(0x60020017)]
		void ReverseRange(int index, int count);

		[DispId(0x60020018)]
        DataContentSet this[int index] {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

		[DispId(0x60020019)]
		int IndexOf(DataContentSet contentSet);

		[DispId(0x6002001A)]
		void Remove(DataContentSet contentSet);

		[DispId(0x6002001B)]
		bool Contains(DataContentSet contentSet);
        
		[DispId(0x6002001C)]
		void Clear();

		[DispId(0x6002001D)]
		void RemoveAt(int index);

        [DispId(0x6002001E)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(GenericEnumeratorMarshaler))]
        IEnumerator GetEnumerator();

		[DispId(0x60020040)]
        int Count { get; }

		[DispId(0x60020052)]
		string ToString();

        [ComVisible(false)]
        [DispId(0x60020053)]
        int GetHashCode();

        [DispId(0x60020054)]
        bool Equals(
#if(DISP)
            [In, MarshalAs(UnmanagedType.Struct)] object obj
#else
          object obj
#endif
            );
    }
}
