/*
 * Declares a LinkageError subtype; both constructors ignore any message.
 */
using System;

namespace java.lang
{
    public class UnsatisfiedLinkError : LinkageError
    {
        public UnsatisfiedLinkError() { }
        public UnsatisfiedLinkError(String p1) { }
    }
}
