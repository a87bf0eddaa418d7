/*
 * Declares the contract for a list of int values. Its Guid attribute fixes the interface
 * identifier used when the type is exposed to COM, and EditorBrowsableState.Never hides it from
 * IntelliSense member lists. Members cover sorting, XML, JSON and delimited-text conversion, array
 * exchange, positional edits and lookup. Clone and GetRange return the concrete Int32Collection
 * type rather than this interface.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Interface for Int32Collection
    /// </summary>
    [Guid("49C938B8-296B-4052-AED2-2D024254D10B")]
    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Int32Collection
    {
        void Sort();
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        string ToText(string delimiter);
        int[] ToArray();
        /// <summary>
        /// The ref modifier lets an implementation reassign the caller's array variable, so callers
        /// must pass an assignable variable, not an expression.
        /// </summary>
        void FromArray(ref int[] values);
        /// <summary>
        /// Omitting delimiter passes a single space.
        /// </summary>
        void FromText(string text, string delimiter = " ");
        Int32Collection Clone();
        void Add(int value);
        void AddRange(ref int[] values);
        void Insert(int index, int value);
        void InsertRange(int index, ref int[] values);
        Int32Collection GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        int this[int index] { get; set; }
        int IndexOf(int value);
        void Remove(int value);
        void RemoveRange(int index, int count);
        bool Contains(int value);
        void Reverse();
        void ReverseRange(int index, int count);
        bool SequenceEquals(Int32Collection collection);
        void Clear();
        void RemoveAt(int index);
        /// <summary>
        /// A non-generic IEnumerator gives foreach object elements, so a loop typed as int unboxes
        /// each one.
        /// </summary>
        IEnumerator GetEnumerator();
        int Count { get; }
        /// <summary>
        /// Redeclaring ToString, GetHashCode and Equals makes them interface members, and the
        /// public members an implementing class inherits from object satisfy them implicitly.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
