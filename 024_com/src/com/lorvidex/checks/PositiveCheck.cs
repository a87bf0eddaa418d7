/*
 * Declares a plausibility check whose constructor discards its series and interval.
 */
using com.lorvidex.data;

namespace com.lorvidex.checks {
    public class PositiveCheck : PlausibilityCheck {
        public PositiveCheck() { }

        public PositiveCheck(NumericSeries series, int suspectInterval) { }
    }
}
