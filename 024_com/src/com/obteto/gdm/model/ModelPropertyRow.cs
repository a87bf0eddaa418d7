/*
 * ModelPropertyRow is one row of model property values, keyed by a row id and a model id and uri,
 * with an error message and a drop flag. No member stores anything. getId and getModelId return 1
 * and isDropRow returns true. getValues is null, and the string getters and the values() list
 * return their type defaults.
 */
using System;
using System.Collections.Generic;

namespace com.obteto.gdm.model
{
    public class ModelPropertyRow : java.io.Serializable
    {
        public ModelPropertyRow()
        {
        }

        public java.lang.String toString()
        {
            return default(java.lang.String);
        }

        public java.util.List values()
        {
            return default(java.util.List);
        }

        public int getId()
        {
            return 1;
        }

        /// <summary>
        /// Keeps nothing, so getError cannot return a message set here.
        /// </summary>
        public void setError(java.lang.String p1)
        {
        }

        public void setId(int p1)
        {
        }

        /// <summary>
        /// Returns null even after setValues.
        /// </summary>
        public ModelPropertyValue[] getValues()
        {
            return default(ModelPropertyValue[]);
        }

        public java.lang.String getModelUri()
        {
            return default(java.lang.String);
        }

        public void setValues(ModelPropertyValue[] p1)
        {
        }

        public void setModelUri(java.lang.String p1)
        {
        }

        public java.lang.String getError()
        {
            return default(java.lang.String);
        }

        public int getModelId()
        {
            return 1;
        }

        public void setModelId(int p1)
        {
        }

        /// <summary>
        /// Returns true, so every row reports itself as one to drop.
        /// </summary>
        public bool isDropRow()
        {
            return true;
        }

        public void setDropRow(bool p1)
        {
        }
    }
}
