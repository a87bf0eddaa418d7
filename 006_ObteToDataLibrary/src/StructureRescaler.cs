/*
 * Grows, shrinks, merges and slices structured series, whose columns are numeric or currency
 * doubles, strings, dates or booleans, with DateTime columns held either as an index column or as
 * a date column. The series-level Append, Prepend, Overlay, GetSeries and Resize methods walk the
 * columns in order and switch on each column's BaseType to reach the typed column. The typed
 * AppendRange, PrependRange, GetValues and Resize overloads further down do the array work on one
 * column. Loose input passed to Append or Prepend is first turned by ValidateInputValues into one
 * typed list per column, all padded to the same length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary
{
	/// <summary>
	/// Holds only static methods. A column whose BaseType matches none of the switch cases is
	/// skipped by every method here.
	/// </summary>
	internal class StructureRescaler : RescalerBase
	{
		#region Append methods		
		
		/// <summary>
		/// The column data of destination is appended to the end of the matching columns of series.
		/// The two series are paired by column position, so they must pass IsIdentical, and both
		/// must pass IsValid; otherwise nothing changes.
		/// </summary>
		public static void Append(StructuredSeries series, StructuredSeries destination)
		{
			// Every check must pass before any column is touched, so a mismatch never leaves some
			// columns extended and others not.
			if (!series.IsIdentical(destination) || !series.IsValid() || !destination.IsValid())
				return;
			
			for (int i = 0; i < series.Columns.Count; i++)
			{
				StructuredSeriesColumn sourceColumn = series.Columns[i];
				StructuredSeriesColumn destColumn = destination.Columns[i];
				BaseType bt = sourceColumn.BaseType;
				
				switch (bt) 
				{					
					case BaseType.Numeric:
					case BaseType.Currency:
						// destination's array is passed to the column's AppendRange and then
						// assigned back to destination, so the appended values come from
						// destination and only series grows.
						double[] nvalues = destColumn.NumericColumn.Data;
						sourceColumn.NumericColumn.AppendRange(nvalues);
						destColumn.NumericColumn.Data = nvalues;
						break;
					case BaseType.String:
						string[] svalues = destColumn.StringColumn.Data;
						sourceColumn.StringColumn.AppendRange(svalues);
						destColumn.StringColumn.Data = svalues;
						break;
					case BaseType.DateTime:
						// The DateTime data is read from the index column or the date column,
						// chosen by the source column's ColumnType. The same choice is used again
						// below to pick the column that receives the values.
						DateTime[] dvalues = sourceColumn.ColumnType == StructureColumnType.Index ? destColumn.IndexColumn.Data : destColumn.DateColumn.Data;
						
						if (sourceColumn.ColumnType == StructureColumnType.Index) 
						{
							sourceColumn.IndexColumn.AppendRange(dvalues);
							destColumn.IndexColumn.Data = dvalues;
						} 
						else 
						{
							sourceColumn.DateColumn.AppendRange(dvalues);
							destColumn.DateColumn.Data = dvalues;
						}
						break;
					case BaseType.Boolean:
						bool[] bvalues = destColumn.BooleanColumn.Data;
						sourceColumn.BooleanColumn.AppendRange(bvalues);
						destColumn.BooleanColumn.Data = bvalues;
						break;
				}
			}
		}
		
		/// <summary>
		/// Loose values are appended, one entry per column in column order. A single
		/// StructuredSeries argument is routed to the series overload instead. Each entry is
		/// normalised by ValidateInputValues, so the columns grow by the same count.
		/// </summary>
		public static void Append(StructuredSeries series, params object[] values)
		{
			if (!series.IsValid() || values == null || values.Length == 0)
				return;
			
			// Only a lone StructuredSeries takes this path. A series given together with other
			// values is treated as column data by ValidateInputValues.
			if (values.Length == 1 && values[0] is StructuredSeries) 
			{
				Append(
					series,
					(StructuredSeries)values[0]
				);
				return;
			}
			
			// After this call, values[i] is a List<double>, List<string>, List<DateTime> or
			// List<bool> that matches column i. This is why the casts below cannot fail when the
			// counts agree.
			values = ValidateInputValues(series, values);
			
			// ValidateInputValues adds no entry for a column whose BaseType it does not handle.
			// The result is then shorter than the column list, and nothing at all is appended.
			if (values.Length != series.Columns.Count) return;
			
			for (int i = 0; i < series.Columns.Count; i++) 
			{
				StructuredSeriesColumn columnSrc = series.Columns[i];
				BaseType bt = columnSrc.BaseType;
				
				switch (bt) 
				{					
					case BaseType.Numeric:
					case BaseType.Currency:
						// The ToArray copy means the column never keeps a reference to the list
						// built during validation.
						double[] nvalues = ((List<double>)values[i]).ToArray();
						columnSrc.NumericColumn.AppendRange(nvalues);
						break;
					case BaseType.String:
						string[] svalues = ((List<string>)values[i]).ToArray();
						columnSrc.StringColumn.AppendRange(svalues);
						break;
					case BaseType.DateTime:
						DateTime[] dvalues = ((List<DateTime>)values[i]).ToArray();
						
						if (columnSrc.ColumnType == StructureColumnType.Index) 
						{
							columnSrc.IndexColumn.AppendRange(dvalues);
						} 
						else 
						{
							columnSrc.DateColumn.AppendRange(dvalues);
						}
						break;
					case BaseType.Boolean:
						bool[] bvalues = ((List<bool>)values[i]).ToArray();
						columnSrc.BooleanColumn.AppendRange(bvalues);
						break;
				}
			}
		}
				
		#endregion
		
		#region Prepend methods
		
		/// <summary>
		/// Mirrors the series Append overload, but destination's column data is placed in front of
		/// the existing data of series. It has the same IsIdentical and IsValid preconditions and
		/// pairs columns by position in the same way.
		/// </summary>
		public static void Prepend(StructuredSeries series, StructuredSeries destination)
		{
			if (!series.IsIdentical(destination) || !series.IsValid() || !destination.IsValid())
				return;
			
			for (int i = 0; i < series.Columns.Count; i++)
			{
				StructuredSeriesColumn sourceColumn = series.Columns[i];
				StructuredSeriesColumn destColumn = destination.Columns[i];
				BaseType bt = sourceColumn.BaseType;
				
				switch (bt) 
				{					
					case BaseType.Numeric:
					case BaseType.Currency:
						double[] nvalues = destColumn.NumericColumn.Data;
						sourceColumn.NumericColumn.PrependRange(nvalues);
						destColumn.NumericColumn.Data = nvalues;
						break;
					case BaseType.String:
						string[] svalues = destColumn.StringColumn.Data;
						sourceColumn.StringColumn.PrependRange(svalues);
						destColumn.StringColumn.Data = svalues;
						break;
					case BaseType.DateTime:
						// Index columns and date columns are handled separately, so PrependRange
						// runs on the column that really holds the DateTime data.
						if (sourceColumn.ColumnType == StructureColumnType.Index) 
						{
							DateTime[] indexes = destColumn.IndexColumn.Data;
							sourceColumn.IndexColumn.PrependRange(indexes);
							destColumn.IndexColumn.Data = indexes;
						} 
						else 
						{
							DateTime[] dvalues = destColumn.DateColumn.Data;
							sourceColumn.DateColumn.PrependRange(dvalues);
							destColumn.DateColumn.Data = dvalues;
						}
						break;
					case BaseType.Boolean:
						bool[] bvalues = destColumn.BooleanColumn.Data;
						sourceColumn.BooleanColumn.PrependRange(bvalues);
						destColumn.BooleanColumn.Data = bvalues;
						break;
				}
			}		
		}
		
		/// <summary>
		/// Prepend counterpart of the loose-values Append. The normalisation is the same, so every
		/// column receives the same number of leading values, and columns of unhandled type cause
		/// an early return.
		/// </summary>
		public static void Prepend(StructuredSeries series, params object[] values)
		{
			if (!series.IsValid() || values == null || values.Length == 0)
				return;
			
			if (values.Length == 1 && values[0] is StructuredSeries) 
			{
				Prepend(
					series,
					(StructuredSeries)values[0]
				);
				return;
			}
			
			// Casting below relies on the typed, equal-length lists returned here. For example, a
			// padded string column gets String.Empty in the slots it was missing.
			values = ValidateInputValues(series, values);
			
			if (values.Length != series.Columns.Count) return;
			
			for (int i = 0; i < series.Columns.Count; i++) 
			{
				StructuredSeriesColumn columnSrc = series.Columns[i];
				BaseType bt = columnSrc.BaseType;
				
				switch (bt) 
				{					
					case BaseType.Numeric:
					case BaseType.Currency:
						double[] nvalues = ((List<double>)values[i]).ToArray();
						columnSrc.NumericColumn.PrependRange(nvalues);
						break;
					case BaseType.String:
						string[] svalues = ((List<string>)values[i]).ToArray();
						columnSrc.StringColumn.PrependRange(svalues);
						break;
					case BaseType.DateTime:
						DateTime[] dvalues = ((List<DateTime>)values[i]).ToArray();
						
						if (columnSrc.ColumnType == StructureColumnType.Index) 
						{
							columnSrc.IndexColumn.PrependRange(dvalues);
						} 
						else 
						{
							columnSrc.DateColumn.PrependRange(dvalues);
						}
						break;
					case BaseType.Boolean:
						bool[] bvalues = ((List<bool>)values[i]).ToArray();
						columnSrc.BooleanColumn.PrependRange(bvalues);
						break;
				}
			}
		}
		
		#endregion
		
		#region Validate methods
		
		/// <summary>
		/// Turns loose per-column input into typed lists of equal length, in column order. Accepted
		/// forms are a single value, an array, a List, a series, a vector, a typed structure column
		/// or a StructuredSeriesColumn. null or an unrecognised form gives an empty list, which is
		/// then padded. Example with numeric, string and boolean columns and input
		/// (double[]{1,2,3}, "a"): a null is added for the boolean column, the lists have 3, 1 and
		/// 0 items, the longest is 3, so the string list gets two String.Empty and the boolean list
		/// gets three false.
		/// </summary>
		private static object[] ValidateInputValues(StructuredSeries series, params object[] values)
		{
			// Too few values are padded with nulls, one per missing column. Too many are cut to
			// the first Columns.Count entries, so the extras are ignored.
			if (values.Length < series.Columns.Count) 
			{
				List<object> buffer = new List<object>(values);
				for (int i = buffer.Count; i < series.Columns.Count; i++)
					buffer.Add(null);
				
				values = buffer.ToArray();
			}
			else if (values.Length > series.Columns.Count) 
			{
				List<object> buffer = new List<object>();
				for (int i = 0; i < series.Columns.Count; i++)
					buffer.Add(values[i]);
				
				values = buffer.ToArray();
			}
			
			if (values.Length != series.Columns.Count)
				return new object[] {};
				
			// Holds exactly one typed list per handled column. Later it is aligned with
			// series.Columns by position.
			List<object> input = new List<object>();
			// Despite its name, this ends up as the largest list count among the columns, and
			// every list is padded up to it.
			int minColumnLength = 0;
			
			for (int i = 0; i < values.Length; i++) 
			{
				StructuredSeriesColumn scol = series.Columns[i];				
				object columnValues = values[i];
				
				// Each branch below checks the accepted input shapes in order and uses the first
				// one that matches.
				switch (scol.BaseType) 
				{					
					case BaseType.Numeric:
					case BaseType.Currency:
						List<double> arr = new List<double>();
						if (columnValues != null) 
						{
							if (columnValues is double[]) 
							{
								arr.AddRange((double[])columnValues);
							} 
							else if (columnValues is double) 
							{
								arr.Add((double)columnValues);
							}
							else if (columnValues is int[] && ((int[])columnValues).Length != 0)
							{
								// int, short and byte arrays are widened element by element into a
								// new double array. Empty arrays of these types match no branch,
								// so they leave the list empty.
								double[] darr = new double[((int[])columnValues).Length];
								Array.Copy((int[])columnValues, darr, darr.Length);
								arr.AddRange(darr);
							}
							else if (columnValues is short[] && ((short[])columnValues).Length != 0)
							{
								double[] darr = new double[((short[])columnValues).Length];
								Array.Copy((short[])columnValues, darr, darr.Length);
								arr.AddRange(darr);
							}
							else if (columnValues is byte[] && ((byte[])columnValues).Length != 0)
							{
								double[] darr = new double[((byte[])columnValues).Length];
								Array.Copy((byte[])columnValues, darr, darr.Length);
								arr.AddRange(darr);
							}
							else if (columnValues is int || columnValues is short || columnValues is byte) 
							{
								arr.Add(Convert.ToDouble(columnValues));
							}
							else if (columnValues is List<double>)
							{
								arr.AddRange(((List<double>)columnValues).ToArray());
							}
							else if (columnValues is NumericSeries)
							{
								arr.AddRange(((NumericSeries)columnValues).Data);
							}
							else if (columnValues is NumericVector)
							{
								arr.AddRange(((NumericVector)columnValues).Data);
							}
							else if (columnValues is StructureNumericColumn) 
							{
								arr.AddRange(((StructureNumericColumn)columnValues).Data);
							}
							else if ((columnValues as StructuredSeriesColumn)?.NumericColumn != null) 
							{
								arr.AddRange(((StructuredSeriesColumn)columnValues).NumericColumn.Data);
							}
						}
						
						input.Add(arr);
						if (arr.Count > minColumnLength) minColumnLength = arr.Count;
						break;
					case BaseType.String:
						List<string> region = new List<string>();
						if (columnValues != null) 
						{
							if (columnValues is string[]) 
							{
								region.AddRange((string[])columnValues);
							} 
							else if (columnValues is string) 
							{
								region.Add((string)columnValues);
							}
							else if (columnValues is List<string>)
							{
								region.AddRange(((List<string>)columnValues).ToArray());
							}
							else if (columnValues is StringSeries)
							{
								region.AddRange(((StringSeries)columnValues).Data);
							}
							else if (columnValues is StringVector)
							{
								region.AddRange(((StringVector)columnValues).Data);
							}
							else if (columnValues is StructureStringColumn) 
							{
								region.AddRange(((StructureStringColumn)columnValues).Data);
							}
							else if ((columnValues as StructuredSeriesColumn)?.StringColumn != null) 
							{
								region.AddRange(((StructuredSeriesColumn)columnValues).StringColumn.Data);
							}
						}
						
						input.Add(region);
						if (region.Count > minColumnLength) minColumnLength = region.Count;
						break;
					case BaseType.DateTime:
						List<DateTime> dateTime = new List<DateTime>();
						if (columnValues != null) 
						{
							if (columnValues is DateTime[]) 
							{
								dateTime.AddRange((DateTime[])columnValues);
							} 
							else if (columnValues is DateTime) 
							{
								dateTime.Add((DateTime)columnValues);
							}
							else if (columnValues is List<DateTime>)
							{
								dateTime.AddRange(((List<DateTime>)columnValues).ToArray());
							}
							else if (columnValues is DateSeries)
							{
								dateTime.AddRange(((DateSeries)columnValues).Data);
							}
							else if (columnValues is DateVector)
							{
								dateTime.AddRange(((DateVector)columnValues).Data);
							}
							else if (columnValues is StructureDateColumn) 
							{
								dateTime.AddRange(((StructureDateColumn)columnValues).Data);
							}
							else if ((columnValues as StructuredSeriesColumn)?.IndexColumn != null) 
							{
								dateTime.AddRange(((StructuredSeriesColumn)columnValues).IndexColumn.Data);
							}
							else if ((columnValues as StructuredSeriesColumn)?.DateColumn != null) 
							{
								dateTime.AddRange(((StructuredSeriesColumn)columnValues).DateColumn.Data);
							}
						}
						
						input.Add(dateTime);
						if (dateTime.Count > minColumnLength) minColumnLength = dateTime.Count;
						break;
					case BaseType.Boolean:
						List<bool> result = new List<bool>();
						if (columnValues != null) 
						{
							if (columnValues is bool[]) 
							{
								result.AddRange((bool[])columnValues);
							} 
							else if (columnValues is bool) 
							{
								result.Add((bool)columnValues);
							}
							else if (columnValues is List<bool>)
							{
								result.AddRange(((List<bool>)columnValues).ToArray());
							}
							else if (columnValues is BooleanSeries)
							{
								result.AddRange(((BooleanSeries)columnValues).Data);
							}
							else if (columnValues is BooleanVector)
							{
								result.AddRange(((BooleanVector)columnValues).Data);
							}
							else if (columnValues is StructureBooleanColumn) 
							{
								result.AddRange(((StructureBooleanColumn)columnValues).Data);
							}
							else if ((columnValues as StructuredSeriesColumn)?.BooleanColumn != null) 
							{
								result.AddRange(((StructuredSeriesColumn)columnValues).BooleanColumn.Data);
							}
						}
						
						input.Add(result);
						if (result.Count > minColumnLength) minColumnLength = result.Count;
						break;
				}
			}
			
			// Complete shorter columns with empty values
			for (int i = 0; i < input.Count; i++) 
			{				
				// Padding values are NaN for numbers, String.Empty for strings, DateTime.MinValue
				// for dates and false for booleans, the same fillers the typed Resize methods use
				// when growing.
				if (input[i] is List<double> && ((List<double>)input[i]).Count < minColumnLength) 
				{
					double[] buffer = new double[minColumnLength - ((List<double>)input[i]).Count];
					Fill(buffer, double.NaN);
					((List<double>)input[i]).AddRange(buffer);
				}
				else if (input[i] is List<string> && ((List<string>)input[i]).Count < minColumnLength) 
				{
					string[] buffer = new string[minColumnLength - ((List<string>)input[i]).Count];
					Fill(buffer, String.Empty);
					((List<string>)input[i]).AddRange(buffer);
				}
				else if (input[i] is List<DateTime> && ((List<DateTime>)input[i]).Count < minColumnLength) 
				{
					DateTime[] buffer = new DateTime[minColumnLength - ((List<DateTime>)input[i]).Count];
					Fill(buffer, DateTime.MinValue);
					((List<DateTime>)input[i]).AddRange(buffer);
				}
				else if (input[i] is List<bool> && ((List<bool>)input[i]).Count < minColumnLength) 
				{
					bool[] buffer = new bool[minColumnLength - ((List<bool>)input[i]).Count];
					Fill(buffer, false);
					((List<bool>)input[i]).AddRange(buffer);
				}
			}
			
			// The array holds the typed lists themselves. Callers cast each element back to the
			// List type that matches its column.
			return input.ToArray();
		}
		
		#endregion
		
		#region Overlay methods
		
		/// <summary>
		/// For each column, the typed column's Overlay is called with destination's matching array
		/// and length. Only IsIdentical is checked here, not IsValid. The array is assigned back to
		/// destination's column afterwards.
		/// </summary>
		public static void Overlay(StructuredSeries series, StructuredSeries destination, int length)
		{
			if (!series.IsIdentical(destination)) return;
			
			for (int i = 0; i < series.Columns.Count; i++)
			{
				StructuredSeriesColumn sourceColumn = series.Columns[i];
				StructuredSeriesColumn destColumn = destination.Columns[i];
				BaseType bt = sourceColumn.BaseType;
				switch (bt) 
				{					
					case BaseType.Numeric:
					case BaseType.Currency:
						double[] nvalues = destColumn.NumericColumn.Data;
						sourceColumn.NumericColumn.Overlay(nvalues, length);
						destColumn.NumericColumn.Data = nvalues;
						break;
					case BaseType.String:
						string[] svalues = destColumn.StringColumn.Data;
						sourceColumn.StringColumn.Overlay(svalues, length);
						destColumn.StringColumn.Data = svalues;
						break;
					case BaseType.DateTime:
						
						if (sourceColumn.ColumnType == StructureColumnType.Index) 
						{
							DateTime[] indexes = destColumn.IndexColumn.Data;
							sourceColumn.IndexColumn.Overlay(indexes, length);
							destColumn.IndexColumn.Data = indexes;
						} 
						else 
						{
							DateTime[] dvalues = destColumn.DateColumn.Data;
							sourceColumn.DateColumn.Overlay(dvalues, length);
							destColumn.DateColumn.Data = dvalues;
						}
						break;
					case BaseType.Boolean:
						bool[] bvalues = destColumn.BooleanColumn.Data;
						sourceColumn.BooleanColumn.Overlay(bvalues, length);
						destColumn.BooleanColumn.Data = bvalues;
						break;
				}
			}
		}
		
		/// <summary>
		/// Same per-column dispatch as the overload above, but sourceIndex and destinationIndex are
		/// also passed, so the typed column Overlay can work on a window instead of the array
		/// starts.
		/// </summary>
		public static void Overlay(StructuredSeries series, int sourceIndex, StructuredSeries destination, int destinationIndex, int length)
		{
			if (!series.IsIdentical(destination)) return;
			
			for (int i = 0; i < series.Columns.Count; i++)
			{
				StructuredSeriesColumn sourceColumn = series.Columns[i];
				StructuredSeriesColumn destColumn = destination.Columns[i];
				BaseType bt = sourceColumn.BaseType;
				switch (bt) 
				{					
					case BaseType.Numeric:
					case BaseType.Currency:
						double[] nvalues = destColumn.NumericColumn.Data;
						sourceColumn.NumericColumn.Overlay(nvalues, sourceIndex, destinationIndex, length);
						destColumn.NumericColumn.Data = nvalues;
						break;
					case BaseType.String:
						string[] svalues = destColumn.StringColumn.Data;
						sourceColumn.StringColumn.Overlay(svalues, sourceIndex, destinationIndex, length);
						destColumn.StringColumn.Data = svalues;
						break;
					case BaseType.DateTime:
						if (sourceColumn.ColumnType == StructureColumnType.Index) 
						{
							DateTime[] indexes = destColumn.IndexColumn.Data;
							sourceColumn.IndexColumn.Overlay(indexes, sourceIndex, destinationIndex, length);
							destColumn.IndexColumn.Data = indexes;
						} 
						else 
						{
							DateTime[] dvalues = destColumn.DateColumn.Data;
							sourceColumn.DateColumn.Overlay(dvalues, sourceIndex, destinationIndex, length);
							destColumn.DateColumn.Data = dvalues;
						}
						break;
					case BaseType.Boolean:
						bool[] bvalues = destColumn.BooleanColumn.Data;
						sourceColumn.BooleanColumn.Overlay(bvalues, sourceIndex, destinationIndex, length);
						destColumn.BooleanColumn.Data = bvalues;
						break;
				}
			}
		}
		
		#endregion
		
		#region Series methods
		
		/// <summary>
		/// A new series is built from the source Definition, so it has the same column layout, and
		/// each column is filled with the slice that the typed GetValues returns. Each column's
		/// Properties is cloned, so the two series do not share property objects.
		/// </summary>
		public static StructuredSeries GetSeries(StructuredSeries series, int fromIndex, int toIndex, RescalingOption options)
		{
			StructuredSeries result = new StructuredSeries(series.Definition);

			for (int i = 0; i < series.Columns.Count; i++)
			{
				StructuredSeriesColumn sourceColumn = series.Columns[i];
				StructuredSeriesColumn destColumn = result.Columns[i];
				BaseType bt = sourceColumn.BaseType;
				
				switch (bt) 
				{					
					case BaseType.Numeric:
					case BaseType.Currency:
						double[] nvalues = sourceColumn.NumericColumn.GetValues(fromIndex, toIndex, options);
						destColumn.NumericColumn.AppendRange(nvalues);
						destColumn.NumericColumn.Properties = sourceColumn.NumericColumn.Properties.Clone();
						break;
					case BaseType.String:
						string[] svalues = sourceColumn.StringColumn.GetValues(fromIndex, toIndex, options);
						destColumn.StringColumn.AppendRange(svalues);
						destColumn.StringColumn.Properties = sourceColumn.StringColumn.Properties.Clone();
						break;
					case BaseType.DateTime:
						// The index or date column is chosen from the new series' column type.
						// That works because the new series is built from the same Definition as
						// the source.
						if (destColumn.ColumnType == StructureColumnType.Index) 
						{
							DateTime[] indexes = sourceColumn.IndexColumn.GetValues(fromIndex, toIndex, options);
							destColumn.IndexColumn.AppendRange(indexes);
							destColumn.IndexColumn.Properties = sourceColumn.IndexColumn.Properties.Clone();
						} 
						else 
						{
							DateTime[] dvalues = sourceColumn.DateColumn.GetValues(fromIndex, toIndex, options);
							destColumn.DateColumn.AppendRange(dvalues);
							destColumn.DateColumn.Properties = sourceColumn.DateColumn.Properties.Clone();
						}
						break;
					case BaseType.Boolean:
						bool[] bvalues = sourceColumn.BooleanColumn.GetValues(fromIndex, toIndex, options);
						destColumn.BooleanColumn.AppendRange(bvalues);
						destColumn.BooleanColumn.Properties = sourceColumn.BooleanColumn.Properties.Clone();
						break;
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Each column slices itself through its own GetColumn. The resulting columns keep the
		/// order of series.Columns.
		/// </summary>
		public static StructuredSeriesColumns GetColumns(StructuredSeries series, int fromIndex, int toIndex, RescalingOption options = RescalingOption.None)
		{
			return new StructuredSeriesColumns(series.Columns.Select(p => p.GetColumn(fromIndex, toIndex, options)));
		}
		
		/// <summary>
		/// The result has one element per column, in column order, and each element is that
		/// column's own GetValues result for the range.
		/// </summary>
		public static object[] GetValues(StructuredSeries series, int fromIndex, int toIndex, RescalingOption options = RescalingOption.None)
		{
			return series.Columns.Select(sc => sc.GetValues(fromIndex, toIndex, options)).ToArray();
		}				

		/// <summary>
		/// Both branches of the conditional give series.Size + size. For example, Size 10 with size
		/// -3 resizes to 7, and size 0 leaves the size unchanged.
		/// </summary>
		public static void Inflate(StructuredSeries series, int size)
		{
			Resize(series, size > 0 ? series.Size + size : series.Size - Math.Abs(size));
		}

		/// <summary>
		/// Every column is resized to the same absolute size, which keeps the columns aligned.
		/// </summary>
		public static void Resize(StructuredSeries series, int size)
		{
			foreach (var col in series.Columns)
				Resize(col, size);
		}

		/// <summary>
		/// Dispatches on BaseType, and for DateTime on ColumnType, to the typed column's Resize.
		/// Columns of any other type are left as they are.
		/// </summary>
		public static void Resize(StructuredSeriesColumn column, int size)
		{
			switch (column.BaseType) 
			{
				case BaseType.Numeric:
				case BaseType.Currency:
					column.NumericColumn.Resize(size);
					break;
				case BaseType.String:
					column.StringColumn.Resize(size);
					break;
				case BaseType.DateTime:
					if (column.ColumnType == StructureColumnType.Index) 
					{
						column.IndexColumn.Resize(size);
					} 
					else 
					{
						column.DateColumn.Resize(size);
					}
					break;
				case BaseType.Boolean:
					column.BooleanColumn.Resize(size);
					break;
			}
		}
		#endregion
		
		#region NumericColumn methods

		/// <summary>
		/// The column's Data is replaced with a new array: the first Size items are the existing
		/// values, followed by the new ones. For example, Size 3 plus 2 values gives 5 items, with
		/// the new values at 4 and 5 in one-based order, positions 3..4 in zero-based order. A null
		/// or empty input leaves the column unchanged.
		/// </summary>
		public static void AppendRange(StructureNumericColumn column, double[] values)
		{
			if (values == null || values.Length == 0)
				return;

			double[] buffer = new double[column.Size + values.Length];			
			Array.Copy(column.Data, buffer, column.Size);			
			Array.Copy(values, 0, buffer, column.Size, values.Length);
			
			column.Data = buffer;
		}
		
		/// <summary>
		/// New values go in front, so every existing item moves right by values.Length.
		/// ShiftRevertibleIndexes is called with that same amount after Data is replaced.
		/// </summary>
		public static void PrependRange(StructureNumericColumn column, double[] values)
		{
			if (values == null || values.Length == 0)
				return;

			double[] buffer = new double[column.Size + values.Length];			
			Array.Copy(values, buffer, values.Length);
			Array.Copy(column.Data, 0, buffer, values.Length, column.Size);
			
			column.Data = buffer;
			column.ShiftRevertibleIndexes(values.Length);
		}
		
		/// <summary>
		/// The new column holds the values from GetValues. If that new column has Properties, they
		/// are replaced with a clone of themselves.
		/// </summary>
		public static StructureNumericColumn GetColumn(StructureNumericColumn column, int fromIndex, int toIndex, RescalingOption options) 
		{
			var result = new StructureNumericColumn(GetValues(column, fromIndex, toIndex, options));
			
			if (result.Properties != null) 
			{
				result.Properties = result.Properties.Clone();
			}

			return result;
		}
		
		/// <summary>
		/// Copies the inclusive range fromIndex..toIndex only when toIndex &gt; fromIndex and
		/// toIndex &lt; Size. For example, 2..5 of a 10-item column gives 4 items. When fromIndex
		/// equals toIndex, or toIndex is out of range, a full copy of Data is returned instead.
		/// </summary>
		public static double[] GetValues(StructureNumericColumn column, int fromIndex, int toIndex, RescalingOption options)
		{
			double[] buffer;
			
			if (toIndex > fromIndex && toIndex < column.Size)
			{
				buffer = new double[toIndex - fromIndex + 1];
				Array.Copy(column.Data, fromIndex, buffer, 0, buffer.Length);
			}
			else
				buffer = (double[])column.Data.Clone();

			return buffer;
		}

		/// <summary>
		/// Produces an array of the requested size. An input of exactly that length is returned as
		/// the same array, not a copy. A longer input is copied in full. A shorter one is copied
		/// and the rest filled with NaN, so size 5 with {1,2} gives {1,2,NaN,NaN,NaN}. A null or
		/// empty input gives size NaNs, or an empty array when size is zero or less.
		/// </summary>
		public static double[] GetValues(int size, double[] values)
		{
			double[] result = new double[0];
			if (values != null && values.Length != 0)
			{
				if (values.Length == size)
				{
					result = values;
				}
				else if (values.Length > size)
				{
					result = new double[values.Length];
					Array.Copy(values, result, result.Length);
				}
				else if (values.Length < size)
				{
					result = new double[size];
					Array.Copy(values, result, values.Length);
					Fill(result, double.NaN, values.Length);
				}
			}
			else if (size > 0)
			{
				result = new double[size];
				Fill(result, double.NaN);
			}
			return result;
		}

		/// <summary>
		/// An index outside 0..Size-1 is ignored silently and no exception is raised.
		/// </summary>
		public static void SetValue(StructureNumericColumn column, int index, double value)
		{
			if (index > -1 && index < column.Size)
				column[index] = value;
		}

		/// <summary>
		/// Relative resize, with the same arithmetic as the series Inflate: the new size is Size +
		/// size.
		/// </summary>
		public static void Inflate(StructureNumericColumn column, int size)
		{
			Resize(column, size > 0 ? column.Size + size : column.Size - Math.Abs(size));
		}

		/// <summary>
		/// Growing appends NaN values through the column's AppendRange. Shrinking keeps the first
		/// size items. A target of zero or below, or equal to the current size, changes nothing.
		/// </summary>
		public static void Resize(StructureNumericColumn column, int size)
		{
			if (size > column.Size)
			{
				double[] resizeBuffer = new double[size - column.Size];
				Fill(resizeBuffer, double.NaN);
				column.AppendRange(resizeBuffer);
			} 
			else if (size > 0 && size < column.Size)
			{				
				// Called with a negative amount equal to the number of removed items, for example
				// -3 when going from 10 to 7, before Data is cut.
				column.ShiftRevertibleIndexes(size - column.Size);

				// Array.Resize works on a local copy of the reference, and the shortened array is
				// then written back through the Data setter.
				var temp = column.Data;
				
				Array.Resize(ref temp, size);
				
				column.Data = temp;
			}

		}
		
		#endregion
		
		#region StringColumn methods
		
		/// <summary>
		/// String version of the numeric AppendRange: it builds a new array of Size + values.Length
		/// items with the existing values first. A null or empty input leaves the column unchanged.
		/// </summary>
		public static void AppendRange(StructureStringColumn column, string[] values)
		{
			if (values == null || values.Length == 0)
				return;
			
			string[] buffer = new string[column.Size + values.Length];
			Array.Copy(column.Data, buffer, column.Size);
			Array.Copy(values, 0, buffer, column.Size, values.Length);
			
			column.Data = buffer;
		}

		/// <summary>
		/// The new strings go in front, and the existing items move right by values.Length.
		/// ShiftRevertibleIndexes is then called with that same shift.
		/// </summary>
		public static void PrependRange(StructureStringColumn column, string[] values)
		{
			if (values == null || values.Length == 0)
				return;
			
			string[] buffer = new string[column.Size + values.Length];
			Array.Copy(values, buffer, values.Length);
			Array.Copy(column.Data, 0, buffer, values.Length, column.Size);
			
			column.Data = buffer;
			column.ShiftRevertibleIndexes(values.Length);
		}
		
		/// <summary>
		/// Builds a new string column from GetValues for the range. If that column has Properties,
		/// they are replaced with a clone of themselves.
		/// </summary>
		public static StructureStringColumn GetColumn(StructureStringColumn column, int fromIndex, int toIndex, RescalingOption options) 
		{
			var result = new StructureStringColumn(GetValues(column, fromIndex, toIndex, options));
			
			if (result.Properties != null) 
			{
				result.Properties = result.Properties.Clone();
			}

			return result;
		}
		
		/// <summary>
		/// Same range rule as the numeric GetValues: an inclusive slice only when toIndex &gt;
		/// fromIndex and toIndex &lt; Size, otherwise a full copy of Data.
		/// </summary>
		public static string[] GetValues(StructureStringColumn column, int fromIndex, int toIndex, RescalingOption options)
		{
			string[] buffer;
			
			if (toIndex > fromIndex && toIndex < column.Size)
			{
				buffer = new string[toIndex - fromIndex + 1];
				Array.Copy(column.Data, fromIndex, buffer, 0, buffer.Length);
			}
			else
				buffer = (string[])column.Data.Clone();

			return buffer;
		}
		
		/// <summary>
		/// Pads to size with String.Empty instead of NaN. Otherwise the cases match the numeric
		/// version: same length returns the same array, longer is copied in full, and null or empty
		/// input with size &gt; 0 gives all String.Empty.
		/// </summary>
		public static string[] GetValues(int size, string[] values)
		{
			string[] result = new string[0];
			if (values != null && values.Length != 0)
			{
				if (values.Length == size)
				{
					result = values;
				}
				else if (values.Length > size)
				{
					result = new string[values.Length];
					Array.Copy(values, result, result.Length);
				}
				else if (values.Length < size)
				{
					result = new string[size];
					Array.Copy(values, result, values.Length);
					Fill(result, String.Empty, values.Length);
				}
			}
			else if (size > 0)
			{
				result = new string[size];
				Fill(result, String.Empty);
			}
			return result;
		}
		
		/// <summary>
		/// An index outside the column's range is ignored silently.
		/// </summary>
		public static void SetValue(StructureStringColumn column, int index, string value)
		{
			if (index > -1 && index < column.Size)
				column[index] = value;
		}
		
		/// <summary>
		/// The new size is column.Size + size, so a negative size shrinks the column by that many
		/// items.
		/// </summary>
		public static void Inflate(StructureStringColumn column, int size)
		{
			Resize(column, size > 0 ? column.Size + size : column.Size - Math.Abs(size));
		}

		/// <summary>
		/// Growing pads with String.Empty. Shrinking moves the revertible indexes by the negative
		/// difference, then cuts Data. A size of zero or below does nothing.
		/// </summary>
		public static void Resize(StructureStringColumn column, int size)
		{
			if (size > column.Size)
			{
				string[] resizeBuffer = new string[size - column.Size];
				Fill(resizeBuffer, String.Empty);
				column.AppendRange(resizeBuffer);
			} 
			else if (size > 0 && size < column.Size)
			{
				column.ShiftRevertibleIndexes(size - column.Size);
				
				var temp = column.Data;
				
				Array.Resize(ref temp, size);
				
				column.Data = temp;
			}
		}
		
		#endregion
		
		#region DateColumn methods
		
		/// <summary>
		/// Date version of AppendRange: a new array is built with the existing dates first, then
		/// the added ones. A null or empty input leaves the column unchanged.
		/// </summary>
		public static void AppendRange(StructureDateColumn column, DateTime[] values)
		{
			if (values == null || values.Length == 0)
				return;

			DateTime[] buffer = new DateTime[column.Size + values.Length];			
			Array.Copy(column.Data, buffer, column.Size);			
			Array.Copy(values, 0, buffer, column.Size, values.Length);
			
			column.Data = buffer;
		}
		
		/// <summary>
		/// The added dates go in front, and ShiftRevertibleIndexes moves by the number of dates
		/// inserted, which is how far the existing dates moved.
		/// </summary>
		public static void PrependRange(StructureDateColumn column, DateTime[] values)
		{
			if (values == null || values.Length == 0)
				return;

			DateTime[] buffer = new DateTime[column.Size + values.Length];			
			Array.Copy(values, buffer, values.Length);
			Array.Copy(column.Data, 0, buffer, values.Length, column.Size);
			
			column.Data = buffer;
			column.ShiftRevertibleIndexes(values.Length);
		}

		/// <summary>
		/// Builds a new date column from the sliced values. If that column has Properties, they are
		/// replaced with a clone of themselves.
		/// </summary>
		public static StructureDateColumn GetColumn(StructureDateColumn column, int fromIndex, int toIndex, RescalingOption options) 
		{
			var result = new StructureDateColumn(GetValues(column, fromIndex, toIndex, options));
			
			if (result.Properties != null) 
			{
				result.Properties = result.Properties.Clone();
			}

			return result;
		}
		
		/// <summary>
		/// Returns an inclusive slice only when toIndex &gt; fromIndex and toIndex &lt; Size.
		/// Otherwise it returns a full copy of Data.
		/// </summary>
		public static DateTime[] GetValues(StructureDateColumn column, int fromIndex, int toIndex, RescalingOption options)
		{
			DateTime[] buffer;
			
			if (toIndex > fromIndex && toIndex < column.Size)
			{
				buffer = new DateTime[toIndex - fromIndex + 1];
				Array.Copy(column.Data, fromIndex, buffer, 0, buffer.Length);
			}
			else
				buffer = (DateTime[])column.Data.Clone();

			return buffer;
		}
		
		/// <summary>
		/// Pads to size with DateTime.MinValue. An input of matching length is returned as the same
		/// array, and a longer input is copied in full.
		/// </summary>
		public static DateTime[] GetValues(int size, DateTime[] values)
		{
			DateTime[] result = new DateTime[0];
			if (values != null && values.Length != 0)
			{
				if (values.Length == size)
				{
					result = values;
				}
				else if (values.Length > size)
				{
					result = new DateTime[values.Length];
					Array.Copy(values, result, result.Length);
				}
				else if (values.Length < size)
				{
					result = new DateTime[size];
					Array.Copy(values, result, values.Length);
					Fill(result, DateTime.MinValue, values.Length);
				}
			}
			else if (size > 0)
			{
				result = new DateTime[size];
				Fill(result, DateTime.MinValue);
			}
			return result;
		}
		
		/// <summary>
		/// An index outside 0..Size-1 is ignored silently.
		/// </summary>
		public static void SetValue(StructureDateColumn column, int index, DateTime value)
		{
			if (index > -1 && index < column.Size)
				column[index] = value;
		}

		/// <summary>
		/// The new size is column.Size + size. For example, 4 dates with size -1 resize to 3.
		/// </summary>
		public static void Inflate(StructureDateColumn column, int size)
		{
			Resize(column, size > 0 ? column.Size + size : column.Size - Math.Abs(size));
		}

		/// <summary>
		/// Growing pads with DateTime.MinValue through AppendRange. Shrinking shifts the revertible
		/// indexes by the negative difference, then cuts Data. A size of zero or below does
		/// nothing.
		/// </summary>
		public static void Resize(StructureDateColumn column, int size)
		{
			if (size > column.Size)
			{
				DateTime[] resizeBuffer = new DateTime[size - column.Size];
				Fill(resizeBuffer, DateTime.MinValue);
				column.AppendRange(resizeBuffer);
			} 
			else if (size > 0 && size < column.Size)
			{
				column.ShiftRevertibleIndexes(size - column.Size);

				var temp = column.Data;
				
				Array.Resize(ref temp, size);
				
				column.Data = temp;
			}
		}
		#endregion

		#region BooleanColumn methods
		
		/// <summary>
		/// Boolean version of AppendRange: it builds a new array of Size + values.Length items with
		/// the existing values first. A null or empty input leaves the column unchanged.
		/// </summary>
		public static void AppendRange(StructureBooleanColumn column, bool[] values)
		{
			if (values == null || values.Length == 0)
				return;

			bool[] buffer = new bool[column.Size + values.Length];			
			Array.Copy(column.Data, buffer, column.Size);			
			Array.Copy(values, 0, buffer, column.Size, values.Length);
			
			column.Data = buffer;
		}

		/// <summary>
		/// Prepends the values and moves the revertible indexes right by values.Length, the
		/// distance the existing items moved.
		/// </summary>
		public static void PrependRange(StructureBooleanColumn column, bool[] values)
		{
			if (values == null || values.Length == 0)
				return;

			bool[] buffer = new bool[column.Size + values.Length];			
			Array.Copy(values, buffer, values.Length);
			Array.Copy(column.Data, 0, buffer, values.Length, column.Size);
			
			column.Data = buffer;
			column.ShiftRevertibleIndexes(values.Length);
		}
		
		/// <summary>
		/// Builds a new boolean column from the sliced values. If that column has Properties, they
		/// are replaced with a clone of themselves.
		/// </summary>
		public static StructureBooleanColumn GetColumn(StructureBooleanColumn column, int fromIndex, int toIndex, RescalingOption options) 
		{
			var result = new StructureBooleanColumn(GetValues(column, fromIndex, toIndex, options));
			
			if (result.Properties != null) 
			{
				result.Properties = result.Properties.Clone();
			}

			return result;
		}
		
		/// <summary>
		/// Returns an inclusive slice only when toIndex &gt; fromIndex and toIndex &lt; Size.
		/// Otherwise it returns a full copy of Data.
		/// </summary>
		public static bool[] GetValues(StructureBooleanColumn column, int fromIndex, int toIndex, RescalingOption options)
		{
			bool[] buffer;
			
			if (toIndex > fromIndex && toIndex < column.Size)
			{
				buffer = new bool[toIndex - fromIndex + 1];
				Array.Copy(column.Data, fromIndex, buffer, 0, buffer.Length);
			}
			else
				buffer = (bool[])column.Data.Clone();

			return buffer;
		}

		/// <summary>
		/// Pads to size with false. An input of matching length is returned as the same array, a
		/// longer one is copied in full, and null or empty input gives size false values.
		/// </summary>
		public static bool[] GetValues(int size, bool[] values)
		{
			bool[] result = new bool[0];
			if (values != null && values.Length != 0)
			{
				if (values.Length == size)
				{
					result = values;
				}
				else if (values.Length > size)
				{
					result = new bool[values.Length];
					Array.Copy(values, result, result.Length);
				}
				else if (values.Length < size)
				{
					result = new bool[size];
					Array.Copy(values, result, values.Length);
					Fill(result, false, values.Length);
				}
			}
			else if (size > 0)
			{
				result = new bool[size];
				Fill(result, false);
			}
			return result;
		}
		
		/// <summary>
		/// An index outside the column's range is ignored silently.
		/// </summary>
		public static void SetValue(StructureBooleanColumn column, int index, bool value)
		{
			if (index > -1 && index < column.Size)
				column[index] = value;
		}

		/// <summary>
		/// The new size is column.Size + size, so Inflate(column, 2) on 5 items resizes to 7.
		/// </summary>
		public static void Inflate(StructureBooleanColumn column, int size)
		{
			Resize(column, size > 0 ? column.Size + size : column.Size - Math.Abs(size));
		}

		/// <summary>
		/// Growing appends false values. Shrinking shifts the revertible indexes by the negative
		/// difference, then cuts Data to size. A size of zero or below does nothing.
		/// </summary>
		public static void Resize(StructureBooleanColumn column, int size)
		{
			if (size > column.Size)
			{
				bool[] resizeBuffer = new bool[size - column.Size];
				Fill(resizeBuffer, false);
				column.AppendRange(resizeBuffer);
			} 
			else if (size > 0 && size < column.Size)
			{
				column.ShiftRevertibleIndexes(size - column.Size);

				var temp = column.Data;
				
				Array.Resize(ref temp, size);
				
				column.Data = temp;
			}
		}	
		#endregion
	}
}
