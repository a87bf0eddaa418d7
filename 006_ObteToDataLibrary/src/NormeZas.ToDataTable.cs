/*
 * Turns the whole collection into one DataTable, and the base type of the first item alone picks
 * the layout. For sparse series, regular series and vectors, the items go through the matching
 * GetIdentical helper and are wrapped in a new NormeZas. Each of these becomes an index column
 * plus one value column per item, with one row per index position. Curve items are handed to
 * CurveDatas. Matrix, structure and aggregated-curve items are converted only when the collection
 * holds exactly one item, and their table is renamed "NormeZas". Any other mix returns the empty
 * named table.
 */
using System;
using System.Data;
using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary
{
    public partial class NormeZas
    {
        /// <summary>
        /// Builds one table from items shaped like the first item; its base type picks the layout,
        /// and an empty collection gives an empty table named "NormeZas".
        /// </summary>
        public override DataTable ToDataTable()
        {
            // The name is set before any early return, so every exit path yields a table called
            // "NormeZas", even when it has no columns.
            var dataTable = new DataTable { TableName = "NormeZas" };
            if (Count == 0)
                return dataTable;

            #region SparseCurve

            // Only this[0] decides the branch; later items never change which layout is used.
            if (this[0].BaseType.IsSparse())
            {
                var sparseData = new NormeZas(this.GetIdenticalSparseSeries());
                if (sparseData.Count == 0)
                    return dataTable;

                DateTime[] dateTimeIndexes = null;
                // The row indexes come from the first filtered item only. Every other item is then
                // read at the same position i, so each item must have at least as many entries as
                // this first item.
                switch (sparseData[0].BaseType)
                {
                    case BaseType.SparseNumericSeries:
                        dateTimeIndexes = sparseData[0].SparseNumericSeries.Indexes;
                        break;

                    case BaseType.SparseStringSeries:
                        dateTimeIndexes = sparseData[0].SparseStringSeries.Indexes;
                        break;

                    case BaseType.SparseDateSeries:
                        dateTimeIndexes = sparseData[0].SparseDateSeries.Indexes;
                        break;

                    case BaseType.SparseBooleanSeries:
                        dateTimeIndexes = sparseData[0].SparseBooleanSeries.Indexes;
                        break;

                }
                // If the first item's type matches none of the four sparse cases, dateTimeIndexes
                // stays null and the empty table is returned.
                if (dateTimeIndexes == null || dateTimeIndexes.Length == 0)
                    return dataTable;

                // One row is added per index, so the table reserves that many rows up front.
                dataTable.MinimumCapacity = dateTimeIndexes.Length;
                // Column 0 holds the index, and the item at position v fills column v + 1. For
                // example, the third item (v = 2) writes column 3.
                dataTable.Columns.Add(new DataColumn("Index", typeof(DateTime)));

                foreach (var data in sparseData)
                    dataTable.Columns.Add(new DataColumn(data.DisplayName, data.BaseType.GetValueType()));

                // With 5 indexes and 2 items, this builds 5 rows of 3 cells each: one index cell
                // and two value cells.
                for (var i = 0; i < dateTimeIndexes.Length; i++)
                {
                    var row = dataTable.NewRow();

                    row[0] = dateTimeIndexes[i];
                    for (var v = 0; v < sparseData.Count; v++)
                    {
                        switch (sparseData[v].BaseType)
                        {
                            case BaseType.SparseNumericSeries:
                                var value = sparseData[v].SparseNumericSeries[i];
                                // A negative-infinity value skips to the next item without
                                // assigning, so that cell keeps the DBNull a new DataRow starts
                                // with.
                                if (double.IsNegativeInfinity(value))
                                    continue;

                                row[v + 1] = value;
                                break;

                            case BaseType.SparseStringSeries:
                                row[v + 1] = sparseData[v].SparseStringSeries[i];
                                break;

                            case BaseType.SparseDateSeries:
                                row[v + 1] = sparseData[v].SparseDateSeries[i];
                                break;

                            case BaseType.SparseBooleanSeries:
                                row[v + 1] = sparseData[v].SparseBooleanSeries[i];
                                break;
                        }

                    }

                    dataTable.Rows.Add(row);
                }
            }
            #endregion

            #region Series
            else if (this[0].BaseType.IsSeries())
            {
                var series = new NormeZas(this.GetIdenticalSeries());
                if (series.Count == 0)
                    return dataTable;

                // Here the indexes come from parsing the first item's RangeUri as a series range,
                // not from the item's data. Each entry is converted with Convert.ToDateTime below.
                var indices = new RangeUri(series[0].RangeUri, RangeKind.Series).GetSeriesIndexes();
                dataTable.MinimumCapacity = indices.Length;
                dataTable.Columns.Add(new DataColumn("Index", typeof(DateTime)));

                foreach (var data in series)
                    dataTable.Columns.Add(new DataColumn(data.DisplayName, data.BaseType.GetValueType()));

                for (var i = 0; i < indices.Length; i++)
                {
                    var row = dataTable.NewRow();

                    row[0] = Convert.ToDateTime(indices[i]);
                    for (var v = 0; v < series.Count; v++)
                    {
                        switch (series[v].BaseType)
                        {
                            case BaseType.NumericSeries:
                                var value = series[v].NumericSeries[i];
                                if (double.IsNegativeInfinity(value))
                                    continue;

                                row[v + 1] = value;
                                break;

                            case BaseType.StringSeries:
                                row[v + 1] = series[v].StringSeries[i];
                                break;

                            case BaseType.DateSeries:
                                row[v + 1] = series[v].DateSeries[i];
                                break;

                            case BaseType.BooleanSeries:
                                row[v + 1] = series[v].BooleanSeries[i];
                                break;
                        }

                    }

                    dataTable.Rows.Add(row);
                }
            }
            #endregion

            #region Vector
            else if (this[0].BaseType.IsVector())
            {
                var vectors = new NormeZas(this.GetIdenticalVectors());
                if (vectors.Count == 0)
                    return dataTable;

                // Vector indexes also come from the first item's RangeUri, parsed as a vector
                // range. They are stored in an int column through Convert.ToInt32.
                var indices = new RangeUri(vectors[0].RangeUri, RangeKind.Vector).GetVectorIndexes();
                dataTable.MinimumCapacity = indices.Length;
                dataTable.Columns.Add(new DataColumn("Index", typeof(int)));

                foreach (var data in vectors)
                    dataTable.Columns.Add(new DataColumn(data.DisplayName, data.BaseType.GetValueType()));

                for (var i = 0; i < indices.Length; i++)
                {
                    var row = dataTable.NewRow();

                    row[0] = Convert.ToInt32(indices[i]);
                    for (var v = 0; v < vectors.Count; v++)
                    {
                        switch (vectors[v].BaseType)
                        {
                            case BaseType.NumericVector:
                                // As with the other kinds, negative infinity leaves the cell as
                                // DBNull.
                                var value = vectors[v].NumericVector[i];
                                if (double.IsNegativeInfinity(value))
                                    continue;

                                row[v + 1] = value;
                                break;

                            case BaseType.StringVector:
                                row[v + 1] = vectors[v].StringVector[i];
                                break;

                            case BaseType.DateVector:
                                row[v + 1] = vectors[v].DateVector[i];
                                break;

                            case BaseType.BooleanVector:
                                row[v + 1] = vectors[v].BooleanVector[i];
                                break;
                        }

                    }

                    dataTable.Rows.Add(row);
                }
            }
            #endregion

            #region Curve

            else if (this[0].BaseType.IsCurve())
            {
                // The whole table is replaced by the one CurveDatas builds. Its name is then reset
                // so it matches the other branches.
                dataTable = (new CurveDatas(this.GetCurveDatas())).ToDataTable();
                dataTable.TableName = "NormeZas";
            }
            #endregion

            #region Matrix
            else if (Count == 1 && this[0].BaseType.IsMatrix())
            {
                // This branch needs exactly one item. With two matrices, no branch matches and the
                // empty table is returned.
                dataTable = this[0].MatrixData.ToDataTable();
                dataTable.TableName = "NormeZas";
            }
            #endregion

            #region Structure
            else if (Count == 1 && this[0].BaseType.IsStructure())
            {
                dataTable = this[0].StructuredSeries.ToDataTable();
                dataTable.TableName = "NormeZas";
            }
            #endregion

            #region AggregatedCurve
            else if (Count == 1 && this[0].BaseType.IsAggregatedCurve())
            {
                dataTable = this[0].AggregatedCurveData.ToDataTable();
                dataTable.TableName = "NormeZas";
            }
            #endregion

            // The result is the built table, or the empty named table when no branch applied.
            return dataTable;
        }

    }
}
