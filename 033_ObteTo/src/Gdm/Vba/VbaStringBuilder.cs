using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ObteTo.Gdm.Vba
{
    /// <summary>
    /// Represents a mutable (modifiable) string of characters.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaStringBuilder))]
    [Guid("6E6372EA-1D75-4E7A-B0E4-56DD8F43D530")]
    public class VbaStringBuilder : _VbaStringBuilder
    {
        #region Fields
        private readonly StringBuilder _StrBldr;
        #endregion

        #region Constructor
        public VbaStringBuilder()
        {
            // Starts with room for 1024 characters. The builder grows past that on demand.
            _StrBldr = new StringBuilder(1024);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the length of this string builder instance.
        /// </summary>
        public int Length
        {
            get { return _StrBldr.Length; }
            // Shrinking truncates the text; growing pads it with '\0' characters.
            set { _StrBldr.Length = value; }
        }
        
        /// <summary>
        /// Gets or sets the maximum number of characters that can be contained in the memory allocated by the current instance.
        /// </summary>
        public int Capacity
        {
            get { return _StrBldr.Capacity; }
            // Setting a capacity below the current Length throws.
            set { _StrBldr.Capacity = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Appends the string representation of a specified value to this instance.
        /// If used, both individual parameters must be supplied. Both must be >= 0!
        /// </summary>
        /// <param name="value">The string to append.</param>
        /// <param name="startIndex">A zero-based index</param>
        /// <param name="count">A positive number.</param>
        public void Append(string value, int startIndex = -1, int count = -1)
        {
            // -1 in both arguments means the whole string. If only one is supplied, the other
            // stays -1 and the indexed overload throws ArgumentOutOfRangeException.
            if (startIndex == -1 && count == -1)
            {
                _StrBldr.Append(value);
            }
            else
            {
                // Use indexes to append!
                _StrBldr.Append(value, startIndex, count);
            }
        }

        /// <summary>
        /// Appends the default line terminator to the end of the current StringBuilder object.
        /// </summary>
        /// <param name="value">The string to append before the end of the current StringBuilder object.</param>
        public void AppendLine(string value = null)
        {
            // Null and empty both append just the line terminator.
            if (string.IsNullOrEmpty(value))
            {
                _StrBldr.AppendLine();
                return;
            }
            _StrBldr.AppendLine(value);
        }
        
        /// <summary>
        /// Inserts a string at a specified index position in this instance.
        /// </summary>
        /// <param name="index">The zero-based index position of this instance where value starts.</param>
        /// <param name="value">The string to insert or null.</param>
        /// <param name="count">The number of times to replicate value.</param>
        public void Insert(int index, string value, int count = 1)
        {
            // A count of 0 inserts nothing; a negative count throws.
            _StrBldr.Insert(index, value, count);
        }

        /// <summary>
        /// Removes the specified range of characters from this instance.
        /// </summary>
        /// <param name="startIndex">The zero-based position in this instance where deletion begins.</param>
        /// <param name="length">The number of characters to delete.</param>
        public void Remove(int startIndex, int length)
        {
            _StrBldr.Remove(startIndex, length);
        }

        /// <summary>
        /// Replaces all and or specified occurrences of a specified string in this instance with another specified string.
        /// </summary>
        /// <param name="oldValue">The string to replace.</param>
        /// <param name="newValue">The string that is to replace oldValue, or null.</param>
        /// <param name="startIndex">The number of characters to skip before beginning the enumeration. A value of 0 makes the enumeration start at the beginning of <br/>the current StringBuilder.</param>
        /// <param name="count">The maximum number of characters to include in the enumeration. A value of -1 causes the enumeration to include all <br/>characters from startIndex to the end of the current StringBuilder.</param>
        public void Replace(string oldValue, string newValue, int startIndex = 0, int count = -1)
        {
            // Only the exact pair 0 and -1 takes the whole-text path. Any other startIndex with
            // count -1 replaces up to the end: for a length of 10 and startIndex 4, count becomes
            // 6.
            if (startIndex == 0 && count == -1)
            {
                _StrBldr.Replace(oldValue, newValue);
            }
            else
            {
                // An explicit count must keep startIndex + count within Length, or Replace throws.
                _StrBldr.Replace(oldValue, newValue, startIndex, count == -1 ? _StrBldr.Length - startIndex : count);
            }
        }

        /// <summary>
        /// Assigns the string builder to the specified string value.
        /// Optionally length indexes might be supplied to retrieve part
        /// of the string builder only.
        /// </summary>
        /// <param name="startIndex">The zero-based index position of this instance where value starts. Default is 0.</param>
        /// <param name="length">The number of characters to return. Default is -1.</param>
        public string GetString(int startIndex = 0, int length = -1)
        {
            // Were indexes included?
            if (startIndex == 0 && length == -1)
            {
                // Return simple text
                return _StrBldr.ToString();
            }

            // Return with indexes in mind
            return _StrBldr.ToString(startIndex, length == -1 ? _StrBldr.Length - startIndex : length);
        }

        /// <summary>
        /// Converts a string builder to plain text.
        /// </summary>
        public override string ToString() => _StrBldr.ToString();

        /// <summary>
        /// Ensures that the capacity of this instance of StringBuilder is at least the specified value.
        /// </summary>
        /// <param name="capacity">The new capacity.</param>
        public int EnsureCapacity(int capacity) => _StrBldr.EnsureCapacity(capacity);
        #endregion
    }
}
