/*
 * Shows the project's prediction blocks in a dialog, filtered by a category combo, and lets the
 * user edit the selected block. PopulateLists rebuilds the list, the combo or both, depending on
 * its mode. The combo's handler stores the chosen category in categoryFilter and rebuilds only the
 * list. isUpdating stops the combo's change event, which fires while the combo is refilled, from
 * re-entering PopulateLists. Edits are made on a copy of the block. The copy is written back,
 * recalculated and broadcast only when the edit dialog returns OK.
 */
using Calbezo.Languages;
using Calbezo.Reporting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class PDDeratingResultsForm : Form
{
	private FaultTreeModel project;

	/// <summary>
	/// Component kind index whose blocks are listed, or -1 for all; it is matched against the Tag
	/// of each combo entry.
	/// </summary>
	private int categoryFilter;

	/// <summary>
	/// Set while PopulateLists runs so that categoryCombo_SelectedIndexChanged ignores events
	/// raised by the refill.
	/// </summary>
	private bool isUpdating;

	private IContainer components;

	private Button detailsButton;

	private Button closeButton;

	private ListView resultsList;

	private ColumnHeader categoryColumn;

	private ColumnHeader subCategoryColumn;

	private ColumnHeader idColumn;

	private ColumnHeader partNumberColumn;

	private ColumnHeader descriptionColumn;

	private ComboBox categoryCombo;

	private System.Windows.Forms.Label categoryFilterLabel;

	public PDDeratingResultsForm(FaultTreeModel project)
	{
		this.InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.project = project;
		this.categoryFilter = -1;
	}

	private void PDDeratingResultsForm_Load(object sender, EventArgs e)
	{
		this.PopulateLists(0);
	}

	/// <summary>
	/// Mode 0 rebuilds both controls, 1 only the list and 4 only the combo; any other value changes
	/// neither.
	/// </summary>
	private void PopulateLists(int mode)
	{
		this.isUpdating = true;
		if (mode == 0 || mode == 1)
		{
			this.resultsList.BeginUpdate();
			this.resultsList.Items.Clear();
			for (int i = 0; i < this.project.PdBlockCount(); i++)
			{
				RbdBlock block = this.project.GetPdBlock(i);
				ScenarioData category = CodeRegistry.Components[(int)block.Kind];
				// Only categories whose MinIndex equals the project's RegistryCatalogKind are listed, the
				// same test used for the combo entries.
				if ((int)this.project.RegistryCatalogKind == category.MinIndex)
				{
					if (this.categoryFilter == -1 || this.categoryFilter == (int)block.Kind)
					{
						if (block.IsVisible)
						{
							ListViewItem listViewItem = this.resultsList.Items.Add(category.Notes);
							// The tag holds the block's project index, because row positions shift
							// under filtering and hidden blocks.
							listViewItem.Tag = i;
							// The block's sub-category is the entry at the position where the
							// sub-category parameter sits in category.Indices. The last match
							// wins, and no match leaves -1, which shows as "All".
							int num = CodeRegistry.FindSubCategoryParameter(block.Kind);
							int count = category.Indices.Count;
							int subCategoryIndex = -1;
							for (int j = 0; j < count; j++)
							{
								bool flag = category.Indices[j] == num;
								if (flag)
								{
									subCategoryIndex = block.Entries[j].Level;
								}
							}
							bool flag2 = subCategoryIndex == -1;
							if (flag2)
							{
								listViewItem.SubItems.Add(Translator.Translate("All", new object[0]));
							}
							else
							{
								LabelPair subCategory = CodeRegistry.Codes[subCategoryIndex];
								listViewItem.SubItems.Add(subCategory.Description);
							}
							listViewItem.SubItems.Add(block.Name);
							listViewItem.SubItems.Add(block.Notes);
							listViewItem.SubItems.Add(block.Label);
						}
					}
				}
			}
			bool flag3 = this.resultsList.SelectedItems.Count > 0;
			if (flag3)
			{
				this.resultsList.SelectedItems[0].EnsureVisible();
			}
			this.resultsList.EndUpdate();
		}
		bool flag4 = mode == 0 || mode == 4;
		if (flag4)
		{
			this.categoryCombo.BeginUpdate();
			this.categoryCombo.Items.Clear();
			TaggedItem item = new TaggedItem(ValueConverter.GetAllLabel(), -1);
			this.categoryCombo.Items.Add(item);
			for (int k = 0; k < CodeRegistry.Components.Count; k++)
			{
				ScenarioData category = CodeRegistry.Components[k];
				// Unlike the list, the combo also requires MaxIndex to be 1 and the first derating
				// flag to be set.
				bool flag5 = category.MinIndex == (int)this.project.RegistryCatalogKind && category.MaxIndex == 1;
				if (flag5)
				{
					FlagSet flags = CodeRegistry.GetDeratingFlags((CodeRegistry.ComponentKind)k);
					item = new TaggedItem(category.Notes, k);
					bool visible = flags.FirstFlag;
					if (visible)
					{
						this.categoryCombo.Items.Add(item);
					}
				}
			}
			// This reselects the entry whose tag equals the filter; with -1, that is the leading
			// "All" entry.
			for (int l = 0; l < this.categoryCombo.Items.Count; l++)
			{
				item = (TaggedItem)this.categoryCombo.Items[l];
				bool flag6 = (int)item.Tag == this.categoryFilter;
				if (flag6)
				{
					this.categoryCombo.SelectedIndex = l;
				}
			}
			this.categoryCombo.EndUpdate();
		}
		this.isUpdating = false;
	}

	private void detailsButton_Click(object sender, EventArgs e)
	{
		bool flag = this.resultsList.SelectedItems.Count == 0;
		if (!flag)
		{
			int num = (int)this.resultsList.SelectedItems[0].Tag;
			bool flag2 = num >= 0 && num < this.project.PdBlockCount();
			if (flag2)
			{
				RbdBlock block = this.project.GetPdBlock(num);
				// Editing a copy leaves the stored block untouched if the dialog is cancelled.
				RbdBlock editedBlock = new RbdBlock("");
				editedBlock.CopyFrom(block, true);
				PDBlockForm pDBlockForm = new PDBlockForm(this.project, num, editedBlock, PDBlockForm.StartPage.Parameters, false);
				pDBlockForm.ShowDialog();
				bool flag3 = pDBlockForm.DialogResult == DialogResult.OK;
				if (flag3)
				{
					// The undo step is recorded before the edited copy overwrites the stored
					// block.
					this.project.RecordUndoStep(UndoAction.UndoKind.Edit, Translator.Translate("Prediction Block", new object[0]));
					CodeRegistry.CalculateEditedBlock(this.project, num, editedBlock);
					block.CopyFrom(editedBlock, true);
					CodeRegistry.CalculatePredictions();
					// A name or kind change rebuilds the trees fully; otherwise they are only
					// reset.
					bool refreshAll = pDBlockForm.NameOrKindChanged;
					if (refreshAll)
					{
						TreeViewBuilder.RefreshTreesWithFlag(true);
					}
					else
					{
						TreeViewBuilder.ResetTrees();
					}
					ChangeNotifier.NotifyObjectChanged(new ObjectSlot(FaultTreeModel.ObjectType.PDBLOCK, this.project, num, -1, -1));
					ChartPlotter.UpdateChart2();
					// Mode 1 rebuilds the list with the current filter and leaves the combo as it
					// is.
					this.PopulateLists(1);
				}
			}
		}
	}

	private void categoryCombo_SelectedIndexChanged(object sender, EventArgs e)
	{
		bool flag = this.isUpdating;
		if (!flag)
		{
			bool flag2 = this.categoryCombo.SelectedIndex >= 0;
			if (flag2)
			{
				TaggedItem item = (TaggedItem)this.categoryCombo.Items[this.categoryCombo.SelectedIndex];
				this.categoryFilter = (int)item.Tag;
				this.PopulateLists(1);
			}
		}
	}

	private void PDDeratingResultsForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("PD_Derating_Results_Form.htm");
	}

	private void PDDeratingResultsForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling stops the form from entering the context-help cursor mode and opens the help
		// page directly.
		e.Cancel = true;
		HelpLauncher.ShowHelp("PD_Derating_Results_Form.htm");
	}

	protected override void Dispose(bool disposing)
	{
		bool flag = disposing && this.components != null;
		if (flag)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.detailsButton = new Button();
		this.closeButton = new Button();
		this.resultsList = new ListView();
		this.categoryColumn = new ColumnHeader();
		this.subCategoryColumn = new ColumnHeader();
		this.idColumn = new ColumnHeader();
		this.partNumberColumn = new ColumnHeader();
		this.descriptionColumn = new ColumnHeader();
		this.categoryCombo = new ComboBox();
		this.categoryFilterLabel = new System.Windows.Forms.Label();
		base.SuspendLayout();
		this.detailsButton.Anchor = (AnchorStyles.Left | AnchorStyles.Bottom);
		this.detailsButton.Location = new Point(12, 312);
		this.detailsButton.Name = "detailsButton";
		this.detailsButton.Size = new Size(75, 23);
		this.detailsButton.TabIndex = 2;
		this.detailsButton.Text = "Edit...";
		this.detailsButton.UseVisualStyleBackColor = true;
		this.detailsButton.Click += new EventHandler(this.detailsButton_Click);
		this.closeButton.Anchor = (AnchorStyles.Right | AnchorStyles.Bottom);
		this.closeButton.DialogResult = DialogResult.Cancel;
		this.closeButton.Location = new Point(490, 312);
		this.closeButton.Name = "button1";
		this.closeButton.Size = new Size(75, 23);
		this.closeButton.TabIndex = 3;
		this.closeButton.Text = "Close";
		this.closeButton.UseVisualStyleBackColor = true;
		this.resultsList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.resultsList.Columns.AddRange(new ColumnHeader[]
		{
			this.categoryColumn,
			this.subCategoryColumn,
			this.idColumn,
			this.partNumberColumn,
			this.descriptionColumn
		});
		this.resultsList.Location = new Point(12, 52);
		this.resultsList.Name = "resultsList";
		this.resultsList.Size = new Size(553, 250);
		this.resultsList.TabIndex = 1;
		this.resultsList.UseCompatibleStateImageBehavior = false;
		this.resultsList.View = View.Details;
		this.categoryColumn.Text = "Category";
		this.categoryColumn.Width = 100;
		this.subCategoryColumn.Text = "Sub-Category";
		this.subCategoryColumn.Width = 120;
		this.idColumn.Text = "ID";
		this.idColumn.Width = 100;
		this.partNumberColumn.Text = "Part Number";
		this.partNumberColumn.Width = 120;
		this.descriptionColumn.Text = "Description";
		this.descriptionColumn.Width = 160;
		this.categoryCombo.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.categoryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.categoryCombo.FormattingEnabled = true;
		this.categoryCombo.Location = new Point(12, 25);
		this.categoryCombo.MaxDropDownItems = 16;
		this.categoryCombo.Name = "categoryCombo";
		this.categoryCombo.Size = new Size(211, 21);
		this.categoryCombo.TabIndex = 0;
		this.categoryCombo.SelectedIndexChanged += new EventHandler(this.categoryCombo_SelectedIndexChanged);
		this.categoryFilterLabel.AutoSize = true;
		this.categoryFilterLabel.Location = new Point(9, 9);
		this.categoryFilterLabel.Name = "label1";
		this.categoryFilterLabel.Size = new Size(74, 13);
		this.categoryFilterLabel.TabIndex = 55;
		this.categoryFilterLabel.Text = "Category filter:";
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(577, 343);
		base.Controls.Add(this.categoryFilterLabel);
		base.Controls.Add(this.categoryCombo);
		base.Controls.Add(this.resultsList);
		base.Controls.Add(this.detailsButton);
		base.Controls.Add(this.closeButton);
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		base.Name = "PDDeratingResultsForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Over-Stressed Components";
		base.Load += new EventHandler(this.PDDeratingResultsForm_Load);
		this.HelpButtonClicked += new CancelEventHandler(this.PDDeratingResultsForm_HelpButtonClicked);
		base.HelpRequested += new HelpEventHandler(this.PDDeratingResultsForm_HelpRequested);
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
