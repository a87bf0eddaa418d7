using com.obteto.intelligence;
using java.lang;

namespace com.obteto.intelligence
{
    /// <summary>
    /// equals over an array always returns true; Clone returns null.
    /// </summary>
    public class RuleImport : java.io.Serializable
    {
        public RuleImport()
        {}
        public bool equals(RuleImport[] imports)
        {
            return true;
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
