/*
 * Shows a modal dialog that edits one column of an event sequence: its description, whether it
 * points at a primary event or a gate and which one, its text font and its background color. The
 * constructor fetches the column object from the sequence by index. Load then calls
 * UpdateControls(0) to fill every control. Each handler writes its change to that column object
 * and refreshes only the part of the form it affects. The updating flag keeps the change handlers
 * from reacting while controls are being refilled.
 */
using Calbezo;
using Calbezo.Reporting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class ETColumnForm : Form
{
	private EventSequence sequence;

	/// <summary>
	/// The item at columnIndex in sequence, fetched once in the constructor; every handler reads
	/// and writes this object.
	/// </summary>
	private SequenceItem column;

	private FaultTreeModel model;

	private int sequenceIndex;

	private int columnIndex;

	/// <summary>
	/// True only inside UpdateControls, so the SelectedIndexChanged handlers ignore the selection
	/// changes made while lists are rebuilt.
	/// </summary>
	private bool updating;

	private IContainer components;

	private Label descriptionLabel;

	private TextBox description;

	private Button button8;

	private Button button7;

	private Label font;

	private Label label3;

	private TabControl tabControl1;

	private TabPage tabPage1;

	private ComboBox objectCombo;

	private ComboBox type;

	private Label label4;

	private Label label2;

	private TabPage tabPage3;

	private Button cancel;

	private Button okButton;

	private Button button2;

	private Button button1;

	private Label label17;

	private PictureBox backgroundColor;

	private Button selectFailureModelButton;

	private ImageList buttonImageList;

	public ETColumnForm(FaultTreeModel model, int sequenceIndex, int columnIndex, EventSequence sequence)
	{
		this.InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.model = model;
		this.sequenceIndex = sequenceIndex;
		this.columnIndex = columnIndex;
		this.sequence = sequence;
		this.column = this.sequence.GetItem(this.columnIndex);
	}

	private void ETColumnForm_Load(object sender, EventArgs e)
	{
		this.UpdateControls(0);
	}

	/// <summary>
	/// Part 0 refreshes everything, 1 the description, 2 the font preview, 3 the type list, 4 the
	/// object list and 5 the background swatch.
	/// </summary>
	private void UpdateControls(int part)
	{
		this.updating = true;
		if (part == 0)
		{
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
		}
		if (part == 0 || part == 1)
		{
			this.description.Text = this.column.Label;
		}
		if (part == 0 || part == 2)
		{
			// An empty Tag means the column has no font of its own, so the preview shows the
			// model's Sixth* values instead. Either way the preview is drawn at 8.25pt and the
			// real size appears only in the text, e.g. "Arial, 10pt".
			if (this.column.Tag.Length > 0)
			{
				this.font.Text = this.column.Tag + ", " + this.column.Scale.ToString() + Translator.Translate("pt");
				System.Drawing.Font font = new System.Drawing.Font(this.column.Tag, 8.25f, (FontStyle)this.column.Position);
				this.font.Font = font;
				this.font.ForeColor = ValueConverter.ColorFromArgb(this.column.Rank);
			}
			else
			{
				this.font.Text = this.model.SixthLabel + ", " + this.model.SixthWeight.ToString() + Translator.Translate("pt");
				System.Drawing.Font defaultFont = new System.Drawing.Font(this.model.SixthLabel, 8.25f, (FontStyle)this.model.SixthMin);
				this.font.Font = defaultFont;
				this.font.ForeColor = ValueConverter.ColorFromArgb(this.model.SixthMax);
			}
		}
		if (part == 0 || part == 3)
		{
			this.type.BeginUpdate();
			this.type.Items.Clear();
			// Adds one entry per kind from 0 to GetFormatVersion()-1, so a list index equals the
			// NodeKind value cast to int.
			for (int i = 0; i < SequenceItem.GetFormatVersion(); i++)
			{
				this.type.Items.Add(SequenceItem.GetKindName((SequenceItem.NodeKind)i));
			}
			this.type.SelectedIndex = (int)this.column.Kind;
			this.type.EndUpdate();
		}
		if (part == 0 || part == 4)
		{
			this.objectCombo.BeginUpdate();
			this.objectCombo.Items.Clear();
			// The not-set entry goes first, but objectCombo is Sorted, so list positions do not
			// match model indices. The selection is therefore found by exact name, and
			// FindStringExact gives -1 (no selection) if the name is absent. For any other kind
			// the list stays empty.
			if (this.column.Kind == SequenceItem.NodeKind.Event)
			{
				this.objectCombo.Items.Add(ValueConverter.GetNotSetLabel());
				for (int j = 0; j < this.model.PrimaryEventCount(); j++)
				{
					EventData memory = this.model.GetPrimaryEvent(j);
					this.objectCombo.Items.Add(memory.Name);
				}
				int selectedIndex = -1;
				if (this.column.EventIndex == -1)
				{
					selectedIndex = this.objectCombo.FindStringExact(ValueConverter.GetNotSetLabel());
				}
				else
				{
					EventData memory = this.model.GetPrimaryEvent(this.column.EventIndex);
					selectedIndex = this.objectCombo.FindStringExact(memory.Name);
				}
				this.objectCombo.SelectedIndex = selectedIndex;
			}
			else if (this.column.Kind == SequenceItem.NodeKind.Gate)
			{
				this.objectCombo.Items.Add(ValueConverter.GetNotSetLabel());
				for (int k = 0; k < this.model.GateCount(); k++)
				{
					LogicGate gate = this.model.GetGate(k);
					this.objectCombo.Items.Add(gate.Name);
				}
				int selectedGateIndex = -1;
				if (this.column.GateIndex == -1)
				{
					selectedGateIndex = this.objectCombo.FindStringExact(ValueConverter.GetNotSetLabel());
				}
				else
				{
					LogicGate gate = this.model.GetGate(this.column.GateIndex);
					selectedGateIndex = this.objectCombo.FindStringExact(gate.Name);
				}
				this.objectCombo.SelectedIndex = selectedGateIndex;
			}
			this.objectCombo.EndUpdate();
		}
		if (part == 0 || part == 5)
		{
			if (this.column.Level != -1)
			{
				this.backgroundColor.BackColor = ValueConverter.ColorFromArgb(this.column.Level);
			}
			else
			{
				this.backgroundColor.BackColor = System.Drawing.Color.White;
			}
		}
		this.updating = false;
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		// Only the description is copied here. If IsValid fails, DialogResult is not set and the
		// dialog stays open.
		this.column.Label = this.description.Text.Trim();
		if (this.sequence.IsValid())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void type_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!this.updating && this.type.SelectedIndex >= 0)
		{
			// Rebuilds the object list for the new kind. The stored EventIndex and GateIndex are
			// left untouched.
			this.column.Kind = (SequenceItem.NodeKind)this.type.SelectedIndex;
			this.UpdateControls(4);
		}
	}

	private void button7_Click(object sender, EventArgs e)
	{
		System.Drawing.Font font;
		System.Drawing.Color color;
		// The font dialog starts from the column's own font or, when Tag is empty, from the
		// model's Second* values.
		if (this.column.Tag.Length > 0)
		{
			font = new System.Drawing.Font(this.column.Tag, this.column.Scale, (FontStyle)this.column.Position);
			color = ValueConverter.ColorFromArgb(this.column.Rank);
		}
		else
		{
			font = new System.Drawing.Font(this.model.SecondLabel, this.model.SecondWeight, (FontStyle)this.model.SecondMin);
			color = ValueConverter.ColorFromArgb(this.model.SecondMax);
		}
		FontDialog fontDialog = new FontDialog();
		fontDialog.Font = font;
		fontDialog.Color = color;
		fontDialog.ShowColor = true;
		if (fontDialog.ShowDialog(this) == DialogResult.OK)
		{
			// A non-empty Tag makes the column use its own font from now on.
			this.column.Tag = fontDialog.Font.Name;
			this.column.Scale = fontDialog.Font.Size;
			this.column.Position = (int)fontDialog.Font.Style;
			this.column.Rank = fontDialog.Color.ToArgb();
			this.UpdateControls(2);
		}
	}

	private void button8_Click(object sender, EventArgs e)
	{
		// Clearing Tag returns the column to the model's default font.
		this.column.Tag = "";
		this.UpdateControls(2);
	}

	private void button1_Click(object sender, EventArgs e)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		ColorDialog colorDialog = new ColorDialog();
		// Level -1 means no custom background; the swatch then shows white.
		colorDialog.Color = ValueConverter.ColorFromArgb(this.column.Level);
		// Offers the project's saved custom colors. After OK, all 16 entries are read back from
		// the dialog into project.Indices so they carry over to later dialogs.
		colorDialog.CustomColors = project.Indices;
		if (colorDialog.ShowDialog() == DialogResult.OK)
		{
			this.column.Level = ValueConverter.ColorToArgbOrDefault(colorDialog.Color, true);
			for (int i = 0; i < 16; i++)
			{
				project.Indices[i] = colorDialog.CustomColors[i];
			}
		}
		// Runs even when the color dialog is cancelled.
		this.UpdateControls(5);
	}

	private void button2_Click(object sender, EventArgs e)
	{
		this.column.Level = -1;
		this.UpdateControls(5);
	}

	private void objectCombo_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!this.updating)
		{
			string text = "";
			if (this.objectCombo.SelectedIndex >= 0)
			{
				// With no selection, text stays empty and is looked up as such.
				text = (string)this.objectCombo.Items[this.objectCombo.SelectedIndex];
			}
			if (this.column.Kind == SequenceItem.NodeKind.Event)
			{
				// The chosen name is mapped back to a model index, which is stored only when it
				// differs from the current one.
				int eventIndex = this.model.FindPrimaryEventIndex(text);
				if (eventIndex != this.column.EventIndex)
				{
					this.column.EventIndex = eventIndex;
				}
			}
			else if (this.column.Kind == SequenceItem.NodeKind.Gate)
			{
				int gateIndex = this.model.FindGateIndex(text);
				if (gateIndex != this.column.GateIndex)
				{
					this.column.GateIndex = gateIndex;
				}
			}
		}
	}

	private void ETColumnForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("ET_Column_Form.htm");
	}

	private void ETColumnForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event stops the default context-help cursor mode, so the help page opens
		// at once.
		e.Cancel = true;
		HelpLauncher.ShowHelp("ET_Column_Form.htm");
	}

	private void selectFailureModelButton_Click(object sender, EventArgs e)
	{
		if (this.column.Kind == SequenceItem.NodeKind.Event)
		{
			// Opens a chooser seeded with the current event index. Its result is applied only if
			// it is still a primary event and a different index, and then the object list is
			// rebuilt.
			ObjectSlot selection = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, this.model, this.column.EventIndex, -1, -1));
			if (selection.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && this.column.EventIndex != selection.Index)
			{
				this.column.EventIndex = selection.Index;
				this.UpdateControls(4);
			}
		}
		else if (this.column.Kind == SequenceItem.NodeKind.Gate)
		{
			ObjectSlot selection = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.GATE, this.model, this.column.GateIndex, -1, -1));
			if (selection.Kind == FaultTreeModel.ObjectType.GATE && this.column.GateIndex != selection.Index)
			{
				this.column.GateIndex = selection.Index;
				this.UpdateControls(4);
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			// Releases designer-owned components such as buttonImageList.
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// okButton has no DialogResult of its own, so only okButton_Click can close the dialog with
	/// OK, while cancel closes it directly.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ETColumnForm));
		this.descriptionLabel = new Label();
		this.description = new TextBox();
		this.button8 = new Button();
		this.button7 = new Button();
		this.font = new Label();
		this.label3 = new Label();
		this.tabControl1 = new TabControl();
		this.tabPage1 = new TabPage();
		this.selectFailureModelButton = new Button();
		this.buttonImageList = new ImageList(this.components);
		this.objectCombo = new ComboBox();
		this.type = new ComboBox();
		this.label4 = new Label();
		this.label2 = new Label();
		this.tabPage3 = new TabPage();
		this.button2 = new Button();
		this.button1 = new Button();
		this.label17 = new Label();
		this.backgroundColor = new PictureBox();
		this.cancel = new Button();
		this.okButton = new Button();
		this.tabControl1.SuspendLayout();
		this.tabPage1.SuspendLayout();
		this.tabPage3.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.backgroundColor).BeginInit();
		base.SuspendLayout();
		this.descriptionLabel.Location = new System.Drawing.Point(9, 84);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(97, 13);
		this.descriptionLabel.TabIndex = 53;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.description.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.description.Location = new System.Drawing.Point(109, 81);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new System.Drawing.Size(372, 60);
		this.description.TabIndex = 3;
		this.button8.Location = new System.Drawing.Point(254, 110);
		this.button8.Name = "button8";
		this.button8.Size = new System.Drawing.Size(105, 23);
		this.button8.TabIndex = 3;
		this.button8.Text = "Set to default";
		this.button8.UseVisualStyleBackColor = true;
		this.button8.Click += new System.EventHandler(this.button8_Click);
		this.button7.Location = new System.Drawing.Point(143, 110);
		this.button7.Name = "button7";
		this.button7.Size = new System.Drawing.Size(105, 23);
		this.button7.TabIndex = 2;
		this.button7.Text = "Change font...";
		this.button7.UseVisualStyleBackColor = true;
		this.button7.Click += new System.EventHandler(this.button7_Click);
		this.font.Location = new System.Drawing.Point(140, 94);
		this.font.Name = "font";
		this.font.Size = new System.Drawing.Size(319, 13);
		this.font.TabIndex = 58;
		this.font.Text = "Font...";
		this.label3.Location = new System.Drawing.Point(52, 94);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(88, 13);
		this.label3.TabIndex = 57;
		this.label3.Text = "Font:";
		this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.tabControl1.Controls.Add(this.tabPage1);
		this.tabControl1.Controls.Add(this.tabPage3);
		this.tabControl1.Location = new System.Drawing.Point(11, 12);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new System.Drawing.Size(512, 193);
		this.tabControl1.TabIndex = 59;
		this.tabControl1.TabStop = false;
		this.tabPage1.Controls.Add(this.selectFailureModelButton);
		this.tabPage1.Controls.Add(this.objectCombo);
		this.tabPage1.Controls.Add(this.type);
		this.tabPage1.Controls.Add(this.descriptionLabel);
		this.tabPage1.Controls.Add(this.description);
		this.tabPage1.Controls.Add(this.label4);
		this.tabPage1.Controls.Add(this.label2);
		this.tabPage1.Location = new System.Drawing.Point(4, 22);
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage1.Size = new System.Drawing.Size(504, 167);
		this.tabPage1.TabIndex = 0;
		this.tabPage1.Text = "General";
		this.tabPage1.UseVisualStyleBackColor = true;
		this.selectFailureModelButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.selectFailureModelButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.selectFailureModelButton.FlatAppearance.BorderSize = 0;
		this.selectFailureModelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		this.selectFailureModelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.selectFailureModelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.selectFailureModelButton.ForeColor = System.Drawing.SystemColors.ControlText;
		this.selectFailureModelButton.ImageIndex = 0;
		this.selectFailureModelButton.ImageList = this.buttonImageList;
		this.selectFailureModelButton.Location = new System.Drawing.Point(459, 53);
		this.selectFailureModelButton.Margin = new System.Windows.Forms.Padding(0);
		this.selectFailureModelButton.Name = "selectFailureModelButton";
		this.selectFailureModelButton.Size = new System.Drawing.Size(22, 21);
		this.selectFailureModelButton.TabIndex = 2;
		this.selectFailureModelButton.UseVisualStyleBackColor = true;
		this.selectFailureModelButton.Click += new System.EventHandler(this.selectFailureModelButton_Click);
		this.buttonImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("buttonImageList.ImageStream");
		this.buttonImageList.TransparentColor = System.Drawing.Color.White;
		this.buttonImageList.Images.SetKeyName(0, "Find.bmp");
		this.buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
		this.buttonImageList.Images.SetKeyName(2, "Edit.bmp");
		this.buttonImageList.Images.SetKeyName(3, "Delete.bmp");
		this.objectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.objectCombo.FormattingEnabled = true;
		this.objectCombo.Location = new System.Drawing.Point(109, 54);
		this.objectCombo.MaxDropDownItems = 16;
		this.objectCombo.Name = "objectCombo";
		this.objectCombo.Size = new System.Drawing.Size(345, 21);
		this.objectCombo.Sorted = true;
		this.objectCombo.TabIndex = 1;
		this.objectCombo.SelectedIndexChanged += new System.EventHandler(this.objectCombo_SelectedIndexChanged);
		this.type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.type.FormattingEnabled = true;
		this.type.Location = new System.Drawing.Point(109, 27);
		this.type.MaxDropDownItems = 16;
		this.type.Name = "type";
		this.type.Size = new System.Drawing.Size(292, 21);
		this.type.TabIndex = 0;
		this.type.SelectedIndexChanged += new System.EventHandler(this.type_SelectedIndexChanged);
		this.label4.Location = new System.Drawing.Point(12, 30);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(94, 13);
		this.label4.TabIndex = 49;
		this.label4.Text = "Type:";
		this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.label2.Location = new System.Drawing.Point(13, 57);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(93, 13);
		this.label2.TabIndex = 51;
		this.label2.Text = "Object:";
		this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.tabPage3.Controls.Add(this.button2);
		this.tabPage3.Controls.Add(this.button1);
		this.tabPage3.Controls.Add(this.label17);
		this.tabPage3.Controls.Add(this.backgroundColor);
		this.tabPage3.Controls.Add(this.button8);
		this.tabPage3.Controls.Add(this.label3);
		this.tabPage3.Controls.Add(this.button7);
		this.tabPage3.Controls.Add(this.font);
		this.tabPage3.Location = new System.Drawing.Point(4, 22);
		this.tabPage3.Name = "tabPage3";
		this.tabPage3.Size = new System.Drawing.Size(504, 167);
		this.tabPage3.TabIndex = 4;
		this.tabPage3.Text = "Appearance";
		this.tabPage3.UseVisualStyleBackColor = true;
		this.button2.Location = new System.Drawing.Point(278, 43);
		this.button2.Name = "button2";
		this.button2.Size = new System.Drawing.Size(105, 23);
		this.button2.TabIndex = 1;
		this.button2.Text = "Set to default";
		this.button2.UseVisualStyleBackColor = true;
		this.button2.Click += new System.EventHandler(this.button2_Click);
		this.button1.Location = new System.Drawing.Point(230, 43);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(42, 23);
		this.button1.TabIndex = 0;
		this.button1.Text = "<<";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new System.EventHandler(this.button1_Click);
		this.label17.Location = new System.Drawing.Point(58, 47);
		this.label17.Name = "label17";
		this.label17.Size = new System.Drawing.Size(115, 13);
		this.label17.TabIndex = 62;
		this.label17.Text = "Background color:";
		this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.backgroundColor.BackColor = System.Drawing.Color.Transparent;
		this.backgroundColor.Location = new System.Drawing.Point(176, 43);
		this.backgroundColor.Name = "backgroundColor";
		this.backgroundColor.Size = new System.Drawing.Size(46, 22);
		this.backgroundColor.TabIndex = 61;
		this.backgroundColor.TabStop = false;
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(448, 211);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 61;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.okButton.Location = new System.Drawing.Point(367, 211);
		this.okButton.Name = "ok";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 60;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(535, 248);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.tabControl1);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "ETColumnForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Column Properties";
		base.Load += new System.EventHandler(this.ETColumnForm_Load);
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ETColumnForm_HelpButtonClicked);
		base.HelpRequested += new HelpEventHandler(this.ETColumnForm_HelpRequested);
		this.tabControl1.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.tabPage1.PerformLayout();
		this.tabPage3.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)this.backgroundColor).EndInit();
		base.ResumeLayout(false);
	}
}
