using System;
using System.Collections.Generic;

namespace ObteTo.Gdm.Core
{
    public static partial class CoreExtensions
    {
        /// <summary>
        /// Swaps the items at the two positions; returns false, leaving the list as it is, when
        /// either index is out of range.
        /// </summary>
        public static bool Swap<T>(this IList<T> list, int fromIndex, int toIndex)
        {
            if (list == null || fromIndex < 0 || toIndex < 0 || fromIndex >= list.Count || toIndex >= list.Count) { return false; }
            if (fromIndex == toIndex) { return true; }
            T item = list[fromIndex];
            list[fromIndex] = list[toIndex];
            list[toIndex] = item;
            return true;
        }
    }
}
