/*
 * Declares a plausibility check with three constructors, none of which keeps the supplied series
 * or interval; NotMissingCheck derives from it.
 */
using com.lorvidex.data;

namespace com.lorvidex.checks {
    public class MissingCheck : PlausibilityCheck {
        public MissingCheck() { }

        public MissingCheck(NumericSeries series) { }

        public MissingCheck(NumericSeries series, int suspectInterval) { }
    }
}
