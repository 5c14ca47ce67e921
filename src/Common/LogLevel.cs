/*
 * Ordered log levels. Each fixed instance has a name and a rank, and CompareTo orders levels by
 * rank, from Debug (0) up to Error (3).
 */
using System;
using System.Collections.Generic;

namespace ProcessManager2.Common
{
    public class LogLevel : IComparable<LogLevel>
    {
        public readonly string Name;
    
        private readonly int _order;

        /// <summary>
        /// Protected, so new levels can only come from subclasses. Ranks are not checked for
        /// duplicates, and equal ranks compare as 0.
        /// </summary>
        protected LogLevel(string name, int order)
        {
            Name = name;
            _order = order;
        }

        public int CompareTo(LogLevel other)
        {
            Ensure.NotMissing("other", other);
            return _order.CompareTo(other._order);
        }

        private static Dictionary<string,LogLevel> _all = new Dictionary<string, LogLevel>();

        public static readonly LogLevel Debug = new LogLevel("Debug",0);
        public static readonly LogLevel Info = new LogLevel("Info",1);
        public static readonly LogLevel Warn = new LogLevel("Warn",2);
        public static readonly LogLevel Error = new LogLevel("Error",3);
    }
}
