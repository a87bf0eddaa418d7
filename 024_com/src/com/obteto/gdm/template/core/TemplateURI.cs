/*
 * TemplateURI is a BaseURI built from a string or with no arguments, with getters for a template
 * code and a template property name. The string constructor does not pass its argument to BaseURI,
 * and both getters and the static array conversion return null.
 */
using System;
using com.lorvidex.util;
using com.lorvidex.data;
using java.util;
using com.obteto.transform;

namespace com.obteto.gdm.template.core {
    /**
    * TemplateURI.java TemplateURI represents template object identifier URI
    */
    public class TemplateURI : BaseURI
    {
        public TemplateURI(java.lang.String param1)
        {
        }

        public TemplateURI()
        {
        }

        public static TemplateURI[] toURI(java.lang.String[] param1)
        {
            return null;
        }

        public java.lang.String getTemplateCode()
        {
          return null;
        }

        public java.lang.String getTemplatePropertyName()
        {
          return null;
        }
    }
}
