/*
 * Event signature carrying only the sender, used by ProcessSnapshot.DataChanged.
 */
namespace ProcessManager2.Common
{
    public delegate void EventNoParameters<SourceType>(SourceType source);
}
