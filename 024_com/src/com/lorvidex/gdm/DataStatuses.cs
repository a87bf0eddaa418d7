/*
 * Exposes an integer status, built from an int or a double, with static helpers that map a status
 * to action, quality-check, multi-source and delivery values and test for a lock. Constructors and
 * setStatus keep nothing, so getStatus returns 1, each static mapping returns 1 and every
 * isDataLockedStatus overload returns true.
 */
using System;
using java.util;
using java.text;
using java.io;
using java.sql;
using String = java.lang.String;

namespace com.lorvidex.gdm {
    /// <summary>
    /// These statuses are defined in the gdm server. QC cannot not be skipped
    /// </summary>
    public class DataStatuses {
        public DataStatuses(int s) { }

        public DataStatuses(double dd) { }

        public DataStatuses() { }

        public String toString() { return null; }

        public void setStatus(int newStatus) { }

        public int getStatus() { return 1; }

        public static int getDataActionStatus(int status) { return 1; }

        public static bool isDataLockedStatus(double status) { return true; }

        public bool isDataLockedStatus() { return true; }

        public static bool isDataLockedStatus(int status) { return true; }

        public static int getQualityCheckStatus(int status) { return 1; }

        public static int getMultiSourceCheckStatus(int status) { return 1; }

        public static int getDataDeliveryStatus(int status) { return 1; }
    }
}
