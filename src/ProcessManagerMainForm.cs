/*
 * The main window: lists the running processes of a ProcessList, one item per snapshot, and shows
 * the log. ProcessList raises its events on timer threads, so every change reaches the controls
 * through Protect.
 */
using System;
using System.Collections.Generic;
using ProcessManager2.Common;
using ProcessManager2.Registration_system;

namespace ProcessManager2
{
    public partial class ProcessManagerMainForm : FormBase
    {
        private readonly DataFile _dataFile;
        private readonly Registration _registration;
        private readonly ProcessList _processList;
        private readonly Dictionary<ProcessSnapshot, RenrovanListViewItem<ProcessSnapshot>> _items =
            new Dictionary<ProcessSnapshot, RenrovanListViewItem<ProcessSnapshot>>();

        public ProcessManagerMainForm(DataFile dataFile, Registration registration)
        {
            Ensure.NotMissing("dataFile", dataFile);
            Ensure.NotMissing("registration", registration);

            InitializeComponent();
            Errors.SetLogger(_log);

            _dataFile = dataFile;
            _registration = registration;
            Text = "Process Manager - " + _registration.StateAsString;
            _processList = new ProcessList();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Attached once the window has a handle, so that Protect can reach it from the timer
            // threads; AddItem skips a snapshot that both the event and Snapshot hand in.
            _processList.ProcessAdded += (list, added) => Protect(() => AddItem(added.Value));
            _processList.ProcessRemoved += (list, removed) => Protect(() => RemoveItem(removed.Value));

            foreach (ProcessSnapshot next in _processList.Snapshot)
            {
                AddItem(next);
            }
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            _processList.Dispose();
            _dataFile.Dispose();
            base.OnFormClosed(e);
        }

        private void AddItem(ProcessSnapshot snapshot)
        {
            if (_items.ContainsKey(snapshot))
                return;

            RenrovanListViewItem<ProcessSnapshot> item = new RenrovanListViewItem<ProcessSnapshot>(snapshot);
            _items.Add(snapshot, item);
            ShowColumns(item);
            _processes.Items.Add(item);
            snapshot.DataChanged += changed => Protect(() => ShowColumns(item));
        }

        private void RemoveItem(ProcessSnapshot snapshot)
        {
            RenrovanListViewItem<ProcessSnapshot> item;
            if (_items.TryGetValue(snapshot, out item))
            {
                _items.Remove(snapshot);
                _processes.Items.Remove(item);
            }
        }

        private void ShowColumns(RenrovanListViewItem<ProcessSnapshot> item)
        {
            item.Columns[_nameColumn].Text = item.Value.ProcessName;
            item.Columns[_moduleColumn].Text = item.Value.ModuleName;
            item.Columns[_priorityColumn].Text = item.Value.PriorityClass.ToString();
        }
    }
}
