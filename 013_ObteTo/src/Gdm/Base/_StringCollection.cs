/*
 * Declares the contract for a list of string values. It has the same members as _Int32Collection
 * with string in place of int, except that FromText also takes a SplitOptions argument.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Interface for StringCollection
    /// </summary>
    [Guid("818A8327-8D80-454C-BBF6-78C6E27170D6")]
    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _StringCollection
    {
        void Sort();
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        string ToText(string delimiter);
        string[] ToArray();
        /// <summary>
        /// The ref modifier lets an implementation reassign the caller's array variable.
        /// </summary>
        void FromArray(ref string[] values);
        /// <summary>
        /// delimiter defaults to a single space and options to SplitOptions.None. SplitOptions is
        /// not System.StringSplitOptions.
        /// </summary>
        void FromText(string text, string delimiter = " ", SplitOptions options = SplitOptions.None);
        StringCollection Clone();
        void Add(string value);
        void AddRange(ref string[] values);
        void Insert(int index, string value);
        void InsertRange(int index, ref string[] values);
        StringCollection GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        string this[int index] { get; set; }
        int IndexOf(string value);
        void Remove(string value);
        void RemoveRange(int index, int count);
        bool Contains(string value);
        void Reverse();
        void ReverseRange(int index, int count);
        /// <summary>
        /// SequenceEquals takes a concrete StringCollection rather than this interface.
        /// </summary>
        bool SequenceEquals(StringCollection collection);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
