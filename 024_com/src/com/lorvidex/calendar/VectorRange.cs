using java.util;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// Implementation of a range class that extends RangeURI to provide support for UIDataServices and to be a simple
	/// means to create query url parameters for index ranges. The vector range is a numeric integer range with a
	/// step attached that only works with tick.
	/// Range strings o the form:
	///	
	/// 	{ integer } .. { integer }
	/// 
	/// such as:
	/// 
	/// 	25..50
	/// 
	/// implies return 25 to 50 inclusive of the limits. 
	/// </summary>
	public class VectorRange : com.lorvidex.calendar.RangeURI, java.io.Serializable
	{
		/// <summary>
		/// Integer index range in "start..end" form, inclusive of both ends: "25..50" covers 26
		/// indexes. The URI is not parsed here.
		/// </summary>
		public VectorRange(java.lang.String uri) { }
		/// <summary>
		/// step is not checked, so zero or negative steps are accepted.
		/// </summary>
		public VectorRange(int start, int end, int step) { }
		public VectorRange() { }
		/// <summary>
		/// equals returns true for any object, null included. Hash-based collections will therefore
		/// treat all ranges as one.
		/// </summary>
		public bool equals(java.lang.Object obj) { return true; }
		public java.lang.String toString() { return null; }
		/// <summary>
		/// isValid and isDefault always return true.
		/// </summary>
		public bool isValid() { return true; }
		/// <summary>
		/// roll has no effect.
		/// </summary>
		public void roll(int step) { }
		public java.lang.String[] splitURI() { return null; }
		/// <summary>
		/// getStart and getEnd return null Longs, so unboxing them will throw.
		/// </summary>
		public java.lang.Long getStart() { return null; }
		public java.lang.Long getEnd() { return null; }
		/// <summary>
		/// The index arrays are null, not empty.
		/// </summary>
		public java.lang.Long[] getIndexes() { return null; }
		public void setEnd(java.lang.Long end) { }
		public void setStart(java.lang.Long start) { }
		public java.lang.String getStartString() { return null; }
		public java.lang.String getEndString() { return null; }
		public void setStartEndStep(int start, int end, int step) { }
		public java.lang.String getStepString() { return null; }
		/// <summary>
		/// getStep returns 1 whatever step was given.
		/// </summary>
		public int getStep() { return 1; }
		public java.lang.Long getCurrentIndex(java.lang.Long start, java.lang.Long end) { return null; }
		public java.lang.String[] getIndexesAsString() { return null; }
		public bool isDefault() { return true; }
	}

// VectorRange
}
