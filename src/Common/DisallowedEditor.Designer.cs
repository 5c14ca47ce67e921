using System.Windows.Forms;
using ProcessManager2.Backend;

namespace ProcessManager2.Common
{
    public class DisallowedEditor : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ListBox _processes;
        private Button _okButton;
        private Button _cancelButton;
        private bool _returnValue;

        public DisallowedEditor()
        {
            InitializeComponent();
        }

        private void SetupFrom(DataModel data)
        {
            _processes.Items.Clear();
            
            foreach (DataModel.ProcessSettingsRow nextRow in data.ProcessSettings)
            {
                if (nextRow.ClassificationString == ProcessClassification.DontAllow.ToString())
                    _processes.Items.Add(new ListItem<DataModel.ProcessSettingsRow>(nextRow.Name, nextRow));
            }
        }

        public static bool EditDisallowed(IWin32Window parent, DataModel data)
        {
            using (DisallowedEditor editor = new DisallowedEditor())
            {
                editor._returnValue = false;
                editor.SetupFrom(data);
                editor.ShowDialog(parent);

                return editor._returnValue;
            }
        }

        private void CloseAndReturn(bool result)
        {
            _returnValue = result;
            Close();
        }

        private void _cancelButton_Click(object sender, System.EventArgs e)
        {
            CloseAndReturn(false);
        }

        private void _okButton_Click(object sender, System.EventArgs e)
        {
            bool changed = false;

            foreach (ListItem<DataModel.ProcessSettingsRow> nextItem in _processes.SelectedItems)
            {
                // DataFile saves the model on its timer thread under this lock.
                lock (nextItem.Value.Table.DataSet)
                    nextItem.Value.ClassificationString = ProcessClassification.Bad.ToString();
                changed = true;
            }

            CloseAndReturn(changed);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._processes = new System.Windows.Forms.ListBox();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._instructions = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _processes
            // 
            this._processes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._processes.FormattingEnabled = true;
            this._processes.Location = new System.Drawing.Point(12, 12);
            this._processes.Name = "_processes";
            this._processes.Size = new System.Drawing.Size(162, 173);
            this._processes.TabIndex = 0;
            // 
            // _okButton
            // 
            this._okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._okButton.Location = new System.Drawing.Point(180, 12);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.TabIndex = 1;
            this._okButton.Text = "OK";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(180, 41);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 2;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _instructions
            // 
            this._instructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._instructions.Location = new System.Drawing.Point(181, 71);
            this._instructions.Name = "_instructions";
            this._instructions.Size = new System.Drawing.Size(74, 121);
            this._instructions.TabIndex = 3;
            this._instructions.Text = "select processes to re-allow, and click ok - they will be classified as bad, but" +
                " no longer killed";
            // 
            // DisallowedEditor
            // 
            this.AcceptButton = this._okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(258, 209);
            this.Controls.Add(this._instructions);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._processes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "DisallowedEditor";
            this.Text = "Disallowed processes";
            this.ResumeLayout(false);

        }

        #endregion

        private Label _instructions;
    }
}
