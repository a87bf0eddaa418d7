/*
 * Extends MissingCheck with only a parameterless constructor, adding no behaviour.
 */
using com.lorvidex.data;

namespace com.lorvidex.checks {
    public class NotMissingCheck : MissingCheck {
        public NotMissingCheck() { }
    }
}
