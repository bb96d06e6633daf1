/*
 * Edits a connection's routing style and background colour. Load maps Orientation onto two radio
 * buttons and shows Category as a colour swatch. A Category of -1 means no colour of its own, and
 * the swatch then shows a value taken from the project. The "<<" button picks a colour through a
 * ColorDialog and stores the project's custom colours. "Set to default" resets Category to -1. OK
 * stores the orientation, rejects a name held by another connection, and closes only when the
 * connection validates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

class RBDConnectionForm : Form
{
	private IContainer components;
	private Button button2;
	private Button button1;
	private Label label17;
	private PictureBox backgroundColor;
	private Button cancel;
	private Button ok;
	private RadioButton hv;
	private RadioButton diagonal;

	private FaultTreeModel project;
	/// <summary>
	/// Compared against FindRbdConnection so that the connection's own name does not count as a
	/// duplicate.
	/// </summary>
	private int id;
	private SectionLayout connection;

	public RBDConnectionForm(FaultTreeModel p,int i,SectionLayout c)
	{
		InitializeComponent();

		Service.SetFormLanguage(this, false);

		project = p;
		id = i;
		connection = c;
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.button2 = new Button();
		this.button1 = new Button();
		this.label17 = new Label();
		this.backgroundColor = new PictureBox();
		this.cancel = new Button();
		this.ok = new Button();
		this.hv = new RadioButton();
		this.diagonal = new RadioButton();
		((ISupportInitialize)this.backgroundColor).BeginInit();
		this.SuspendLayout();

		this.button2.Location = new Point(233, 89);
		this.button2.Name = "button2";
		this.button2.Size = new Size(105, 23);
		this.button2.TabIndex = 3;
		this.button2.Text = "Set to default";
		this.button2.UseVisualStyleBackColor = true;
		this.button2.Click += new EventHandler(this.button2_Click);

		this.button1.Location = new Point(185, 89);
		this.button1.Name = "button1";
		this.button1.Size = new Size(42, 23);
		this.button1.TabIndex = 2;
		this.button1.Text = "<<";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new EventHandler(this.button1_Click);

		this.label17.Location = new Point(2, 93);
		this.label17.Name = "label17";
		this.label17.Size = new Size(126, 13);
		this.label17.TabIndex = 28;
		this.label17.Text = "Background color:";
		this.label17.TextAlign = ContentAlignment.TopRight;

		this.backgroundColor.BackColor = Color.Transparent;
		this.backgroundColor.Location = new Point(131, 89);
		this.backgroundColor.Name = "backgroundColor";
		this.backgroundColor.Size = new Size(46, 22);
		this.backgroundColor.TabIndex = 27;
		this.backgroundColor.TabStop = false;

		this.cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(279, 136);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 5;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;

		this.ok.Location = new Point(198, 136);
		this.ok.Name = "ok";
		this.ok.Size = new Size(75, 23);
		this.ok.TabIndex = 4;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new EventHandler(this.ok_Click);

		this.hv.AutoSize = true;
		this.hv.Location = new Point(121, 19);
		this.hv.Name = "hv";
		this.hv.Size = new Size(111, 17);
		this.hv.TabIndex = 0;
		this.hv.TabStop = true;
		this.hv.Text = "Horizontal/vertical";
		this.hv.UseVisualStyleBackColor = true;

		this.diagonal.AutoSize = true;
		this.diagonal.Location = new Point(121, 42);
		this.diagonal.Name = "diagonal";
		this.diagonal.Size = new Size(67, 17);
		this.diagonal.TabIndex = 1;
		this.diagonal.TabStop = true;
		this.diagonal.Text = "Diagonal";
		this.diagonal.UseVisualStyleBackColor = true;

		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(366, 167);
		this.Controls.Add(this.diagonal);
		this.Controls.Add(this.hv);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.ok);
		this.Controls.Add(this.button2);
		this.Controls.Add(this.button1);
		this.Controls.Add(this.label17);
		this.Controls.Add(this.backgroundColor);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "RBDConnectionForm";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Connection Properties";
		this.Load += new EventHandler(this.RBDConnectionForm_Load);
		this.HelpButtonClicked += new CancelEventHandler(this.RBDConnectionForm_HelpButtonClicked);
		this.HelpRequested += new HelpEventHandler(this.RBDConnectionForm_HelpRequested);
		((ISupportInitialize)this.backgroundColor).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	//Event handlers for Form
	private void RBDConnectionForm_Load(object sender, EventArgs e)
	{
		updateFormItems(0);
	}
	//Update all
	private void updateFormItems(int mode)
	{
		// Mode 1 refreshes the radio buttons and mode 2 the swatch. An Orientation that is neither
		// value leaves both unchecked.
		if(mode == 0 || mode == 1)
		{
			if(connection.Orientation == SectionLayout.Orientation2.Horizontal)
				hv.Checked = true;
			else
				hv.Checked = false;
			if(connection.Orientation == SectionLayout.Orientation2.Diagonal)
				diagonal.Checked = true;
			else 
				diagonal.Checked = false;
		}
		if(mode == 0 || mode == 2)
		{
			// When Category is -1, the swatch colour comes from project.UndoCount instead of the
			// connection.
			if(connection.Category == -1)
				backgroundColor.BackColor = ValueConverter.ColorFromArgb(project.UndoCount);
			else
				backgroundColor.BackColor = ValueConverter.ColorFromArgb(connection.Category);	
		}
	}

	private void ok_Click(object sender, System.EventArgs e)
	{
		// Any state other than hv checked, including neither button checked, stores Diagonal.
		if(hv.Checked)
			connection.Orientation = SectionLayout.Orientation2.Horizontal;
		else
			connection.Orientation = SectionLayout.Orientation2.Diagonal;
		int a = project.FindRbdConnection(connection.Name);
		if(a != -1)
		{
			if(id != a)
			{
				MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"),Translator.Translate("Error Message"),MessageBoxButtons.OK);
				return;
			}
		}
		if(connection.Validate())
			this.DialogResult = DialogResult.OK;
	}

	private void button1_Click(object sender, System.EventArgs e)
	{
		// The custom colours come from the current project via StartupManager, not from the
		// project given to the constructor.
		FaultTreeModel a = StartupManager.GetCurrentProject();
		ColorDialog colorDialog = new ColorDialog();
		colorDialog.Color = ValueConverter.ColorFromArgb(connection.Category);
		colorDialog.CustomColors = a.Indices;
		if (colorDialog.ShowDialog() == DialogResult.OK)
		{
			connection.Category = colorDialog.Color.ToArgb();
			// Copies 16 custom colours back so later colour dialogs offer the same choices.
			for (int i = 0; i < 16; i++)
				a.Indices[i] = colorDialog.CustomColors[i];
		}
		// Runs even when the dialog was cancelled, which just redraws the unchanged swatch.
		updateFormItems(2);
	}

	private void button2_Click(object sender, System.EventArgs e)
	{
		// -1 marks the default colour that updateFormItems resolves through the project.
		connection.Category = -1; 
		updateFormItems(2);
	}

	private void RBDConnectionForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("RBD_Connection_Form.htm");
	}

	private void RBDConnectionForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		e.Cancel = true;
		HelpLauncher.ShowHelp("RBD_Connection_Form.htm");
	}
}
