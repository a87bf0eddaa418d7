/*
 * A serializable rule function with a name, a return type and a body, and fluent setters that
 * store nothing. Getters and toString return null, and each setter returns null. Only the two
 * equals overloads do real work. Both compare by reference identity, never by name or body.
 */
using com.obteto.intelligence;
using java.lang;

namespace com.obteto.intelligence
{
    /// <summary>
    /// equals is true only for this same function or an array that holds it; Clone returns null
    /// rather than a copy.
    /// </summary>
    public class RuleFunction : java.io.Serializable
    {
        public RuleFunction()
        {}
        public bool equals(java.lang.Object other)
        {
            // Identity comparison: two distinct RuleFunction objects with the same name and body
            // are unequal, and a null argument gives false.
            return ReferenceEquals(other, this);
        }
        /// <summary>
        /// This overload is chosen at compile time only when the static argument type is
        /// RuleFunction[]. An array passed as a java.lang.Object goes to the overload above, which
        /// compares the array itself with this and returns false.
        /// </summary>
        public bool equals(RuleFunction[] functions)
        {
            // A null array returns false before the loop runs.
            if (functions == null)
            {
                return false;
            }
            // Linear scan that stops at the first identical element. For {other, this} it returns
            // true on the second element. Null elements never match, and an empty array falls
            // through to false.
            foreach (RuleFunction function in functions)
            {
                if (ReferenceEquals(function, this))
                {
                    return true;
                }
            }
            return false;
        }
        public java.lang.String toString()
        {
            return null;
        }
        public java.lang.String getName()
        {
            return null;
        }
        public java.lang.String getReturnType()
        {
            return null;
        }
        public RuleFunction setName(java.lang.String name)
        {
            return null;
        }
        public RuleFunction Clone()
        {
            return null;
        }
        public java.lang.String getBody()
        {
            return null;
        }
        public RuleFunction setReturnType(java.lang.String returnType)
        {
            return null;
        }
        public RuleFunction setBody(java.lang.String body)
        {
            return null;
        }
    }
}
