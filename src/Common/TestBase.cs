using System;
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
        [SetUp]
        protected virtual void Setup()
        {
        }

        [TearDown]
        protected virtual void Teardown()
        {
        }

        /// <summary>
        /// Points DataFile at a new file in the temporary folder.
        /// </summary>
        protected static void UseTemporaryDataFile()
        {
            Settings.Default.DataFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
        }

        /// <summary>
        /// A copy of sleep under a name of its own, so that no other process shares it.
        /// </summary>
        protected static string CopyOfSleep()
        {
            string copy = Path.Combine(Path.GetTempPath(), "pm" + Guid.NewGuid().ToString("N").Substring(0, 10));
            File.Copy("/bin/sleep", copy);
            return copy;
        }

        protected static Process StartChild(string program)
        {
            return Process.Start(program, "600");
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
