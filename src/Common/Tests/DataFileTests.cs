/*
 * Checks that a row added through one DataFile is read back by a second DataFile pointed at the
 * same temporary file.
 */
using NUnit.Framework;

namespace ProcessManager2.Common.Tests
{
    [TestFixture]
    public class DataFileTests : TestBase
    {
        [Test]
        public void TestSavedModelIsReadBack()
        {
            UseTemporaryDataFile();
            // The second DataFile sees the row only if it is on disk once this using block ends.
            using (DataFile written = new DataFile())
            {
                written.DataModel.Registration.AddRegistrationRow("me@here.com", "not a key");
            }

            using (DataFile read = new DataFile())
            {
                // Exactly one Versions row is expected, although the test never adds one.
                Assert.AreEqual(1, read.DataModel.Versions.Count);
                Assert.AreEqual(1, read.DataModel.Registration.Count);
                Assert.AreEqual("me@here.com", read.DataModel.Registration[0].Email);
                Assert.AreEqual("not a key", read.DataModel.Registration[0].Key);
            }
        }
    }
}
