/*
 * Edits the name, description, column count and primary/secondary kind of an EventNode supplied by
 * the caller. On load, updateControls copies the node's values into the controls. OK writes them
 * back into the same node, rejects a name the model already finds, and closes with DialogResult.OK
 * only when the node validates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

internal class NewEventTreeForm : Form
	{
	private EventNode _eventTree;
	private EventSequence _sequence;
	private FaultTreeModel _model;

	private IContainer components;
	private Label parameter1Label;
	private NumericUpDown noColumns;
	private RadioButton primary;
	private RadioButton secondary;
	private Button cancel;
	private Button ok;
	private Label descriptionLabel;
	private TextBox description;
	private TextBox id;
	private Label idLabel;

	public NewEventTreeForm(FaultTreeModel model, EventNode eventTree, EventSequence sequence)
		{
		this.InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);

		this._model = model;
		this._eventTree = eventTree;
		this._sequence = sequence;
		}

	private void NewEventTreeForm_Load(object sender, EventArgs e)
		{
		updateControls(LOAD_ALL);
		}

	#region variables

	/// <summary>
	/// LOAD_ALL also sets the length limits and casing, then fills every section; each other level
	/// refreshes one section.
	/// </summary>
	private const int LOAD_ALL = 0;
	private const int LOAD_NAME = 1;
	private const int LOAD_COLUMNS = 2;
	private const int LOAD_TREE_TYPE = 3;

	#endregion

	#region Methods

	private void updateControls(int updateLevel)
		{
		if (updateLevel == LOAD_ALL)
			{
			id.MaxLength = ProjectDataManager.DefaultWidth;
			description.MaxLength = ProjectDataManager.MaxStringLength;
			if (this._model.UseCustomPalette)
				id.CharacterCasing = CharacterCasing.Upper;
			}

		if (updateLevel == LOAD_ALL || updateLevel == LOAD_NAME)
			{
			id.Text = this._eventTree.Name;
			description.Text = this._eventTree.Description;
			}

		// The spinner shows RowHeight minus 2, so RowHeight 5 shows 3. The spinner allows only 1
		// to 6, so a RowHeight outside 3 to 8 makes setting Value throw.
		if (updateLevel == LOAD_ALL || updateLevel == LOAD_COLUMNS)
			this.noColumns.Value = this._eventTree.RowHeight - 2;

		if (updateLevel == LOAD_ALL || updateLevel == LOAD_TREE_TYPE)
			{
			if (this._eventTree.Kind == EventNode.EventKind.SecondaryEventTree)
				this.secondary.Checked = true;
			else
				this.secondary.Checked = false;

			if (this._eventTree.Kind == EventNode.EventKind.SecondaryEventTree)
				this.primary.Checked = false;
			else
				this.primary.Checked = true;
			}
		}


	private void ok_Click(object sender, EventArgs e)
		{

		this._eventTree.Name = this.id.Text.Trim();
		this._eventTree.Description = this.description.Text.Trim();
		if (this.secondary.Checked == true)
			this._eventTree.Kind = EventNode.EventKind.SecondaryEventTree;
		else this._eventTree.Kind = EventNode.EventKind.Failure;

		// Reverses the load mapping: 3 columns stores RowHeight 5.
		if (this.noColumns.Value > 0 && this.noColumns.Value <= 6)
			this._eventTree.RowHeight = (int)noColumns.Value + 2;

		// Column width follows the column count: 1 to 3 give 6, 4 gives 10, 5 gives 18 and 6 gives
		// 34.
		if (noColumns.Value < 4)
			this._eventTree.ColumnWidth = 6;
		else if (noColumns.Value == 4)
			this._eventTree.ColumnWidth = 10;
		else if (noColumns.Value == 5)
			this._eventTree.ColumnWidth = 18;
		else if (noColumns.Value == 6)
			this._eventTree.ColumnWidth = 34;
		
		// FindEtBranch returns -1 when no branch has this name. On a match the dialog stays open,
		// but the node's fields were already written above.
		int itemsWithSameId = this._model.FindEtBranch(this._eventTree.Name);
		if (itemsWithSameId != -1)
			{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
			}

		// If validation fails, DialogResult stays unset and the dialog remains open.
		if (this._eventTree.Validate() == true)
			DialogResult = DialogResult.OK;
		}

	private void NewEventTreeForm_HelpRequested(object sender, HelpEventArgs e)
		{
		HelpLauncher.ShowHelp("New_Event_Tree_Form.htm");
		}

	private void NewEventTreeForm_HelpButtonClicked(object sender, CancelEventArgs e)
		{
		// Cancelling skips the context-help cursor, so the title-bar button opens the same page as
		// F1.
		e.Cancel = true;
		HelpLauncher.ShowHelp("New_Event_Tree_Form.htm");
		}

	#endregion

	protected override void Dispose(bool disposing)
		{
		if (disposing && components != null)
			{
			components.Dispose();
			}
		base.Dispose(disposing);
		}

	#region Windows Form Designer generated code

	private void InitializeComponent()
		{
		this.parameter1Label = new Label();
		this.noColumns = new NumericUpDown();
		this.primary = new RadioButton();
		this.secondary = new RadioButton();
		this.cancel = new Button();
		this.ok = new Button();
		this.descriptionLabel = new Label();
		this.description = new TextBox();
		this.id = new TextBox();
		this.idLabel = new Label();
		((ISupportInitialize)this.noColumns).BeginInit();
		this.SuspendLayout();
		// 
		// parameter1Label
		// 
		this.parameter1Label.Location = new Point(37, 145);
		this.parameter1Label.Name = "parameter1Label";
		this.parameter1Label.Size = new Size(190, 13);
		this.parameter1Label.TabIndex = 37;
		this.parameter1Label.Text = "Initial number of columns:";
		this.parameter1Label.TextAlign = ContentAlignment.TopRight;
		// 
		// noColumns
		// 
		this.noColumns.Location = new Point(229, 142);
		this.noColumns.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
		this.noColumns.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
		this.noColumns.Name = "noColumns";
		this.noColumns.Size = new Size(31, 20);
		this.noColumns.TabIndex = 2;
		this.noColumns.Value = new decimal(new int[] { 1, 0, 0, 0 });
		// 
		// primary
		// 
		this.primary.AutoSize = true;
		this.primary.Location = new Point(122, 183);
		this.primary.Name = "primary";
		this.primary.Size = new Size(110, 17);
		this.primary.TabIndex = 3;
		this.primary.TabStop = true;
		this.primary.Text = "Primary event tree";
		this.primary.UseVisualStyleBackColor = true;
		// 
		// secondary
		// 
		this.secondary.AutoSize = true;
		this.secondary.Location = new Point(122, 206);
		this.secondary.Name = "secondary";
		this.secondary.Size = new Size(127, 17);
		this.secondary.TabIndex = 4;
		this.secondary.TabStop = true;
		this.secondary.Text = "Secondary event tree";
		this.secondary.UseVisualStyleBackColor = true;
		// 
		// cancel
		// 
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(372, 246);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 6;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		// 
		// ok
		// 
		this.ok.Location = new Point(291, 246);
		this.ok.Name = "ok";
		this.ok.Size = new Size(75, 23);
		this.ok.TabIndex = 5;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new EventHandler(this.ok_Click);
		// 
		// descriptionLabel
		// 
		this.descriptionLabel.Location = new Point(8, 57);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new Size(94, 13);
		this.descriptionLabel.TabIndex = 46;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
		// 
		// description
		// 
		this.description.Location = new Point(105, 54);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new Size(342, 60);
		this.description.TabIndex = 1;
		// 
		// id
		// 
		this.id.Location = new Point(105, 28);
		this.id.Name = "id";
		this.id.Size = new Size(342, 20);
		this.id.TabIndex = 0;
		// 
		// idLabel
		// 
		this.idLabel.Location = new Point(11, 31);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new Size(91, 13);
		this.idLabel.TabIndex = 45;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = ContentAlignment.TopRight;
		// 
		// NewEventTreeForm
		// 
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(468, 280);
		this.Controls.Add(this.descriptionLabel);
		this.Controls.Add(this.description);
		this.Controls.Add(this.id);
		this.Controls.Add(this.idLabel);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.ok);
		this.Controls.Add(this.secondary);
		this.Controls.Add(this.primary);
		this.Controls.Add(this.noColumns);
		this.Controls.Add(this.parameter1Label);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "NewEventTreeForm";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "New Event Tree Properties";
		this.Load += new EventHandler(this.NewEventTreeForm_Load);
		this.HelpButtonClicked += new CancelEventHandler(this.NewEventTreeForm_HelpButtonClicked);
		this.HelpRequested += new HelpEventHandler(this.NewEventTreeForm_HelpRequested);
		((ISupportInitialize)this.noColumns).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
		}

	#endregion
}
