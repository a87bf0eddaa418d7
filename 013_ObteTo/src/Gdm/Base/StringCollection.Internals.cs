using System;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// A strongly typed collection of <see cref="String"/> objects
    /// </summary>
    public partial class StringCollection
    {

        /// <summary>
        /// Retrieves an array containing all elements of the collection.
        /// </summary>
        /// <returns>Array containing all elements of the collection.</returns>
        String[] _StringCollection.ToArray()
        {
            // Returns a new array, so changes to it do not reach the collection.
            return base.ToArray();
        }

        /// <summary>
        /// Exchanges the positions of two elements in this list.
        /// </summary>
        /// <param name="fromIndex">The zero-based index of the first element.</param>
        /// <param name="toIndex">The zero-based index of the second element.</param>
        /// <returns>true if swapping of elements was succeeded.</returns>
        Boolean _StringCollection.Swap(int fromIndex, int toIndex)
        {
            // The result reports whether the two elements were swapped.
            return this.Swap(fromIndex, toIndex);
        }

        /// <summary>Removes the specified element from this list.</summary>
        /// <param name="value">Value to remove from this list.</param>
        void _StringCollection.Remove(string value)
        {
            this.Remove(value);
        }

        /// <summary>
        /// Removes a contiguous range of elements from this list.
        /// </summary>
        /// <param name="index">The zero-based starting index.</param>
        /// <param name="count">The number of the elements to remove.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if either <paramref name="index" /> or <paramref name="count" />
        /// is less than zero or if the combination of <paramref name="index" /> and <paramref name="count" /> exceed the number of
        /// elements in this list.</exception>
        void _StringCollection.RemoveRange(int index, int count)
        {
            this.RemoveRange(index, count);
        }

        /// <summary>
        /// Reverses the order of the elements in the <see cref="Collection{T}"/>
        /// </summary>
        void _StringCollection.Reverse()
        {
            // These explicit members exist only to expose the base collection operations through
            // the COM interface.
            this.Reverse();
        }

        /// <summary>
        /// Reverses the order of the elements in a range of this <see cref="Collection{T}"/>
        /// </summary>
        /// <param name="index">The zero-based starting index of the range to reverse.</param>
        /// <param name="count">The number of elements in the range to reverse.</param>
        void _StringCollection.ReverseRange(int index, int count)
        {
            this.ReverseRange(index, count);
        }
    }
}
