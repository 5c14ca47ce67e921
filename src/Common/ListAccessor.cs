/*
 * Read-only indexer contract that looks up a value by key.
 */
namespace ProcessManager2.Common
{
    public interface ListAccessor<TValueType, TKeyType>
    {
        TValueType this[TKeyType key] { get; }
    }
}
