namespace DosiBase.Forms
{
    partial class DosimetersDataInsert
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DosimetersDataInsert));
            this.bCancel = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.lHp10N = new System.Windows.Forms.Label();
            this.lHp07 = new System.Windows.Forms.Label();
            this.lHp10G = new System.Windows.Forms.Label();
            this.lHp10 = new System.Windows.Forms.Label();
            this.tbHp10N = new System.Windows.Forms.TextBox();
            this.tbHp07 = new System.Windows.Forms.TextBox();
            this.tbHp10G = new System.Windows.Forms.TextBox();
            this.tbHp10 = new System.Windows.Forms.TextBox();
            this.lWhen = new System.Windows.Forms.Label();
            this.tbType = new System.Windows.Forms.TextBox();
            this.lType = new System.Windows.Forms.Label();
            this.lUnit = new System.Windows.Forms.Label();
            this.tbUnit = new System.Windows.Forms.TextBox();
            this.btnDosimeterTypes = new System.Windows.Forms.Button();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.errorProviderInsert = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderInsert)).BeginInit();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(340, 186);
            this.bCancel.Margin = new System.Windows.Forms.Padding(4);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(141, 32);
            this.bCancel.TabIndex = 17;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(18, 186);
            this.bOK.Margin = new System.Windows.Forms.Padding(4);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(141, 32);
            this.bOK.TabIndex = 16;
            this.bOK.Text = "Save";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // lHp10N
            // 
            this.lHp10N.AutoSize = true;
            this.lHp10N.Location = new System.Drawing.Point(356, 66);
            this.lHp10N.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lHp10N.Name = "lHp10N";
            this.lHp10N.Size = new System.Drawing.Size(20, 18);
            this.lHp10N.TabIndex = 11;
            this.lHp10N.Text = "...";
            // 
            // lHp07
            // 
            this.lHp07.AutoSize = true;
            this.lHp07.Location = new System.Drawing.Point(238, 66);
            this.lHp07.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lHp07.Name = "lHp07";
            this.lHp07.Size = new System.Drawing.Size(20, 18);
            this.lHp07.TabIndex = 9;
            this.lHp07.Text = "...";
            // 
            // lHp10G
            // 
            this.lHp10G.AutoSize = true;
            this.lHp10G.Location = new System.Drawing.Point(126, 66);
            this.lHp10G.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lHp10G.Name = "lHp10G";
            this.lHp10G.Size = new System.Drawing.Size(20, 18);
            this.lHp10G.TabIndex = 7;
            this.lHp10G.Text = "...";
            // 
            // lHp10
            // 
            this.lHp10.AutoSize = true;
            this.lHp10.Location = new System.Drawing.Point(14, 66);
            this.lHp10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lHp10.Name = "lHp10";
            this.lHp10.Size = new System.Drawing.Size(20, 18);
            this.lHp10.TabIndex = 5;
            this.lHp10.Text = "...";
            // 
            // tbHp10N
            // 
            this.tbHp10N.Location = new System.Drawing.Point(356, 89);
            this.tbHp10N.Margin = new System.Windows.Forms.Padding(4);
            this.tbHp10N.Name = "tbHp10N";
            this.tbHp10N.Size = new System.Drawing.Size(102, 24);
            this.tbHp10N.TabIndex = 12;
            this.tbHp10N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbHp07
            // 
            this.tbHp07.Location = new System.Drawing.Point(243, 89);
            this.tbHp07.Margin = new System.Windows.Forms.Padding(4);
            this.tbHp07.Name = "tbHp07";
            this.tbHp07.Size = new System.Drawing.Size(102, 24);
            this.tbHp07.TabIndex = 10;
            this.tbHp07.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbHp10G
            // 
            this.tbHp10G.Location = new System.Drawing.Point(130, 89);
            this.tbHp10G.Margin = new System.Windows.Forms.Padding(4);
            this.tbHp10G.Name = "tbHp10G";
            this.tbHp10G.Size = new System.Drawing.Size(102, 24);
            this.tbHp10G.TabIndex = 8;
            this.tbHp10G.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbHp10
            // 
            this.tbHp10.Location = new System.Drawing.Point(18, 89);
            this.tbHp10.Margin = new System.Windows.Forms.Padding(4);
            this.tbHp10.Name = "tbHp10";
            this.tbHp10.Size = new System.Drawing.Size(102, 24);
            this.tbHp10.TabIndex = 6;
            this.tbHp10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lWhen
            // 
            this.lWhen.AutoSize = true;
            this.lWhen.Location = new System.Drawing.Point(14, 120);
            this.lWhen.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lWhen.Name = "lWhen";
            this.lWhen.Size = new System.Drawing.Size(79, 18);
            this.lWhen.TabIndex = 13;
            this.lWhen.Text = "Dose Date";
            // 
            // tbType
            // 
            this.tbType.Location = new System.Drawing.Point(18, 35);
            this.tbType.Margin = new System.Windows.Forms.Padding(4);
            this.tbType.Name = "tbType";
            this.tbType.ReadOnly = true;
            this.tbType.Size = new System.Drawing.Size(214, 24);
            this.tbType.TabIndex = 1;
            this.tbType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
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
            // lUnit
            // 
            this.lUnit.AutoSize = true;
            this.lUnit.Location = new System.Drawing.Point(297, 12);
            this.lUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lUnit.Name = "lUnit";
            this.lUnit.Size = new System.Drawing.Size(34, 18);
            this.lUnit.TabIndex = 3;
            this.lUnit.Text = "Unit";
            // 
            // tbUnit
            // 
            this.tbUnit.Location = new System.Drawing.Point(302, 35);
            this.tbUnit.Margin = new System.Windows.Forms.Padding(4);
            this.tbUnit.Name = "tbUnit";
            this.tbUnit.ReadOnly = true;
            this.tbUnit.Size = new System.Drawing.Size(120, 24);
            this.tbUnit.TabIndex = 4;
            this.tbUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnDosimeterTypes
            // 
            this.btnDosimeterTypes.Location = new System.Drawing.Point(243, 32);
            this.btnDosimeterTypes.Margin = new System.Windows.Forms.Padding(4);
            this.btnDosimeterTypes.Name = "btnDosimeterTypes";
            this.btnDosimeterTypes.Size = new System.Drawing.Size(34, 32);
            this.btnDosimeterTypes.TabIndex = 2;
            this.btnDosimeterTypes.Text = "...";
            this.btnDosimeterTypes.UseVisualStyleBackColor = true;
            this.btnDosimeterTypes.Click += new System.EventHandler(this.btnDosimeterTypes_Click);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(18, 143);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePicker1.MaxDate = System.DateTime.Today;
            this.dateTimePicker1.MinDate = new System.DateTime(1950, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(145, 24);
            this.dateTimePicker1.TabIndex = 15;
            this.dateTimePicker1.Value = System.DateTime.Today;
            // 
            // errorProviderInsert
            // 
            this.errorProviderInsert.ContainerControl = this;
            // 
            // DosimetersDataInsert
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(500, 234);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.btnDosimeterTypes);
            this.Controls.Add(this.lUnit);
            this.Controls.Add(this.tbUnit);
            this.Controls.Add(this.lType);
            this.Controls.Add(this.tbType);
            this.Controls.Add(this.lWhen);
            this.Controls.Add(this.lHp10N);
            this.Controls.Add(this.lHp07);
            this.Controls.Add(this.lHp10G);
            this.Controls.Add(this.lHp10);
            this.Controls.Add(this.tbHp10N);
            this.Controls.Add(this.tbHp07);
            this.Controls.Add(this.tbHp10G);
            this.Controls.Add(this.tbHp10);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DosimetersDataInsert";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit";
            this.Load += new System.EventHandler(this.DosimetersDataInsert_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderInsert)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Label lHp10N;
        private System.Windows.Forms.Label lHp07;
        private System.Windows.Forms.Label lHp10G;
        private System.Windows.Forms.Label lHp10;
        private System.Windows.Forms.TextBox tbHp10N;
        private System.Windows.Forms.TextBox tbHp07;
        private System.Windows.Forms.TextBox tbHp10G;
        private System.Windows.Forms.TextBox tbHp10;
        private System.Windows.Forms.Label lWhen;
        private System.Windows.Forms.TextBox tbType;
        private System.Windows.Forms.Label lType;
        private System.Windows.Forms.Label lUnit;
        private System.Windows.Forms.TextBox tbUnit;
        private System.Windows.Forms.Button btnDosimeterTypes;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.ErrorProvider errorProviderInsert;
    }
}
