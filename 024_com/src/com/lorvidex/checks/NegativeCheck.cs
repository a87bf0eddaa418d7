/*
 * Declares a plausibility check whose constructors take a series, interval and optional strict
 * flag and keep none of them.
 */
using com.lorvidex.data;

namespace com.lorvidex.checks {
    public class NegativeCheck : PlausibilityCheck {
        public NegativeCheck() { }

        public NegativeCheck(NumericSeries series, int suspectInterval, bool strict) { }

        public NegativeCheck(NumericSeries series, int suspectInterval) { }
    }
}
