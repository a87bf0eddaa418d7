/*
 * A startup hook whose static init returns at once, setting nothing up.
 */
namespace com.obteto.security
{
    public class SecurityStartup
    {
        public SecurityStartup()
        {
        }
        public static void init()
        {
        }
    }
}
