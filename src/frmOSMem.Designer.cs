namespace OS_Memory_Usage
{
	partial class frmOSMem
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
			this.lstCounters = new System.Windows.Forms.ListView();
			this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.timUpdate = new System.Windows.Forms.Timer(this.components);
			this.panBar = new System.Windows.Forms.Panel();
			this.mnuOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuSpeed = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSpeedSeconds = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSpeed5Seconds = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSpeed15Seconds = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSpeedMinutes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSpeed15Minutes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSpeedHours = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSpeed6Hours = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowHistory = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowIndividualApps = new System.Windows.Forms.ToolStripMenuItem();
			this.panLabels = new System.Windows.Forms.Panel();
			this.panHistory = new System.Windows.Forms.Panel();
			this.lstApplications = new System.Windows.Forms.ListView();
			this.columnHeader9 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader10 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader11 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.panBarZoom = new System.Windows.Forms.Panel();
			this.mnuOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstCounters
			// 
			this.lstCounters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lstCounters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
			this.lstCounters.FullRowSelect = true;
			this.lstCounters.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstCounters.HideSelection = false;
			this.lstCounters.Location = new System.Drawing.Point(12, 99);
			this.lstCounters.Name = "lstCounters";
			this.lstCounters.Size = new System.Drawing.Size(530, 321);
			this.lstCounters.TabIndex = 1;
			this.lstCounters.UseCompatibleStateImageBehavior = false;
			this.lstCounters.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Performance Counter";
			this.columnHeader1.Width = 280;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Task Manager";
			this.columnHeader2.Width = 100;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Value";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Change";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// timUpdate
			// 
			this.timUpdate.Enabled = true;
			this.timUpdate.Interval = 60000;
			this.timUpdate.Tick += new System.EventHandler(this.timUpdate_Tick);
			// 
			// panBar
			// 
			this.panBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panBar.ContextMenuStrip = this.mnuOptions;
			this.panBar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panBar.Location = new System.Drawing.Point(12, 12);
			this.panBar.Name = "panBar";
			this.panBar.Size = new System.Drawing.Size(530, 23);
			this.panBar.TabIndex = 3;
			this.panBar.Paint += new System.Windows.Forms.PaintEventHandler(this.panBar_Paint);
			this.panBar.Click += new System.EventHandler(this.panBar_Click);
			// 
			// mnuOptions
			// 
			this.mnuOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSpeed,
            this.mnuShowHistory,
            this.mnuShowIndividualApps});
			this.mnuOptions.Name = "mnuOptions";
			this.mnuOptions.Size = new System.Drawing.Size(228, 70);
			// 
			// mnuSpeed
			// 
			this.mnuSpeed.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSpeedSeconds,
            this.mnuSpeed5Seconds,
            this.mnuSpeed15Seconds,
            this.mnuSpeedMinutes,
            this.mnuSpeed15Minutes,
            this.mnuSpeedHours,
            this.mnuSpeed6Hours});
			this.mnuSpeed.Name = "mnuSpeed";
			this.mnuSpeed.Size = new System.Drawing.Size(227, 22);
			this.mnuSpeed.Text = "Update Speed";
			// 
			// mnuSpeedSeconds
			// 
			this.mnuSpeedSeconds.Name = "mnuSpeedSeconds";
			this.mnuSpeedSeconds.Size = new System.Drawing.Size(163, 22);
			this.mnuSpeedSeconds.Tag = "1000";
			this.mnuSpeedSeconds.Text = "Every second";
			this.mnuSpeedSeconds.Click += new System.EventHandler(this.mnuSpeed_Click);
			// 
			// mnuSpeed5Seconds
			// 
			this.mnuSpeed5Seconds.Name = "mnuSpeed5Seconds";
			this.mnuSpeed5Seconds.Size = new System.Drawing.Size(163, 22);
			this.mnuSpeed5Seconds.Tag = "5000";
			this.mnuSpeed5Seconds.Text = "Every 5 seconds";
			this.mnuSpeed5Seconds.Click += new System.EventHandler(this.mnuSpeed_Click);
			// 
			// mnuSpeed15Seconds
			// 
			this.mnuSpeed15Seconds.Name = "mnuSpeed15Seconds";
			this.mnuSpeed15Seconds.Size = new System.Drawing.Size(163, 22);
			this.mnuSpeed15Seconds.Tag = "15000";
			this.mnuSpeed15Seconds.Text = "Every 15 seconds";
			this.mnuSpeed15Seconds.Click += new System.EventHandler(this.mnuSpeed_Click);
			// 
			// mnuSpeedMinutes
			// 
			this.mnuSpeedMinutes.Checked = true;
			this.mnuSpeedMinutes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuSpeedMinutes.Name = "mnuSpeedMinutes";
			this.mnuSpeedMinutes.Size = new System.Drawing.Size(163, 22);
			this.mnuSpeedMinutes.Tag = "60000";
			this.mnuSpeedMinutes.Text = "Every minute";
			this.mnuSpeedMinutes.Click += new System.EventHandler(this.mnuSpeed_Click);
			// 
			// mnuSpeed15Minutes
			// 
			this.mnuSpeed15Minutes.Name = "mnuSpeed15Minutes";
			this.mnuSpeed15Minutes.Size = new System.Drawing.Size(163, 22);
			this.mnuSpeed15Minutes.Tag = "900000";
			this.mnuSpeed15Minutes.Text = "Every 15 minutes";
			this.mnuSpeed15Minutes.Click += new System.EventHandler(this.mnuSpeed_Click);
			// 
			// mnuSpeedHours
			// 
			this.mnuSpeedHours.Name = "mnuSpeedHours";
			this.mnuSpeedHours.Size = new System.Drawing.Size(163, 22);
			this.mnuSpeedHours.Tag = "3600000";
			this.mnuSpeedHours.Text = "Every hour";
			this.mnuSpeedHours.Click += new System.EventHandler(this.mnuSpeed_Click);
			// 
			// mnuSpeed6Hours
			// 
			this.mnuSpeed6Hours.Name = "mnuSpeed6Hours";
			this.mnuSpeed6Hours.Size = new System.Drawing.Size(163, 22);
			this.mnuSpeed6Hours.Tag = "21600000";
			this.mnuSpeed6Hours.Text = "Every 6 hours";
			this.mnuSpeed6Hours.Click += new System.EventHandler(this.mnuSpeed_Click);
			// 
			// mnuShowHistory
			// 
			this.mnuShowHistory.Name = "mnuShowHistory";
			this.mnuShowHistory.Size = new System.Drawing.Size(227, 22);
			this.mnuShowHistory.Text = "Show History";
			this.mnuShowHistory.Click += new System.EventHandler(this.mnuShowHistory_Click);
			// 
			// mnuShowIndividualApps
			// 
			this.mnuShowIndividualApps.Name = "mnuShowIndividualApps";
			this.mnuShowIndividualApps.Size = new System.Drawing.Size(227, 22);
			this.mnuShowIndividualApps.Text = "Show Individual Applications";
			this.mnuShowIndividualApps.Visible = false;
			this.mnuShowIndividualApps.Click += new System.EventHandler(this.mnuShowIndividualApps_Click);
			// 
			// panLabels
			// 
			this.panLabels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panLabels.Location = new System.Drawing.Point(12, 70);
			this.panLabels.Name = "panLabels";
			this.panLabels.Size = new System.Drawing.Size(530, 23);
			this.panLabels.TabIndex = 4;
			this.panLabels.Paint += new System.Windows.Forms.PaintEventHandler(this.panLabels_Paint);
			// 
			// panHistory
			// 
			this.panHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panHistory.Location = new System.Drawing.Point(12, 99);
			this.panHistory.Name = "panHistory";
			this.panHistory.Size = new System.Drawing.Size(530, 321);
			this.panHistory.TabIndex = 5;
			this.panHistory.Visible = false;
			this.panHistory.Paint += new System.Windows.Forms.PaintEventHandler(this.panBarHistory_Paint);
			// 
			// lstApplications
			// 
			this.lstApplications.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lstApplications.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11});
			this.lstApplications.FullRowSelect = true;
			this.lstApplications.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstApplications.HideSelection = false;
			this.lstApplications.Location = new System.Drawing.Point(12, 99);
			this.lstApplications.Name = "lstApplications";
			this.lstApplications.Size = new System.Drawing.Size(530, 321);
			this.lstApplications.TabIndex = 6;
			this.lstApplications.UseCompatibleStateImageBehavior = false;
			this.lstApplications.View = System.Windows.Forms.View.Details;
			this.lstApplications.Visible = false;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Application";
			this.columnHeader9.Width = 300;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Sharable Bytes";
			this.columnHeader10.Width = 100;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "Private Bytes";
			this.columnHeader11.Width = 100;
			// 
			// panBarZoom
			// 
			this.panBarZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panBarZoom.Location = new System.Drawing.Point(12, 41);
			this.panBarZoom.Name = "panBarZoom";
			this.panBarZoom.Size = new System.Drawing.Size(530, 23);
			this.panBarZoom.TabIndex = 4;
			this.panBarZoom.Paint += new System.Windows.Forms.PaintEventHandler(this.panBarZoom_Paint);
			// 
			// frmOSMem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(554, 432);
			this.Controls.Add(this.panBarZoom);
			this.Controls.Add(this.panHistory);
			this.Controls.Add(this.lstApplications);
			this.Controls.Add(this.panBar);
			this.Controls.Add(this.lstCounters);
			this.Controls.Add(this.panLabels);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "frmOSMem";
			this.Text = "OS Memory Usage";
			this.Resize += new System.EventHandler(this.frmOSMem_Resize);
			this.mnuOptions.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ListView lstCounters;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Timer timUpdate;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Panel panBar;
		private System.Windows.Forms.Panel panLabels;
		private System.Windows.Forms.Panel panHistory;
		private System.Windows.Forms.ContextMenuStrip mnuOptions;
		private System.Windows.Forms.ToolStripMenuItem mnuSpeed;
		private System.Windows.Forms.ToolStripMenuItem mnuSpeedSeconds;
		private System.Windows.Forms.ToolStripMenuItem mnuSpeedMinutes;
		private System.Windows.Forms.ToolStripMenuItem mnuSpeedHours;
		private System.Windows.Forms.ToolStripMenuItem mnuShowHistory;
		private System.Windows.Forms.ToolStripMenuItem mnuSpeed15Seconds;
		private System.Windows.Forms.ToolStripMenuItem mnuSpeed15Minutes;
		private System.Windows.Forms.ToolStripMenuItem mnuSpeed6Hours;
		private System.Windows.Forms.ToolStripMenuItem mnuSpeed5Seconds;
		private System.Windows.Forms.ToolStripMenuItem mnuShowIndividualApps;
		private System.Windows.Forms.ListView lstApplications;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.Panel panBarZoom;
	}
}
