/*
 * ModelProperty pairs a model with a template, a description and an array of ModelPropertyValue
 * entries. The model is held as a ModelInfo, a uri and a name, and the template as a TemplateInfo
 * and a name. Setters discard their values, and getters return the default of their type.
 * getProperties gives null and properties() the default collection, even after setProperties.
 */
using System;

namespace com.obteto.gdm.model
{
    /// <summary>
    /// Serializable and declares no fields.
    /// </summary>
    public class ModelProperty : java.io.Serializable
    {
        public ModelProperty()
        {
        }

        public ModelPropertyValue[] getProperties()
        {
            return default(ModelPropertyValue[]);
        }

        public void setProperties(ModelPropertyValue[] p1)
        {
        }

        public java.util.Collection properties()
        {
            return default(java.util.Collection);
        }

        public java.lang.String getDescription()
        {
            return default(java.lang.String);
        }

        public void setDescription(java.lang.String p1)
        {
        }

        public java.lang.String getModelUri()
        {
            return default(java.lang.String);
        }

        public void setModelUri(java.lang.String p1)
        {
        }

        /// <summary>
        /// Returns the default ModelInfo value even after setModel. getTemplate likewise ignores
        /// setTemplate.
        /// </summary>
        public ModelInfo getModel()
        {
            return default(ModelInfo);
        }

        public void setTemplate(com.obteto.gdm.template.core.TemplateInfo p1)
        {
        }

        public com.obteto.gdm.template.core.TemplateInfo getTemplate()
        {
            return default(com.obteto.gdm.template.core.TemplateInfo);
        }

        /// <summary>
        /// Static. Returns null, not one ModelInfo per entry, and an empty input also gives null.
        /// </summary>
        public static ModelInfo[] getModels(ModelProperty[] p1)
        {
            return default(ModelInfo[]);
        }

        public void setModel(ModelInfo p1)
        {
        }

        public java.lang.String getTemplateName()
        {
            return default(java.lang.String);
        }

        public void setTemplateName(java.lang.String p1)
        {
        }

        public java.lang.String getModelName()
        {
            return default(java.lang.String);
        }

        public void setModelName(java.lang.String p1)
        {
        }
    }
}
