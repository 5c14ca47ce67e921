/*
 * Tests the trial and registration gate of TellaVoRegistration. Before each test every value under
 * the registry key is saved and deleted, so a new Registration sees a fresh install; after the
 * test whatever the run wrote is deleted and the saved values are put back. SetInstallDateBack
 * ages whatever values Registration wrote, so the test can reach the expired state without
 * waiting.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using NUnit.Framework;
using ProcessManager2.Backend;

namespace ProcessManager2.Registration_system.Tests
{
    [TestFixture]
    public class RegistrationTests : Common.TestBase
    {
        /// <summary>
        /// Where Registration keeps the install date; every value under it is the program's.
        /// </summary>
        private const string INSTALL_DATE_KEY = @"CLSID\{ebbdbaf3-16af-42da-98b3-e740d6600e74}";

        /// <summary>
        /// Holds the values found before the test, keyed by value name, for Teardown to restore.
        /// </summary>
        private readonly Dictionary<string, object> _savedValues = new Dictionary<string, object>();

        protected override void Setup()
        {
            // CreateSubKey also opens the key when it exists, and creates it when it doesn't.
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(INSTALL_DATE_KEY))
            {
                foreach (string name in key.GetValueNames())
                {
                    _savedValues[name] = key.GetValue(name);
                    key.DeleteValue(name);
                }
            }
        }

        protected override void Teardown()
        {
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(INSTALL_DATE_KEY))
            {
                // Deletes what the run wrote first, so only the saved values remain.
                foreach (string name in key.GetValueNames())
                    key.DeleteValue(name);
                foreach (KeyValuePair<string, object> saved in _savedValues)
                    key.SetValue(saved.Key, saved.Value);
            }
        }

        /// <summary>
        /// Rewrites every value under the key as now minus the given days, in DateTime.ToBinary
        /// form.
        /// </summary>
        private static void SetInstallDateBack(int days)
        {
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(INSTALL_DATE_KEY))
            {
                // Only values that already exist are rewritten, so the key must have been filled
                // by a Registration first.
                foreach (string name in key.GetValueNames())
                    key.SetValue(name, System.DateTime.Now.AddDays(-days).ToBinary());
            }
        }

        [Test]
        public void TestTrialGate()
        {
            // Each Registration gets a fresh DataModel, so no Registration row carries over
            // between them.
            Registration newInstall = new TellaVoRegistration(new DataModel());
            Assert.IsTrue(newInstall.CanRun);
            // A fresh install starts with all 14 trial days left.
            Assert.AreEqual("trial with 14 days left", newInstall.StateAsString);

            // 20 days back is beyond the 14-day trial, so the next Registration reports it
            // expired.
            SetInstallDateBack(20);
            Registration expired = new TellaVoRegistration(new DataModel());
            Assert.IsFalse(expired.CanRun);
            Assert.IsTrue(expired.WeCanRegister);
            Assert.AreEqual("the trial period has expired", expired.StateAsString);

            // A key that was not built for the address is refused, and the gate stays shut.
            Assert.IsFalse(expired.Register("me@here.com", "0123456789ABCDEF0123456789ABCDEF"));
            Assert.IsFalse(expired.CanRun);

            // The key BuildKey makes for the same address is accepted, opening the gate and
            // changing the state text.
            Assert.IsTrue(expired.Register("me@here.com", expired.BuildKey("me@here.com")));
            Assert.IsTrue(expired.CanRun);
            Assert.AreEqual("registered to me@here.com", expired.StateAsString);
        }
    }
}
