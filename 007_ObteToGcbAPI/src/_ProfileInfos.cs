/*
 * Declares the COM-facing contract of an ordered list of ProfileInfo items, covering XML, JSON and
 * array conversion, cloning, lookup, and index- and range-based editing and reordering. The GUID
 * is the identity COM clients bind to, so changing it breaks existing callers.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying ProfileInfos type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("4684711C-0DD4-4E7A-A25C-873CC7267E1B")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _ProfileInfos {
		void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Default);
		string ToXml();
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		ProfileInfo[] ToArray();

		void FromArray(ref ProfileInfo[] infos);

		ProfileInfos Clone();

		ProfileInfo Find(System.Object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = System.Int32.MinValue, bool ignoreCase = true);
		
		void Add(ProfileInfo info);

		void AddRange(ProfileInfos infos);

		void Insert(int index, ProfileInfo info);

		void InsertRange(int index, ProfileInfos infos);

		ProfileInfos GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);
		
		void Reverse();

		void ReverseRange(int index, int count);

		/// <summary>
		/// In metadata the indexer carries the default C# indexer name Item, so COM clients reach
		/// it as an Item property that takes an index.
		/// </summary>
		ProfileInfo this[int index]{get; set;}
		
		int IndexOf(ProfileInfo info);
		
		void Remove(ProfileInfo info);
		
		bool Contains(ProfileInfo info);
		
		void Clear();
		
		void RemoveAt(int index);

		System.Collections.IEnumerator GetEnumerator();
		
		int Count {get;}
		
		string ToString();
		
		int GetHashCode();
		
		bool Equals(System.Object obj);
	}
}
