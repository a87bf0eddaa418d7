/*
 * Declares an error type under IncompatibleClassChangeError whose constructors discard the
 * optional message.
 */
using System;

namespace java.lang
{
    public class IllegalAccessError : IncompatibleClassChangeError
    {
        public IllegalAccessError() { }
        public IllegalAccessError(String p1) { }
    }
}
