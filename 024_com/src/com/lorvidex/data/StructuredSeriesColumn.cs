/*
 * Abstract base for structured series columns, with static factories DATE, INDEX, NUMERIC, STRING
 * and BOOLEAN, one for each column subtype, each returning null for any definition and index. The
 * instance accessors also return null, except getColumnIndex, which returns 1 whatever index was
 * supplied.
 */
namespace com.lorvidex.data
{
	public abstract class StructuredSeriesColumn : java.io.Serializable
	{
		public StructuredSeriesColumn()
		{
		}

		public virtual java.lang.String getName()
		{
			return null;
		}

		public virtual java.util.Collection getProperties()
		{
			return null;
		}

		public virtual ColumnType getType()
		{
			return null;
		}

		public static StructuredDateColumn DATE(StructuredSeriesColumnDefinition definition, int columnIndex)
		{
			return null;
		}

		public virtual DataType getDataType()
		{
			return null;
		}

		public virtual StructuredSeriesColumnDefinition getDefinition()
		{
			return null;
		}

		public static StructuredIndexColumn INDEX(StructuredSeriesColumnDefinition definition, int columnIndex)
		{
			return null;
		}

		public virtual int getColumnIndex()
		{
			return 1;
		}

		public static StructuredNumericColumn NUMERIC(StructuredSeriesColumnDefinition definition, int columnIndex)
		{
			return null;
		}

		public static StructuredStringColumn STRING(StructuredSeriesColumnDefinition definition, int columnIndex)
		{
			return null;
		}

		/// <summary>
		/// Returns null even for a valid definition, so any member called on the result throws
		/// NullReferenceException.
		/// </summary>
		public static StructuredBooleanColumn BOOLEAN(StructuredSeriesColumnDefinition definition, int columnIndex)
		{
			return null;
		}
	}
}
