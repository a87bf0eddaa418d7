/*
 * Declares the COM-facing contract of an ordered list of RuleImport items, covering XML, JSON and
 * array conversion, cloning, lookup, and index- and range-based editing and reordering. The GUID
 * fixes the identity COM clients bind to.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying RuleImports type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("1724D34F-02EC-4088-A29D-F4F00145C1CB")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _RuleImports {
		void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		RuleImport[] ToArray();

		void FromArray(ref RuleImport[] imports);

		/// <summary>
		/// Clone returns the concrete RuleImports class, not this interface.
		/// </summary>
		RuleImports Clone();

		RuleImport Find(System.Object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = System.Int32.MinValue, bool ignoreCase = true);

		void Add(RuleImport import);

		void AddRange(RuleImports imports);

		void Insert(int index, RuleImport import);

		void InsertRange(int index, RuleImports imports);

		RuleImports GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);
		
		void Reverse();

		void ReverseRange(int index, int count);

		RuleImport this[int index] {get; set;}
		
		int IndexOf(RuleImport import);
		
		void Remove(RuleImport import);
		
		bool Contains(RuleImport import);
		
		void Clear();
		
		void RemoveAt(int index);

		System.Collections.IEnumerator GetEnumerator();
		
		int Count {get;}
		
		string ToString();
		
		int GetHashCode();
		
		/// <summary>
		/// Equals takes a System.Object, which COM callers pass as a VARIANT.
		/// </summary>
		bool Equals(System.Object obj);
	}
}
