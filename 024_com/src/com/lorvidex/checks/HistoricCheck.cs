/*
 * Declares a plausibility check built from a series, a percentage limit, tolerance, interval,
 * pattern and flag; the constructor discards all of them.
 */
using System;
using com.lorvidex.data;
using com.lorvidex.util;
using String = java.lang.String;

namespace com.lorvidex.checks {
    public class HistoricCheck : PlausibilityCheck {
        public HistoricCheck() { }

        public HistoricCheck(NumericSeries series, double maxPercentage, double tolerance, int interval, String pattern, bool absoluteValues) { }
    }
}
