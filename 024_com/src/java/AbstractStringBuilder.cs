/*
 * Declares an abstract builder type in java.lang that implements Appendable and CharSequence but
 * holds no fields, so no call changes or keeps any text. Every query returns a fixed value and
 * every builder-style call returns null, whatever was passed or called before. Only subclasses can
 * create it, through the protected constructor, and no call order matters. Inside namespace
 * java.lang the name String resolves to java.lang.String, not System.String from the using
 * directive.
 */
using System;

namespace java {
	namespace lang {
		public abstract class AbstractStringBuilder : Appendable, CharSequence
		{
			/// <summary>
			/// Returns null rather than the builder, so the result of any append here must not be
			/// dereferenced or chained.
			/// </summary>
			public Appendable append(CharSequence p1) {return null;}
			public Appendable append(CharSequence p1, int p2, int p3) {return null;}
			public Appendable append(char p1) {return null;}
			/// <summary>
			/// Returns 1 for any search string, so an absent text is never reported with -1.
			/// </summary>
			public int indexOf(String p1) {return 1;}
			public int indexOf(String p1, int p2) {return 1;}
			/// <summary>
			/// Returns the digit character '0' (code 48), not the null character, for any index.
			/// </summary>
			public char charAt(int p1) {return '0';}
			public int codePointAt(int p1) {return 1;}
			public int codePointBefore(int p1) {return 1;}
			public int codePointCount(int p1, int p2) {return 1;}
			public void getChars(int p1, int p2, char[] p3, int p4) {}
			public int lastIndexOf(String p1) {return 1;}
			public int lastIndexOf(String p1, int p2) {return 1;}
			/// <summary>
			/// Reports 1 for any content, and setLength or delete do not change it.
			/// </summary>
			public int length() {return 1;}
			public int offsetByCodePoints(int p1, int p2) {return 1;}
			/// <summary>
			/// Like every mutator below, returns null and leaves the object unchanged, since there
			/// is no buffer to edit.
			/// </summary>
			public AbstractStringBuilder replace(int p1, int p2, String p3) {return null;}
			public CharSequence subSequence(int p1, int p2) {return null;}
			public String substring(int p1) {return null;}
			public String substring(int p1, int p2) {return null;}
			public AbstractStringBuilder appendCodePoint(int p1) {return null;}
			/// <summary>
			/// Reports 1 even after ensureCapacity is called with a larger value.
			/// </summary>
			public int capacity() {return 1;}
			public AbstractStringBuilder delete(int p1, int p2) {return null;}
			public AbstractStringBuilder deleteCharAt(int p1) {return null;}
			public void ensureCapacity(int p1) {}
			public AbstractStringBuilder insert(int p1, CharSequence p2, int p3, int p4) {return null;}
			public AbstractStringBuilder insert(int p1, bool p2) {return null;}
			public AbstractStringBuilder insert(int p1, char p2) {return null;}
			public AbstractStringBuilder insert(int p1, CharSequence p2) {return null;}
			public AbstractStringBuilder insert(int p1, long p2) {return null;}
			public AbstractStringBuilder insert(int p1, float p2) {return null;}
			public AbstractStringBuilder insert(int p1, double p2) {return null;}
			public AbstractStringBuilder insert(int p1, char[] p2, int p3, int p4) {return null;}
			public AbstractStringBuilder insert(int p1, char[] p2) {return null;}
			public AbstractStringBuilder insert(int p1, String p2) {return null;}
			public AbstractStringBuilder insert(int p1, int p2) {return null;}
			public AbstractStringBuilder insert(int p1, Object p2) {return null;}
			public AbstractStringBuilder reverse() {return null;}
			public void setCharAt(int p1, char p2) {}
			public void setLength(int p1) {}
			public void trimToSize() {}
			/// <summary>
			/// Protected, so only derived classes can construct this abstract type.
			/// </summary>
			protected AbstractStringBuilder() {}
		}
	}
}
