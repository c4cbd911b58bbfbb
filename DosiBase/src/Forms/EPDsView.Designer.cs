namespace DosiBase.Forms
{
    partial class EPDsView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EPDsView));
            this.bClose = new System.Windows.Forms.Button();
            this.lvHistory = new System.Windows.Forms.ListView();
            this.CWhen = new System.Windows.Forms.ColumnHeader();
            this.CStatus = new System.Windows.Forms.ColumnHeader();
            this.CHp10 = new System.Windows.Forms.ColumnHeader();
            this.CHp10G = new System.Windows.Forms.ColumnHeader();
            this.CHp07 = new System.Windows.Forms.ColumnHeader();
            this.CHp10N = new System.Windows.Forms.ColumnHeader();
            this.CKas = new System.Windows.Forms.ColumnHeader();
            this.CKad = new System.Windows.Forms.ColumnHeader();
            this.bPrint = new System.Windows.Forms.Button();
            this.lUnit = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.bStatus = new System.Windows.Forms.Button();
            this.cEPDStatus = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // bClose
            // 
            this.bClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bClose.Location = new System.Drawing.Point(977, 617);
            this.bClose.Margin = new System.Windows.Forms.Padding(4);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(112, 32);
            this.bClose.TabIndex = 0;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // lvHistory
            // 
            this.lvHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CWhen,
            this.CStatus,
            this.CHp10,
            this.CHp07,
            this.CHp10G,
            this.CHp10N,
            this.CKas,
            this.CKad,
            this.cEPDStatus});
            this.lvHistory.FullRowSelect = true;
            this.lvHistory.HideSelection = false;
            this.lvHistory.Location = new System.Drawing.Point(18, 35);
            this.lvHistory.Margin = new System.Windows.Forms.Padding(4);
            this.lvHistory.MultiSelect = false;
            this.lvHistory.Name = "lvHistory";
            this.lvHistory.Size = new System.Drawing.Size(1070, 573);
            this.lvHistory.TabIndex = 18;
            this.lvHistory.UseCompatibleStateImageBehavior = false;
            this.lvHistory.View = System.Windows.Forms.View.Details;
            this.lvHistory.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvHistory_ItemSelectionChanged);
            this.lvHistory.SelectedIndexChanged += new System.EventHandler(this.lvHistory_SelectedIndexChanged);
            // 
            // CWhen
            // 
            this.CWhen.Text = "When";
            this.CWhen.Width = 120;
            // 
            // CStatus
            // 
            this.CStatus.Text = "Status";
            this.CStatus.Width = 350;
            // 
            // CHp10
            // 
            this.CHp10.Text = "";
            this.CHp10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CHp10.Width = 80;
            // 
            // CHp10G
            // 
            this.CHp10G.Text = "";
            this.CHp10G.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CHp10G.Width = 80;
            // 
            // CHp07
            // 
            this.CHp07.Text = "";
            this.CHp07.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CHp07.Width = 80;
            // 
            // CHp10N
            // 
            this.CHp10N.Text = "";
            this.CHp10N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CHp10N.Width = 80;
            // 
            // CKas
            // 
            this.CKas.Text = "User";
            this.CKas.Width = 100;
            // 
            // CKad
            // 
            this.CKad.Text = "Modified";
            this.CKad.Width = 160;
            // 
            // bPrint
            // 
            this.bPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bPrint.Location = new System.Drawing.Point(18, 617);
            this.bPrint.Margin = new System.Windows.Forms.Padding(4);
            this.bPrint.Name = "bPrint";
            this.bPrint.Size = new System.Drawing.Size(112, 32);
            this.bPrint.TabIndex = 24;
            this.bPrint.Text = "Print";
            this.bPrint.UseVisualStyleBackColor = true;
            this.bPrint.Click += new System.EventHandler(this.bPrint_Click);
            // 
            // lUnit
            // 
            this.lUnit.AutoSize = true;
            this.lUnit.Location = new System.Drawing.Point(14, 12);
            this.lUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lUnit.Name = "lUnit";
            this.lUnit.Size = new System.Drawing.Size(20, 18);
            this.lUnit.TabIndex = 7;
            this.lUnit.Text = "...";
            // 
            // btnView
            // 
            this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnView.Location = new System.Drawing.Point(148, 616);
            this.btnView.Margin = new System.Windows.Forms.Padding(4);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(112, 32);
            this.btnView.TabIndex = 25;
            this.btnView.Text = "Dose details";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // bStatus
            // 
            this.bStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bStatus.Location = new System.Drawing.Point(279, 616);
            this.bStatus.Margin = new System.Windows.Forms.Padding(4);
            this.bStatus.Name = "bStatus";
            this.bStatus.Size = new System.Drawing.Size(112, 32);
            this.bStatus.TabIndex = 26;
            this.bStatus.Text = "EPD Status";
            this.bStatus.UseVisualStyleBackColor = true;
            this.bStatus.Visible = false;
            this.bStatus.Click += new System.EventHandler(this.bStatus_Click);
            // 
            // cEPDStatus
            // 
            this.cEPDStatus.Text = "Status";
            this.cEPDStatus.Width = 0;
            // 
            // EPDsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(1108, 665);
            this.Controls.Add(this.bStatus);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.lUnit);
            this.Controls.Add(this.bPrint);
            this.Controls.Add(this.lvHistory);
            this.Controls.Add(this.bClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(592, 400);
            this.Name = "EPDsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EPD history";
            this.Load += new System.EventHandler(this.EPDsView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.ListView lvHistory;
        private System.Windows.Forms.ColumnHeader CWhen;
        private System.Windows.Forms.ColumnHeader CStatus;
        private System.Windows.Forms.ColumnHeader CHp10;
        private System.Windows.Forms.ColumnHeader CHp10G;
        private System.Windows.Forms.ColumnHeader CHp07;
        private System.Windows.Forms.ColumnHeader CHp10N;
        private System.Windows.Forms.ColumnHeader CKas;
        private System.Windows.Forms.ColumnHeader CKad;
        private System.Windows.Forms.Button bPrint;
        private System.Windows.Forms.Label lUnit;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button bStatus;
        private System.Windows.Forms.ColumnHeader cEPDStatus;
    }
}
