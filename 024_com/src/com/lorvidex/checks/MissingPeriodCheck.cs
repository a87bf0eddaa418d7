/*
 * Declares a plausibility check constructed from an optional URI string and series; no constructor
 * records either, so instances do not differ.
 */
using System;
using com.lorvidex.data;
using com.lorvidex.calendar;
using String = java.lang.String;


namespace com.lorvidex.checks {
    public class MissingPeriodCheck : PlausibilityCheck {
        public MissingPeriodCheck() { }

        public MissingPeriodCheck(String uri) { }

        public MissingPeriodCheck(String uri, NumericSeries series) { }
    }
}
