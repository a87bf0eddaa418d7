/*
 * Declares a ClassFormatError subtype whose two constructors drop the optional message.
 */
using System;

namespace java.lang
{
    public class UnsupportedClassVersionError : ClassFormatError
    {
        public UnsupportedClassVersionError() { }
        public UnsupportedClassVersionError(String p1) { }
    }
}
