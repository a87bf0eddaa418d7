/*
 * Implements TransformActions with lookups of Transform and TransformInfo by id, URI or category,
 * or all at once, plus the versions for a URI. It also applies a transform to a string and updates
 * and deletes transforms. The class keeps no state: each lookup, update and apply method returns
 * null and each delete method does nothing, so a get after an update does not return the updated
 * object. getAllTransforms and getAllTransformCategories return null rather than empty arrays, so
 * callers must check before iterating.
 */
using System;
using com.lorvidex.util;
using com.lorvidex.data;
using java.util;

namespace com.obteto.transform {
    public class TransformActionsService : TransformActions {
        public com.obteto.transform.Transform getTransform (int p1)
        {
          return null;
        }

        /// <summary>
        /// Returns a null array for any id array, empty or null ones included.
        /// </summary>
        public com.obteto.transform.Transform[] getTransforms (java.lang.Integer[] p1)
        {
          return null;
        }

        public com.obteto.transform.Transform getTransformForURI (java.lang.String p1)
        {
          return null;
        }

        public com.obteto.transform.Transform[] getTransformsForURIs (java.lang.String[] p1)
        {
          return null;
        }

        public com.obteto.transform.TransformInfo[] getTransformVersions (java.lang.String p1)
        {
          return null;
        }

        public com.obteto.transform.TransformInfo[] getTransformInfosForURIs (java.lang.String[] p1)
        {
          return null;
        }

        public com.obteto.transform.TransformInfo[] getTransformInfos (java.lang.Integer[] p1)
        {
          return null;
        }

        public com.obteto.transform.TransformInfo getTransformInfoForURI (java.lang.String p1)
        {
          return null;
        }

        public com.obteto.transform.TransformInfo getTransformInfo (int p1)
        {
          return null;
        }

        /// <summary>
        /// The delete methods have empty bodies, so after deleteTransformsForURIs, deleteTransform
        /// or deleteTransforms the get methods behave exactly as before.
        /// </summary>
        public void deleteTransformsForURIs (java.lang.String[] p1)
        {
        }

        public com.obteto.transform.Transform[] getAllTransforms ()
        {
          return null;
        }

        public com.obteto.transform.TransformInfo[] getAllTransformInfos ()
        {
          return null;
        }

        /// <summary>
        /// Both apply methods return null for any input string and do not echo the input back, so a
        /// caller using the result as the transformed text must test for null.
        /// </summary>
        public java.lang.String applyTransformForURI (java.lang.String p1, java.lang.String p2)
        {
          return null;
        }

        public java.lang.String applyTransform (com.obteto.transform.Transform p1, java.lang.String p2)
        {
          return null;
        }

        public java.lang.String[] getAllTransformCategories ()
        {
          return null;
        }

        public com.obteto.transform.Transform[] getTransformsForCategory (java.lang.String p1)
        {
          return null;
        }

        /// <summary>
        /// updateTransform, updateTransforms and updateTransformInfo return null, not the object
        /// passed in, so code that replaces its reference with the result loses it.
        /// </summary>
        public com.obteto.transform.Transform updateTransform (com.obteto.transform.Transform p1)
        {
          return null;
        }

        public com.obteto.transform.Transform[] updateTransforms (com.obteto.transform.Transform[] p1)
        {
          return null;
        }

        public com.obteto.transform.TransformInfo updateTransformInfo (com.obteto.transform.TransformInfo p1)
        {
          return null;
        }

        public void deleteTransform (int p1)
        {
        }

        public void deleteTransforms (java.lang.Integer[] p1)
        {
        }


    }
}
