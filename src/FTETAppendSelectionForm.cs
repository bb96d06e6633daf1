/*
 * Modal dialog that lists items from a source model for the user to append into a target model. In
 * fault-tree mode it lists gates and root event-tree branches; in RBD mode it lists blocks the
 * target has but shows as not visible. On Load, PopulateLists fills the lists and tags each row
 * with an ObjectSlot that refers back to the source model by index. It then removes every tab
 * whose list stayed empty. OK rebuilds the three public SlotLists from the selected rows and
 * closes with DialogResult.OK, and the caller reads those lists afterwards. The help topic depends
 * on the mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal class FTETAppendSelectionForm : System.Windows.Forms.Form 
{
	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.Button cancel;
	private System.Windows.Forms.Button okButton;
	/// <summary>
	/// The three selection lists are created empty in the constructor, so the caller can read them
	/// even after Cancel; only okButton_Click fills them.
	/// </summary>
	public SlotList gateSelection;
	public SlotList eventTreeSelection;
	public SlotList rbdBlockSelection;
	private System.Windows.Forms.TabControl tabControl;
	private System.Windows.Forms.TabPage gatesTab;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.ListView gateList;
	private System.Windows.Forms.ColumnHeader gateIdColumn;
	private System.Windows.Forms.ColumnHeader gateDescriptionColumn;
	private System.Windows.Forms.TabPage eventTreesTab;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.ListView eventTreeList;
	private System.Windows.Forms.ColumnHeader eventTreeIdColumn;
	private System.Windows.Forms.ColumnHeader eventTreeDescriptionColumn;
	private System.Windows.Forms.TabPage rbdBlocksTab;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.ListView rbdBlockList;
	private System.Windows.Forms.ColumnHeader rbdBlockIdColumn;
	private System.Windows.Forms.ColumnHeader rbdBlockDescriptionColumn;
	private FaultTreeModel sourceModel;
	private FaultTreeModel targetModel;
	/// <summary>
	/// Gates and event trees are listed only when mode is FaultTree, blocks only when it is Rbd.
	/// </summary>
	private AnalysisState.SearchMode mode;

	public FTETAppendSelectionForm(FaultTreeModel sourceModel, FaultTreeModel targetModel, AnalysisState.SearchMode mode)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		this.gateSelection = new SlotList();
		this.eventTreeSelection = new SlotList();
		this.rbdBlockSelection = new SlotList();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.sourceModel = sourceModel;
		this.targetModel = targetModel;
		this.mode = mode;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing && (components != null) )
			components.Dispose();
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.cancel = new System.Windows.Forms.Button();
		this.okButton = new System.Windows.Forms.Button();
		this.tabControl = new System.Windows.Forms.TabControl();
		this.gatesTab = new System.Windows.Forms.TabPage();
		this.label2 = new System.Windows.Forms.Label();
		this.gateList = new System.Windows.Forms.ListView();
		this.gateIdColumn = new System.Windows.Forms.ColumnHeader();
		this.gateDescriptionColumn = new System.Windows.Forms.ColumnHeader();
		this.eventTreesTab = new System.Windows.Forms.TabPage();
		this.label3 = new System.Windows.Forms.Label();
		this.eventTreeList = new System.Windows.Forms.ListView();
		this.eventTreeIdColumn = new System.Windows.Forms.ColumnHeader();
		this.eventTreeDescriptionColumn = new System.Windows.Forms.ColumnHeader();
		this.rbdBlocksTab = new System.Windows.Forms.TabPage();
		this.label1 = new System.Windows.Forms.Label();
		this.rbdBlockList = new System.Windows.Forms.ListView();
		this.rbdBlockIdColumn = new System.Windows.Forms.ColumnHeader();
		this.rbdBlockDescriptionColumn = new System.Windows.Forms.ColumnHeader();
		this.tabControl.SuspendLayout();
		this.gatesTab.SuspendLayout();
		this.eventTreesTab.SuspendLayout();
		this.rbdBlocksTab.SuspendLayout();
		this.SuspendLayout();
		// 
		// cancel
		// 
		this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(408, 271);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 27;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		// 
		// okButton
		// 
		this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
		this.okButton.Location = new System.Drawing.Point(327, 271);
		this.okButton.Name = "ok";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 26;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		// 
		// tabControl
		// 
		this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.tabControl.Controls.Add(this.gatesTab);
		this.tabControl.Controls.Add(this.eventTreesTab);
		this.tabControl.Controls.Add(this.rbdBlocksTab);
		this.tabControl.Location = new System.Drawing.Point(12, 12);
		this.tabControl.Name = "tabControl";
		this.tabControl.SelectedIndex = 0;
		this.tabControl.Size = new System.Drawing.Size(471, 253);
		this.tabControl.TabIndex = 25;
		// 
		// gatesTab
		// 
		this.gatesTab.Controls.Add(this.label2);
		this.gatesTab.Controls.Add(this.gateList);
		this.gatesTab.Location = new System.Drawing.Point(4, 22);
		this.gatesTab.Name = "gatesTab";
		this.gatesTab.Padding = new System.Windows.Forms.Padding(3);
		this.gatesTab.Size = new System.Drawing.Size(463, 227);
		this.gatesTab.TabIndex = 1;
		this.gatesTab.Text = "Gates";
		this.gatesTab.UseVisualStyleBackColor = true;
		// 
		// label2
		// 
		this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.label2.AutoSize = true;
		this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
		this.label2.Location = new System.Drawing.Point(8, 200);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(341, 13);
		this.label2.TabIndex = 3;
		this.label2.Text = "Select the gates you wish to append (use Ctrl key for multiple selection)";
		// 
		// gateList
		// 
		this.gateList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.gateList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.gateIdColumn,
        this.gateDescriptionColumn});
		this.gateList.FullRowSelect = true;
		this.gateList.HideSelection = false;
		this.gateList.Location = new System.Drawing.Point(6, 13);
		this.gateList.Name = "gateList";
		this.gateList.Size = new System.Drawing.Size(451, 179);
		this.gateList.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.gateList.TabIndex = 2;
		this.gateList.UseCompatibleStateImageBehavior = false;
		this.gateList.View = System.Windows.Forms.View.Details;
		// 
		// gateIdColumn
		// 
		this.gateIdColumn.Text = "ID";
		this.gateIdColumn.Width = 120;
		// 
		// gateDescriptionColumn
		// 
		this.gateDescriptionColumn.Text = "Description";
		this.gateDescriptionColumn.Width = 300;
		// 
		// eventTreesTab
		// 
		this.eventTreesTab.Controls.Add(this.label3);
		this.eventTreesTab.Controls.Add(this.eventTreeList);
		this.eventTreesTab.Location = new System.Drawing.Point(4, 22);
		this.eventTreesTab.Name = "eventTreesTab";
		this.eventTreesTab.Size = new System.Drawing.Size(463, 227);
		this.eventTreesTab.TabIndex = 2;
		this.eventTreesTab.Text = "Event Trees";
		this.eventTreesTab.UseVisualStyleBackColor = true;
		// 
		// label3
		// 
		this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.label3.AutoSize = true;
		this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
		this.label3.Location = new System.Drawing.Point(8, 200);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(368, 13);
		this.label3.TabIndex = 3;
		this.label3.Text = "Select the event trees you wish to append (use Ctrl key for multiple selection)";
		// 
		// eventTreeList
		// 
		this.eventTreeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.eventTreeList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.eventTreeIdColumn,
        this.eventTreeDescriptionColumn});
		this.eventTreeList.FullRowSelect = true;
		this.eventTreeList.HideSelection = false;
		this.eventTreeList.Location = new System.Drawing.Point(6, 13);
		this.eventTreeList.Name = "eventTreeList";
		this.eventTreeList.Size = new System.Drawing.Size(451, 179);
		this.eventTreeList.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.eventTreeList.TabIndex = 2;
		this.eventTreeList.UseCompatibleStateImageBehavior = false;
		this.eventTreeList.View = System.Windows.Forms.View.Details;
		// 
		// eventTreeIdColumn
		// 
		this.eventTreeIdColumn.Text = "ID";
		this.eventTreeIdColumn.Width = 120;
		// 
		// eventTreeDescriptionColumn
		// 
		this.eventTreeDescriptionColumn.Text = "Description";
		this.eventTreeDescriptionColumn.Width = 300;
		// 
		// rbdBlocksTab
		// 
		this.rbdBlocksTab.Controls.Add(this.label1);
		this.rbdBlocksTab.Controls.Add(this.rbdBlockList);
		this.rbdBlocksTab.Location = new System.Drawing.Point(4, 22);
		this.rbdBlocksTab.Name = "rbdBlocksTab";
		this.rbdBlocksTab.Size = new System.Drawing.Size(463, 227);
		this.rbdBlocksTab.TabIndex = 3;
		this.rbdBlocksTab.Text = "Blocks";
		this.rbdBlocksTab.UseVisualStyleBackColor = true;
		// 
		// label1
		// 
		this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.label1.AutoSize = true;
		this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
		this.label1.Location = new System.Drawing.Point(8, 200);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(346, 13);
		this.label1.TabIndex = 5;
		this.label1.Text = "Select the blocks you wish to append (use Ctrl key for multiple selection)";
		// 
		// rbdBlockList
		// 
		this.rbdBlockList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.rbdBlockList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.rbdBlockIdColumn,
        this.rbdBlockDescriptionColumn});
		this.rbdBlockList.FullRowSelect = true;
		this.rbdBlockList.HideSelection = false;
		this.rbdBlockList.Location = new System.Drawing.Point(6, 13);
		this.rbdBlockList.Name = "rbdBlockList";
		this.rbdBlockList.Size = new System.Drawing.Size(451, 179);
		this.rbdBlockList.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.rbdBlockList.TabIndex = 4;
		this.rbdBlockList.UseCompatibleStateImageBehavior = false;
		this.rbdBlockList.View = System.Windows.Forms.View.Details;
		// 
		// rbdBlockIdColumn
		// 
		this.rbdBlockIdColumn.Text = "ID";
		this.rbdBlockIdColumn.Width = 120;
		// 
		// rbdBlockDescriptionColumn
		// 
		this.rbdBlockDescriptionColumn.Text = "Description";
		this.rbdBlockDescriptionColumn.Width = 300;
		// 
		// FTETAppendSelectionForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(495, 306);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.tabControl);
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "FTETAppendSelectionForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Append Selection";
		this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FTETAppendSelectionForm_HelpButtonClicked);
		this.Load += new System.EventHandler(this.FTETAppendSelectionForm_Load);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FTETAppendSelectionForm_HelpRequested);
		this.tabControl.ResumeLayout(false);
		this.gatesTab.ResumeLayout(false);
		this.gatesTab.PerformLayout();
		this.eventTreesTab.ResumeLayout(false);
		this.eventTreesTab.PerformLayout();
		this.rbdBlocksTab.ResumeLayout(false);
		this.rbdBlocksTab.PerformLayout();
		this.ResumeLayout(false);

	}
	#endregion

	private void FTETAppendSelectionForm_Load(object sender, System.EventArgs e)
	{
		this.PopulateLists(0);
	}

	/// <summary>
	/// Section 0 fills every list and then prunes empty tabs, while 2, 3 or 4 refill a single list
	/// and never remove tabs; Load passes 0.
	/// </summary>
	private void PopulateLists(int section)
	{
		bool gatesFound = false;
		bool eventTreesFound = false;
		bool blocksFound = false;
		if (section == 0 || section == 2)
		{
			if (this.mode == AnalysisState.SearchMode.FaultTree)
			{
				this.gateList.BeginUpdate();
				this.gateList.Items.Clear();
				// Each row's tag keeps the source index i, so the ascending sort changes only the
				// display order, not which model item a row refers to.
				for (int i = 0; i < this.sourceModel.GateCount(); i++)
				{
					LogicGate gate = this.sourceModel.GetGate(i);
					ListViewItem gateItem = this.gateList.Items.Add(gate.Name);
					ObjectSlot gateSlot = new ObjectSlot(FaultTreeModel.ObjectType.GATE,
						this.sourceModel, i, -1, -1);
					gateItem.Tag = gateSlot;
					gateItem.SubItems.Add(gate.Description);
					gatesFound = true;
				}
				this.gateList.EndUpdate();
			}
		}
		if (section == 0 || section == 3)
		{
			if (this.mode == AnalysisState.SearchMode.FaultTree)
			{
				this.eventTreeList.BeginUpdate();
				this.eventTreeList.Items.Clear();
				for (int i = 0; i < this.sourceModel.EtBranchCount(); i++)
				{
					EventNode branch = this.sourceModel.GetEtBranch(i);
					// Only branches with ParentIndex -1 are listed, so each tree appears once; for
					// branches 0 (root), 1 (parent 0) and 2 (root), rows appear for 0 and 2.
					if (branch.ParentIndex == -1)
					{
						ListViewItem eventTreeItem = this.eventTreeList.Items.Add(branch.Name);
						ObjectSlot eventTreeSlot = new ObjectSlot(
							FaultTreeModel.ObjectType.ETBRANCH,
							this.sourceModel, i, -1, -1);
						eventTreeItem.Tag = eventTreeSlot;
						eventTreeItem.SubItems.Add(branch.Description);
						eventTreesFound = true;
					}
				}
				this.eventTreeList.EndUpdate();
			}
		}
		if (section == 0 || section == 4)
		{
			if (this.mode == AnalysisState.SearchMode.Rbd)
			{
				this.rbdBlockList.BeginUpdate();
				this.rbdBlockList.Items.Clear();
				// Runs on both models before the loop, which reads IsVisible on blocks of each.
				TreeViewBuilder.AssignDepths(this.sourceModel);
				TreeViewBuilder.AssignDepths(this.targetModel);
				for (int i = 0; i < this.sourceModel.RbdBlockCount(); i++)
				{
					ComponentRecord block = this.sourceModel.GetRbdBlock(i);
					if (block.IsVisible)
					{
						// A visible source block is offered only if the target has a block of the
						// same name that is not visible. For example, a name FindRbdBlock cannot
						// find (-1) is skipped, and so is one already visible in the target.
						int targetIndex = this.targetModel.FindRbdBlock(block.Name);
						if (targetIndex != -1)
						{
							ComponentRecord targetBlock = this.targetModel.GetRbdBlock(targetIndex);
							if (!targetBlock.IsVisible)
							{
								ListViewItem blockItem = this.rbdBlockList.Items.Add(block.Name);
								ObjectSlot blockSlot = new ObjectSlot(
									FaultTreeModel.ObjectType.RBDBLOCK,
									this.sourceModel, i, -1, -1);
								blockItem.Tag = blockSlot;
								blockItem.SubItems.Add(block.Title);
								blocksFound = true;
							}
						}
					}
				}
				this.rbdBlockList.EndUpdate();
			}
		}
		// Tabs are pruned only on a full fill, so in FaultTree mode the blocks tab is always
		// removed and in Rbd mode the gates and event-tree tabs are.
		if (section == 0)
		{
			if (!gatesFound)
			{
				this.tabControl.TabPages.Remove(this.gatesTab);
			}
			if (!eventTreesFound)
			{
				this.tabControl.TabPages.Remove(this.eventTreesTab);
			}
			if (!blocksFound)
			{
				this.tabControl.TabPages.Remove(this.rbdBlocksTab);
			}
		}
	}

	private void okButton_Click(object sender, System.EventArgs e)
	{
		// Clearing first makes each list hold only the rows selected at this click, with nothing
		// left over from an earlier OK.
		this.gateSelection.Clear();
		this.eventTreeSelection.Clear();
		this.rbdBlockSelection.Clear();
		// Lists not filled for the mode have no items, so looping over all three is harmless;
		// slots are added in the list's sorted display order, not source index order.
		for (int i = 0; i < this.gateList.Items.Count; i++)
		{
			if (this.gateList.Items[i].Selected)
			{
				ObjectSlot gateSlot = (ObjectSlot)this.gateList.Items[i].Tag;
				this.gateSelection.Add(gateSlot);
			}
		}
		for (int i = 0; i < this.eventTreeList.Items.Count; i++)
		{
			if (this.eventTreeList.Items[i].Selected)
			{
				ObjectSlot eventTreeSlot = (ObjectSlot)this.eventTreeList.Items[i].Tag;
				this.eventTreeSelection.Add(eventTreeSlot);
			}
		}
		for (int i = 0; i < this.rbdBlockList.Items.Count; i++)
		{
			if (this.rbdBlockList.Items[i].Selected)
			{
				ObjectSlot blockSlot = (ObjectSlot)this.rbdBlockList.Items[i].Tag;
				this.rbdBlockSelection.Add(blockSlot);
			}
		}
		DialogResult = DialogResult.OK;
	}

	private void FTETAppendSelectionForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
	{
		if (this.mode == AnalysisState.SearchMode.Rbd)
		{
			HelpLauncher.ShowHelp("Appending_RBD_Structures.htm");
		}
		else
		{
			HelpLauncher.ShowHelp("FTET_Append_Form.htm");
		}

	}

	/// <summary>
	/// Setting Cancel suppresses the default help-cursor mode and opens the same topic the F1
	/// handler would.
	/// </summary>
	private void FTETAppendSelectionForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		e.Cancel = true;
		if (this.mode == AnalysisState.SearchMode.Rbd)
		{
			HelpLauncher.ShowHelp("Appending_RBD_Structures.htm");
		}
		else
		{
			HelpLauncher.ShowHelp("FTET_Append_Form.htm");
		}

	}
}
