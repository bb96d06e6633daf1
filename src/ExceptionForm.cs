/*
 * Shows an exception in a dialog with three parts: a red summary label, a read-only scrolling box
 * holding the message followed by the stack trace, and an OK button that closes with
 * DialogResult.OK. The constructor builds the controls, applies the form language and stores its
 * four arguments. The Load handler then writes those values into the title, the label and the box.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Resources;
using Calbezo.Reporting;
internal class ExceptionForm : Form
{
	private IContainer ComponentContainer;
	private TextBox messageBox;
	private Button OkButton;
	private PictureBox pictureBox1;
	private Label messageSummaryLabel;
	private string messageSummary;
	private string messageText;
	private Exception messageException;
	private string genericMessage;
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.ComponentContainer != null)
		{
			this.ComponentContainer.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ExceptionForm));
		this.messageBox = new TextBox();
		this.OkButton = new Button();
		this.pictureBox1 = new PictureBox();
		this.messageSummaryLabel = new Label();
		((ISupportInitialize)this.pictureBox1).BeginInit();
		base.SuspendLayout();
		this.messageBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.messageBox.BackColor = Color.White;
		this.messageBox.Location = new Point(12, 44);
		this.messageBox.Multiline = true;
		this.messageBox.Name = "messageBox";
		this.messageBox.ReadOnly = true;
		this.messageBox.ScrollBars = ScrollBars.Vertical;
		this.messageBox.Size = new Size(481, 187);
		this.messageBox.TabIndex = 1;
		this.OkButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.OkButton.DialogResult = DialogResult.OK;
		this.OkButton.Location = new Point(418, 244);
		this.OkButton.Name = "ok";
		this.OkButton.Size = new Size(75, 23);
		this.OkButton.TabIndex = 0;
		this.OkButton.Text = "OK";
		this.OkButton.UseVisualStyleBackColor = true;
		this.pictureBox1.Image = (Image)componentResourceManager.GetObject("pictureBox1.Image");
		this.pictureBox1.Location = new Point(12, 6);
		this.pictureBox1.Name = "pictureBox1";
		this.pictureBox1.Size = new Size(32, 32);
		this.pictureBox1.TabIndex = 2;
		this.pictureBox1.TabStop = false;
		this.messageSummaryLabel.ForeColor = Color.Red;
		this.messageSummaryLabel.Location = new Point(50, 6);
		this.messageSummaryLabel.Name = "messageSummaryLabel";
		this.messageSummaryLabel.Size = new Size(443, 32);
		this.messageSummaryLabel.TabIndex = 3;
		this.messageSummaryLabel.Text = "Summary";
		this.messageSummaryLabel.TextAlign = ContentAlignment.MiddleLeft;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.White;
		base.ClientSize = new Size(505, 279);
		base.Controls.Add(this.messageSummaryLabel);
		base.Controls.Add(this.pictureBox1);
		base.Controls.Add(this.OkButton);
		base.Controls.Add(this.messageBox);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		base.Name = "ExceptionForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Exception Message";
		base.Load += new EventHandler(this.ExceptionForm_Load);
		((ISupportInitialize)this.pictureBox1).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
	public ExceptionForm(string messageSummary2, string messageText2, string title, Exception messageException2)
	{
		this.InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.messageText = messageText2;
		this.genericMessage = title;
		this.messageException = messageException2;
		this.messageSummary = messageSummary2;
	}
	private void ExceptionForm_Load(object sender, EventArgs e)
	{
		this.FillText(0);
	}
	private void FillText(int mode)
	{
		// Only modes 0 and 1 fill the text, and Load passes 0; any other mode leaves the
		// designer's placeholder text in place.
		if (mode == 0 || mode == 1)
		{
			this.Text = this.genericMessage;
			string text = this.messageText;
			text += "\r\n\r\n";
			text = text + Translator.Translate("Stack trace:") + "\r\n";
			text += this.messageException.StackTrace;
			this.messageSummaryLabel.Text = this.messageSummary;
			this.messageBox.Text = text;
		}
	}
}
