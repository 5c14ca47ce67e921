/*
 * The main window: lists the running processes of a ProcessList, one item per snapshot, coloured
 * by the classification stored for the process's name, and shows the log. A process whose name is
 * classified Don't allow is killed whenever the window meets it. ProcessList raises its events on
 * timer threads, so every change reaches the controls through Protect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using ProcessManager2.Backend;
using ProcessManager2.Common;
using ProcessManager2.Registration_system;

namespace ProcessManager2
{
    public partial class ProcessManagerMainForm : FormBase
    {
        /// <summary>
        /// Handed in by the caller but disposed in OnFormClosed; its DataModel is also the lock
        /// object that guards saving.
        /// </summary>
        private readonly DataFile _dataFile;
        private readonly Registration _registration;
        private readonly ProcessList _processList;
        /// <summary>
        /// Maps each snapshot to its list item: AddItem uses it to skip duplicates, RemoveItem to
        /// find the item to drop, and Classify and EditDisallowed to revisit every item. It is
        /// touched only inside Protect calls.
        /// </summary>
        private readonly Dictionary<ProcessSnapshot, RenrovanListViewItem<ProcessSnapshot>> _items =
            new Dictionary<ProcessSnapshot, RenrovanListViewItem<ProcessSnapshot>>();

        public ProcessManagerMainForm(DataFile dataFile, Registration registration)
        {
            Ensure.NotMissing("dataFile", dataFile);
            Ensure.NotMissing("registration", registration);

            // Builds the controls first, since _log, passed to Errors on the next line, exists
            // only after this.
            InitializeComponent();
            Errors.SetLogger(_log);

            _dataFile = dataFile;
            _registration = registration;
            ShowRegistration();
            _startMinimizedMenuItem.Checked = _dataFile.StartMinimized;
            // Created here, but its events are not attached until OnLoad.
            _processList = new ProcessList();

            // The classification entries are inserted at the top of the context menu, in the order
            // of All, ahead of the separator and the fixed actions: if All held three, they would
            // take positions 0, 1 and 2.
            int position = 0;
            foreach (ProcessClassification classification in ProcessClassification.All)
            {
                // A fresh local per pass, so each click lambda classifies with its own entry.
                ProcessClassification chosen = classification;
                _processMenu.Items.Insert(position++, new ToolStripMenuItem(chosen.Name, null, (sender, e) => Protect(() => Classify(chosen))));
            }

            foreach (ProcessPriorityClass priority in Enums.Values<ProcessPriorityClass>())
            {
                // One entry per priority value; its text is the value's ToString name, which
                // _priorityEntry_Click parses back.
                _priorityMenuItem.DropDownItems.Add(priority.ToString(), null, _priorityEntry_Click);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Posted rather than set: under Mono, Application.Run activates the window after this
            // and so restores it.
            if (_dataFile.StartMinimized)
                BeginInvoke((MethodInvoker)(() => WindowState = FormWindowState.Minimized));

            // Attached once the window has a handle, so that Protect can reach it from the timer
            // threads; AddItem skips a snapshot that both the event and Snapshot hand in.
            _processList.ProcessAdded += (list, added) => Protect(() => AddItem(added.Value));
            _processList.ProcessRemoved += (list, removed) => Protect(() => RemoveItem(removed.Value));

            // Processes already running are added after the handlers are attached, so one that
            // starts in between still reaches the list through ProcessAdded.
            foreach (ProcessSnapshot next in _processList.Snapshot)
            {
                Protect(() => AddItem(next));
            }
        }

        /// <summary>
        /// The form owns both objects, so the DataFile the caller passed in must not be used once
        /// the window has closed.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _processList.Dispose();
            _dataFile.Dispose();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// A new process's item is recoloured and checked at once, so a process whose name is
        /// classified Don't allow is killed as soon as the window lists it. The item stays listed
        /// until ProcessRemoved arrives.
        /// </summary>
        private void AddItem(ProcessSnapshot snapshot)
        {
            if (_items.ContainsKey(snapshot))
                return;

            RenrovanListViewItem<ProcessSnapshot> item = new RenrovanListViewItem<ProcessSnapshot>(snapshot);
            _items.Add(snapshot, item);
            ShowColumns(item);
            _processes.Items.Add(item);
            // Re-reads all three cells whenever the snapshot reports a change.
            snapshot.DataChanged += changed => Protect(() => ShowColumns(item));
            Recolour(item);
            KillIfDisallowed(item);
        }

        /// <summary>
        /// A snapshot that was never added, or was already removed, is ignored.
        /// </summary>
        private void RemoveItem(ProcessSnapshot snapshot)
        {
            RenrovanListViewItem<ProcessSnapshot> item;
            if (_items.TryGetValue(snapshot, out item))
            {
                _items.Remove(snapshot);
                _processes.Items.Remove(item);
            }
        }

        /// <summary>
        /// Fills the cell under each column header from the snapshot; it runs on add and on every
        /// DataChanged.
        /// </summary>
        private void ShowColumns(RenrovanListViewItem<ProcessSnapshot> item)
        {
            item.Columns[_nameColumn].Text = item.Value.ProcessName;
            item.Columns[_moduleColumn].Text = item.Value.ModuleName;
            item.Columns[_priorityColumn].Text = item.Value.PriorityClass.ToString();
        }

        /// <summary>
        /// MultiSelect is off, so at most one item is selected; with none, indexing [0] throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private RenrovanListViewItem<ProcessSnapshot> SelectedItem
        {
            get { return (RenrovanListViewItem<ProcessSnapshot>)_processes.SelectedItems[0]; }
        }

        /// <summary>
        /// Linear scan that returns the first row whose Name equals the process name exactly
        /// (ordinal, case-sensitive), or null when no row matches.
        /// </summary>
        private DataModel.ProcessSettingsRow SettingsFor(string processName)
        {
            foreach (DataModel.ProcessSettingsRow row in _dataFile.DataModel.ProcessSettings)
            {
                if (row.Name == processName)
                    return row;
            }
            return null;
        }

        private ProcessClassification ClassificationOf(string processName)
        {
            DataModel.ProcessSettingsRow row = SettingsFor(processName);
            // A name with no row counts as Unclassified; otherwise the stored ToString text is
            // parsed back into a classification.
            return row == null ? ProcessClassification.Unclassified : ProcessClassification.Parse(row.ClassificationString);
        }

        /// <summary>
        /// Settings are kept per process name, so classifying one of three processes with the same
        /// name as Don't allow recolours all three and kills all three.
        /// </summary>
        private void Classify(ProcessClassification classification)
        {
            // Throws when nothing is selected, before any row is touched.
            string processName = SelectedItem.Value.ProcessName;
            DataModel.ProcessSettingsRow row = SettingsFor(processName);

            // DataFile saves on its timer thread under this lock.
            lock (_dataFile.DataModel)
            {
                if (row == null)
                    _dataFile.DataModel.ProcessSettings.AddProcessSettingsRow(processName, classification.ToString());
                else
                    row.ClassificationString = classification.ToString();
            }

            // Matches items by name rather than by snapshot, because the setting belongs to the
            // name.
            foreach (RenrovanListViewItem<ProcessSnapshot> item in _items.Values)
            {
                if (item.Value.ProcessName == processName)
                {
                    Recolour(item);
                    KillIfDisallowed(item);
                }
            }
        }

        private void Recolour(RenrovanListViewItem<ProcessSnapshot> item)
        {
            item.ForeColor = ClassificationOf(item.Value.ProcessName).Color;
        }

        /// <summary>
        /// Kills the process and logs it; the item itself is removed later, when ProcessRemoved
        /// reports the process.
        /// </summary>
        private void KillIfDisallowed(RenrovanListViewItem<ProcessSnapshot> item)
        {
            if (ClassificationOf(item.Value.ProcessName) == ProcessClassification.DontAllow)
            {
                item.Value.Kill();
                ((ILog)_log).Info("Killed " + item.Value.ProcessName + ": it is not allowed");
            }
        }

        private void _priorityEntry_Click(object sender, EventArgs e)
        {
            // The entry's text is the priority name set in the constructor.
            string chosen = ((ToolStripItem)sender).Text;
            // The test shows that setting the priority the snapshot already has raises no
            // DataChanged.
            Protect(() => SelectedItem.Value.PriorityClass = Enums.Parse<ProcessPriorityClass>(chosen));
        }

        private void _killMenuItem_Click(object sender, EventArgs e)
        {
            Protect(() => SelectedItem.Value.Kill());
        }

        private void _openFolderMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the folder that holds the process's executable.
            Protect(() => Shell.OpenFolder(System.IO.Path.GetDirectoryName(SelectedItem.Value.Path)));
        }

        private void _propertiesMenuItem_Click(object sender, EventArgs e)
        {
            Protect(() => Shell.OpenPropertiesOf(SelectedItem.Value.Path));
        }

        /// <summary>
        /// Shows the registration state in the title and enables Register only while registering is
        /// possible.
        /// </summary>
        private void ShowRegistration()
        {
            Text = "Process Manager - " + _registration.StateAsString;
            _registerMenuItem.Enabled = _registration.WeCanRegister;
        }

        private void _registerMenuItem_Click(object sender, EventArgs e)
        {
            Protect(Register);
        }

        private void Register()
        {
            // The title and menu are refreshed once Start returns, so a registration made on that
            // screen shows straight away.
            RegistrationScreen.Start(this, _registration);
            ShowRegistration();
        }

        private void _startMinimizedMenuItem_Click(object sender, EventArgs e)
        {
            // With CheckOnClick, WinForms flips Checked before it raises Click, so the value saved
            // here is the new state.
            Protect(() => _dataFile.StartMinimized = _startMinimizedMenuItem.Checked);
        }

        private void _editDisallowedMenuItem_Click(object sender, EventArgs e)
        {
            Protect(EditDisallowed);
        }

        private void EditDisallowed()
        {
            // Only recolours, without calling KillIfDisallowed, and only when the editor returns
            // true.
            if (DisallowedEditor.EditDisallowed(this, _dataFile.DataModel))
            {
                foreach (RenrovanListViewItem<ProcessSnapshot> item in _items.Values)
                    Recolour(item);
            }
        }
    }
}
