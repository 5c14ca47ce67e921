/*
 * Drives the modal disallowed-process editor by hooking Application.Idle and pressing its OK
 * button, then checks which ProcessSettings rows changed and what EditDisallowed returned.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;
using ProcessManager2.Backend;

namespace ProcessManager2.Common.Tests
{
    [TestFixture]
    public class DisallowedEditorTests : TestBase
    {
        /// <summary>
        /// Runs the editor, and once it shows, selects the given row (none for -1) and clicks OK.
        /// </summary>
        private static bool EditAndClickOk(Form owner, DataModel data, int rowToSelect)
        {
            // Declared null first so the lambda can refer to itself when it unsubscribes.
            EventHandler onIdle = null;
            onIdle = (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is DisallowedEditor && open.Visible)
                    {
                        // Unsubscribes before clicking, so this handler never fires again, not
                        // even during a later call that adds its own.
                        Application.Idle -= onIdle;
                        // Row indexes follow the order in which the test added the ProcessSettings
                        // rows.
                        if (rowToSelect >= 0)
                            ((ListBox)open.Controls["_processes"]).SetSelected(rowToSelect, true);
                        ((Button)open.Controls["_okButton"]).PerformClick();
                        return;
                    }
                }
            };
            // Subscribed before the call, since the handler has to run while EditDisallowed still
            // has the editor open.
            Application.Idle += onIdle;
            return DisallowedEditor.EditDisallowed(owner, data);
        }

        [Test]
        public void TestOkReallowsOnlyTheSelectedRows()
        {
            DataModel data = new DataModel();
            DataModel.ProcessSettingsRow reallowed = data.ProcessSettings.AddProcessSettingsRow("one", ProcessClassification.DontAllow.ToString());
            DataModel.ProcessSettingsRow kept = data.ProcessSettings.AddProcessSettingsRow("two", ProcessClassification.DontAllow.ToString());

            using (Form owner = new Form())
            {
                owner.Show();
                // Selecting row 0 and pressing OK moves "one" from DontAllow to Bad, leaves "two"
                // as it was, and makes the call return true.
                Assert.IsTrue(EditAndClickOk(owner, data, 0));
                Assert.AreEqual(ProcessClassification.Bad.ToString(), reallowed.ClassificationString);
                Assert.AreEqual(ProcessClassification.DontAllow.ToString(), kept.ClassificationString);
                Assert.IsTrue(owner.Enabled, "the owner is usable again");

                // With nothing selected, OK returns false and no row changes.
                Assert.IsFalse(EditAndClickOk(owner, data, -1));
                Assert.AreEqual(ProcessClassification.DontAllow.ToString(), kept.ClassificationString);
            }
        }
    }
}
