/*
 * Gates operations through check methods that return normally to allow and throw to deny.
 * Permission decisions go to java.security.AccessController, and the remaining queries return
 * fixed values.
 */
using System;

namespace java.lang
{
    /// <summary>
    /// Signature-only declaration; both checkPermission overloads ask AccessController, which denies
    /// every permission; every other check method returns without throwing.
    /// </summary>
    public class SecurityManager
    {
        public SecurityManager() { }

        public void checkPackageAccess(String p1) { }
        /// <summary>
        /// p2 is not forwarded, so both overloads reach the same AccessController call and give the
        /// same outcome for the same permission.
        /// </summary>
        public void checkPermission(java.security.Permission p1, Object p2) { java.security.AccessController.checkPermission(p1); }
        public void checkPermission(java.security.Permission p1) { java.security.AccessController.checkPermission(p1); }
        public void checkCreateClassLoader() { }
        public void checkPropertiesAccess() { }
        public void checkPropertyAccess(String p1) { }
        /// <summary>
        /// Returns null rather than a group, so a caller deriving a thread group from this must
        /// handle null.
        /// </summary>
        public ThreadGroup getThreadGroup() { return null; }
        public void checkAccess(Thread p1) { }
        public void checkAccess(ThreadGroup p1) { }
        public void checkExit(int p1) { }
        public void checkLink(String p1) { }
        public void checkDelete(String p1) { }
        public void checkExec(String p1) { }
        public void checkRead(String p1, Object p2) { }
        public void checkRead(String p1) { }
        public void checkRead(java.io.FileDescriptor p1) { }
        public void checkWrite(String p1) { }
        public void checkWrite(java.io.FileDescriptor p1) { }
        public void checkConnect(String p1, int p2) { }
        public void checkConnect(String p1, int p2, Object p3) { }
        public void checkSetFactory() { }
        public void checkSecurityAccess(String p1) { }
        public void checkAccept(String p1, int p2) { }
        public void checkListen(int p1) { }
        public void checkAwtEventQueueAccess() { }
        public void checkPackageDefinition(String p1) { }
        public void checkPrintJobAccess() { }
        public void checkSystemClipboardAccess() { }
        /// <summary>
        /// Returns true for every object, so each top-level window query is answered yes.
        /// </summary>
        public bool checkTopLevelWindow(Object p1) { return true; }
        /// <summary>
        /// Reports true whether or not a check is running.
        /// </summary>
        public bool getInCheck() { return true; }
        /// <summary>
        /// Returns null. Because the two-argument checkPermission drops p2, passing this value
        /// there changes nothing.
        /// </summary>
        public Object getSecurityContext() { return null; }
    }
}
