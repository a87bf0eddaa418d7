/*
 * Declares the COM-facing contract of an ordered list of ProductInfo items with serialization,
 * cloning, lookup and range editing. It adds GetIds and GetUris, which project the items'
 * identifiers into separate collections.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying ProductInfos type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("292F1752-0FE1-4A14-A23E-E4327AC7C279")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _ProductInfos {
		void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(string xml);
		
		string ToJson();

		void FromJson(string json);

		ProductInfo[] ToArray();

		void FromArray(ref ProductInfo[] products);

		ProductInfos Clone();

		ProductInfo Find(System.Object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = System.Int32.MinValue, bool ignoreCase = true);
		
		/// <summary>
		/// GetIds and GetUris return ObteTo.Gdm.Base collection types rather than arrays, so COM
		/// callers read the results through those types' own members.
		/// </summary>
		ObteTo.Gdm.Base.Int32Collection GetIds();
		
		ObteTo.Gdm.Base.StringCollection GetUris();
		
		void Add(ProductInfo product);

		void AddRange(ProductInfos products);

		void Insert(int index, ProductInfo product);

		void InsertRange(int index, ProductInfos products);

		ProductInfos GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);
		
		void Reverse();

		void ReverseRange(int index, int count);

		ProductInfo this[int index] {get; set;}
		
		int IndexOf(ProductInfo product);
		
		void Remove(ProductInfo product);
		
		bool Contains(ProductInfo product);
		
		void Clear();
		
		void RemoveAt(int index);

		System.Collections.IEnumerator GetEnumerator();
		
		int Count {get;}
		
		/// <summary>
		/// ToString, GetHashCode and Equals are redeclared so that they become part of this
		/// interface and can be called by COM clients, which see only the members an interface
		/// declares.
		/// </summary>
		string ToString();
		
		int GetHashCode();
		
		bool Equals(System.Object obj);
	}
}
