/*
 * Checks how BaseGlobals handles curve tenor labels. A single label maps to one TenorCategory, a
 * list maps to its categories combined as flags, and SortTenors orders the labels by a matching
 * array of dates.
 */
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // Curve tenor labels: their category decides how curve data is grouped and listed.
    public class TenorTests
    {
        [Fact]
        public void LabelsFallInTheirCategory()
        {
            Assert.Equal(TenorCategory.Hours, BaseGlobals.GetTenorCategory("HH3"));
            Assert.Equal(TenorCategory.Prompt, BaseGlobals.GetTenorCategory("SPOT"));
            Assert.Equal(TenorCategory.Days, BaseGlobals.GetTenorCategory("DA1"));
            Assert.Equal(TenorCategory.Months, BaseGlobals.GetTenorCategory("M2"));
            // A label with a year and a Q is read as a quarter.
            Assert.Equal(TenorCategory.Quarters, BaseGlobals.GetTenorCategory("2025Q1"));
            Assert.Equal(TenorCategory.Seasons, BaseGlobals.GetTenorCategory("SW1"));
            Assert.Equal(TenorCategory.Years, BaseGlobals.GetTenorCategory("GY1"));
            // An unrecognised label lands in Others rather than failing.
            Assert.Equal(TenorCategory.Others, BaseGlobals.GetTenorCategory("XYZ"));
        }

        [Fact]
        public void CategoriesOfALabelListAreCombined()
        {
            // Four labels give three flags: DA adds Days, M1 and M2 together add Months once, and
            // Y1 adds Years.
            Assert.Equal(TenorCategory.Days | TenorCategory.Months | TenorCategory.Years, BaseGlobals.GetTenorCategories(new[] { "DA", "M1", "M2", "Y1" }));
        }
    
        [Fact]
        public void ChronologicalOrderFollowsTheTenorDates()
        {
            var tenors = new[] { "M3", "M1", "M2" };
            // Each date is matched by position with the tenor at the same index.
            var dates = new[] { new System.DateTime(2026, 3, 1), new System.DateTime(2026, 1, 1), new System.DateTime(2026, 2, 1) };
            // The labels' own order is ignored; only the dates decide the result, in either
            // direction.
            Assert.Equal(new[] { "M1", "M2", "M3" }, BaseGlobals.SortTenors(tenors, dates, TenorSortOrder.Chronological));
            Assert.Equal(new[] { "M3", "M2", "M1" }, BaseGlobals.SortTenors(tenors, dates, TenorSortOrder.ReverseChronological));
        }
    }
}
