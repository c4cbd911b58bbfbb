namespace DosiBase.Forms
{
    partial class DosimetersAdd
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DosimetersAdd));
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.lType = new System.Windows.Forms.Label();
            this.lNoMin = new System.Windows.Forms.Label();
            this.lNoMax = new System.Windows.Forms.Label();
            this.dnNoMin = new DosiBase.Classes.DosimeterNo();
            this.dnNoMax = new DosiBase.Classes.DosimeterNo();
            this.SuspendLayout();
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(56, 100);
            this.bOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(112, 32);
            this.bOK.TabIndex = 6;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(198, 100);
            this.bCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(112, 32);
            this.bCancel.TabIndex = 7;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // cbType
            // 
            this.cbType.DisplayMember = "Type";
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(18, 35);
            this.cbType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(103, 26);
            this.cbType.TabIndex = 1;
            this.cbType.ValueMember = "Tid";
            // 
            // lType
            // 
            this.lType.AutoSize = true;
            this.lType.Location = new System.Drawing.Point(14, 12);
            this.lType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(40, 18);
            this.lType.TabIndex = 0;
            this.lType.Text = "Type";
            // 
            // lNoMin
            // 
            this.lNoMin.AutoSize = true;
            this.lNoMin.Location = new System.Drawing.Point(128, 12);
            this.lNoMin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lNoMin.Name = "lNoMin";
            this.lNoMin.Size = new System.Drawing.Size(44, 18);
            this.lNoMin.TabIndex = 2;
            this.lNoMin.Text = "From";
            // 
            // lNoMax
            // 
            this.lNoMax.AutoSize = true;
            this.lNoMax.Location = new System.Drawing.Point(242, 12);
            this.lNoMax.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lNoMax.Name = "lNoMax";
            this.lNoMax.Size = new System.Drawing.Size(26, 18);
            this.lNoMax.TabIndex = 4;
            this.lNoMax.Text = "To";
            // 
            // dnNoMin
            // 
            this.dnNoMin.HidePromptOnLeave = true;
            this.dnNoMin.Location = new System.Drawing.Point(132, 35);
            this.dnNoMin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dnNoMin.Mask = "0000000";
            this.dnNoMin.Name = "dnNoMin";
            this.dnNoMin.Size = new System.Drawing.Size(103, 24);
            this.dnNoMin.TabIndex = 3;
            this.dnNoMin.Text = "0000000";
            this.dnNoMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // dnNoMax
            // 
            this.dnNoMax.HidePromptOnLeave = true;
            this.dnNoMax.Location = new System.Drawing.Point(246, 35);
            this.dnNoMax.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dnNoMax.Mask = "0000000";
            this.dnNoMax.Name = "dnNoMax";
            this.dnNoMax.Size = new System.Drawing.Size(103, 24);
            this.dnNoMax.TabIndex = 5;
            this.dnNoMax.Text = "0000000";
            this.dnNoMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // DosimetersAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(366, 148);
            this.Controls.Add(this.lNoMax);
            this.Controls.Add(this.lNoMin);
            this.Controls.Add(this.lType);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.dnNoMin);
            this.Controls.Add(this.dnNoMax);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "DosimetersAdd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add dosimeters";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Label lType;
        private System.Windows.Forms.Label lNoMin;
        private System.Windows.Forms.Label lNoMax;
        private DosiBase.Classes.DosimeterNo dnNoMin;
        private DosiBase.Classes.DosimeterNo dnNoMax;
    }
}
