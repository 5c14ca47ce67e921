using System;
using System.IO;
using System.Threading;
using ProcessManager2.Backend;
using ProcessManager2.Properties;

namespace ProcessManager2.Common {
    /// <summary>
    /// The saved file name
    /// </summary>
    public class DataFile : IDisposable {
        /// <summary>
        /// This is how often we write down the register
        /// </summary>
        private const int SAVE_PERIOD = 5000;

        /// <summary>
        /// We will always work from this datafile name in constant memory
        /// </summary>
        private readonly string _dataFileName;

        /// <summary>
        /// This is our model
        /// </summary>
        private readonly DataModel _dataModel;

        /// <summary>
        /// This is our timer to save the file
        /// </summary>
        Timer _timer;

        /// <summary>
        /// Starup settings as an object for ease of use
        /// </summary>
        /// <value>Current program settings in a row object</value>
        DataModel.ProgramRow ProgramSettings {
            get {
                if (_dataModel.Program.Rows.Count == 0) {
                    _dataModel.Program.AddProgramRow(false);
                }
                return _dataModel.Program[0];
            }
        }

        /// <summary>
        /// Timer callback that saves the data regularly
        /// </summary>
        /// <param name="unused"></param>
        void RegularCallback(object unused) {
            this.Save();
        }

        /// <summary>
        /// This method is public so we can force a save.
        /// It carries no risk of deadlock.
        /// </summary>
        public void Save() {
            // Needed because the model saver has its own thread rules
            // which conflict badly... Whoever edits the model takes this lock too,
            // so no edit falls between writing and accepting.
            lock (_dataModel) {
                if (_dataModel.HasChanges()) {
                    _dataModel.WriteXml(_dataFileName);
                    _dataModel.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// This forces a save on you when you quit, and does the caretaking
        /// work.
        /// </summary>
        public void Dispose()
        {
            // Take yourself off the Finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            Save();
            _timer.Dispose();
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// The datafile represents a dataset. In other parts of this
        /// application, with its child data adapters, this dataset is bound into
        /// the collection of binding sources and then synchronized.
        /// </summary>
        /// <value>Data model</value>
        public DataModel DataModel {
            get { return _dataModel; }
        }

        /// <summary>
        /// Constructor. We decide to remember where we loaded the data
        /// from and to save to that place if/when the user needs us to.
        /// </summary>
        public DataFile() {
            _dataFileName = Environment.ExpandEnvironmentVariables(Settings.Default.DataFileName);
            _dataModel = new DataModel();

            if (File.Exists(_dataFileName)) {
                _dataModel.ReadXml(_dataFileName);
            } else {
                // This is the first file made: find myself a version number now
                _dataModel.Versions.AddVersionsRow(1);
            }

            _timer = new Timer(RegularCallback, null, SAVE_PERIOD, SAVE_PERIOD);
        }

        /// <summary>
        /// Start minimized flag, setting it also "shoud" set up a new program row set.
        /// </summary>
        /// <value>Start minimized flag</value>
        public bool StartMinimized {
            get {
                lock (_dataModel) {
                    return ProgramSettings.StartMinimized;
                }
            }

            set {
                lock (_dataModel) {
                    ProgramSettings.StartMinimized = value;
                }
            }
        }
    }
}
