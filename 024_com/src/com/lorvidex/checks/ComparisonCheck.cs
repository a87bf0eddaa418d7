/*
 * Abstract base for checks that take a primary and a secondary numeric series; both setters and
 * both constructors have empty bodies, so nothing is kept.
 */
using System;
using com.lorvidex.data;
using String = java.lang.String;

namespace com.lorvidex.checks {
    public abstract class ComparisonCheck : PlausibilityCheck {
        public ComparisonCheck(String[] uri) { }

        public ComparisonCheck() { }

        public void setPrimarySeries(NumericSeries series) { }

        public void setSecondarySeries(NumericSeries series) { }
    }
}
