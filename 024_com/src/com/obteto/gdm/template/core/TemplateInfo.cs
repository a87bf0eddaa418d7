/*
 * TemplateInfo carries a template's identity and metadata: id, name, code, URI, description,
 * parent id and parent template, model type, default property, modified date, creator and abstract
 * flag. The class declares no fields, so the nine-argument constructor stores none of its
 * arguments. Getters return fixed values: 1 for getId, getParentId and getModelTypeId, true for
 * getIsAbstract and null for the rest. Setters and copy discard their arguments, so any two
 * instances give equal results from every getter.
 */
using System;
using com.lorvidex.util;
using com.lorvidex.data;
using java.util;

namespace com.obteto.gdm.template.core {
     /**
 * TemplateInfo.java TemplateInfo represents basic template object information
 */
    public class TemplateInfo : java.io.Serializable
    {
        /// <summary>
        /// The copy constructor reads nothing from param1, so a null source is accepted.
        /// </summary>
        public TemplateInfo(TemplateInfo param1)
        {
        }

        public TemplateInfo(int param1, java.lang.String param2, java.lang.String param3, java.lang.String param4, int param5, java.lang.String param6, com.obteto.gdm.template.core.Template param7, java.util.Date param8, bool param9)
        {
        }

        public TemplateInfo()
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

        public int getId()
        {
          return 1;
        }

        public void setName(java.lang.String param1)
        {
        }

        /// <summary>
        /// The body is empty, so after t.copy(s) the getters of t return the same constants as
        /// before.
        /// </summary>
        public void copy(com.obteto.gdm.template.core.TemplateInfo param1)
        {
        }

        public com.obteto.types.type.ModelType getType()
        {
          return null;
        }

        public void setId(int param1)
        {
        }

        public java.lang.String getCode()
        {
          return null;
        }

        public void setCode(java.lang.String param1)
        {
        }

        public java.lang.String getUri()
        {
          return null;
        }

        public java.lang.String getDescription()
        {
          return null;
        }

        public void setDescription(java.lang.String param1)
        {
        }

        /// <summary>
        /// getParentId returns 1 but getParentTemplate returns null, so code walking up the
        /// hierarchy must not assume that a parent object exists because a parent id is set.
        /// </summary>
        public int getParentId()
        {
          return 1;
        }

        public void setUri(java.lang.String param1)
        {
        }

        public void setParentId(int param1)
        {
        }

        public java.util.Date getModifiedDate()
        {
          return null;
        }

        public void setModifiedDate(java.util.Date param1)
        {
        }

        public int getModelTypeId()
        {
          return 1;
        }

        public java.lang.String getDefaultProperty()
        {
          return null;
        }

        public com.obteto.gdm.template.core.Template getParentTemplate()
        {
          return null;
        }

        public bool getIsAbstract()
        {
          return true;
        }

        public void setDefaultProperty(java.lang.String param1)
        {
        }

        public void setModelTypeId(int param1)
        {
        }

        public java.lang.String getCreatedBy()
        {
          return null;
        }

        public void setCreatedBy(java.lang.String param1)
        {
        }

        public void setIsAbstract(bool param1)
        {
        }


    }
}
