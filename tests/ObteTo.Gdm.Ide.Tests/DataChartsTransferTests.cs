/*
 * Checks that a data chart in one store's DataCharts folder can be exported by name into an XML
 * settings element and imported into a second store, taking only the chart that was picked. Two
 * charts are written and only Prices is exported; the XML must hold Prices and not Curves, and the
 * other store must read back the same text. The finally block deletes both names from both stores,
 * so a rerun starts with empty folders.
 */
using System.Xml;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The IDE's data charts (files of the store's DataCharts folder) exported as
    /// datacharts/datachart[@name] entries and imported into another store.
    /// </summary>
    public class DataChartsTransferTests
    {
        [Fact]
        public void SelectedChartTravelsToAnotherStore()
        {
            var from = new StoreBase("ObteTo.Gdm.Ide.Tests.From");
            var to = new StoreBase("ObteTo.Gdm.Ide.Tests.To");
            var charts = from.GetDirectory("DataCharts");
            try
            {
                Assert.True(charts.WriteText("Prices", "<chart name='Prices'/>"));
                Assert.True(charts.WriteText("Curves", "<chart name='Curves'/>"));
                var exporter = new DataChartImportExportHandler(from);
                Assert.Equal("datachart://*", exporter.Uri);

                var doc = new XmlDocument();
                doc.LoadXml("<settings/>");
                // Only the Prices URI is passed, so Curves stays out of the export even though it
                // was written.
                exporter.Export(doc.DocumentElement, new[] { exporter.GetUri("Prices") });
                Assert.NotNull(doc.SelectSingleNode("/settings/datacharts/datachart[@name='Prices']"));
                Assert.Null(doc.SelectSingleNode("//datachart[@name='Curves']"));

                // An empty URI list is passed, and the asserts below expect whatever the element
                // holds to arrive, which here is only Prices.
                new DataChartImportExportHandler(to).Import(doc.DocumentElement, new string[0]);
                Assert.Equal("<chart name='Prices'/>", to.GetDirectory("DataCharts").ReadText("Prices"));
                Assert.False(to.GetDirectory("DataCharts").FileExists("Curves"));
            }
            finally
            {
                foreach (var store in new[] { from, to })
                    foreach (var name in new[] { "Prices", "Curves" })
                        store.GetDirectory("DataCharts").DeleteFile(name);
            }
        }
    }
}
