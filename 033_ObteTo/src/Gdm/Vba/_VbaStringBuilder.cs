using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaStringBuilder interface definition.
	/// </summary>
	[Guid("1D45AE03-ED60-473D-86DE-3B629FBD1EFC")]
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaStringBuilder
	{
		/// <summary>
		///  Appends the specified value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="startIndex">The start index.</param>
		/// <param name="count">The count.</param>
		void Append(string value, int startIndex = -1, int count = -1);

		/// <summary>
		/// Appends the line.
		/// </summary>
		/// <param name="value">The value.</param>
		void AppendLine(string value = null);

		/// <summary>
		///  Inserts the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value.</param>
		/// <param name="count">The count.</param>
		void Insert(int index, string value, int count = 1);

		/// <summary>
		///  Removes the specified start index.
		/// </summary>
		/// <param name="startIndex">The start index.</param>
		/// <param name="length">The length.</param>
		void Remove(int startIndex, int length);

		/// <summary>
		/// Replaces the specified old value.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		/// <param name="startIndex">The start index.</param>
		/// <param name="count">The count.</param>
		void Replace(string oldValue, string newValue, int startIndex = 0, int count = -1);

		/// <summary>
		///  Gets a string value.
		/// </summary>
		/// <param name="startIndex">The start index.</param>
		/// <param name="length">The count.</param>
		string GetString(int startIndex = 0, int length = -1);

		/// <summary>
		/// Ensures the capacity.
		/// </summary>
		/// <param name="capacity">The capacity.</param>
		int EnsureCapacity(int capacity);

        /// <summary>
        ///  Gets or sets the text length.
        /// </summary>
        int Length { get; set; }

        /// <summary>
        ///  Gets or sets the text capacity.
        /// </summary>
        int Capacity { get; set; }

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String" /> that represents this instance.
		/// </returns>
		string ToString();
	}
}
