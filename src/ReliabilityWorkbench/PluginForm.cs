/*
 * Dialog that edits one Plugin. The constructor keeps the index, settings and plug-in. Load copies
 * the plug-in into the controls. OK checks the ID, writes every control back into the same Plugin
 * object and closes with DialogResult.OK. Validate compiles a separate throwaway Plugin built from
 * the controls. Cancel closes without writing anything back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// Edits one plug-in of the application settings. index is the plug-in's place in
	/// applicationSettings.plugins, or -1 for a plug-in not yet added. OK writes the controls back to
	/// the plug-in given, so the caller passes a copy when the edit may be cancelled.
	/// </summary>
	internal class PluginForm : Form
	{
		private int index;
		private ApplicationSettings applicationSettings;
		private Plugin plugin;
		private System.ComponentModel.IContainer components;
		private Label idLabel;
		private TextBox pluginID;
		private Label descriptionLabel;
		private TextBox description;
		private Label menuTextLabel;
		private TextBox menuText;
		private Label imageFileLabel;
		private TextBox imageFile;
		private Button imageFileBrowse;
		private Label codeLanguageLabel;
		private ComboBox codeLanguage;
		private CheckBox readOnly;
		private CheckBox useIndicesForForeignKeys;
		private CheckBox executeByTimer;
		private Label timerIntervalLabel;
		private TextBox timerInterval;
		private Label referencedAssembliesLabel;
		private TextBox referencedAssemblies;
		private Label sourceCodeLabel;
		private TextBox sourceCode;
		private Button validate;
		private Button ok;
		private Button cancel;

		public PluginForm(int index, ApplicationSettings applicationSettings, Plugin plugin)
		{
			// The controls must exist before SetFormLanguage receives the form, so
			// InitializeComponent runs first.
			this.InitializeComponent();
			Calbezo.Reporting.Service.SetFormLanguage(this, false);
			this.index = index;
			this.applicationSettings = applicationSettings;
			this.plugin = plugin;
		}

		private void PluginForm_Load(object sender, EventArgs e)
		{
			this.pluginID.Text = this.plugin.Name;
			this.description.Text = this.plugin.description;
			this.menuText.Text = this.plugin.menuText;
			this.imageFile.Text = this.plugin.imageFile;
			this.codeLanguage.Items.Clear();
			for (int i = 0; i < Plugin.GetNoCodeLanguages(); i++)
			{
				// Items are added in enum order from 0, so an item's position equals its
				// CodeLanguage value. The SelectedIndex cast below and in ok_Click depends on
				// this.
				this.codeLanguage.Items.Add(Plugin.GetCodeLanguageText((Plugin.CodeLanguage)i));
			}
			this.codeLanguage.SelectedIndex = (int)this.plugin.codeLanguage;
			this.readOnly.Checked = this.plugin.readOnly;
			this.useIndicesForForeignKeys.Checked = this.plugin.useIndicesForForeignKeys;
			this.executeByTimer.Checked = this.plugin.executeByTimer;
			this.timerInterval.Text = ValueConverter.FormatNumber(this.plugin.timerInterval);
			this.referencedAssemblies.Lines = this.plugin.referencedAssemblies.ToArray();
			this.sourceCode.Lines = this.plugin.sourceCodeLines.ToArray();
			// Setting Checked to a value it already has raises no CheckedChanged. This explicit
			// call makes the interval controls match a plug-in that is not timer-driven.
			this.UpdateTimerControls();
		}

		private void UpdateTimerControls()
		{
			this.timerInterval.Enabled = this.executeByTimer.Checked;
			this.timerIntervalLabel.Enabled = this.executeByTimer.Checked;
		}

		private void executeByTimer_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateTimerControls();
		}

		private void imageFileBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			// FilterIndex is 1-based, so 1 selects the image-file entry rather than All files.
			dlg.Filter = "Image files (*.bmp;*.png;*.gif;*.jpg)|*.bmp;*.png;*.gif;*.jpg|All files (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			dlg.CheckFileExists = true;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				this.imageFile.Text = dlg.FileName;
			}
		}

		/// <summary>
		/// The ID must be given and must not be used by another plug-in; the plug-in itself keeps its
		/// ID when edited.
		/// </summary>
		private void ok_Click(object sender, EventArgs e)
		{
			string name = this.pluginID.Text.Trim();
			if (name.Length == 0)
			{
				MessageHelper.ShowMessage(Translator.Translate("Specify an ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
				return;
			}
			// Finding the plug-in's own index lets an edit keep its ID. For a new plug-in the
			// index is -1, so any match is rejected. For example, editing index 2 and finding the
			// name at 0 shows the error.
			int existing = this.applicationSettings.GetPluginIndex(name);
			if (existing != -1 && existing != this.index)
			{
				MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
				return;
			}
			this.plugin.Name = name;
			this.plugin.description = this.description.Text.Trim();
			this.plugin.menuText = this.menuText.Text.Trim();
			this.plugin.imageFile = this.imageFile.Text.Trim();
			this.plugin.codeLanguage = (Plugin.CodeLanguage)this.codeLanguage.SelectedIndex;
			this.plugin.readOnly = this.readOnly.Checked;
			this.plugin.useIndicesForForeignKeys = this.useIndicesForForeignKeys.Checked;
			this.plugin.executeByTimer = this.executeByTimer.Checked;
			// The interval is parsed and stored even when the timer box is unchecked.
			this.plugin.timerInterval = ValueConverter.ParseDouble(this.timerInterval.Text);
			// Reference lines are trimmed and blank ones dropped, while source lines are copied
			// exactly as typed, blanks included.
			this.plugin.referencedAssemblies.Clear();
			foreach (string line in this.referencedAssemblies.Lines)
			{
				if (line.Trim().Length > 0)
				{
					this.plugin.referencedAssemblies.Add(line.Trim());
				}
			}
			this.plugin.sourceCodeLines.Clear();
			this.plugin.sourceCodeLines.AddRange(this.sourceCode.Lines);
			// Setting DialogResult closes the modal dialog. Each earlier return leaves it unset,
			// so the form stays open for correction.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Compiles the code as the form holds it, without running it, and shows the compiler's
		/// messages. A fresh plug-in is compiled each time, as Execute keeps its first compile.
		/// </summary>
		private void validate_Click(object sender, EventArgs e)
		{
			// Only the language, references and source are copied into this Plugin, so validating
			// never changes the plug-in being edited.
			Plugin test = new Plugin();
			test.codeLanguage = (Plugin.CodeLanguage)this.codeLanguage.SelectedIndex;
			foreach (string line in this.referencedAssemblies.Lines)
			{
				if (line.Trim().Length > 0)
				{
					test.referencedAssemblies.Add(line.Trim());
				}
			}
			test.sourceCodeLines.AddRange(this.sourceCode.Lines);
			// An empty array means the compile produced no messages.
			string[] errors = test.Execute(true);
			if (errors.Length > 0)
			{
				MessageHelper.ShowMessage(string.Join("\r\n", errors), Translator.Translate("Error Message"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				MessageHelper.ShowMessage(Translator.Translate("No errors found"), MessageBoxIcon.Asterisk);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it can be null here.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Cancel closes through its DialogResult and the form's CancelButton. OK has no
		/// DialogResult of its own and closes only when ok_Click sets one.
		/// </summary>
		private void InitializeComponent()
		{
			this.idLabel = new System.Windows.Forms.Label();
			this.pluginID = new System.Windows.Forms.TextBox();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.description = new System.Windows.Forms.TextBox();
			this.menuTextLabel = new System.Windows.Forms.Label();
			this.menuText = new System.Windows.Forms.TextBox();
			this.imageFileLabel = new System.Windows.Forms.Label();
			this.imageFile = new System.Windows.Forms.TextBox();
			this.imageFileBrowse = new System.Windows.Forms.Button();
			this.codeLanguageLabel = new System.Windows.Forms.Label();
			this.codeLanguage = new System.Windows.Forms.ComboBox();
			this.readOnly = new System.Windows.Forms.CheckBox();
			this.useIndicesForForeignKeys = new System.Windows.Forms.CheckBox();
			this.executeByTimer = new System.Windows.Forms.CheckBox();
			this.timerIntervalLabel = new System.Windows.Forms.Label();
			this.timerInterval = new System.Windows.Forms.TextBox();
			this.referencedAssembliesLabel = new System.Windows.Forms.Label();
			this.referencedAssemblies = new System.Windows.Forms.TextBox();
			this.sourceCodeLabel = new System.Windows.Forms.Label();
			this.sourceCode = new System.Windows.Forms.TextBox();
			this.validate = new System.Windows.Forms.Button();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// idLabel
			// 
			this.idLabel.AutoSize = true;
			this.idLabel.Location = new System.Drawing.Point(12, 15);
			this.idLabel.Name = "idLabel";
			this.idLabel.Size = new System.Drawing.Size(18, 13);
			this.idLabel.TabIndex = 0;
			this.idLabel.Text = "ID";
			// 
			// pluginID
			// 
			this.pluginID.Location = new System.Drawing.Point(120, 12);
			this.pluginID.Name = "pluginID";
			this.pluginID.Size = new System.Drawing.Size(180, 20);
			this.pluginID.TabIndex = 1;
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.AutoSize = true;
			this.descriptionLabel.Location = new System.Drawing.Point(12, 41);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(60, 13);
			this.descriptionLabel.TabIndex = 2;
			this.descriptionLabel.Text = "Description";
			// 
			// description
			// 
			this.description.Location = new System.Drawing.Point(120, 38);
			this.description.Name = "description";
			this.description.Size = new System.Drawing.Size(440, 20);
			this.description.TabIndex = 3;
			// 
			// menuTextLabel
			// 
			this.menuTextLabel.AutoSize = true;
			this.menuTextLabel.Location = new System.Drawing.Point(12, 67);
			this.menuTextLabel.Name = "menuTextLabel";
			this.menuTextLabel.Size = new System.Drawing.Size(55, 13);
			this.menuTextLabel.TabIndex = 4;
			this.menuTextLabel.Text = "Menu text";
			// 
			// menuText
			// 
			this.menuText.Location = new System.Drawing.Point(120, 64);
			this.menuText.Name = "menuText";
			this.menuText.Size = new System.Drawing.Size(440, 20);
			this.menuText.TabIndex = 5;
			// 
			// imageFileLabel
			// 
			this.imageFileLabel.AutoSize = true;
			this.imageFileLabel.Location = new System.Drawing.Point(12, 93);
			this.imageFileLabel.Name = "imageFileLabel";
			this.imageFileLabel.Size = new System.Drawing.Size(53, 13);
			this.imageFileLabel.TabIndex = 6;
			this.imageFileLabel.Text = "Image file";
			// 
			// imageFile
			// 
			this.imageFile.Location = new System.Drawing.Point(120, 90);
			this.imageFile.Name = "imageFile";
			this.imageFile.Size = new System.Drawing.Size(410, 20);
			this.imageFile.TabIndex = 7;
			// 
			// imageFileBrowse
			// 
			this.imageFileBrowse.Location = new System.Drawing.Point(536, 89);
			this.imageFileBrowse.Name = "imageFileBrowse";
			this.imageFileBrowse.Size = new System.Drawing.Size(24, 22);
			this.imageFileBrowse.TabIndex = 8;
			this.imageFileBrowse.Text = "...";
			this.imageFileBrowse.UseVisualStyleBackColor = true;
			this.imageFileBrowse.Click += new System.EventHandler(this.imageFileBrowse_Click);
			// 
			// codeLanguageLabel
			// 
			this.codeLanguageLabel.AutoSize = true;
			this.codeLanguageLabel.Location = new System.Drawing.Point(12, 120);
			this.codeLanguageLabel.Name = "codeLanguageLabel";
			this.codeLanguageLabel.Size = new System.Drawing.Size(80, 13);
			this.codeLanguageLabel.TabIndex = 9;
			this.codeLanguageLabel.Text = "Code language";
			// 
			// codeLanguage
			// 
			this.codeLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.codeLanguage.Location = new System.Drawing.Point(120, 117);
			this.codeLanguage.Name = "codeLanguage";
			this.codeLanguage.Size = new System.Drawing.Size(180, 21);
			this.codeLanguage.TabIndex = 10;
			// 
			// readOnly
			// 
			this.readOnly.AutoSize = true;
			this.readOnly.Location = new System.Drawing.Point(120, 146);
			this.readOnly.Name = "readOnly";
			this.readOnly.Size = new System.Drawing.Size(74, 17);
			this.readOnly.TabIndex = 11;
			this.readOnly.Text = "Read only";
			this.readOnly.UseVisualStyleBackColor = true;
			// 
			// useIndicesForForeignKeys
			// 
			this.useIndicesForForeignKeys.AutoSize = true;
			this.useIndicesForForeignKeys.Location = new System.Drawing.Point(320, 146);
			this.useIndicesForForeignKeys.Name = "useIndicesForForeignKeys";
			this.useIndicesForForeignKeys.Size = new System.Drawing.Size(160, 17);
			this.useIndicesForForeignKeys.TabIndex = 12;
			this.useIndicesForForeignKeys.Text = "Use indices for foreign keys";
			this.useIndicesForForeignKeys.UseVisualStyleBackColor = true;
			// 
			// executeByTimer
			// 
			this.executeByTimer.AutoSize = true;
			this.executeByTimer.Location = new System.Drawing.Point(120, 172);
			this.executeByTimer.Name = "executeByTimer";
			this.executeByTimer.Size = new System.Drawing.Size(106, 17);
			this.executeByTimer.TabIndex = 13;
			this.executeByTimer.Text = "Execute by timer";
			this.executeByTimer.UseVisualStyleBackColor = true;
			this.executeByTimer.CheckedChanged += new System.EventHandler(this.executeByTimer_CheckedChanged);
			// 
			// timerIntervalLabel
			// 
			this.timerIntervalLabel.AutoSize = true;
			this.timerIntervalLabel.Location = new System.Drawing.Point(320, 173);
			this.timerIntervalLabel.Name = "timerIntervalLabel";
			this.timerIntervalLabel.Size = new System.Drawing.Size(71, 13);
			this.timerIntervalLabel.TabIndex = 14;
			this.timerIntervalLabel.Text = "Interval (sec.)";
			// 
			// timerInterval
			// 
			this.timerInterval.Location = new System.Drawing.Point(420, 170);
			this.timerInterval.Name = "timerInterval";
			this.timerInterval.Size = new System.Drawing.Size(80, 20);
			this.timerInterval.TabIndex = 15;
			// 
			// referencedAssembliesLabel
			// 
			this.referencedAssembliesLabel.AutoSize = true;
			this.referencedAssembliesLabel.Location = new System.Drawing.Point(12, 200);
			this.referencedAssembliesLabel.Name = "referencedAssembliesLabel";
			this.referencedAssembliesLabel.Size = new System.Drawing.Size(117, 13);
			this.referencedAssembliesLabel.TabIndex = 16;
			this.referencedAssembliesLabel.Text = "Referenced assemblies";
			// 
			// referencedAssemblies
			// 
			this.referencedAssemblies.Location = new System.Drawing.Point(12, 216);
			this.referencedAssemblies.Multiline = true;
			this.referencedAssemblies.Name = "referencedAssemblies";
			this.referencedAssemblies.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.referencedAssemblies.Size = new System.Drawing.Size(548, 60);
			this.referencedAssemblies.TabIndex = 17;
			this.referencedAssemblies.WordWrap = false;
			// 
			// sourceCodeLabel
			// 
			this.sourceCodeLabel.AutoSize = true;
			this.sourceCodeLabel.Location = new System.Drawing.Point(12, 284);
			this.sourceCodeLabel.Name = "sourceCodeLabel";
			this.sourceCodeLabel.Size = new System.Drawing.Size(65, 13);
			this.sourceCodeLabel.TabIndex = 18;
			this.sourceCodeLabel.Text = "Source code";
			// 
			// sourceCode
			// 
			this.sourceCode.AcceptsReturn = true;
			this.sourceCode.AcceptsTab = true;
			this.sourceCode.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.sourceCode.Location = new System.Drawing.Point(12, 300);
			this.sourceCode.Multiline = true;
			this.sourceCode.Name = "sourceCode";
			this.sourceCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.sourceCode.Size = new System.Drawing.Size(548, 220);
			this.sourceCode.TabIndex = 19;
			this.sourceCode.WordWrap = false;
			// 
			// validate
			// 
			this.validate.Location = new System.Drawing.Point(12, 530);
			this.validate.Name = "validate";
			this.validate.Size = new System.Drawing.Size(75, 23);
			this.validate.TabIndex = 22;
			this.validate.Text = "Validate";
			this.validate.UseVisualStyleBackColor = true;
			this.validate.Click += new System.EventHandler(this.validate_Click);
			// 
			// ok
			// 
			this.ok.Location = new System.Drawing.Point(404, 530);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 20;
			this.ok.Text = "OK";
			this.ok.UseVisualStyleBackColor = true;
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(485, 530);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 21;
			this.cancel.Text = "Cancel";
			this.cancel.UseVisualStyleBackColor = true;
			// 
			// PluginForm
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(572, 563);
			this.Controls.Add(this.idLabel);
			this.Controls.Add(this.pluginID);
			this.Controls.Add(this.descriptionLabel);
			this.Controls.Add(this.description);
			this.Controls.Add(this.menuTextLabel);
			this.Controls.Add(this.menuText);
			this.Controls.Add(this.imageFileLabel);
			this.Controls.Add(this.imageFile);
			this.Controls.Add(this.imageFileBrowse);
			this.Controls.Add(this.codeLanguageLabel);
			this.Controls.Add(this.codeLanguage);
			this.Controls.Add(this.readOnly);
			this.Controls.Add(this.useIndicesForForeignKeys);
			this.Controls.Add(this.executeByTimer);
			this.Controls.Add(this.timerIntervalLabel);
			this.Controls.Add(this.timerInterval);
			this.Controls.Add(this.referencedAssembliesLabel);
			this.Controls.Add(this.referencedAssemblies);
			this.Controls.Add(this.sourceCodeLabel);
			this.Controls.Add(this.sourceCode);
			this.Controls.Add(this.validate);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PluginForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Plugin";
			this.Load += new System.EventHandler(this.PluginForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
