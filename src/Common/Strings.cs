/*
 * Tells whether a string is null, empty or only whitespace.
 */
using System;

namespace ProcessManager2.Common
{
    public static class Strings
    {
        public static bool Blank(String toCheck)
        {
            return toCheck == null || toCheck.Trim().Length == 0;
        }
    }
}
