namespace DosiBase.Forms
{
    partial class PromptRegNo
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptRegNo));
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.tbRegNo = new System.Windows.Forms.TextBox();
            this.lRegNo = new System.Windows.Forms.Label();
            this.lblDeviceAlarmThreshold = new System.Windows.Forms.Label();
            this.lPersonName = new System.Windows.Forms.Label();
            this.lvDeviceAlarmThreshold = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lvTasksImages = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // bOK
            // 
            this.bOK.BackColor = System.Drawing.Color.YellowGreen;
            this.bOK.Location = new System.Drawing.Point(62, 563);
            this.bOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(160, 69);
            this.bOK.TabIndex = 3;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = false;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.BackColor = System.Drawing.Color.LightGray;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(512, 563);
            this.bCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(160, 69);
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = false;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // tbRegNo
            // 
            this.tbRegNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F);
            this.tbRegNo.Location = new System.Drawing.Point(62, 98);
            this.tbRegNo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbRegNo.Name = "tbRegNo";
            this.tbRegNo.Size = new System.Drawing.Size(297, 50);
            this.tbRegNo.TabIndex = 1;
            this.tbRegNo.TextChanged += new System.EventHandler(this.tbRegNo_TextChanged);
            // 
            // lRegNo
            // 
            this.lRegNo.AutoSize = true;
            this.lRegNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.lRegNo.ForeColor = System.Drawing.Color.RosyBrown;
            this.lRegNo.Location = new System.Drawing.Point(57, 50);
            this.lRegNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lRegNo.Name = "lRegNo";
            this.lRegNo.Size = new System.Drawing.Size(68, 26);
            this.lRegNo.TabIndex = 0;
            this.lRegNo.Text = "Code";
            // 
            // lblDeviceAlarmThreshold
            // 
            this.lblDeviceAlarmThreshold.AutoSize = true;
            this.lblDeviceAlarmThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.lblDeviceAlarmThreshold.ForeColor = System.Drawing.Color.RosyBrown;
            this.lblDeviceAlarmThreshold.Location = new System.Drawing.Point(57, 180);
            this.lblDeviceAlarmThreshold.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDeviceAlarmThreshold.Name = "lblDeviceAlarmThreshold";
            this.lblDeviceAlarmThreshold.Size = new System.Drawing.Size(203, 26);
            this.lblDeviceAlarmThreshold.TabIndex = 2;
            this.lblDeviceAlarmThreshold.Text = "Device alarm task";
            // 
            // lPersonName
            // 
            this.lPersonName.AutoSize = true;
            this.lPersonName.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Bold);
            this.lPersonName.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.lPersonName.Location = new System.Drawing.Point(381, 109);
            this.lPersonName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lPersonName.Name = "lPersonName";
            this.lPersonName.Size = new System.Drawing.Size(42, 36);
            this.lPersonName.TabIndex = 7;
            this.lPersonName.Text = "...";
            // 
            // lvDeviceAlarmThreshold
            // 
            this.lvDeviceAlarmThreshold.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvDeviceAlarmThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lvDeviceAlarmThreshold.HideSelection = false;
            this.lvDeviceAlarmThreshold.LargeImageList = this.lvTasksImages;
            this.lvDeviceAlarmThreshold.Location = new System.Drawing.Point(62, 226);
            this.lvDeviceAlarmThreshold.Name = "lvDeviceAlarmThreshold";
            this.lvDeviceAlarmThreshold.Size = new System.Drawing.Size(610, 295);
            this.lvDeviceAlarmThreshold.TabIndex = 2;
            this.lvDeviceAlarmThreshold.UseCompatibleStateImageBehavior = false;
            this.lvDeviceAlarmThreshold.SelectedIndexChanged += new System.EventHandler(this.lvDeviceAlarmThreshold_SelectedIndexChanged);
            // 
            // lvTasksImages
            // 
            this.lvTasksImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("lvTasksImages.ImageStream")));
            this.lvTasksImages.TransparentColor = System.Drawing.Color.Transparent;
            this.lvTasksImages.Images.SetKeyName(0, "cancel-64.png");
            this.lvTasksImages.Images.SetKeyName(1, "task-96.png");
            // 
            // PromptRegNo
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(736, 664);
            this.Controls.Add(this.lvDeviceAlarmThreshold);
            this.Controls.Add(this.lPersonName);
            this.Controls.Add(this.lblDeviceAlarmThreshold);
            this.Controls.Add(this.lRegNo);
            this.Controls.Add(this.tbRegNo);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PromptRegNo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PromptRegNo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.TextBox tbRegNo;
        private System.Windows.Forms.Label lRegNo;
        private System.Windows.Forms.Label lblDeviceAlarmThreshold;
        private System.Windows.Forms.Label lPersonName;
        private System.Windows.Forms.ListView lvDeviceAlarmThreshold;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ImageList lvTasksImages;
    }
}
