namespace DosiBase.Forms {
    partial class DosimetersDataEdit {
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

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DosimetersDataEdit));
            bCancel = new System.Windows.Forms.Button();
            bOK = new System.Windows.Forms.Button();
            lHn = new System.Windows.Forms.Label();
            lHp0007 = new System.Windows.Forms.Label();
            lHp0300 = new System.Windows.Forms.Label();
            lHp1000 = new System.Windows.Forms.Label();
            tbHn = new System.Windows.Forms.TextBox();
            tbHp0007 = new System.Windows.Forms.TextBox();
            tbHp0300 = new System.Windows.Forms.TextBox();
            tbHp1000 = new System.Windows.Forms.TextBox();
            tbWhen = new System.Windows.Forms.TextBox();
            lWhen = new System.Windows.Forms.Label();
            tbKad = new System.Windows.Forms.TextBox();
            tbKas = new System.Windows.Forms.TextBox();
            lKas = new System.Windows.Forms.Label();
            lKad = new System.Windows.Forms.Label();
            lDosimeter = new System.Windows.Forms.Label();
            tbDosimeter = new System.Windows.Forms.TextBox();
            tbType = new System.Windows.Forms.TextBox();
            lType = new System.Windows.Forms.Label();
            lUnit = new System.Windows.Forms.Label();
            tbUnit = new System.Windows.Forms.TextBox();
            errorProviderInsert = new System.Windows.Forms.ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)(errorProviderInsert)).BeginInit();
            SuspendLayout();
            // 
            // bCancel
            // 
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Location = new System.Drawing.Point(537, 179);
            bCancel.Margin = new System.Windows.Forms.Padding(4);
            bCancel.Name = "bCancel";
            bCancel.Size = new System.Drawing.Size(141, 32);
            bCancel.TabIndex = 21;
            bCancel.Text = "Cancel";
            bCancel.UseVisualStyleBackColor = true;
            bCancel.Click += bCancel_Click;
            // 
            // bOK
            // 
            bOK.Location = new System.Drawing.Point(18, 179);
            bOK.Margin = new System.Windows.Forms.Padding(4);
            bOK.Name = "bOK";
            bOK.Size = new System.Drawing.Size(141, 32);
            bOK.TabIndex = 20;
            bOK.Text = "Save";
            bOK.UseVisualStyleBackColor = true;
            bOK.Click += bOK_Click;
            // 
            // lHn
            // 
            lHn.AutoSize = true;
            lHn.Location = new System.Drawing.Point(356, 66);
            lHn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lHn.Name = "lHn";
            lHn.Size = new System.Drawing.Size(20, 18);
            lHn.TabIndex = 12;
            lHn.Text = "...";
            // 
            // lHp0007
            // 
            lHp0007.AutoSize = true;
            lHp0007.Location = new System.Drawing.Point(238, 66);
            lHp0007.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lHp0007.Name = "lHp0007";
            lHp0007.Size = new System.Drawing.Size(20, 18);
            lHp0007.TabIndex = 10;
            lHp0007.Text = "...";
            // 
            // lHp0300
            // 
            lHp0300.AutoSize = true;
            lHp0300.Location = new System.Drawing.Point(126, 66);
            lHp0300.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lHp0300.Name = "lHp0300";
            lHp0300.Size = new System.Drawing.Size(20, 18);
            lHp0300.TabIndex = 8;
            lHp0300.Text = "...";
            // 
            // lHp1000
            // 
            lHp1000.AutoSize = true;
            lHp1000.Location = new System.Drawing.Point(14, 66);
            lHp1000.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lHp1000.Name = "lHp1000";
            lHp1000.Size = new System.Drawing.Size(20, 18);
            lHp1000.TabIndex = 6;
            lHp1000.Text = "...";
            // 
            // tbHn
            // 
            tbHn.Location = new System.Drawing.Point(356, 89);
            tbHn.Margin = new System.Windows.Forms.Padding(4);
            tbHn.Name = "tbHn";
            tbHn.Size = new System.Drawing.Size(102, 24);
            tbHn.TabIndex = 13;
            tbHn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbHp0007
            // 
            tbHp0007.Location = new System.Drawing.Point(243, 89);
            tbHp0007.Margin = new System.Windows.Forms.Padding(4);
            tbHp0007.Name = "tbHp0007";
            tbHp0007.Size = new System.Drawing.Size(102, 24);
            tbHp0007.TabIndex = 11;
            tbHp0007.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbHp0300
            // 
            tbHp0300.Location = new System.Drawing.Point(130, 89);
            tbHp0300.Margin = new System.Windows.Forms.Padding(4);
            tbHp0300.Name = "tbHp0300";
            tbHp0300.Size = new System.Drawing.Size(102, 24);
            tbHp0300.TabIndex = 9;
            tbHp0300.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbHp1000
            // 
            tbHp1000.Location = new System.Drawing.Point(18, 89);
            tbHp1000.Margin = new System.Windows.Forms.Padding(4);
            tbHp1000.Name = "tbHp1000";
            tbHp1000.Size = new System.Drawing.Size(102, 24);
            tbHp1000.TabIndex = 7;
            tbHp1000.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbWhen
            // 
            tbWhen.Location = new System.Drawing.Point(468, 89);
            tbWhen.Margin = new System.Windows.Forms.Padding(4);
            tbWhen.Name = "tbWhen";
            tbWhen.ReadOnly = true;
            tbWhen.Size = new System.Drawing.Size(214, 24);
            tbWhen.TabIndex = 15;
            tbWhen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lWhen
            // 
            lWhen.AutoSize = true;
            lWhen.Location = new System.Drawing.Point(464, 66);
            lWhen.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lWhen.Name = "lWhen";
            lWhen.Size = new System.Drawing.Size(47, 18);
            lWhen.TabIndex = 14;
            lWhen.Text = "When";
            // 
            // tbKad
            // 
            tbKad.Location = new System.Drawing.Point(243, 143);
            tbKad.Margin = new System.Windows.Forms.Padding(4);
            tbKad.Name = "tbKad";
            tbKad.ReadOnly = true;
            tbKad.Size = new System.Drawing.Size(214, 24);
            tbKad.TabIndex = 19;
            tbKad.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbKas
            // 
            tbKas.Location = new System.Drawing.Point(18, 143);
            tbKas.Margin = new System.Windows.Forms.Padding(4);
            tbKas.Name = "tbKas";
            tbKas.ReadOnly = true;
            tbKas.Size = new System.Drawing.Size(214, 24);
            tbKas.TabIndex = 17;
            tbKas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lKas
            // 
            lKas.AutoSize = true;
            lKas.Location = new System.Drawing.Point(14, 120);
            lKas.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lKas.Name = "lKas";
            lKas.Size = new System.Drawing.Size(83, 18);
            lKas.TabIndex = 16;
            lKas.Text = "Modified by";
            // 
            // lKad
            // 
            lKad.AutoSize = true;
            lKad.Location = new System.Drawing.Point(238, 120);
            lKad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lKad.Name = "lKad";
            lKad.Size = new System.Drawing.Size(64, 18);
            lKad.TabIndex = 18;
            lKad.Text = "Modified";
            // 
            // lDosimeter
            // 
            lDosimeter.AutoSize = true;
            lDosimeter.Location = new System.Drawing.Point(14, 12);
            lDosimeter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lDosimeter.Name = "lDosimeter";
            lDosimeter.Size = new System.Drawing.Size(77, 18);
            lDosimeter.TabIndex = 0;
            lDosimeter.Text = "Dosimeter";
            // 
            // tbDosimeter
            // 
            tbDosimeter.Location = new System.Drawing.Point(18, 35);
            tbDosimeter.Margin = new System.Windows.Forms.Padding(4);
            tbDosimeter.Name = "tbDosimeter";
            tbDosimeter.ReadOnly = true;
            tbDosimeter.Size = new System.Drawing.Size(214, 24);
            tbDosimeter.TabIndex = 1;
            tbDosimeter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbType
            // 
            tbType.Location = new System.Drawing.Point(243, 35);
            tbType.Margin = new System.Windows.Forms.Padding(4);
            tbType.Name = "tbType";
            tbType.ReadOnly = true;
            tbType.Size = new System.Drawing.Size(214, 24);
            tbType.TabIndex = 3;
            tbType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lType
            // 
            lType.AutoSize = true;
            lType.Location = new System.Drawing.Point(238, 12);
            lType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lType.Name = "lType";
            lType.Size = new System.Drawing.Size(40, 18);
            lType.TabIndex = 2;
            lType.Text = "Type";
            // 
            // lUnit
            // 
            lUnit.AutoSize = true;
            lUnit.Location = new System.Drawing.Point(464, 12);
            lUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lUnit.Name = "lUnit";
            lUnit.Size = new System.Drawing.Size(34, 18);
            lUnit.TabIndex = 4;
            lUnit.Text = "Unit";
            // 
            // tbUnit
            // 
            tbUnit.Location = new System.Drawing.Point(468, 35);
            tbUnit.Margin = new System.Windows.Forms.Padding(4);
            tbUnit.Name = "tbUnit";
            tbUnit.ReadOnly = true;
            tbUnit.Size = new System.Drawing.Size(214, 24);
            tbUnit.TabIndex = 5;
            tbUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // errorProviderInsert
            // 
            errorProviderInsert.ContainerControl = this;
            // 
            // DosimetersDataEdit
            // 
            AcceptButton = bOK;
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = bCancel;
            ClientSize = new System.Drawing.Size(696, 223);
            Controls.Add(lUnit);
            Controls.Add(tbUnit);
            Controls.Add(lType);
            Controls.Add(tbType);
            Controls.Add(tbDosimeter);
            Controls.Add(lDosimeter);
            Controls.Add(lKad);
            Controls.Add(lKas);
            Controls.Add(tbKas);
            Controls.Add(tbKad);
            Controls.Add(lWhen);
            Controls.Add(tbWhen);
            Controls.Add(lHn);
            Controls.Add(lHp0007);
            Controls.Add(lHp0300);
            Controls.Add(lHp1000);
            Controls.Add(tbHn);
            Controls.Add(tbHp0007);
            Controls.Add(tbHp0300);
            Controls.Add(tbHp1000);
            Controls.Add(bCancel);
            Controls.Add(bOK);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Margin = new System.Windows.Forms.Padding(4);
            Name = "DosimetersDataEdit";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Edit";
            Load += DosimetersDataEdit_Load;
            ((System.ComponentModel.ISupportInitialize)(errorProviderInsert)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Label lHn;
        private System.Windows.Forms.Label lHp0007;
        private System.Windows.Forms.Label lHp0300;
        private System.Windows.Forms.Label lHp1000;
        private System.Windows.Forms.TextBox tbHn;
        private System.Windows.Forms.TextBox tbHp0007;
        private System.Windows.Forms.TextBox tbHp0300;
        private System.Windows.Forms.TextBox tbHp1000;
        private System.Windows.Forms.TextBox tbWhen;
        private System.Windows.Forms.Label lWhen;
        private System.Windows.Forms.TextBox tbKad;
        private System.Windows.Forms.TextBox tbKas;
        private System.Windows.Forms.Label lKas;
        private System.Windows.Forms.Label lKad;
        private System.Windows.Forms.Label lDosimeter;
        private System.Windows.Forms.TextBox tbDosimeter;
        private System.Windows.Forms.TextBox tbType;
        private System.Windows.Forms.Label lType;
        private System.Windows.Forms.Label lUnit;
        private System.Windows.Forms.TextBox tbUnit;
        private System.Windows.Forms.ErrorProvider errorProviderInsert;
    }
}
