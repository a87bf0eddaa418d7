/*
 * Holds one dimension filter as a serializable bean of ints: id, measure, operator, a value and an
 * upper value. Every getter returns 1 and every setter keeps nothing, so value and valueTo always
 * read back equal.
 */
using System;
using java.io;

namespace com.obteto.cube
{
    public class CubeDimensionFilter : Serializable
    {
        public CubeDimensionFilter() { }
        public int getValue() { return 1; }
        public int getId() { return 1; }
        public void setValue(int p1) { }
        public void setId(int p1) { }
        public int getMeasure() { return 1; }
        public void setMeasure(int p1) { }
        public int getOperator() { return 1; }
        public void setOperator(int p1) { }
        public int getValueTo() { return 1; }
        public void setValueTo(int p1) { }
    }
}
