/*
 * Subclass of BaseURI with accessors for code, model, category, option, option date, version,
 * tenor and tenor version. It also has static helpers that map arrays of URIs to arrays of those
 * parts. The string constructor ignores its argument and the class declares no fields, so each
 * instance accessor returns null. Each static helper, isValid included, returns null rather than
 * an array, whatever the input length.
 */
using System;
using com.lorvidex.util;
using com.lorvidex.gdm;
using java.util;

namespace com.obteto.gdm.model {
    public class OptionURI : BaseURI {
        public OptionURI(java.lang.String p1) {}
        public OptionURI() {}
        /// <summary>
        /// Returns null for any string array, so no OptionURI objects are produced.
        /// </summary>
        public static OptionURI[] toURI(java.lang.String[] p1) {
            return null;
        }
        public static bool[] isValid(OptionURI[] p1) {
            return null;
        }
        public java.lang.String getCode() {
            return null;
        }
        public static java.lang.String[] getCategories(OptionURI[] p1) {
            return null;
        }
        public java.lang.String getModel() {
            return null;
        }
        public java.lang.String getCategory() {
            return null;
        }
        public java.lang.String getOption() {
            return null;
        }
        public java.lang.String getOptionDate() {
            return null;
        }
        public static java.lang.String[] getVersions(OptionURI[] p1) {
            return null;
        }
        public java.lang.String getVersion() {
            return null;
        }
        public java.lang.String getOptionTenorVersion() {
            return null;
        }
        public static java.lang.String[] getCodes(OptionURI[] p1) {
            return null;
        }
        public java.lang.String getOptionTenor() {
            return null;
        }
        public static java.lang.String[] getOptions(OptionURI[] p1) {
            return null;
        }
        public static java.lang.String[] getTenorVersions(OptionURI[] p1) {
            return null;
        }
    }
}
