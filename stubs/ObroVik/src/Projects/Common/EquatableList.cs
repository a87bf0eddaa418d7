// Stand-in for the Office add-in host framework (ObroVik.Projects.Common), which can't be had.
// Only the members that the suite's code calls are declared here.
using System;
using System.Collections.Generic;

namespace ObroVik.Projects.Common
{
	/// <summary>
	/// A list that equals another list holding equal items in the same order.
	/// </summary>
	public class EquatableList<T> : List<T>, IEquatable<EquatableList<T>>
	{
		public bool Equals(EquatableList<T> other)
		{
			if (ReferenceEquals(other, null) || other.Count != this.Count)
			{
				return false;
			}
			EqualityComparer<T> comparer = EqualityComparer<T>.Default;
			for (int i = 0; i < this.Count; ++i)
			{
				if (!comparer.Equals(this[i], other[i]))
				{
					return false;
				}
			}
			return true;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as EquatableList<T>);
		}

		public override int GetHashCode()
		{
			int hash = 17;
			EqualityComparer<T> comparer = EqualityComparer<T>.Default;
			for (int i = 0; i < this.Count; ++i)
			{
				hash = hash * 31 + (this[i] == null ? 0 : comparer.GetHashCode(this[i]));
			}
			return hash;
		}
	}
}
