/*
 * Declares the COM-facing contract of an ordered list of ProductFolder items, covering
 * serialization to and from XML, JSON and arrays, cloning, lookup, and index- and range-based
 * editing. The leading underscore makes the name non-CLS-compliant, which is why the interface is
 * marked CLSCompliant(false). It is also hidden from editor completion.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying ProductFolders type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("27869177-5015-4934-A53E-E56444A1794E")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _ProductFolders {
		void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		ProductFolder[] ToArray();

		void FromArray(ref ProductFolder[] products);

		ProductFolders Clone();

		/// <summary>
		/// The expression is object-typed, so COM callers pass it as a VARIANT. When the optional
		/// arguments are omitted, excludeId arrives as Int32.MinValue and ignoreCase as true.
		/// </summary>
		ProductFolder Find(System.Object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = System.Int32.MinValue, bool ignoreCase = true);
		
		void Add(ProductFolder product);

		void AddRange(ProductFolders products);

		void Insert(int index, ProductFolder product);

		void InsertRange(int index, ProductFolders products);

		ProductFolders GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);
		
		void Reverse();

		void ReverseRange(int index, int count);

		ProductFolder this[int index] {get; set;}
		
		int IndexOf(ProductFolder product);
		
		void Remove(ProductFolder product);
		
		bool Contains(ProductFolder product);
		
		void Clear();
		
		void RemoveAt(int index);

		System.Collections.IEnumerator GetEnumerator();
		
		int Count {get;}
		
		string ToString();
		
		int GetHashCode();
		
		bool Equals(System.Object obj);
	}
}
