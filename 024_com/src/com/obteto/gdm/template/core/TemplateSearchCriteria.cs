/*
 * Carries criteria for finding templates. These are name, code, description, custom criteria
 * items, expression, sort columns, model type id and code, a modified range with from and to
 * dates, not-filters, strict matching, a view flag, view code and id, and creator. No fields are
 * declared, so setters discard their values. Getters return null for references, 1 for
 * getModelType and getViewId, and true for getCustom, getStrictMatch and getIsView.
 * applyStrictMatch has an empty body, so calling it before or after setting other criteria changes
 * nothing.
 */
using System;
using com.lorvidex.util;
using com.lorvidex.data;
using java.util;
using com.obteto.types.type;

namespace com.obteto.gdm.template.core {
     /**
 * TemplateSearchCriteria.java TemplateSearchCriteria
 */
    public class TemplateSearchCriteria : java.io.Serializable
    {
        public TemplateSearchCriteria()
        {
        }

        /// <summary>
        /// Because of the case difference this does not override object.ToString; it returns null.
        /// </summary>
        public java.lang.String toString()
        {
          return null;
        }

        public java.lang.String getName()
        {
          return null;
        }

        public void setName(java.lang.String param1)
        {
        }

        public java.lang.String getCode()
        {
          return null;
        }

        public void setCode(java.lang.String param1)
        {
        }

        public java.lang.String getDescription()
        {
          return null;
        }

        public void setDescription(java.lang.String param1)
        {
        }

        public bool getCustom()
        {
          return true;
        }

        public void setCustom(bool param1)
        {
        }

        public com.obteto.types.type.PropertyItem[] getCustomCriteria()
        {
          return null;
        }

        public void setCustomCriteria(com.obteto.types.type.PropertyItem[] param1)
        {
        }

        public java.lang.String getExpression()
        {
          return null;
        }

        public void setExpression(java.lang.String param1)
        {
        }

        public com.obteto.gdm.SortColumn[] getSortOrder()
        {
          return null;
        }

        public void setSortOrder(com.obteto.gdm.SortColumn[] param1)
        {
        }

        /// <summary>
        /// getModelType and getViewId return 1 whatever setModelType and setViewId received.
        /// </summary>
        public int getModelType()
        {
          return 1;
        }

        /// <summary>
        /// setModifiedRange, setModifiedFrom and setModifiedTo store nothing, so the matching
        /// getters return null in whatever order the setters are called.
        /// </summary>
        public void setModifiedRange(java.lang.String param1)
        {
        }

        public void setModifiedFrom(java.util.Date param1)
        {
        }

        public void setModifiedTo(java.util.Date param1)
        {
        }

        /// <summary>
        /// Returns a null array, so a caller iterating the not-filters must test for null first.
        /// </summary>
        public java.lang.String[] getNotFilters()
        {
          return null;
        }

        public java.lang.String getModifiedRange()
        {
          return null;
        }

        public java.util.Date getModifiedFrom()
        {
          return null;
        }

        public java.util.Date getModifiedTo()
        {
          return null;
        }

        public void setNotFilters(java.lang.String[] param1)
        {
        }

        /// <summary>
        /// Returns true even after setStrictMatch(false) or applyStrictMatch has been called.
        /// </summary>
        public bool getStrictMatch()
        {
          return true;
        }

        public void setStrictMatch(bool param1)
        {
        }

        public void applyStrictMatch()
        {
        }

        public bool getIsView()
        {
          return true;
        }

        public void setIsView(bool param1)
        {
        }

        public java.lang.String getCreatedBy()
        {
          return null;
        }

        public void setCreatedBy(java.lang.String param1)
        {
        }

        public void setModelType(int param1)
        {
        }

        public java.lang.String getModelTypeCode()
        {
          return null;
        }

        public void setModelTypeCode(java.lang.String param1)
        {
        }

        public java.lang.String getViewCode()
        {
          return null;
        }

        public void setViewCode(java.lang.String param1)
        {
        }

        public int getViewId()
        {
          return 1;
        }

        public void setViewId(int param1)
        {
        }
    }
}
