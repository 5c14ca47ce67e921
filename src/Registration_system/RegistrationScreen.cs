/*
 * Modal dialog for registering the program. Start shows it for a registration object. The Register
 * button checks that both fields are filled in and asks that object to register; on success it
 * shows the resulting state and closes, and on failure the dialog stays open for correction.
 */
using System;
using System.Windows.Forms;
using ProcessManager2.Common;

namespace ProcessManager2.Registration_system
{
    public partial class RegistrationScreen : FormBase
    {
        private Registration _registration;

        public RegistrationScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the Register button is used, since RegisterTheApp uses this field
        /// without checking it; Start does this.
        /// </summary>
        public void SetupFrom(Registration registration)
        {
            Ensure.NotMissing("registration", registration);
            _registration = registration;
        }

        private void CloseTheScreen()
        {
            Close();
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            Protect(CloseTheScreen);
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            // Protect shows any exception from registering in a message box instead of letting it
            // escape the click handler.
            Protect(RegisterTheApp);
        }

        private void RegisterTheApp()
        {
            var email = _emailEntry.Text;
            var key = _keyEntry.Text;

            // The checks run in order, so only the first failing field is reported; input that is
            // only whitespace counts as blank.
            if (Strings.Blank(email))
            {
                ShowUserError("The email address must not be blank");
                return;
            }

            if (Strings.Blank(key))
            {
                ShowUserError("The key must not be blank");
                return;
            }

            // The text is passed untrimmed, so spaces around the email or key reach Register
            // exactly as typed.
            if (!_registration.Register(email,key))
            {
                ShowUserError("This does not appear to be a valid code");
                return;
            }

            ShowUserSuccess("Thank you for registering.  The application is now\n\n"
                + _registration.StateAsString);
            CloseTheScreen();
        }

        public static void Start(IWin32Window owner, Registration registration)
        {
            Ensure.NotMissing("owner", owner);
            Ensure.NotMissing("registration", registration);

            // A modal dialog is not disposed when it closes, so the using block releases the form
            // after ShowDialog returns.
            using (var form = new RegistrationScreen())
            {
                form.SetupFrom(registration);
                form.ShowDialog(owner);
            }
        }
    }
}
