namespace DosiBase.Forms
{
    partial class ImportCalibrations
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportCalibrations));
            this.lvItems = new System.Windows.Forms.ListView();
            this.CNo = new System.Windows.Forms.ColumnHeader();
            this.CCalibrated = new System.Windows.Forms.ColumnHeader();
            this.CStatuss = new System.Windows.Forms.ColumnHeader();
            this.bClose = new System.Windows.Forms.Button();
            this.bVerify = new System.Windows.Forms.Button();
            this.bConfirm = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvItems
            // 
            this.lvItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CNo,
            this.CCalibrated,
            this.CStatuss});
            this.lvItems.FullRowSelect = true;
            this.lvItems.HideSelection = false;
            this.lvItems.Location = new System.Drawing.Point(12, 12);
            this.lvItems.MultiSelect = false;
            this.lvItems.Name = "lvItems";
            this.lvItems.Size = new System.Drawing.Size(460, 309);
            this.lvItems.TabIndex = 0;
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = System.Windows.Forms.View.Details;
            // 
            // CNo
            // 
            this.CNo.Text = "Dosimeter";
            // 
            // CCalibrated
            // 
            this.CCalibrated.Text = "Calibrated";
            this.CCalibrated.Width = 135;
            // 
            // CStatuss
            // 
            this.CStatuss.Text = "Status";
            this.CStatuss.Width = 250;
            // 
            // bClose
            // 
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bClose.Location = new System.Drawing.Point(397, 327);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 1;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // bVerify
            // 
            this.bVerify.Location = new System.Drawing.Point(12, 327);
            this.bVerify.Name = "bVerify";
            this.bVerify.Size = new System.Drawing.Size(75, 23);
            this.bVerify.TabIndex = 2;
            this.bVerify.Text = "Verify";
            this.bVerify.UseVisualStyleBackColor = true;
            this.bVerify.Click += new System.EventHandler(this.bVerify_Click);
            // 
            // bConfirm
            // 
            this.bConfirm.Location = new System.Drawing.Point(204, 327);
            this.bConfirm.Name = "bConfirm";
            this.bConfirm.Size = new System.Drawing.Size(75, 23);
            this.bConfirm.TabIndex = 3;
            this.bConfirm.Text = "Confirm";
            this.bConfirm.UseVisualStyleBackColor = true;
            this.bConfirm.Click += new System.EventHandler(this.bConfirm_Click);
            // 
            // ImportCalibrations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(484, 362);
            this.Controls.Add(this.bConfirm);
            this.Controls.Add(this.bVerify);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.lvItems);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImportCalibrations";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import calibrations";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListView lvItems;
        private System.Windows.Forms.ColumnHeader CNo;
        private System.Windows.Forms.ColumnHeader CCalibrated;
        private System.Windows.Forms.ColumnHeader CStatuss;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.Button bVerify;
        private System.Windows.Forms.Button bConfirm;
    }
}
