namespace DosiBase.Forms
{
    partial class DosimeterTypes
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DosimeterTypes));
            this.lvDosimeterTypes = new System.Windows.Forms.ListView();
            this.CTid = new System.Windows.Forms.ColumnHeader();
            this.CType = new System.Windows.Forms.ColumnHeader();
            this.CTypeName = new System.Windows.Forms.ColumnHeader();
            this.CMaxTimes = new System.Windows.Forms.ColumnHeader();
            this.CMaxCalibration = new System.Windows.Forms.ColumnHeader();
            this.CMaxDays = new System.Windows.Forms.ColumnHeader();
            this.CKas = new System.Windows.Forms.ColumnHeader();
            this.CKad = new System.Windows.Forms.ColumnHeader();
            this.bAdd = new System.Windows.Forms.Button();
            this.bEdit = new System.Windows.Forms.Button();
            this.bRemove = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.tbCoef4 = new System.Windows.Forms.TextBox();
            this.tbCoef3 = new System.Windows.Forms.TextBox();
            this.tbCoef2 = new System.Windows.Forms.TextBox();
            this.tbCoef1 = new System.Windows.Forms.TextBox();
            this.lCoef = new System.Windows.Forms.Label();
            this.lDoseType = new System.Windows.Forms.Label();
            this.tbDTCode = new System.Windows.Forms.TextBox();
            this.tbDTName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lvDosimeterTypes
            // 
            this.lvDosimeterTypes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CTid,
            this.CType,
            this.CTypeName,
            this.CMaxTimes,
            this.CMaxCalibration,
            this.CMaxDays,
            this.CKas,
            this.CKad});
            this.lvDosimeterTypes.FullRowSelect = true;
            this.lvDosimeterTypes.HideSelection = false;
            this.lvDosimeterTypes.Location = new System.Drawing.Point(20, 18);
            this.lvDosimeterTypes.Margin = new System.Windows.Forms.Padding(4);
            this.lvDosimeterTypes.MultiSelect = false;
            this.lvDosimeterTypes.Name = "lvDosimeterTypes";
            this.lvDosimeterTypes.Size = new System.Drawing.Size(1136, 232);
            this.lvDosimeterTypes.TabIndex = 0;
            this.lvDosimeterTypes.UseCompatibleStateImageBehavior = false;
            this.lvDosimeterTypes.View = System.Windows.Forms.View.Details;
            this.lvDosimeterTypes.SelectedIndexChanged += new System.EventHandler(this.lvDosimeterTypes_SelectedIndexChanged);
            this.lvDosimeterTypes.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvDosimeterTypes_MouseDoubleClick);
            // 
            // CTid
            // 
            this.CTid.Text = "";
            this.CTid.Width = 0;
            // 
            // CType
            // 
            this.CType.Text = "Type";
            // 
            // CTypeName
            // 
            this.CTypeName.Text = "Type name";
            this.CTypeName.Width = 240;
            // 
            // CMaxTimes
            // 
            this.CMaxTimes.Text = "Max times";
            this.CMaxTimes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CMaxCalibration
            // 
            this.CMaxCalibration.Text = "Max calibration";
            this.CMaxCalibration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CMaxDays
            // 
            this.CMaxDays.Text = "Max days";
            this.CMaxDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CKas
            // 
            this.CKas.Text = "Modified by";
            this.CKas.Width = 120;
            // 
            // CKad
            // 
            this.CKad.Text = "Modified";
            this.CKad.Width = 120;
            // 
            // bAdd
            // 
            this.bAdd.Location = new System.Drawing.Point(18, 314);
            this.bAdd.Margin = new System.Windows.Forms.Padding(4);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(112, 32);
            this.bAdd.TabIndex = 9;
            this.bAdd.Text = "Add";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // bEdit
            // 
            this.bEdit.Location = new System.Drawing.Point(140, 314);
            this.bEdit.Margin = new System.Windows.Forms.Padding(4);
            this.bEdit.Name = "bEdit";
            this.bEdit.Size = new System.Drawing.Size(112, 32);
            this.bEdit.TabIndex = 10;
            this.bEdit.Text = "Edit";
            this.bEdit.UseVisualStyleBackColor = true;
            this.bEdit.Click += new System.EventHandler(this.bEdit_Click);
            // 
            // bRemove
            // 
            this.bRemove.Location = new System.Drawing.Point(261, 314);
            this.bRemove.Margin = new System.Windows.Forms.Padding(4);
            this.bRemove.Name = "bRemove";
            this.bRemove.Size = new System.Drawing.Size(112, 32);
            this.bRemove.TabIndex = 11;
            this.bRemove.Text = "Remove";
            this.bRemove.UseVisualStyleBackColor = true;
            this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // bClose
            // 
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bClose.Location = new System.Drawing.Point(1046, 314);
            this.bClose.Margin = new System.Windows.Forms.Padding(4);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(112, 32);
            this.bClose.TabIndex = 12;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // tbCoef4
            // 
            this.tbCoef4.Location = new System.Drawing.Point(406, 278);
            this.tbCoef4.Margin = new System.Windows.Forms.Padding(4);
            this.tbCoef4.Name = "tbCoef4";
            this.tbCoef4.ReadOnly = true;
            this.tbCoef4.Size = new System.Drawing.Size(118, 24);
            this.tbCoef4.TabIndex = 5;
            this.tbCoef4.TabStop = false;
            this.tbCoef4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCoef3
            // 
            this.tbCoef3.Location = new System.Drawing.Point(278, 278);
            this.tbCoef3.Margin = new System.Windows.Forms.Padding(4);
            this.tbCoef3.Name = "tbCoef3";
            this.tbCoef3.ReadOnly = true;
            this.tbCoef3.Size = new System.Drawing.Size(118, 24);
            this.tbCoef3.TabIndex = 4;
            this.tbCoef3.TabStop = false;
            this.tbCoef3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCoef2
            // 
            this.tbCoef2.Location = new System.Drawing.Point(148, 278);
            this.tbCoef2.Margin = new System.Windows.Forms.Padding(4);
            this.tbCoef2.Name = "tbCoef2";
            this.tbCoef2.ReadOnly = true;
            this.tbCoef2.Size = new System.Drawing.Size(118, 24);
            this.tbCoef2.TabIndex = 3;
            this.tbCoef2.TabStop = false;
            this.tbCoef2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCoef1
            // 
            this.tbCoef1.Location = new System.Drawing.Point(20, 278);
            this.tbCoef1.Margin = new System.Windows.Forms.Padding(4);
            this.tbCoef1.Name = "tbCoef1";
            this.tbCoef1.ReadOnly = true;
            this.tbCoef1.Size = new System.Drawing.Size(118, 24);
            this.tbCoef1.TabIndex = 2;
            this.tbCoef1.TabStop = false;
            this.tbCoef1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lCoef
            // 
            this.lCoef.AutoSize = true;
            this.lCoef.Location = new System.Drawing.Point(15, 256);
            this.lCoef.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lCoef.Name = "lCoef";
            this.lCoef.Size = new System.Drawing.Size(78, 18);
            this.lCoef.TabIndex = 1;
            this.lCoef.Text = "Coefficient";
            // 
            // lDoseType
            // 
            this.lDoseType.AutoSize = true;
            this.lDoseType.Location = new System.Drawing.Point(531, 256);
            this.lDoseType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lDoseType.Name = "lDoseType";
            this.lDoseType.Size = new System.Drawing.Size(75, 18);
            this.lDoseType.TabIndex = 6;
            this.lDoseType.Text = "Dose type";
            // 
            // tbDTCode
            // 
            this.tbDTCode.Location = new System.Drawing.Point(536, 278);
            this.tbDTCode.Margin = new System.Windows.Forms.Padding(4);
            this.tbDTCode.Name = "tbDTCode";
            this.tbDTCode.ReadOnly = true;
            this.tbDTCode.Size = new System.Drawing.Size(247, 24);
            this.tbDTCode.TabIndex = 7;
            this.tbDTCode.TabStop = false;
            // 
            // tbDTName
            // 
            this.tbDTName.Location = new System.Drawing.Point(794, 278);
            this.tbDTName.Margin = new System.Windows.Forms.Padding(4);
            this.tbDTName.Name = "tbDTName";
            this.tbDTName.ReadOnly = true;
            this.tbDTName.Size = new System.Drawing.Size(362, 24);
            this.tbDTName.TabIndex = 8;
            this.tbDTName.TabStop = false;
            // 
            // DosimeterTypes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(1176, 363);
            this.Controls.Add(this.tbDTName);
            this.Controls.Add(this.tbDTCode);
            this.Controls.Add(this.lDoseType);
            this.Controls.Add(this.tbCoef4);
            this.Controls.Add(this.tbCoef3);
            this.Controls.Add(this.tbCoef2);
            this.Controls.Add(this.tbCoef1);
            this.Controls.Add(this.lCoef);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bRemove);
            this.Controls.Add(this.bEdit);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.lvDosimeterTypes);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DosimeterTypes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dosimeter types";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvDosimeterTypes;
        private System.Windows.Forms.Button bAdd;
        private System.Windows.Forms.Button bEdit;
        private System.Windows.Forms.Button bRemove;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.ColumnHeader CTid;
        private System.Windows.Forms.ColumnHeader CType;
        private System.Windows.Forms.ColumnHeader CTypeName;
        private System.Windows.Forms.ColumnHeader CMaxTimes;
        private System.Windows.Forms.ColumnHeader CMaxDays;
        private System.Windows.Forms.ColumnHeader CKas;
        private System.Windows.Forms.ColumnHeader CKad;
        private System.Windows.Forms.ColumnHeader CMaxCalibration;
        private System.Windows.Forms.TextBox tbCoef4;
        private System.Windows.Forms.TextBox tbCoef3;
        private System.Windows.Forms.TextBox tbCoef2;
        private System.Windows.Forms.TextBox tbCoef1;
        private System.Windows.Forms.Label lCoef;
        private System.Windows.Forms.Label lDoseType;
        private System.Windows.Forms.TextBox tbDTCode;
        private System.Windows.Forms.TextBox tbDTName;
    }
}
