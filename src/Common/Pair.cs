/*
 * Two values carried together, as ProcessList keeps a snapshot with its latest Process.
 */
namespace ProcessManager2.Common
{
    public class Pair<TFirst, TSecond>
    {
        public readonly TFirst First;
        public readonly TSecond Second;

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }
    }
}
