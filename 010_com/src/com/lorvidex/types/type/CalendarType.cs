/*
 * Describes a serializable calendar type by name, code, description, detail, system flag and base
 * type id, but stores none of them: getters return null, isSystem returns true, getBaseTypeId
 * returns 1 and every setter returns null.
 */
using System;
using java.io;
using String = java.lang.String;

namespace com.lorvidex.types.type
{
	public class CalendarType : java.io.Serializable
	{
        public String getName()
        {
            return null;
        }

        /// <summary>
        /// Returns null instead of this instance, so setName(n).setCode(c) throws
        /// NullReferenceException on the second call.
        /// </summary>
        public CalendarType setName(String name)
        {
            return null;
        }

        public String getCode()
        {
            return null;
        }

        public String getDescription()
        {
            return null;
        }

        public CalendarType setCode(String code)
        {
            return null;
        }

        public CalendarType setDescription(String description)
        {
            return null;
        }

        /// <summary>
        /// True even after setSystem(false).
        /// </summary>
        public Boolean isSystem()
        {
            return true;
        }

        public int getBaseTypeId()
        {
            return 1;
        }

        public CalendarType setSystem(Boolean system)
        {
            return null;
        }

        public CalendarType setDetail(String detail)
        {
            return null;
        }

        public CalendarType setBaseTypeId(int baseTypeId)
        {
            return null;
        }

        public String getDetail()
        {
            return null;
        }
    }
}
