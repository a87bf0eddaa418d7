/*
 * Checks CurveData lookups by tenor label and its table and matrix views, then CurveDatas
 * combining several curves into one matrix keyed by tenor. Every curve is built through the Curve
 * helper, which pairs labels with values by position, so a value array shorter than the labels
 * leaves the trailing tenors without values.
 */
using System.Data;
using System.Linq;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.DataLibrary.Tests
{
    // Forward curves: values by tenor label, as the add-ins and curve charts read them.
    public class CurveTests
    {
        private static CurveData Curve(string[] tenors, double[] values)
        {
            var curve = new CurveData();
            // One "src" source is passed per tenor, so the sources always match the label count
            // even when fewer values are given.
            curve.AppendRange(tenors, values, tenors.Select(t => "src").ToArray());
            return curve;
        }

        [Fact]
        public void ValuesAreFoundByTenorLabel()
        {
            // Three tenors and two values: the last tenor has no value.
            var curve = Curve(new[] { "M1", "M2", "Q3" }, new double[] { 10, 20 });
            Assert.Equal(1, curve.IndexOf("M2"));
            // Lookup by label ignores case here: "m1" finds M1's value of 10.
            Assert.Equal(10, curve.GetValue("m1"));
            // Q3 got nothing from the two-element value array, so it reads back as NaN.
            Assert.True(double.IsNaN(curve.GetValue("Q3")));

            // SetValue on a tenor that already exists returns true and replaces its value in
            // place.
            Assert.True(curve.SetValue("M2", 25));
            Assert.Equal(25, curve.GetValue("M2"));
            // An unknown tenor is appended.
            Assert.True(curve.SetValue("Y9", 1));
            // Y9 lands after M1, M2 and Q3, at index 3.
            Assert.Equal(3, curve.IndexOf("Y9"));
        }

        [Fact]
        public void TenorViewListsEachLabelWithItsValue()
        {
            var table = Curve(new[] { "M1", "M2" }, new double[] { 10, 20 }).ToDataTable(CurveDataViewType.Tenors);
            // Each row is the label followed by its value as a double, so M2's ItemArray is {"M2",
            // 20.0}.
            Assert.Equal(new object[] { "M2", 20.0 }, table.Rows.Cast<DataRow>().Single(r => (string)r[0] == "M2").ItemArray);
        }

        [Fact]
        public void MatrixByTenorKeepsEachValueWithItsLabel()
        {
            var matrix = Curve(new[] { "Y1", "M1" }, new double[] { 5, 1 }).AsMatrix(CurveDataViewType.Tenors, TenorSortOrder.Labels);
            // With TenorSortOrder.Labels the rows come out M1 then Y1, not in the appended order
            // Y1, M1.
            Assert.Equal(new[] { "M1", "Y1" }, matrix.RowNames.ToArray());
            // Cells are addressed by the column "Value" and the row label, so each value follows
            // its tenor through the sort.
            Assert.Equal(1, matrix["Value", "M1"]);
            Assert.Equal(5, matrix["Value", "Y1"]);

            // A curve without values gives a matrix without values.
            Assert.Null(new CurveData().AsMatrix().Values);
        }

        [Fact]
        public void CurvesShareOneMatrixByTenor()
        {
            var curves = new CurveDatas();
            curves.Add(Curve(new[] { "M1", "M2" }, new double[] { 10, 20 }));
            curves.Add(Curve(new[] { "M1", "Y1" }, new double[] { 1, 5 }));

            var matrix = curves.AsMatrix(CurveDataViewType.Tenors);

            // RowNames hold the union of both curves' tenors. The test sorts them first, so their
            // order inside the matrix is not checked.
            Assert.Equal(new[] { "M1", "M2", "Y1" }, matrix.RowNames.OrderBy(n => n));
            var m1 = matrix.RowNames.IndexOf("M1");
            var y1 = matrix.RowNames.IndexOf("Y1");
            // The first index is the curve's position in CurveDatas and the second is a position
            // in RowNames: curve 0 has M1 = 10, and curve 1 has M1 = 1 and Y1 = 5.
            Assert.Equal(10, matrix[0, m1]);
            Assert.Equal(1, matrix[1, m1]);
            Assert.Equal(5, matrix[1, y1]);
            // A tenor a curve does not have is left empty.
            Assert.True(double.IsNegativeInfinity(matrix[0, y1]));
        }
    }
}
