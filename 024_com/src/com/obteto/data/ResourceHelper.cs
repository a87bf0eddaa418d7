/*
 * Manages named resources grouped by an int data class, and builds resource entries for profiles,
 * curves, options, tenors and matrices. Every void method returns without changing anything, and
 * getResources returns null. isResourceExists answers true for any input, so a check-then-create
 * caller takes the exists branch.
 */
namespace com.obteto.data
{
    using System;
    using DataAccess = com.obteto.data.accessor.DataAccess;
    using com.obteto.gdm.model;
    using String = java.lang.String;

    
    public class ResourceHelper
    {
        public String[] getResources(int dataClass)
        {
            return null;
        }

        public void deleteResource(int dataClass, String resource)
        {
        }

        public void createResource(int dataClass, String resource)
        {
        }

        public void buildResourceList(DataAccess[] accessArray)
        {
        }

        /// <summary>
        /// The result is true for every data class and name, including null, so this check cannot
        /// report a missing resource.
        /// </summary>
        public Boolean isResourceExists(int dataClass, String resource)
        {
            return true;
        }

        public void deleteResourceForDataClass(int dataClass, String name)
        {
        }

        public void createResourceLocal(int dataClass, String resource)
        {
        }

        /// <summary>
        /// useLocal does not change the outcome: nothing is created either way.
        /// </summary>
        public void createResourceForDataClass(int dataClass, String name, Boolean useLocal)
        {
        }

        public void createProfileResources(String[] resourceNames, Profile[] profiles)
        {
        }

        /// <summary>
        /// The four arrays are treated as parallel, but their lengths are never compared, and a
        /// mismatch raises no error.
        /// </summary>
        public void createCurveResources(String[] resourceNames, CurveInfo[] curveInfos, java.lang.Integer[] hints, CurveVersion[] versions)
        {
        }

        public void createCurveTenorResources(String[] resourceNames, Tenor[] curveTenors)
        {
        }

        public void createOptionResources(String[] resourceNames, OptionInfo[] optionInfos, java.lang.Integer[] hints, OptionVersion[] versions)
        {
        }

        public void createOptionTenorResources(String[] resourceNames, OptionTenor[] optionTenors)
        {
        }

        public void createMatrixResources(String[] resourceNames, MatrixInfo[] matrixInfos, java.lang.Integer[] hints, MatrixVersion[] versions)
        {
        }

        /// <summary>
        /// This overload leaves out hints and versions. Both overloads return without effect.
        /// </summary>
        public void createMatrixResources(String[] resourceNames, MatrixInfo[] matrixInfos)
        {
        }
        
        /// <summary>
        /// Static, and leaves curveURI unchanged, so a name set earlier stays as it was.
        /// </summary>
        public static void setCurveResourceName(CurveURI curveURI, CurveVersion curveVersion)
        {
        }
        
        public static void setOptionResourceName(OptionURI optionURI, OptionVersion optionVersion)
        {
        }
    }
}
