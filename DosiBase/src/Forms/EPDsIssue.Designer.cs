namespace DosiBase.Forms
{
    partial class EPDsIssue
    {
        private System.ComponentModel.IContainer? components = null;
        private System.Windows.Forms.Button bClose = null!;
        private System.Windows.Forms.ListView lvHistory = null!;
        private System.Windows.Forms.ColumnHeader CDIid = null!;
        private System.Windows.Forms.ColumnHeader CNo = null!;
        private System.Windows.Forms.ColumnHeader CStatuss = null!;
        private System.Windows.Forms.ColumnHeader CKas = null!;
        private System.Windows.Forms.ColumnHeader CKad = null!;
        private System.Windows.Forms.Button bView = null!;
        private System.Windows.Forms.ColumnHeader CS = null!;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EPDsIssue));
            bClose = new System.Windows.Forms.Button();
            lvHistory = new System.Windows.Forms.ListView();
            CDIid = new System.Windows.Forms.ColumnHeader();
            CS = new System.Windows.Forms.ColumnHeader();
            CKad = new System.Windows.Forms.ColumnHeader();
            CNo = new System.Windows.Forms.ColumnHeader();
            CStatuss = new System.Windows.Forms.ColumnHeader();
            CKas = new System.Windows.Forms.ColumnHeader();
            bView = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // bClose
            // 
            bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bClose.Location = new System.Drawing.Point(669, 453);
            bClose.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            bClose.Name = "bClose";
            bClose.Size = new System.Drawing.Size(112, 32);
            bClose.TabIndex = 2;
            bClose.Text = "Close";
            bClose.UseVisualStyleBackColor = true;
            bClose.Click += new System.EventHandler(BClose_Click);
            // 
            // lvHistory
            // 
            lvHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { CDIid, CS, CKad, CNo, CStatuss, CKas });
            lvHistory.FullRowSelect = true;
            lvHistory.HideSelection = false;
            lvHistory.Location = new System.Drawing.Point(18, 17);
            lvHistory.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            lvHistory.MultiSelect = false;
            lvHistory.Name = "lvHistory";
            lvHistory.Size = new System.Drawing.Size(940, 426);
            lvHistory.TabIndex = 0;
            lvHistory.UseCompatibleStateImageBehavior = false;
            lvHistory.View = System.Windows.Forms.View.Details;
            lvHistory.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(lvHistory_ItemSelectionChanged);
            lvHistory.DoubleClick += new System.EventHandler(LvHistory_DoubleClick);
            // 
            // CDIid
            // 
            CDIid.Text = "";
            CDIid.Width = 0;
            // 
            // CS
            // 
            CS.Text = "";
            CS.Width = 0;
            // 
            // CKad
            // 
            CKad.Text = "When";
            CKad.Width = 200;
            // 
            // CNo
            // 
            CNo.Text = "Dosimeter";
            CNo.Width = 100;
            // 
            // CStatuss
            // 
            CStatuss.Text = "Status";
            CStatuss.Width = 100;
            // 
            // CKas
            // 
            CKas.Text = "Modified by";
            CKas.Width = 200;
            // 
            // bView
            // 
            bView.Location = new System.Drawing.Point(201, 453);
            bView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            bView.Name = "bView";
            bView.Size = new System.Drawing.Size(112, 32);
            bView.TabIndex = 1;
            bView.Text = "View";
            bView.UseVisualStyleBackColor = true;
            bView.Click += new System.EventHandler(BView_Click);
            // 
            // EPDsIssue
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = bClose;
            ClientSize = new System.Drawing.Size(981, 501);
            Controls.Add(bView);
            Controls.Add(lvHistory);
            Controls.Add(bClose);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            Name = "EPDsIssue";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "EPD history";
            ResumeLayout(false);
        }
    }
}
