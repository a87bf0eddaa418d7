/*
 * TransformInfo holds a transform's metadata: id, name, code, URI, description, system and
 * versioning flags, category, modified by, modified date and reason, version and format id. The
 * class declares no fields, so the twelve-argument constructor and every setter keep nothing.
 * Getters return 1 for getId, getVersion and getFormatId, true for getIsSystem and
 * getEnableVersioning, and null for the rest.
 */
using System;
using com.lorvidex.util;
using com.lorvidex.data;
using java.util;

namespace com.obteto.transform {
    public class TransformInfo : java.io.Serializable
    {
        public TransformInfo(int param1, java.lang.String param2, java.lang.String param3, java.lang.String param4, java.lang.String param5, int param6, bool param7, int param8, java.util.Date param9, java.lang.String param10, java.lang.String param11, bool param12)
        {
        }

        public TransformInfo()
        {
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

        public void setId(int param1)
        {
        }

        /// <summary>
        /// Returns null for any source, so a.copyFrom(b).getName() throws NullReferenceException
        /// and a itself is left unchanged.
        /// </summary>
        public com.obteto.transform.TransformInfo copyFrom(com.obteto.transform.TransformInfo param1)
        {
          return null;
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
        /// getIsSystem and getEnableVersioning return true even after being set to false.
        /// </summary>
        public bool getIsSystem()
        {
          return true;
        }

        public void setUri(java.lang.String param1)
        {
        }

        public void setIsSystem(bool param1)
        {
        }

        public java.lang.String getModifiedReason()
        {
          return null;
        }

        public void setModifiedReason(java.lang.String param1)
        {
        }

        public void setCategory(java.lang.String param1)
        {
        }

        public void setModifiedBy(java.lang.String param1)
        {
        }

        public java.lang.String getCategory()
        {
          return null;
        }

        public java.lang.String getModifiedBy()
        {
          return null;
        }

        /// <summary>
        /// Returns 1 whatever setVersion received, so after setVersion(getVersion() + 1) the
        /// version still reads back as 1.
        /// </summary>
        public int getVersion()
        {
          return 1;
        }

        public java.util.Date getModifiedDate()
        {
          return null;
        }

        public void setModifiedDate(java.util.Date param1)
        {
        }

        public void setVersion(int param1)
        {
        }

        public int getFormatId()
        {
          return 1;
        }

        public bool getEnableVersioning()
        {
          return true;
        }

        public void setFormatId(int param1)
        {
        }

        public void setEnableVersioning(bool param1)
        {
        }


    }
}
