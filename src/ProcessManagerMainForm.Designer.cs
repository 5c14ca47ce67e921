namespace ProcessManager2
{
    partial class ProcessManagerMainForm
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
            this.components = new System.ComponentModel.Container();
            this._menu = new System.Windows.Forms.MenuStrip();
            this._optionsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this._editDisallowedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._registerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._startMinimizedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._processMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._actionsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this._priorityMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._killMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._openFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._propertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._split = new System.Windows.Forms.SplitContainer();
            this._processes = new System.Windows.Forms.ListView();
            this._nameColumn = new System.Windows.Forms.ColumnHeader();
            this._moduleColumn = new System.Windows.Forms.ColumnHeader();
            this._priorityColumn = new System.Windows.Forms.ColumnHeader();
            this._log = new ProcessManager2.Common.LogDisplay();
            this._menu.SuspendLayout();
            this._split.Panel1.SuspendLayout();
            this._split.Panel2.SuspendLayout();
            this._split.SuspendLayout();
            this.SuspendLayout();
            // 
            // _menu
            // 
            this._menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._optionsMenu});
            this._menu.Location = new System.Drawing.Point(0, 0);
            this._menu.Name = "_menu";
            this._menu.Size = new System.Drawing.Size(584, 24);
            this._menu.TabIndex = 1;
            // 
            // _optionsMenu
            // 
            this._optionsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._editDisallowedMenuItem,
            this._startMinimizedMenuItem,
            this._registerMenuItem});
            this._optionsMenu.Name = "_optionsMenu";
            this._optionsMenu.Text = "&Options";
            // 
            // _editDisallowedMenuItem
            // 
            this._editDisallowedMenuItem.Name = "_editDisallowedMenuItem";
            this._editDisallowedMenuItem.Text = "Edit disallowed...";
            this._editDisallowedMenuItem.Click += new System.EventHandler(this._editDisallowedMenuItem_Click);
            // 
            // _startMinimizedMenuItem
            // 
            this._startMinimizedMenuItem.CheckOnClick = true;
            this._startMinimizedMenuItem.Name = "_startMinimizedMenuItem";
            this._startMinimizedMenuItem.Text = "Start minimized";
            this._startMinimizedMenuItem.Click += new System.EventHandler(this._startMinimizedMenuItem_Click);
            // 
            // _registerMenuItem
            // 
            this._registerMenuItem.Name = "_registerMenuItem";
            this._registerMenuItem.Text = "Register...";
            this._registerMenuItem.Click += new System.EventHandler(this._registerMenuItem_Click);
            // 
            // _processMenu
            // 
            this._processMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._actionsSeparator,
            this._priorityMenuItem,
            this._killMenuItem,
            this._openFolderMenuItem,
            this._propertiesMenuItem});
            this._processMenu.Name = "_processMenu";
            // 
            // _actionsSeparator
            // 
            this._actionsSeparator.Name = "_actionsSeparator";
            // 
            // _priorityMenuItem
            // 
            this._priorityMenuItem.Name = "_priorityMenuItem";
            this._priorityMenuItem.Text = "Priority";
            // 
            // _killMenuItem
            // 
            this._killMenuItem.Name = "_killMenuItem";
            this._killMenuItem.Text = "Kill";
            this._killMenuItem.Click += new System.EventHandler(this._killMenuItem_Click);
            // 
            // _openFolderMenuItem
            // 
            this._openFolderMenuItem.Name = "_openFolderMenuItem";
            this._openFolderMenuItem.Text = "Open folder";
            this._openFolderMenuItem.Click += new System.EventHandler(this._openFolderMenuItem_Click);
            // 
            // _propertiesMenuItem
            // 
            this._propertiesMenuItem.Name = "_propertiesMenuItem";
            this._propertiesMenuItem.Text = "Properties";
            this._propertiesMenuItem.Click += new System.EventHandler(this._propertiesMenuItem_Click);
            // 
            // _split
            // 
            this._split.Dock = System.Windows.Forms.DockStyle.Fill;
            this._split.Location = new System.Drawing.Point(0, 24);
            this._split.Name = "_split";
            this._split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this._split.Panel1.Controls.Add(this._processes);
            this._split.Panel2.Controls.Add(this._log);
            this._split.Size = new System.Drawing.Size(584, 438);
            this._split.SplitterDistance = 330;
            this._split.TabIndex = 0;
            // 
            // _processes
            // 
            this._processes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._nameColumn,
            this._moduleColumn,
            this._priorityColumn});
            this._processes.ContextMenuStrip = this._processMenu;
            this._processes.Dock = System.Windows.Forms.DockStyle.Fill;
            this._processes.FullRowSelect = true;
            this._processes.Location = new System.Drawing.Point(0, 0);
            this._processes.MultiSelect = false;
            this._processes.Name = "_processes";
            this._processes.Size = new System.Drawing.Size(584, 330);
            this._processes.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this._processes.TabIndex = 0;
            this._processes.UseCompatibleStateImageBehavior = false;
            this._processes.View = System.Windows.Forms.View.Details;
            // 
            // _nameColumn
            // 
            this._nameColumn.Text = "Process";
            this._nameColumn.Width = 180;
            // 
            // _moduleColumn
            // 
            this._moduleColumn.Text = "Module";
            this._moduleColumn.Width = 240;
            // 
            // _priorityColumn
            // 
            this._priorityColumn.Text = "Priority";
            this._priorityColumn.Width = 120;
            // 
            // _log
            // 
            this._log.Dock = System.Windows.Forms.DockStyle.Fill;
            this._log.Location = new System.Drawing.Point(0, 0);
            this._log.Name = "_log";
            this._log.Size = new System.Drawing.Size(584, 128);
            this._log.TabIndex = 0;
            // 
            // ProcessManagerMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 462);
            this.Controls.Add(this._split);
            this.Controls.Add(this._menu);
            this.MainMenuStrip = this._menu;
            this.Name = "ProcessManagerMainForm";
            this.Text = "Process Manager";
            this._split.Panel1.ResumeLayout(false);
            this._split.Panel2.ResumeLayout(false);
            this._split.ResumeLayout(false);
            this._menu.ResumeLayout(false);
            this._menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.SplitContainer _split;
        private System.Windows.Forms.ListView _processes;
        private System.Windows.Forms.ColumnHeader _nameColumn;
        private System.Windows.Forms.ColumnHeader _moduleColumn;
        private System.Windows.Forms.ColumnHeader _priorityColumn;
        private ProcessManager2.Common.LogDisplay _log;
        private System.Windows.Forms.MenuStrip _menu;
        private System.Windows.Forms.ToolStripMenuItem _optionsMenu;
        private System.Windows.Forms.ToolStripMenuItem _editDisallowedMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _startMinimizedMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _registerMenuItem;
        private System.Windows.Forms.ContextMenuStrip _processMenu;
        private System.Windows.Forms.ToolStripSeparator _actionsSeparator;
        private System.Windows.Forms.ToolStripMenuItem _priorityMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _killMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _openFolderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _propertiesMenuItem;

        #endregion
    }
}
