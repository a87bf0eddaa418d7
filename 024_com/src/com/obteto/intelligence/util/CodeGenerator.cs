/*
 * A generator entry point and namespace writers that produce nothing: main ignores its arguments,
 * and writeNameSpaces and writeNameSpace return without writing any output.
 */
using System;

namespace com.obteto.intelligence.util
{
    public class CodeGenerator
    {
        public CodeGenerator()
        {
        }
        public static void main(java.lang.String[] p1)
        {
        }
        public void writeNameSpaces()
        {
        }
        public void writeNameSpace(java.lang.String p1, java.lang.String p2, java.lang.String p3, java.lang.String[] p4)
        {
        }
    }
}
