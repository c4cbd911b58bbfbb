namespace DosiBase.Classes
{
	partial class ImportDataEdit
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDataEdit));
			this.lDosimeter = new System.Windows.Forms.Label();
			this.tbNo = new System.Windows.Forms.TextBox();
			this.lRespone = new System.Windows.Forms.Label();
			this.tbResp1 = new System.Windows.Forms.TextBox();
			this.tbResp2 = new System.Windows.Forms.TextBox();
			this.tbResp3 = new System.Windows.Forms.TextBox();
			this.tbResp4 = new System.Windows.Forms.TextBox();
			this.lUnit = new System.Windows.Forms.Label();
			this.cbUnit = new System.Windows.Forms.ComboBox();
			this.lDataRead = new System.Windows.Forms.Label();
			this.dtp = new System.Windows.Forms.DateTimePicker();
			this.bOK = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lDosimeter
			// 
			this.lDosimeter.AutoSize = true;
			this.lDosimeter.Location = new System.Drawing.Point(9, 9);
			this.lDosimeter.Name = "lDosimeter";
			this.lDosimeter.Size = new System.Drawing.Size(54, 13);
			this.lDosimeter.TabIndex = 0;
			this.lDosimeter.Text = "Dosimeter";
			// 
			// tbNo
			// 
			this.tbNo.Location = new System.Drawing.Point(12, 25);
			this.tbNo.Name = "tbNo";
			this.tbNo.Size = new System.Drawing.Size(100, 20);
			this.tbNo.TabIndex = 1;
			// 
			// lRespone
			// 
			this.lRespone.AutoSize = true;
			this.lRespone.Location = new System.Drawing.Point(9, 48);
			this.lRespone.Name = "lRespone";
			this.lRespone.Size = new System.Drawing.Size(55, 13);
			this.lRespone.TabIndex = 2;
			this.lRespone.Text = "Response";
			// 
			// tbResp1
			// 
			this.tbResp1.Location = new System.Drawing.Point(12, 64);
			this.tbResp1.Name = "tbResp1";
			this.tbResp1.Size = new System.Drawing.Size(100, 20);
			this.tbResp1.TabIndex = 3;
			// 
			// tbResp2
			// 
			this.tbResp2.Location = new System.Drawing.Point(118, 64);
			this.tbResp2.Name = "tbResp2";
			this.tbResp2.Size = new System.Drawing.Size(100, 20);
			this.tbResp2.TabIndex = 4;
			// 
			// tbResp3
			// 
			this.tbResp3.Location = new System.Drawing.Point(224, 64);
			this.tbResp3.Name = "tbResp3";
			this.tbResp3.Size = new System.Drawing.Size(100, 20);
			this.tbResp3.TabIndex = 5;
			// 
			// tbResp4
			// 
			this.tbResp4.Location = new System.Drawing.Point(330, 64);
			this.tbResp4.Name = "tbResp4";
			this.tbResp4.Size = new System.Drawing.Size(100, 20);
			this.tbResp4.TabIndex = 6;
			// 
			// lUnit
			// 
			this.lUnit.AutoSize = true;
			this.lUnit.Location = new System.Drawing.Point(9, 87);
			this.lUnit.Name = "lUnit";
			this.lUnit.Size = new System.Drawing.Size(26, 13);
			this.lUnit.TabIndex = 7;
			this.lUnit.Text = "Unit";
			// 
			// cbUnit
			// 
			this.cbUnit.FormattingEnabled = true;
			this.cbUnit.Location = new System.Drawing.Point(12, 103);
			this.cbUnit.Name = "cbUnit";
			this.cbUnit.Size = new System.Drawing.Size(100, 21);
			this.cbUnit.TabIndex = 8;
			// 
			// lDataRead
			// 
			this.lDataRead.AutoSize = true;
			this.lDataRead.Location = new System.Drawing.Point(9, 128);
			this.lDataRead.Name = "lDataRead";
			this.lDataRead.Size = new System.Drawing.Size(54, 13);
			this.lDataRead.TabIndex = 9;
			this.lDataRead.Text = "Data read";
			// 
			// dtp
			// 
			this.dtp.Location = new System.Drawing.Point(12, 144);
			this.dtp.Name = "dtp";
			this.dtp.Size = new System.Drawing.Size(200, 20);
			this.dtp.TabIndex = 10;
			// 
			// bOK
			// 
			this.bOK.Location = new System.Drawing.Point(114, 171);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(75, 23);
			this.bOK.TabIndex = 11;
			this.bOK.Text = "OK";
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(256, 171);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 12;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// ImportDataEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(444, 202);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.dtp);
			this.Controls.Add(this.lDataRead);
			this.Controls.Add(this.cbUnit);
			this.Controls.Add(this.lUnit);
			this.Controls.Add(this.tbResp4);
			this.Controls.Add(this.tbResp3);
			this.Controls.Add(this.tbResp2);
			this.Controls.Add(this.tbResp1);
			this.Controls.Add(this.lRespone);
			this.Controls.Add(this.tbNo);
			this.Controls.Add(this.lDosimeter);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ImportDataEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "...";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lDosimeter;
		private System.Windows.Forms.TextBox tbNo;
		private System.Windows.Forms.Label lRespone;
		private System.Windows.Forms.TextBox tbResp1;
		private System.Windows.Forms.TextBox tbResp2;
		private System.Windows.Forms.TextBox tbResp3;
		private System.Windows.Forms.TextBox tbResp4;
		private System.Windows.Forms.Label lUnit;
		private System.Windows.Forms.ComboBox cbUnit;
		private System.Windows.Forms.Label lDataRead;
		private System.Windows.Forms.DateTimePicker dtp;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;
	}
}
