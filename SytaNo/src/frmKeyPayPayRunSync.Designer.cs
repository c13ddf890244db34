namespace SytaNo
{
    partial class frmKeyPayPayRunSync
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKeyPayPayRunSync));
            this.mba1 = new System.Windows.Forms.ToolStrip();
            this.btnSync = new System.Windows.Forms.ToolStripButton();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.FrMain = new C1.Win.C1Sizer.C1Sizer();
            this.FrPayScheduleOptions = new C1.Win.C1Sizer.C1Sizer();
            this.chkMonthly = new System.Windows.Forms.CheckBox();
            this.chkFortnightly = new System.Windows.Forms.CheckBox();
            this.chkWeekly = new System.Windows.Forms.CheckBox();
            this.TPayRun = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.FrButtons = new C1.Win.C1Sizer.C1Sizer();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkShowCompleted = new System.Windows.Forms.CheckBox();
            this.backgroundWorkerForRefresh = new System.ComponentModel.BackgroundWorker();
            this.c1Sizer1 = new C1.Win.C1Sizer.C1Sizer();
            this.labelProgress = new System.Windows.Forms.Label();
            this.mba1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FrMain)).BeginInit();
            this.FrMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FrPayScheduleOptions)).BeginInit();
            this.FrPayScheduleOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TPayRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FrButtons)).BeginInit();
            this.FrButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mba1
            // 
            this.mba1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.mba1.Dock = System.Windows.Forms.DockStyle.None;
            this.mba1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mba1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSync,
            this.btnExit});
            this.mba1.Location = new System.Drawing.Point(0, 0);
            this.mba1.Margin = new System.Windows.Forms.Padding(3);
            this.mba1.Name = "mba1";
            this.mba1.Padding = new System.Windows.Forms.Padding(4);
            this.mba1.Size = new System.Drawing.Size(56, 31);
            this.mba1.TabIndex = 3;
            this.mba1.Text = "toolStrip1";
            this.mba1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mba1_ItemClicked);
            // 
            // btnSync
            // 
            this.btnSync.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSync.Image = ((System.Drawing.Image)(resources.GetObject("btnSync.Image")));
            this.btnSync.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(23, 20);
            this.btnSync.ToolTipText = "Refresh pay runs from KeyPay";
            // 
            // btnExit
            // 
            this.btnExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(23, 20);
            this.btnExit.Text = "toolStripButton1";
            this.btnExit.ToolTipText = "Exit";
            // 
            // FrMain
            // 
            this.FrMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FrMain.BackColor = System.Drawing.SystemColors.Control;
            this.FrMain.Controls.Add(this.FrPayScheduleOptions);
            this.FrMain.Controls.Add(this.TPayRun);
            this.FrMain.Controls.Add(this.FrButtons);
            this.FrMain.GridDefinition = "7.8740157480315:False:True;75.3280839895013:False:False;2.6246719160105:False:True;6.2992125984252:False:True;2.6246719160105:False:True;\t99.5637949836423:False:False;";
            this.FrMain.Location = new System.Drawing.Point(5, 30);
            this.FrMain.Name = "FrMain";
            this.FrMain.Padding = new System.Windows.Forms.Padding(2);
            this.FrMain.Size = new System.Drawing.Size(917, 381);
            this.FrMain.TabIndex = 4;
            this.FrMain.Text = "c1Sizer1";
            // 
            // FrPayScheduleOptions
            // 
            this.FrPayScheduleOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FrPayScheduleOptions.BackColor = System.Drawing.SystemColors.Control;
            this.FrPayScheduleOptions.Controls.Add(this.chkMonthly);
            this.FrPayScheduleOptions.Controls.Add(this.chkFortnightly);
            this.FrPayScheduleOptions.Controls.Add(this.chkWeekly);
            this.FrPayScheduleOptions.GridDefinition = "93.3333333333333:False:False;\t11.1719605695509:False:False;11.1719605695509:False:False;11.0624315443593:False:False;64.0744797371303:False:False;";
            this.FrPayScheduleOptions.Location = new System.Drawing.Point(2, 2);
            this.FrPayScheduleOptions.Name = "FrPayScheduleOptions";
            this.FrPayScheduleOptions.Padding = new System.Windows.Forms.Padding(10, 1, 1, 1);
            this.FrPayScheduleOptions.Size = new System.Drawing.Size(913, 30);
            this.FrPayScheduleOptions.TabIndex = 3;
            this.FrPayScheduleOptions.Text = "c1Sizer1";
            // 
            // chkMonthly
            // 
            this.chkMonthly.BackColor = System.Drawing.SystemColors.Control;
            this.chkMonthly.Checked = true;
            this.chkMonthly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMonthly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkMonthly.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkMonthly.Location = new System.Drawing.Point(222, 1);
            this.chkMonthly.Name = "chkMonthly";
            this.chkMonthly.Size = new System.Drawing.Size(101, 28);
            this.chkMonthly.TabIndex = 2;
            this.chkMonthly.Text = "Monthly";
            this.chkMonthly.UseVisualStyleBackColor = false;
            this.chkMonthly.CheckedChanged += new System.EventHandler(this.chkPayCycleFrequencyCheckedChanged);
            // 
            // chkFortnightly
            // 
            this.chkFortnightly.BackColor = System.Drawing.SystemColors.Control;
            this.chkFortnightly.Checked = true;
            this.chkFortnightly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFortnightly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkFortnightly.ForeColor = System.Drawing.Color.DarkGreen;
            this.chkFortnightly.Location = new System.Drawing.Point(116, 1);
            this.chkFortnightly.Name = "chkFortnightly";
            this.chkFortnightly.Size = new System.Drawing.Size(102, 28);
            this.chkFortnightly.TabIndex = 1;
            this.chkFortnightly.Text = "Fortnightly";
            this.chkFortnightly.UseVisualStyleBackColor = false;
            this.chkFortnightly.CheckedChanged += new System.EventHandler(this.chkPayCycleFrequencyCheckedChanged);
            // 
            // chkWeekly
            // 
            this.chkWeekly.BackColor = System.Drawing.SystemColors.Control;
            this.chkWeekly.Checked = true;
            this.chkWeekly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWeekly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkWeekly.Location = new System.Drawing.Point(10, 1);
            this.chkWeekly.Name = "chkWeekly";
            this.chkWeekly.Size = new System.Drawing.Size(102, 28);
            this.chkWeekly.TabIndex = 0;
            this.chkWeekly.Text = "Weekly";
            this.chkWeekly.UseVisualStyleBackColor = false;
            this.chkWeekly.CheckedChanged += new System.EventHandler(this.chkPayCycleFrequencyCheckedChanged);
            // 
            // TPayRun
            // 
            this.TPayRun.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TPayRun.BackColor = System.Drawing.SystemColors.Control;
            this.TPayRun.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TPayRun.ExtendRightColumn = true;
            this.TPayRun.GroupByCaption = "Drag a column header here to group by that column";
            this.TPayRun.Images.Add(((System.Drawing.Image)(resources.GetObject("TPayRun.Images"))));
            this.TPayRun.Location = new System.Drawing.Point(2, 36);
            this.TPayRun.Name = "TPayRun";
            this.TPayRun.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.TPayRun.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.TPayRun.PreviewInfo.ZoomFactor = 75D;
            this.TPayRun.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("TPayRun.PrintInfo.PageSettings")));
            this.TPayRun.Size = new System.Drawing.Size(913, 287);
            this.TPayRun.TabIndex = 2;
            this.TPayRun.UseCompatibleTextRendering = false;
            this.TPayRun.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.System;
            this.TPayRun.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.TPayRun_BeforeColUpdate);
            this.TPayRun.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.TPayRun_ColResize);
            this.TPayRun.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.TPayRun_RowColChange);
            this.TPayRun.RowResize += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.TPayRun_RowResize);
            this.TPayRun.FormatText += new C1.Win.C1TrueDBGrid.FormatTextEventHandler(this.TPayRun_FormatText);
            this.TPayRun.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.TPayRun_FetchCellStyle);
            this.TPayRun.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.TPayRun_FetchRowStyle);
            this.TPayRun.AfterSort += new C1.Win.C1TrueDBGrid.FilterEventHandler(this.TPayRun_AfterSort);
            this.TPayRun.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TPayRun_MouseDown);
            this.TPayRun.PropBag = resources.GetString("TPayRun.PropBag");
            // 
            // FrButtons
            // 
            this.FrButtons.Controls.Add(this.btnUpdate);
            this.FrButtons.Controls.Add(this.btnCancel);
            this.FrButtons.Controls.Add(this.chkShowCompleted);
            this.FrButtons.GridDefinition = "91.6666666666667:False:False;\t17.5246440306681:False:True;60.13143483023:False:False;8.76232201533406:False:True;1.09529025191676:False:True;8.76232201533406:False:True;0.328587075575027:False:False;";
            this.FrButtons.Location = new System.Drawing.Point(2, 341);
            this.FrButtons.Margin = new System.Windows.Forms.Padding(1);
            this.FrButtons.Name = "FrButtons";
            this.FrButtons.Padding = new System.Windows.Forms.Padding(10, 1, 1, 1);
            this.FrButtons.Size = new System.Drawing.Size(913, 24);
            this.FrButtons.TabIndex = 0;
            this.FrButtons.Text = "c1Sizer2";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(727, 1);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(80, 22);
            this.btnUpdate.TabIndex = 42;
            this.btnUpdate.Text = "Import";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(825, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 22);
            this.btnCancel.TabIndex = 41;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkShowCompleted
            // 
            this.chkShowCompleted.BackColor = System.Drawing.SystemColors.Control;
            this.chkShowCompleted.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkShowCompleted.Location = new System.Drawing.Point(10, 1);
            this.chkShowCompleted.Name = "chkShowCompleted";
            this.chkShowCompleted.Size = new System.Drawing.Size(160, 22);
            this.chkShowCompleted.TabIndex = 40;
            this.chkShowCompleted.Text = "Show completed pay runs";
            this.chkShowCompleted.UseVisualStyleBackColor = false;
            this.chkShowCompleted.CheckedChanged += new System.EventHandler(this.chkPayCycleFrequencyCheckedChanged);
            // 
            // backgroundWorkerForRefresh
            // 
            this.backgroundWorkerForRefresh.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerForRefresh_DoWork);
            this.backgroundWorkerForRefresh.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerForRefresh_ProgressChanged);
            this.backgroundWorkerForRefresh.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerForRefresh_RunWorkerCompleted);
            // 
            // c1Sizer1
            // 
            this.c1Sizer1.Controls.Add(this.labelProgress);
            this.c1Sizer1.GridDefinition = "65.2173913043478:False:False;\t98.6086956521739:False:False;";
            this.c1Sizer1.Location = new System.Drawing.Point(61, 8);
            this.c1Sizer1.Name = "c1Sizer1";
            this.c1Sizer1.Size = new System.Drawing.Size(575, 23);
            this.c1Sizer1.TabIndex = 5;
            this.c1Sizer1.Text = "c1Sizer1";
            // 
            // labelProgress
            // 
            this.labelProgress.AutoSize = true;
            this.labelProgress.Location = new System.Drawing.Point(3, 6);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(35, 13);
            this.labelProgress.TabIndex = 0;
            this.labelProgress.Text = "label1";
            // 
            // frmKeyPayPayRunSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(922, 416);
            this.Controls.Add(this.c1Sizer1);
            this.Controls.Add(this.FrMain);
            this.Controls.Add(this.mba1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmKeyPayPayRunSync";
            this.Text = "KeyPay Pay Run Sync";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmKeyPayPayRunSync_FormClosing);
            this.Load += new System.EventHandler(this.frmKeyPayPayRunSync_Load);
            this.mba1.ResumeLayout(false);
            this.mba1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FrMain)).EndInit();
            this.FrMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FrPayScheduleOptions)).EndInit();
            this.FrPayScheduleOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TPayRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FrButtons)).EndInit();
            this.FrButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            this.c1Sizer1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip mba1;
        private System.Windows.Forms.ToolStripButton btnSync;
        private System.Windows.Forms.ToolStripButton btnExit;
        private C1.Win.C1Sizer.C1Sizer FrMain;
        private C1.Win.C1Sizer.C1Sizer FrButtons;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkShowCompleted;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid TPayRun;
        private C1.Win.C1Sizer.C1Sizer FrPayScheduleOptions;
        private System.Windows.Forms.CheckBox chkMonthly;
        private System.Windows.Forms.CheckBox chkFortnightly;
        private System.Windows.Forms.CheckBox chkWeekly;
        private System.ComponentModel.BackgroundWorker backgroundWorkerForRefresh;
        private C1.Win.C1Sizer.C1Sizer c1Sizer1;
        private System.Windows.Forms.Label labelProgress;
    }
}
