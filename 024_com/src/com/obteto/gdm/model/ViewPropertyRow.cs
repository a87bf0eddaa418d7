/*
 * ViewPropertyRow is one row of a view table, with an id, a model id and its cell values as
 * strings. Setters keep nothing. getId and getModelId return 1, and getValues returns null even
 * after setValues.
 */
using System;

namespace com.obteto.gdm.model
{
    public class ViewPropertyRow : java.io.Serializable
    {
        public ViewPropertyRow()
        {
        }

        public int getId()
        {
            return 1;
        }

        public void setId(int p1)
        {
        }

        public java.lang.String[] getValues()
        {
            return default(java.lang.String[]);
        }

        public void setValues(java.lang.String[] p1)
        {
        }

        public int getModelId()
        {
            return 1;
        }

        public void setModelId(int p1)
        {
        }
    }
}
