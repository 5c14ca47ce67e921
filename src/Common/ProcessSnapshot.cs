/*
 * Wraps one Process and exposes its name, first module, priority and path for display. Two flags
 * set at construction, one for a svchost service and one for a process whose handle can't be read,
 * make the module and priority getters return placeholders instead of querying the process.
 * ProcessList calls UpdateFrom on every poll to swap in the latest Process object, and DataChanged
 * fires when the priority differs or is set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ProcessManager2.Common
{
    public class ProcessSnapshot
    {
        private readonly bool _isService;
        private readonly bool _accessDenied;
        private Process _watchedProcess;
        public event EventNoParameters<ProcessSnapshot> DataChanged;

        public ProcessSnapshot(Process toWatch)
        {
            Ensure.NotMissing("toWatch", toWatch);

            _watchedProcess = toWatch;
            _isService = toWatch.ProcessName == "svchost";

            try
            {
                // Reading HasExited needs a handle on the process; a Win32Exception here marks the
                // snapshot as access denied, and the value itself is discarded.
                DoNothing.With(toWatch.HasExited);
                _accessDenied = false;
            }
            catch (Win32Exception)
            {
                _accessDenied = true;
            }
        }

        public string ProcessName
        {
            get { return _watchedProcess.ProcessName; }
        }

        public string ModuleName
        {
            get
            {
                try
                {
                    if (_isService)
                        return "[service]";

                    if (_accessDenied)
                        return "[no access]";

                    // Any exception here goes to Errors.HandleSilently and is shown as [Error].
                    return _watchedProcess.Modules[0].ModuleName;
                }
                catch (Exception e)
                {
                    Errors.HandleSilently(e);
                    return "[Error]";
                }
            }
        }

        public ProcessPriorityClass PriorityClass
        {
            get
            {
                try
                {
                    return _isService || _accessDenied 
                        ? ProcessPriorityClass.Normal
                        : _watchedProcess.PriorityClass;
                }
                catch (Exception)
                {
                    return ProcessPriorityClass.Normal;
                }
            }
            set
            {
                // Compares with the getter, so for a service or denied snapshot, setting Normal
                // does nothing; any other value is written to the process, and errors from that
                // write are not caught.
                if (PriorityClass != value)
                {
                    _watchedProcess.PriorityClass = value;
                    SendDataChanged();
                }
            }
        }

        public string Path
        {
            get { return _watchedProcess.MainModule.FileName; }
        }

        public void UpdateFrom(Process mostRecentData)
        {
            if (_watchedProcess.Id == 0)
            {
                return;
            }

            try
            {
                Process oldProcess = _watchedProcess;
                _watchedProcess = mostRecentData;
                // Reads PriorityClass from both Process objects directly, bypassing the
                // placeholder getter; any exception goes to the catch below, after the new object
                // has already been stored.
                bool dataChanged = !_accessDenied && (oldProcess.PriorityClass != _watchedProcess.PriorityClass); 

                if (dataChanged)
                    SendDataChanged();
            }
            catch (Exception e)
            {
                Errors.HandleSilently(e);
            }
        }

        private void SendDataChanged()
        {
            EventNoParameters<ProcessSnapshot> handler = DataChanged;
            if (null != handler)
                handler(this);
        }

        public void Kill()
        {
            _watchedProcess.Kill();
        }
    }
}
