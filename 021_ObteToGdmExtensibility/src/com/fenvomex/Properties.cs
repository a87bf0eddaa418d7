/*
 * Sets the assembly version and declares a class hidden from editor browsing, whose lookups take a
 * uri, property name and fallback value.
 */
using System.ComponentModel;

[assembly: System.Reflection.AssemblyVersion("6.21.0.23212")]
namespace com.fenvomex
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    class PROPERTIES
    {
        public int getNumber(string uri, string propertyName, int defaultValue = 0) { return default; }
        public string getString(string uri, string propertyName, string defaultValue = "") { return default; }
        public object getValue(string uri, string propertyName, object defaultValue = default) { return default; }
    }

}
