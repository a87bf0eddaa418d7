/*
 * Models a named property with a string value; neither constructor, the int one included, keeps
 * its arguments, and the getters return null.
 */
using java.io;
using java.lang;
using java.util;

namespace com.lorvidex.data
{
    public class DataProperty : Serializable {
        public DataProperty(String propertyName, int propertyValue) { }
        public DataProperty(String name, String value) { }
        public DataProperty() { }
        public String toString() { return null; }
        public String getName() { return null; }
        public String getValue() { return null; }
        public void setName(String _name) { }
        public void setValue(String _value) { }
        /// <summary>
        /// Ignores the collection and the name and returns null, even when a matching entry exists.
        /// </summary>
        public static DataProperty getPropertyByName(Collection properties, String name) { return null; }
    }
}
