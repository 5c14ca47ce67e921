/*
 * Gives callers a With method that accepts any object and discards it.
 */
namespace ProcessManager2.Common {
    public static class DoNothing {
        public static void With(object toIgnore) {
            // We do nothing.
        }
    }
}
