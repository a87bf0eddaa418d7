/*
 * Declares a plausibility check whose constructors ignore their series, limits and interval
 * arguments.
 */
using com.lorvidex.data;

namespace com.lorvidex.checks {
    public class AbsoluteThreshold : PlausibilityCheck {
        public AbsoluteThreshold() { }

        public AbsoluteThreshold(NumericSeries series, double min, double max, int suspectInterval) { }
    }
}
