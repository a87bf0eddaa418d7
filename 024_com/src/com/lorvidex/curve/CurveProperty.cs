/*
 * Offers a name-value pair with a static lookup helper; the constructor and setters keep nothing,
 * so getName, getValue and toString return null, and getPropertyByName returns null for any
 * collection and name.
 */
namespace com.lorvidex.curve {
    using System;
    using java.lang;
    using String = java.lang.String;

    public class CurveProperty : java.io.Serializable {
        public CurveProperty(String n, String v) { }

        public CurveProperty() { }

        public String toString() { return null; }

        public String getName() { return null; }

        public String getValue() { return null; }

        public void setName(String n) { }

        public void setValue(String v) { }

        public static CurveProperty getPropertyByName(java.util.Collection c, String s) { return null; }
    }
}
