/*
 * Logging contract with one method per severity; Error can also carry an exception.
 */
using System;

namespace ProcessManager2.Common
{
    public interface ILog
    {
        void Debug(string message);
        void Warn(string message);
        void Info(string message);
        void Error(string message);
        void Error(string message, Exception theException);
    }
}
