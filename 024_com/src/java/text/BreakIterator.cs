/*
 * Abstract base for text boundary iterators. Static factories for character, line, sentence and
 * word breaks, with or without a locale, all return null, and the instance methods ignore their
 * text.
 */
using System;

namespace java.text
{
    public abstract class BreakIterator : java.lang.Cloneable
    {
        /// <summary>
        /// Sentinel for no further boundary; -1 lies below every text offset, which starts at 0.
        /// </summary>
        public const int DONE = -1;

        public java.lang.Object clone() { return null; }
        public bool isBoundary(int p1) { return true; }
        public int preceding(int p1) { return 1; }
        public void setText(java.lang.String p1) { }

        public static BreakIterator getCharacterInstance() { return null; }
        public static BreakIterator getCharacterInstance(java.util.Locale p1) { return null; }
        public static BreakIterator getLineInstance() { return null; }
        public static BreakIterator getLineInstance(java.util.Locale p1) { return null; }
        public static BreakIterator getSentenceInstance() { return null; }
        public static BreakIterator getSentenceInstance(java.util.Locale p1) { return null; }
        public static BreakIterator getWordInstance(java.util.Locale p1) { return null; }
        public static BreakIterator getWordInstance() { return null; }
    }
}
