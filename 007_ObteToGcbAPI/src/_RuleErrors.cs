/*
 * Declares the COM-facing contract of an ordered list of RuleError items, covering XML, JSON and
 * array conversion, cloning, lookup, and index- and range-based editing and reordering. Because
 * COM binds by member position, members should be added only at the end.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying RuleErrors type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("A35685AE-97B0-4485-9E53-4B34C083F4EC")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _RuleErrors {
		void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		RuleError[] ToArray();

		void FromArray(ref RuleError[] errors);

		RuleErrors Clone();

		/// <summary>
		/// The expression is object-typed and arrives from COM as a VARIANT. Omitted optional
		/// arguments are passed as Int32.MinValue for excludeId and true for ignoreCase.
		/// </summary>
		RuleError Find(System.Object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = System.Int32.MinValue, bool ignoreCase = true);
		
		void Add(RuleError error);

		void AddRange(RuleErrors errors);

		void Insert(int index, RuleError error);

		void InsertRange(int index, RuleErrors errors);

		RuleErrors GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);
		
		void Reverse();

		void ReverseRange(int index, int count);

		RuleError this[int index] {get; set;}
		
		int IndexOf(RuleError error);
		
		void Remove(RuleError error);
		
		bool Contains(RuleError error);
		
		void Clear();
		
		void RemoveAt(int index);

		System.Collections.IEnumerator GetEnumerator();
		
		int Count {get;}
		
		string ToString();
		
		int GetHashCode();
		
		bool Equals(System.Object obj);
	}
}
