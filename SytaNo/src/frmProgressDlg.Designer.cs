namespace SytaNo
{
    partial class frmProgressDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgressDlg));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblPayRun = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.grpTestButtons = new System.Windows.Forms.GroupBox();
            this.btnSalSacMemVolContibs = new System.Windows.Forms.Button();
            this.btnCompalsoryExtraEmpContribs = new System.Windows.Forms.Button();
            this.btnPYG = new System.Windows.Forms.Button();
            this.btnEarnings = new System.Windows.Forms.Button();
            this.btnEmployerLiab = new System.Windows.Forms.Button();
            this.btnLeaveProv = new System.Windows.Forms.Button();
            this.btnDeductions = new System.Windows.Forms.Button();
            this.btnSyncAll = new System.Windows.Forms.Button();
            this.grpProgress = new System.Windows.Forms.GroupBox();
            this.lblProgressPerc = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.grpTestButtons.SuspendLayout();
            this.grpProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(274, 73);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 22);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(274, 259);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(62, 22);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblPayRun
            // 
            this.lblPayRun.BackColor = System.Drawing.SystemColors.Control;
            this.lblPayRun.Location = new System.Drawing.Point(27, 213);
            this.lblPayRun.Name = "lblPayRun";
            this.lblPayRun.Size = new System.Drawing.Size(324, 17);
            this.lblPayRun.TabIndex = 2;
            this.lblPayRun.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lblStatus.Location = new System.Drawing.Point(24, 23);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(324, 14);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblStatus.TextChanged += new System.EventHandler(this.lblStatus_TextChanged);
            // 
            // grpTestButtons
            // 
            this.grpTestButtons.Controls.Add(this.btnSalSacMemVolContibs);
            this.grpTestButtons.Controls.Add(this.btnCompalsoryExtraEmpContribs);
            this.grpTestButtons.Controls.Add(this.btnPYG);
            this.grpTestButtons.Controls.Add(this.btnEarnings);
            this.grpTestButtons.Controls.Add(this.btnEmployerLiab);
            this.grpTestButtons.Controls.Add(this.btnLeaveProv);
            this.grpTestButtons.Controls.Add(this.btnDeductions);
            this.grpTestButtons.Location = new System.Drawing.Point(12, 299);
            this.grpTestButtons.Name = "grpTestButtons";
            this.grpTestButtons.Size = new System.Drawing.Size(336, 112);
            this.grpTestButtons.TabIndex = 12;
            this.grpTestButtons.TabStop = false;
            this.grpTestButtons.Text = "Test Dashboard";
            // 
            // btnSalSacMemVolContibs
            // 
            this.btnSalSacMemVolContibs.Location = new System.Drawing.Point(8, 79);
            this.btnSalSacMemVolContibs.Name = "btnSalSacMemVolContibs";
            this.btnSalSacMemVolContibs.Size = new System.Drawing.Size(161, 24);
            this.btnSalSacMemVolContibs.TabIndex = 18;
            this.btnSalSacMemVolContibs.Text = "Sal Sac and Member Voluntary Contributions";
            this.btnSalSacMemVolContibs.UseVisualStyleBackColor = true;
            this.btnSalSacMemVolContibs.Click += new System.EventHandler(this.btnSalSacMemVolContibs_Click);
            // 
            // btnCompalsoryExtraEmpContribs
            // 
            this.btnCompalsoryExtraEmpContribs.Location = new System.Drawing.Point(82, 49);
            this.btnCompalsoryExtraEmpContribs.Name = "btnCompalsoryExtraEmpContribs";
            this.btnCompalsoryExtraEmpContribs.Size = new System.Drawing.Size(242, 24);
            this.btnCompalsoryExtraEmpContribs.TabIndex = 17;
            this.btnCompalsoryExtraEmpContribs.Text = "Compulsory and Extra Employer Contributions";
            this.btnCompalsoryExtraEmpContribs.UseVisualStyleBackColor = true;
            this.btnCompalsoryExtraEmpContribs.Click += new System.EventHandler(this.btnCompalsoryExtraEmpContribs_Click);
            // 
            // btnPYG
            // 
            this.btnPYG.Location = new System.Drawing.Point(7, 49);
            this.btnPYG.Name = "btnPYG";
            this.btnPYG.Size = new System.Drawing.Size(68, 24);
            this.btnPYG.TabIndex = 16;
            this.btnPYG.Text = "PYG";
            this.btnPYG.UseVisualStyleBackColor = true;
            this.btnPYG.Click += new System.EventHandler(this.btnPYG_Click);
            // 
            // btnEarnings
            // 
            this.btnEarnings.Location = new System.Drawing.Point(268, 19);
            this.btnEarnings.Name = "btnEarnings";
            this.btnEarnings.Size = new System.Drawing.Size(58, 24);
            this.btnEarnings.TabIndex = 15;
            this.btnEarnings.Text = "Earnings";
            this.btnEarnings.UseVisualStyleBackColor = true;
            this.btnEarnings.Click += new System.EventHandler(this.btnEarnings_Click);
            // 
            // btnEmployerLiab
            // 
            this.btnEmployerLiab.Location = new System.Drawing.Point(172, 19);
            this.btnEmployerLiab.Name = "btnEmployerLiab";
            this.btnEmployerLiab.Size = new System.Drawing.Size(90, 24);
            this.btnEmployerLiab.TabIndex = 14;
            this.btnEmployerLiab.Text = "Employer Liab";
            this.btnEmployerLiab.UseVisualStyleBackColor = true;
            this.btnEmployerLiab.Click += new System.EventHandler(this.btnEmployerLiab_Click);
            // 
            // btnLeaveProv
            // 
            this.btnLeaveProv.Location = new System.Drawing.Point(82, 19);
            this.btnLeaveProv.Name = "btnLeaveProv";
            this.btnLeaveProv.Size = new System.Drawing.Size(83, 24);
            this.btnLeaveProv.TabIndex = 13;
            this.btnLeaveProv.Text = "Leave Provs";
            this.btnLeaveProv.UseVisualStyleBackColor = true;
            this.btnLeaveProv.Click += new System.EventHandler(this.btnLeaveProv_Click);
            // 
            // btnDeductions
            // 
            this.btnDeductions.Location = new System.Drawing.Point(6, 19);
            this.btnDeductions.Name = "btnDeductions";
            this.btnDeductions.Size = new System.Drawing.Size(70, 24);
            this.btnDeductions.TabIndex = 12;
            this.btnDeductions.Text = "Deductions";
            this.btnDeductions.UseVisualStyleBackColor = true;
            this.btnDeductions.Click += new System.EventHandler(this.btnDeductions_Click);
            // 
            // btnSyncAll
            // 
            this.btnSyncAll.Location = new System.Drawing.Point(23, 120);
            this.btnSyncAll.Name = "btnSyncAll";
            this.btnSyncAll.Size = new System.Drawing.Size(98, 24);
            this.btnSyncAll.TabIndex = 13;
            this.btnSyncAll.Text = "Import all payruns  ";
            this.btnSyncAll.UseVisualStyleBackColor = true;
            this.btnSyncAll.Click += new System.EventHandler(this.btnSyncAll_Click);
            // 
            // grpProgress
            // 
            this.grpProgress.Controls.Add(this.lblProgressPerc);
            this.grpProgress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpProgress.Location = new System.Drawing.Point(27, 259);
            this.grpProgress.Name = "grpProgress";
            this.grpProgress.Size = new System.Drawing.Size(154, 21);
            this.grpProgress.TabIndex = 14;
            this.grpProgress.TabStop = false;
            this.grpProgress.Visible = false;
            // 
            // lblProgressPerc
            // 
            this.lblProgressPerc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgressPerc.Location = new System.Drawing.Point(6, 16);
            this.lblProgressPerc.Name = "lblProgressPerc";
            this.lblProgressPerc.Size = new System.Drawing.Size(129, 13);
            this.lblProgressPerc.TabIndex = 1;
            this.lblProgressPerc.Text = "0%";
            this.lblProgressPerc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(23, 41);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(331, 18);
            this.progressBar.TabIndex = 0;
            // 
            // frmProgressDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 110);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.grpProgress);
            this.Controls.Add(this.btnSyncAll);
            this.Controls.Add(this.grpTestButtons);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblPayRun);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmProgressDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pay Run Import";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProgressDlg_FormClosing);
            this.Load += new System.EventHandler(this.frmProgressDlg_Load);
            this.Shown += new System.EventHandler(this.frmProgressDlg_Shown);
            this.grpTestButtons.ResumeLayout(false);
            this.grpProgress.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblPayRun;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.GroupBox grpTestButtons;
        private System.Windows.Forms.Button btnSalSacMemVolContibs;
        private System.Windows.Forms.Button btnCompalsoryExtraEmpContribs;
        private System.Windows.Forms.Button btnPYG;
        private System.Windows.Forms.Button btnEarnings;
        private System.Windows.Forms.Button btnEmployerLiab;
        private System.Windows.Forms.Button btnLeaveProv;
        private System.Windows.Forms.Button btnDeductions;
        private System.Windows.Forms.Button btnSyncAll;
        private System.Windows.Forms.GroupBox grpProgress;
        private System.Windows.Forms.Label lblProgressPerc;
        private System.Windows.Forms.ProgressBar progressBar;
    }
}
