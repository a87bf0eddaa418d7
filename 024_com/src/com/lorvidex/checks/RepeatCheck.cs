/*
 * Declares a repeated-value plausibility check; neither constructor stores the repeat count,
 * interval or the three behaviour flags it accepts.
 */
using com.lorvidex.data;

namespace com.lorvidex.checks {
    public class RepeatCheck : PlausibilityCheck {
        public RepeatCheck() { }

        public RepeatCheck(NumericSeries series, int repeats, int suspectInterval, bool allowUnchanged, bool allowSequentialRepeats, bool ignoreMissing) { }

        public RepeatCheck(NumericSeries series, int repeats, int suspectInterval) { }
    }
}
