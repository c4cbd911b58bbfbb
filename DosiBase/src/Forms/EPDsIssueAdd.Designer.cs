namespace DosiBase.Forms
{
    partial class EPDsIssueAdd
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EPDsIssueAdd));
            this.bIssue = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.tbSoftVersion = new System.Windows.Forms.TextBox();
            this.lSoftVersion = new System.Windows.Forms.Label();
            this.tbHardVersion = new System.Windows.Forms.TextBox();
            this.lHardVersion = new System.Windows.Forms.Label();
            this.tbType = new System.Windows.Forms.TextBox();
            this.lType = new System.Windows.Forms.Label();
            this.tbNo = new System.Windows.Forms.TextBox();
            this.lNo = new System.Windows.Forms.Label();
            this.lStatussEPD = new System.Windows.Forms.Label();
            this.lName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lRegNo = new System.Windows.Forms.Label();
            this.tbRegNo = new System.Windows.Forms.TextBox();
            this.bRegNo = new System.Windows.Forms.Button();
            this.btnDeviceAlarmThreshold = new System.Windows.Forms.Button();
            this.lblDeviceAlarmThreshold = new System.Windows.Forms.Label();
            this.txtDeviceAlarmThreshold = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // bIssue
            // 
            this.bIssue.Location = new System.Drawing.Point(165, 397);
            this.bIssue.Margin = new System.Windows.Forms.Padding(4);
            this.bIssue.Name = "bIssue";
            this.bIssue.Size = new System.Drawing.Size(112, 32);
            this.bIssue.TabIndex = 17;
            this.bIssue.Text = "Issue";
            this.bIssue.UseVisualStyleBackColor = true;
            this.bIssue.Click += new System.EventHandler(this.bIssue_Click);
            // 
            // bClose
            // 
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bClose.Location = new System.Drawing.Point(680, 397);
            this.bClose.Margin = new System.Windows.Forms.Padding(4);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(112, 32);
            this.bClose.TabIndex = 18;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // tbSoftVersion
            // 
            this.tbSoftVersion.Location = new System.Drawing.Point(642, 349);
            this.tbSoftVersion.Margin = new System.Windows.Forms.Padding(4);
            this.tbSoftVersion.Name = "tbSoftVersion";
            this.tbSoftVersion.ReadOnly = true;
            this.tbSoftVersion.Size = new System.Drawing.Size(148, 24);
            this.tbSoftVersion.TabIndex = 16;
            this.tbSoftVersion.TabStop = false;
            // 
            // lSoftVersion
            // 
            this.lSoftVersion.AutoSize = true;
            this.lSoftVersion.Location = new System.Drawing.Point(638, 327);
            this.lSoftVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lSoftVersion.Name = "lSoftVersion";
            this.lSoftVersion.Size = new System.Drawing.Size(119, 18);
            this.lSoftVersion.TabIndex = 15;
            this.lSoftVersion.Text = "Software version";
            // 
            // tbHardVersion
            // 
            this.tbHardVersion.Location = new System.Drawing.Point(483, 349);
            this.tbHardVersion.Margin = new System.Windows.Forms.Padding(4);
            this.tbHardVersion.Name = "tbHardVersion";
            this.tbHardVersion.ReadOnly = true;
            this.tbHardVersion.Size = new System.Drawing.Size(148, 24);
            this.tbHardVersion.TabIndex = 14;
            this.tbHardVersion.TabStop = false;
            // 
            // lHardVersion
            // 
            this.lHardVersion.AutoSize = true;
            this.lHardVersion.Location = new System.Drawing.Point(478, 327);
            this.lHardVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lHardVersion.Name = "lHardVersion";
            this.lHardVersion.Size = new System.Drawing.Size(124, 18);
            this.lHardVersion.TabIndex = 13;
            this.lHardVersion.Text = "Hardware version";
            // 
            // tbType
            // 
            this.tbType.Location = new System.Drawing.Point(324, 349);
            this.tbType.Margin = new System.Windows.Forms.Padding(4);
            this.tbType.Name = "tbType";
            this.tbType.ReadOnly = true;
            this.tbType.Size = new System.Drawing.Size(148, 24);
            this.tbType.TabIndex = 12;
            this.tbType.TabStop = false;
            // 
            // lType
            // 
            this.lType.AutoSize = true;
            this.lType.Location = new System.Drawing.Point(320, 327);
            this.lType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(40, 18);
            this.lType.TabIndex = 11;
            this.lType.Text = "Type";
            // 
            // tbNo
            // 
            this.tbNo.Location = new System.Drawing.Point(165, 349);
            this.tbNo.Margin = new System.Windows.Forms.Padding(4);
            this.tbNo.Name = "tbNo";
            this.tbNo.ReadOnly = true;
            this.tbNo.Size = new System.Drawing.Size(148, 24);
            this.tbNo.TabIndex = 10;
            this.tbNo.TabStop = false;
            // 
            // lNo
            // 
            this.lNo.AutoSize = true;
            this.lNo.Location = new System.Drawing.Point(160, 327);
            this.lNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lNo.Name = "lNo";
            this.lNo.Size = new System.Drawing.Size(28, 18);
            this.lNo.TabIndex = 9;
            this.lNo.Text = "No";
            // 
            // lStatussEPD
            // 
            this.lStatussEPD.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lStatussEPD.Location = new System.Drawing.Point(18, 12);
            this.lStatussEPD.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lStatussEPD.Name = "lStatussEPD";
            this.lStatussEPD.Size = new System.Drawing.Size(915, 138);
            this.lStatussEPD.TabIndex = 0;
            this.lStatussEPD.Text = "...";
            this.lStatussEPD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lName
            // 
            this.lName.AutoSize = true;
            this.lName.Location = new System.Drawing.Point(160, 158);
            this.lName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(48, 18);
            this.lName.TabIndex = 1;
            this.lName.Text = "Name";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(165, 180);
            this.tbName.Margin = new System.Windows.Forms.Padding(4);
            this.tbName.Name = "tbName";
            this.tbName.ReadOnly = true;
            this.tbName.Size = new System.Drawing.Size(625, 24);
            this.tbName.TabIndex = 2;
            this.tbName.TabStop = false;
            // 
            // lRegNo
            // 
            this.lRegNo.AutoSize = true;
            this.lRegNo.Location = new System.Drawing.Point(160, 212);
            this.lRegNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lRegNo.Name = "lRegNo";
            this.lRegNo.Size = new System.Drawing.Size(141, 18);
            this.lRegNo.TabIndex = 3;
            this.lRegNo.Text = "Registration number";
            // 
            // tbRegNo
            // 
            this.tbRegNo.Location = new System.Drawing.Point(165, 234);
            this.tbRegNo.Margin = new System.Windows.Forms.Padding(4);
            this.tbRegNo.Name = "tbRegNo";
            this.tbRegNo.Size = new System.Drawing.Size(556, 24);
            this.tbRegNo.TabIndex = 4;
            this.tbRegNo.TextChanged += new System.EventHandler(this.tbRegNo_TextChanged);
            this.tbRegNo.Leave += new System.EventHandler(this.tbRegNo_Leave);
            // 
            // bRegNo
            // 
            this.bRegNo.Location = new System.Drawing.Point(732, 234);
            this.bRegNo.Margin = new System.Windows.Forms.Padding(4);
            this.bRegNo.Name = "bRegNo";
            this.bRegNo.Size = new System.Drawing.Size(60, 28);
            this.bRegNo.TabIndex = 5;
            this.bRegNo.Text = "...";
            this.bRegNo.UseVisualStyleBackColor = true;
            this.bRegNo.Click += new System.EventHandler(this.bRegNo_Click);
            // 
            // btnDeviceAlarmThreshold
            // 
            this.btnDeviceAlarmThreshold.Location = new System.Drawing.Point(548, 288);
            this.btnDeviceAlarmThreshold.Margin = new System.Windows.Forms.Padding(4);
            this.btnDeviceAlarmThreshold.Name = "btnDeviceAlarmThreshold";
            this.btnDeviceAlarmThreshold.Size = new System.Drawing.Size(60, 28);
            this.btnDeviceAlarmThreshold.TabIndex = 8;
            this.btnDeviceAlarmThreshold.Text = "...";
            this.btnDeviceAlarmThreshold.UseVisualStyleBackColor = true;
            this.btnDeviceAlarmThreshold.Click += new System.EventHandler(this.btnDeviceAlarmThreshold_Click);
            // 
            // lblDeviceAlarmThreshold
            // 
            this.lblDeviceAlarmThreshold.AutoSize = true;
            this.lblDeviceAlarmThreshold.Location = new System.Drawing.Point(160, 266);
            this.lblDeviceAlarmThreshold.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDeviceAlarmThreshold.Name = "lblDeviceAlarmThreshold";
            this.lblDeviceAlarmThreshold.Size = new System.Drawing.Size(158, 18);
            this.lblDeviceAlarmThreshold.TabIndex = 6;
            this.lblDeviceAlarmThreshold.Text = "EPD device thresholds";
            // 
            // txtDeviceAlarmThreshold
            // 
            this.txtDeviceAlarmThreshold.Location = new System.Drawing.Point(165, 288);
            this.txtDeviceAlarmThreshold.Margin = new System.Windows.Forms.Padding(4);
            this.txtDeviceAlarmThreshold.Name = "txtDeviceAlarmThreshold";
            this.txtDeviceAlarmThreshold.Size = new System.Drawing.Size(372, 24);
            this.txtDeviceAlarmThreshold.TabIndex = 7;
            this.txtDeviceAlarmThreshold.Leave += new System.EventHandler(this.txtDeviceAlarmThreshold_Leave);
            // 
            // EPDsIssueAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(951, 438);
            this.Controls.Add(this.btnDeviceAlarmThreshold);
            this.Controls.Add(this.lblDeviceAlarmThreshold);
            this.Controls.Add(this.txtDeviceAlarmThreshold);
            this.Controls.Add(this.bRegNo);
            this.Controls.Add(this.lRegNo);
            this.Controls.Add(this.tbRegNo);
            this.Controls.Add(this.lName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lStatussEPD);
            this.Controls.Add(this.tbSoftVersion);
            this.Controls.Add(this.lSoftVersion);
            this.Controls.Add(this.tbHardVersion);
            this.Controls.Add(this.lHardVersion);
            this.Controls.Add(this.tbType);
            this.Controls.Add(this.lType);
            this.Controls.Add(this.tbNo);
            this.Controls.Add(this.lNo);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bIssue);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "EPDsIssueAdd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EPD issue";
            this.Load += new System.EventHandler(this.EPDsIssueAdd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bIssue;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.TextBox tbSoftVersion;
        private System.Windows.Forms.Label lSoftVersion;
        private System.Windows.Forms.TextBox tbHardVersion;
        private System.Windows.Forms.Label lHardVersion;
        private System.Windows.Forms.TextBox tbType;
        private System.Windows.Forms.Label lType;
        private System.Windows.Forms.TextBox tbNo;
        private System.Windows.Forms.Label lNo;
        private System.Windows.Forms.Label lStatussEPD;
        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lRegNo;
        private System.Windows.Forms.TextBox tbRegNo;
        private System.Windows.Forms.Button bRegNo;
        private System.Windows.Forms.Button btnDeviceAlarmThreshold;
        private System.Windows.Forms.Label lblDeviceAlarmThreshold;
        private System.Windows.Forms.TextBox txtDeviceAlarmThreshold;
    }
}
