/*
 * Read-only rich text log that implements ILog. Each level method picks a color and calls Log,
 * which drops messages below the minimum level and passes the rest to AddLine. AddLine moves the
 * work onto the control's thread, trims the oldest line once the log is over the cap, then appends
 * the colored text and scrolls to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProcessManager2.Common
{
    public partial class LogDisplay : UserControl, ILog
    {
        /// <summary>
        /// Trimming runs before each append and removes at most one line, so the log stays at about
        /// this many lines.
        /// </summary>
        private const int MAXIMUM_LOG_LINES = 100;

        /// <summary>
        /// Debug ranks below Info, so it is not shown; nothing here changes this value.
        /// </summary>
        private LogLevel _minimumLevel = LogLevel.Info;

        public LogDisplay()
        {
            InitializeComponent();
        }

        private void InOurThread(Action toExecute)
        {
            if (InvokeRequired)
            {
                // Re-posts itself asynchronously to the control's thread. Unlike FormBase.Protect,
                // errors from the action go to Errors.HandleSilently instead of a dialog.
                BeginInvoke((FormBase.ActionRunner)InOurThread, toExecute);
                return;
            }

            try
            {
                toExecute();
            }
            catch (Exception e)
            {
                Errors.HandleSilently(e);
            }
        }

        public void AddLine(string text, Color color)
        {
            InOurThread(()=>
                            {
                                TrimTheLog();
                                
                                // Placing the caret at the end and setting the color before
                                // assigning SelectedText makes the new text appear at the end in
                                // that color.
                                _theLog.SelectionStart = _theLog.Text.Length;
                                _theLog.SelectionColor = color;

                                _theLog.SelectedText = text + "\n";

                                _theLog.ScrollToCaret();
                            });
        }

        private void TrimTheLog()
        {
            if (InvokeRequired)
            {
                // Only reached off the UI thread; AddLine always calls this from inside
                // InOurThread.
                throw new Exception("This is absurd");
            }

            if (_theLog.Lines.Length > MAXIMUM_LOG_LINES)
            {
                // Selects the first line and its newline and replaces them with one space, which
                // drops the line count by one and leaves the next line starting with a space.
                _theLog.Select(0, _theLog.Lines[0].Length + 1);
                _theLog.SelectedText = " ";
            }
        }

        private void Log(LogLevel level, string message, Color color)
        {
            // With the minimum at Info (1), Warn (2) compares positive and is shown, while Debug
            // (0) compares negative and is dropped.
            if (level.CompareTo(_minimumLevel) >= 0)
            {
                AddLine(message, color);
            }
        }

        void ILog.Debug(string message)
        {
            Log(LogLevel.Debug, message, Color.Gray);
        }

        void ILog.Warn(string message)
        {
            Log(LogLevel.Warn, message, Color.Firebrick);
        }

        void ILog.Info(string message)
        {
            Log(LogLevel.Info, message, Color.Black);
        }

        void ILog.Error(string message)
        {
            Log(LogLevel.Error, message, Color.Red);
        }

        void ILog.Error(string message, Exception theException)
        {
            // Concatenating the exception uses its ToString, which puts the type, message and
            // stack trace on the lines after the message.
            Log(LogLevel.Error, message + "\n" + theException, Color.Red);
        }
    }
}
