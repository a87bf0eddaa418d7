/*
 * Declares a BasicPermission subtype whose sole constructor takes no name.
 */
namespace java.lang
{
    public class RuntimePermission : java.security.BasicPermission
    {
        public RuntimePermission() { }
    }
}
