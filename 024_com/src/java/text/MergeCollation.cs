/*
 * Holds a collation pattern built from strings. addPattern and setPattern keep nothing, getCount
 * reports 1, getItemAt gives null for any index, and every pattern getter returns null.
 */
using System;

namespace java.text
{
    public class MergeCollation
    {
        public MergeCollation(java.lang.String p1) { }
        public int getCount() { return 1; }
        public PatternEntry getItemAt(int p1) { return null; }
        public void addPattern(java.lang.String p1) { }
        public java.lang.String emitPattern(bool p1) { return null; }
        public java.lang.String emitPattern() { return null; }
        public java.lang.String getPattern() { return null; }
        public java.lang.String getPattern(bool p1) { return null; }
        public void setPattern(java.lang.String p1) { }
    }
}
