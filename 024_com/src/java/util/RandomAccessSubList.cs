/*
 * Marks a SubList as RandomAccess for java.util.RandomAccessSubList. Its subList override returns
 * null for any range, as SubList's own version does.
 */
using System.IO;

namespace java.util
{
	#region RandomAccessSubList

	/// <summary>
	/// Wrapper class for java.util.RandomAccessSubList
	/// </summary>
	public class RandomAccessSubList : SubList, RandomAccess
    {
		#region Constructors

		public RandomAccessSubList() { }

		#endregion Constructors

		#region Methods

		public List subList(int fromIndex, int toIndex) { return null; }
		#endregion Methods
	}
	#endregion RandomAccessSubList
}
