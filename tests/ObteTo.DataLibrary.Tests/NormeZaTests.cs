/*
 * Checks that a data item holds one payload at a time and that its base type follows whichever
 * payload was set last. It also checks that a structured series built from a definition gets one
 * typed column per column definition.
 */
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.DataLibrary.Tests
{
    // A data item holds one payload; setting one sets its base type and drops the others.
    public class NormeZaTests
    {
        [Fact]
        public void PayloadSetsTheBaseType()
        {
            var item = new NormeZa(new NumericVector("range://1/2", new double[] { 1, 2 }));
            // Passing a vector to the constructor is enough to set both the base type and the
            // size.
            Assert.Equal(BaseType.NumericVector, item.BaseType);
            Assert.True(item.IsVector);
            Assert.Equal(2, item.Size);

            item.NumericSeries = new NumericSeries();
            Assert.Equal(BaseType.NumericSeries, item.BaseType);
            Assert.True(item.IsSeries);
            // Setting the series clears the vector that was held before.
            Assert.Null(item.NumericVector);
        }

        [Fact]
        public void StructuredSeriesComesFromItsDefinition()
        {
            var definition = new StructureDefinition("Trades");
            definition.Columns.Add(new StructureColumnDefinition("Date", BaseType.DateTime, StructureColumnType.Index));
            definition.Columns.Add(new StructureColumnDefinition("Price", BaseType.Numeric));
            definition.Columns.Add(new StructureColumnDefinition("Side", BaseType.String));
            definition.Columns.Add(new StructureColumnDefinition("Firm", BaseType.Boolean));

            var item = new NormeZa();
            Assert.True(item.InitializeStructuredSeries(definition));
            Assert.Equal(BaseType.StructuredSeries, item.BaseType);

            var columns = item.StructuredSeries.Columns;
            // An Index column of base type DateTime fills IndexColumn, not DateColumn.
            Assert.NotNull(columns[0].IndexColumn);
            Assert.Null(columns[0].DateColumn);
            Assert.NotNull(columns[1].NumericColumn);
            Assert.NotNull(columns[2].StringColumn);
            Assert.NotNull(columns[3].BooleanColumn);
            // A series made from a clone of the definition matches the one the item built, so the
            // comparison goes by structure.
            Assert.True(item.StructuredSeries.IsIdentical(new StructuredSeries(definition.Clone())));
        }
    }
}
