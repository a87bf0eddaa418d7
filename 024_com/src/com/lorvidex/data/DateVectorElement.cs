/*
 * A VeldeliaVectorElement subtype that pairs a Date value with an optional Long qIndex and an int
 * status. The constructors and setters keep nothing, so getValue and toString return null.
 */
using java.util;
namespace com.lorvidex.data
{
	public class DateVectorElement : com.lorvidex.data.VeldeliaVectorElement
	{
		public DateVectorElement(java.lang.Long qIndex, java.util.Date value) { }
		public DateVectorElement(java.util.Date value, java.lang.Long qIndex, int status) { }
		public DateVectorElement(java.util.Date value) { }
		public DateVectorElement() { }
		public java.lang.String toString() { return null; }
		public java.util.Date getValue() { return null; }
		public void setValue(java.util.Date value) { }
		public void setStatusFromValue(java.lang.Object obj) { }
	}

// com.lorvidex.data.DateVectorElement
}
