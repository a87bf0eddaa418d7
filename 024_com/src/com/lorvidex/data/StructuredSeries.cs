using java.util;
using com.lorvidex.calendar;
namespace com.lorvidex.data
{
	/// <summary>
	/// Table of typed columns plus an index column. Every member here returns a fixed default.
	/// </summary>
	public class StructuredSeries : com.lorvidex.data.MetaData, java.io.Serializable
	{
		/// <summary>
		/// The definition is not stored, so getDefinition still returns null afterwards.
		/// </summary>
		public StructuredSeries(com.lorvidex.data.StructuredSeriesDefinition definition) { }
		public StructuredSeries() { }
		/// <summary>
		/// Debug String Representation of this time series.
		/// </summary>
		/// <returns>Debug String Representation.</returns>
		public java.lang.String toString() { return null; }
		/// <summary>
		/// size returns 1 even though getData and getIndexes return null, so a loop bounded by size
		/// that reads from those arrays will dereference null.
		/// </summary>
		public int size() { return 1; }
		/// <summary>
		/// No range check is made on fromIndex or toIndex, and the result is null.
		/// </summary>
		public java.lang.Object[] getData(int fromIndex, int toIndex) { return null; }
		public java.lang.Object[] getData() { return null; }
		public java.lang.String getRangeUri() { return null; }
		public bool isSeries() { return true; }
		/// <summary>
		/// Both reScale overloads return null rather than a new series, so chained calls on the
		/// result will fail.
		/// </summary>
		public com.lorvidex.data.StructuredSeries reScale(java.lang.String calendarCode) { return null; }
		public com.lorvidex.data.StructuredSeries reScale(com.lorvidex.calendar.TimeSeriesRange newRange) { return null; }
		/// <summary>
		/// columns returns an untyped ArrayList and getColumns returns an array. Both are null
		/// here.
		/// </summary>
		public java.util.ArrayList columns() { return null; }
		public com.lorvidex.data.StructuredSeriesColumn[] getColumns() { return null; }
		public void setColumns(com.lorvidex.data.StructuredSeriesColumn[] columns) { }
		public void setData(java.lang.Object[] values) { }
		public java.util.Date[] getIndexes() { return null; }
		public com.lorvidex.data.StructuredSeriesDefinition getDefinition() { return null; }
		public void setDefinition(com.lorvidex.data.StructuredSeriesDefinition definition) { }
		public com.lorvidex.data.StructuredIndexColumn getIndexColumn() { return null; }
		public com.lorvidex.data.StructuredSeriesColumn getColumn(java.lang.String qName) { return null; }
		public com.lorvidex.data.StructuredSeriesColumn getColumn(int ix) { return null; }
		/// <param name="a">A 2-D array of structured series data in row-major order, e.g.
		/// <p> [ row 0 [ col 0, .. col n ] ] </p>
		/// <p> ... </p>
		/// <p> [ row m [ col 0, .. col n ] ] </p>
		/// </param>
		public void appendData(java.lang.Object[] a) { }
		/// <param name="x">Another structured series whose data will be appended to the end of this one.</param>
		public void appendData(com.lorvidex.data.StructuredSeries x) { }
		/// <summary>
		/// initialiseColumns, addRow, appendData and insertOrAppendRows all have empty bodies, so
		/// rows added through them never become visible.
		/// </summary>
		public void initialiseColumns(com.lorvidex.data.StructuredSeriesDefinition sd) { }
		public void addRow(java.lang.Object[] values) { }
		/// <summary>
		/// isPartitioned always returns true, and setPartitioned has no effect on it.
		/// </summary>
		public bool isPartitioned() { return true; }
		public void setPartitioned(bool partitioned) { }
		public void insertOrAppendRows(com.lorvidex.data.StructuredSeries toAdd) { }
	}

// StructuredSeries
}
