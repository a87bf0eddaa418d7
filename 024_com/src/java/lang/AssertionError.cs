/*
 * Defines an assertion error type under Error. Its eight constructors accept several argument
 * kinds, and each has an empty body that stores nothing.
 */
using System;

namespace java.lang
{
    public class AssertionError : Error
    {
        public AssertionError() { }
        public AssertionError(Object p1) { }
        public AssertionError(bool p1) { }
        public AssertionError(char p1) { }
        public AssertionError(int p1) { }
        public AssertionError(long p1) { }
        public AssertionError(float p1) { }
        public AssertionError(double p1) { }
    }
}
