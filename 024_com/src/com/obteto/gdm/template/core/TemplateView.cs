/*
 * TemplateView is a Template subtype that adds two static helpers: a property lookup by id over an
 * array and a view lookup by index over a collection. Both return null for any input, as do the
 * lookups it inherits.
 */
using System;
using com.lorvidex.util;
using com.lorvidex.data;
using java.util;

namespace com.obteto.gdm.template.core {
     /**
 * TemplateView.java TemplateView represents template view object
 */
    public class TemplateView : Template, java.io.Serializable
    {
        public TemplateView()
        {
        }

        public static com.obteto.gdm.template.core.TemplateProperty getTemplatePropertyById(com.obteto.gdm.template.core.TemplateProperty[] param1, int param2)
        {
          return null;
        }

        public static com.obteto.gdm.template.core.TemplateView getTemplateViewForIndex(java.util.Collection param1, int param2)
        {
          return null;
        }
    }
}
