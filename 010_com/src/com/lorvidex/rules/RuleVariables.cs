/*
 * Bundles a date, two ProcessLog references and a CurveBuild as public fields.
 */
using com.lorvidex.curve;

namespace com.lorvidex.rules
{

    public class RuleVariables 
    {
        public OnDate ONDATE;
        public ProcessLog PROCESSLOG;
        public ProcessLog LOGGER;
        public CurveBuild CURVE;
    }
}
