/*
 * A dialog that links a model block to a locked, labelled entry that sits under a chosen parent,
 * creating that entry when no match exists. The constructor picks the starting parent,
 * `RefreshControls` fills both combos, and the block combo or the find button change `parentIndex`
 * and reload the function list. OK then finds or creates the entry and adds one link from `block`
 * to it. The save-phrase button stores the typed text as a reusable phrase.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class AssignLinkedFunctionForm : Form
{
	/// <summary>
	/// Set only when OK adds a link that `block` did not already have; stays false when the link
	/// already existed or the text was blank.
	/// </summary>
	public bool LinkAdded;

	/// <summary>
	/// True while `RefreshControls` rebuilds the combos, so that `blockCombo_SelectedIndexChanged`
	/// ignores the selection changes it causes.
	/// </summary>
	private bool updating;


	private ModelData block;


	private FaultTreeModel model;


	/// <summary>
	/// The `Index` value that listed and created entries must carry; -1 makes the block combo
	/// select the system label.
	/// </summary>
	private int parentIndex;


	private IContainer components;


	private Button button5;


	private Button cancel;


	private Button okButton;


	private Label label2;


	private Label label1;


	private Button functionPhraseButton;


	private Button functionFindButton;


	private ComboBox blockCombo;


	private ComboBox linkedFunctionsCombo;


	private ImageList buttonImageList;


	private ToolTip toolTip;

	public AssignLinkedFunctionForm(FaultTreeModel treeModel, ModelData blockData)
	{
		InitializeComponent();
		Service.SetFormLanguage(this, false);
		model = treeModel;
		block = blockData;
		// The starting value is the `Index` of the block found at position `block.Index`, or -1
		// when `block.Index` is -1.
		parentIndex = -1;
		if (block.Index != -1)
		{
			ModelData parent = model.GetFmBlock(block.Index);
			parentIndex = parent.Index;
		}
	}

	private void AssignLinkedFunctionForm_Load(object sender, EventArgs e)
	{
		RefreshControls(0);
	}

	/// <summary>
	/// `part` picks what to rebuild: 0 is everything, 1 is the function list, 2 is the block combo
	/// and 3 is the tooltips.
	/// </summary>
	private void RefreshControls(int part)
	{
		updating = true;
		if (part == 0)
		{
			linkedFunctionsCombo.MaxLength = ProjectDataManager.MaxStringLength;
		}
		if (part == 0 || part == 1)
		{
			linkedFunctionsCombo.BeginUpdate();
			linkedFunctionsCombo.Items.Clear();
			// This clears any typed text, so callers that want text in the box must set it after a
			// part 1 refresh.
			linkedFunctionsCombo.Text = "";
			for (int i = 0; i < model.FmBlockCount(); i++)
			{
				ModelData layer = model.GetFmBlock(i);
				// Only locked entries with a non-empty label and the current `parentIndex` are
				// offered.
				if (layer.IsLocked && layer.Label.Length > 0 && layer.Index == parentIndex)
				{
					linkedFunctionsCombo.Items.Add(layer.Label);
				}
			}
			linkedFunctionsCombo.EndUpdate();
		}
		if (part == 0 || part == 2)
		{
			// Only blocks at least two levels above `block` are listed; for example, a block at
			// level 3 gives `maxLevel` 2, so levels 0 and 1 qualify.
			int maxLevel = FmeaFileTransfer.GetBlockLevel(model, block) - 1;
			blockCombo.BeginUpdate();
			blockCombo.Items.Clear();
			blockCombo.Items.Add(ValueConverter.GetSystemLabel());
			for (int j = 0; j < model.FmBlockCount(); j++)
			{
				ModelData layer = model.GetFmBlock(j);
				if (FmeaFileTransfer.GetBlockLevel(model, layer) < maxLevel && (!model.DisplayCentered || !layer.IsLocked))
				{
					blockCombo.Items.Add(layer.Name);
				}
			}
			int selectedIndex = -1;
			if (parentIndex == -1)
			{
				selectedIndex = blockCombo.FindStringExact(ValueConverter.GetSystemLabel());
			}
			else
			{
				ModelData parent = model.GetFmBlock(parentIndex);
				selectedIndex = blockCombo.FindStringExact(parent.Name);
			}
			// The combo is sorted, so the index is looked up by exact text after all items are
			// added; if no item matches, -1 clears the selection.
			blockCombo.SelectedIndex = selectedIndex;
			blockCombo.EndUpdate();
		}
		if (part == 0 || part == 3)
		{
			toolTip.SetToolTip(functionFindButton, Translator.Translate("Find a function"));
			toolTip.SetToolTip(functionPhraseButton, Translator.Translate("Find a phrase"));
		}
		updating = false;
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		// With blank text, no link is made, but the dialog still closes with OK.
		if (linkedFunctionsCombo.Text.Trim().Length > 0)
		{
			int functionIndex = -1;
			for (int i = 0; i < model.FmBlockCount(); i++)
			{
				ModelData layer = model.GetFmBlock(i);
				// The match is a trimmed, case-insensitive comparison in the current culture, and
				// it checks only locked entries under `parentIndex`.
				if (!layer.IsLocked || layer.Index != parentIndex || string.Compare(layer.Label, linkedFunctionsCombo.Text.Trim(), true, System.Globalization.CultureInfo.CurrentCulture) != 0)
				{
					continue;
				}
				functionIndex = i;
				break;
			}
			if (functionIndex == -1)
			{
				string name = model.BuildObjectName(FaultTreeModel.ObjectType.FMBLOCK, parentIndex);
				functionIndex = model.AddFmBlock(name);
				ModelData function = model.GetFmBlock(functionIndex);
				function.Index = parentIndex;
				function.Label = linkedFunctionsCombo.Text.Trim();
				function.IsLocked = true;
			}
			// The scan stops an existing target from being linked twice.
			bool found = false;
			for (int j = 0; j < block.Links.Count; j++)
			{
				if (block.Links[j].TargetIndex == functionIndex)
				{
					found = true;
				}
			}
			if (!found)
			{
				block.AddLink(functionIndex);
				LinkAdded = true;
			}
		}
		base.DialogResult = DialogResult.OK;
	}

	private void AssignLinkedFunctionForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Assign_Linked_Block_Form.htm");
	}

	private void AssignLinkedFunctionForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling stops the form from entering its context-help cursor mode, so the help page
		// opens at once.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Assign_Linked_Block_Form.htm");
	}

	private void functionPhraseButton_Click(object sender, EventArgs e)
	{
		int width = block.Width;
		ObjectSlot slot = model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.FMPHRASE, model, -1, 2, -1), ObjectSelectionForm.FilterMode.All, width);
		if (slot.Kind == FaultTreeModel.ObjectType.FMPHRASE && slot.Index != -1)
		{
			DescriptionEntry phrase = model.GetFmPhrase(slot.Index);
			linkedFunctionsCombo.Text = phrase.Text;
		}
	}

	private void blockCombo_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!updating)
		{
			string text = "";
			if (blockCombo.SelectedIndex >= 0)
			{
				text = (string)blockCombo.Items[blockCombo.SelectedIndex];
			}
			// The index is found from the item's display text; the list is reloaded only when the
			// parent really changes.
			int index = model.FindFmBlockIndex(text);
			if (index != parentIndex)
			{
				parentIndex = index;
				RefreshControls(1);
			}
		}
	}

	private void functionFindButton_Click(object sender, EventArgs e)
	{
		int width = block.Width - 1;
		ObjectSlot slot = model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, -1, width, -1), ObjectSelectionForm.FilterMode.BlocksActive);
		if (slot.Kind == FaultTreeModel.ObjectType.FMBLOCK)
		{
			ModelData function = model.GetFmBlock(slot.Index);
			parentIndex = function.Index;
			// The function list is refreshed before the title is written, because a part 1 refresh
			// clears the text box.
			RefreshControls(1);
			RefreshControls(2);
			linkedFunctionsCombo.Text = function.Title;
		}
	}

	private void button5_Click(object sender, EventArgs e)
	{
		string text = linkedFunctionsCombo.Text.Trim();
		if (text.Length == 0)
		{
			MessageHelper.ShowMessage(Translator.Translate("Null phrase not permitted"));
			return;
		}
		// The entry gets a fresh code and is edited in its own dialog; it is added to the model
		// only if that dialog returns OK.
		string id = model.GetObjectCode(FaultTreeModel.ObjectType.FMPHRASE);
		DescriptionEntry entry = new DescriptionEntry(id);
		entry.Section = DescriptionEntry.EntrySection.BlockDescription;
		entry.Text = text;
		FMPhraseForm fMPhraseForm = new FMPhraseForm(model, -1, entry);
		fMPhraseForm.ShowDialog();
		if (fMPhraseForm.DialogResult == DialogResult.OK)
		{
			// The undo step is recorded before the phrase is added, and then the phrase's fields
			// are copied from the edited entry.
			model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Phrase"));
			int index = model.AddFmPhrase(entry.Id);
			DescriptionEntry phrase = model.GetFmPhrase(index);
			phrase.CopyFrom(entry);
			ChangeNotifier.NotifyObjectsChanged(FaultTreeModel.ObjectType.FMPHRASE);
			ChartPlotter.UpdateChart2();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The designer layout for the dialog. The cancel button closes the dialog through its
	/// `DialogResult`, without a handler. Both combos are sorted, so item positions follow
	/// alphabetical order and not the order in which items were added.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(AssignLinkedFunctionForm));
		button5 = new System.Windows.Forms.Button();
		cancel = new System.Windows.Forms.Button();
		okButton = new System.Windows.Forms.Button();
		label2 = new System.Windows.Forms.Label();
		label1 = new System.Windows.Forms.Label();
		functionPhraseButton = new System.Windows.Forms.Button();
		buttonImageList = new System.Windows.Forms.ImageList(components);
		functionFindButton = new System.Windows.Forms.Button();
		blockCombo = new System.Windows.Forms.ComboBox();
		linkedFunctionsCombo = new System.Windows.Forms.ComboBox();
		toolTip = new System.Windows.Forms.ToolTip(components);
		SuspendLayout();
		button5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		button5.Location = new System.Drawing.Point(20, 257);
		button5.Name = "button5";
		button5.Size = new System.Drawing.Size(87, 23);
		button5.TabIndex = 150;
		button5.Text = "Save Phrase";
		button5.UseVisualStyleBackColor = true;
		button5.Click += new System.EventHandler(button5_Click);
		cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		cancel.Location = new System.Drawing.Point(337, 257);
		cancel.Name = "cancel";
		cancel.Size = new System.Drawing.Size(75, 23);
		cancel.TabIndex = 147;
		cancel.Text = "Cancel";
		cancel.UseVisualStyleBackColor = true;
		okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		okButton.Location = new System.Drawing.Point(256, 257);
		okButton.Name = "ok";
		okButton.Size = new System.Drawing.Size(75, 23);
		okButton.TabIndex = 146;
		okButton.Text = "OK";
		okButton.UseVisualStyleBackColor = true;
		okButton.Click += new System.EventHandler(okButton_Click);
		label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		label2.AutoSize = true;
		label2.Location = new System.Drawing.Point(17, 208);
		label2.Name = "label2";
		label2.Size = new System.Drawing.Size(127, 13);
		label2.TabIndex = 149;
		label2.Text = "Show functions for block:";
		label1.AutoSize = true;
		label1.Location = new System.Drawing.Point(17, 18);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(83, 13);
		label1.TabIndex = 148;
		label1.Text = "Linked function:";
		functionPhraseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		functionPhraseButton.Cursor = System.Windows.Forms.Cursors.Default;
		functionPhraseButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		functionPhraseButton.FlatAppearance.BorderSize = 0;
		functionPhraseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		functionPhraseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		functionPhraseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		functionPhraseButton.ForeColor = System.Drawing.SystemColors.ControlText;
		functionPhraseButton.ImageIndex = 6;
		functionPhraseButton.ImageList = buttonImageList;
		functionPhraseButton.Location = new System.Drawing.Point(390, 10);
		functionPhraseButton.Margin = new System.Windows.Forms.Padding(0);
		functionPhraseButton.Name = "functionPhraseButton";
		functionPhraseButton.Size = new System.Drawing.Size(22, 21);
		functionPhraseButton.TabIndex = 144;
		functionPhraseButton.UseVisualStyleBackColor = true;
		functionPhraseButton.Click += new System.EventHandler(functionPhraseButton_Click);
		buttonImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("buttonImageList.ImageStream");
		buttonImageList.TransparentColor = System.Drawing.Color.White;
		buttonImageList.Images.SetKeyName(0, "Find.bmp");
		buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
		buttonImageList.Images.SetKeyName(2, "Edit.bmp");
		buttonImageList.Images.SetKeyName(3, "Delete.bmp");
		buttonImageList.Images.SetKeyName(4, "TaskGroup.bmp");
		buttonImageList.Images.SetKeyName(5, "Labour.bmp");
		buttonImageList.Images.SetKeyName(6, "Phrase.bmp");
		buttonImageList.Images.SetKeyName(7, "Spelling.bmp");
		functionFindButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		functionFindButton.Cursor = System.Windows.Forms.Cursors.Default;
		functionFindButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		functionFindButton.FlatAppearance.BorderSize = 0;
		functionFindButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		functionFindButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		functionFindButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		functionFindButton.ForeColor = System.Drawing.SystemColors.ControlText;
		functionFindButton.ImageIndex = 0;
		functionFindButton.ImageList = buttonImageList;
		functionFindButton.Location = new System.Drawing.Point(368, 10);
		functionFindButton.Margin = new System.Windows.Forms.Padding(0);
		functionFindButton.Name = "functionFindButton";
		functionFindButton.Size = new System.Drawing.Size(22, 21);
		functionFindButton.TabIndex = 143;
		functionFindButton.UseVisualStyleBackColor = true;
		functionFindButton.Click += new System.EventHandler(functionFindButton_Click);
		blockCombo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		blockCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		blockCombo.FormattingEnabled = true;
		blockCombo.Location = new System.Drawing.Point(20, 224);
		blockCombo.MaxDropDownItems = 16;
		blockCombo.Name = "blockCombo";
		blockCombo.Size = new System.Drawing.Size(392, 21);
		blockCombo.Sorted = true;
		blockCombo.TabIndex = 145;
		blockCombo.SelectedIndexChanged += new System.EventHandler(blockCombo_SelectedIndexChanged);
		linkedFunctionsCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		linkedFunctionsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
		linkedFunctionsCombo.FormattingEnabled = true;
		linkedFunctionsCombo.Location = new System.Drawing.Point(20, 34);
		linkedFunctionsCombo.Name = "linkedFunctionsCombo";
		linkedFunctionsCombo.Size = new System.Drawing.Size(392, 171);
		linkedFunctionsCombo.Sorted = true;
		linkedFunctionsCombo.TabIndex = 142;
		toolTip.ShowAlways = true;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(428, 290);
		base.Controls.Add(button5);
		base.Controls.Add(cancel);
		base.Controls.Add(okButton);
		base.Controls.Add(label2);
		base.Controls.Add(label1);
		base.Controls.Add(functionPhraseButton);
		base.Controls.Add(functionFindButton);
		base.Controls.Add(blockCombo);
		base.Controls.Add(linkedFunctionsCombo);
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "AssignLinkedFunctionForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "Assign Higher Level Function";
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(AssignLinkedFunctionForm_HelpButtonClicked);
		base.Load += new System.EventHandler(AssignLinkedFunctionForm_Load);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(AssignLinkedFunctionForm_HelpRequested);
		ResumeLayout(false);
		PerformLayout();
	}
}
