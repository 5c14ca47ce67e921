/*
 * Supplies NotMissing, which callers invoke with a parameter name and the value.
 */
namespace ProcessManager2.Common
{
    public static class Ensure {
        public static void NotMissing<T>(string name, T item) {
        }
    }
}
