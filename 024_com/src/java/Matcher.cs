/*
 * Models a regex matcher that keeps no pattern, input or position, so each call returns a fixed
 * answer regardless of earlier calls. Because the using directive imports System and this type
 * lives in java.util.regex, String is written as java.lang.String throughout so it does not
 * resolve to System.String. The reset, region and use* methods return null rather than the
 * matcher, so their results cannot be chained.
 */
using System;

namespace java {
	namespace util {
		namespace regex {
			public class Matcher : MatchResult
			{
				public java.lang.String group() {return null;}
				public java.lang.String group(int p1) {return null;}
				public java.lang.String toString() {return null;}
				/// <summary>
				/// Returns true for any input, as do lookingAt and both find overloads.
				/// </summary>
				public bool matches() {return true;}
				public static java.lang.String quoteReplacement(java.lang.String p1) {return null;}
				public java.lang.String replaceAll(java.lang.String p1) {return null;}
				public java.lang.String replaceFirst(java.lang.String p1) {return null;}
				public bool find(int p1) {return true;}
				/// <summary>
				/// Returns true on every call, so a loop that runs until find reports false does
				/// not end.
				/// </summary>
				public bool find() {return true;}
				/// <summary>
				/// Both start and end overloads return 1, so a reported match spans zero
				/// characters.
				/// </summary>
				public int start(int p1) {return 1;}
				public int start() {return 1;}
				public Matcher reset() {return null;}
				public Matcher reset(java.lang.CharSequence p1) {return null;}
				public Matcher appendReplacement(java.lang.StringBuffer p1, java.lang.String p2) {return null;}
				public java.lang.StringBuffer appendTail(java.lang.StringBuffer p1) {return null;}
				public int end() {return 1;}
				public int end(int p1) {return 1;}
				public Pattern pattern() {return null;}
				public bool hitEnd() {return true;}
				/// <summary>
				/// Reports one group regardless of the pattern.
				/// </summary>
				public int groupCount() {return 1;}
				public bool hasAnchoringBounds() {return true;}
				public bool hasTransparentBounds() {return true;}
				public bool lookingAt() {return true;}
				public Matcher region(int p1, int p2) {return null;}
				public int regionEnd() {return 1;}
				public int regionStart() {return 1;}
				public bool requireEnd() {return true;}
				public MatchResult toMatchResult() {return null;}
				public Matcher useAnchoringBounds(bool p1) {return null;}
				public Matcher usePattern(Pattern p1) {return null;}
				public Matcher useTransparentBounds(bool p1) {return null;}
			}
		}
	}
}
