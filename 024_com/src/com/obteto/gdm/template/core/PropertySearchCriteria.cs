/*
 * Carries property search criteria: property items, an expression, sort columns, model URIs,
 * template id and code, dataset package code, a collection property and view settings. No fields
 * are declared, so every setter discards its argument. Each getter returns a fixed value whatever
 * was set: null for references, 1 for getTemplateId and true for the bool flags. Setting a value
 * and reading it back, for example setModelUris then getModelUris, gives null rather than the
 * array passed in.
 */
using System;
using System.Collections.Generic;
using com.lorvidex.util;
using com.lorvidex.data;
using java.util;
using com.obteto.types.type;

namespace com.obteto.gdm.template.core {
     /**
 * PropertySearchCriteria.java PropertySearchCriteria
 */
    public class PropertySearchCriteria : java.io.Serializable
    {
        /// <summary>
        /// The copy constructor reads nothing from param1, so a null source does not throw.
        /// </summary>
        public PropertySearchCriteria(PropertySearchCriteria param1)
        {
        }

        public PropertySearchCriteria()
        {
        }

        /// <summary>
        /// Because of the case difference this does not override object.ToString; it returns null.
        /// </summary>
        public java.lang.String toString()
        {
          return null;
        }

        public com.obteto.types.type.PropertyItem[] getProperties()
        {
          return null;
        }

        public void setProperties(com.obteto.types.type.PropertyItem[] param1)
        {
        }

        public java.lang.String getDatasetPackageCode()
        {
          return null;
        }

        /// <summary>
        /// getCustom, getOnlyModels and getIsView all return true whatever their setters received.
        /// </summary>
        public bool getCustom()
        {
          return true;
        }

        public void setCustom(bool param1)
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

        public java.lang.String getModelUri()
        {
          return null;
        }

        public void setModelUri(java.lang.String param1)
        {
        }

        /// <summary>
        /// getModelUris returns a null array and modelUris returns a null List; neither reflects
        /// setModelUris or setModelUri.
        /// </summary>
        public java.lang.String[] getModelUris()
        {
          return null;
        }

        public int getTemplateId()
        {
          return 1;
        }

        public java.lang.String getTemplateCode()
        {
          return null;
        }

        public void setTemplateCode(java.lang.String param1)
        {
        }

        public void setDatasetPackageCode(java.lang.String param1)
        {
        }

        public java.util.List modelUris()
        {
          return null;
        }

        public void setTemplateId(int param1)
        {
        }

        public bool getOnlyModels()
        {
          return true;
        }

        public void setOnlyModels(bool param1)
        {
        }

        public bool getIsView()
        {
          return true;
        }

        public void setIsView(bool param1)
        {
        }

        public com.obteto.gdm.template.core.TemplateView getTemplateView()
        {
          return null;
        }

        /// <summary>
        /// setTemplateViewLocal and setViewTemplatesLocal discard their arguments, so
        /// getTemplateView and getViewTemplates still return null.
        /// </summary>
        public void setTemplateViewLocal(com.obteto.gdm.template.core.TemplateView param1)
        {
        }

        public com.obteto.gdm.template.core.Template[] getViewTemplates()
        {
          return null;
        }

        public void setViewTemplatesLocal(com.obteto.gdm.template.core.Template[] param1)
        {
        }

        public void setModelUris(java.lang.String[] param1)
        {
        }

        public java.lang.String getCollectionProperty()
        {
          return null;
        }

        public void setCollectionProperty(java.lang.String param1)
        {
        }


    }
}
