/*
 * Declares a comparison check that adds only a parameterless constructor.
 */
using com.lorvidex.data;

namespace com.lorvidex.checks {
    public class PercentageComparisonCheck : ComparisonCheck {
        public PercentageComparisonCheck() { }
    }
}
