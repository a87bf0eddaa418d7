/*
 * Pairs a ForwardContract with a reason string and can be built empty, from a contract and a
 * reason, or from another instance. The class declares no fields, so setContract and setReason
 * store nothing and both getters return null.
 */
using System;
using com.lorvidex.util;
using com.lorvidex.data;
using java.util;

namespace com.lorvidex.curve {
    /**
 * FailedValidation.java FailedValidation contract object
 */
    public class FailedValidation
    {
        public FailedValidation(FailedValidation param1)
        {
        }

        public FailedValidation(ForwardContract param1, java.lang.String param2)
        {
        }

        public FailedValidation()
        {
        }

        /// <summary>
        /// Because of the case difference this is a separate method from object.ToString, so string
        /// formatting does not call it; it returns null.
        /// </summary>
        public java.lang.String toString()
        {
          return null;
        }

        public com.lorvidex.curve.ForwardContract getContract()
        {
          return null;
        }

        public void setContract(com.lorvidex.curve.ForwardContract param1)
        {
        }

        public java.lang.String getReason()
        {
          return null;
        }

        public void setReason(java.lang.String param1)
        {
        }


    }
}
