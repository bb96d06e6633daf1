namespace AppActivation
{
    partial class LicenseActivateForm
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tbcTab = new System.Windows.Forms.TabControl();
            this.tbpStatus = new System.Windows.Forms.TabPage();
            this.ctlStatus = new Calbezo.ServerActivation.ControlStatus();
            this.tbpActivate = new System.Windows.Forms.TabPage();
            this.tbcActivateLicense = new System.Windows.Forms.TabControl();
            this.tbpLicenseActivateWeb = new System.Windows.Forms.TabPage();
            this.ctlWebActivate = new Calbezo.ServerActivation.ControlWebActivate();
            this.tbpLicenseActivateFile = new System.Windows.Forms.TabPage();
            this.ctlFileActivate = new Calbezo.ServerActivation.ControlFileActivate();
            this.tbpLicenseActivateShortCode = new System.Windows.Forms.TabPage();
            this.ctlShortCodeActivate = new Calbezo.ServerActivation.ControlShortCodeActivate();
            this.tbpReturnLicense = new System.Windows.Forms.TabPage();
            this.tbcReturnLicense = new System.Windows.Forms.TabControl();
            this.tbpLicenseReturnWeb = new System.Windows.Forms.TabPage();
            this.ctlWebReturn = new Calbezo.ServerActivation.ControlWebReturn();
            this.tbpLicenseReturnFile = new System.Windows.Forms.TabPage();
            this.ctlFileReturn = new Calbezo.ServerActivation.ControlFileReturn();
            this.tbpLicenseReturnShortCode = new System.Windows.Forms.TabPage();
            this.ctlShortCodeReturn = new Calbezo.ServerActivation.ControlShortCodeReturnRepair();
            this.tbpRepairLicense = new System.Windows.Forms.TabPage();
            this.tbcRepairLicense = new System.Windows.Forms.TabControl();
            this.tbpLicenseRepairWeb = new System.Windows.Forms.TabPage();
            this.ctlWebRepair = new Calbezo.ServerActivation.ControlWebRepair();
            this.tbpLicenseRepairFile = new System.Windows.Forms.TabPage();
            this.ctlFileRepair = new Calbezo.ServerActivation.ControlFileRepair();
            this.tbpLicenseRepairShortCode = new System.Windows.Forms.TabPage();
            this.ctlShortCodeRepair = new Calbezo.ServerActivation.ControlShortCodeReturnRepair();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tbcTab.SuspendLayout();
            this.tbpStatus.SuspendLayout();
            this.tbpActivate.SuspendLayout();
            this.tbcActivateLicense.SuspendLayout();
            this.tbpLicenseActivateWeb.SuspendLayout();
            this.tbpLicenseActivateFile.SuspendLayout();
            this.tbpLicenseActivateShortCode.SuspendLayout();
            this.tbpReturnLicense.SuspendLayout();
            this.tbcReturnLicense.SuspendLayout();
            this.tbpLicenseReturnWeb.SuspendLayout();
            this.tbpLicenseReturnFile.SuspendLayout();
            this.tbpLicenseReturnShortCode.SuspendLayout();
            this.tbpRepairLicense.SuspendLayout();
            this.tbcRepairLicense.SuspendLayout();
            this.tbpLicenseRepairWeb.SuspendLayout();
            this.tbpLicenseRepairFile.SuspendLayout();
            this.tbpLicenseRepairShortCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.btnClose, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(659, 486);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(575, 460);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(74, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tbcTab);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.txtStatus);
            this.splitContainer1.Size = new System.Drawing.Size(653, 451);
            this.splitContainer1.SplitterDistance = 312;
            this.splitContainer1.TabIndex = 4;
            // 
            // tbcTab
            // 
            this.tbcTab.Controls.Add(this.tbpStatus);
            this.tbcTab.Controls.Add(this.tbpActivate);
            this.tbcTab.Controls.Add(this.tbpReturnLicense);
            this.tbcTab.Controls.Add(this.tbpRepairLicense);
            this.tbcTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcTab.Location = new System.Drawing.Point(0, 0);
            this.tbcTab.Name = "tbcTab";
            this.tbcTab.SelectedIndex = 0;
            this.tbcTab.Size = new System.Drawing.Size(653, 312);
            this.tbcTab.TabIndex = 1;
            this.tbcTab.Selected += new System.Windows.Forms.TabControlEventHandler(this.tbcTab_Selected);
            // 
            // tbpStatus
            // 
            this.tbpStatus.Controls.Add(this.ctlStatus);
            this.tbpStatus.Location = new System.Drawing.Point(4, 22);
            this.tbpStatus.Name = "tbpStatus";
            this.tbpStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tbpStatus.Size = new System.Drawing.Size(645, 286);
            this.tbpStatus.TabIndex = 0;
            this.tbpStatus.Text = "Status";
            this.tbpStatus.UseVisualStyleBackColor = true;
            // 
            // ctlStatus
            // 
            this.ctlStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlStatus.Location = new System.Drawing.Point(3, 3);
            this.ctlStatus.Name = "ctlStatus";
            this.ctlStatus.Size = new System.Drawing.Size(639, 280);
            this.ctlStatus.TabIndex = 0;
            // 
            // tbpActivate
            // 
            this.tbpActivate.Controls.Add(this.tbcActivateLicense);
            this.tbpActivate.Location = new System.Drawing.Point(4, 22);
            this.tbpActivate.Name = "tbpActivate";
            this.tbpActivate.Padding = new System.Windows.Forms.Padding(3);
            this.tbpActivate.Size = new System.Drawing.Size(645, 299);
            this.tbpActivate.TabIndex = 1;
            this.tbpActivate.Text = "Activate License";
            this.tbpActivate.UseVisualStyleBackColor = true;
            // 
            // tbcActivateLicense
            // 
            this.tbcActivateLicense.Controls.Add(this.tbpLicenseActivateWeb);
            this.tbcActivateLicense.Controls.Add(this.tbpLicenseActivateFile);
            this.tbcActivateLicense.Controls.Add(this.tbpLicenseActivateShortCode);
            this.tbcActivateLicense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcActivateLicense.Location = new System.Drawing.Point(3, 3);
            this.tbcActivateLicense.Name = "tbcActivateLicense";
            this.tbcActivateLicense.SelectedIndex = 0;
            this.tbcActivateLicense.Size = new System.Drawing.Size(639, 293);
            this.tbcActivateLicense.TabIndex = 1;
            this.tbcActivateLicense.Selected += new System.Windows.Forms.TabControlEventHandler(this.tbcActivateLicense_Selected);
            // 
            // tbpLicenseActivateWeb
            // 
            this.tbpLicenseActivateWeb.Controls.Add(this.ctlWebActivate);
            this.tbpLicenseActivateWeb.Location = new System.Drawing.Point(4, 22);
            this.tbpLicenseActivateWeb.Name = "tbpLicenseActivateWeb";
            this.tbpLicenseActivateWeb.Padding = new System.Windows.Forms.Padding(3);
            this.tbpLicenseActivateWeb.Size = new System.Drawing.Size(631, 267);
            this.tbpLicenseActivateWeb.TabIndex = 1;
            this.tbpLicenseActivateWeb.Text = "Web";
            this.tbpLicenseActivateWeb.UseVisualStyleBackColor = true;
            // 
            // ctlWebActivate
            // 
            this.ctlWebActivate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlWebActivate.Location = new System.Drawing.Point(3, 3);
            this.ctlWebActivate.Name = "ctlWebActivate";
            this.ctlWebActivate.Size = new System.Drawing.Size(625, 261);
            this.ctlWebActivate.TabIndex = 0;
            this.ctlWebActivate.ClearStatus += new Calbezo.ServerActivation.ControlWebActivate.ClearStatusEventHandler(this.ctlShortCodeRepair_ClearStatus);
            this.ctlWebActivate.UpdateStatus += new Calbezo.ServerActivation.ControlWebActivate.UpdateStatusEventHandler(this.ctlShortCodeRepair_UpdateStatus);
            // 
            // tbpLicenseActivateFile
            // 
            this.tbpLicenseActivateFile.Controls.Add(this.ctlFileActivate);
            this.tbpLicenseActivateFile.Location = new System.Drawing.Point(4, 22);
            this.tbpLicenseActivateFile.Name = "tbpLicenseActivateFile";
            this.tbpLicenseActivateFile.Padding = new System.Windows.Forms.Padding(3);
            this.tbpLicenseActivateFile.Size = new System.Drawing.Size(631, 267);
            this.tbpLicenseActivateFile.TabIndex = 2;
            this.tbpLicenseActivateFile.Text = "File";
            this.tbpLicenseActivateFile.UseVisualStyleBackColor = true;
            // 
            // ctlFileActivate
            // 
            this.ctlFileActivate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlFileActivate.Location = new System.Drawing.Point(3, 3);
            this.ctlFileActivate.Name = "ctlFileActivate";
            this.ctlFileActivate.Size = new System.Drawing.Size(625, 261);
            this.ctlFileActivate.TabIndex = 0;
            this.ctlFileActivate.ClearStatus += new Calbezo.ServerActivation.ControlFileActivate.ClearStatusEventHandler(this.ctlShortCodeRepair_ClearStatus);
            this.ctlFileActivate.UpdateStatus += new Calbezo.ServerActivation.ControlFileActivate.UpdateStatusEventHandler(this.ctlShortCodeRepair_UpdateStatus);
            // 
            // tbpLicenseActivateShortCode
            // 
            this.tbpLicenseActivateShortCode.Controls.Add(this.ctlShortCodeActivate);
            this.tbpLicenseActivateShortCode.Location = new System.Drawing.Point(4, 22);
            this.tbpLicenseActivateShortCode.Name = "tbpLicenseActivateShortCode";
            this.tbpLicenseActivateShortCode.Size = new System.Drawing.Size(631, 267);
            this.tbpLicenseActivateShortCode.TabIndex = 3;
            this.tbpLicenseActivateShortCode.Text = "Short Code";
            this.tbpLicenseActivateShortCode.UseVisualStyleBackColor = true;
            // 
            // ctlShortCodeActivate
            // 
            this.ctlShortCodeActivate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlShortCodeActivate.Location = new System.Drawing.Point(0, 0);
            this.ctlShortCodeActivate.Name = "ctlShortCodeActivate";
            this.ctlShortCodeActivate.Size = new System.Drawing.Size(631, 267);
            this.ctlShortCodeActivate.TabIndex = 0;
            this.ctlShortCodeActivate.ClearStatus += new Calbezo.ServerActivation.ControlShortCodeActivate.ClearStatusEventHandler(this.ctlShortCodeRepair_ClearStatus);
            this.ctlShortCodeActivate.UpdateStatus += new Calbezo.ServerActivation.ControlShortCodeActivate.UpdateStatusEventHandler(this.ctlShortCodeRepair_UpdateStatus);
            // 
            // tbpReturnLicense
            // 
            this.tbpReturnLicense.Controls.Add(this.tbcReturnLicense);
            this.tbpReturnLicense.Location = new System.Drawing.Point(4, 22);
            this.tbpReturnLicense.Name = "tbpReturnLicense";
            this.tbpReturnLicense.Padding = new System.Windows.Forms.Padding(3);
            this.tbpReturnLicense.Size = new System.Drawing.Size(645, 299);
            this.tbpReturnLicense.TabIndex = 2;
            this.tbpReturnLicense.Text = "Return License";
            this.tbpReturnLicense.UseVisualStyleBackColor = true;
            // 
            // tbcReturnLicense
            // 
            this.tbcReturnLicense.Controls.Add(this.tbpLicenseReturnWeb);
            this.tbcReturnLicense.Controls.Add(this.tbpLicenseReturnFile);
            this.tbcReturnLicense.Controls.Add(this.tbpLicenseReturnShortCode);
            this.tbcReturnLicense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcReturnLicense.Location = new System.Drawing.Point(3, 3);
            this.tbcReturnLicense.Name = "tbcReturnLicense";
            this.tbcReturnLicense.SelectedIndex = 0;
            this.tbcReturnLicense.Size = new System.Drawing.Size(639, 293);
            this.tbcReturnLicense.TabIndex = 1;
            this.tbcReturnLicense.Selected += new System.Windows.Forms.TabControlEventHandler(this.tbcReturnLicense_Selected);
            // 
            // tbpLicenseReturnWeb
            // 
            this.tbpLicenseReturnWeb.Controls.Add(this.ctlWebReturn);
            this.tbpLicenseReturnWeb.Location = new System.Drawing.Point(4, 22);
            this.tbpLicenseReturnWeb.Name = "tbpLicenseReturnWeb";
            this.tbpLicenseReturnWeb.Padding = new System.Windows.Forms.Padding(3);
            this.tbpLicenseReturnWeb.Size = new System.Drawing.Size(631, 267);
            this.tbpLicenseReturnWeb.TabIndex = 0;
            this.tbpLicenseReturnWeb.Text = "Web";
            this.tbpLicenseReturnWeb.UseVisualStyleBackColor = true;
            // 
            // ctlWebReturn
            // 
            this.ctlWebReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlWebReturn.Location = new System.Drawing.Point(3, 3);
            this.ctlWebReturn.Name = "ctlWebReturn";
            this.ctlWebReturn.Size = new System.Drawing.Size(625, 261);
            this.ctlWebReturn.TabIndex = 0;
            this.ctlWebReturn.ClearStatus += new Calbezo.ServerActivation.ControlWebReturn.ClearStatusEventHandler(this.ctlShortCodeRepair_ClearStatus);
            this.ctlWebReturn.UpdateStatus += new Calbezo.ServerActivation.ControlWebReturn.UpdateStatusEventHandler(this.ctlShortCodeRepair_UpdateStatus);
            // 
            // tbpLicenseReturnFile
            // 
            this.tbpLicenseReturnFile.Controls.Add(this.ctlFileReturn);
            this.tbpLicenseReturnFile.Location = new System.Drawing.Point(4, 22);
            this.tbpLicenseReturnFile.Name = "tbpLicenseReturnFile";
            this.tbpLicenseReturnFile.Padding = new System.Windows.Forms.Padding(3);
            this.tbpLicenseReturnFile.Size = new System.Drawing.Size(631, 267);
            this.tbpLicenseReturnFile.TabIndex = 1;
            this.tbpLicenseReturnFile.Text = "File";
            this.tbpLicenseReturnFile.UseVisualStyleBackColor = true;
            // 
            // ctlFileReturn
            // 
            this.ctlFileReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlFileReturn.Location = new System.Drawing.Point(3, 3);
            this.ctlFileReturn.Name = "ctlFileReturn";
            this.ctlFileReturn.Size = new System.Drawing.Size(625, 261);
            this.ctlFileReturn.TabIndex = 0;
            this.ctlFileReturn.ClearStatus += new Calbezo.ServerActivation.ControlFileReturn.ClearStatusEventHandler(this.ctlShortCodeRepair_ClearStatus);
            this.ctlFileReturn.UpdateStatus += new Calbezo.ServerActivation.ControlFileReturn.UpdateStatusEventHandler(this.ctlShortCodeRepair_UpdateStatus);
            // 
            // tbpLicenseReturnShortCode
            // 
            this.tbpLicenseReturnShortCode.Controls.Add(this.ctlShortCodeReturn);
            this.tbpLicenseReturnShortCode.Location = new System.Drawing.Point(4, 22);
            this.tbpLicenseReturnShortCode.Name = "tbpLicenseReturnShortCode";
            this.tbpLicenseReturnShortCode.Size = new System.Drawing.Size(631, 267);
            this.tbpLicenseReturnShortCode.TabIndex = 2;
            this.tbpLicenseReturnShortCode.Text = "Short Code";
            this.tbpLicenseReturnShortCode.UseVisualStyleBackColor = true;
            // 
            // ctlShortCodeReturn
            // 
            this.ctlShortCodeReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlShortCodeReturn.Location = new System.Drawing.Point(0, 0);
            this.ctlShortCodeReturn.Name = "ctlShortCodeReturn";
            this.ctlShortCodeReturn.Size = new System.Drawing.Size(631, 267);
            this.ctlShortCodeReturn.TabIndex = 0;
            this.ctlShortCodeReturn.ClearStatus += new Calbezo.ServerActivation.ControlShortCodeReturnRepair.ClearStatusEventHandler(this.ctlShortCodeRepair_ClearStatus);
            this.ctlShortCodeReturn.UpdateStatus += new Calbezo.ServerActivation.ControlShortCodeReturnRepair.UpdateStatusEventHandler(this.ctlShortCodeRepair_UpdateStatus);
            // 
            // tbpRepairLicense
            // 
            this.tbpRepairLicense.Controls.Add(this.tbcRepairLicense);
            this.tbpRepairLicense.Location = new System.Drawing.Point(4, 22);
            this.tbpRepairLicense.Name = "tbpRepairLicense";
            this.tbpRepairLicense.Padding = new System.Windows.Forms.Padding(3);
            this.tbpRepairLicense.Size = new System.Drawing.Size(645, 299);
            this.tbpRepairLicense.TabIndex = 3;
            this.tbpRepairLicense.Text = "Repair License";
            this.tbpRepairLicense.UseVisualStyleBackColor = true;
            // 
            // tbcRepairLicense
            // 
            this.tbcRepairLicense.Controls.Add(this.tbpLicenseRepairWeb);
            this.tbcRepairLicense.Controls.Add(this.tbpLicenseRepairFile);
            this.tbcRepairLicense.Controls.Add(this.tbpLicenseRepairShortCode);
            this.tbcRepairLicense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcRepairLicense.Location = new System.Drawing.Point(3, 3);
            this.tbcRepairLicense.Name = "tbcRepairLicense";
            this.tbcRepairLicense.SelectedIndex = 0;
            this.tbcRepairLicense.Size = new System.Drawing.Size(639, 293);
            this.tbcRepairLicense.TabIndex = 1;
            this.tbcRepairLicense.Selected += new System.Windows.Forms.TabControlEventHandler(this.tbcRepairLicense_Selected);
            // 
            // tbpLicenseRepairWeb
            // 
            this.tbpLicenseRepairWeb.Controls.Add(this.ctlWebRepair);
            this.tbpLicenseRepairWeb.Location = new System.Drawing.Point(4, 22);
            this.tbpLicenseRepairWeb.Name = "tbpLicenseRepairWeb";
            this.tbpLicenseRepairWeb.Padding = new System.Windows.Forms.Padding(3);
            this.tbpLicenseRepairWeb.Size = new System.Drawing.Size(631, 267);
            this.tbpLicenseRepairWeb.TabIndex = 0;
            this.tbpLicenseRepairWeb.Text = "Web";
            this.tbpLicenseRepairWeb.UseVisualStyleBackColor = true;
            // 
            // ctlWebRepair
            // 
            this.ctlWebRepair.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlWebRepair.Location = new System.Drawing.Point(3, 3);
            this.ctlWebRepair.Name = "ctlWebRepair";
            this.ctlWebRepair.Size = new System.Drawing.Size(625, 261);
            this.ctlWebRepair.TabIndex = 0;
            this.ctlWebRepair.ClearStatus += new Calbezo.ServerActivation.ControlWebRepair.ClearStatusEventHandler(this.ctlShortCodeRepair_ClearStatus);
            this.ctlWebRepair.UpdateStatus += new Calbezo.ServerActivation.ControlWebRepair.UpdateStatusEventHandler(this.ctlShortCodeRepair_UpdateStatus);
            // 
            // tbpLicenseRepairFile
            // 
            this.tbpLicenseRepairFile.Controls.Add(this.ctlFileRepair);
            this.tbpLicenseRepairFile.Location = new System.Drawing.Point(4, 22);
            this.tbpLicenseRepairFile.Name = "tbpLicenseRepairFile";
            this.tbpLicenseRepairFile.Padding = new System.Windows.Forms.Padding(3);
            this.tbpLicenseRepairFile.Size = new System.Drawing.Size(631, 267);
            this.tbpLicenseRepairFile.TabIndex = 1;
            this.tbpLicenseRepairFile.Text = "File";
            this.tbpLicenseRepairFile.UseVisualStyleBackColor = true;
            // 
            // ctlFileRepair
            // 
            this.ctlFileRepair.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlFileRepair.Location = new System.Drawing.Point(3, 3);
            this.ctlFileRepair.Name = "ctlFileRepair";
            this.ctlFileRepair.Size = new System.Drawing.Size(625, 261);
            this.ctlFileRepair.TabIndex = 0;
            this.ctlFileRepair.ClearStatus += new Calbezo.ServerActivation.ControlFileRepair.ClearStatusEventHandler(this.ctlShortCodeRepair_ClearStatus);
            this.ctlFileRepair.UpdateStatus += new Calbezo.ServerActivation.ControlFileRepair.UpdateStatusEventHandler(this.ctlShortCodeRepair_UpdateStatus);
            // 
            // tbpLicenseRepairShortCode
            // 
            this.tbpLicenseRepairShortCode.Controls.Add(this.ctlShortCodeRepair);
            this.tbpLicenseRepairShortCode.Location = new System.Drawing.Point(4, 22);
            this.tbpLicenseRepairShortCode.Name = "tbpLicenseRepairShortCode";
            this.tbpLicenseRepairShortCode.Size = new System.Drawing.Size(631, 267);
            this.tbpLicenseRepairShortCode.TabIndex = 2;
            this.tbpLicenseRepairShortCode.Text = "Short Code";
            this.tbpLicenseRepairShortCode.UseVisualStyleBackColor = true;
            // 
            // ctlShortCodeRepair
            // 
            this.ctlShortCodeRepair.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlShortCodeRepair.Location = new System.Drawing.Point(0, 0);
            this.ctlShortCodeRepair.Name = "ctlShortCodeRepair";
            this.ctlShortCodeRepair.Size = new System.Drawing.Size(631, 267);
            this.ctlShortCodeRepair.TabIndex = 0;
            this.ctlShortCodeRepair.ClearStatus += new Calbezo.ServerActivation.ControlShortCodeReturnRepair.ClearStatusEventHandler(this.ctlShortCodeRepair_ClearStatus);
            this.ctlShortCodeRepair.UpdateStatus += new Calbezo.ServerActivation.ControlShortCodeReturnRepair.UpdateStatusEventHandler(this.ctlShortCodeRepair_UpdateStatus);
            // 
            // txtStatus
            // 
            this.txtStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStatus.Location = new System.Drawing.Point(0, 0);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtStatus.Size = new System.Drawing.Size(653, 135);
            this.txtStatus.TabIndex = 0;
            // 
            // LicenseActivateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 486);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseActivateForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Application License Activation";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.LicenseActivateForm_HelpButtonClicked);
            this.Load += new System.EventHandler(this.LicenseActivateForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LicenseActivateForm_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tbcTab.ResumeLayout(false);
            this.tbpStatus.ResumeLayout(false);
            this.tbpActivate.ResumeLayout(false);
            this.tbcActivateLicense.ResumeLayout(false);
            this.tbpLicenseActivateWeb.ResumeLayout(false);
            this.tbpLicenseActivateFile.ResumeLayout(false);
            this.tbpLicenseActivateShortCode.ResumeLayout(false);
            this.tbpReturnLicense.ResumeLayout(false);
            this.tbcReturnLicense.ResumeLayout(false);
            this.tbpLicenseReturnWeb.ResumeLayout(false);
            this.tbpLicenseReturnFile.ResumeLayout(false);
            this.tbpLicenseReturnShortCode.ResumeLayout(false);
            this.tbpRepairLicense.ResumeLayout(false);
            this.tbcRepairLicense.ResumeLayout(false);
            this.tbpLicenseRepairWeb.ResumeLayout(false);
            this.tbpLicenseRepairFile.ResumeLayout(false);
            this.tbpLicenseRepairShortCode.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl tbcTab;
        private System.Windows.Forms.TabPage tbpStatus;
        private System.Windows.Forms.TabPage tbpActivate;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Button btnClose;
        internal System.Windows.Forms.TabControl tbcActivateLicense;
        internal System.Windows.Forms.TabPage tbpLicenseActivateWeb;
        private Calbezo.ServerActivation.ControlStatus ctlStatus;
        private Calbezo.ServerActivation.ControlWebActivate ctlWebActivate;
        private System.Windows.Forms.TabPage tbpLicenseActivateFile;
        private Calbezo.ServerActivation.ControlFileActivate ctlFileActivate;
        private System.Windows.Forms.TabPage tbpReturnLicense;
        internal System.Windows.Forms.TabControl tbcReturnLicense;
        internal System.Windows.Forms.TabPage tbpLicenseReturnWeb;
        internal System.Windows.Forms.TabPage tbpLicenseReturnFile;
        internal Calbezo.ServerActivation.ControlFileReturn ctlFileReturn;
        private Calbezo.ServerActivation.ControlWebReturn ctlWebReturn;
        private System.Windows.Forms.TabPage tbpRepairLicense;
        internal System.Windows.Forms.TabControl tbcRepairLicense;
        internal System.Windows.Forms.TabPage tbpLicenseRepairWeb;
        internal Calbezo.ServerActivation.ControlWebRepair ctlWebRepair;
        internal System.Windows.Forms.TabPage tbpLicenseRepairFile;
        internal Calbezo.ServerActivation.ControlFileRepair ctlFileRepair;
        private System.Windows.Forms.TabPage tbpLicenseActivateShortCode;
        private Calbezo.ServerActivation.ControlShortCodeActivate ctlShortCodeActivate;
        private System.Windows.Forms.TabPage tbpLicenseReturnShortCode;
        private Calbezo.ServerActivation.ControlShortCodeReturnRepair ctlShortCodeReturn;
        private System.Windows.Forms.TabPage tbpLicenseRepairShortCode;
        private Calbezo.ServerActivation.ControlShortCodeReturnRepair ctlShortCodeRepair;
    }
}
