/*
 * Boolean column of a structured series that exposes its data both as bool[] and as
 * java.lang.Boolean[]. Every reader returns null or a fixed value, and every writer, including
 * setData, appendData, insertValue and addValue, keeps nothing, so size stays 1 after any append.
 */
namespace com.lorvidex.data
{
	public class StructuredBooleanColumn : StructuredSeriesColumn
	{
		public StructuredBooleanColumn(StructuredSeriesColumnDefinition definition, int columnIndex)
		{
		}

		public StructuredBooleanColumn()
		{
		}

		public virtual java.lang.Object getValue(int position)
		{
			return null;
		}

		public virtual int size()
		{
			return 1;
		}

		public virtual void setValue(java.lang.Object value, int position)
		{
		}

		public virtual bool[] getData()
		{
			return null;
		}

		public virtual bool[] getData(int start, int end)
		{
			return null;
		}

		public virtual void setData(bool[] data)
		{
		}

		public virtual void setData(java.lang.Boolean[] data)
		{
		}

		public virtual void insertValue(java.lang.Object value, int position)
		{
		}

		public virtual java.lang.Boolean[] getBooleanData()
		{
			return null;
		}

		public virtual void addValue(java.lang.Object value)
		{
		}

		public virtual void appendData(java.lang.Boolean[] data)
		{
		}

		public virtual void appendData(bool[] data)
		{
		}

		public virtual void validateInputData(java.lang.String name, java.lang.Object value)
		{
		}

		/// <summary>
		/// Returns true for any object, so a value of false or null still converts to true.
		/// </summary>
		public virtual bool asBoolean(java.lang.Object value)
		{
			return true;
		}
	}
}
