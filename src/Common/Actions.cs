/*
 * Declares a parameterless void delegate for passing plain callbacks.
 */
namespace ProcessManager2.Common
{
    public delegate void Action();
}
