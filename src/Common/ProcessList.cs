/*
 * Keeps a map of running processes by id, refreshed every second by a thread-pool timer. Each poll
 * compares Process.GetProcesses with the map: new ids get a ProcessSnapshot and a ProcessAdded
 * event, ids that vanished are dropped with a ProcessRemoved event, and the rest are refreshed
 * through UpdateFrom. The map is guarded by a lock on itself, and the events fire after that lock
 * is released, on timer threads.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System;

namespace ProcessManager2.Common
{
    public class ProcessList : IDisposable
    {
        /// <summary>
        /// Milliseconds, used as both the first delay and the repeat interval of the timer.
        /// </summary>
        private const int POLLING_FREQUENCY = 1000;

        /// <summary>
        /// Process id to snapshot; every read or write of it happens under a lock on this
        /// dictionary.
        /// </summary>
        private readonly Dictionary<int, ProcessSnapshot> _processesWeKnowOf;
        private readonly Timer _timer;
        public event EventOneParameter<ProcessList, ProcessSnapshot> ProcessAdded;
        public event EventOneParameter<ProcessList, ProcessSnapshot> ProcessRemoved;

        public ProcessList()
        {
            _processesWeKnowOf = new Dictionary<int, ProcessSnapshot>();

            // Runs before the constructor returns, so no handler can be attached yet: processes
            // already running raise no ProcessAdded and are only visible through Snapshot.
            ReadProcesses();

            _timer = new Timer(Tick, null, POLLING_FREQUENCY, POLLING_FREQUENCY);
        }

        private static bool IsSystemProcess(Process toCheck)
        {
            // Any id below 32 counts as a system process and is never tracked, so an id of 4 is
            // skipped on every poll.
            return toCheck.Id < 32;
        }

        public IEnumerable<ProcessSnapshot> Snapshot
        {
            get
            {
                lock (_processesWeKnowOf)
                {
                    // Returns a copy so callers can enumerate it while the timer keeps changing
                    // the dictionary.
                    return new List<ProcessSnapshot>(_processesWeKnowOf.Values);
                }
            }
        }

        private void ReadProcesses()
        {
            // Starts as every known entry; each id found again is removed from it, so whatever is
            // left afterwards are the processes that ended.
            Dictionary<int, ProcessSnapshot> oldProcesses;
            List<ProcessSnapshot> newProcesses = new List<ProcessSnapshot>();
            
            // A little gross, but it allows us to do as little as we can while inside the lock, and send
            // notifications overall much more cleanly.
            List<Pair<ProcessSnapshot, Process>> dataChanged = new List<Pair<ProcessSnapshot, Process>>();

            lock (_processesWeKnowOf)
            {
                oldProcesses = new Dictionary<int, ProcessSnapshot>(_processesWeKnowOf);
                foreach (Process nextToInspect in Process.GetProcesses())
                {
                    int pid = nextToInspect.Id;

                    if (IsSystemProcess(nextToInspect))
                        continue;

                    if (_processesWeKnowOf.ContainsKey(pid))
                    {
                        oldProcesses.Remove(pid);
                        dataChanged.Add(new Pair<ProcessSnapshot, Process>(_processesWeKnowOf[pid], nextToInspect));
                    }
                    else
                    {
                        ProcessSnapshot newSnapshot;
                        try
                        {
                            newSnapshot = new ProcessSnapshot(nextToInspect);
                        }
                        catch (InvalidOperationException)
                        {
                            // The process ended after GetProcesses listed it; its name can't be read.
                            continue;
                        }
                        _processesWeKnowOf.Add(pid, newSnapshot);
                        newProcesses.Add(newSnapshot);
                    }
                }

                foreach (int key in oldProcesses.Keys)
                {
                    _processesWeKnowOf.Remove(key);
                }
            }

            foreach (ProcessSnapshot newProcess in newProcesses)
            {
                SendAdd(newProcess);
            }

            foreach (ProcessSnapshot oldProcess in oldProcesses.Values)
            {
                SendRemove(oldProcess);
            }

            foreach (Pair<ProcessSnapshot, Process> nextPair in dataChanged)
            {
                // Also done outside the lock; UpdateFrom may raise DataChanged on the snapshot.
                nextPair.First.UpdateFrom(nextPair.Second);
            }
        }

        private void Tick(object unused)
        {
            ReadProcesses();
        }

        private void SendAdd(ProcessSnapshot newProcess)
        {
            // Copied to a local so a handler removed between the null check and the call can't
            // lead to calling null.
            EventOneParameter<ProcessList, ProcessSnapshot> handler = ProcessAdded;
            if (null != handler)
                handler(this, newProcess);
        }

        private void SendRemove(ProcessSnapshot oldProcess)
        {
            EventOneParameter<ProcessList, ProcessSnapshot> handler = ProcessRemoved;
            if (null != handler)
                handler(this, oldProcess);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
