/*
 * Declares a comparison check that adds only a parameterless constructor.
 */
using com.lorvidex.data;
using com.lorvidex.calendar;


namespace com.lorvidex.checks {
    public class MissingComparisonCheck : ComparisonCheck {
        public MissingComparisonCheck() { }
    }
}
