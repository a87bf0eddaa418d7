/*
 * A label holder whose constructors pair a type string and a label with one payload. The payload
 * is a range URI together with a MatrixData, TimeSeries, DataVector or model URI string, or else a
 * bare TimeSeries or MatrixData. No constructor or setter stores its argument, so every getter
 * returns null and getDataType returns 1.
 */
using java.util;
namespace com.lorvidex.data
{
	public class LabelItem
	{
		public LabelItem(java.lang.String type, java.lang.String uri, com.lorvidex.data.MatrixData matrix, java.lang.String label) { }
		public LabelItem(java.lang.String type, com.lorvidex.data.TimeSeries ts, java.lang.String label) { }
		public LabelItem(java.lang.String type, java.lang.String uri, com.lorvidex.data.TimeSeries ts, java.lang.String label) { }
		public LabelItem(com.lorvidex.data.MatrixData matrix) { }
		/// <summary>
		/// The third string is a model URI, separate from the range URI in the second argument.
		/// This is the only overload that takes two URI strings.
		/// </summary>
		public LabelItem(java.lang.String type, java.lang.String uri, java.lang.String modelURI, java.lang.String label) { }
		public LabelItem(java.lang.String type, java.lang.String uri, com.lorvidex.data.DataVector vector, java.lang.String label) { }
		public LabelItem(java.lang.String type, java.lang.String uri) { }
		public LabelItem() { }
		public java.lang.String getType() { return null; }
		public void setType(java.lang.String type) { }
		public java.lang.String getRangeURI() { return null; }
		public int getDataType() { return 1; }
		public void setDataType(int dataType) { }
		public com.lorvidex.data.MatrixData getMatrixData() { return null; }
		public void setMatrixData(com.lorvidex.data.MatrixData matrix) { }
		public void setTimeSeries(com.lorvidex.data.TimeSeries timeseries) { }
		public com.lorvidex.data.TimeSeries getTimeSeries() { return null; }
		public com.lorvidex.data.DataVector getDataVector() { return null; }
		public java.lang.String getModelUri() { return null; }
		public void setModelUri(java.lang.String modelUri) { }
		/// <summary>
		/// Static, so it needs no instance; it returns null whether the collection is empty or not.
		/// </summary>
		public static java.lang.String[] getModelUris(java.util.Collection items) { return null; }
		public void setRangeURI(java.lang.String uri) { }
		public void setDataVector(com.lorvidex.data.DataVector vector) { }
		public java.lang.String getLabel() { return null; }
		public void setLabel(java.lang.String label) { }
	}

// LabelItem
}
