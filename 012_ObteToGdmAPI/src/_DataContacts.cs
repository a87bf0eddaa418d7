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
	[GuidAttribute("5F44D73D-BCF7-41F3-AA20-52D7021A081B")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]

	public interface _DataContacts {
		[DispId(0x60020001)]
		void Sort(SortByMethod sortBy = default(SortByMethod));

		[DispId(0x60020004)]
		string ToXml();

		[DispId(0x60020005)]
		void FromXml(string xml);

		[DispId(0x60020006)]
		string ToJson();

		[DispId(0x60020007)]
		void FromJson(string json);

		[DispId(0x60020008)]
		DataContact[] ToArray();

        [DispId(0x60020009)]
        void FromArray(ref DataContact[] contacts);

		[DispId(0x6002000A)]
		DataContacts Clone();

		[DispId(0x6002000B)]
		DataContact Find(
			[In, MarshalAs(UnmanagedType.Struct)] object expression,
			FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true
		);

		[DispId(0x6002000C)]
		Int32Collection GetIds();

		[DispId(0x6002000E)]
		void Add(DataContact contact);

		[DispId(0x6002000F)]
		void AddRange(DataContacts contacts);

		[DispId(0x60020011)]
		void Insert(int index, DataContact user);

		[DispId(0x60020012)]
		void InsertRange(int index, DataContacts contacts);

		[DispId(0x60020013)]
		DataContacts GetRange(int index, int count);

        [DispId(0x60020014)]
        bool Swap(int fromIndex, int toIndex);

		[DispId(0x60020015)]
		void RemoveRange(int index, int count);

		[DispId(0x60020016)]
		void Reverse();

		[DispId(0x60020017)]
		void ReverseRange(int index, int count);

		[DispId(0x60020018)]
        DataContact this[int index] {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
			[param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

		[DispId(0x60020019)]
		int IndexOf(DataContact contact);

		[DispId(0x6002001A)]
		void Remove(DataContact contact);

		[DispId(0x6002001B)]
		bool Contains(DataContact contact);
        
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
