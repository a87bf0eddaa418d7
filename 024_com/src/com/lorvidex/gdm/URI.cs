using System;
using java.util;
using java.text;
using java.io;
using com.lorvidex.util;
using String = java.lang.String;

namespace com.lorvidex.gdm {
    /// <summary>
    /// Utility class that will parse a string as a URI. This class can validate a URI
    /// and also resolve property references such as &amp;&amp;Zone&amp;&amp; or &amp;DailyMedian&amp;
    /// </summary>
    public class URI : BaseURI {
        /// <summary>
        /// Constructor for the URI. The supplied URI string is validated!<br>
        /// </summary>
        public URI(String uri) { }

        /// <summary>
        /// Default constructor
        /// </summary>
        public URI() { }

        /// <summary>
        /// Tranforms an array of Strings into an array of URI objects
        /// </summary>
        public static URI[] toURI(String[] Strings) { return null; }

        /// <summary>
        /// Returns an array of indicators that show whether the corresponding URI is valid or not,
        /// a value of 'true' indicates that the value is valid, false indicates that it is not.
        /// </summary>
        public static bool[] isValid(URI[] URIs) { return null; }

        /// <summary>
        /// Get the code from this URI
        /// </summary>
        public String getCode() { return null; }

        /// <summary>
        /// Transform the URI's to the category
        /// </summary>
        public static String[] getCategories(URI[] uris) { return null; }

        /// <summary>
        /// Get the model from this URI
        /// </summary>
        public String getModel() { return null; }

        /// <summary>
        /// Get the "Category" from the URI, the Category is the same as the Version
        /// </summary>
        public String getCategory() { return null; }

        /// <summary>
        /// Gets the option from the URI
        /// </summary>
        public String getOption() { return null; }

        /// <summary>
        /// Transform the URI's to the versions
        /// </summary>
        public static String[] getVersions(URI[] uris) { return null; }

        /// <summary>
        /// Get the "Version" from the URI (alias for getCategory())
        /// </summary>
        public String getVersion() { return null; }

        /// <summary>
        /// If the URI refers to a Curve then
        /// this method will return the name of the curve
        /// </summary>
        public String getCurve() { return null; }

        /// <summary>
        /// If the URI refers to a Matrix then
        /// this method will return the name of the matrix
        /// </summary>
        public String getMatrix() { return null; }

        /// <summary>
        /// Transform the URI's to the codes
        /// </summary>
        public static String[] getCodes(URI[] uris) { return null; }

        /// <summary>
        /// Get the profile from this URI
        /// </summary>
        public String getProfile() { return null; }

        /// <summary>
        /// Transform the URI's to the profiles
        /// </summary>
        public static String[] getProfiles(URI[] uris) { return null; }

        /// <summary>
        /// Transforms the URI's to a String array
        /// </summary>
        public static String[] toStringURI(URI[] uris) { return null; }

        /// <summary>
        /// Get the TenorOrDate from this URI
        /// </summary>
        public String getTenorOrDate() { return null; }
    }
}
