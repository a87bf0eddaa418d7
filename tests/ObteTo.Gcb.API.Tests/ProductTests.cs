/*
 * Runs the Gcb API model helpers on fixed inputs, with no server. Product text is an optional
 * source before a colon, then a pipe-separated code whose first and fourth parts become supplier
 * and market basis. ForwardContract and Products.Find read the same text, so these tests hold one
 * format across several types. Other tests cover curve input typing, finaliser parameter naming
 * and syncing, status lists, and date series built with one value per day.
 */
using System.Linq;
using ObteTo.Gcb.API;
using Xunit;

namespace ObteTo.Gcb.API.Tests
{
    public class ProductTests
    {
        [Theory]
        [InlineData("ICE:SUP|PWR|BASE|DE", "ICE", "SUP|PWR|BASE|DE", "SUP", "DE")]
        [InlineData("SUP|PWR|BASE|DE", null, "SUP|PWR|BASE|DE", "SUP", "DE")]
        [InlineData("ICE:SUP|PWR", "ICE", "SUP|PWR", null, null)]
        public void GetProduct_SplitsSourceAndTheFourCodeParts(string text, string source, string code, string supplier, string marketBasis)
        {
            // Without a colon the source is null and the whole text is the code; a two-part code
            // such as "SUP|PWR" leaves supplier and market basis null instead of failing.
            var product = ProductInfo.GetProduct<ProductInfo>(text);
            Assert.Equal(new[] { source, code, supplier, marketBasis }, new[] { product.Source, product.Code, product.Supplier, product.MarketBasis });
        }

        [Fact]
        public void GetContract_CarriesTheProductsMarketFields()
        {
            // The contract's text joins the source and the four code parts with pipes, so the
            // colon after the source is not kept.
            Assert.Equal("ICE|SUP|PWR|BASE|DE", ForwardContract.GetContract("ICE:SUP|PWR|BASE|DE").ToString());
        }

        [Theory]
        [InlineData("Curves", "EOD/Close", CurveInputType.ForwardCurve)]
        [InlineData("curves", "PORO", CurveInputType.ForwardContract)]
        [InlineData("ICE", "EOD/Close", CurveInputType.ForwardContract)]
        public void CurveInput_Type_IsForwardCurveOnlyForCurvesWithAPath(string source, string product, CurveInputType expected)
        {
            // A forward curve needs both a "curves" source, in either case, and a product with a
            // slash; "PORO" under curves, or a path under another source, stays a forward
            // contract.
            Assert.Equal(expected, new CurveInput { Source = source, Product = product }.Type);
        }

        [Fact]
        public void CurveInput_SetContractNull_ClearsTheInput()
        {
            var input = new CurveInput { Source = "ICE", Product = "P", Profile = "Peak" };
            Assert.Equal("ICE:P", input.ToString());
            // Null clears the whole input: it becomes invalid and loses its profile too, not just
            // its source and product.
            input.SetContract(null);
            Assert.False(input.IsValid);
            Assert.Null(input.Profile);
        }

        [Theory]
        [InlineData("ftpPassword", ValueCategory.Password)]
        [InlineData("userPass", ValueCategory.Password)]
        [InlineData("sourceRangeUri", ValueCategory.Range)]
        [InlineData("holidayCalendar", ValueCategory.Calendar)]
        [InlineData("nightlyCronRule", ValueCategory.CronRule)]
        [InlineData("threshold", ValueCategory.Unknown)]
        [InlineData(null, ValueCategory.Unknown)]
        public void FinaliserParameter_GetCategory_FollowsTheNameSuffix(string name, ValueCategory expected)
        {
            // The name's ending sets the category: both "Password" and "Pass" give Password; a
            // name with no known ending, or null, gives Unknown.
            Assert.Equal(expected, FinaliserParameter.GetCategory(name));
        }

        private static FinaliserParameter P(string name, string finaliser, FinaliserType type, string value)
            => new FinaliserParameter { Name = name, FinaliserName = finaliser, FinaliserType = type, Value = value };

        [Fact]
        public void SyncParameters_TakesValuesOnlyFromFullMatches()
        {
            var mine = new FinaliserParameters { P("host", "Ftp", FinaliserType.Output, "a"), P("port", "Ftp", FinaliserType.Output, "21") };
            var theirs = new FinaliserParameters { P("host", "Ftp", FinaliserType.Output, "b"), P("port", "Ftp", FinaliserType.Fail, "22"), P("extra", "Ftp", FinaliserType.Output, "x") };
            // A value is copied only when name, finaliser and finaliser type all match: host takes
            // "b", port keeps "21" because its type differs, and "extra" is not added because mine
            // has no such entry.
            var synced = mine.SyncParameters(theirs);
            Assert.Equal(new[] { "host=b", "port=21" }, synced.Select(p => p.Name + "=" + p.Value).ToArray());
            // The synced result holds its own entries, so mine still has its old host value.
            Assert.Equal("a", mine[0].Value);
        }

        [Fact]
        public void AsServiceItems_GroupsParametersByFinaliser()
        {
            var parameters = new FinaliserParameters { P("host", "Ftp", FinaliserType.Output, "a"), P("to", "Mail", FinaliserType.Fail, "b"), P("port", "Ftp", FinaliserType.Output, "21") };
            var items = parameters.AsServiceItems();
            // Groups follow each finaliser's first appearance, so Ftp's two parameters are counted
            // together even though a Mail entry sits between them.
            Assert.Equal(new[] { "Ftp:2", "Mail:1" }, items.Select(i => i.Name + ":" + i.Parameters.Count).ToArray());
        }

        [Fact]
        public void CurveTenor_GetStatusInfos_ReadsNameStatusAndParameters()
        {
            // Entries are split on line breaks and blank lines are skipped. Each entry is
            // name/status, and query parameters are folded into the key as name[k=v]. A status
            // that is not a known name, such as "Whatever", reads as Unchecked.
            var infos = CurveTenor.GetStatusInfos("Spread/Failed?limit=5\r\n\r\nGap/Whatever").ToArray();
            Assert.Equal("Spread[limit=5]", infos[0].Key);
            Assert.Equal(QualityStatus.Failed, infos[0].Value);
            Assert.Equal(new System.Collections.Generic.KeyValuePair<string, QualityStatus>("Gap", QualityStatus.Unchecked), infos[1]);
            Assert.Equal(2, infos.Length);
        }

        [Fact]
        public void DebugRuleExecution_ParseVariable_ReturnsTextItCannotParse()
        {
            // Text that is not JSON comes back unchanged rather than throwing.
            Assert.Equal("{ not json", DebugRuleExecution.ParseVariable("{ not json"));
        }
            [Fact]
        public void Products_Find_MatchesCodeOrSourceAndCode()
        {
            var ice = new Product { Source = "ICE", Code = "S|C|P|M" };
            var products = new Products { new Product { Source = "EEX", Code = "S|C|P|X" }, ice };
            // Matching ignores case and takes source:code, a bare code, a CurveInput or a
            // ForwardContract; a different source (NYM) finds nothing even when the code matches.
            Assert.Same(ice, products.Find("ice:s|c|p|m"));
            Assert.Same(ice, products.Find("S|C|P|M"));
            Assert.Same(ice, products.Find(new CurveInput { Source = "ICE", Product = "S|C|P|M" }));
            Assert.Same(ice, products.Find(ForwardContract.GetContract("ICE:S|C|P|M")));
            Assert.Null(products.Find(new CurveInput { Source = "NYM", Product = "S|C|P|M" }));
        }
            [Theory]
        [InlineData("curves", "EOD/Close", "curvedefinition://EOD/Close")]
        [InlineData("ICE", "S|C|P|M", "S|C|P|M")]
        public void CurveInput_Uri_IsACurveDefinitionOnlyForCurves(string source, string product, string expected)
        {
            Assert.Equal(expected, new CurveInput { Source = source, Product = product }.Uri);
        }

        [Theory]
        [InlineData("Built in 1250ms", 1250)]
        [InlineData("No timing", 0)]
        [InlineData(null, 0)]
        public void CurveBuildStatus_GetInfo_ReadsTheBuildTimeFromTheMessage(string message, int builtIn)
        {
            // The number of milliseconds in the message is the build time; a message without one,
            // or no message, gives zero.
            var info = new CurveBuildStatus { Message = message }.GetInfo();
            Assert.Equal(builtIn, info.BuiltIn);
        }
            [Fact]
        public void ContractDataSeries_ToDataTable_OneDatePerValue()
        {
            // One date per value from Start: three values give days 1, 2 and 3, and negative
            // infinity is written as DBNull, not as a number.
            var series = new ContractDataSeries { Calendar = "daily", Start = new System.DateTime(2024, 1, 1), TimeZone = "UTC", Values = new[] { 1d, double.NegativeInfinity, 3d } };
            var rows = series.ToDataTable().Rows.Cast<System.Data.DataRow>().ToArray();
            Assert.Equal(new[] { 1, 2, 3 }, rows.Select(r => ((System.DateTime)r["Index"]).Day).ToArray());
            Assert.Equal(new object[] { 1d, System.DBNull.Value, 3d }, rows.Select(r => r["Value"]).ToArray());
        }

        [Fact]
        public void DebugRuleExecution_ParseVariable_BuildsTheNamedGcbType()
        {
            // The object's single key names the ForwardContract entity, and the inner object's
            // fields fill the built ForwardContract.
            var value = DebugRuleExecution.ParseVariable("{\"com.lorvidex.curvebuilder.entity.ForwardContract\":{\"source\":\"ICE\",\"product\":\"P\"}}");
            Assert.Equal("ICE", Assert.IsType<ForwardContract>(value).Source);
        }
            [Fact]
        public void CurveSeries_GetIndexes_OneDatePerValueFromStart()
        {
            var series = new CurveSeries { Calendar = "daily", Start = new System.DateTime(2024, 3, 30), TimeZone = "UTC", Values = new[] { 1d, 2d, 3d } };
            // Dates step one day from Start and roll over a month end: starting on the 30th of a
            // 31-day month, the third value falls on the 1st of the next month.
            Assert.Equal(new[] { "30-03", "31-03", "01-04" }, series.GetIndexes().Select(d => d.ToString("dd-MM")).ToArray());
        }
    }
}
