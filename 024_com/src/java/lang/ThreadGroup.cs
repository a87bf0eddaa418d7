/*
 * Models a named thread group with an optional parent. The constructors keep neither name nor
 * parent, so getName and getParent return null, counts and enumerate return 1, predicates return
 * true and control methods do nothing.
 */
using System;

namespace java.lang
{
    public class ThreadGroup
    {
        public ThreadGroup(String p1) { }
        public ThreadGroup(ThreadGroup p1, String p2) { }

        public void uncaughtException(Thread p1, Throwable p2) { }
        public String toString() { return null; }
        public String getName() { return null; }
        public ThreadGroup getParent() { return null; }
        public void setDaemon(bool p1) { }
        public int activeCount() { return 1; }
        public void checkAccess() { }
        public void destroy() { }
        /// <summary>
        /// Returns 1 without writing to p1. A caller that then reads p1[0] gets whatever was there
        /// before, which is null for a fresh array.
        /// </summary>
        public int enumerate(Thread[] p1, bool p2) { return 1; }
        public int enumerate(Thread[] p1) { return 1; }
        public int enumerate(ThreadGroup[] p1, bool p2) { return 1; }
        public int enumerate(ThreadGroup[] p1) { return 1; }
        public int getMaxPriority() { return 1; }
        public void interrupt() { }
        public bool isDaemon() { return true; }
        public void resume() { }
        public void stop() { }
        public void suspend() { }
        public int activeGroupCount() { return 1; }
        public bool allowThreadSuspension(bool p1) { return true; }
        public void list() { }
        /// <summary>
        /// Returns true for any group, null included.
        /// </summary>
        public bool parentOf(ThreadGroup p1) { return true; }
        public void setMaxPriority(int p1) { }
    }
}
