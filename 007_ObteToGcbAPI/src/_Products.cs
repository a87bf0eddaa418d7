/*
 * Declares the COM-facing contract of an ordered list of Product items, covering XML, JSON and
 * array conversion, cloning, lookup, id and URI projection, and index- and range-based insertion,
 * removal and reordering.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying Products type, making it accessible 
	/// from unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("CA603F7D-F428-44A2-A44B-3DB5AAFAD948")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _Products {
		void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		Product[] ToArray();

		void FromArray(ref Product[] products);

		Products Clone();

		Product Find(System.Object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = System.Int32.MinValue, bool ignoreCase = true);
		
		ObteTo.Gdm.Base.Int32Collection GetIds();
		
		ObteTo.Gdm.Base.StringCollection GetUris();
		
		void Add(Product product);

		void AddRange(Products products);

		void Insert(int index, Product product);

		void InsertRange(int index, Products products);

		/// <summary>
		/// GetRange takes a start index and a count, and returns a Products collection rather than
		/// an array.
		/// </summary>
		Products GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);
		
		void Reverse();

		void ReverseRange(int index, int count);

		Product this[int index] {get; set;}
		
		int IndexOf(Product product);
		
		void Remove(Product product);
		
		bool Contains(Product product);
		
		void Clear();
		
		void RemoveAt(int index);

		/// <summary>
		/// Returns the non-generic IEnumerator because generic interfaces cannot be exposed to COM.
		/// </summary>
		System.Collections.IEnumerator GetEnumerator();
		
		int Count {get;}
		
		string ToString();
		
		int GetHashCode();
		
		bool Equals(System.Object obj);
	}
}
