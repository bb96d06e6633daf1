/*
 * Dialog for editing one ImageItem library bitmap entry of a FaultTreeModel. The constructor
 * stores the model, the item's index and the item itself, and Load fills every control through
 * UpdateControls(0). The event handlers then write display mode, bitmap type, inline storage and
 * file path straight into imageItem as the user changes them. The OK button also writes the ID and
 * description, but closes the dialog only when the ID is unique and the item is displayable. The
 * updating flag stops the CheckedChanged handlers from reacting while UpdateControls sets controls
 * from code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class LibraryBitmapForm : Form
{
	private IContainer components;

	private Label failureDistributionLabel;

	private ComboBox type;

	private TextBox idTextBox;

	private Label idLabel;

	private Label descriptionLabel;

	private TextBox description;

	private TextBox fileName;

	private Label label1;

	private PictureBox pictureBox;

	private Button cancel;

	private Button okButton;

	private Button button1;

	private RadioButton resizeFrame;

	private RadioButton stretchToFrame;

	private RadioButton clipToFrame;

	private CheckBox storeInProject;

	private ImageItem imageItem;

	private FaultTreeModel model;

	private int itemIndex;

	/// <summary>
	/// True only while UpdateControls runs, so that radio and checkbox changes made from code are
	/// not written back into imageItem.
	/// </summary>
	private bool updating;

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
		this.failureDistributionLabel = new System.Windows.Forms.Label();
		this.type = new System.Windows.Forms.ComboBox();
		this.idTextBox = new System.Windows.Forms.TextBox();
		this.idLabel = new System.Windows.Forms.Label();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.description = new System.Windows.Forms.TextBox();
		this.fileName = new System.Windows.Forms.TextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.pictureBox = new System.Windows.Forms.PictureBox();
		this.cancel = new System.Windows.Forms.Button();
		this.okButton = new System.Windows.Forms.Button();
		this.button1 = new System.Windows.Forms.Button();
		this.resizeFrame = new System.Windows.Forms.RadioButton();
		this.stretchToFrame = new System.Windows.Forms.RadioButton();
		this.clipToFrame = new System.Windows.Forms.RadioButton();
		this.storeInProject = new System.Windows.Forms.CheckBox();
		((System.ComponentModel.ISupportInitialize)this.pictureBox).BeginInit();
		base.SuspendLayout();
		this.failureDistributionLabel.Location = new System.Drawing.Point(12, 50);
		this.failureDistributionLabel.Name = "failureDistributionLabel";
		this.failureDistributionLabel.Size = new System.Drawing.Size(68, 13);
		this.failureDistributionLabel.TabIndex = 15;
		this.failureDistributionLabel.Text = "Type:";
		this.failureDistributionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.type.FormattingEnabled = true;
		this.type.Location = new System.Drawing.Point(83, 47);
		this.type.MaxDropDownItems = 16;
		this.type.Name = "type";
		this.type.Size = new System.Drawing.Size(342, 21);
		this.type.Sorted = true;
		this.type.TabIndex = 1;
		this.type.SelectedIndexChanged += new System.EventHandler(type_SelectedIndexChanged);
		this.idTextBox.Location = new System.Drawing.Point(83, 21);
		this.idTextBox.Name = "id";
		this.idTextBox.Size = new System.Drawing.Size(342, 20);
		this.idTextBox.TabIndex = 0;
		this.idLabel.Location = new System.Drawing.Point(12, 24);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new System.Drawing.Size(68, 13);
		this.idLabel.TabIndex = 11;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.descriptionLabel.Location = new System.Drawing.Point(-1, 77);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(81, 13);
		this.descriptionLabel.TabIndex = 13;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.description.Location = new System.Drawing.Point(83, 74);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new System.Drawing.Size(342, 46);
		this.description.TabIndex = 2;
		this.fileName.Location = new System.Drawing.Point(83, 126);
		this.fileName.Name = "fileName";
		this.fileName.ReadOnly = true;
		this.fileName.Size = new System.Drawing.Size(342, 20);
		this.fileName.TabIndex = 3;
		this.label1.Location = new System.Drawing.Point(15, 129);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(65, 13);
		this.label1.TabIndex = 17;
		this.label1.Text = "File:";
		this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.pictureBox.Location = new System.Drawing.Point(83, 152);
		this.pictureBox.Name = "pictureBox";
		this.pictureBox.Size = new System.Drawing.Size(120, 120);
		this.pictureBox.TabIndex = 18;
		this.pictureBox.TabStop = false;
		this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(pictureBox_Paint);
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(350, 249);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 10;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.okButton.Location = new System.Drawing.Point(350, 220);
		this.okButton.Name = "ok";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 9;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(okButton_Click);
		this.button1.Location = new System.Drawing.Point(350, 152);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(75, 23);
		this.button1.TabIndex = 8;
		this.button1.Text = "Browse...";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new System.EventHandler(button1_Click);
		this.resizeFrame.AutoSize = true;
		this.resizeFrame.Location = new System.Drawing.Point(209, 209);
		this.resizeFrame.Name = "resizeFrame";
		this.resizeFrame.Size = new System.Drawing.Size(86, 17);
		this.resizeFrame.TabIndex = 5;
		this.resizeFrame.TabStop = true;
		this.resizeFrame.Text = "Resize frame";
		this.resizeFrame.UseVisualStyleBackColor = true;
		this.resizeFrame.CheckedChanged += new System.EventHandler(clipToFrame_CheckedChanged);
		this.stretchToFrame.AutoSize = true;
		this.stretchToFrame.Location = new System.Drawing.Point(209, 232);
		this.stretchToFrame.Name = "stretchToFrame";
		this.stretchToFrame.Size = new System.Drawing.Size(100, 17);
		this.stretchToFrame.TabIndex = 6;
		this.stretchToFrame.TabStop = true;
		this.stretchToFrame.Text = "Stretch to frame";
		this.stretchToFrame.UseVisualStyleBackColor = true;
		this.stretchToFrame.CheckedChanged += new System.EventHandler(clipToFrame_CheckedChanged);
		this.clipToFrame.AutoSize = true;
		this.clipToFrame.Location = new System.Drawing.Point(209, 255);
		this.clipToFrame.Name = "clipToFrame";
		this.clipToFrame.Size = new System.Drawing.Size(83, 17);
		this.clipToFrame.TabIndex = 7;
		this.clipToFrame.TabStop = true;
		this.clipToFrame.Text = "Clip to frame";
		this.clipToFrame.UseVisualStyleBackColor = true;
		this.clipToFrame.CheckedChanged += new System.EventHandler(clipToFrame_CheckedChanged);
		this.storeInProject.AutoSize = true;
		this.storeInProject.Location = new System.Drawing.Point(209, 186);
		this.storeInProject.Name = "storeInProject";
		this.storeInProject.Size = new System.Drawing.Size(97, 17);
		this.storeInProject.TabIndex = 4;
		this.storeInProject.Text = "Store in project";
		this.storeInProject.UseVisualStyleBackColor = true;
		this.storeInProject.CheckedChanged += new System.EventHandler(storeInProject_CheckedChanged);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(441, 295);
		base.Controls.Add(this.storeInProject);
		base.Controls.Add(this.clipToFrame);
		base.Controls.Add(this.stretchToFrame);
		base.Controls.Add(this.resizeFrame);
		base.Controls.Add(this.button1);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.pictureBox);
		base.Controls.Add(this.fileName);
		base.Controls.Add(this.label1);
		base.Controls.Add(this.failureDistributionLabel);
		base.Controls.Add(this.type);
		base.Controls.Add(this.idTextBox);
		base.Controls.Add(this.idLabel);
		base.Controls.Add(this.descriptionLabel);
		base.Controls.Add(this.description);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "LibraryBitmapForm";
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Bitmap Properties";
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(LibraryBitmapForm_HelpButtonClicked);
		base.Load += new System.EventHandler(LibraryBitmapForm_Load);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(LibraryBitmapForm_HelpRequested);
		((System.ComponentModel.ISupportInitialize)this.pictureBox).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	public LibraryBitmapForm(FaultTreeModel projectModel, int index, ImageItem item)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		model = projectModel;
		itemIndex = index;
		imageItem = item;
	}

	private void LibraryBitmapForm_Load(object sender, EventArgs e)
	{
		UpdateControls(0);
	}

	/// <summary>
	/// part chooses which controls to refresh: 0 refreshes all of them plus the one-time setup; 1
	/// refreshes ID, description and mode; 2 the file path; 3 the type list; 4 the storage
	/// checkbox. For example, a successful browse calls UpdateControls(2), which only updates the
	/// file name box.
	/// </summary>
	private void UpdateControls(int part)
	{
		updating = true;
		if (part == 0)
		{
			idTextBox.MaxLength = ProjectDataManager.DefaultWidth;
			description.MaxLength = ProjectDataManager.MaxStringLength;
			// The caption is appended to rather than replaced, so each further part-0 call adds
			// another suffix.
			if (imageItem.Title.Length > 0)
			{
				Text = Text + " - " + imageItem.Name + " : " + imageItem.Title;
			}
			else
			{
				Text = Text + " - " + imageItem.Name;
			}
			if (model.UseCustomPalette)
			{
				idTextBox.CharacterCasing = CharacterCasing.Upper;
			}
		}
		if (part == 0 || part == 1)
		{
			idTextBox.Text = imageItem.Name;
			description.Text = imageItem.Title;
			// Each radio is set on its own, so a mode other than these three leaves none of them
			// checked.
			if (imageItem.Mode == ImageItem.DisplayMode.Resize)
			{
				resizeFrame.Checked = true;
			}
			else
			{
				resizeFrame.Checked = false;
			}
			if (imageItem.Mode == ImageItem.DisplayMode.Stretch)
			{
				stretchToFrame.Checked = true;
			}
			else
			{
				stretchToFrame.Checked = false;
			}
			if (imageItem.Mode == ImageItem.DisplayMode.Clip)
			{
				clipToFrame.Checked = true;
			}
			else
			{
				clipToFrame.Checked = false;
			}
		}
		if (part == 0 || part == 2)
		{
			fileName.Text = imageItem.FilePath;
		}
		if (part == 0 || part == 3)
		{
			type.BeginUpdate();
			type.Items.Clear();
			// The list is sorted, so positions shift. The selection is found by exact text, with
			// the not-set entry standing for Index -1.
			type.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < model.LibraryBitmapTypeCount(); i++)
			{
				TreeItem bitmapType = model.GetLibraryBitmapType(i);
				type.Items.Add(bitmapType.FileName);
			}
			int selectedIndex = -1;
			if (imageItem.Index == -1)
			{
				selectedIndex = type.FindStringExact(ValueConverter.GetNotSetLabel());
			}
			else
			{
				TreeItem currentType = model.GetLibraryBitmapType(imageItem.Index);
				selectedIndex = type.FindStringExact(currentType.FileName);
			}
			// This assignment raises type_SelectedIndexChanged, which does not check updating and
			// maps the chosen name back to an index.
			type.SelectedIndex = selectedIndex;
			type.EndUpdate();
		}
		if (part == 0 || part == 4)
		{
			storeInProject.Checked = imageItem.IsStoredInline;
		}
		updating = false;
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		// Name and Title are written before the uniqueness check, so a rejected ID stays on the
		// item. The ID is a duplicate only if it is found at a different index: editing item 3 and
		// finding its own name at 3 passes.
		imageItem.Name = idTextBox.Text.Trim();
		imageItem.Title = description.Text.Trim();
		int existingIndex = model.FindLibraryBitmap(imageItem.Name);
		if (existingIndex != -1 && itemIndex != existingIndex)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
		}
		else if (imageItem.IsDisplayable())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void button1_Click(object sender, EventArgs e)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.InitialDirectory = StartupSettings.CachedBitmapLocation;
		openFileDialog.Filter = "Bitmap files (*.bmp)|*.bmp|JPEG files (*.jpg;*.jpeg)|*.jpg;*.jpeg|GIF (*.gif)|*.gif|TIFF (*.tif;*tiff)|*.tif;*tiff|PNG (*.png)|*.png|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		if (openFileDialog.ShowDialog() != DialogResult.OK)
		{
			return;
		}
		// Remembers the chosen folder so the next browse starts there.
		StartupSettings.CachedBitmapLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedBitmapLocation, openFileDialog.FileName);
		if (!(openFileDialog.FileName == imageItem.FilePath))
		{
			// The old path and content are kept so they can be restored if inline storage cannot
			// hold the new bitmap.
			string oldPath = imageItem.FilePath;
			byte[] oldContent = imageItem.Content;
			imageItem.FilePath = openFileDialog.FileName;
			imageItem.ClearBitmap();
			if (imageItem.IsStoredInline && !imageItem.TryLoadBitmap())
			{
				MessageHelper.ShowMessage(Translator.Translate("Bitmap too large to store in project"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
				imageItem.FilePath = oldPath;
				imageItem.Content = oldContent;
				pictureBox.Invalidate();
			}
			else
			{
				pictureBox.Invalidate();
				UpdateControls(2);
			}
		}
	}

	private void pictureBox_Paint(object sender, PaintEventArgs e)
	{
		// Draws from a copy, showing Resize as Clip in the fixed 120x120 box without changing
		// imageItem's own mode.
		ImageItem preview = new ImageItem("");
		preview.CopyFrom(imageItem);
		if (preview.Mode == ImageItem.DisplayMode.Resize)
		{
			preview.Mode = ImageItem.DisplayMode.Clip;
		}
		preview.Draw(e.Graphics, 0f, 0f, pictureBox.Width, pictureBox.Height, null);
	}

	private void type_SelectedIndexChanged(object sender, EventArgs e)
	{
		string typeName = "";
		if (type.SelectedIndex >= 0)
		{
			// Stays empty when nothing is selected.
			typeName = (string)type.Items[type.SelectedIndex];
		}
		int typeIndex = model.FindLibraryBitmapType(typeName);
		if (typeIndex != imageItem.Index)
		{
			imageItem.Index = typeIndex;
		}
	}

	private void LibraryBitmapForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Library_Bitmap_Form.htm");
	}

	private void LibraryBitmapForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling keeps the form from entering context-help mode and opens the help page
		// instead.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Library_Bitmap_Form.htm");
	}

	/// <summary>
	/// All three radios share this handler. It also fires for the radio being unchecked; the
	/// else-if chain stores whichever radio is now checked.
	/// </summary>
	private void clipToFrame_CheckedChanged(object sender, EventArgs e)
	{
		if (!updating)
		{
			if (resizeFrame.Checked)
			{
				imageItem.Mode = ImageItem.DisplayMode.Resize;
			}
			else if (stretchToFrame.Checked)
			{
				imageItem.Mode = ImageItem.DisplayMode.Stretch;
			}
			else if (clipToFrame.Checked)
			{
				imageItem.Mode = ImageItem.DisplayMode.Clip;
			}
			pictureBox.Invalidate();
		}
	}

	private void storeInProject_CheckedChanged(object sender, EventArgs e)
	{
		if (!updating && imageItem.IsStoredInline != storeInProject.Checked)
		{
			imageItem.IsStoredInline = storeInProject.Checked;
			// Clears the cached bitmap so the new storage choice takes effect. When switching to
			// inline storage it reloads the content, and on failure only a message is shown.
			imageItem.ClearBitmap();
			if (imageItem.IsStoredInline && !imageItem.TryLoadBitmap())
			{
				MessageHelper.ShowMessage(Translator.Translate("Bitmap too large to store in project"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			}
			else
			{
				pictureBox.Invalidate();
			}
		}
	}
}
