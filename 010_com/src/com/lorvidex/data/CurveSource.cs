/*
 * A serializable holder pairs a role string and a source string with a ContractData and a Curve,
 * through get/set pairs. No field backs them. Every getter returns null, and every setter ignores
 * its argument and returns null rather than the instance. A value passed to setRole is therefore
 * never read back by getRole, and a chained setter call needs its result checked for null first.
 */
namespace com.lorvidex.data
{
    public class CurveSource : java.io.Serializable
    {
        public CurveSource()
        {}
        public com.lorvidex.curvebuilder.entity.ContractData getData()
        {
            return null;
        }
        public java.lang.String getRole()
        {
            return null;
        }
        public CurveSource setRole(java.lang.String role)
        {
            return null;
        }
        public CurveSource setData(com.lorvidex.curvebuilder.entity.ContractData data)
        {
            return null;
        }
        public CurveSource setCurve(com.lorvidex.curvebuilder.entity.Curve curve)
        {
            return null;
        }
        public com.lorvidex.curvebuilder.entity.Curve getCurve()
        {
            return null;
        }
        public CurveSource setSource(java.lang.String source)
        {
            return null;
        }
        public java.lang.String getSource()
        {
            return null;
        }
    }
}
