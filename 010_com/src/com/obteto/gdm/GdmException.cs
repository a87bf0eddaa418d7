/*
 * Declares GdmException. It is a plain class, not derived from an exception type, with only a
 * parameterless constructor.
 */
namespace com.obteto.gdm
{
    public class GdmException
    {
        public GdmException()
        {}
    }
}
