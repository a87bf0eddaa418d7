using java.util;
using java.text;
using java.io;
using java.sql;

namespace com.lorvidex.gdm {
    /// <summary>
    /// Map object types
    /// </summary>
    public class BaseConstants {
        /// <summary>
        /// Base for the constant holders; it declares no members itself.
        /// </summary>
        public BaseConstants() { }
    }
}
