/*
 * Declares a builder whose build method ignores both arguments and does nothing.
 */
using System;

namespace java.text
{
    public class RBTableBuilder
    {
        public void build(java.lang.String p1, int p2) { }
    }
}
