/*
 * Holds build metadata: tag, revision, date, number, and the POM name and version. It uses void
 * setters and string getters. Nothing is stored, so every getter returns null even after its
 * setter has run.
 */
namespace com.obteto.application
{
    public class ApplicationInformation
    {
        public ApplicationInformation()
        {}
        public void setBuildTag(java.lang.String buildTag)
        {}
        public java.lang.String getBuildTag()
        {
            return null;
        }
        public java.lang.String getPomVersion()
        {
            return null;
        }
        public void setPomVersion(java.lang.String pomVersion)
        {}
        public void setPomName(java.lang.String pomName)
        {}
        public java.lang.String getBuildRevision()
        {
            return null;
        }
        public void setBuildRevision(java.lang.String buildRevision)
        {}
        public java.lang.String getPomName()
        {
            return null;
        }
        /// <summary>
        /// Takes a class loader and does nothing with it. No property is filled from it, and the
        /// getters still return null.
        /// </summary>
        public void withClassLoader(java.lang.ClassLoader classLoader)
        {}
        /// <summary>
        /// Takes a Properties object and reads no key from it. None of the build fields change as a
        /// result.
        /// </summary>
        public void withProperties(java.util.Properties properties)
        {}
        public void setBuildDate(java.lang.String buildDate)
        {}
        public java.lang.String getBuildDate()
        {
            return null;
        }
        public void setBuildNumber(java.lang.String buildNumber)
        {}
        public java.lang.String getBuildNumber()
        {
            return null;
        }
    }
}
