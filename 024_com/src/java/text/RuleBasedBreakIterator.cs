/*
 * A concrete BreakIterator that is built empty or from a rule string it discards. setText keeps no
 * text, so no result depends on it.
 */
using System;

namespace java.text
{
    public class RuleBasedBreakIterator : BreakIterator
    {
        public RuleBasedBreakIterator() { }
        public RuleBasedBreakIterator(java.lang.String p1) { }

        public bool equals(java.lang.Object p1) { return true; }
        public java.lang.String toString() { return null; }
        public int hashCode() { return 1; }
        public java.lang.Object clone() { return null; }
        public int next(int p1) { return 1; }
        /// <summary>
        /// next, previous, current, first and last all return 1 and never DONE (-1), whatever text
        /// was set.
        /// </summary>
        public int next() { return 1; }
        public int previous() { return 1; }
        public int current() { return 1; }
        public int first() { return 1; }
        public int last() { return 1; }
        public int following(int p1) { return 1; }
        public CharacterIterator getText() { return null; }
        public bool isBoundary(int p1) { return true; }
        public int preceding(int p1) { return 1; }
        public void setText(CharacterIterator p1) { }
    }
}
