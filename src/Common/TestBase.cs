using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using ProcessManager2.Properties;

namespace ProcessManager2.Common
{
    public abstract class TestBase
    {
        private readonly List<Process> _children = new List<Process>();
        private readonly List<string> _temporaryFiles = new List<string>();

        [SetUp]
        protected virtual void Setup()
        {
        }

        [TearDown]
        protected virtual void Teardown()
        {
        }

        /// <summary>
        /// Kills what the test started and deletes the files it made, even when it failed.
        /// </summary>
        [TearDown]
        public void KillChildren()
        {
            foreach (Process child in _children)
            {
                if (!child.HasExited)
                    child.Kill();
                child.Dispose();
            }
            _children.Clear();

            foreach (string file in _temporaryFiles)
                File.Delete(file);
            _temporaryFiles.Clear();
        }

        /// <summary>
        /// Points DataFile at a new file in the temporary folder.
        /// </summary>
        protected void UseTemporaryDataFile()
        {
            Settings.Default.DataFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            _temporaryFiles.Add(Settings.Default.DataFileName);
        }

        /// <summary>
        /// A copy of sleep under a name of its own, so that no other process shares it.
        /// </summary>
        protected string CopyOfSleep()
        {
            string copy = Path.Combine(Path.GetTempPath(), "pm" + Guid.NewGuid().ToString("N").Substring(0, 10));
            File.Copy("/bin/sleep", copy);
            _temporaryFiles.Add(copy);
            return copy;
        }

        protected Process StartChild(string program)
        {
            Process child = Process.Start(program, "600");
            _children.Add(child);
            return child;
        }

        /// <summary>
        /// Pumps the window messages until the condition holds; false after five seconds.
        /// </summary>
        protected static bool WaitFor(Func<bool> condition)
        {
            for (int tries = 0; tries < 100; tries++)
            {
                Application.DoEvents();
                if (condition())
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }
    }
}
