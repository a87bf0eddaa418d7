/*
 * Declares a plausibility check; its constructor takes a series and movement limit but stores
 * neither.
 */
using com.lorvidex.data;
using java.util;

namespace com.lorvidex.checks {
    public class MaxPercentageChange : PlausibilityCheck {
        public MaxPercentageChange() { }

        public MaxPercentageChange(NumericSeries series, double maxMovement) { }
    }
}
