/*
 * Transform extends TransformInfo with content, a transformation string and a filename. Neither
 * class declares fields, so setContent, setFilename and setDecodedContents store nothing.
 * getContent, getTransformation, getFilename and copyFrom return null whatever was set before.
 */
using System;
using com.lorvidex.util;
using com.lorvidex.data;
using java.util;

namespace com.obteto.transform {
    /**
    * Transform.cs Transform object
    */
    public class Transform : TransformInfo
    {
        public Transform()
        {
        }

        public java.lang.String getContent()
        {
          return null;
        }

        public com.obteto.transform.Transform copyFrom(com.obteto.transform.Transform param1)
        {
          return null;
        }

        public java.lang.String getTransformation()
        {
          return null;
        }

        public java.lang.String getFilename()
        {
          return null;
        }

        public void setContent(java.lang.String param1)
        {
        }

        public void setFilename(java.lang.String param1)
        {
        }

        public void setDecodedContents(java.lang.String param1)
        {
        }


    }
}
