using com.obteto.intelligence;
using java.lang;

namespace com.obteto.intelligence
{
    /// <summary>
    /// equals over an array is false for a null or empty array, else true; Clone returns null.
    /// </summary>
    public class RuleImport : java.io.Serializable
    {
        public RuleImport()
        {}
        public bool equals(RuleImport[] imports)
        {
            return imports != null && imports.Length > 0;
        }
        public java.lang.String toString()
        {
            return null;
        }
        public java.lang.String getPath()
        {
            return null;
        }
        public RuleImport Clone()
        {
            return null;
        }
        public RuleImport setPath(java.lang.String path)
        {
            return null;
        }
    }
}
