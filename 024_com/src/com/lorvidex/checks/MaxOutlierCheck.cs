/*
 * Declares a plausibility check whose constructor accepts a series, outlier limit and interval
 * without keeping them.
 */
using com.lorvidex.data;

namespace com.lorvidex.checks {
    public class MaxOutlierCheck : PlausibilityCheck {
        public MaxOutlierCheck() { }

        public MaxOutlierCheck(NumericSeries series, double maxOutlier, int suspectInterval) { }
    }
}
