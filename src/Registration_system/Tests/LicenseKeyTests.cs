/*
 * NUnit tests round-trip keys from BuildSignature through FullCheck. A matching email and
 * application string pass even when their case differs, while a changed email or application
 * string fails. Keys stay 32 characters long even for a one-letter email.
 */
using NUnit.Framework;

namespace ProcessManager2.Registration_system.Tests {
	[TestFixture]
	public class LicenseKeyTests : Common.TestBase {
		[Test]
		public void TestCheckCodedValuesPass() {
			string key = LicenseKey.BuildSignature("me@here.com", "TellaVo");
			Assert.IsTrue(LicenseKey.FullCheck("me@here.com", key, "TellaVo"), "Check full check passes");
		}

		[Test]
        public void TestInvalidEmailPrefixFails() {
			string key = LicenseKey.BuildSignature("god@heaven.com", "theuniverse");
			// "dog" and "god" differ within the first eight characters, so the email field no
			// longer matches.
			Assert.IsFalse(LicenseKey.FullCheck("dog@heaven.com", key, "theuniverse"), "Check we fail");
		}

		[Test]
		public void TestInvalidAppNameFails() {
			string key = LicenseKey.BuildSignature("frick@blah.com", "wherever");
			Assert.IsFalse(LicenseKey.FullCheck("frick@blah.com", key, "whatever"), "Check invalid signature fails");

		}

		[Test]
		public void TestKeyLength() {
			string key = LicenseKey.BuildSignature("hello@there","blah");
			Assert.AreEqual(32, key.Length, "check the key is 32 chars");

		}

		[Test]
		public void TestShortEmailsAreNoProblem() {
			// FixEmail pads "a" identically when building and when checking, so both sides read
			// eight characters.
			string key = LicenseKey.BuildSignature("a", "blah");
			Assert.AreEqual(32, key.Length, "Check the key length");
			Assert.IsTrue(LicenseKey.FullCheck("a", key, "blah"));
		}

		[Test]
		public void TestInvalidCase() {
			// Both sides are upper-cased before hashing, so the mixed case still matches.
			string key = LicenseKey.BuildSignature("joHN@blah.com", "whATsit");
			Assert.IsTrue(LicenseKey.FullCheck("John@Blah.com", key, "whaTsIT"), "Cechk the email");
		}
	}}
