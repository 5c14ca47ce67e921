using System;
using System.Windows.Forms;
using ProcessManager2.Common;
using ProcessManager2.Registration_system;

namespace ProcessManager2 
{
    internal static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DataFile dataStorage = new DataFile();

            // The code below checks the registration then displays if sensible.

            Registration registration = new TellaVoRegistration(dataStorage.DataModel);

            if (!registration.CanRun && registration.WeCanRegister) {
                RegistrationScreen.Start(null, registration);
            }

            if (!registration.CanRun) {
                MessageBox.Show("I'm sorry, but we can't continue because " + registration.StateAsString,
                    "Must register", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else {
                // Typical way to run the app...
                Application.Run(new ProcessManagerMainForm(dataStorage, registration));
            }
        }
    }
}
