/*
 * Declares the COM-facing contract of an ordered list of RulePackageInfo items, covering XML, JSON
 * and array conversion, cloning, lookup, id and URI projection, and index- and range-based editing
 * and reordering. Members are laid out in declaration order for COM, so new members belong at the
 * end.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying RulePackageInfos type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("FE998D5D-AA30-4CF4-A540-3154123D88C9")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _RulePackageInfos {
		void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		RulePackageInfo[] ToArray();

		/// <summary>
		/// The array is passed by ref, so an implementation may assign a different array back to
		/// the caller's variable.
		/// </summary>
		void FromArray(ref RulePackageInfo[] packages);

		RulePackageInfos Clone();

		RulePackageInfo Find(System.Object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = System.Int32.MinValue, bool ignoreCase = true);
		
		/// <summary>
		/// GetIds and GetUris return ObteTo.Gdm.Base collections, Int32Collection and
		/// StringCollection, rather than arrays.
		/// </summary>
		ObteTo.Gdm.Base.Int32Collection GetIds();
		
		ObteTo.Gdm.Base.StringCollection GetUris();
		
		void Add(RulePackageInfo package);

		void AddRange(RulePackageInfos packages);

		void Insert(int index, RulePackageInfo package);

		void InsertRange(int index, RulePackageInfos packages);

		RulePackageInfos GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);
		
		void Reverse();

		void ReverseRange(int index, int count);

		RulePackageInfo this[int index] {get; set;}
		
		int IndexOf(RulePackageInfo package);
		
		void Remove(RulePackageInfo package);
		
		bool Contains(RulePackageInfo package);
		
		void Clear();
		
		void RemoveAt(int index);

		System.Collections.IEnumerator GetEnumerator();
		
		int Count {get;}
		
		string ToString();
		
		int GetHashCode();
		
		bool Equals(System.Object obj);
	}
}
