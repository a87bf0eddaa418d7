/*
 * A class loader subtype that adds only a no-argument constructor.
 */
namespace java.security
{
    public class SecureClassLoader : java.lang.ClassLoader
    {
        public SecureClassLoader()
        {
        }
    }
}
