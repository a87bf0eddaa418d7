/*
 * Template extends TemplateInfo with properties, child templates and views. It offers static and
 * instance lookups of properties by name across a template, its views, its collections and its
 * parent chain, plus searches for children and templates by id or code. Neither class declares
 * fields, so setProperties, setChildTemplates and setViews keep nothing. Every lookup and every
 * array or collection getter returns null and both bool checks return true, so foreach over
 * getProperties() throws NullReferenceException before the first item.
 */
using System;
using com.lorvidex.util;
using com.lorvidex.data;
using java.util;

namespace com.obteto.gdm.template.core {
     /**
 * Template.java Template object
 */
    public class Template : TemplateInfo, java.io.Serializable
    {
        /// <summary>
        /// Nothing is read from param1 and it is not passed to TemplateInfo's copy constructor;
        /// TemplateInfo's parameterless constructor runs instead.
        /// </summary>
        public Template(Template param1)
        {
        }

        public Template()
        {
        }

        public com.obteto.gdm.template.core.TemplateProperty[] getProperties()
        {
          return null;
        }

        public void setProperties(com.obteto.gdm.template.core.TemplateProperty[] param1)
        {
        }

        public java.util.Collection properties()
        {
          return null;
        }

        /// <summary>
        /// Returns null whatever the source, so chaining a call on the result, such as
        /// t.copyFrom(s).getProperties(), throws NullReferenceException.
        /// </summary>
        public com.obteto.gdm.template.core.Template copyFrom(com.obteto.gdm.template.core.Template param1)
        {
          return null;
        }

        /// <summary>
        /// Both getPropertyByName overloads return null for any container and name, so a present
        /// name and a missing one give the same result.
        /// </summary>
        public static com.obteto.gdm.template.core.TemplateProperty getPropertyByName(java.util.Collection param1, java.lang.String param2)
        {
          return null;
        }

        public static com.obteto.gdm.template.core.TemplateProperty getPropertyByName(com.obteto.gdm.template.core.TemplateProperty[] param1, java.lang.String param2)
        {
          return null;
        }

        /// <summary>
        /// Returns null whether or not the name exists anywhere in the hierarchy, and also when the
        /// template argument is null.
        /// </summary>
        public static com.obteto.gdm.template.core.TemplateProperty findPropertyInHierarchy(com.obteto.gdm.template.core.Template param1, java.lang.String param2)
        {
          return null;
        }

        public java.util.Collection childTemplates()
        {
          return null;
        }

        public java.util.Collection views()
        {
          return null;
        }

        public com.obteto.gdm.template.core.Template[] getChildTemplates()
        {
          return null;
        }

        public void setChildTemplates(com.obteto.gdm.template.core.Template[] param1)
        {
        }

        public com.obteto.gdm.template.core.TemplateView[] getViews()
        {
          return null;
        }

        public void setViews(com.obteto.gdm.template.core.TemplateView[] param1)
        {
        }

        public static com.obteto.gdm.template.core.TemplateView getTemplateViewByCode(com.obteto.gdm.template.core.TemplateView[] param1, java.lang.String param2)
        {
          return null;
        }

        public static com.obteto.gdm.template.core.TemplateProperty[] getCollectionProperties(com.obteto.gdm.template.core.TemplateProperty[] param1)
        {
          return null;
        }

        public static com.obteto.gdm.template.core.TemplateProperty[] getPropertiesWithoutCollection(com.obteto.gdm.template.core.TemplateProperty[] param1)
        {
          return null;
        }

        public static com.obteto.gdm.template.core.TemplateProperty getPropertyInCollection(com.obteto.gdm.template.core.TemplateProperty[] param1, java.lang.String param2)
        {
          return null;
        }

        /// <summary>
        /// The four instance find methods do not use this object; like the static ones, they read
        /// no argument and return null.
        /// </summary>
        public com.obteto.gdm.template.core.TemplateProperty findPropertyInTemplateAndView(com.obteto.gdm.template.core.Template param1, java.lang.String param2)
        {
          return null;
        }

        public com.obteto.gdm.template.core.TemplateProperty findPropertyInTemplateAndOtherViews(com.obteto.gdm.template.core.Template param1, com.obteto.gdm.template.core.Template param2, java.lang.String param3)
        {
          return null;
        }

        public com.obteto.gdm.template.core.TemplateProperty findPropertyInTemplateAndViews(com.obteto.gdm.template.core.Template param1, com.obteto.gdm.template.core.TemplateView[] param2, java.lang.String param3)
        {
          return null;
        }

        public com.obteto.gdm.template.core.TemplateProperty findPropertyInTemplateAndViewInCollection(com.obteto.gdm.template.core.Template param1, java.lang.String param2)
        {
          return null;
        }

        public static com.obteto.gdm.template.core.TemplateProperty findPropertyInTemplateViews(com.obteto.gdm.template.core.Template param1, java.lang.String param2)
        {
          return null;
        }

        /// <summary>
        /// Returns true for any template and name, a null template included, so a duplicate check
        /// built on it reports a duplicate every time.
        /// </summary>
        public static bool isPropertyDuplicateInTemplateAndView(com.obteto.gdm.template.core.Template param1, java.lang.String param2)
        {
          return true;
        }

        public static com.obteto.gdm.template.core.TemplateProperty findPropertyInParentTemplatesAndViews(com.obteto.gdm.template.core.Template param1, java.lang.String param2)
        {
          return null;
        }

        /// <summary>
        /// getAllIdsInHierarchy and getFilterPropertyNames return null arrays, not empty ones, so
        /// reading Length on their results throws.
        /// </summary>
        public java.lang.Integer[] getAllIdsInHierarchy(com.obteto.gdm.template.core.Template param1)
        {
          return null;
        }

        public java.lang.String[] getFilterPropertyNames(com.obteto.gdm.template.core.TemplateProperty[] param1)
        {
          return null;
        }

        /// <summary>
        /// Returns true for any template and any TemplateInfo array, empty or null.
        /// </summary>
        public static bool isTemplateIdExists(com.obteto.gdm.template.core.Template param1, com.obteto.gdm.template.core.TemplateInfo[] param2)
        {
          return true;
        }

        /// <summary>
        /// Both findChild overloads return null for any id, and the child list from
        /// getChildTemplates is null as well.
        /// </summary>
        public static com.obteto.gdm.template.core.Template findChild(com.obteto.gdm.template.core.Template param1, int param2)
        {
          return null;
        }

        public static com.obteto.gdm.template.core.Template findChild(com.obteto.gdm.template.core.Template[] param1, int param2)
        {
          return null;
        }

        /// <summary>
        /// Returns null for any collection and index, including negative or past-the-end indexes,
        /// without throwing.
        /// </summary>
        public static com.obteto.gdm.template.core.Template getTemplateForIndex(java.util.Collection param1, int param2)
        {
          return null;
        }

        public static com.obteto.gdm.template.core.Template findTemplateInHierarchy(com.obteto.gdm.template.core.Template param1, java.lang.String param2)
        {
          return null;
        }
    }
}
