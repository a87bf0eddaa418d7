using System;
using System.Security;

namespace java.security
{
    /// <summary>
    /// hasMoreElements is always true while nextElement returns null, so a loop on hasMoreElements
    /// never ends.
    /// </summary>
    public class PermissionsEnumerator : java.util.Enumeration
    {
        public bool hasMoreElements()
        {
            return Convert.ToBoolean(1);
        }
        public Permission nextElement()
        {
            return null;
        }
    }
}
