/*
 * Exercises the process manager's main form through its real controls. Each test builds a form
 * over a DataFile set up after a temporary data file is chosen, shows it, and finds the process
 * list by control name. Tests start child programs through the base class, then wait for the list
 * or the processes to change. Menu entries are clicked by their visible text, with submenus
 * searched recursively.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using ProcessManager2.Common;

namespace ProcessManager2.Tests
{
    [TestFixture]
    public class ProcessManagerMainFormTests : TestBase
    {
        private ProcessManagerMainForm _form;
        private ListView _processes;

        protected override void Setup()
        {
            UseTemporaryDataFile();
            DataFile dataFile = new DataFile();
            _form = new ProcessManagerMainForm(dataFile, new TellaVoRegistration(dataFile.DataModel));
            _form.Show();
            // Passing true makes Find search nested controls; indexing [0] throws if no control is
            // named "_processes", so renaming it in the form breaks every test.
            _processes = (ListView)_form.Controls.Find("_processes", true)[0];
        }

        protected override void Teardown()
        {
            _form.Close();
        }

        private ListViewItem ItemNamed(string name)
        {
            foreach (ListViewItem item in _processes.Items)
            {
                if (item.Text == name)
                    return item;
            }
            // Null means the program is not listed yet, which is what the tests' WaitFor
            // conditions check for.
            return null;
        }

        /// <summary>
        /// Clicks the entry with the given text, looking through the submenus too.
        /// </summary>
        private static bool ClickMenuEntry(ToolStripItemCollection entries, string text)
        {
            // Depth-first: a match at this level is clicked before any submenu is searched, so
            // when texts repeat, the first one in menu order wins.
            foreach (ToolStripItem entry in entries)
            {
                if (entry.Text == text)
                {
                    entry.PerformClick();
                    return true;
                }
                ToolStripMenuItem menu = entry as ToolStripMenuItem;
                if (menu != null && ClickMenuEntry(menu.DropDownItems, text))
                    return true;
            }
            return false;
        }

        [Test]
        public void TestListsProcessStartedAfterOpening()
        {
            string program = CopyOfSleep();
            StartChild(program);
            Assert.IsTrue(WaitFor(() => ItemNamed(Path.GetFileName(program)) != null));
        }

        [Test]
        public void TestDisallowedProcessIsKilledWheneverItIsMet()
        {
            string program = CopyOfSleep();
            string name = Path.GetFileName(program);
            Process first = StartChild(program);
            Assert.IsTrue(WaitFor(() => ItemNamed(name) != null));

            // The item is selected first so that the context menu's classification applies to this
            // process.
            ItemNamed(name).Selected = true;
            Assert.IsTrue(ClickMenuEntry(_processes.ContextMenuStrip.Items, ProcessClassification.DontAllow.Name));
            Assert.IsTrue(WaitFor(() => first.HasExited), "killed when classified");

            // The same program is started again to check that a new start of a disallowed program
            // is also killed.
            Process second = StartChild(program);
            Assert.IsTrue(WaitFor(() => second.HasExited), "killed when started");
        }

        [Test]
        public void TestStartMinimizedHoldsForTheNextStart()
        {
            Assert.AreEqual(FormWindowState.Normal, _form.WindowState);
            Assert.IsTrue(ClickMenuEntry(_form.MainMenuStrip.Items, "Start minimized"));
            // Closing the form ends this session; the fresh DataFile below is expected to already
            // see StartMinimized as set.
            _form.Close();

            DataFile next = new DataFile();
            Assert.IsTrue(next.StartMinimized);
            // Reassigning _form lets Teardown close this second form instead of the closed one.
            _form = new ProcessManagerMainForm(next, new TellaVoRegistration(next.DataModel));
            _form.Show();
            Assert.IsTrue(WaitFor(() => _form.WindowState == FormWindowState.Minimized));
        }
    }
}
