/*
 * Describes a forward contract through value, delivery date, period code, location, profile and
 * role accessors, plus conversions and interval comparisons against other contracts. No
 * constructor or setter keeps its argument, so getters return null or 1 regardless of input, each
 * comparison returns true, and each conversion returns null.
 */
namespace com.lorvidex.curve {
    using java.lang;
    using java.text;

    public class ForwardContract : java.io.Serializable {
        /// <summary>
        /// An instance field rather than a constant; because NaN compares unequal to every double
        /// including itself, test for it with double.IsNaN, not ==.
        /// </summary>
        public double MISSING_VALUE = double.NaN;

        public ForwardContract(String s, com.lorvidex.calendar.PeriodCode pc, double v, String loc, String profile, String r, String d, String c, String a, Object t, String period) { }

        public ForwardContract(String s, double v) { }

        public ForwardContract(String s, double v, OnDate d) { }

        public ForwardContract(String s, double v, OnDate d, String l) { }

        /// <summary>
        /// The copy constructor reads nothing from its argument, so the new contract does not
        /// depend on the one passed.
        /// </summary>
        public ForwardContract(ForwardContract c) { }

        public ForwardContract() { }

        public String toString() { return null; }

        /// <summary>
        /// Returns 1 whatever setValue received, including MISSING_VALUE.
        /// </summary>
        public double getValue() { return 1d; }

        public String getLocation() { return null; }

        public void setValue(double v) { }

        public OnDate getDate() { return null; }

        public String getCommodity() { return null; }

        public void setCommodity(String c) { }

        public String getSource() { return null; }

        public void setDate(OnDate d) { }

        public void setSource(String s) { }

        public String getProfile() { return null; }

        public double getViewerDaycount() { return 1d; }

        public com.lorvidex.calendar.PeriodCode getRelativePeriodCode() { return null; }

        public String getPeriod() { return null; }

        public void setPeriod(String p) { }

        public Object getTag() { return null; }

        public void setTag(Object t) { }

        public void setProfile(String p) { }

        public com.lorvidex.calendar.PeriodCode getAbsolutePeriodCode() { return null; }

        /// <summary>
        /// asRelative and asAbsolute return null, not a converted contract, so chained calls on the
        /// result throw NullReferenceException.
        /// </summary>
        public ForwardContract asRelative() { return null; }

        public com.lorvidex.calendar.PeriodCode getPeriodCode() { return null; }

        public OnDate getStartOfDelivery() { return null; }

        public OnDate getEndOfDelivery() { return null; }

        public ForwardContract asAbsolute() { return null; }

        public void setLocation(String l) { }

        public String getVendor() { return null; }

        public void setVendor(String v) { }

        public String getProduct() { return null; }

        public void setProduct(String p) { }

        public void setPeriodCode(com.lorvidex.calendar.PeriodCode p) { }

        public OnDate getExpiryDate() { return null; }

        public void setExpiryDate(OnDate d) { }

        public void setStartOfDelivery(OnDate d) { }

        public void setEndOfDelivery(OnDate d) { }

        public double getQuotingDaycount() { return 1d; }

        public int getActualDays() { return 1; }

        public int getQuotingDays() { return 1; }

        /// <summary>
        /// Each relation test from here to isBefore returns true for any argument, so isAfter and
        /// isBefore can both hold for one pair.
        /// </summary>
        public bool isEquals(ForwardContract c) { return true; }

        public bool isAfter(ForwardContract c) { return true; }

        public bool isImmediatelyAfter(ForwardContract c) { return true; }

        public bool isContains(ForwardContract c) { return true; }

        public bool isContainedIn(ForwardContract c) { return true; }

        public bool isOverlaps(ForwardContract c) { return true; }

        public bool isBefore(ForwardContract c) { return true; }

        /// <summary>
        /// Both period-code steps return null rather than a shifted contract.
        /// </summary>
        public ForwardContract decrementPeriodCode() { return null; }

        public ForwardContract incrementPeriodCode() { return null; }

        public void setRole(String role) { }

        public String getRole() { return null; }

        /// <summary>
        /// asMonths, asHours and asDays return null, so a foreach over the result throws before its
        /// first element.
        /// </summary>
        public ForwardContract[] asMonths() { return null; }

        public ForwardContract[] asHours() { return null; }

        public ForwardContract[] asDays() { return null; }

        /// <summary>
        /// Returns 1 whatever setDataOffsetLocal last received.
        /// </summary>
        public int getDataOffset() { return 1; }

        public void setDataOffsetLocal(int i) { }
    }
}
