/*
 * Declares the COM-facing contract of an ordered list of RuleFunction items, covering XML, JSON
 * and array conversion, cloning, lookup, and index- and range-based editing and reordering. It is
 * hidden from editor completion and marked non-CLS-compliant because of its leading underscore.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying RuleFunctions type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("53D1B2A8-5DC5-4BC5-B4A5-B7634574569F")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _RuleFunctions {
		void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		RuleFunction[] ToArray();

		/// <summary>
		/// Because the array is passed by ref, an implementation may hand a different array back to
		/// the caller.
		/// </summary>
		void FromArray(ref RuleFunction[] functions);

		RuleFunctions Clone();

		RuleFunction Find(System.Object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = System.Int32.MinValue, bool ignoreCase = true);
		
		void Add(RuleFunction function);

		void AddRange(RuleFunctions functions);

		void Insert(int index, RuleFunction function);

		void InsertRange(int index, RuleFunctions functions);

		RuleFunctions GetRange(int index, int count);

		/// <summary>
		/// Swap returns a bool, unlike Reverse, ReverseRange and Sort, which return nothing. What
		/// false signals is left to the implementation.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);
		
		void Reverse();

		void ReverseRange(int index, int count);

		RuleFunction this[int index] {get; set;}
		
		int IndexOf(RuleFunction function);
		
		void Remove(RuleFunction function);
		
		bool Contains(RuleFunction function);
		
		void Clear();
		
		void RemoveAt(int index);

		System.Collections.IEnumerator GetEnumerator();
		
		int Count {get;}
		
		string ToString();
		
		int GetHashCode();
		
		bool Equals(System.Object obj);
	}
}
