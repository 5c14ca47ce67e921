/*
 * Checks that LogDisplay, used through its ILog interface, writes a warning into its text but
 * leaves a debug message out at its default level.
 */
using NUnit.Framework;

namespace ProcessManager2.Common.Tests
{
    [TestFixture]
    public class LogDisplayTests : TestBase
    {
        [Test]
        public void TestShowsWarningsButNotDebugAtTheDefaultLevel()
        {
            using (LogDisplay display = new LogDisplay())
            {
                ((ILog)display).Warn("warned");
                ((ILog)display).Debug("debugged");
                // Reads the text of the display's child control named "_theLog".
                string shown = display.Controls["_theLog"].Text;
                StringAssert.Contains("warned", shown);
                StringAssert.DoesNotContain("debugged", shown);
            }
        }
    }
}
