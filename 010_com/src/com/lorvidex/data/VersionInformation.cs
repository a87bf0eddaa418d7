/*
 * Serializable version metadata: name, version number, version state, modifier, modified date and
 * reason. It has fluent setters and plain getters. No field stores anything. String getters return
 * null, the int getters return 1, and each setter returns null instead of the instance.
 */
namespace com.lorvidex.data
{
    public class VersionInformation : java.io.Serializable
    {
        /// <summary>
        /// The version state is a plain int with three named values: 0, 1 and 2. Nothing checks
        /// that setVersionState receives one of them.
        /// </summary>
        public const int STATE_DEVELOPMENT = 0;
        public const int STATE_TEST = 1;
        public const int STATE_PRODUCTION = 2;
        public VersionInformation()
        {}
        public java.lang.String toString()
        {
            return null;
        }
        public java.lang.String getName()
        {
            return null;
        }
        public VersionInformation setName(java.lang.String name)
        {
            return null;
        }
        /// <summary>
        /// Returns 1 whatever setVersion was given, so comparing two instances by version always
        /// finds them equal.
        /// </summary>
        public int getVersion()
        {
            return 1;
        }
        public VersionInformation setVersion(int version)
        {
            return null;
        }
        /// <summary>
        /// Returns 1, the value of STATE_TEST, regardless of any earlier setVersionState call.
        /// </summary>
        public int getVersionState()
        {
            return 1;
        }
        public VersionInformation setModifiedBy(java.lang.String modifiedBy)
        {
            return null;
        }
        /// <summary>
        /// There is no setModifiedDate in this class, and this getter returns null.
        /// </summary>
        public java.lang.String getModifiedDate()
        {
            return null;
        }
        public VersionInformation setVersionState(int versionState)
        {
            return null;
        }
        public java.lang.String getModifiedBy()
        {
            return null;
        }
        public VersionInformation setModifiedReason(java.lang.String modifiedReason)
        {
            return null;
        }
        public java.lang.String getModifiedReason()
        {
            return null;
        }
    }
}
