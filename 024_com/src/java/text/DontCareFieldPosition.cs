/*
 * Declares a FieldPosition subtype that adds only an empty parameterless constructor.
 */
namespace java.text
{
    public class DontCareFieldPosition : FieldPosition
    {
        public DontCareFieldPosition() { }
    }
}
