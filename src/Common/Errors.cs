using System;
using ProcessManager2.Common;

namespace ProcessManager2.Common {
    public static class Errors {
        /// <summary>
        /// Catch an exception, post it to the log, ignore it for purposes of program control
        /// Example: IComparer:Compare must not crash and should not return undefined values
        /// when comparying nulls with non-nulls etc.
        /// </summary>
        /// <param name="theException">Squashed input parameter</param>
        public static void HandleSilently(Exception theException) {
            if (Log != null)
                Log.Error("Caught an error", theException);
        }

        /// <summary>
        /// The logger
        /// </summary>
        /// <value>Log message to</value>
        static ILog Log {
            get {
                return _logger;
            }
        }

        /// <summary>
        /// Allows us to change the logger in a test harness
        /// </summary>
        /// <param name="logger">New logger</param>
        public static void SetLogger(ILog logger) {
            Ensure.NotMissing("logger", logger);
            _logger = logger;
        }

        /// <summary>
        /// Buffer for logger
        /// </summary>
        static ILog _logger;
    }
}
