/*
 * Declares a comparison check whose only member is a parameterless constructor.
 */
namespace com.lorvidex.checks {
    public class AbsoluteComparisonCheck : ComparisonCheck {
        public AbsoluteComparisonCheck() { }
    }
}
