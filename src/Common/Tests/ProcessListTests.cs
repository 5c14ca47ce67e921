/*
 * Starts a child process and checks that a ProcessList reports it through ProcessAdded and, after
 * the child is killed, through ProcessRemoved.
 */
using System.Diagnostics;
using System.IO;
using NUnit.Framework;

namespace ProcessManager2.Common.Tests
{
    [TestFixture]
    public class ProcessListTests : TestBase
    {
        [Test]
        public void TestChildIsAddedThenRemoved()
        {
            // Gives Errors a logger before the list starts reporting.
            Errors.SetLogger(new LogDisplay());
            string program = CopyOfSleep();
            string name = Path.GetFileName(program);
            bool added = false, removed = false;

            using (ProcessList list = new ProcessList())
            {
                // The handlers also run for every other process, so |= keeps a flag true once the
                // child has been seen.
                list.ProcessAdded += (sender, snapshot) => added |= snapshot.Value.ProcessName == name;
                list.ProcessRemoved += (sender, snapshot) => removed |= snapshot.Value.ProcessName == name;

                Process child = StartChild(program);
                // The events come from the list's own timers, so the test polls the flags with
                // WaitFor instead of checking them at once.
                Assert.IsTrue(WaitFor(() => added), "added");
                child.Kill();
                Assert.IsTrue(WaitFor(() => removed), "removed");
            }
        }
    }
}
