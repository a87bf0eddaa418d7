/*
 * Extends CheckProperty with an old value whose getter returns null and whose setter keeps
 * nothing.
 */
using System;

namespace com.obteto.dataquality
{
    public class UpdateProperty :CheckProperty, java.io.Serializable
    {
        public java.lang.String getOldValue() {
            return null;
        }
        public void setOldValue(java.lang.String p1) {
        }
    }
}
