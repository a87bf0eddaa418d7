/*
 * Checks curve URIs that hold category, code, curve, date and version slots, or a numeric id in
 * place of category and code. It covers validity checks, slot parsing, read-only behaviour,
 * helpers that cut or replace the date slot, telling dates from tenors, and clearing conversion
 * parameters.
 */
using ObteTo.Gdm.Base;
using System.Linq;
using ObteTo.Gcb.API;
using Xunit;

namespace ObteTo.Gcb.API.Tests
{
    public class CurveUriTests
    {
        [Theory]
        [InlineData("curve://PWR/DE", true)]
        [InlineData("curve://12", true)]
        [InlineData("curve://PWR", false)]
        [InlineData("shape://PWR/DE", false)]
        public void IsValidUri_NeedsCategoryAndCodeOrAnId(string uri, bool expected)
        {
            Assert.Equal(expected, CurveUri.IsValidUri(uri));
        }

        [Fact]
        public void GetValidUris_MovesInvalidUrisToExcluded()
        {
            var uris = new StringCollection(new[] { "curve://PWR", "shape://A/B", "curve://PWR/DE/BASE", "curve://7" });
            StringCollection excluded = null;
            // The excluded list goes in as null and comes back created and filled, in input order.
            var valid = CurveUri.GetValidUris(uris, ref excluded);
            Assert.Equal(new[] { "curve://PWR/DE/BASE", "curve://7" }, valid.Cast<string>().ToArray());
            Assert.Equal(new[] { "curve://PWR", "shape://A/B" }, excluded.Cast<string>().ToArray());
        }

        [Fact]
        public void IdForm_ShiftsTheSlots()
        {
            var uri = new CurveUri("curve://12/BASE/01-02-2024/V2");
            Assert.True(uri.HasId);
            Assert.Null(uri.Code);
            // With an id there is no code slot, so the curve name sits right after the id.
            Assert.Equal("BASE", uri.Curve);
            Assert.Equal("01-02-2024", uri.CurveDate);
            Assert.Equal("V2", uri.Version);
        }

        [Fact]
        public void ReadOnlyUri_IgnoresSetUri()
        {
            var uri = new CurveUri("curve://PWR/DE", true);
            uri.SetUri(5);
            // A URI built read-only keeps its text when SetUri is called.
            Assert.Equal("curve://PWR/DE", uri.GetUri());
        }

        [Fact]
        public void CurveUriHelpers_CutOrReplaceTheDateSlot()
        {
            Assert.Equal("curve://PWR/DE/BASE", CurveUri.GetCurveUri("curve://PWR/DE/BASE/01-02-2024/V1"));
            // The fourth slot, whether a date or a tenor, is replaced by the date written
            // day-month-year, so 3 April 2024 gives 03-04-2024.
            Assert.Equal("curve://PWR/DE/BASE/03-04-2024", CurveUri.GetCurveDateUri("curve://PWR/DE/BASE/Q1-24", new System.DateTime(2024, 4, 3)));
            // Without a curve slot there is nothing to replace, and the result is null.
            Assert.Null(CurveUri.GetCurveDateUri("curve://PWR/DE", new System.DateTime(2024, 4, 3)));
        }

        [Fact]
        public void DateSlot_TellsDatesFromTenors()
        {
            var uris = new[] { "curve://P/D/C/01-02-2024/V1", "curve://P/D/C/q1-24/T1", "curve://P/D/C/Q1-24/T2", "curve://P/D/C/02-02-2024/v1" };
            // Day-month-year slots count as dates and all others as tenors. Names are kept once
            // ignoring case, with the first spelling winning, so q1-24 and Q1-24 give q1-24, and
            // V1 and v1 give V1.
            Assert.Equal(new[] { "01-02-2024", "02-02-2024" }, CurveUri.GetCurveDates(uris).ToArray());
            Assert.Equal(new[] { "q1-24" }, CurveUri.GetTenorNames(uris).ToArray());
            Assert.Equal(new[] { "V1" }, CurveUri.GetCurveVersionNames(uris).ToArray());
            Assert.Equal(new[] { "T1", "T2" }, CurveUri.GetTenorVersionNames(uris).ToArray());
        }
            [Fact]
        public void ClearConversionParameters_KeepsOtherParameters()
        {
            var uri = new CurveUri("curve://PWR/DE/BASE?Unit=MWh&Density=2&Rows=5");
            Assert.True(uri.HasConversionParameters);
            uri.ClearConversionParameters();
            // Unit and Density are dropped as conversion parameters, while Rows stays.
            Assert.False(uri.HasConversionParameters);
            Assert.False(uri.HasParameter("Density"));
            Assert.True(uri.HasParameter("Rows"));
        }

        [Theory]
        [InlineData("curve://PWR/DE/BASE/01-02-2024", "curve://PWR/DE")]
        [InlineData("curve://12/BASE", "curve://12")]
        [InlineData("curve://PWR", null)]
        public void GetCurveInfoUri_KeepsCategoryAndCodeOrTheId(string text, string expected)
        {
            // The slots after category and code, or after the id, are cut off, and a category
            // alone gives null.
            Assert.Equal(expected, new CurveUri(text).GetCurveInfoUri());
        }
    }
}
