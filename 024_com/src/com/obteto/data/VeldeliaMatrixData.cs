/*
 * Matrix values travel as one numeric vector with row and column name arrays, and the class is
 * marked java.io.Serializable. Getters return null, and setters and resize store nothing.
 */
namespace com.obteto.data
{
    using System;
    using String = java.lang.String;

    public class VeldeliaMatrixData : java.io.Serializable
    {
        public NormeZaProperty[] getProperties()
        {
            return null;
        }

        public void setProperties(NormeZaProperty[] value)
        {
        }

        /// <summary>
        /// The count is ignored, so zero or a negative count raises no error.
        /// </summary>
        public void resize(Int32 count)
        {
        }

        public java.util.Collection properties()
        {
            return null;
        }

        public void copyFrom(VeldeliaMatrixData genericData)
        {
        }

        /// <summary>
        /// Neither validate overload throws or changes anything, so validation never rejects a
        /// matrix.
        /// </summary>
        public void validate(VeldeliaMatrixData genericData)
        {
        }

        public void validate()
        {
        }

        public VeldeliaNumericVector getValues()
        {
            return null;
        }

        public void setValues(VeldeliaNumericVector value)
        {
        }

        /// <summary>
        /// Gives a null List next to getRowNames' null array. Neither form has a count to check.
        /// </summary>
        public java.util.List rowNames()
        {
            return null;
        }

        public java.util.List columnNames()
        {
            return null;
        }

        public String[] getRowNames()
        {
            return null;
        }

        public void setRowNames(String[] input)
        {
        }

        public String[] getColumnNames()
        {
            return null;
        }

        public void setColumnNames(String[] input)
        {
        }
    }
}
