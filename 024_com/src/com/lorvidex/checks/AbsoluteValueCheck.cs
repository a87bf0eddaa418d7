/*
 * Declares a plausibility check with three constructors, none of which stores the series, limits,
 * interval or flag it receives.
 */
using com.lorvidex.data;

namespace com.lorvidex.checks {
    public class AbsoluteValueCheck : PlausibilityCheck {
        public AbsoluteValueCheck() { }

        public AbsoluteValueCheck(NumericSeries series, double min, double max, int suspectInterval, bool RemoveMissingRecord) { }

        public AbsoluteValueCheck(NumericSeries series, double min, double max, int suspectInterval) { }
    }
}
