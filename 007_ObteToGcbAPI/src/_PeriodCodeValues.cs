/*
 * Declares the COM-facing contract of an ordered, index-addressable list of PeriodCodeValue items,
 * covering XML and JSON round-tripping, array conversion, cloning, lookup, and range-based editing
 * and reordering. The GUID fixes the interface identity that COM clients bind to. Members are laid
 * out in declaration order, so reordering, adding or removing members breaks callers built against
 * the earlier layout.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying PeriodCodeValues type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("6D83DB10-E96F-4604-9D2A-794F2BB32751")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _PeriodCodeValues {
		void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		PeriodCodeValue[] ToArray();

		/// <summary>
		/// Because the array is passed by ref, an implementation may assign a different array back
		/// to the caller's variable as well as reading it.
		/// </summary>
		void FromArray(ref PeriodCodeValue[] items);

		PeriodCodeValues Clone();

		PeriodCodeValue Find(System.Object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = System.Int32.MinValue, bool ignoreCase = true);
		
		void Add(PeriodCodeValue item);

		void AddRange(PeriodCodeValues items);

		void Insert(int index, PeriodCodeValue item);

		void InsertRange(int index, PeriodCodeValues items);

		PeriodCodeValues GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);
		
		void Reverse();

		void ReverseRange(int index, int count);

		PeriodCodeValue this[int index] {get; set;}
		
		int IndexOf(PeriodCodeValue item);
		
		void Remove(PeriodCodeValue item);
		
		bool Contains(PeriodCodeValue item);
		
		void Clear();
		
		void RemoveAt(int index);

		System.Collections.IEnumerator GetEnumerator();
		
		int Count {get;}
		
		string ToString();
		
		int GetHashCode();
		
		bool Equals(System.Object obj);
	}
}
