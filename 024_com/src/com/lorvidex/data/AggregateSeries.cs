/*
 * Names six aggregation methods and three follow-up calculations for combining numeric series; the
 * constructors and addSeries discard their arguments.
 */
namespace com.lorvidex.data
{
    public class AggregateSeries : NumericSeries {
        public const int SUM = 0;
        public const int COUNT = 1;
        public const int AVERAGE = 2;
        public const int MAX = 3;
        public const int MIN = 4;
        public const int PRODUCT = 5;
        public const int CALC_NONE = 0;
        public const int CALC_PERC_OF = 1;
        public const int CALC_PERC_DIFF = 2;
        public AggregateSeries() { }
        public AggregateSeries(int method) { }
        public AggregateSeries(int method, int calculation, NumericSeries baseSeries) { }
        /// <summary>
        /// Always returns 1, which matches COUNT, whatever method was passed in; getCalculation
        /// likewise returns 1, which matches CALC_PERC_OF.
        /// </summary>
        public int getMethod() { return 1; }
        public void addSeries(NumericSeries ns) { }
        public int getCalculation() { return 1; }
        public NumericSeries getBaseSeries() { return null; }
    }
}
