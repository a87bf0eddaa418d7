/*
 * Declares a zero-value plausibility check; its constructors accept a series, interval and
 * optional flag but keep none.
 */
using com.lorvidex.data;

namespace com.lorvidex.checks {
    public class ZeroCheck : PlausibilityCheck {
        public ZeroCheck() { }

        public ZeroCheck(NumericSeries series, int suspectInterval, bool allowZeroAfterNonZero) { }

        public ZeroCheck(NumericSeries series, int suspectInterval) { }
    }
}
