/*
 * Implements a dense matrix of doubles, stored row by row in one flat array together with a row
 * count and a column count. Constructors hand off to the Initialize overloads, which set the
 * dimensions and the backing array. Everything else reads and writes elements through the two
 * indexers, so the row-major layout is the one shared invariant. HasData guards against an array
 * whose length disagrees with Rows times Columns. The matrix can be exported to a DataTable, where
 * row and column labels are added around the values.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    [ComVisible(false)]
    internal class MatrixTable
    {
        private int _Columns;
        private int _Rows;
        private double[] _Values;


        #region Implementation of IReplicable

        /// <summary>
        /// Create a Data Table then deep copy the double values
        /// into the table rows.
        /// </summary>
        /// <returns></returns>
        [ComVisible(false)]
        public DataTable ToDataTable()
        {
            // MinimumCapacity takes the element count, not the row count, so a 2 x 3 matrix
            // reserves 6 rows.
            var Table = new DataTable { TableName = nameof(MatrixTable), MinimumCapacity = Size };
            // When the array length does not match the dimensions, an empty table with no columns
            // is returned.
            if (!HasData) return Table;
            // The first column holds the row labels "R1", "R2" and so on, and its header shows the
            // shape, for example "2 x 3"; the value columns that follow are named C1 to Cn.
            Table.Columns.Add(new DataColumn($"{Rows} x {Columns}", typeof(object)));
            for (var x = 0; x < Columns; x++)
                Table.Columns.Add(new DataColumn("C" + (x + 1), typeof(object)));

            for (var y = 0; y < Rows; y++)
            {
                var dr = Table.NewRow();
                dr[0] = "R" + (y + 1);
                for (var x = 0; x < Columns; x++)
                    dr[x + 1] = this[y, x];
                Table.Rows.Add(dr);
            }

            return Table;
        }

        /// <summary>
        /// Create a Data Set then deep copy the double values
        /// into the table rows.
        /// </summary>
        /// <returns></returns>
        [ComVisible(false)]
        public DataSet ToDataSet() { return ToDataTable().AsDataSet(); }
        #endregion

        #region Implementation of ICloneable<MatrixTable>

        /// <summary>
        /// Array.Clone copies the doubles, so the clone and the source can be changed
        /// independently; a null array reaches Initialize, which allocates a zero-filled one
        /// instead.
        /// </summary>
        public MatrixTable Clone() { return new MatrixTable(_Rows, _Columns, (double[])_Values?.Clone()); }


        #endregion


        #region Implementation of IMatrix

        /// <summary>
        /// Only vectors get a nonzero result, read through the flat indexer; for example [3, -4]
        /// gives 7. Any matrix with more than one row and more than one column returns 0.
        /// </summary>
        public double TaxiNorm()
        {
            var Size = VectorLength();
            var Result = 0.0;
            if (Size < 1) return Result;
            for (var x = 0; x < Size; x++) // Sum of the elements of the vector
                Result += Math.Abs(this[x]);

            return Result;
        }

        /// <summary>
        /// Finds the column with the smallest sum of absolute values, and ties keep the earliest
        /// column because the comparison is strict; for example, sums 5, 2, 2 give column 1.
        /// </summary>
        public int GetMinColumn()
        {
            var SecondSum = AbsColumnSum(0);
            var Column = 0;
            for (var x = 1; x < Columns; x++)
            {
                var S = AbsColumnSum(x);
                if (S < SecondSum)
                {
                    SecondSum = S;
                    Column = x;
                }
            }

            return Column;
        }

        /// <summary>
        /// Works like GetMinColumn but over rows, so ties again resolve to the lowest index.
        /// </summary>
        public int GetMinRow()
        {
            var SecondSum = AbsRowSum(0);
            var Row = 0;
            for (var y = 1; y < Rows; y++)
            {
                var S = AbsRowSum(y);
                if (S < SecondSum)
                {
                    SecondSum = S;
                    Row = y;
                }
            }

            return Row;
        }

        public bool HasZeroRowOrColumn() { return HasZeroRow() || HasZeroColumn(); }

        /// <summary>
        /// A column whose absolute sum is exactly zero contains only zero entries.
        /// </summary>
        public bool HasZeroColumn()
        {
            for (var x = 0; x < Columns; x++)
                if (Math.Abs(AbsColumnSum(x)) == 0)
                    return true;

            return false;
        }

        public bool HasZeroRow()
        {
            for (var x = 0; x < Rows; x++)
                if (Math.Abs(AbsRowSum(x)) == 0)
                    return true;

            return false;
        }

        /// <summary>
        /// Uses exact floating-point comparison, so a value such as 0.9999999 makes the result
        /// false.
        /// </summary>
        public bool IsZeroAndOne()
        {
            for (var y = 0; y < Rows; y++)
            for (var x = 0; x < Columns; x++)
            {
                var Value = this[y, x];
                if (Value != 0d && Value != 1d) return false;
            }

            return true;
        }

        public bool IsVector() { return VectorLength() > 0; }

        /// <summary>
        /// A 1 x 5 or 5 x 1 matrix gives 5, while 3 x 4 gives 0; IsVector, TaxiNorm and Diag all
        /// rely on this length.
        /// </summary>
        public int VectorLength()
        {
            if (Columns > 1 && Rows > 1) return 0;

            // return the max(columns, rows)
            return Math.Max(Columns, Rows);
        }


        /// <summary>
        /// Compares element by element with exact double equality after a shape check; NaN entries
        /// never compare equal.
        /// </summary>
        public bool IsEqual(MatrixTable matrix)
        {
            if (!IsComparable(matrix)) return false;

            for (var y = 0; y < Rows; y++)
            for (var x = 0; x < Columns; x++)
            {
                if (this[y, x] != matrix[y, x]) return false;
            }

            return true;
        }

        /// <summary>
        /// The argument must not be null, because its properties are read directly.
        /// </summary>
        public bool IsComparable(MatrixTable matrix) { return matrix.Rows == Rows && matrix.Columns == Columns; }


        /// <summary>
        /// Returns null when the shapes differ; otherwise it adds into a clone, so neither operand
        /// is modified.
        /// </summary>
        public MatrixTable Add(MatrixTable matrix)
        {
            if (!IsComparable(matrix)) return null;
            var Result = Clone();
            for (var y = 0; y < Rows; y++)
            for (var x = 0; x < Columns; x++)
                Result[y, x] += matrix[y, x];

            return Result;
        }

        /// <summary>
        /// Applies the same shape rule as Add, written out inline, and also leaves both operands
        /// unchanged.
        /// </summary>
        public MatrixTable Subtract(MatrixTable matrix)
        {
            if (matrix.Rows != Rows || matrix.Columns != Columns) return null;
            var Result = Clone();
            for (var y = 0; y < Rows; y++)
            for (var x = 0; x < Columns; x++)
                Result[y, x] -= matrix[y, x];

            return Result;
        }

        /// <summary>
        /// Strips the main diagonal and checks that only zeros remain, by comparing against a new
        /// zero-filled matrix of the same shape.
        /// </summary>
        public bool IsDiagonal() { return IsSquare() && Clone().Subtract(Diag(DiagVector())).IsEqual(new MatrixTable(Rows, Columns)); }

        /// <summary>
        /// Builds a Size x Size matrix with the vector on the main diagonal and zeros elsewhere; it
        /// returns null when the argument is not a vector.
        /// </summary>
        public MatrixTable Diag(MatrixTable vector)
        {
            var Size = vector.VectorLength();
            if (Size < 1) return null;

            var Rslt = new MatrixTable(Size, Size);
            for (var x = 0; x < Size; x++) Rslt[x, x] = vector[x];

            return Rslt;
        }

        /// <summary>
        /// Returns the main diagonal as a Columns x 1 vector, or null when the matrix is not
        /// square.
        /// </summary>
        public MatrixTable DiagVector()
        {
            if (!IsSquare()) return null;

            var Rslt = new MatrixTable(Columns, 1);
            for (var x = 0; x < Columns; x++)
                Rslt[x] = this[x, x];

            return Rslt;
        }

        /// <summary>
        /// The result swaps the dimensions, so a 2 x 3 source yields a 3 x 2 matrix with Result[j,
        /// i] equal to this[i, j].
        /// </summary>
        public MatrixTable Transpose()
        {
            var Result = new MatrixTable(Columns, Rows);
            for (var y = 0; y < Columns; y++)
            for (var x = 0; x < Rows; x++)
                Result[y, x] = this[x, y];

            return Result;
        }

        /// <summary>
        /// Returns 0 when the dimensions and the array length disagree; the column index must be
        /// below Columns.
        /// </summary>
        public double ColumnSum(int column)
        {
            var Result = 0.0;
            if (!HasData) return Result;
            for (var y = 0; y < Rows; y++)
                Result += this[y, column];

            return Result;
        }

        public double AbsColumnSum(int column)
        {
            var Result = 0.0;
            if (!HasData) return Result;
            for (var y = 0; y < Rows; y++)
                Result += Math.Abs(this[y, column]);

            return Result;
        }

        public double RowSum(int row)
        {
            var Result = 0.0;
            if (!HasData) return Result;
            for (var x = 0; x < Columns; x++)
                Result += this[row, x];

            return Result;
        }

        public double AbsRowSum(int row)
        {
            var Result = 0.0;
            if (!HasData) return Result;
            for (var x = 0; x < Columns; x++)
                Result += Math.Abs(this[row, x]);

            return Result;
        }


        public bool IsSquare() { return HasData && Rows == Columns; }

        /// <summary>
        /// The full square is scanned, so each off-diagonal pair is compared twice; this is
        /// harmless because the check only reads values.
        /// </summary>
        public bool IsSymmetric()
        {
            if (!IsSquare()) return false;
            for (var y = 0; y < Rows; y++)
            for (var x = 0; x < Columns; x++)
                if (this[y, x] != this[x, y])
                    return false;

            return true;
        }

        public bool IsTriangular() { return IsLowerTriangular() || IsUpperTriangular(); }

        public bool IsLowerTriangular() { return IsSquare() && IsLowerTrapeze(); }

        public bool IsUpperTriangular() { return IsSquare() && IsUpperTrapeze(); }

        public bool IsTrapeze() { return IsLowerTrapeze() || IsUpperTrapeze(); }

        /// <summary>
        /// Requires every entry above the main diagonal to be zero, and it also works on non-square
        /// shapes; for a 2 x 3 matrix it checks (0,1), (0,2) and (1,2).
        /// </summary>
        public bool IsLowerTrapeze()
        {
            if (!HasData) return false;
            for (var y = 0; y < Rows; y++)
            for (var x = y + 1; x < Columns; x++)
                if (this[y, x] != 0f)
                    return false;

            return true;
        }

        /// <summary>
        /// Mirrors IsLowerTrapeze by requiring every entry below the main diagonal to be zero.
        /// </summary>
        public bool IsUpperTrapeze()
        {
            if (!HasData) return false;
            for (var x = 0; x < Columns; x++)
            for (var y = x + 1; y < Rows; y++)
                if (this[y, x] != 0f)
                    return false;

            return true;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Addresses the flat row-major array directly, which is how vectors of either orientation
        /// are read.
        /// </summary>
        public double this[int index]
        {
            get { return _Values[index]; }
            set { _Values[index] = value; }
        }

        public double this[int row, int column]
        {
            get { return _Values[IndexOf(row, column)]; }
            set { _Values[IndexOf(row, column)] = value; }
        }

        /// <summary>
        /// The position is row times the column count plus column; with 3 columns, (1, 2) maps to
        /// 5. Column must stay below Columns, because (1, 3) would land on 6, which is (2, 0).
        /// </summary>
        public int IndexOf(int row, int column) { return row * _Columns + column; }


        /// <summary>
        /// Exposes the backing array itself, so writes through it change the matrix.
        /// </summary>
        public double[] Data => _Values;

        public int Columns => _Columns;

        public int Rows => _Rows;

        public int Size => _Values?.Length ?? 0;

        /// <summary>
        /// Is false when the stored array does not fit the dimensions, for example 2 x 3 with an
        /// array of 4 elements.
        /// </summary>
        public bool HasData => _Values != null && Columns * Rows == _Values.Length;

        #endregion

        #region Initialize Methods

        public void Initialize(int rows, int columns)
        {
            _Rows = rows;
            _Columns = columns;
            _Values = new double[_Rows * _Columns];
        }

        /// <summary>
        /// A non-null array is stored by reference, so the matrix and the caller share it; its
        /// length is not checked here, which is why HasData exists.
        /// </summary>
        public void Initialize(int rows, int columns, double[] values)
        {
            _Rows = rows;
            _Columns = columns;
            _Values = values ?? new double[_Rows * _Columns];
        }

        public void Initialize(int rows, int columns, NumericSeries series)
        {
            _Rows = rows;
            _Columns = columns;
            _Values = series != null ? series.Data : new double[_Rows * _Columns];
        }

        public void Initialize(int rows, int columns, NumericVector vector)
        {
            _Rows = rows;
            _Columns = columns;
            _Values = vector != null ? vector.Data : new double[_Rows * _Columns];
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Starts as 0 x 0 with an empty array.
        /// </summary>
        public MatrixTable() { Initialize(0, 0); }

        public MatrixTable(int rows, int columns) { Initialize(rows, columns); }

        public MatrixTable(int rows, int columns, double[] values) { Initialize(rows, columns, values); }

        public MatrixTable(int rows, int columns, NumericSeries series) { Initialize(rows, columns, series); }

        public MatrixTable(int rows, int columns, NumericVector vector) { Initialize(rows, columns, vector); }

        #endregion
    }
}
