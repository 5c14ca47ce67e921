/*
 * Base form whose Protect runs an action on the form's own thread and shows any exception it
 * throws in a message box. ShowUserError and ShowUserSuccess show message boxes with fixed titles
 * and icons for input problems and for success.
 */
using System;
using System.Windows.Forms;

namespace ProcessManager2.Common
{
    public class FormBase : Form
    {
        public delegate void ActionRunner(Action toExecute);

        protected void Protect(Action toPerform)
        {
            if (InvokeRequired)
            {
                // When called from another thread, Protect re-posts itself asynchronously to the
                // UI thread and returns at once, so the caller carries on before the action has
                // run.
                BeginInvoke((ActionRunner)Protect, toPerform);
                return;
            }

            try
            {
                toPerform();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        protected void ShowUserError(string message)
        {
            MessageBox.Show(message, "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        protected void ShowUserSuccess(string message)
        {
            MessageBox.Show(message, "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
