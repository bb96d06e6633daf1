/*
 * Shows a modal dialog that edits a working copy of the current license settings and writes them
 * back only when OK is pressed. The constructor fills editedSettings from
 * LicenseManager.CurrentLicense, and Load fills every control from it. The license type list and
 * the default-port box then write straight into the copy and refresh which controls are enabled.
 * OK reads the text fields, validates the copy and stores it only if a field differs. The
 * standalone buttons open LicenseActivateForm at a given page, and the server buttons open
 * LicenseBorrowForm to borrow or return. A restart notice is shown on close only when activation
 * ran and no valid network license was reported afterwards.
 */
using AppActivation;
using Calbezo.Reporting;
using Calbezo.ServerActivation;
using ReliabilityWorkbench;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class LicenseManagerForm : Form
{
    private IContainer components;

    private TextBox host;

    private GroupBox serverGroup;

    private Label hostLabel;

    private GroupBox standaloneGroup;

    private Label portNumberLabel;

    private TextBox portNumber;

    private Button standaloneInstall;

    private CheckBox defaultPort;

    private Button okButton;

    private Button cancel;

    private ComboBox licenseType;

    private Label label1;

    private Button standaloneRepair;

    private Button standaloneReturn;

    private Button standaloneStatus;

    private Button borrow;

    private Button serverReturn;

    private CheckBox disableAutoCheckout;

    /// <summary>
    /// Working copy that every handler edits; LicenseManager.CurrentLicense changes only through
    /// okButton_Click, so Cancel leaves it as it was.
    /// </summary>
    private LicenseSettings editedSettings;

    /// <summary>
    /// Set to true only by standaloneInstall_Click, cleared by any standalone handler that sees
    /// IsNetworkLicenseValid return true, and read once in LicenseManagerForm_FormClosed.
    /// </summary>
    private bool showRestartNotice;

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The cancel button has DialogResult.Cancel and closes the dialog by itself. The OK button has
    /// no DialogResult, so the dialog closes on OK only when okButton_Click sets one after
    /// validation passes.
    /// </summary>
    private void InitializeComponent()
    {
        this.host = new TextBox();
        this.serverGroup = new GroupBox();
        this.serverReturn = new Button();
        this.borrow = new Button();
        this.defaultPort = new CheckBox();
        this.portNumberLabel = new Label();
        this.portNumber = new TextBox();
        this.hostLabel = new Label();
        this.standaloneGroup = new GroupBox();
        this.standaloneRepair = new Button();
        this.standaloneReturn = new Button();
        this.standaloneStatus = new Button();
        this.standaloneInstall = new Button();
        this.okButton = new Button();
        this.cancel = new Button();
        this.licenseType = new ComboBox();
        this.label1 = new Label();
        this.disableAutoCheckout = new CheckBox();
        this.serverGroup.SuspendLayout();
        this.standaloneGroup.SuspendLayout();
        base.SuspendLayout();
        this.host.Location = new System.Drawing.Point(174, 36);
        this.host.Name = "host";
        this.host.Size = new System.Drawing.Size(251, 20);
        this.host.TabIndex = 0;
        this.serverGroup.Controls.Add(this.serverReturn);
        this.serverGroup.Controls.Add(this.borrow);
        this.serverGroup.Controls.Add(this.defaultPort);
        this.serverGroup.Controls.Add(this.portNumberLabel);
        this.serverGroup.Controls.Add(this.portNumber);
        this.serverGroup.Controls.Add(this.hostLabel);
        this.serverGroup.Controls.Add(this.host);
        this.serverGroup.Location = new System.Drawing.Point(17, 174);
        this.serverGroup.Name = "serverGroup";
        this.serverGroup.Size = new System.Drawing.Size(486, 161);
        this.serverGroup.TabIndex = 3;
        this.serverGroup.TabStop = false;
        this.serverGroup.Text = "Server license location";
        this.serverReturn.Location = new System.Drawing.Point(322, 125);
        this.serverReturn.Name = "serverReturn";
        this.serverReturn.Size = new System.Drawing.Size(103, 23);
        this.serverReturn.TabIndex = 18;
        this.serverReturn.Text = "Return...";
        this.serverReturn.UseVisualStyleBackColor = true;
        this.serverReturn.Click += new System.EventHandler(this.serverReturn_Click);
        this.borrow.Location = new System.Drawing.Point(174, 125);
        this.borrow.Name = "borrow";
        this.borrow.Size = new System.Drawing.Size(103, 23);
        this.borrow.TabIndex = 17;
        this.borrow.Text = "Borrow...";
        this.borrow.UseVisualStyleBackColor = true;
        this.borrow.Click += new System.EventHandler(this.borrow_Click);
        this.defaultPort.AutoSize = true;
        this.defaultPort.Location = new System.Drawing.Point(174, 72);
        this.defaultPort.Name = "defaultPort";
        this.defaultPort.Size = new System.Drawing.Size(101, 17);
        this.defaultPort.TabIndex = 7;
        this.defaultPort.Text = "Use default port";
        this.defaultPort.UseVisualStyleBackColor = true;
        this.defaultPort.CheckedChanged += new System.EventHandler(this.defaultPort_CheckedChanged);
        this.portNumberLabel.Location = new System.Drawing.Point(35, 95);
        this.portNumberLabel.Name = "portNumberLabel";
        this.portNumberLabel.Size = new System.Drawing.Size(133, 13);
        this.portNumberLabel.TabIndex = 6;
        this.portNumberLabel.Text = "Port number:";
        this.portNumberLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.portNumber.Location = new System.Drawing.Point(174, 92);
        this.portNumber.Name = "portNumber";
        this.portNumber.Size = new System.Drawing.Size(251, 20);
        this.portNumber.TabIndex = 1;
        this.hostLabel.Location = new System.Drawing.Point(18, 39);
        this.hostLabel.Name = "hostLabel";
        this.hostLabel.Size = new System.Drawing.Size(150, 13);
        this.hostLabel.TabIndex = 4;
        this.hostLabel.Text = "Host name or IP address:";
        this.hostLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.standaloneGroup.Controls.Add(this.standaloneRepair);
        this.standaloneGroup.Controls.Add(this.standaloneReturn);
        this.standaloneGroup.Controls.Add(this.standaloneStatus);
        this.standaloneGroup.Controls.Add(this.standaloneInstall);
        this.standaloneGroup.Location = new System.Drawing.Point(17, 73);
        this.standaloneGroup.Name = "standaloneGroup";
        this.standaloneGroup.Size = new System.Drawing.Size(486, 86);
        this.standaloneGroup.TabIndex = 2;
        this.standaloneGroup.TabStop = false;
        this.standaloneGroup.Text = "Standalone license";
        this.standaloneRepair.Location = new System.Drawing.Point(354, 36);
        this.standaloneRepair.Name = "standaloneRepair";
        this.standaloneRepair.Size = new System.Drawing.Size(103, 29);
        this.standaloneRepair.TabIndex = 5;
        this.standaloneRepair.Text = "Repair...";
        this.standaloneRepair.UseVisualStyleBackColor = true;
        this.standaloneRepair.Click += new System.EventHandler(this.standaloneRepair_Click);
        this.standaloneReturn.Location = new System.Drawing.Point(245, 36);
        this.standaloneReturn.Name = "standaloneReturn";
        this.standaloneReturn.Size = new System.Drawing.Size(103, 29);
        this.standaloneReturn.TabIndex = 4;
        this.standaloneReturn.Text = "Return...";
        this.standaloneReturn.UseVisualStyleBackColor = true;
        this.standaloneReturn.Click += new System.EventHandler(this.standaloneReturn_Click);
        this.standaloneStatus.Location = new System.Drawing.Point(136, 36);
        this.standaloneStatus.Name = "standaloneStatus";
        this.standaloneStatus.Size = new System.Drawing.Size(103, 29);
        this.standaloneStatus.TabIndex = 3;
        this.standaloneStatus.Text = "Status...";
        this.standaloneStatus.UseVisualStyleBackColor = true;
        this.standaloneStatus.Click += new System.EventHandler(this.standaloneStatus_Click);
        this.standaloneInstall.Location = new System.Drawing.Point(27, 36);
        this.standaloneInstall.Name = "standaloneInstall";
        this.standaloneInstall.Size = new System.Drawing.Size(103, 29);
        this.standaloneInstall.TabIndex = 2;
        this.standaloneInstall.Text = "Activate...";
        this.standaloneInstall.UseVisualStyleBackColor = true;
        this.standaloneInstall.Click += new System.EventHandler(this.standaloneInstall_Click);
        this.okButton.Location = new System.Drawing.Point(347, 350);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 4;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(428, 350);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 5;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.licenseType.DropDownStyle = ComboBoxStyle.DropDownList;
        this.licenseType.FormattingEnabled = true;
        this.licenseType.Location = new System.Drawing.Point(44, 30);
        this.licenseType.Name = "licenseType";
        this.licenseType.Size = new System.Drawing.Size(223, 21);
        this.licenseType.TabIndex = 0;
        this.licenseType.SelectedIndexChanged += new System.EventHandler(this.licenseType_SelectedIndexChanged);
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(41, 14);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(70, 13);
        this.label1.TabIndex = 16;
        this.label1.Text = "License type:";
        this.disableAutoCheckout.AutoSize = true;
        this.disableAutoCheckout.Location = new System.Drawing.Point(306, 31);
        this.disableAutoCheckout.Name = "disableAutoCheckout";
        this.disableAutoCheckout.Size = new System.Drawing.Size(161, 17);
        this.disableAutoCheckout.TabIndex = 1;
        this.disableAutoCheckout.Text = "Disable automatic check-out";
        this.disableAutoCheckout.UseVisualStyleBackColor = true;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(515, 384);
        base.Controls.Add(this.disableAutoCheckout);
        base.Controls.Add(this.label1);
        base.Controls.Add(this.licenseType);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.okButton);
        base.Controls.Add(this.standaloneGroup);
        base.Controls.Add(this.serverGroup);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.HelpButton = true;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "LicenseManagerForm";
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "License Configuration";
        base.FormClosed += new FormClosedEventHandler(this.LicenseManagerForm_FormClosed);
        base.Load += new EventHandler(this.LicenseManagerForm_Load);
        base.HelpButtonClicked += new CancelEventHandler(this.LicenseManagerForm_HelpButtonClicked);
        base.HelpRequested += new HelpEventHandler(this.LicenseManagerForm_HelpRequested);
        this.serverGroup.ResumeLayout(false);
        this.serverGroup.PerformLayout();
        this.standaloneGroup.ResumeLayout(false);
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    public LicenseManagerForm()
    {
        this.InitializeComponent();
        Service.SetFormLanguage(this, false);
        // A separate LicenseSettings instance is loaded through Set, so edits in the dialog do not
        // touch CurrentLicense directly.
        this.editedSettings = new LicenseSettings();
        this.editedSettings.Set(LicenseManager.CurrentLicense);
    }

    private void LicenseManagerForm_Load(object sender, EventArgs e)
    {
        // Part 0 runs every section of UpdateControls, including the one-time fill of the license
        // type list.
        this.UpdateControls(0);
    }

    /// <summary>
    /// The part value picks which sections run: 1 sets enabled states, 2 fills the type list, 3
    /// sets the default-port box, 4 sets the host and port text, 5 sets the auto check-out box, and
    /// 0 runs all of them. Handlers pass 1 so text the user has typed is not overwritten.
    /// </summary>
    private void UpdateControls(int part)
    {
        if (part == 0 || part == 1)
        {
            if (LicenseManager.IsUserSettingsDisabled())
            {
                this.disableAutoCheckout.Enabled = false;
            }
            else
            {
                this.disableAutoCheckout.Enabled = true;
            }
            // Standalone keeps only the activation buttons usable and greys out the whole server
            // group.
            if (this.editedSettings.type == LicenseSettings.LicenseType.STANDALONE)
            {
                this.standaloneGroup.Enabled = true;
                this.standaloneInstall.Enabled = true;
                this.standaloneStatus.Enabled = true;
                this.standaloneReturn.Enabled = true;
                this.standaloneRepair.Enabled = true;
                this.serverGroup.Enabled = false;
                this.host.Enabled = false;
                this.hostLabel.Enabled = false;
                this.portNumber.Enabled = false;
                this.portNumberLabel.Enabled = false;
                this.defaultPort.Enabled = false;
            }
            else if (this.editedSettings.type == LicenseSettings.LicenseType.SERVER || this.editedSettings.type == LicenseSettings.LicenseType.SERVER_NOSERVICE)
            {
                // Both server types enable the server group, but host, port and the default-port
                // box stay locked when IsUserSettingsDisabled returns true.
                this.standaloneGroup.Enabled = false;
                this.standaloneInstall.Enabled = false;
                this.standaloneStatus.Enabled = false;
                this.standaloneReturn.Enabled = false;
                this.standaloneRepair.Enabled = false;
                this.serverGroup.Enabled = true;
                if (LicenseManager.IsUserSettingsDisabled())
                {
                    this.host.Enabled = false;
                    this.hostLabel.Enabled = false;
                    this.defaultPort.Enabled = false;
                }
                else
                {
                    this.host.Enabled = true;
                    this.hostLabel.Enabled = true;
                    this.defaultPort.Enabled = true;
                }
                // The port box is editable only when the default port is not used and settings are
                // not locked; for example, useDefaultPortNumber false with settings unlocked
                // enables it.
                if (!this.editedSettings.useDefaultPortNumber && !LicenseManager.IsUserSettingsDisabled())
                {
                    this.portNumber.Enabled = true;
                    this.portNumberLabel.Enabled = true;
                }
                else
                {
                    this.portNumber.Enabled = false;
                    this.portNumberLabel.Enabled = false;
                }
            }
            else
            {
                // Any other license type value disables both groups.
                this.standaloneGroup.Enabled = false;
                this.standaloneInstall.Enabled = false;
                this.standaloneStatus.Enabled = false;
                this.standaloneReturn.Enabled = false;
                this.standaloneRepair.Enabled = false;
                this.serverGroup.Enabled = false;
                this.host.Enabled = false;
                this.hostLabel.Enabled = false;
                this.portNumber.Enabled = false;
                this.portNumberLabel.Enabled = false;
                this.defaultPort.Enabled = false;
            }
            // Borrowing needs an active license client, a non-empty server spec and exactly the
            // SERVER type, so SERVER_NOSERVICE does not allow it. These checks only ever disable
            // the buttons; nothing in this class enables them again.
            if (LicenseManager.ActiveLicenseClient == null || LicenseManager.LicenseServerSpec.Length == 0 || this.editedSettings.type != LicenseSettings.LicenseType.SERVER)
            {
                this.borrow.Enabled = false;
            }
            if (LicenseManager.ActiveLicenseClient == null || LicenseManager.LicenseServerSpec.Length == 0 || this.editedSettings.type != LicenseSettings.LicenseType.SERVER)
            {
                this.serverReturn.Enabled = false;
            }
            // Return needs a borrowed license as well, which is reported by a nonzero result.
            if (Activation.IsBorrowedLicense() == 0)
            {
                this.serverReturn.Enabled = false;
            }
            if (LicenseManager.IsUserSettingsDisabled())
            {
                this.licenseType.Enabled = false;
            }
            else
            {
                this.licenseType.Enabled = true;
            }
        }
        if (part == 0 || part == 2)
        {
            this.licenseType.BeginUpdate();
            // Items are appended without clearing, so this section relies on running once, at
            // Load.
            for (int i = 0; i < LicenseSettings.GetNoLicenseTypes(); i++)
            {
                this.licenseType.Items.Add(LicenseSettings.GetLicenseTypeText((LicenseSettings.LicenseType)i, false));
            }
            // Assumes the enum values run 0 to count minus one in item order. Setting
            // SelectedIndex raises SelectedIndexChanged, and the equality guard in that handler
            // makes it do nothing.
            this.licenseType.SelectedIndex = (int)this.editedSettings.type;
            this.licenseType.EndUpdate();
        }
        if (part == 0 || part == 3)
        {
            // Setting Checked raises CheckedChanged only when the value changes, which writes the
            // same value back and refreshes the enabled states.
            this.defaultPort.Checked = this.editedSettings.useDefaultPortNumber;
        }
        if (part == 0 || part == 4)
        {
            this.host.Text = this.editedSettings.serverHostNameOrIPAddress;
            this.portNumber.Text = this.editedSettings.serverPortNumber;
        }
        if (part == 0 || part == 5)
        {
            this.disableAutoCheckout.Checked = this.editedSettings.disableAutoCheckout;
        }
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        // Host, port and auto check-out are not tracked while the user edits; they are copied into
        // the working settings only here.
        this.editedSettings.serverHostNameOrIPAddress = this.host.Text.Trim();
        this.editedSettings.serverPortNumber = this.portNumber.Text.Trim();
        this.editedSettings.disableAutoCheckout = this.disableAutoCheckout.Checked;
        // When Validate returns false, DialogResult stays unset and the dialog remains open for
        // correction.
        if (this.editedSettings.Validate())
        {
            // The copy is stored only if one of the five fields differs. For example, if only the
            // host changes from "a" to "b", Set runs and the restart message appears; if nothing
            // changed, the dialog just closes.
            if (LicenseManager.CurrentLicense.type != this.editedSettings.type || LicenseManager.CurrentLicense.serverHostNameOrIPAddress != this.editedSettings.serverHostNameOrIPAddress || LicenseManager.CurrentLicense.useDefaultPortNumber != this.editedSettings.useDefaultPortNumber || LicenseManager.CurrentLicense.serverPortNumber != this.editedSettings.serverPortNumber || LicenseManager.CurrentLicense.disableAutoCheckout != this.editedSettings.disableAutoCheckout)
            {
                LicenseManager.CurrentLicense.Set(this.editedSettings);
                MessageHelper.ShowMessage(Translator.Translate("You will need to exit and then restart the program for the new licensing configuration to take affect"), MessageBoxIcon.Asterisk);
            }
            base.DialogResult = DialogResult.OK;
        }
    }

    private void standaloneInstall_Click(object sender, EventArgs e)
    {
        LicenseActivateForm licenseActivateForm = new LicenseActivateForm(LicenseManager.ActiveLicenseClient, LicenseActivateForm.PageIdentifier.ACTIVATE);
        licenseActivateForm.ShowDialog();
        // Assume a restart is needed after activation unless the check below finds a valid network
        // license, in which case the shutdown warning replaces the close-time notice.
        this.showRestartNotice = true;
        if (LicenseManager.IsNetworkLicenseValid())
        {
            MessageHelper.ShowMessage(Translator.Translate("Your current license has been modified. Reliability Workbench will automatically terminate in approximately 30 minutes- save project data now"));
            this.showRestartNotice = false;
        }
    }

    private void defaultPort_CheckedChanged(object sender, EventArgs e)
    {
        this.editedSettings.useDefaultPortNumber = this.defaultPort.Checked;
        this.UpdateControls(1);
    }

    private void licenseType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // This guard skips the refresh when the selection already matches the copy, as when
        // UpdateControls sets SelectedIndex during Load.
        if ((int)this.editedSettings.type != this.licenseType.SelectedIndex)
        {
            this.editedSettings.type = (LicenseSettings.LicenseType)this.licenseType.SelectedIndex;
            this.UpdateControls(1);
        }
    }

    private void standaloneStatus_Click(object sender, EventArgs e)
    {
        LicenseActivateForm licenseActivateForm = new LicenseActivateForm(LicenseManager.ActiveLicenseClient, LicenseActivateForm.PageIdentifier.STATUS);
        licenseActivateForm.ShowDialog();
        if (LicenseManager.IsNetworkLicenseValid())
        {
            MessageHelper.ShowMessage(Translator.Translate("Your current license has been modified. Reliability Workbench will automatically terminate in approximately 30 minutes- save project data now"));
            this.showRestartNotice = false;
        }
    }

    private void standaloneReturn_Click(object sender, EventArgs e)
    {
        LicenseActivateForm licenseActivateForm = new LicenseActivateForm(LicenseManager.ActiveLicenseClient, LicenseActivateForm.PageIdentifier.RETURN);
        licenseActivateForm.ShowDialog();
        if (LicenseManager.IsNetworkLicenseValid())
        {
            MessageHelper.ShowMessage(Translator.Translate("Your current license has been modified. Reliability Workbench will automatically terminate in approximately 30 minutes - save project data now"));
            this.showRestartNotice = false;
        }
    }

    private void standaloneRepair_Click(object sender, EventArgs e)
    {
        LicenseActivateForm licenseActivateForm = new LicenseActivateForm(LicenseManager.ActiveLicenseClient, LicenseActivateForm.PageIdentifier.REPAIR);
        licenseActivateForm.ShowDialog();
        if (LicenseManager.IsNetworkLicenseValid())
        {
            MessageHelper.ShowMessage(Translator.Translate("Your current license has been modified. Reliability Workbench will automatically terminate in approximately 30 minutes- save project data now"));
            this.showRestartNotice = false;
        }
    }

    /// <summary>
    /// Runs after the dialog is gone, whether it was closed with OK or Cancel.
    /// </summary>
    private void LicenseManagerForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        if (this.showRestartNotice)
        {
            MessageHelper.ShowMessage(Translator.Translate("If you have successfully activated a license you will need to exit and then restart the program for restrictions to be removed"), MessageBoxIcon.Asterisk);
        }
    }

    private void borrow_Click(object sender, EventArgs e)
    {
        // Repeats the conditions UpdateControls uses to enable the button before opening the
        // borrow dialog on the configured server spec.
        if (LicenseManager.ActiveLicenseClient != null && LicenseManager.LicenseServerSpec.Length > 0)
        {
            LicenseBorrowForm licenseBorrowForm = new LicenseBorrowForm(LicenseManager.LicenseServerSpec, LicenseBorrowForm.PageIdentifier.BORROW);
            if (licenseBorrowForm.ShowDialog() == DialogResult.OK)
            {
                MessageHelper.ShowMessage(Translator.Translate("If you have successfully borrowed a license you will need to exit and restart the program for the borrowed license to be effective"), MessageBoxIcon.Asterisk);
            }
        }
        // Recomputes the enabled states because borrowing can change what IsBorrowedLicense
        // reports.
        this.UpdateControls(1);
    }

    private void serverReturn_Click(object sender, EventArgs e)
    {
        // Uses the same preconditions as borrow_Click and opens the borrow form at its return
        // page.
        if (LicenseManager.ActiveLicenseClient != null && LicenseManager.LicenseServerSpec.Length > 0)
        {
            LicenseBorrowForm licenseBorrowForm = new LicenseBorrowForm(LicenseManager.LicenseServerSpec, LicenseBorrowForm.PageIdentifier.RETURN);
            if (licenseBorrowForm.ShowDialog() == DialogResult.OK)
            {
                MessageHelper.ShowMessage(Translator.Translate("If you have returned a license you will need to save project data and exit the program"), MessageBoxIcon.Asterisk);
            }
        }
        // Refreshes the buttons so Return can become disabled once no license is borrowed.
        this.UpdateControls(1);
    }

    private void LicenseManagerForm_HelpRequested(object sender, HelpEventArgs e)
    {
        // Handles F1 and opens the licensing help topic.
        HelpLauncher.ShowHelp("Licensing_Configuration.htm");
    }

    private void LicenseManagerForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling stops the form from entering its question-mark help mode, so the topic opens
        // straight away.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Licensing_Configuration.htm");
    }
}
