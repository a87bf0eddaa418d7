/*
 * Shared numeric constants: a no-data double and int type codes.
 */
using com.obteto.util;

namespace com.obteto.util
{
    public class DataLibraryConstants
    {
        /// <summary>
        /// NaN never equals itself, so a test such as value == DOUBLE_NO_DATA is false even for
        /// NaN. Use double.IsNaN instead.
        /// </summary>
        public const double DOUBLE_NO_DATA = System.Double.NaN;
        /// <summary>
        /// Five distinct int codes, with UNKNOWN as 0. Code that switches on them should treat
        /// other values as unknown.
        /// </summary>
        public const int NUMERIC_TIME_SERIES = 1;
        public const int NUMERIC_VECTOR = 20;
        public const int MATRIX = 70;
        public const int UNKNOWN = 0;
        public const int SPARSE_NUMERIC_TIME_SERIES = 170;
        public DataLibraryConstants()
        {}
    }
}
