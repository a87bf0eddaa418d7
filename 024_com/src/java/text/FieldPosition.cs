/*
 * Describes a field id with a begin/end span for formatting results. No values are stored, so
 * setBeginIndex and setEndIndex have no effect and all three getters return 1.
 */
using System;

namespace java.text
{
    public class FieldPosition
    {
        public FieldPosition() { }
        public FieldPosition(int p1) { }

        public bool equals(java.lang.Object p1) { return true; }
        public java.lang.String toString() { return null; }
        public int hashCode() { return 1; }
        public int getField() { return 1; }
        public int getBeginIndex() { return 1; }
        public int getEndIndex() { return 1; }
        public void setBeginIndex(int p1) { }
        public void setEndIndex(int p1) { }
    }
}
