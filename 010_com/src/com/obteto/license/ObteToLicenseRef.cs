/*
 * Declares LicenseInfo and SessionInfo, each with only a parameterless constructor.
 */
namespace com.obteto.license
{
    public class LicenseInfo
    {
        public LicenseInfo()
        {}
    }
}

namespace com.obteto.license
{
    public class SessionInfo
    {
        public SessionInfo()
        {}
    }
}
