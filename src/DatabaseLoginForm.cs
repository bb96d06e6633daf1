/// <summary>
/// Modal dialog that gathers database login settings: a Windows-authentication choice, a user name
/// and a password. Callers pass starting values to the constructor and read the public fields after
/// the dialog closes. Change events copy each edit into those fields, trimming text, while
/// UpdateControls fills the controls on load and disables the credential boxes under Windows
/// authentication.
/// </summary>
internal class DatabaseLoginForm : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.CheckBox useWindowsAuthentication;

	private System.Windows.Forms.Label passwordLabel;

	private System.Windows.Forms.TextBox databasePassword;

	private System.Windows.Forms.Label userNameLabel;

	private System.Windows.Forms.TextBox databaseUserName;

	private System.Windows.Forms.Button cancel;

	private System.Windows.Forms.Button ok;

	public bool windowsAuthentication;

	public string userName;

	public string password;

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
		this.useWindowsAuthentication = new System.Windows.Forms.CheckBox();
		this.passwordLabel = new System.Windows.Forms.Label();
		this.databasePassword = new System.Windows.Forms.TextBox();
		this.userNameLabel = new System.Windows.Forms.Label();
		this.databaseUserName = new System.Windows.Forms.TextBox();
		this.cancel = new System.Windows.Forms.Button();
		this.ok = new System.Windows.Forms.Button();
		base.SuspendLayout();
		this.useWindowsAuthentication.AutoSize = true;
		this.useWindowsAuthentication.Location = new System.Drawing.Point(113, 26);
		this.useWindowsAuthentication.Name = "useWindowsAuthentication";
		this.useWindowsAuthentication.Size = new System.Drawing.Size(162, 17);
		this.useWindowsAuthentication.TabIndex = 3;
		this.useWindowsAuthentication.Text = "Use Windows authentication";
		this.useWindowsAuthentication.UseVisualStyleBackColor = true;
		this.useWindowsAuthentication.CheckedChanged += new System.EventHandler(useWindowsAuthentication_CheckedChanged);
		this.passwordLabel.Location = new System.Drawing.Point(20, 86);
		this.passwordLabel.Name = "passwordLabel";
		this.passwordLabel.Size = new System.Drawing.Size(86, 13);
		this.passwordLabel.TabIndex = 10;
		this.passwordLabel.Text = "Password:";
		this.passwordLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.databasePassword.Location = new System.Drawing.Point(113, 83);
		this.databasePassword.Name = "databasePassword";
		this.databasePassword.PasswordChar = '*';
		this.databasePassword.Size = new System.Drawing.Size(348, 20);
		this.databasePassword.TabIndex = 0;
		this.databasePassword.TextChanged += new System.EventHandler(databasePassword_TextChanged);
		this.userNameLabel.Location = new System.Drawing.Point(17, 63);
		this.userNameLabel.Name = "userNameLabel";
		this.userNameLabel.Size = new System.Drawing.Size(89, 13);
		this.userNameLabel.TabIndex = 8;
		this.userNameLabel.Text = "User name:";
		this.userNameLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.databaseUserName.Location = new System.Drawing.Point(113, 60);
		this.databaseUserName.Name = "databaseUserName";
		this.databaseUserName.Size = new System.Drawing.Size(348, 20);
		this.databaseUserName.TabIndex = 4;
		this.databaseUserName.TextChanged += new System.EventHandler(databaseUserName_TextChanged);
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(386, 123);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 2;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.ok.Location = new System.Drawing.Point(305, 123);
		this.ok.Name = "ok";
		this.ok.Size = new System.Drawing.Size(75, 23);
		this.ok.TabIndex = 1;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new System.EventHandler(ok_Click);
		base.AcceptButton = this.ok;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(488, 165);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.ok);
		base.Controls.Add(this.useWindowsAuthentication);
		base.Controls.Add(this.passwordLabel);
		base.Controls.Add(this.databasePassword);
		base.Controls.Add(this.userNameLabel);
		base.Controls.Add(this.databaseUserName);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "DatabaseLoginForm";
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Database Login";
		base.Load += new System.EventHandler(DatabaseLoginForm_Load);
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(DatabaseLoginForm_HelpButtonClicked);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(DatabaseLoginForm_HelpRequested);
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	public DatabaseLoginForm(bool useWindowsLogin, string initialUserName)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		windowsAuthentication = useWindowsLogin;
		userName = initialUserName;
	}

	private void DatabaseLoginForm_Load(object sender, System.EventArgs e)
	{
		UpdateControls();
	}

	/// <summary>
	/// part 0 runs both steps, 1 only copies fields into controls, 2 only sets enabled state; any
	/// other value changes nothing.
	/// </summary>
	private void UpdateControls(int part = 0)
	{
		if (part == 0 || part == 1)
		{
			// These assignments raise the change handlers, which write the trimmed text back into
			// userName and, for the checkbox, rerun part 2.
			databaseUserName.Text = userName;
			useWindowsAuthentication.Checked = windowsAuthentication;
		}
		if (part != 0 && part != 2)
		{
			return;
		}
		if (windowsAuthentication)
		{
			userNameLabel.Enabled = false;
			databaseUserName.Enabled = false;
			passwordLabel.Enabled = false;
			databasePassword.Enabled = false;
		}
		else
		{
			userNameLabel.Enabled = true;
			databaseUserName.Enabled = true;
			passwordLabel.Enabled = true;
			databasePassword.Enabled = true;
		}
	}

	private void ok_Click(object sender, System.EventArgs e)
	{
		// Setting DialogResult closes a form shown modally; Cancel gets the same effect from its
		// button's DialogResult.
		base.DialogResult = System.Windows.Forms.DialogResult.OK;
	}

	private void databaseUserName_TextChanged(object sender, System.EventArgs e)
	{
		userName = databaseUserName.Text.Trim();
	}

	private void databasePassword_TextChanged(object sender, System.EventArgs e)
	{
		password = databasePassword.Text.Trim();
	}

	private void useWindowsAuthentication_CheckedChanged(object sender, System.EventArgs e)
	{
		windowsAuthentication = useWindowsAuthentication.Checked;
		UpdateControls(2);
	}

	private void DatabaseLoginForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Database_Login_Form.htm");
	}

	private void DatabaseLoginForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Cancelling stops the usual context-help mode, so the click only opens the help page.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Database_Login_Form.htm");
	}
}
