/*
 * Builds an AggregatedCurveData from four parallel vectors. It checks that ToDataTable makes one
 * row per element, turns the numeric Side and Type codes into AggregatedCurveSideKind and
 * AggregatedCurveOrderType values, and keeps Price as a double.
 */
using Xunit;

namespace ObteTo.DataLibrary.Tests
{
    // Aggregated (order book) curves: side, volume, price and order type per row.
    public class AggregatedCurveTests
    {
        [Fact]
        public void RowsCarrySideAndOrderTypeAsEnums()
        {
            var curve = new AggregatedCurveData
            {
                Side = new NumericVector("range://1/2", new double[] { 1, 0 }),
                Volume = new NumericVector("range://1/2", new double[] { 100, 50 }),
                Price = new NumericVector("range://1/2", new double[] { 30.5, 31 }),
                Type = new NumericVector("range://1/2", new double[] { 0, 2 })
            };
            Assert.True(curve.HasData);

            var table = curve.ToDataTable();
            Assert.Equal(2, table.Rows.Count);
            // Side code 1 reads as Purchase and 0 as Sale, and order type code 2 reads as
            // CrossBorderFlow.
            Assert.Equal(AggregatedCurveSideKind.Purchase, table.Rows[0]["Side"]);
            Assert.Equal(AggregatedCurveSideKind.Sale, table.Rows[1]["Side"]);
            Assert.Equal(AggregatedCurveOrderType.CrossBorderFlow, table.Rows[1]["Type"]);
            // The expected value is written 31.0 because the cell holds a boxed double, and a
            // boxed int 31 would not compare equal.
            Assert.Equal(31.0, table.Rows[1]["Price"]);
        }
    }
}
