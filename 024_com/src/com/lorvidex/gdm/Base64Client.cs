using System;
using String = java.lang.String;

namespace com.lorvidex.gdm {
    /// <summary>
    /// Encodes and decodes to and from Base64 notation.
    /// </summary>
    public class Base64Client { // begin Base64
        /// <summary>
        /// No options specified.
        /// </summary>
        public const int NO_OPTIONS = 0;

        /// <summary>
        /// Specify encoding.
        /// </summary>
        public const int ENCODE = 1;

        /// <summary>
        /// Specify decoding.
        /// </summary>
        public const int DECODE = 0;

        /// <summary>
        /// Specify that data should be gzip-compressed.
        /// </summary>
        public const int GZIP = 2;

        /// <summary>
        /// Don't break lines when encoding (violates strict Base64 specification)
        /// </summary>
        public const int DONT_BREAK_LINES = 8;

        /// <summary>
        /// Decodes a Base64 String into octets.
        /// </summary>
        /// <param name="encoded">a base64-encoded String for decoding</param>
        /// <returns>decoded bytes</returns>
        public static byte[] decode(String encoded) { return null; }

        /// <summary>
        /// Decodes Base64 data into octets.
        /// </summary>
        /// <param name="source">a base64-encoded byte array for decoding</param>
        /// <param name="off">the start index of the byte array (from which the decoding should start)</param>
        /// <param name="len">the number of bytes to decode</param>
        /// <returns>decoded bytes</returns>
        public static byte[] decode(byte[] source, int off, int len) { return null; }

        /// <summary>
        /// Serializes an object and returns the Base64-encoded version of that serialized object. If the object cannot be serialized or there is another error, the method will return null.<br>The object is not GZip-compressed before being encoded.
        /// </summary>
        /// <param name="serializableObject">The object to encode</param>
        /// <returns>The Base64-encoded object</returns>
        public static String encodeObject(java.io.Serializable serializableObject) { return null; }

        /// <summary>
        /// Serializes an object and returns the Base64-encoded version of that serialized object. If the object cannot be serialized or there is another error, the method will return null.
        /// </summary>
        /// <param name="serializableObject">The object to encode</param>
        /// <param name="options">Specified options (GZIP, DONT_BREAK_LINES)</param>
        /// <returns>The Base64-encoded object</returns>
        /// <seealso cref="Base64Client.GZIP"/>
        /// <seealso cref="Base64Client.DONT_BREAK_LINES"/>
        public static String encodeObject(java.io.Serializable serializableObject, int options) { return null; }

        /// <summary>
        /// Decodes a serialized object.
        /// </summary>
        /// <param name="encodedObject">The Base64-encoded version of the object</param>
        /// <returns>The deserialized object</returns>
        public static java.lang.Object decodeToObject(String encodedObject) { return null; }

        /// <summary>
        /// Encodes a byte array into Base64 notation.
        /// </summary>
        /// <param name="source">The data to encode</param>
        /// <returns>Encoded data</returns>
        public static String encodeBytes(byte[] source) { return null; }

        /// <summary>
        /// Encodes a byte array into Base64 notation.
        /// </summary>
        /// <param name="source">The data to encode</param>
        /// <param name="options">Options</param>
        public static String encodeBytes(byte[] source, int options) { return null; }

        /// <summary>
        /// Encodes a byte array into Base64 notation.
        /// </summary>
        /// <param name="source">The data to encode</param>
        /// <param name="off">byte[] offset</param>
        /// <param name="len">byte[] length</param>
        public static String encodeBytes(byte[] source, int off, int len) { return null; }

        /// <summary>
        /// Encodes a byte array into Base64 notation.
        /// </summary>
        /// <param name="source">The data to encode</param>
        /// <param name="off">byte[] offset</param>
        /// <param name="len">byte[] length</param>
        /// <param name="options">Options</param>
        public static String encodeBytes(byte[] source, int off, int len, int options) { return null; }

        /// <summary>
        /// Encodes an array of bytes as Base64 in a file.
        /// </summary>
        /// <param name="dataToEncode">The data to encode</param>
        /// <param name="filename">Destination file name</param>
        /// <returns>true if success, false otherwise</returns>
        public static bool encodeToFile(byte[] dataToEncode, String filename) { return true; }

        /// <summary>
        /// Decodes Base64 notation data and writes resulting bytes directly to a file.
        /// </summary>
        /// <param name="encodedData">The Base64 notation</param>
        /// <param name="filename">Destination file name</param>
        /// <returns>true if successful, false otherwise</returns>
        public static bool decodeToFile(String encodedData, String filename) { return true; }

        /// <summary>
        /// Convenience method for reading a base64-encoded file and decoding it.
        /// </summary>
        /// <param name="filename">File to read</param>
        /// <returns>decoded bytes</returns>
        public static byte[] decodeFromFile(String filename) { return null; }

        /// <summary>
        /// Convenience method for reading a binary file and base64-encoding it.
        /// </summary>
        /// <param name="filename">Source file to read</param>
        /// <returns>Base64-encoded String</returns>
        public static String encodeFromFile(String filename) { return null; }
    } // end class Base64Client
}
