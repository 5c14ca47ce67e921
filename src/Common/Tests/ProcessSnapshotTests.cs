/*
 * Runs ProcessSnapshot against a real child process: setting the priority, killing it, and reading
 * ModuleName after the process has ended while no logger is set.
 */
using System.Diagnostics;
using NUnit.Framework;

namespace ProcessManager2.Common.Tests
{
    [TestFixture]
    public class ProcessSnapshotTests : TestBase
    {
        [Test]
        public void TestSettingPriorityChangesTheProcessOnce()
        {
            Process child = StartChild(CopyOfSleep());
            ProcessSnapshot snapshot = new ProcessSnapshot(child);
            int changes = 0;
            // Counts DataChanged events, which show whether a set really changed anything.
            snapshot.DataChanged += changed => changes++;

            snapshot.PriorityClass = ProcessPriorityClass.BelowNormal;
            // Looks the process up again by Id, so the check reads the priority from the system.
            Assert.AreEqual(ProcessPriorityClass.BelowNormal, Process.GetProcessById(child.Id).PriorityClass);
            Assert.AreEqual(1, changes);

            // Setting the same priority a second time raises no further DataChanged.
            snapshot.PriorityClass = ProcessPriorityClass.BelowNormal;
            Assert.AreEqual(1, changes);
        }

        [Test]
        public void TestKillEndsTheProcess()
        {
            Process child = StartChild(CopyOfSleep());
            new ProcessSnapshot(child).Kill();
            // Waits up to 5000 ms for the process to end.
            Assert.IsTrue(child.WaitForExit(5000));
        }

        [Test]
        public void TestModuleNameOfAnEndedProcessIsAnErrorWhenNoLoggerIsSet()
        {
            // With no logger set, the error appears in the value itself.
            Errors.SetLogger(null);
            Process child = StartChild(CopyOfSleep());
            ProcessSnapshot snapshot = new ProcessSnapshot(child);
            child.Kill();
            // Makes sure the process is gone before ModuleName is read.
            Assert.IsTrue(child.WaitForExit(5000));
            Assert.AreEqual("[Error]", snapshot.ModuleName);
        }
    }
}
