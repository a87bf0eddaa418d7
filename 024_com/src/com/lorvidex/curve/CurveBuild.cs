/*
 * Exposes the interface for building one curve: a date, forward contracts added singly, in arrays
 * or with a role or period code, named settings in several types, validation failures, a tenor map
 * and hourly views. Every body is empty or returns a fixed value, so no call changes what a later
 * call returns; object getters give null, the boolean queries give true and the numeric ones give
 * 1.
 */
namespace com.lorvidex.curve {
    using System;
    using System.Collections;
    using java.lang;
    using java.text;
    using String = java.lang.String;

    /// <summary>
    /// Describes a particular curve.
    /// </summary>
    public class CurveBuild : java.io.Serializable {
        /// <summary>
        /// Mode codes 0 to 3 for interpolate's int argument; interpolate neither checks nor uses
        /// the value, so any int is accepted.
        /// </summary>
        public const int INTERP_FWD_FILL = 0;

        public const int INTERP_LINEAR_FILL = 1;

        public const int INTERP_LAST_VAL = 2;

        public const int INTERP_BACK_FILL = 3;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CurveBuild(java.util.Date date, ProcessLog pl) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CurveBuild(java.util.Date date, com.lorvidex.data.CurveData cd) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CurveBuild(java.util.Date date, com.lorvidex.data.CurveData cd, String name) { }

        /// <summary>
        /// Constructor - Creates a curve from scratch.
        /// </summary>
        public CurveBuild() { }

        /// <summary>
        /// Adds an array of forward contracts to the curve.
        /// </summary>
        public void add(ForwardContract[] c) { }

        /// <summary>
        /// Adds a forward contract to the curve.
        /// </summary>
        public void add(ForwardContract c) { }

        /// <summary>
        /// Like the other add overloads, this takes its extra argument alongside the contract and
        /// records neither.
        /// </summary>
        public void add(com.lorvidex.calendar.PeriodCode p, ForwardContract c) { }

        public void add(String role, ForwardContract c) { }

        public void add(String role, ForwardContract c, OnDate ontd) { }

        /// <summary>
        /// Adds a forward contract to the curve with an option to not disclose it.
        /// </summary>
        public void add(ForwardContract c, bool discloseForwardContract) { }

        public String getName() { return null; }

        public void addAll(ForwardContract[] c) { }

        public void addAll(ForwardContract[] c, bool discloseForwardContract) { }

        public void setName(String n) { }

        public void removeAll() { }

        public java.util.Date getDate() { return null; }

        /// <summary>
        /// Returns true even after setValid(false), because setValid keeps no flag.
        /// </summary>
        public bool isValid() { return true; }

        public void setDate(java.util.Date n) { }

        public com.lorvidex.data.CurveData getCurveData() { return null; }

        public void setCurveData(com.lorvidex.data.CurveData data) { }

        /// <summary>
        /// interp_type is ignored; passing a code outside the INTERP constants has the same effect
        /// as passing one of them.
        /// </summary>
        public void interpolate(int interp_type) { }

        public java.util.ArrayList getTenors() { return null; }

        public String getProcessLog() { return null; }

        public void setProcessLog(String n) { }

        public String getSetting(String t) { return null; }

        /// <summary>
        /// hasErrors and hasMissing both return true before any contract or failure is added.
        /// </summary>
        public bool hasErrors() { return true; }

        public void sortTenors(ProcessLog pl, bool isMonth, bool isObteto) { }

        public FailedValidation[] getValidationFailures() { return null; }

        public void setValidationFailures(FailedValidation[] n) { }

        public void addValidationFailure(FailedValidation n) { }

        public TenorMap getTenorMap() { return null; }

        public bool hasMissing() { return true; }

        public void asHourly() { }

        public com.lorvidex.data.NumericSeries asHourlySeries() { return null; }

        public void setValid(bool v) { }

        /// <summary>
        /// Returns true for any contract, including null, since the argument is never read.
        /// </summary>
        public bool Exists(ForwardContract t) { return true; }

        /// <summary>
        /// Returns 1 for any key, including one never set or removed with removeSetting.
        /// </summary>
        public double getNumericSetting(String t) { return 1d; }

        public java.util.Date getDateSetting(String t) { return null; }

        public bool getBooleanSetting(String t) { return true; }

        public void setSetting(String t, String v) { }

        public void setNumericSetting(String t, double v) { }

        public void setDateSetting(String t, java.util.Date v) { }

        public void setBooleanSetting(String t, bool v) { }

        public void removeSetting(String t) { }

        /// <summary>
        /// Returns null, not an empty array, so loops over the keys must test for null first.
        /// </summary>
        public String[] getSettingKeys() { return null; }

        public bool isMarketCurve() { return true; }

        public void setMarketCurve(bool b) { }
    }
}
