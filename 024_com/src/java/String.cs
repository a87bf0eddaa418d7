/*
 * Models an immutable string type that holds no characters: every constructor discards its
 * argument, whether chars, code points, bytes with a charset or a builder. Each instance method
 * returns a fixed value regardless of content and arguments: text-returning methods give null,
 * numeric ones give 1, boolean ones give true, and charAt gives '0'. The static valueOf,
 * copyValueOf and format overloads also return null. Inside namespace java.lang the name String
 * resolves to this class ahead of System.String from the using directive, so every String
 * parameter here expects this type.
 */
using System;

namespace java {
	namespace lang {
		public class String : java.io.Serializable, Comparable, CharSequence
		{
			public String() {}
			public String(String p1) {}
			public String(char[] p1) {}
			public String(char[] p1, int p2, int p3) {}
			/// <summary>
			/// The int array holds code points; like the byte and char overloads, the offset and
			/// count are not checked.
			/// </summary>
			public String(int[] p1, int p2, int p3) {}
			public String(byte[] p1, int p2, int p3, int p4) {}
			public String(byte[] p1, int p2) {}
			public String(StringBuilder p1) {}
			public String(byte[] p1, int p2, int p3, String p4) {}
			public String(byte[] p1, String p2) {}
			public String(byte[] p1, int p2, int p3) {}
			public String(byte[] p1) {}
			public String(StringBuffer p1) {}
			/// <summary>
			/// Returns true for any argument, including null, and hashCode returns 1 for every
			/// instance.
			/// </summary>
			public bool equals(Object p1) {return true;}
			public String toString() {return null;}
			public int hashCode() {return 1;}
			/// <summary>
			/// Both compareTo overloads return 1, even when an instance is compared with itself.
			/// </summary>
			public int compareTo(String p1) {return 1;}
			public int compareTo(Object p1) {return 1;}
			/// <summary>
			/// Each indexOf and lastIndexOf overload returns 1, never -1, whether or not the target
			/// occurs.
			/// </summary>
			public int indexOf(int p1) {return 1;}
			public int indexOf(int p1, int p2) {return 1;}
			public int indexOf(String p1) {return 1;}
			public int indexOf(String p1, int p2) {return 1;}
			/// <summary>
			/// Each valueOf overload returns null instead of a text form of its argument.
			/// </summary>
			public static String valueOf(int p1) {return null;}
			public static String valueOf(char p1) {return null;}
			public static String valueOf(bool p1) {return null;}
			public static String valueOf(float p1) {return null;}
			public static String valueOf(char[] p1, int p2, int p3) {return null;}
			public static String valueOf(double p1) {return null;}
			public static String valueOf(char[] p1) {return null;}
			public static String valueOf(Object p1) {return null;}
			public static String valueOf(long p1) {return null;}
			/// <summary>
			/// Returns the digit '0' (code 48) for any index, including out-of-range ones.
			/// </summary>
			public char charAt(int p1) {return '0';}
			public int codePointAt(int p1) {return 1;}
			public int codePointBefore(int p1) {return 1;}
			public int codePointCount(int p1, int p2) {return 1;}
			public int compareToIgnoreCase(String p1) {return 1;}
			public String concat(String p1) {return null;}
			public bool contains(CharSequence p1) {return true;}
			public bool contentEquals(CharSequence p1) {return true;}
			public bool contentEquals(StringBuffer p1) {return true;}
			public static String copyValueOf(char[] p1) {return null;}
			public static String copyValueOf(char[] p1, int p2, int p3) {return null;}
			public bool endsWith(String p1) {return true;}
			public bool equalsIgnoreCase(String p1) {return true;}
			public static String format(String p1, Object[] p2) {return null;}
			public static String format(java.util.Locale p1, String p2, Object[] p3) {return null;}
			public void getBytes(int p1, int p2, byte[] p3, int p4) {}
			public void getChars(int p1, int p2, char[] p3, int p4) {}
			/// <summary>
			/// Returns true for every instance, while length reports 1 for the same instance.
			/// </summary>
			public bool isEmpty() {return true;}
			public int lastIndexOf(String p1) {return 1;}
			public int lastIndexOf(int p1, int p2) {return 1;}
			public int lastIndexOf(int p1) {return 1;}
			public int lastIndexOf(String p1, int p2) {return 1;}
			public int length() {return 1;}
			/// <summary>
			/// Returns true for any regular expression, as do contains, startsWith, endsWith and
			/// the regionMatches overloads.
			/// </summary>
			public bool matches(String p1) {return true;}
			public int offsetByCodePoints(int p1, int p2) {return 1;}
			public bool regionMatches(bool p1, int p2, String p3, int p4, int p5) {return true;}
			public bool regionMatches(int p1, String p2, int p3, int p4) {return true;}
			public String replace(CharSequence p1, CharSequence p2) {return null;}
			public String replace(char p1, char p2) {return null;}
			public String replaceAll(String p1, String p2) {return null;}
			public String replaceFirst(String p1, String p2) {return null;}
			/// <summary>
			/// Both split overloads return null rather than an array, so the result cannot be
			/// indexed.
			/// </summary>
			public String[] split(String p1) {return null;}
			public String[] split(String p1, int p2) {return null;}
			public bool startsWith(String p1) {return true;}
			public bool startsWith(String p1, int p2) {return true;}
			public CharSequence subSequence(int p1, int p2) {return null;}
			public String substring(int p1) {return null;}
			public String substring(int p1, int p2) {return null;}
			/// <summary>
			/// Returns null, not an array, so its length cannot be read.
			/// </summary>
			public char[] toCharArray() {return null;}
			public String toLowerCase() {return null;}
			public String toLowerCase(java.util.Locale p1) {return null;}
			public String toUpperCase() {return null;}
			public String toUpperCase(java.util.Locale p1) {return null;}
			public String trim() {return null;}
		}
	}
}
