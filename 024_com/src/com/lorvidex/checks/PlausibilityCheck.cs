/*
 * Abstract base for the time series checks in this namespace, offering URI and series setters,
 * property access, descriptions and suspect retrieval. None of these members keeps state: setters
 * have no effect, getters return null, and isCheckPassed returns true.
 */
using System;
using System.Collections.Generic;
using String = java.lang.String;

namespace com.lorvidex.checks {
    /// <summary>
    /// Base class of the plausibility checks on time series.
    /// </summary>
    public abstract class PlausibilityCheck : TimeSeriesCheck, java.io.Serializable {
        public PlausibilityCheck(String[] uri) { }

        public PlausibilityCheck() { }

        public void setProperty(String key, java.io.Serializable value) { }

        public String toString() { return null; }

        public void setUris(String[] uris) { }

        public void setSeries(com.lorvidex.data.TimeSeries priSeries, com.lorvidex.data.TimeSeries secSeries) { }

        public void setSeries(com.lorvidex.data.TimeSeries[] priSeries, com.lorvidex.data.TimeSeries[] secSeries) { }

        public String getCheckDescription(String check) { return null; }

        public String getSeriesProperty(com.lorvidex.data.TimeSeries series, String property) { return null; }

        public String[] getPropertyNames() { return null; }

        public java.util.List getSuspects() { return null; }

        /// <summary>
        /// Because no suspects are ever recorded, this result is the same before and after any
        /// series is set.
        /// </summary>
        public bool isCheckPassed() { return true; }
    }
}
