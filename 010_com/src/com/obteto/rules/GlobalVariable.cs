/*
 * A serializable global variable with a name, a string value and an object value, with fluent
 * setters. None of them is stored. Getters and toString return null, and toJson does nothing.
 */
using com.obteto.rules;
using java.lang;

namespace com.obteto.rules
{
    public class GlobalVariable : java.io.Serializable
    {
        public GlobalVariable()
        {}
        public java.lang.String toString()
        {
            return null;
        }
        public java.lang.String getName()
        {
            return null;
        }
        public java.lang.String getValue()
        {
            return null;
        }
        public GlobalVariable setName(java.lang.String name)
        {
            return null;
        }
        public GlobalVariable setValue(java.lang.String value)
        {
            return null;
        }
        public void toJson()
        {}
        /// <summary>
        /// Returns null whether setValue or setValueObj was called. The two value forms are not
        /// linked.
        /// </summary>
        public java.lang.Object getValueObj()
        {
            return null;
        }
        public GlobalVariable setValueObj(java.lang.Object valueObj)
        {
            return null;
        }
    }
}
