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
        private DataFile _dataFile;
        private ProcessManagerMainForm _form;
        private ListView _processes;

        protected override void Setup()
        {
            UseTemporaryDataFile();
            _dataFile = new DataFile();
            _form = new ProcessManagerMainForm(_dataFile, new TellaVoRegistration(_dataFile.DataModel));
            _form.Show();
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
            return null;
        }

        [Test]
        public void TestListsProcessStartedAfterOpening()
        {
            string program = CopyOfSleep();
            using (Process child = StartChild(program))
            {
                Assert.IsTrue(WaitFor(() => ItemNamed(Path.GetFileName(program)) != null));
                child.Kill();
            }
            File.Delete(program);
        }
    }
}
