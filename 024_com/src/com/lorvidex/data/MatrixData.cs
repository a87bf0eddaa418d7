/*
 * Describes a matrix with column tenors and row labels on top of MetaData; every constructor drops
 * its arrays or vector.
 */
using java.lang;

namespace com.lorvidex.data
{
    public class MatrixData : MetaData {
        public MatrixData(String[] colTenors, String[] rowIndex, double[][] values) { }
        public MatrixData(String[] colTenors, String[] rowIndex, NumericVector values) { }
        public MatrixData(String[] colTenors, String[] rowIndex, double[] values) { }
        public MatrixData(String[] colTenors, String[] rowIndex) { }
        public MatrixData() { }
        public bool eq(MatrixData mat) { return true; }
        /// <summary>
        /// swap ignores both positions, eq returns true for any matrix, and random returns null for
        /// any size.
        /// </summary>
        public void swap(int src, int dst) { }
        public static MatrixData random(int rows, int cols) { return null; }
    }
}
