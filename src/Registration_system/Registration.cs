using System;
using Microsoft.Win32;
using ProcessManager2.Backend;
using ProcessManager2.Common;

namespace ProcessManager2.Registration_system {
    /// <summary>
    /// Looks after registration.
    /// </summary>
    public class Registration {
        /// <summary>
        /// This is our magic GUID. Don't nick it please.
        /// </summary>
        static readonly Guid ourGuid = new Guid("{EBBDBAF3-16AF-42da-98B3-E740D6600E74}");

        /// <summary>
        /// Hold the application's magic string for registration purposes
        /// </summary>
        readonly string _applicationMagic;

        /// <summary>
        /// Cache the current registration state. Build if it's missing.
        /// </summary>
        RegistrationState _state;

        /// <summary>
        /// Gives us the registration state as a diagnostic string.
        /// </summary>
        /// <value>Registration state</value>
        public string StateAsString {
            get { return State.Description; }
        }

        /// <summary>
        /// Holds the present registration state
        /// </summary>
        class RegistrationState {
            /// <summary>
            /// The mandatory description of the registration state
            /// </summary>
            public readonly string Description;

            /// <summary>
            /// True means truly registered
            /// </summary>
            public readonly bool IsRegistered;

            /// <summary>
            /// True if we prevet the user from changes his registration state
            /// </summary>
            public readonly bool IsLocked;

            /// <summary>
            /// True means 'can run'
            /// </summary>
            public readonly bool CanRun;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="parent">Our parent is needed to get to the trial days info</param>
            /// <param name="trialDays">The number of trial days requested from construction</param>
            /// <param name="appMagicString">Magic string that confirms uniqueness</param>
            /// <param name="storage">Data store in which we discover registration state</param>
            public RegistrationState(Registration parent, int trialDays, string appMagicString, DataModel storage) {
                Ensure.NotMissing("storage", storage);
                DataModel.RegistrationRow row = (storage.Registration.Count == 1)
                                                    ? (DataModel.RegistrationRow) storage.Registration.Rows[0]
                                                        : null;
                string email = (row == null) ? "" : row.Email;
                string licenseKey = (row == null) ? "" : row.Key;

                bool emailIsMissing = Strings.Blank(email);
                bool keyIsMissing = Strings.Blank(licenseKey);

                if (emailIsMissing) {
                    if (keyIsMissing) {
                        /* This is a pure trial install. */
                        int trialDaysLeft = trialDays - (int)DateTime.Now.Subtract(parent._applicationInstallDate).TotalDays;

                        if (trialDaysLeft <= 0) {
                            IsRegistered = false;
                            Description  = "the trial period has expired";
                            IsLocked     = false;
                            CanRun       = false;
                            return;
                        }

                        IsRegistered = false;
                        IsLocked   = false;
                        Description  = "trial with " + trialDaysLeft + " days left";
                        CanRun     = true;
                        return;
                    }
                }

                if (emailIsMissing || keyIsMissing || !LicenseKey.FullCheck(email, licenseKey, appMagicString)) {
                    IsRegistered = false;
                    IsLocked   = true;
                    Description  = "the registration information is invalid";
                    CanRun       = false;
                    return;
                }
                IsRegistered = true;
                IsLocked   = true;
                Description  = "registered to " + email;
                CanRun     = true;
            }
        }

        /// <summary>
        /// This is a common routine to get at the registration state
        /// </summary>
        RegistrationState State {
            get {
                return _state = _state ?? new RegistrationState(this, _trialDays, _applicationMagic, _dataStorage);
            }
        }

        /// <summary>
        /// Gives us a hint, because if we don't this may look eerie.
        /// </summary>
        /// <value>We're allowed to register.</value>
        public bool WeCanRegister {
            get { return !State.IsLocked; }
        }

        /// <summary>
        /// Find and return a key, for test purposes only.
        /// </summary>
        /// <param name="email">Email to encapsulate.</param>
        /// <returns>Corresponding license key.</returns>
        public string BuildKey(string email) {
            Ensure.NotMissing("email", email);
            return LicenseKey.BuildSignature(email, _applicationMagic);
        }

        /// <summary>
        /// Attempt to register the application.
        /// </summary>
        /// <param name="email">Email to register presents the user's email address.</param>
        /// <param name="key">License key to offer.</param>
        /// <returns>True if registration is successful.</returns>
        public bool Register(string email, string key) {
            Ensure.NotMissing("email", email);
            Ensure.NotMissing("key", key);

            if (LicenseKey.FullCheck(email, key, _applicationMagic)) {
                _dataStorage.Registration.AddRegistrationRow(email, key);
                _state = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// We're in a new instance with its own install date on
        /// the evaluation of this registration.
        /// </summary>
        readonly DateTime _applicationInstallDate;

        /// <summary>
        /// Gives us access to the objects where the information
        /// needed for the process lives.
        /// </summary>
        readonly DataModel _dataStorage;

        /// <summary>
        /// This is the number of trial days the application starts
        /// us off with.
        /// </summary>
        readonly int _trialDays;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="trialDays">Number of trial days.</param>
        /// <param name="applicationMagic">Magical application signature. It's secret, don't tell anyone.</param>
        /// <param name="data">Our storage object to host the data.</param>
        public Registration(int trialDays, string applicationMagic, DataModel data) {
            Ensure.NotMissing("applicationMagic", applicationMagic);
            _trialDays = trialDays;

            string key = "HKEY_CLASSES_ROOT\\CLSID\\";
            string localGuid = ourGuid.ToString("B");

            string z = key + localGuid;
            object magic = Registry.GetValue(z, applicationMagic, null);

            if (magic == null) {
                // This is the first time this guy has used this system.
                _applicationInstallDate = DateTime.Now;
                long n = _applicationInstallDate.ToBinary();
                Registry.SetValue(z, applicationMagic, n);
            } else {
                long date;
                if (long.TryParse(magic.ToString(), out date)) {
                    _applicationInstallDate = DateTime.FromBinary(date);
                } else {
                    // We if here because either the readout failed
                    // or the value wasn't long. Emergency numbers....
                    _applicationInstallDate = DateTime.Parse("26 Sep 1971");
                }
            }

            _applicationMagic = applicationMagic;
            _dataStorage = data;
        }

        /// <summary>
        /// This is mostly for diagnostic purposes
        /// </summary>
        /// <value>True if the process can run</value>
        public bool CanRun {
            get {
                return State.CanRun;
            }
        }
    }
}
