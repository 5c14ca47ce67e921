namespace ProcessManager2.Common
{
    partial class LogDisplay
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox _theLog;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._theLog = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // _theLog
            // 
            this._theLog.BackColor = System.Drawing.SystemColors.ControlLight;
            this._theLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this._theLog.Location = new System.Drawing.Point(0, 0);
            this._theLog.Name = "_theLog";
            this._theLog.ReadOnly = true;
            this._theLog.Size = new System.Drawing.Size(554, 336);
            this._theLog.TabIndex = 0;
            this._theLog.Text = "";
            this._theLog.WordWrap = false;
            // 
            // LogDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._theLog);
            this.Name = "LogDisplay";
            this.Size = new System.Drawing.Size(554, 336);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
