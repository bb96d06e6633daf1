/*
 * A modal dialog that links an effect, an FmMode on a chosen block or on no block when blockIndex
 * is -1, to the failure mode passed in. The constructor picks a starting block, and UpdateControls
 * fills the effect and block lists from the model. The block combo and the find button change
 * blockIndex and refill the effect list. On OK the typed label is matched to an existing mode on
 * that block or a new one is created, and it is then added once to the failure mode's items. A
 * separate button saves the typed text as a phrase through FMPhraseForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

// This class is used to assign an effect to a failure mode assignment
class AssignEffectForm : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.ComboBox effectsCombo;
	private System.Windows.Forms.ComboBox blockCombo;
	private System.Windows.Forms.ImageList buttonImageList;
	private System.Windows.Forms.Button effectPhraseButton;
	private System.Windows.Forms.Button effectFindButton;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label blockLabel;
	private System.Windows.Forms.Button cancel;
	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.Button button5;
	private ToolTip toolTip;
	private FmMode mode;
	private FaultTreeModel model;
	/// <summary>
	/// Block whose modes are listed as effects; -1 selects the end-effects entry.
	/// </summary>
	private int blockIndex;
	/// <summary>
	/// Set true only when okButton_Click adds a new item to the failure mode.
	/// </summary>
	public bool dataChanged;
	/// <summary>
	/// Raised while UpdateControls refills the combos, so blockCombo_SelectedIndexChanged ignores
	/// selection changes made by code.
	/// </summary>
	private bool updating;

	public AssignEffectForm(FaultTreeModel faultTreeModel, FmMode failureMode)
	{
		this.InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.model = faultTreeModel;
		this.mode = failureMode;
		this.blockIndex = -1;
		// In centered display, the first link target of the mode's block is preferred; otherwise a
		// locked block whose Index matches that of the block at block.Index is searched for.
		if (this.mode.ItemIndex != -1 && this.model.DisplayCentered)
		{
			ModelData block = this.model.GetFmBlock(this.mode.ItemIndex);
			if (block.Links.Count > 0)
			{
				this.blockIndex = block.Links[0].TargetIndex;
			}
			if (this.blockIndex == -1 && block.Index != -1)
			{
				ModelData parentBlock = this.model.GetFmBlock(block.Index);
				int i;
				for (i = 0; i < this.model.FmBlockCount(); i++)
				{
					ModelData candidate = this.model.GetFmBlock(i);
					if (candidate.IsLocked && candidate.Index == parentBlock.Index)
					{
						break;
					}
				}
				// The loop ended without a match, so blockIndex stays -1.
				if (i == this.model.FmBlockCount())
				{
					return;
				}
				this.blockIndex = i;
			}
			return;
		}
		// In non-centered display the block's own Index is used, unless SearchAsync is set.
		if (this.mode.ItemIndex != -1 && !this.model.SearchAsync)
		{
			ModelData modeBlock = this.model.GetFmBlock(this.mode.ItemIndex);
			this.blockIndex = modeBlock.Index;
		}
	}

	private void AssignEffectForm_Load(object sender, EventArgs e)
	{
		this.UpdateControls(0);
	}

	/// <summary>
	/// part 0 refreshes everything, 1 only the effect list, 2 only the block list, 3 only the
	/// tooltips.
	/// </summary>
	private void UpdateControls(int part)
	{
		this.updating = true;
		if (part == 0)
		{
			this.effectsCombo.MaxLength = ProjectDataManager.MaxStringLength;
			if (this.model.DisplayCentered)
			{
				this.blockLabel.Text = Translator.Translate("Function");
			}
			else
			{
				this.blockLabel.Text = Translator.Translate("Block");
			}
		}
		if (part == 0 || part == 1)
		{
			this.effectsCombo.BeginUpdate();
			this.effectsCombo.Items.Clear();
			this.effectsCombo.Text = "";
			for (int i = 0; i < this.model.FmModeCount(); i++)
			{
				FmMode effect = this.model.GetFmMode(i);
				// With blockIndex -1 this lists the modes whose ItemIndex is -1.
				if (effect.ItemIndex == this.blockIndex)
				{
					this.effectsCombo.Items.Add(effect.Label);
				}
			}
			this.effectsCombo.EndUpdate();
		}
		if (part == 0 || part == 2)
		{
			// Only blocks whose level is below the mode's level are offered. For a mode at level
			// 3, blocks at levels 0 to 2 qualify.
			int num = FmeaFileTransfer.GetModeLevel(this.model, this.mode);
			this.blockCombo.BeginUpdate();
			this.blockCombo.Items.Clear();
			if (!this.model.DisplayCentered)
			{
				this.blockCombo.Items.Add(ValueConverter.GetEndEffectsLabel());
			}
			for (int j = 0; j < this.model.FmBlockCount(); j++)
			{
				ModelData block = this.model.GetFmBlock(j);
				if (FmeaFileTransfer.GetBlockLevel(this.model, block) < num)
				{
					if (!this.model.DisplayCentered || block.IsLocked)
					{
						// For a centered mode on a block, a candidate must share Index with
						// parentBlock or be one of modeBlock's link targets.
						if (this.model.DisplayCentered && this.mode.ItemIndex != -1)
						{
							ModelData modeBlock = this.model.GetFmBlock(this.mode.ItemIndex);
							bool flag = false;
							if (modeBlock.Index != -1)
							{
								ModelData parentBlock = this.model.GetFmBlock(modeBlock.Index);
								if (block.Index == parentBlock.Index)
								{
									flag = true;
								}
							}
							for (int k = 0; k < modeBlock.Links.Count; k++)
							{
								if (modeBlock.Links[k].TargetIndex == j)
								{
									flag = true;
								}
							}
							if (!flag)
							{
								continue;
							}
						}
						this.blockCombo.Items.Add(block.Name);
					}
				}
			}
			// The combo is sorted, so the entry is found by name. If no entry matches, -1 leaves
			// it with nothing selected.
			int num2 = -1;
			if (this.blockIndex == -1)
			{
				num2 = this.blockCombo.FindStringExact(ValueConverter.GetEndEffectsLabel());
			}
			else
			{
				ModelData selectedBlock = this.model.GetFmBlock(this.blockIndex);
				num2 = this.blockCombo.FindStringExact(selectedBlock.Name);
			}
			this.blockCombo.SelectedIndex = num2;
			this.blockCombo.EndUpdate();
		}
		if (part == 0 || part == 3)
		{
			this.toolTip.SetToolTip(this.effectFindButton, Translator.Translate("Find an effect"));
			this.toolTip.SetToolTip(this.effectPhraseButton, Translator.Translate("Find a phrase"));
		}
		this.updating = false;
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		// Blank text skips the assignment, but the dialog still closes with OK.
		if (this.effectsCombo.Text.Trim().Length > 0)
		{
			int num = -1;
			for (int i = 0; i < this.model.FmModeCount(); i++)
			{
				FmMode effect = this.model.GetFmMode(i);
				// Matching uses the trimmed text and ignores case.
				if (effect.ItemIndex == this.blockIndex && String.Compare(effect.Label, this.effectsCombo.Text.Trim(), true) == 0)
				{
					num = i;
					break;
				}
			}
			if (num == -1)
			{
				// Centered display needs a block before a new mode can be created.
				if (this.model.DisplayCentered && this.blockIndex == -1)
				{
					MessageHelper.ShowMessage(Translator.Translate("You can only add failure modes to functions for a Functional Failure FMEA"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
					return;
				}
				string text = this.model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, this.blockIndex);
				num = this.model.AddFmMode(text);
				FmMode newEffect = this.model.GetFmMode(num);
				newEffect.ItemIndex = this.blockIndex;
				newEffect.Label = this.effectsCombo.Text.Trim();
			}
			// Stops the same effect from being added twice to the mode's items.
			bool flag = false;
			for (int j = 0; j < this.mode.Items.Count; j++)
			{
				if (this.mode.Items[j].Index == num)
				{
					flag = true;
				}
			}
			if (!flag)
			{
				this.mode.AddItem(num, 1.0);
				this.dataChanged = true;
			}
		}
		base.DialogResult = DialogResult.OK;
	}

	private void AssignEffectForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Assign_Effect_Form.htm");
	}

	private void AssignEffectForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling stops the standard what's-this help cursor, so the page opens at once.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Assign_Effect_Form.htm");
	}

	private void effectPhraseButton_Click(object sender, EventArgs e)
	{
		// Level 0 is passed when no block is chosen.
		int num = 0;
		if (this.blockIndex != -1)
		{
			ModelData block = this.model.GetFmBlock(this.blockIndex);
			num = FmeaFileTransfer.GetBlockLevel(this.model, block);
		}
		ObjectSlot selection = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.FMPHRASE, this.model, -1, 3, -1), ObjectSelectionForm.FilterMode.All, num);
		// The text is replaced only when a phrase was actually picked.
		if (selection.Kind == FaultTreeModel.ObjectType.FMPHRASE && selection.Index != -1)
		{
			DescriptionEntry phrase = this.model.GetFmPhrase(selection.Index);
			this.effectsCombo.Text = phrase.Text;
		}
	}

	private void blockCombo_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		string blockName = "";
		if (this.blockCombo.SelectedIndex >= 0)
		{
			// A name not found by FindFmBlockIndex, such as the end-effects label, is taken to give
			// -1.
			blockName = (string)this.blockCombo.Items[this.blockCombo.SelectedIndex];
		}
		// The name is mapped back to an index because the combo holds names only.
		int num = this.model.FindFmBlockIndex(blockName);
		// The effect list is refilled only when the block really changes.
		if (num != this.blockIndex)
		{
			this.blockIndex = num;
			this.UpdateControls(1);
		}
	}

	private void effectFindButton_Click(object sender, EventArgs e)
	{
		int width = 0;
		if (this.mode.ItemIndex != -1 && !this.model.SearchAsync)
		{
			ModelData block = this.model.GetFmBlock(this.mode.ItemIndex);
			width = block.Width;
		}
		// The width of the mode's block is passed in the slot, or 0 when there is no block or
		// SearchAsync is set.
		ObjectSlot selection = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, this.model, -1, width, -1), ObjectSelectionForm.FilterMode.ModesActiveAtSelection);
		if (selection.Kind == FaultTreeModel.ObjectType.FMMODE)
		{
			FmMode effect = this.model.GetFmMode(selection.Index);
			// The dialog switches to the found effect's block. Both lists are then refilled, and
			// the text is set last because the refill clears it.
			this.blockIndex = effect.ItemIndex;
			this.UpdateControls(1);
			this.UpdateControls(2);
			this.effectsCombo.Text = effect.Label;
		}
	}

	private void button5_Click(object sender, EventArgs e)
	{
		string text = this.effectsCombo.Text.Trim();
		// Empty or whitespace-only text is refused with a message.
		if (text.Length == 0)
		{
			MessageHelper.ShowMessage(Translator.Translate("Null phrase not permitted"));
			return;
		}
		string text2 = this.model.GetObjectCode(FaultTreeModel.ObjectType.FMPHRASE);
		DescriptionEntry phrase = new DescriptionEntry(text2);
		phrase.Section = DescriptionEntry.EntrySection.FailureModeDescription;
		phrase.Text = text;
		// The dialog edits the phrase object itself, which is copied into the model only on OK.
		FMPhraseForm fMPhraseForm = new FMPhraseForm(this.model, -1, phrase);
		fMPhraseForm.ShowDialog();
		if (fMPhraseForm.DialogResult == DialogResult.OK)
		{
			// The undo step is recorded before the phrase is added.
			this.model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Phrase"));
			int num = this.model.AddFmPhrase(phrase.Id);
			DescriptionEntry storedPhrase = this.model.GetFmPhrase(num);
			// AddFmPhrase creates the entry by id, and CopyFrom then carries the edited fields
			// into it.
			storedPhrase.CopyFrom(phrase);
			ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.FMPHRASE);
			ChartPlotter.UpdateChart2();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the controls and wires their handlers. Both combos are sorted, and effectsCombo uses
	/// the Simple style, so its list is always shown below the text box.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(AssignEffectForm));
		this.effectsCombo = new System.Windows.Forms.ComboBox();
		this.blockCombo = new System.Windows.Forms.ComboBox();
		this.buttonImageList = new System.Windows.Forms.ImageList(this.components);
		this.effectPhraseButton = new System.Windows.Forms.Button();
		this.effectFindButton = new System.Windows.Forms.Button();
		this.label1 = new System.Windows.Forms.Label();
		this.blockLabel = new System.Windows.Forms.Label();
		this.cancel = new System.Windows.Forms.Button();
		this.okButton = new System.Windows.Forms.Button();
		this.button5 = new System.Windows.Forms.Button();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.SuspendLayout();
		this.effectsCombo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		this.effectsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
		this.effectsCombo.FormattingEnabled = true;
		this.effectsCombo.Location = new System.Drawing.Point(17, 33);
		this.effectsCombo.Name = "effectsCombo";
		this.effectsCombo.Size = new System.Drawing.Size(392, 171);
		this.effectsCombo.Sorted = true;
		this.effectsCombo.TabIndex = 0;
		this.blockCombo.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		this.blockCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.blockCombo.FormattingEnabled = true;
		this.blockCombo.Location = new System.Drawing.Point(17, 223);
		this.blockCombo.MaxDropDownItems = 16;
		this.blockCombo.Name = "blockCombo";
		this.blockCombo.Size = new System.Drawing.Size(392, 21);
		this.blockCombo.Sorted = true;
		this.blockCombo.TabIndex = 3;
		this.blockCombo.SelectedIndexChanged += new System.EventHandler(this.blockCombo_SelectedIndexChanged);
		this.buttonImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("buttonImageList.ImageStream");
		this.buttonImageList.TransparentColor = System.Drawing.Color.White;
		this.buttonImageList.Images.SetKeyName(0, "Find.bmp");
		this.buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
		this.buttonImageList.Images.SetKeyName(2, "Edit.bmp");
		this.buttonImageList.Images.SetKeyName(3, "Delete.bmp");
		this.buttonImageList.Images.SetKeyName(4, "TaskGroup.bmp");
		this.buttonImageList.Images.SetKeyName(5, "Labour.bmp");
		this.buttonImageList.Images.SetKeyName(6, "Phrase.bmp");
		this.buttonImageList.Images.SetKeyName(7, "Spelling.bmp");
		this.effectPhraseButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.effectPhraseButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.effectPhraseButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.effectPhraseButton.FlatAppearance.BorderSize = 0;
		this.effectPhraseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		this.effectPhraseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.effectPhraseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.effectPhraseButton.ForeColor = System.Drawing.SystemColors.ControlText;
		this.effectPhraseButton.ImageIndex = 6;
		this.effectPhraseButton.ImageList = this.buttonImageList;
		this.effectPhraseButton.Location = new System.Drawing.Point(387, 9);
		this.effectPhraseButton.Margin = new System.Windows.Forms.Padding(0);
		this.effectPhraseButton.Name = "effectPhraseButton";
		this.effectPhraseButton.Size = new System.Drawing.Size(22, 21);
		this.effectPhraseButton.TabIndex = 2;
		this.effectPhraseButton.UseVisualStyleBackColor = true;
		this.effectPhraseButton.Click += new System.EventHandler(this.effectPhraseButton_Click);
		this.effectFindButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.effectFindButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.effectFindButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.effectFindButton.FlatAppearance.BorderSize = 0;
		this.effectFindButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		this.effectFindButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.effectFindButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.effectFindButton.ForeColor = System.Drawing.SystemColors.ControlText;
		this.effectFindButton.ImageIndex = 0;
		this.effectFindButton.ImageList = this.buttonImageList;
		this.effectFindButton.Location = new System.Drawing.Point(365, 9);
		this.effectFindButton.Margin = new System.Windows.Forms.Padding(0);
		this.effectFindButton.Name = "effectFindButton";
		this.effectFindButton.Size = new System.Drawing.Size(22, 21);
		this.effectFindButton.TabIndex = 1;
		this.effectFindButton.UseVisualStyleBackColor = true;
		this.effectFindButton.Click += new System.EventHandler(this.effectFindButton_Click);
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(14, 17);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(38, 13);
		this.label1.TabIndex = 138;
		this.label1.Text = "Effect:";
		this.blockLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.blockLabel.AutoSize = true;
		this.blockLabel.Location = new System.Drawing.Point(14, 207);
		this.blockLabel.Name = "blockLabel";
		this.blockLabel.Size = new System.Drawing.Size(37, 13);
		this.blockLabel.TabIndex = 139;
		this.blockLabel.Text = "Block:";
		this.cancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(334, 256);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 5;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.okButton.Location = new System.Drawing.Point(253, 256);
		this.okButton.Name = "ok";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 4;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		this.button5.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.button5.Location = new System.Drawing.Point(17, 256);
		this.button5.Name = "button5";
		this.button5.Size = new System.Drawing.Size(87, 23);
		this.button5.TabIndex = 140;
		this.button5.Text = "Save Phrase";
		this.button5.UseVisualStyleBackColor = true;
		this.button5.Click += new System.EventHandler(this.button5_Click);
		this.toolTip.ShowAlways = true;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(428, 290);
		this.Controls.Add(this.button5);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.blockLabel);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.effectPhraseButton);
		this.Controls.Add(this.effectFindButton);
		this.Controls.Add(this.blockCombo);
		this.Controls.Add(this.effectsCombo);
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "AssignEffectForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Assign Effect";
		this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.AssignEffectForm_HelpButtonClicked);
		this.Load += new System.EventHandler(this.AssignEffectForm_Load);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AssignEffectForm_HelpRequested);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
