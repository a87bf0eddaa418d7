/*
 * Checks how curve folders and groups store curves as context/type pairs. Input with or without
 * the curve scheme is cut to its first two slots and kept once ignoring case. Curves are removed
 * ignoring both case and scheme, including when the content starts as null.
 */
using System.Linq;
using ObteTo.Gcb.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gcb.API.Tests
{
    public class FolderTests
    {
        /// <summary>
        /// Two entries differ only by case and a date slot, and one has a single slot, which is
        /// dropped.
        /// </summary>
        private static readonly string[] Input = { "General/PORO", "curve://EOD/Close/01-02-2024", "curve://eod/close", "curve://Only" };

        [Fact]
        public void CurveFolder_AddCurves_KeepsContextAndTypeOnceIgnoringCase()
        {
            var folder = new CurveFolder();
            folder.AddCurves(Input);
            // The sort is there because order is not checked; the first spelling, EOD/Close, is
            // the one kept.
            Assert.Equal(new[] { "EOD/Close", "General/PORO" }, folder.Content.Cast<string>().OrderBy(s => s).ToArray());
        }

        [Fact]
        public void CurveFolder_RemoveCurves_IgnoresCase()
        {
            var folder = new CurveFolder();
            folder.AddCurves(Input);
            folder.RemoveCurves(new[] { "curve://general/poro" });
            Assert.Equal(new[] { "EOD/Close" }, folder.Content.Cast<string>().ToArray());
        }

        [Fact]
        public void CurveGroup_AddAndRemoveCurves_WorkOnProfileAndName()
        {
            var group = new CurveGroup();
            group.AddCurves(Input);
            Assert.Equal(new[] { "EOD/Close", "General/PORO" }, group.Content.Cast<string>().OrderBy(s => s).ToArray());
            group.RemoveCurves(new[] { "curve://eod/CLOSE" });
            Assert.Equal(new[] { "General/PORO" }, group.Content.Cast<string>().ToArray());
        }

        [Fact]
        public void RemoveCurve_MatchesAnEntryStoredWithItsScheme()
        {
            // Content stored with the curvedefinition scheme is still matched by a name without
            // it.
            var folder = new CurveFolder { Content = new StringCollection(new[] { "curvedefinition://General/PORO" }) };
            var group = new CurveGroup { Content = new StringCollection(new[] { "curvedefinition://EOD/Close" }) };
            folder.RemoveCurve("General/PORO");
            group.RemoveCurve("EOD/Close");
            Assert.Empty(folder.Content);
            Assert.Empty(group.Content);
        }

        [Fact]
        public void CurveGroup_WithNoContent_AddsAndRemovesCurves()
        {
            var group = new CurveGroup { Content = null };
            group.AddCurve("EOD/Close");
            // Adding to null content creates the collection first.
            Assert.Equal(new[] { "EOD/Close" }, group.Content.Cast<string>().ToArray());
            group.Content = null;
            group.RemoveCurve("EOD/Close");
            // Removing from null content leaves an empty collection rather than null.
            Assert.Empty(group.Content);
        }
    }
}
