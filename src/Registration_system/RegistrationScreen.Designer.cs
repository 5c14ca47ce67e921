namespace ProcessManager2.Registration_system
{
    partial class RegistrationScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this._thankyou = new System.Windows.Forms.Label();
            this._cancelButton = new System.Windows.Forms.Button();
            this._okButton = new System.Windows.Forms.Button();
            this._emailEntry = new System.Windows.Forms.TextBox();
            this._keyEntry = new System.Windows.Forms.TextBox();
            this._emailLabel = new System.Windows.Forms.Label();
            this._keyLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _thankyou
            // 
            this._thankyou.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._thankyou.Location = new System.Drawing.Point(12, 9);
            this._thankyou.Name = "_thankyou";
            this._thankyou.Size = new System.Drawing.Size(361, 37);
            this._thankyou.TabIndex = 0;
            this._thankyou.Text = "Thank you for purchasing this program - I put a lot of work into it, so appreciat" +
                "e being able to get something back!";
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(298, 99);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 1;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _okButton
            // 
            this._okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._okButton.Location = new System.Drawing.Point(217, 99);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.TabIndex = 2;
            this._okButton.Text = "Register";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _emailEntry
            // 
            this._emailEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._emailEntry.Location = new System.Drawing.Point(53, 43);
            this._emailEntry.Name = "_emailEntry";
            this._emailEntry.Size = new System.Drawing.Size(321, 20);
            this._emailEntry.TabIndex = 3;
            // 
            // _keyEntry
            // 
            this._keyEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._keyEntry.Location = new System.Drawing.Point(53, 69);
            this._keyEntry.MaxLength = 32;
            this._keyEntry.Name = "_keyEntry";
            this._keyEntry.Size = new System.Drawing.Size(321, 20);
            this._keyEntry.TabIndex = 4;
            // 
            // _emailLabel
            // 
            this._emailLabel.AutoSize = true;
            this._emailLabel.Location = new System.Drawing.Point(12, 46);
            this._emailLabel.Name = "_emailLabel";
            this._emailLabel.Size = new System.Drawing.Size(37, 13);
            this._emailLabel.TabIndex = 5;
            this._emailLabel.Text = "e-mail:";
            // 
            // _keyLabel
            // 
            this._keyLabel.AutoSize = true;
            this._keyLabel.Location = new System.Drawing.Point(12, 72);
            this._keyLabel.Name = "_keyLabel";
            this._keyLabel.Size = new System.Drawing.Size(27, 13);
            this._keyLabel.TabIndex = 6;
            this._keyLabel.Text = "key:";
            // 
            // RegistrationScreen
            // 
            this.AcceptButton = this._okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(385, 134);
            this.Controls.Add(this._keyLabel);
            this.Controls.Add(this._emailLabel);
            this.Controls.Add(this._keyEntry);
            this.Controls.Add(this._emailEntry);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._thankyou);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RegistrationScreen";
            this.Text = "Registration Screen";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label _thankyou;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.TextBox _emailEntry;
        private System.Windows.Forms.TextBox _keyEntry;
        private System.Windows.Forms.Label _emailLabel;
        private System.Windows.Forms.Label _keyLabel;

        #endregion
    }
}
