/*
 * TransformURI is a BaseURI built from a string or with no arguments, with getName and getCode
 * getters. The string constructor does not pass its argument to BaseURI, and both getters return
 * null.
 */
using System;
using com.lorvidex.util;
using com.lorvidex.data;
using java.util;


namespace com.obteto.transform {
    /**
    * TransformURI.java TransformURI represents transform object identifier URI
    */
    public class TransformURI : BaseURI
    {
        public TransformURI(java.lang.String param1)
        {
        }

        public TransformURI()
        {
        }

        public java.lang.String getName()
        {
          return null;
        }

        public java.lang.String getCode()
        {
          return null;
        }
    }
}
