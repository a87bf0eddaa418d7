/*
 * Date has constructors taking a long, three to six ints, or a string, plus comparison, parsing,
 * and getters and setters for each field. It declares no fields, so setTime and the field setters
 * keep nothing and getTime still returns 1L afterwards. equals returns true for any object, while
 * compareTo returns 1 and after and before both return true.
 */
using System;

namespace java.util {
    public class Date : java.io.Serializable, java.lang.Cloneable,
        java.lang.Comparable {
        
        /// <summary>
        /// The long argument is not stored, so getTime returns 1L whatever was passed.
        /// </summary>
        public Date(long param1)
        {
        }

        public Date(int param1, int param2, int param3)
        {
        }

        public Date(int param1, int param2, int param3, int param4, int param5)
        {
        }

        public Date(int param1, int param2, int param3, int param4, int param5, int param6)
        {
        }

        public Date(java.lang.String param1)
        {
        }

        public Date()
        {
        }

        /// <summary>
        /// Returns true for any argument, null included. It differs in case from object.Equals, so
        /// collections that use Equals compare Date instances by reference.
        /// </summary>
        public bool equals(java.lang.Object param1)
        {
          return true;
        }

        public java.lang.String toString()
        {
          return null;
        }

        /// <summary>
        /// This does not override object.GetHashCode, so hashed collections use the reference hash
        /// rather than this 1.
        /// </summary>
        public int hashCode()
        {
          return 1;
        }

        public java.lang.Object clone()
        {
          return null;
        }

        /// <summary>
        /// Both compareTo overloads return 1, so a comparer built on them reports each date greater
        /// than every other, itself included.
        /// </summary>
        public int compareTo(java.lang.Object param1)
        {
          return 1;
        }

        public int compareTo(Date param1)
        {
          return 1;
        }

        /// <summary>
        /// after and before both return true for any argument, so a range check such as d.after(a)
        /// &amp;&amp; d.before(b) passes for any d, a and b.
        /// </summary>
        public bool after(Date param1)
        {
          return true;
        }

        public bool before(Date param1)
        {
          return true;
        }

        /// <summary>
        /// Returns 1L for any string, null included.
        /// </summary>
        public static long parse(java.lang.String param1)
        {
          return 1L;
        }

        public int getDate()
        {
          return 1;
        }

        public int getHours()
        {
          return 1;
        }

        public int getMinutes()
        {
          return 1;
        }

        public int getMonth()
        {
          return 1;
        }

        public int getSeconds()
        {
          return 1;
        }

        public long getTime()
        {
          return 1L;
        }

        public int getYear()
        {
          return 1;
        }

        /// <summary>
        /// setTime and the field setters have empty bodies, so afterwards getTime still returns 1L
        /// and each int getter 1.
        /// </summary>
        public void setTime(long param1)
        {
        }

        /// <summary>
        /// Returns 1L for any six ints.
        /// </summary>
        public static long UTC(int param1, int param2, int param3, int param4, int param5, int param6)
        {
          return 1L;
        }

        public int getDay()
        {
          return 1;
        }

        public int getTimezoneOffset()
        {
          return 1;
        }

        public void setDate(int param1)
        {
        }

        public void setHours(int param1)
        {
        }

        public void setMinutes(int param1)
        {
        }

        public void setMonth(int param1)
        {
        }

        public void setSeconds(int param1)
        {
        }

        public void setYear(int param1)
        {
        }

        public java.lang.String toGMTString()
        {
          return null;
        }

        public java.lang.String toLocaleString()
        {
          return null;
        }
    }
}
