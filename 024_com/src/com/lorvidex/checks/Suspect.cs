/*
 * Implements the suspect interface with two compareTo overloads and four accessors. Both overloads
 * return 1 for any argument, so no two suspects compare as equal, and every accessor returns null.
 */
using System;
using String = java.lang.String;

namespace com.lorvidex.checks {
    /// <summary>
    /// Description of Suspect.
    /// </summary>
    public class Suspect : TimeSeriesSuspect, java.io.Serializable, java.lang.Comparable {
        public Suspect() { }

        public int compareTo(TimeSeriesSuspect suspect) { return 1; }

        public int compareTo(java.lang.Object o) { return 1; }

        public java.lang.Object getValue() { return null; }

        public String getMessage() { return null; }

        public java.util.Date getDate() { return null; }

        public Status getStatus() { return null; }
    }
}
