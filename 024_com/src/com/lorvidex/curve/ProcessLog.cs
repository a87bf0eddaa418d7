/*
 * Collects messages at four severities, coded 1 to 4 by the MSG_ constants, and has a debug-mode
 * switch. The class declares no fields, so logged messages and the debug flag are not kept.
 * hasErrors and isDebugMode return true before or after any calls, and toString returns null.
 */
using System;

namespace com.lorvidex.curve {
    /**
 * ProcessLog.java ProcessLog log object
 */
    public class ProcessLog : java.io.Serializable
    {
        public const int MSG_ERROR = 1;

        public const int MSG_WARNING = 2;

        public const int MSG_INFO = 3;

        public const int MSG_TEST_FAIL = 4;

        public ProcessLog(java.lang.String param1)
        {
        }

        public ProcessLog()
        {
        }

        public java.lang.String toString()
        {
          return null;
        }

        public void logWarning(java.lang.String param1)
        {
        }

        public bool hasErrors()
        {
          return true;
        }

        public void logMessage(java.lang.String param1)
        {
        }

        public void logError(java.lang.String param1)
        {
        }

        public void logTestFailure(java.lang.String param1)
        {
        }

        public void logDebugMessage(java.lang.String param1)
        {
        }

        public bool isDebugMode()
        {
          return true;
        }

        public void setDebugMode(bool param1)
        {
        }


    }
}
