/*
 * Four calendar-rule classes derive from StandardCalendarRules: DynamicCalendarRules, RDOM, RSPLIT
 * and RORD. None of them holds any state. In each class, getExpiryDate takes a period start, a
 * period end, a trade date and a PeriodCode and returns null for every input. setCode discards its
 * argument in all four. Only DynamicCalendarRules declares getCode, and it returns null.
 */
using com.lorvidex.calendar.rules;

namespace com.lorvidex.calendar.rules
{
    public class DynamicCalendarRules : StandardCalendarRules
    {
        public DynamicCalendarRules()
        {}
        /// <summary>
        /// No argument is read. Callers get null instead of a LocalDate, so code that uses the
        /// expiry date has to handle null.
        /// </summary>
        public org.joda.time.LocalDate getExpiryDate(org.joda.time.LocalDate periodStart, org.joda.time.LocalDate periodEnd, org.joda.time.LocalDate tradeDate, PeriodCode periodCode)
        {
            return null;
        }
        public java.lang.String getCode()
        {
            return null;
        }
        public void setCode(java.lang.String code)
        {}
    }
}

namespace com.lorvidex.calendar.rules
{
    public class RDOM : StandardCalendarRules
    {
        public RDOM()
        {}
        /// <summary>
        /// This behaves like the DynamicCalendarRules version: null for any dates, including a
        /// trade date outside the period.
        /// </summary>
        public org.joda.time.LocalDate getExpiryDate(org.joda.time.LocalDate periodStart, org.joda.time.LocalDate periodEnd, org.joda.time.LocalDate tradeDate, PeriodCode periodCode)
        {
            return null;
        }
        public void setCode(java.lang.String code)
        {}
    }
}

namespace com.lorvidex.calendar.rules
{
    public class RSPLIT : StandardCalendarRules
    {
        public RSPLIT()
        {}
        public org.joda.time.LocalDate getExpiryDate(org.joda.time.LocalDate periodStart, org.joda.time.LocalDate periodEnd, org.joda.time.LocalDate tradeDate, PeriodCode periodCode)
        {
            return null;
        }
        public void setCode(java.lang.String code)
        {}
    }
}

namespace com.lorvidex.calendar.rules
{
    public class RORD : StandardCalendarRules
    {
        public RORD()
        {}
        public org.joda.time.LocalDate getExpiryDate(org.joda.time.LocalDate periodStart, org.joda.time.LocalDate periodEnd, org.joda.time.LocalDate tradeDate, PeriodCode periodCode)
        {
            return null;
        }
        public void setCode(java.lang.String code)
        {}
    }
}
