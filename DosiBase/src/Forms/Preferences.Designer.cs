namespace DosiBase.Forms
{
    partial class Preferences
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Preferences));
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.lServer = new System.Windows.Forms.Label();
            this.tbServer = new System.Windows.Forms.TextBox();
            this.lErrorLog = new System.Windows.Forms.Label();
            this.tbErrorLog = new System.Windows.Forms.TextBox();
            this.lImportFolder = new System.Windows.Forms.Label();
            this.tbImportFolder = new System.Windows.Forms.TextBox();
            this.lLanguage = new System.Windows.Forms.Label();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.cbHideDisabledClients = new System.Windows.Forms.CheckBox();
            this.lDigitsAfterDecimal = new System.Windows.Forms.Label();
            this.nudDigitsAfterDecimal = new System.Windows.Forms.NumericUpDown();
            this.lUnit = new System.Windows.Forms.Label();
            this.cbUnit = new System.Windows.Forms.ComboBox();
            this.lComNo = new System.Windows.Forms.Label();
            this.cbClearEPD = new System.Windows.Forms.CheckBox();
            this.cbShowRegNo = new System.Windows.Forms.CheckBox();
            this.cbPrintEPDTicket = new System.Windows.Forms.CheckBox();
            this.cbShowLogInSelfService = new System.Windows.Forms.CheckBox();
            this.cComNo = new System.Windows.Forms.ComboBox();
            this.bBackup = new System.Windows.Forms.Button();
            this.cbReadEPDProfile = new System.Windows.Forms.CheckBox();
            this.lPin = new System.Windows.Forms.Label();
            this.tbPin = new System.Windows.Forms.TextBox();
            this.cbCheckCalibration = new System.Windows.Forms.CheckBox();
            this.cbEnableNetDose = new System.Windows.Forms.CheckBox();
            this.cbTasksOnIssue = new System.Windows.Forms.CheckBox();
            this.panelSelfService = new System.Windows.Forms.Panel();
            this.cbColorTheme = new System.Windows.Forms.ComboBox();
            this.lColorTheme = new System.Windows.Forms.Label();
            this.cbAutoIssue = new System.Windows.Forms.CheckBox();
            this.cbReIssue = new System.Windows.Forms.CheckBox();
            this.cbTimeOnIssue = new System.Windows.Forms.CheckBox();
            this.cbAutoLoadSS = new System.Windows.Forms.CheckBox();
            this.panelGeneral = new System.Windows.Forms.Panel();
            this.cbReadEPDStatusCodes = new System.Windows.Forms.CheckBox();
            this.panelService = new System.Windows.Forms.Panel();
            this.bRestore = new System.Windows.Forms.Button();
            this.bGeneral = new System.Windows.Forms.Button();
            this.bSS = new System.Windows.Forms.Button();
            this.bSystem = new System.Windows.Forms.Button();
            this.cbSmallScreen = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudDigitsAfterDecimal)).BeginInit();
            this.panelSelfService.SuspendLayout();
            this.panelGeneral.SuspendLayout();
            this.panelService.SuspendLayout();
            this.SuspendLayout();
            // 
            // bOK
            // 
            this.bOK.BackColor = System.Drawing.SystemColors.Highlight;
            this.bOK.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.bOK.Location = new System.Drawing.Point(290, 448);
            this.bOK.Margin = new System.Windows.Forms.Padding(4);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(124, 45);
            this.bOK.TabIndex = 21;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = false;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(428, 448);
            this.bCancel.Margin = new System.Windows.Forms.Padding(4);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(121, 45);
            this.bCancel.TabIndex = 22;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // lServer
            // 
            this.lServer.AutoSize = true;
            this.lServer.Location = new System.Drawing.Point(20, 280);
            this.lServer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lServer.Name = "lServer";
            this.lServer.Size = new System.Drawing.Size(71, 18);
            this.lServer.TabIndex = 0;
            this.lServer.Text = "Database";
            // 
            // tbServer
            // 
            this.tbServer.Location = new System.Drawing.Point(150, 277);
            this.tbServer.Margin = new System.Windows.Forms.Padding(4);
            this.tbServer.Name = "tbServer";
            this.tbServer.ReadOnly = true;
            this.tbServer.Size = new System.Drawing.Size(174, 24);
            this.tbServer.TabIndex = 1;
            // 
            // lErrorLog
            // 
            this.lErrorLog.AutoSize = true;
            this.lErrorLog.Location = new System.Drawing.Point(20, 182);
            this.lErrorLog.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lErrorLog.Name = "lErrorLog";
            this.lErrorLog.Size = new System.Drawing.Size(66, 18);
            this.lErrorLog.TabIndex = 2;
            this.lErrorLog.Text = "Error log";
            // 
            // tbErrorLog
            // 
            this.tbErrorLog.Location = new System.Drawing.Point(169, 179);
            this.tbErrorLog.Margin = new System.Windows.Forms.Padding(4);
            this.tbErrorLog.Name = "tbErrorLog";
            this.tbErrorLog.Size = new System.Drawing.Size(155, 24);
            this.tbErrorLog.TabIndex = 3;
            // 
            // lImportFolder
            // 
            this.lImportFolder.AutoSize = true;
            this.lImportFolder.Location = new System.Drawing.Point(20, 225);
            this.lImportFolder.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lImportFolder.Name = "lImportFolder";
            this.lImportFolder.Size = new System.Drawing.Size(141, 18);
            this.lImportFolder.TabIndex = 4;
            this.lImportFolder.Text = "Default import folder";
            this.lImportFolder.Visible = false;
            // 
            // tbImportFolder
            // 
            this.tbImportFolder.Location = new System.Drawing.Point(169, 222);
            this.tbImportFolder.Margin = new System.Windows.Forms.Padding(4);
            this.tbImportFolder.Name = "tbImportFolder";
            this.tbImportFolder.Size = new System.Drawing.Size(155, 24);
            this.tbImportFolder.TabIndex = 5;
            this.tbImportFolder.Visible = false;
            // 
            // lLanguage
            // 
            this.lLanguage.AutoSize = true;
            this.lLanguage.Location = new System.Drawing.Point(20, 19);
            this.lLanguage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lLanguage.Name = "lLanguage";
            this.lLanguage.Size = new System.Drawing.Size(127, 18);
            this.lLanguage.TabIndex = 6;
            this.lLanguage.Text = "Interface language";
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Location = new System.Drawing.Point(233, 11);
            this.cbLanguage.Margin = new System.Windows.Forms.Padding(4);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(91, 26);
            this.cbLanguage.TabIndex = 7;
            // 
            // cbHideDisabledClients
            // 
            this.cbHideDisabledClients.AutoSize = true;
            this.cbHideDisabledClients.Location = new System.Drawing.Point(36, 197);
            this.cbHideDisabledClients.Margin = new System.Windows.Forms.Padding(4);
            this.cbHideDisabledClients.Name = "cbHideDisabledClients";
            this.cbHideDisabledClients.Size = new System.Drawing.Size(270, 22);
            this.cbHideDisabledClients.TabIndex = 8;
            this.cbHideDisabledClients.Text = "Hide disabled organizations, persons";
            this.cbHideDisabledClients.UseVisualStyleBackColor = true;
            // 
            // lDigitsAfterDecimal
            // 
            this.lDigitsAfterDecimal.AutoSize = true;
            this.lDigitsAfterDecimal.Location = new System.Drawing.Point(22, 61);
            this.lDigitsAfterDecimal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lDigitsAfterDecimal.Name = "lDigitsAfterDecimal";
            this.lDigitsAfterDecimal.Size = new System.Drawing.Size(204, 18);
            this.lDigitsAfterDecimal.TabIndex = 9;
            this.lDigitsAfterDecimal.Text = "Digits after decimal  separator";
            // 
            // nudDigitsAfterDecimal
            // 
            this.nudDigitsAfterDecimal.Location = new System.Drawing.Point(235, 59);
            this.nudDigitsAfterDecimal.Margin = new System.Windows.Forms.Padding(4);
            this.nudDigitsAfterDecimal.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.nudDigitsAfterDecimal.Name = "nudDigitsAfterDecimal";
            this.nudDigitsAfterDecimal.Size = new System.Drawing.Size(91, 24);
            this.nudDigitsAfterDecimal.TabIndex = 10;
            this.nudDigitsAfterDecimal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lUnit
            // 
            this.lUnit.AutoSize = true;
            this.lUnit.Location = new System.Drawing.Point(22, 105);
            this.lUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lUnit.Name = "lUnit";
            this.lUnit.Size = new System.Drawing.Size(34, 18);
            this.lUnit.TabIndex = 11;
            this.lUnit.Text = "Unit";
            // 
            // cbUnit
            // 
            this.cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnit.FormattingEnabled = true;
            this.cbUnit.Location = new System.Drawing.Point(235, 97);
            this.cbUnit.Margin = new System.Windows.Forms.Padding(4);
            this.cbUnit.Name = "cbUnit";
            this.cbUnit.Size = new System.Drawing.Size(91, 26);
            this.cbUnit.TabIndex = 12;
            // 
            // lComNo
            // 
            this.lComNo.AutoSize = true;
            this.lComNo.Location = new System.Drawing.Point(20, 58);
            this.lComNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lComNo.Name = "lComNo";
            this.lComNo.Size = new System.Drawing.Size(162, 18);
            this.lComNo.TabIndex = 13;
            this.lComNo.Text = "EPD adapter COM port";
            // 
            // cbClearEPD
            // 
            this.cbClearEPD.AutoSize = true;
            this.cbClearEPD.Location = new System.Drawing.Point(36, 277);
            this.cbClearEPD.Margin = new System.Windows.Forms.Padding(4);
            this.cbClearEPD.Name = "cbClearEPD";
            this.cbClearEPD.Size = new System.Drawing.Size(173, 22);
            this.cbClearEPD.TabIndex = 15;
            this.cbClearEPD.Text = "Clear EPD on deissue";
            this.cbClearEPD.UseVisualStyleBackColor = true;
            // 
            // cbShowRegNo
            // 
            this.cbShowRegNo.AutoSize = true;
            this.cbShowRegNo.Location = new System.Drawing.Point(36, 238);
            this.cbShowRegNo.Margin = new System.Windows.Forms.Padding(4);
            this.cbShowRegNo.Name = "cbShowRegNo";
            this.cbShowRegNo.Size = new System.Drawing.Size(262, 22);
            this.cbShowRegNo.TabIndex = 17;
            this.cbShowRegNo.Text = "Show registration number in reports";
            this.cbShowRegNo.UseVisualStyleBackColor = true;
            // 
            // cbPrintEPDTicket
            // 
            this.cbPrintEPDTicket.AutoSize = true;
            this.cbPrintEPDTicket.Location = new System.Drawing.Point(22, 321);
            this.cbPrintEPDTicket.Margin = new System.Windows.Forms.Padding(4);
            this.cbPrintEPDTicket.Name = "cbPrintEPDTicket";
            this.cbPrintEPDTicket.Size = new System.Drawing.Size(207, 22);
            this.cbPrintEPDTicket.TabIndex = 20;
            this.cbPrintEPDTicket.Text = "Print EPD ticket on deissue";
            this.cbPrintEPDTicket.UseVisualStyleBackColor = true;
            this.cbPrintEPDTicket.Visible = false;
            // 
            // cbShowLogInSelfService
            // 
            this.cbShowLogInSelfService.AutoSize = true;
            this.cbShowLogInSelfService.Location = new System.Drawing.Point(32, 384);
            this.cbShowLogInSelfService.Margin = new System.Windows.Forms.Padding(4);
            this.cbShowLogInSelfService.Name = "cbShowLogInSelfService";
            this.cbShowLogInSelfService.Size = new System.Drawing.Size(191, 22);
            this.cbShowLogInSelfService.TabIndex = 24;
            this.cbShowLogInSelfService.Text = "Show Log in Self Service";
            this.cbShowLogInSelfService.UseVisualStyleBackColor = true;
            // 
            // cComNo
            // 
            this.cComNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cComNo.FormattingEnabled = true;
            this.cComNo.Location = new System.Drawing.Point(233, 55);
            this.cComNo.Name = "cComNo";
            this.cComNo.Size = new System.Drawing.Size(91, 26);
            this.cComNo.TabIndex = 25;
            // 
            // bBackup
            // 
            this.bBackup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bBackup.Location = new System.Drawing.Point(150, 319);
            this.bBackup.Name = "bBackup";
            this.bBackup.Size = new System.Drawing.Size(174, 32);
            this.bBackup.TabIndex = 26;
            this.bBackup.Text = "Backup";
            this.bBackup.UseVisualStyleBackColor = true;
            this.bBackup.Visible = false;
            this.bBackup.Click += new System.EventHandler(this.button1_Click);
            // 
            // cbReadEPDProfile
            // 
            this.cbReadEPDProfile.AutoSize = true;
            this.cbReadEPDProfile.Location = new System.Drawing.Point(22, 291);
            this.cbReadEPDProfile.Margin = new System.Windows.Forms.Padding(4);
            this.cbReadEPDProfile.Name = "cbReadEPDProfile";
            this.cbReadEPDProfile.Size = new System.Drawing.Size(141, 22);
            this.cbReadEPDProfile.TabIndex = 23;
            this.cbReadEPDProfile.Text = "Read EPD profile";
            this.cbReadEPDProfile.UseVisualStyleBackColor = true;
            this.cbReadEPDProfile.Visible = false;
            // 
            // lPin
            // 
            this.lPin.AutoSize = true;
            this.lPin.Location = new System.Drawing.Point(33, 105);
            this.lPin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lPin.Name = "lPin";
            this.lPin.Size = new System.Drawing.Size(122, 18);
            this.lPin.TabIndex = 27;
            this.lPin.Text = "Password on exit";
            // 
            // tbPin
            // 
            this.tbPin.Location = new System.Drawing.Point(175, 105);
            this.tbPin.Margin = new System.Windows.Forms.Padding(4);
            this.tbPin.Name = "tbPin";
            this.tbPin.Size = new System.Drawing.Size(143, 24);
            this.tbPin.TabIndex = 28;
            // 
            // cbCheckCalibration
            // 
            this.cbCheckCalibration.AutoSize = true;
            this.cbCheckCalibration.Location = new System.Drawing.Point(36, 316);
            this.cbCheckCalibration.Margin = new System.Windows.Forms.Padding(4);
            this.cbCheckCalibration.Name = "cbCheckCalibration";
            this.cbCheckCalibration.Size = new System.Drawing.Size(239, 22);
            this.cbCheckCalibration.TabIndex = 29;
            this.cbCheckCalibration.Text = "Check EPD callibration on Issue";
            this.cbCheckCalibration.UseVisualStyleBackColor = true;
            // 
            // cbEnableNetDose
            // 
            this.cbEnableNetDose.AutoSize = true;
            this.cbEnableNetDose.Location = new System.Drawing.Point(36, 157);
            this.cbEnableNetDose.Margin = new System.Windows.Forms.Padding(4);
            this.cbEnableNetDose.Name = "cbEnableNetDose";
            this.cbEnableNetDose.Size = new System.Drawing.Size(135, 22);
            this.cbEnableNetDose.TabIndex = 30;
            this.cbEnableNetDose.Text = "Enable NetDose";
            this.cbEnableNetDose.UseVisualStyleBackColor = true;
            this.cbEnableNetDose.Visible = false;
            // 
            // cbTasksOnIssue
            // 
            this.cbTasksOnIssue.AutoSize = true;
            this.cbTasksOnIssue.Location = new System.Drawing.Point(32, 344);
            this.cbTasksOnIssue.Margin = new System.Windows.Forms.Padding(4);
            this.cbTasksOnIssue.Name = "cbTasksOnIssue";
            this.cbTasksOnIssue.Size = new System.Drawing.Size(177, 22);
            this.cbTasksOnIssue.TabIndex = 31;
            this.cbTasksOnIssue.Text = "Enable Tasks on Issue";
            this.cbTasksOnIssue.UseVisualStyleBackColor = true;
            // 
            // panelSelfService
            // 
            this.panelSelfService.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelSelfService.Controls.Add(this.cbSmallScreen);
            this.panelSelfService.Controls.Add(this.cbColorTheme);
            this.panelSelfService.Controls.Add(this.lColorTheme);
            this.panelSelfService.Controls.Add(this.cbAutoIssue);
            this.panelSelfService.Controls.Add(this.cbReIssue);
            this.panelSelfService.Controls.Add(this.cbTimeOnIssue);
            this.panelSelfService.Controls.Add(this.cbAutoLoadSS);
            this.panelSelfService.Controls.Add(this.cbTasksOnIssue);
            this.panelSelfService.Controls.Add(this.cbShowLogInSelfService);
            this.panelSelfService.Controls.Add(this.lPin);
            this.panelSelfService.Controls.Add(this.tbPin);
            this.panelSelfService.Location = new System.Drawing.Point(574, 12);
            this.panelSelfService.Name = "panelSelfService";
            this.panelSelfService.Size = new System.Drawing.Size(344, 423);
            this.panelSelfService.TabIndex = 32;
            this.panelSelfService.Visible = false;
            // 
            // cbColorTheme
            // 
            this.cbColorTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbColorTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColorTheme.FormattingEnabled = true;
            this.cbColorTheme.ItemHeight = 22;
            this.cbColorTheme.Location = new System.Drawing.Point(136, 137);
            this.cbColorTheme.Margin = new System.Windows.Forms.Padding(4);
            this.cbColorTheme.Name = "cbColorTheme";
            this.cbColorTheme.Size = new System.Drawing.Size(182, 28);
            this.cbColorTheme.TabIndex = 38;
            this.cbColorTheme.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbColorTheme_DrawItem);
            // 
            // lColorTheme
            // 
            this.lColorTheme.AutoSize = true;
            this.lColorTheme.Location = new System.Drawing.Point(33, 142);
            this.lColorTheme.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lColorTheme.Name = "lColorTheme";
            this.lColorTheme.Size = new System.Drawing.Size(95, 18);
            this.lColorTheme.TabIndex = 37;
            this.lColorTheme.Text = "Color Theme";
            // 
            // cbAutoIssue
            // 
            this.cbAutoIssue.AutoSize = true;
            this.cbAutoIssue.Location = new System.Drawing.Point(32, 221);
            this.cbAutoIssue.Margin = new System.Windows.Forms.Padding(4);
            this.cbAutoIssue.Name = "cbAutoIssue";
            this.cbAutoIssue.Size = new System.Drawing.Size(96, 22);
            this.cbAutoIssue.TabIndex = 36;
            this.cbAutoIssue.Text = "Auto Issue";
            this.cbAutoIssue.UseVisualStyleBackColor = true;
            // 
            // cbReIssue
            // 
            this.cbReIssue.AutoSize = true;
            this.cbReIssue.Location = new System.Drawing.Point(32, 260);
            this.cbReIssue.Margin = new System.Windows.Forms.Padding(4);
            this.cbReIssue.Name = "cbReIssue";
            this.cbReIssue.Size = new System.Drawing.Size(195, 22);
            this.cbReIssue.TabIndex = 35;
            this.cbReIssue.Text = "Issue to Assigned Person";
            this.cbReIssue.UseVisualStyleBackColor = true;
            // 
            // cbTimeOnIssue
            // 
            this.cbTimeOnIssue.AutoSize = true;
            this.cbTimeOnIssue.Location = new System.Drawing.Point(32, 301);
            this.cbTimeOnIssue.Margin = new System.Windows.Forms.Padding(4);
            this.cbTimeOnIssue.Name = "cbTimeOnIssue";
            this.cbTimeOnIssue.Size = new System.Drawing.Size(187, 22);
            this.cbTimeOnIssue.TabIndex = 34;
            this.cbTimeOnIssue.Text = "Synchronize EPD Clock";
            this.cbTimeOnIssue.UseVisualStyleBackColor = true;
            // 
            // cbAutoLoadSS
            // 
            this.cbAutoLoadSS.AutoSize = true;
            this.cbAutoLoadSS.Location = new System.Drawing.Point(36, 59);
            this.cbAutoLoadSS.Margin = new System.Windows.Forms.Padding(4);
            this.cbAutoLoadSS.Name = "cbAutoLoadSS";
            this.cbAutoLoadSS.Size = new System.Drawing.Size(264, 22);
            this.cbAutoLoadSS.TabIndex = 33;
            this.cbAutoLoadSS.Text = "Start Dosibase in Self Service mode";
            this.cbAutoLoadSS.UseVisualStyleBackColor = true;
            // 
            // panelGeneral
            // 
            this.panelGeneral.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelGeneral.Controls.Add(this.cbReadEPDStatusCodes);
            this.panelGeneral.Controls.Add(this.cbCheckCalibration);
            this.panelGeneral.Controls.Add(this.lDigitsAfterDecimal);
            this.panelGeneral.Controls.Add(this.nudDigitsAfterDecimal);
            this.panelGeneral.Controls.Add(this.lUnit);
            this.panelGeneral.Controls.Add(this.cbEnableNetDose);
            this.panelGeneral.Controls.Add(this.cbClearEPD);
            this.panelGeneral.Controls.Add(this.cbShowRegNo);
            this.panelGeneral.Controls.Add(this.cbUnit);
            this.panelGeneral.Controls.Add(this.cbHideDisabledClients);
            this.panelGeneral.Location = new System.Drawing.Point(205, 12);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(344, 424);
            this.panelGeneral.TabIndex = 33;
            // 
            // cbReadEPDStatusCodes
            // 
            this.cbReadEPDStatusCodes.AutoSize = true;
            this.cbReadEPDStatusCodes.Location = new System.Drawing.Point(36, 355);
            this.cbReadEPDStatusCodes.Margin = new System.Windows.Forms.Padding(4);
            this.cbReadEPDStatusCodes.Name = "cbReadEPDStatusCodes";
            this.cbReadEPDStatusCodes.Size = new System.Drawing.Size(225, 22);
            this.cbReadEPDStatusCodes.TabIndex = 30;
            this.cbReadEPDStatusCodes.Text = "Read and store EPD Statuses";
            this.cbReadEPDStatusCodes.UseVisualStyleBackColor = true;
            // 
            // panelService
            // 
            this.panelService.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panelService.Controls.Add(this.bRestore);
            this.panelService.Controls.Add(this.cbLanguage);
            this.panelService.Controls.Add(this.lLanguage);
            this.panelService.Controls.Add(this.lComNo);
            this.panelService.Controls.Add(this.lServer);
            this.panelService.Controls.Add(this.cComNo);
            this.panelService.Controls.Add(this.tbServer);
            this.panelService.Controls.Add(this.bBackup);
            this.panelService.Controls.Add(this.lErrorLog);
            this.panelService.Controls.Add(this.tbErrorLog);
            this.panelService.Controls.Add(this.lImportFolder);
            this.panelService.Controls.Add(this.tbImportFolder);
            this.panelService.Location = new System.Drawing.Point(949, 12);
            this.panelService.Name = "panelService";
            this.panelService.Size = new System.Drawing.Size(344, 423);
            this.panelService.TabIndex = 34;
            this.panelService.Visible = false;
            // 
            // bRestore
            // 
            this.bRestore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bRestore.Location = new System.Drawing.Point(150, 363);
            this.bRestore.Name = "bRestore";
            this.bRestore.Size = new System.Drawing.Size(174, 32);
            this.bRestore.TabIndex = 27;
            this.bRestore.Text = "Restore";
            this.bRestore.UseVisualStyleBackColor = true;
            this.bRestore.Visible = false;
            this.bRestore.Click += new System.EventHandler(this.bRestore_Click);
            // 
            // bGeneral
            // 
            this.bGeneral.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.bGeneral.Location = new System.Drawing.Point(12, 12);
            this.bGeneral.Name = "bGeneral";
            this.bGeneral.Size = new System.Drawing.Size(177, 65);
            this.bGeneral.TabIndex = 35;
            this.bGeneral.Text = "General";
            this.bGeneral.UseVisualStyleBackColor = false;
            this.bGeneral.Click += new System.EventHandler(this.bGeneral_Click);
            // 
            // bSS
            // 
            this.bSS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSS.Location = new System.Drawing.Point(12, 89);
            this.bSS.Name = "bSS";
            this.bSS.Size = new System.Drawing.Size(177, 65);
            this.bSS.TabIndex = 36;
            this.bSS.Text = "Self Service";
            this.bSS.UseVisualStyleBackColor = true;
            this.bSS.Click += new System.EventHandler(this.bSS_Click);
            // 
            // bSystem
            // 
            this.bSystem.Location = new System.Drawing.Point(12, 169);
            this.bSystem.Name = "bSystem";
            this.bSystem.Size = new System.Drawing.Size(177, 62);
            this.bSystem.TabIndex = 37;
            this.bSystem.Text = "System";
            this.bSystem.UseVisualStyleBackColor = true;
            this.bSystem.Click += new System.EventHandler(this.bSystem_Click);
            // 
            // cbSmallScreen
            // 
            this.cbSmallScreen.AutoSize = true;
            this.cbSmallScreen.Location = new System.Drawing.Point(32, 178);
            this.cbSmallScreen.Margin = new System.Windows.Forms.Padding(4);
            this.cbSmallScreen.Name = "cbSmallScreen";
            this.cbSmallScreen.Size = new System.Drawing.Size(156, 22);
            this.cbSmallScreen.TabIndex = 39;
            this.cbSmallScreen.Text = "Screen 1024x768px";
            this.cbSmallScreen.UseVisualStyleBackColor = true;
            // 
            // Preferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(1315, 510);
            this.Controls.Add(this.bSystem);
            this.Controls.Add(this.bSS);
            this.Controls.Add(this.bGeneral);
            this.Controls.Add(this.panelService);
            this.Controls.Add(this.panelGeneral);
            this.Controls.Add(this.panelSelfService);
            this.Controls.Add(this.cbReadEPDProfile);
            this.Controls.Add(this.cbPrintEPDTicket);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "Preferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            ((System.ComponentModel.ISupportInitialize)(this.nudDigitsAfterDecimal)).EndInit();
            this.panelSelfService.ResumeLayout(false);
            this.panelSelfService.PerformLayout();
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            this.panelService.ResumeLayout(false);
            this.panelService.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Label lServer;
        private System.Windows.Forms.TextBox tbServer;
        private System.Windows.Forms.Label lErrorLog;
        private System.Windows.Forms.TextBox tbErrorLog;
        private System.Windows.Forms.Label lImportFolder;
        private System.Windows.Forms.TextBox tbImportFolder;
        private System.Windows.Forms.Label lLanguage;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.Windows.Forms.CheckBox cbHideDisabledClients;
        private System.Windows.Forms.Label lDigitsAfterDecimal;
        private System.Windows.Forms.NumericUpDown nudDigitsAfterDecimal;
        private System.Windows.Forms.Label lUnit;
        private System.Windows.Forms.ComboBox cbUnit;
        private System.Windows.Forms.Label lComNo;
        private System.Windows.Forms.CheckBox cbClearEPD;
        private System.Windows.Forms.CheckBox cbShowRegNo;
        private System.Windows.Forms.CheckBox cbPrintEPDTicket;
        private System.Windows.Forms.CheckBox cbShowLogInSelfService;
        private System.Windows.Forms.ComboBox cComNo;
        private System.Windows.Forms.Button bBackup;
        private System.Windows.Forms.CheckBox cbReadEPDProfile;
        private System.Windows.Forms.Label lPin;
        private System.Windows.Forms.TextBox tbPin;
        private System.Windows.Forms.CheckBox cbCheckCalibration;
        private System.Windows.Forms.CheckBox cbEnableNetDose;
        private System.Windows.Forms.CheckBox cbTasksOnIssue;
        private System.Windows.Forms.Panel panelSelfService;
        private System.Windows.Forms.Panel panelGeneral;
        private System.Windows.Forms.Panel panelService;
        private System.Windows.Forms.Button bGeneral;
        private System.Windows.Forms.Button bSS;
        private System.Windows.Forms.Button bSystem;
        private System.Windows.Forms.CheckBox cbAutoLoadSS;
        private System.Windows.Forms.CheckBox cbReadEPDStatusCodes;
        private System.Windows.Forms.Button bRestore;
        private System.Windows.Forms.CheckBox cbTimeOnIssue;
        private System.Windows.Forms.CheckBox cbReIssue;
        private System.Windows.Forms.CheckBox cbAutoIssue;
        private System.Windows.Forms.ComboBox cbColorTheme;
        private System.Windows.Forms.Label lColorTheme;
        private System.Windows.Forms.CheckBox cbSmallScreen;
    }
}
