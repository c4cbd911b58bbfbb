namespace DosiBase.Forms
{
    partial class Dosimeters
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dosimeters));
            this.bAdd = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.bView = new System.Windows.Forms.Button();
            this.lvDosimeters = new System.Windows.Forms.ListView();
            this.CDid = new System.Windows.Forms.ColumnHeader();
            this.CNo = new System.Windows.Forms.ColumnHeader();
            this.CType = new System.Windows.Forms.ColumnHeader();
            this.lFind = new System.Windows.Forms.Label();
            this.bIssued = new System.Windows.Forms.Button();
            this.bFind = new System.Windows.Forms.Button();
            this.dnNo = new DosiBase.Classes.DosimeterNo();
            this.SuspendLayout();
            // 
            // bAdd
            // 
            this.bAdd.Location = new System.Drawing.Point(18, 868);
            this.bAdd.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(112, 32);
            this.bAdd.TabIndex = 6;
            this.bAdd.Text = "Add";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // bClose
            // 
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bClose.Location = new System.Drawing.Point(296, 868);
            this.bClose.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(112, 32);
            this.bClose.TabIndex = 7;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // bView
            // 
            this.bView.Location = new System.Drawing.Point(156, 868);
            this.bView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bView.Name = "bView";
            this.bView.Size = new System.Drawing.Size(112, 32);
            this.bView.TabIndex = 3;
            this.bView.Text = "View";
            this.bView.UseVisualStyleBackColor = true;
            this.bView.Click += new System.EventHandler(this.bView_Click);
            // 
            // lvDosimeters
            // 
            this.lvDosimeters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CDid,
            this.CNo,
            this.CType});
            this.lvDosimeters.FullRowSelect = true;
            this.lvDosimeters.HideSelection = false;
            this.lvDosimeters.Location = new System.Drawing.Point(18, 17);
            this.lvDosimeters.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lvDosimeters.MultiSelect = false;
            this.lvDosimeters.Name = "lvDosimeters";
            this.lvDosimeters.Size = new System.Drawing.Size(262, 842);
            this.lvDosimeters.TabIndex = 4;
            this.lvDosimeters.UseCompatibleStateImageBehavior = false;
            this.lvDosimeters.View = System.Windows.Forms.View.Details;
            this.lvDosimeters.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvDosimeters_MouseDoubleClick);
            // 
            // CDid
            // 
            this.CDid.Text = "";
            this.CDid.Width = 0;
            // 
            // CNo
            // 
            this.CNo.Text = "Dosimeter";
            this.CNo.Width = 75;
            // 
            // CType
            // 
            this.CType.Text = "Type";
            this.CType.Width = 75;
            // 
            // lFind
            // 
            this.lFind.AutoSize = true;
            this.lFind.Location = new System.Drawing.Point(291, 17);
            this.lFind.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lFind.Name = "lFind";
            this.lFind.Size = new System.Drawing.Size(36, 18);
            this.lFind.TabIndex = 0;
            this.lFind.Text = "Find";
            // 
            // bIssued
            // 
            this.bIssued.Location = new System.Drawing.Point(296, 471);
            this.bIssued.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bIssued.Name = "bIssued";
            this.bIssued.Size = new System.Drawing.Size(112, 32);
            this.bIssued.TabIndex = 5;
            this.bIssued.Text = "Issued";
            this.bIssued.UseVisualStyleBackColor = true;
            this.bIssued.Click += new System.EventHandler(this.bIssued_Click);
            // 
            // bFind
            // 
            this.bFind.Location = new System.Drawing.Point(296, 75);
            this.bFind.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bFind.Name = "bFind";
            this.bFind.Size = new System.Drawing.Size(112, 32);
            this.bFind.TabIndex = 2;
            this.bFind.Text = "Find";
            this.bFind.UseVisualStyleBackColor = true;
            this.bFind.Click += new System.EventHandler(this.bFind_Click);
            // 
            // dnNo
            // 
            this.dnNo.HidePromptOnLeave = true;
            this.dnNo.Location = new System.Drawing.Point(296, 39);
            this.dnNo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dnNo.Mask = "0000000";
            this.dnNo.Name = "dnNo";
            this.dnNo.Size = new System.Drawing.Size(110, 24);
            this.dnNo.TabIndex = 1;
            this.dnNo.Text = "0000000";
            this.dnNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Dosimeters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(426, 917);
            this.Controls.Add(this.bFind);
            this.Controls.Add(this.bIssued);
            this.Controls.Add(this.lFind);
            this.Controls.Add(this.lvDosimeters);
            this.Controls.Add(this.bView);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.dnNo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "Dosimeters";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dosimeters";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bAdd;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.Button bView;
        private System.Windows.Forms.ListView lvDosimeters;
        private System.Windows.Forms.ColumnHeader CDid;
        private System.Windows.Forms.ColumnHeader CNo;
        private System.Windows.Forms.ColumnHeader CType;
        private DosiBase.Classes.DosimeterNo dnNo;
        private System.Windows.Forms.Label lFind;
        private System.Windows.Forms.Button bIssued;
        private System.Windows.Forms.Button bFind;
    }
}
