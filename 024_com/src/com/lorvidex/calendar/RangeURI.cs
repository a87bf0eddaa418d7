/*
 * Holds the accessor shape for a range URI and its parameters; the constructor stores nothing,
 * every getter returns null and setURI discards its argument.
 */
using java.io;
using java.lang;

namespace com.lorvidex.calendar
{
    public abstract class RangeURI : Serializable {
        public RangeURI() { }
        public String getParameter(String name, String valueIfMissing) { return null; }
        public String getParameter(String name) { return null; }
        public String[] getParameterNames() { return null; }
        public String getURI() { return null; }
        public void setURI(String uri) { }
    }
}
