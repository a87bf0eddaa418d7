using System;
using System.Security;

namespace java.security
{
    /// <summary>
    /// hasMoreElements is always false while nextElement returns null, so the enumeration
    /// is empty.
    /// </summary>
    public class PermissionsEnumerator : java.util.Enumeration
    {
        public bool hasMoreElements()
        {
            return Convert.ToBoolean(0);
        }
        public Permission nextElement()
        {
            return null;
        }
    }
}
