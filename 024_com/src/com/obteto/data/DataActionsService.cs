/*
 * Stands behind the DataActions interface for NormeZa holders, curves, aggregated curves,
 * matrices, tenors, options and resources. Every method that has a result returns null, and every
 * void method returns without doing anything. Nothing is stored, so no state is shared between
 * calls and no call needs to come before another. Arguments are never read. Parallel arrays such
 * as genericData with data, input and input2 can differ in length without any error. Callers
 * reading through this class must handle a null result in place of an object or an array.
 */
namespace com.obteto.data
{
    using System;
    using FunctionInfo = com.obteto.formulaparser.FunctionInfo;
    using String = java.lang.String;

    public class DataActionsService: DataActions
    {
        /// <summary>
        /// Returns null, not an empty array, so a caller that loops over the result must check for
        /// null first.
        /// </summary>
        public String[] getResources(Int32 input)
        {
            return null;
        }

        /// <summary>
        /// Has an empty body, so any of the other methods can be called without calling this first.
        /// </summary>
        public void init()
        {
        }

        public void deleteResource(Int32 candidateRelease, String input)
        {
        }

        public void createResource(Int32 candidateRelease, String input)
        {
        }

        /// <summary>
        /// Gives null for any pair of strings, including a null genericData.
        /// </summary>
        public NormeZa getNormeZa(String genericData, String input)
        {
            return null;
        }

        public VeldeliaCurveData getCurveData(String input)
        {
            return null;
        }
        
        /// <summary>
        /// Both trailing strings are ignored, so a later getCurveData(input) still returns null.
        /// </summary>
        public void setCurveData(String genericData, VeldeliaCurveData curveData, String input, String input2)
        {
        }

        public VeldeliaAggregatedCurveData getAggregatedCurveData(String input)
        {
            return null;
        }

        public void setAggregatedCurveData(String genericData, VeldeliaAggregatedCurveData curveData, String input, String input2)
        {
        }

        public VeldeliaMatrixData getMatrixData(String input)
        {
            return null;
        }

        public void setMatrixData(String genericData, VeldeliaMatrixData matrixData)
        {
        }

        public void setNormeZa(String genericData, NormeZa data)
        {
        }

        /// <summary>
        /// Nothing checks that genericData and data have the same length. Two keys with three
        /// NormeZa values pass without error.
        /// </summary>
        public void setNormeZas(String[] genericData, NormeZa[] data)
        {
        }

        /// <summary>
        /// Writes nothing, so a later getNormeZa for the same genericData still returns null.
        /// </summary>
        public void setNormeZaStatuses(String genericData, NormeZa data)
        {
        }

        /// <summary>
        /// The statuses variants are separate methods from setNormeZas, so statuses are written
        /// only when these are called.
        /// </summary>
        public void setNormeZasStatuses(String[] genericData, NormeZa[] data)
        {
        }

        public NormeZaProperty[] getNormeZaProperties(String input)
        {
            return null;
        }

        /// <summary>
        /// The result is null, not an array sized to genericData. Indexing it by the position of a
        /// key throws a NullReferenceException.
        /// </summary>
        public NormeZa[] getNormeZas(String[] genericData, String input)
        {
            return null;
        }
        
        public void deleteNormeZa(String genericData)
        {
        }

        public void deleteNormeZas(String[] genericData)
        {
        }
        
        /// <summary>
        /// Returns null and never an array with one null slot per key.
        /// </summary>
        public VeldeliaCurveData[] getCurveDatas(String[] genericData)
        {
            return null;
        }

        public void setCurveDatas(String[] genericData, VeldeliaCurveData[] curveData, String[] input, String[] input2)
        {
        }

        /// <summary>
        /// Takes NormeZa values rather than VeldeliaCurveData, unlike setCurveDatas. Which method
        /// the compiler picks depends on the declared element type of the second argument.
        /// </summary>
        public void setVeldeliaCurveDatas(String[] genericData, NormeZa[] curveData, String[] input, String[] input2)
        {
        }

        public void setVeldeliaCurveData(String genericData, NormeZa curveData, String input, String input2)
        {
        }

        /// <summary>
        /// The parameter is named curveData, but it carries option data as NormeZa.
        /// </summary>
        public void setVeldeliaOptionDatas(String[] genericData, NormeZa[] curveData)
        {
        }

        public void setVeldeliaOptionData(String genericData, NormeZa curveData)
        {
        }

        /// <summary>
        /// Has the same argument shape as getNormeZa and, like it, returns null.
        /// </summary>
        public NormeZa getTenorData(String genericData, String input)
        {
            return null;
        }

        public NormeZa[] getTenorDatas(String[] genericData, String input)
        {
            return null;
        }

        public void setTenorDatas(String[] genericData, NormeZa[] curveData)
        {
        }

        public void setTenorData(String genericData, NormeZa curveData)
        {
        }

        /// <summary>
        /// The formula getters mirror getNormeZa and getNormeZas, with the same argument
        /// shapes.
        /// </summary>
        public NormeZa getNormeZaForFormula(String genericData, String input)
        {
            return null;
        }

        public NormeZa[] getNormeZasForFormulas(String[] genericData, String input)
        {
            return null;
        }

        public VeldeliaAggregatedCurveData[] getAggregatedCurveDatas(String[] genericData)
        {
            return null;
        }

        public void setAggregatedCurveDatas(String[] genericData, VeldeliaAggregatedCurveData[] curveData, String[] input, String[] input2)
        {
        }

        /// <summary>
        /// The FunctionInfo array type comes from the formula parser namespace. Its result is null,
        /// so a caller listing available functions gets nothing to enumerate.
        /// </summary>
        public FunctionInfo[] getFunctionInfos()
        {
            return null;
        }

        public void setMatrixDatas(String[] genericData, VeldeliaMatrixData[] matrixData)
        {
        }

        public VeldeliaMatrixData[] getMatrixDatas(String[] genericData)
        {
            return null;
        }

        /// <summary>
        /// Returns at once. No series is split, and no exception is thrown.
        /// </summary>
        public void partitionStructuredSeriesData()
        {
        }

        /// <summary>
        /// An empty or null array gives the same result as any other: nothing happens.
        /// </summary>
        public void partitionStructuredSeriesForUris(String[] genericData)
        {
        }
    }
}
