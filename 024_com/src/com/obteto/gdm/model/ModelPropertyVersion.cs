/*
 * ModelPropertyVersion is a versioned value of one model property. It has ids for itself, the
 * model and the property, a version number, an effective date and modified-by, date and reason
 * fields. Setters ignore their input. getId, getVersion, getModelId and getPropertyId return 1,
 * and the string and date getters return their type default.
 */
using System;

namespace com.obteto.gdm.model
{
    public class ModelPropertyVersion : java.io.Serializable
    {
        public ModelPropertyVersion()
        {
        }

        public java.lang.String getValue()
        {
            return default(java.lang.String);
        }

        public int getId()
        {
            return 1;
        }

        public void setValue(java.lang.String p1)
        {
        }

        public void setId(int p1)
        {
        }

        public java.lang.String getModifiedReason()
        {
            return default(java.lang.String);
        }

        public void setModifiedReason(java.lang.String p1)
        {
        }

        public void setModifiedBy(java.lang.String p1)
        {
        }

        public java.lang.String getModifiedBy()
        {
            return default(java.lang.String);
        }

        /// <summary>
        /// Returns 1 even after setVersion(2), so two versions of one property cannot be told apart
        /// by number.
        /// </summary>
        public int getVersion()
        {
            return 1;
        }

        public java.util.Date getModifiedDate()
        {
            return default(java.util.Date);
        }

        public int getModelId()
        {
            return 1;
        }

        public void setModelId(int p1)
        {
        }

        public void setModifiedDate(java.util.Date p1)
        {
        }

        public void setVersion(int p1)
        {
        }

        /// <summary>
        /// Returns the default date whatever setEffectiveDate received.
        /// </summary>
        public java.util.Date getEffectiveDate()
        {
            return default(java.util.Date);
        }

        public void setEffectiveDate(java.util.Date p1)
        {
        }

        public int getPropertyId()
        {
            return 1;
        }

        public void setPropertyId(int p1)
        {
        }
    }
}
