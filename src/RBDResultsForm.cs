/*
 * Shows reliability block diagram results for one chosen block in a modal dialog, and lets the
 * user save the shown table as a CSV file. The upper list offers blocks at the system or
 * sub-system level. The lower list shows one of four result sections (summary, importance, cut
 * sets, appearance) for the block whose index is held in model.MaxItems. Every view choice is
 * written to the FaultTreeModel, and RefreshControls rebuilds one numbered part of the form from
 * that model state. The updating flag is raised during each rebuild, so the event handlers ignore
 * changes the form makes to its own controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

class RBDResultsForm : Form
	{
		IContainer components;
		private SplitContainer splitContainer1;
		private ListView selectionList;
		private GroupBox groupBox1;
		private RadioButton systemSelection;
		private RadioButton subSystemSelection;
		private TextBox filter;
		private Label filterLabel;
		private Button detailsButton;
		private Button button1;
		private CheckBox showExpandedSets;
		private ListView resultsList;
		private GroupBox resultsGroupBox;
		private RadioButton appearanceResults;
		private RadioButton summaryResults;
		private RadioButton cutSetsResults;
		private RadioButton importanceResults;
		private CheckBox showCutSetImportance;
		private CheckBox showFrequency;
		private ComboBox displayedSetsCombo;
		private Label message;
		private Button button4;
		/// <summary>
		/// Holds both the results and every view setting this form uses; the handlers write choices
		/// here and RefreshControls reads them back, so the settings live on the model rather than
		/// on the form.
		/// </summary>
		FaultTreeModel model;
		/// <summary>
		/// True while RefreshControls runs. Each handler returns at once when it is set, so setting
		/// Checked, Selected or SelectedIndex from code does not start a nested rebuild.
		/// </summary>
		private bool updating;
		/// <summary>
		/// Trimmed text of the filter box. It is passed to AnalysisState.MatchesNameFilter for
		/// every row of the cut set, appearance and importance views, and it starts empty.
		/// </summary>
		string eventFilter;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: a horizontal split with the block list above and the results, filter
		/// and buttons below. The two level radios share subSystemSelection_CheckedChanged and all
		/// four section radios share importanceResults_CheckedChanged. button1 closes the dialog
		/// through its Cancel DialogResult.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.selectionList = new System.Windows.Forms.ListView();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.systemSelection = new System.Windows.Forms.RadioButton();
			this.subSystemSelection = new System.Windows.Forms.RadioButton();
			this.message = new System.Windows.Forms.Label();
			this.filter = new System.Windows.Forms.TextBox();
			this.filterLabel = new System.Windows.Forms.Label();
			this.detailsButton = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.showExpandedSets = new System.Windows.Forms.CheckBox();
			this.resultsGroupBox = new System.Windows.Forms.GroupBox();
			this.button4 = new System.Windows.Forms.Button();
			this.displayedSetsCombo = new System.Windows.Forms.ComboBox();
			this.appearanceResults = new System.Windows.Forms.RadioButton();
			this.summaryResults = new System.Windows.Forms.RadioButton();
			this.cutSetsResults = new System.Windows.Forms.RadioButton();
			this.importanceResults = new System.Windows.Forms.RadioButton();
			this.resultsList = new System.Windows.Forms.ListView();
			this.showCutSetImportance = new System.Windows.Forms.CheckBox();
			this.showFrequency = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.resultsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel1.Controls.Add(this.selectionList);
			this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel2.Controls.Add(this.message);
			this.splitContainer1.Panel2.Controls.Add(this.filter);
			this.splitContainer1.Panel2.Controls.Add(this.filterLabel);
			this.splitContainer1.Panel2.Controls.Add(this.detailsButton);
			this.splitContainer1.Panel2.Controls.Add(this.button1);
			this.splitContainer1.Panel2.Controls.Add(this.showExpandedSets);
			this.splitContainer1.Panel2.Controls.Add(this.resultsGroupBox);
			this.splitContainer1.Size = new System.Drawing.Size(601, 472);
			this.splitContainer1.SplitterDistance = 179;
			this.splitContainer1.TabIndex = 1;
			// 
			// selectionList
			// 
			this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.selectionList.FullRowSelect = true;
			this.selectionList.HideSelection = false;
			this.selectionList.Location = new System.Drawing.Point(12, 45);
			this.selectionList.MultiSelect = false;
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new System.Drawing.Size(577, 125);
			this.selectionList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.selectionList.TabIndex = 1;
			this.selectionList.UseCompatibleStateImageBehavior = false;
			this.selectionList.View = System.Windows.Forms.View.Details;
			this.selectionList.SelectedIndexChanged += new System.EventHandler(this.selectionList_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.systemSelection);
			this.groupBox1.Controls.Add(this.subSystemSelection);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(595, 173);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Selection";
			// 
			// systemSelection
			// 
			this.systemSelection.AutoSize = true;
			this.systemSelection.Location = new System.Drawing.Point(10, 19);
			this.systemSelection.Name = "systemSelection";
			this.systemSelection.Size = new System.Drawing.Size(59, 17);
			this.systemSelection.TabIndex = 0;
			this.systemSelection.TabStop = true;
			this.systemSelection.Text = "System";
			this.systemSelection.UseVisualStyleBackColor = true;
			this.systemSelection.CheckedChanged += new System.EventHandler(this.subSystemSelection_CheckedChanged);
			// 
			// subSystemSelection
			// 
			this.subSystemSelection.AutoSize = true;
			this.subSystemSelection.Location = new System.Drawing.Point(78, 19);
			this.subSystemSelection.Name = "subSystemSelection";
			this.subSystemSelection.Size = new System.Drawing.Size(79, 17);
			this.subSystemSelection.TabIndex = 1;
			this.subSystemSelection.TabStop = true;
			this.subSystemSelection.Text = "Sub-system";
			this.subSystemSelection.UseVisualStyleBackColor = true;
			this.subSystemSelection.CheckedChanged += new System.EventHandler(this.subSystemSelection_CheckedChanged);
			// 
			// message
			// 
			this.message.AutoSize = true;
			this.message.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.message.Location = new System.Drawing.Point(125, 263);
			this.message.Name = "message";
			this.message.Size = new System.Drawing.Size(50, 13);
			this.message.TabIndex = 7;
			this.message.Text = "Message";
			// 
			// filter
			// 
			this.filter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.filter.Location = new System.Drawing.Point(106, 217);
			this.filter.Name = "filter";
			this.filter.Size = new System.Drawing.Size(405, 20);
			this.filter.TabIndex = 4;
			this.filter.TextChanged += new System.EventHandler(this.filter_TextChanged);
			// 
			// filterLabel
			// 
			this.filterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.filterLabel.Location = new System.Drawing.Point(13, 219);
			this.filterLabel.Name = "filterLabel";
			this.filterLabel.Size = new System.Drawing.Size(90, 13);
			this.filterLabel.TabIndex = 3;
			this.filterLabel.Text = "Event filter:";
			this.filterLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// detailsButton
			// 
			this.detailsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.detailsButton.Location = new System.Drawing.Point(12, 258);
			this.detailsButton.Name = "detailsButton";
			this.detailsButton.Size = new System.Drawing.Size(75, 23);
			this.detailsButton.TabIndex = 5;
			this.detailsButton.Text = "Details...";
			this.detailsButton.UseVisualStyleBackColor = true;
			this.detailsButton.Click += new System.EventHandler(this.detailsButton_Click);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(514, 258);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 6;
			this.button1.Text = "Close";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// showExpandedSets
			// 
			this.showExpandedSets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.showExpandedSets.AutoSize = true;
			this.showExpandedSets.Location = new System.Drawing.Point(13, 192);
			this.showExpandedSets.Name = "showExpandedSets";
			this.showExpandedSets.Size = new System.Drawing.Size(84, 17);
			this.showExpandedSets.TabIndex = 2;
			this.showExpandedSets.Text = "Expand sets";
			this.showExpandedSets.UseVisualStyleBackColor = true;
			this.showExpandedSets.CheckedChanged += new System.EventHandler(this.showExpandedSets_CheckedChanged);
			// 
			// resultsGroupBox
			// 
			this.resultsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resultsGroupBox.Controls.Add(this.button4);
			this.resultsGroupBox.Controls.Add(this.displayedSetsCombo);
			this.resultsGroupBox.Controls.Add(this.appearanceResults);
			this.resultsGroupBox.Controls.Add(this.summaryResults);
			this.resultsGroupBox.Controls.Add(this.cutSetsResults);
			this.resultsGroupBox.Controls.Add(this.importanceResults);
			this.resultsGroupBox.Controls.Add(this.resultsList);
			this.resultsGroupBox.Controls.Add(this.showCutSetImportance);
			this.resultsGroupBox.Controls.Add(this.showFrequency);
			this.resultsGroupBox.Location = new System.Drawing.Point(3, 3);
			this.resultsGroupBox.Name = "resultsGroupBox";
			this.resultsGroupBox.Size = new System.Drawing.Size(595, 247);
			this.resultsGroupBox.TabIndex = 0;
			this.resultsGroupBox.TabStop = false;
			this.resultsGroupBox.Text = "Results";
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(483, 15);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(103, 23);
			this.button4.TabIndex = 11;
			this.button4.Text = "Save Results...";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// displayedSetsCombo
			// 
			this.displayedSetsCombo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.displayedSetsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.displayedSetsCombo.FormattingEnabled = true;
			this.displayedSetsCombo.Location = new System.Drawing.Point(460, 185);
			this.displayedSetsCombo.MaxDropDownItems = 16;
			this.displayedSetsCombo.Name = "displayedSetsCombo";
			this.displayedSetsCombo.Size = new System.Drawing.Size(126, 21);
			this.displayedSetsCombo.TabIndex = 10;
			this.displayedSetsCombo.SelectedIndexChanged += new System.EventHandler(this.displayedSetsCombo_SelectedIndexChanged);
			// 
			// appearanceResults
			// 
			this.appearanceResults.AutoSize = true;
			this.appearanceResults.Location = new System.Drawing.Point(264, 21);
			this.appearanceResults.Name = "appearanceResults";
			this.appearanceResults.Size = new System.Drawing.Size(83, 17);
			this.appearanceResults.TabIndex = 3;
			this.appearanceResults.TabStop = true;
			this.appearanceResults.Text = "Appearance";
			this.appearanceResults.UseVisualStyleBackColor = true;
			this.appearanceResults.CheckedChanged += new System.EventHandler(this.importanceResults_CheckedChanged);
			// 
			// summaryResults
			// 
			this.summaryResults.AutoSize = true;
			this.summaryResults.Location = new System.Drawing.Point(10, 21);
			this.summaryResults.Name = "summaryResults";
			this.summaryResults.Size = new System.Drawing.Size(68, 17);
			this.summaryResults.TabIndex = 0;
			this.summaryResults.TabStop = true;
			this.summaryResults.Text = "Summary";
			this.summaryResults.UseVisualStyleBackColor = true;
			this.summaryResults.CheckedChanged += new System.EventHandler(this.importanceResults_CheckedChanged);
			// 
			// cutSetsResults
			// 
			this.cutSetsResults.AutoSize = true;
			this.cutSetsResults.Location = new System.Drawing.Point(186, 21);
			this.cutSetsResults.Name = "cutSetsResults";
			this.cutSetsResults.Size = new System.Drawing.Size(63, 17);
			this.cutSetsResults.TabIndex = 2;
			this.cutSetsResults.TabStop = true;
			this.cutSetsResults.Text = "Cut sets";
			this.cutSetsResults.UseVisualStyleBackColor = true;
			this.cutSetsResults.CheckedChanged += new System.EventHandler(this.importanceResults_CheckedChanged);
			// 
			// importanceResults
			// 
			this.importanceResults.AutoSize = true;
			this.importanceResults.Location = new System.Drawing.Point(94, 21);
			this.importanceResults.Name = "importanceResults";
			this.importanceResults.Size = new System.Drawing.Size(78, 17);
			this.importanceResults.TabIndex = 1;
			this.importanceResults.TabStop = true;
			this.importanceResults.Text = "Importance";
			this.importanceResults.UseVisualStyleBackColor = true;
			this.importanceResults.CheckedChanged += new System.EventHandler(this.importanceResults_CheckedChanged);
			// 
			// resultsList
			// 
			this.resultsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resultsList.FullRowSelect = true;
			this.resultsList.HideSelection = false;
			this.resultsList.Location = new System.Drawing.Point(9, 44);
			this.resultsList.Name = "resultsList";
			this.resultsList.Size = new System.Drawing.Size(577, 136);
			this.resultsList.TabIndex = 1;
			this.resultsList.UseCompatibleStateImageBehavior = false;
			this.resultsList.View = System.Windows.Forms.View.Details;
			// 
			// showCutSetImportance
			// 
			this.showCutSetImportance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.showCutSetImportance.AutoSize = true;
			this.showCutSetImportance.Location = new System.Drawing.Point(144, 189);
			this.showCutSetImportance.Name = "showCutSetImportance";
			this.showCutSetImportance.Size = new System.Drawing.Size(143, 17);
			this.showCutSetImportance.TabIndex = 4;
			this.showCutSetImportance.Text = "Show cut set importance";
			this.showCutSetImportance.UseVisualStyleBackColor = true;
			this.showCutSetImportance.CheckedChanged += new System.EventHandler(this.showCutSetImportance_CheckedChanged);
			// 
			// showFrequency
			// 
			this.showFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.showFrequency.AutoSize = true;
			this.showFrequency.Location = new System.Drawing.Point(337, 189);
			this.showFrequency.Name = "showFrequency";
			this.showFrequency.Size = new System.Drawing.Size(103, 17);
			this.showFrequency.TabIndex = 5;
			this.showFrequency.Text = "Show frequency";
			this.showFrequency.UseVisualStyleBackColor = true;
			this.showFrequency.CheckedChanged += new System.EventHandler(this.showFrequency_CheckedChanged);
			// 
			// RBDResultsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(601, 472);
			this.Controls.Add(this.splitContainer1);
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RBDResultsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Results Summary";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.RBDResultsForm_HelpButtonClicked);
			this.Load += new System.EventHandler(this.RBDResultsForm_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RBDResultsForm_HelpRequested);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.resultsGroupBox.ResumeLayout(false);
			this.resultsGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}

        public RBDResultsForm(FaultTreeModel model)
		{
			this.InitializeComponent();
			// The controls are built first, then the form is passed to SetFormLanguage together
			// with them.
			Calbezo.Reporting.Service.SetFormLanguage(this, false);
			this.model = model;
			this.eventFilter = "";
		}

        private void RBDResultsForm_Load(object sender, EventArgs e)
		{
			// Part 0 rebuilds every part of the form once, including choosing which block to show.
			this.RefreshControls(0);
		}

		/// <summary>
		/// Rebuilds part of the form from model state. Part 0 does everything, and it alone picks
		/// the block and loads the check boxes. Part 1 is the block list, 2 the results list, 3
		/// which controls are enabled or visible, 4 the level radios, 5 the section radios and
		/// results title, and 6 the set-limit combo. Handlers call only the parts their change
		/// touches; for example, a new section needs parts 2 and 3.
		/// </summary>
		private void RefreshControls(int part)
		{
			this.updating = true;
			if (part == 0)
			{
				// Starts from the single object selected elsewhere. When that is not a valid RBD
				// block, it falls back to the root block. When there is no root either, MaxItems
				// and SystemLevel keep their previous values.
				ObjectSlot slot = StartupManager.GetSingleSelectedObject();
				if (slot.Kind != FaultTreeModel.ObjectType.RBDBLOCK || slot.Index == -1)
				{
					if (this.model.RootBlockIndex != -1)
					{
						slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, this.model, this.model.RootBlockIndex, -1, -1);
					}
				}
				if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK && slot.Index != -1)
				{
					// MaxItems serves here as the index of the block whose results are shown.
					this.model.MaxItems = slot.Index;
					ComponentRecord selectedBlock = this.model.GetRbdBlock(slot.Index);
					// A block with Depth -1 counts as system level, and any other depth counts as
					// sub-system; the block list filters by the same rule.
					if (selectedBlock.Depth == -1)
					{
						this.model.SystemLevel = AnalysisState.SystemLevel.System;
					}
					else
					{
						this.model.SystemLevel = AnalysisState.SystemLevel.SubSystem;
					}
				}
				// The three check boxes map to ShowDetails (cut set importance), ShowPreview
				// (expanded sets) and ShowThumbnails (frequency).
				this.showCutSetImportance.Checked = this.model.ShowDetails;
				this.showExpandedSets.Checked = this.model.ShowPreview;
				this.showFrequency.Checked = this.model.ShowThumbnails;
				// Clears the placeholder text the label gets in InitializeComponent.
				this.message.Text = "";
			}
			if (part == 0 || part == 1)
			{
				this.selectionList.BeginUpdate();
				this.selectionList.Items.Clear();
				List<ListViewItem> list = new List<ListViewItem>();
				this.selectionList.Columns.Clear();
				this.selectionList.Columns.Add(Translator.Translate("Block ID"), 100);
				this.selectionList.Columns.Add(Translator.Translate("Description"), 300);
				// Only collapsed pseudo gates with a valid Row are listed, and only those whose
				// block matches the current level. Tag keeps the block index (Row), so the list's
				// ascending name sort does not lose the link to the block.
				for (int i = 0; i < this.model.RbdPseudoGateCount(); i++)
				{
					Block block = this.model.GetRbdPseudoGate(i);
					if (block.IsCollapsed && block.Row != -1)
					{
						ComponentRecord component = this.model.GetRbdBlock(block.Row);
						if ((this.model.SystemLevel == AnalysisState.SystemLevel.System && component.Depth == -1) || (this.model.SystemLevel == AnalysisState.SystemLevel.SubSystem && component.Depth != -1))
						{
							ListViewItem listViewItem = new ListViewItem(component.Name);
							listViewItem.SubItems.Add(component.Title);
							listViewItem.Tag = block.Row;
							list.Add(listViewItem);
						}
					}
				}
				// Items are gathered first and then added in one AddRange call inside
				// BeginUpdate/EndUpdate.
				ListViewItem[] array = new ListViewItem[list.Count];
				for (int j = 0; j < list.Count; j++)
				{
					array[j] = list[j];
				}
				this.selectionList.Items.AddRange(array);
				// Reselects the row whose block index equals MaxItems. If that block is not at the
				// current level, no row is selected, but MaxItems is left as it is.
				for (int k = 0; k < this.selectionList.Items.Count; k++)
				{
					if (this.model.MaxItems == (int)this.selectionList.Items[k].Tag)
					{
						this.selectionList.Items[k].Selected = true;
					}
				}
				if (this.selectionList.SelectedItems.Count > 0)
				{
					this.selectionList.SelectedItems[0].EnsureVisible();
				}
				this.selectionList.EndUpdate();
			}
			if (part == 0 || part == 2)
			{
				this.resultsList.BeginUpdate();
				this.resultsList.Items.Clear();
				string text = "";
				string text2 = "";
				string text3 = "";
				// Unit suffixes are added only when SnapToGuides is false. text goes on rates and
				// intensities, text2 on mean times (the time base of the rate unit), and text3 on
				// repair time.
				if (!this.model.SnapToGuides)
				{
					text = " " + AnalysisState.RateUnitLabel(this.model.RateUnit);
					text2 = " " + AnalysisState.TimeBaseLabel(this.model.RateUnit);
					text3 = " " + AnalysisState.TimeUnitLabel(this.model.TimeUnit);
				}
				// The pseudo gate at position MaxItems gives, through its Level, the index of the
				// pseudo gate whose results are read. When MaxItems is -1 or out of range,
				// resultIndex stays -1, and every section then leaves the list with no columns and
				// no rows.
				int resultIndex = -1;
				if (this.model.MaxItems != -1 && this.model.MaxItems < this.model.RbdPseudoGateCount())
				{
					Block selectedLamp = this.model.GetRbdPseudoGate(this.model.MaxItems);
					resultIndex = selectedLamp.Level;
				}
				if (this.model.ReportSection2 == AnalysisState.ReportSection.Summary)
				{
					this.resultsList.Columns.Clear();
					if (resultIndex != -1 && resultIndex < this.model.RbdPseudoGateCount())
					{
						Block resultBlock = this.model.GetRbdPseudoGate(resultIndex);
						this.resultsList.Columns.Add(Translator.Translate("Parameter"), 120);
						this.resultsList.Columns.Add(Translator.Translate("Point Value"), 120);
						TableDefinition table = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.RbdResults);
						// Each summary row takes its label from the RbdResults table by field
						// number and its value from the result block's Layout.
						ListViewItem listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(7));
						listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Unavailability, true));
						listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(8));
						listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.FailureFrequency, true) + text);
						listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(9));
						listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.ConditionalFailureIntensity, true) + text);
						listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(10));
						listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Unreliability, true));
						listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(14));
						listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Availability, true));
						listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(18));
						// A mean time of zero or less is shown as the translated "Not calculated"
						// note instead of a number; MTTF and MTTR below follow the same rule.
						if (resultBlock.Layout.Mtbf > 0.0)
						{
							listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Mtbf, true) + text2);
						}
						else
						{
							listViewItem2.SubItems.Add(Translator.Translate("Not calculated"));
						}
						listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(16));
						if (resultBlock.Layout.Mttf > 0.0)
						{
							listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Mttf, true) + text2);
						}
						else
						{
							listViewItem2.SubItems.Add(Translator.Translate("Not calculated"));
						}
						listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(17));
						if (resultBlock.Layout.Mttr > 0.0)
						{
							listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Mttr, true) + text3);
						}
						else
						{
							listViewItem2.SubItems.Add(Translator.Translate("Not calculated"));
						}
						listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(19));
						listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.MeanTimeToFirstFailure, true) + text2);
						listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(27));
						listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.ExpectedFailures, true));
						listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(15));
						listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.SteadyStateUnavailability, true));
						listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(26));
						listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.ConditionalFailureIntensity, true) + text);
						// The importance row appears only when the Layout reports HasImportance.
						if (resultBlock.Layout.HasImportance)
						{
							listViewItem2 = this.resultsList.Items.Add(table.GetFieldLabel(21));
							listViewItem2.SubItems.Add(ValueConverter.FormatNumberWithSettings(resultBlock.Layout.ImportanceValue, true));
						}
						listViewItem2 = this.resultsList.Items.Add(Translator.Translate("Used method"));
						listViewItem2.SubItems.Add(AnalysisState.GetMethodLabel(resultBlock.Layout.Method));
						listViewItem2 = this.resultsList.Items.Add(Translator.Translate("Number of compact sets"));
						// When the Start group's IsEnabled flag is set, the label for the Parallel
						// mode is shown in place of a count of its entries.
						if (resultBlock.Start.IsEnabled)
						{
							listViewItem2.SubItems.Add(AnalysisState.ProbabilityModeLabel(AnalysisState.EventState.Parallel));
						}
						else
						{
							listViewItem2.SubItems.Add(ValueConverter.FormatInteger(resultBlock.Start.Entries.Count));
						}
						// The expanded-set count row appears only when OptionNu is set. This
						// matches the views below, which read End only under that option.
						if (this.model.OptionNu)
						{
							listViewItem2 = this.resultsList.Items.Add(Translator.Translate("Number of expanded sets"));
							if (resultBlock.End.IsEnabled)
							{
								listViewItem2.SubItems.Add(AnalysisState.ProbabilityModeLabel(AnalysisState.EventState.Parallel));
							}
							else
							{
								listViewItem2.SubItems.Add(ValueConverter.FormatInteger(resultBlock.End.Entries.Count));
							}
						}
					}
				}
				else if (this.model.ReportSection2 == AnalysisState.ReportSection.CutSets)
				{
					// Caps the rows shown at 1,000, 10,000 or 100,000 for the Top limits, and at
					// 10,000,000 for any other setting.
					int maxSets = 10000000;
					if (this.model.DisplayedSetsLimit == AnalysisState.CutSetLimit.Top1000)
					{
						maxSets = 1000;
					}
					else if (this.model.DisplayedSetsLimit == AnalysisState.CutSetLimit.Top10000)
					{
						maxSets = 10000;
					}
					else if (this.model.DisplayedSetsLimit == AnalysisState.CutSetLimit.Top100000)
					{
						maxSets = 100000;
					}
					this.resultsList.Columns.Clear();
					if (resultIndex != -1 && resultIndex < this.model.RbdPseudoGateCount())
					{
						Block resultBlock = this.model.GetRbdPseudoGate(resultIndex);
						this.resultsList.Columns.Add(Translator.Translate("No."), 60);
						// The value column shows importance when ShowDetails is set and a raw
						// value otherwise, each either as w (frequency, ShowThumbnails) or as Q.
						// Only the raw w header carries the rate unit.
						if (this.model.ShowDetails)
						{
							if (this.model.ShowThumbnails)
							{
								this.resultsList.Columns.Add(Translator.Translate("w Importance"), 120);
							}
							else
							{
								this.resultsList.Columns.Add(Translator.Translate("Q Importance"), 120);
							}
						}
						else if (this.model.ShowThumbnails)
						{
							this.resultsList.Columns.Add(Translator.Translate("w") + text, 120);
						}
						else
						{
							this.resultsList.Columns.Add(Translator.Translate("Q"), 120);
						}
						this.resultsList.Columns.Add(Translator.Translate("Minimal cut set"), 340);
						ElementGroup sets;
                        // Expanded sets (End) are read only when both ShowPreview and OptionNu are
                        // set; otherwise the compact sets (Start) are read.
                        if (this.model.ShowPreview && this.model.OptionNu)
                        {
							sets = resultBlock.End;
						}
						else
						{
							sets = resultBlock.Start;
						}
						double totalUnavailability = resultBlock.Layout.Unavailability;
						double totalFrequency = resultBlock.Layout.FailureFrequency;
						// setNumber is the position in the full set list, so filtered-out sets
						// leave gaps: if sets 1 and 2 fail the filter, the first row reads 3. The
						// cap counts rows already shown, and the loop still walks every entry
						// after the cap is reached.
						for (int k = 0; k < sets.Entries.Count; k++)
						{
							int setNumber = k + 1;
							GroupItem cutSet = sets.Entries[k];
							if (AnalysisState.MatchesNameFilter(this.model, cutSet, this.eventFilter, false, AnalysisState.SearchMode.Rbd) && this.resultsList.Items.Count < maxSets)
							{
								ListViewItem listViewItem3 = this.resultsList.Items.Add(setNumber.ToString());
								MarkovRate rate = AnalysisState.ComputeGroupedTotalsAlt(this.model, cutSet);
								// Importance is this set's share of the block total: rate.Value
								// over FailureFrequency in frequency mode, otherwise
								// rate.Numerator over Unavailability. For example, 2e-4 over 1e-3
								// gives 0.2. A zero total leaves the value at 0.
								if (this.model.ShowDetails)
								{
									double importance = 0.0;
									if (this.model.ShowThumbnails)
									{
										if (totalFrequency != 0.0)
                                        {
											importance = rate.Value / totalFrequency;
										}
                                    }
									else if (totalUnavailability != 0.0)
									{
										importance = rate.Numerator / totalUnavailability;
									}
									listViewItem3.SubItems.Add(ValueConverter.FormatNumberWithSettings(importance, true));
								}
								else if (this.model.ShowThumbnails)
								{
									listViewItem3.SubItems.Add(ValueConverter.FormatNumberWithSettings(rate.Value, true));
								}
								else
								{
									listViewItem3.SubItems.Add(ValueConverter.FormatNumberWithSettings(rate.Numerator, true));
								}
								listViewItem3.SubItems.Add(AnalysisState.BuildJoinedText(this.model, cutSet, false, AnalysisState.SearchMode.Rbd, TableDefinition.LengthLimit.Limited));
								// The cut set kept in Tag is what detailsButton_Click opens.
								listViewItem3.Tag = cutSet;
							}
						}
					}
				}
				else if (this.model.ReportSection2 == AnalysisState.ReportSection.Appearance)
				{
					this.resultsList.Columns.Clear();
					if (resultIndex != -1 && resultIndex < this.model.RbdPseudoGateCount())
					{
						Block resultBlock = this.model.GetRbdPseudoGate(resultIndex);
						this.resultsList.Columns.Add(Translator.Translate("Event ID"), 120);
						this.resultsList.Columns.Add(Translator.Translate("Total"), 60);
						// Columns 1 to 10 show the first ten entries of each ranked event's Slots
						// array, so Slots must hold at least ten entries.
						this.resultsList.Columns.Add("1", 60);
						this.resultsList.Columns.Add("2", 60);
						this.resultsList.Columns.Add("3", 60);
						this.resultsList.Columns.Add("4", 60);
						this.resultsList.Columns.Add("5", 60);
						this.resultsList.Columns.Add("6", 60);
						this.resultsList.Columns.Add("7", 60);
						this.resultsList.Columns.Add("8", 60);
						this.resultsList.Columns.Add("9", 60);
						this.resultsList.Columns.Add("10", 60);
						ElementGroup sets;
						if (this.model.OptionNu && this.model.ShowPreview)
						{
							sets = resultBlock.End;
						}
						else
						{
							sets = resultBlock.Start;
						}
						// Each ranked event index is wrapped in a one-index GroupItem, so the same
						// name filter used for cut sets applies to single events. Tag keeps the
						// event index as an int for the details dialog.
						List<SlotTable> rankedEvents = AnalysisState.RankEventsByOccurrence(this.model, sets, AnalysisState.SearchMode.Rbd);
						for (int l = 0; l < rankedEvents.Count; l++)
						{
							GroupItem single = new GroupItem();
							single.Indices.Add(rankedEvents[l].CurrentSlot);
							if (AnalysisState.MatchesNameFilter(this.model, single, this.eventFilter, false, AnalysisState.SearchMode.Rbd))
							{
								ListViewItem listViewItem4 = this.resultsList.Items.Add(AnalysisState.FormatAlternateOperandLabel(this.model, rankedEvents[l].CurrentSlot, false));
								listViewItem4.SubItems.Add(ValueConverter.FormatInteger(rankedEvents[l].Count));
								for (int m = 0; m < 10; m++)
								{
									listViewItem4.SubItems.Add(ValueConverter.FormatInteger(rankedEvents[l].Slots[m]));
								}
								listViewItem4.Tag = rankedEvents[l].CurrentSlot;
							}
						}
					}
				}
				else if (this.model.ReportSection2 == AnalysisState.ReportSection.Importance)
				{
					this.resultsList.Columns.Clear();
					if (resultIndex != -1 && resultIndex < this.model.RbdPseudoGateCount())
					{
						Block resultBlock = this.model.GetRbdPseudoGate(resultIndex);
						bool cached = false;
						// Importance measures are cached on the model's BlockImportance group,
						// keyed by block index (Index) and the expanded-sets choice (IsChecked). A
						// change in either one clears the group and recomputes it.
						ChannelGroup cache = this.model.NodeTemplatesValue.BlockImportance;
						this.resultsList.Columns.Add(Translator.Translate("Event ID"), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.Birnbaum), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.Criticality), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.FussellVesely), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.BarlowProschan), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.RiskAchievement), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.RiskReduction), 120);
						ElementGroup sets;
						if (this.model.OptionNu && this.model.ShowPreview)
						{
							sets = resultBlock.End;
						}
						else
						{
							sets = resultBlock.Start;
						}
						if (this.model.NodeTemplatesValue.BlockImportance.Index == this.model.MaxItems && this.model.NodeTemplatesValue.BlockImportance.IsChecked == this.model.ShowPreview)
						{
							cached = true;
						}
						if (!cached)
						{
							cache.Children.Clear();
							// ShowMessage repaints the label at once, so the note stays visible
							// while GetSensitivityMeasures runs on this thread; the note is
							// cleared afterwards.
							this.ShowMessage(Translator.Translate("Determining importance values"));
							cache.Children = AnalysisState.GetSensitivityMeasures(sets);
							this.ShowMessage("");
							// The key is stored only after the measures are filled in, so the next
							// rebuild for the same block and set choice reuses them.
							cache.Index = this.model.MaxItems;
							cache.IsChecked = this.model.ShowPreview;
						}
						for (int n = 0; n < cache.Children.Count; n++)
						{
							GroupItem single = new GroupItem();
							single.Indices.Add(cache.Children[n].Index);
							if (AnalysisState.MatchesNameFilter(this.model, single, this.eventFilter, false, AnalysisState.SearchMode.Rbd))
							{
								ListViewItem listViewItem5 = this.resultsList.Items.Add(AnalysisState.FormatAlternateOperandLabel(this.model, cache.Children[n].Index, false));
								// Metric fields map to columns out of numeric order: Birnbaum uses
								// Metric2, criticality Metric5, Fussell-Vesely Metric1,
								// Barlow-Proschan Metric3, risk achievement Metric8 and risk
								// reduction Metric7. Keep this order in step with the headers
								// added above.
								listViewItem5.SubItems.Add(ValueConverter.FormatNumberWithSettings(cache.Children[n].Metric2, true));
								listViewItem5.SubItems.Add(ValueConverter.FormatNumberWithSettings(cache.Children[n].Metric5, true));
								listViewItem5.SubItems.Add(ValueConverter.FormatNumberWithSettings(cache.Children[n].Metric1, true));
								listViewItem5.SubItems.Add(ValueConverter.FormatNumberWithSettings(cache.Children[n].Metric3, true));
								listViewItem5.SubItems.Add(ValueConverter.FormatNumberWithSettings(cache.Children[n].Metric8, true));
								listViewItem5.SubItems.Add(ValueConverter.FormatNumberWithSettings(cache.Children[n].Metric7, true));
								listViewItem5.Tag = cache.Children[n].Index;
							}
						}
					}
				}
				if (this.resultsList.SelectedItems.Count > 0)
				{
					this.resultsList.SelectedItems[0].EnsureVisible();
				}
				this.resultsList.EndUpdate();
			}
			if (part == 0 || part == 3)
			{
				// Summary rows carry no Tag and are not filtered, so Details and the filter box
				// are disabled there. The cut-set options show only in the cut set view, and
				// expanded sets can be chosen only when OptionNu is set.
				if (this.model.ReportSection2 == AnalysisState.ReportSection.Summary)
				{
					this.detailsButton.Enabled = false;
				}
				else
				{
					this.detailsButton.Enabled = true;
				}
				if (this.model.ReportSection2 == AnalysisState.ReportSection.Summary)
				{
					this.filter.Enabled = false;
					this.filterLabel.Enabled = false;
				}
				else
				{
					this.filter.Enabled = true;
					this.filterLabel.Enabled = true;
				}
				if (this.model.ReportSection2 == AnalysisState.ReportSection.CutSets)
				{
					this.showCutSetImportance.Visible = true;
					this.displayedSetsCombo.Visible = true;
				}
				else
				{
					this.showCutSetImportance.Visible = false;
					this.displayedSetsCombo.Visible = false;
				}
				if (this.model.ReportSection2 == AnalysisState.ReportSection.CutSets)
				{
					this.showFrequency.Visible = true;
					this.showExpandedSets.Visible = true;
				}
				else
				{
					this.showFrequency.Visible = false;
					this.showExpandedSets.Visible = false;
				}
				if (this.model.OptionNu)
				{
					this.showExpandedSets.Enabled = true;
				}
				else
				{
					this.showExpandedSets.Enabled = false;
				}
			}
			if (part == 0 || part == 4)
			{
				// Sets both level radios from the model; the updating flag stops their shared
				// handler from reacting.
				if (this.model.SystemLevel == AnalysisState.SystemLevel.System)
				{
					this.systemSelection.Checked = true;
				}
				else
				{
					this.systemSelection.Checked = false;
				}
				if (this.model.SystemLevel == AnalysisState.SystemLevel.SubSystem)
				{
					this.subSystemSelection.Checked = true;
				}
				else
				{
					this.subSystemSelection.Checked = false;
				}
			}
			if (part == 0 || part == 5)
			{
				// Sets each section radio from ReportSection2. A section with no radio, such as
				// Correlation, leaves all four unchecked.
				if (this.model.ReportSection2 == AnalysisState.ReportSection.Summary)
				{
					this.summaryResults.Checked = true;
				}
				else
				{
					this.summaryResults.Checked = false;
				}
				if (this.model.ReportSection2 == AnalysisState.ReportSection.Importance)
				{
					this.importanceResults.Checked = true;
				}
				else
				{
					this.importanceResults.Checked = false;
				}
				if (this.model.ReportSection2 == AnalysisState.ReportSection.CutSets)
				{
					this.cutSetsResults.Checked = true;
				}
				else
				{
					this.cutSetsResults.Checked = false;
				}
				if (this.model.ReportSection2 == AnalysisState.ReportSection.Appearance)
				{
					this.appearanceResults.Checked = true;
				}
				else
				{
					this.appearanceResults.Checked = false;
				}
			}
			// The title changes only for a MaxItems within the block count; otherwise the previous
			// title stays.
			if ((part == 0 || part == 5) && this.model.MaxItems != -1 && this.model.MaxItems < this.model.RbdBlockCount())
			{
				this.resultsGroupBox.Text = Translator.Translate("Results for block") + " " + this.model.GetRbdBlock(this.model.MaxItems).Name;
			}
			if (part == 0 || part == 6)
			{
				this.displayedSetsCombo.BeginUpdate();
				this.displayedSetsCombo.Items.Clear();
				// Adds a label for each CutSetLimit value from 0 to the count minus one, so the
				// combo index and the enum value are the same number; the model's current limit is
				// then selected.
				int lastLimit = AnalysisState.CountCutSetLimits() - 1;
				for (int limit = 0; limit <= lastLimit; limit++)
				{
					this.displayedSetsCombo.Items.Add(AnalysisState.CutSetLimitLabel((AnalysisState.CutSetLimit)limit));
				}
				this.displayedSetsCombo.SelectedIndex = (int)this.model.DisplayedSetsLimit;
				this.displayedSetsCombo.EndUpdate();
			}
			this.updating = false;
		}

		private void selectionList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			// Clicking off a row also raises this event, leaving no selection. That case, or a Tag
			// outside the block range, sets MaxItems to -1, which empties the results. Either way
			// the results, the control states, and the section radios and title are rebuilt.
			if (this.selectionList.SelectedItems.Count == 1 && (int)this.selectionList.SelectedItems[0].Tag > -1 && (int)this.selectionList.SelectedItems[0].Tag < this.model.RbdBlockCount())
			{
				this.model.MaxItems = (int)this.selectionList.SelectedItems[0].Tag;
				this.RefreshControls(2);
				this.RefreshControls(3);
				this.RefreshControls(5);
				return;
			}
			this.model.MaxItems = -1;
			this.RefreshControls(2);
			this.RefreshControls(3);
			this.RefreshControls(5);
		}

		private void subSystemSelection_CheckedChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			// Both level radios raise this. The comparison with SystemLevel means only a real
			// change rebuilds the block list, results and control states; MaxItems is kept.
			AnalysisState.SystemLevel level;
			if (this.systemSelection.Checked)
			{
				level = AnalysisState.SystemLevel.System;
			}
			else
			{
				if (!this.subSystemSelection.Checked)
				{
					return;
				}
				level = AnalysisState.SystemLevel.SubSystem;
			}
			if (level != this.model.SystemLevel)
			{
				this.model.SystemLevel = level;
				this.RefreshControls(1);
				this.RefreshControls(2);
				this.RefreshControls(3);
			}
		}

		/// <summary>
		/// All four section radios share this handler. The same pairing of unchecked and checked
		/// events applies, and the comparison with ReportSection2 prevents a second rebuild.
		/// </summary>
		private void importanceResults_CheckedChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			AnalysisState.ReportSection section;
			if (this.summaryResults.Checked)
			{
				section = AnalysisState.ReportSection.Summary;
			}
			else if (this.importanceResults.Checked)
			{
				section = AnalysisState.ReportSection.Importance;
			}
			else if (this.cutSetsResults.Checked)
			{
				section = AnalysisState.ReportSection.CutSets;
			}
			else
			{
				if (!this.appearanceResults.Checked)
				{
					// Returns when no section radio is checked at all.
					return;
				}
				section = AnalysisState.ReportSection.Appearance;
			}
			if (section != this.model.ReportSection2)
			{
				this.model.ReportSection2 = section;
				this.RefreshControls(2);
				this.RefreshControls(3);
			}
		}

		private void showExpandedSets_CheckedChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			// Switches between compact and expanded sets. Only the results list is rebuilt, and
			// the importance cache recomputes because its IsChecked key no longer matches.
			if (this.showExpandedSets.Checked != this.model.ShowPreview)
			{
				this.model.ShowPreview = this.showExpandedSets.Checked;
				this.RefreshControls(2);
			}
		}

		private void showFrequency_CheckedChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			// Switches the cut set values between frequency (w) and unavailability (Q).
			if (this.showFrequency.Checked != this.model.ShowThumbnails)
			{
				this.model.ShowThumbnails = this.showFrequency.Checked;
				this.RefreshControls(2);
			}
		}

		private void showCutSetImportance_CheckedChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			// Switches the cut set column between each set's share of the total and its raw value.
			if (this.showCutSetImportance.Checked != this.model.ShowDetails)
			{
				this.model.ShowDetails = this.showCutSetImportance.Checked;
				this.RefreshControls(2);
			}
		}

		private void RBDResultsForm_HelpRequested(object sender, HelpEventArgs e)
		{
			HelpLauncher.ShowHelp("RBD_Results_Form.htm");
		}

		private void RBDResultsForm_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling keeps the form from entering context-help mode; the help page is opened
			// directly instead.
			e.Cancel = true;
			HelpLauncher.ShowHelp("RBD_Results_Form.htm");
		}

		private void detailsButton_Click(object sender, EventArgs e)
		{
			if (this.updating)
            {
				return;
			}
			// A cut set row's Tag is its GroupItem. Appearance and importance rows keep an int
			// event index, which is wrapped in a one-index GroupItem so the same details dialog
			// can show it. Summary rows have no Tag, so nothing opens for them.
			if (this.model.ReportSection2 == AnalysisState.ReportSection.CutSets)
			{
				if (this.resultsList.SelectedItems.Count == 1 && this.resultsList.SelectedItems[0].Tag != null)
				{
					GroupItem cutSet = (GroupItem)this.resultsList.SelectedItems[0].Tag;
					SetDetailsForm setDetailsForm = new SetDetailsForm(this.model, cutSet, AnalysisState.SearchMode.Rbd);
					setDetailsForm.ShowDialog();
				}
			}
			else if ((this.model.ReportSection2 == AnalysisState.ReportSection.Appearance || this.model.ReportSection2 == AnalysisState.ReportSection.Importance) && this.resultsList.SelectedItems.Count == 1 && this.resultsList.SelectedItems[0].Tag != null)
			{
				int eventIndex = (int)this.resultsList.SelectedItems[0].Tag;
				GroupItem single = new GroupItem();
				single.Indices.Add(eventIndex);
				SetDetailsForm setDetailsForm2 = new SetDetailsForm(this.model, single, AnalysisState.SearchMode.Rbd);
				setDetailsForm2.ShowDialog();
			}
		}

		private void filter_TextChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			// The text is trimmed, so a box holding only spaces filters the same as an empty one.
			// Only the results list is rebuilt.
			this.eventFilter = this.filter.Text.Trim();
			this.RefreshControls(2);
		}

		private void displayedSetsCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			// A SelectedIndex of -1, which the combo can report after its items are cleared, is
			// ignored. Any other index is cast straight to CutSetLimit.
			if (this.displayedSetsCombo.SelectedIndex >= 0)
			{
				this.model.DisplayedSetsLimit = (AnalysisState.CutSetLimit)this.displayedSetsCombo.SelectedIndex;
				this.RefreshControls(2);
			}
		}

		private void ShowMessage(string text)
		{
			this.message.Text = text;
			// Refresh repaints at once because the work that follows runs on the UI thread without
			// returning to the message loop.
			this.message.Refresh();
		}

		/// <summary>
		/// Writes the shown table as CSV in this order: a title line, a blank line, the column
		/// headers joined by commas (not escaped), then one line per row. The chosen folder is
		/// remembered for the next dialog, and any exception is shown in an error dialog.
		/// </summary>
		private void button4_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.InitialDirectory = StartupSettings.CachedProjectLocation;
				saveFileDialog.Filter = "Results data (*.csv)|*.csv|All files (*.*)|*.*";
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.RestoreDirectory = true;
				saveFileDialog.OverwritePrompt = true;
				saveFileDialog.FileName = "";
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					StartupSettings.CachedProjectLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedProjectLocation, saveFileDialog.FileName);
					string fileName = saveFileDialog.FileName;
					StreamWriter streamWriter = new StreamWriter(fileName, false, Encoding.UTF8);
					string text = "";
					// The title names the section, the level and, for a valid MaxItems, the block
					// name. A section with no match leaves only the level part.
					if (this.model.ReportSection2 == AnalysisState.ReportSection.Summary)
					{
						text = Translator.Translate("Summary results for") + " ";
					}
					else if (this.model.ReportSection2 == AnalysisState.ReportSection.CutSets)
					{
						text = Translator.Translate("Cut set results for") + " ";
					}
					else if (this.model.ReportSection2 == AnalysisState.ReportSection.Importance)
					{
						text = Translator.Translate("Importance results for") + " ";
					}
					else if (this.model.ReportSection2 == AnalysisState.ReportSection.Correlation)
					{
						text = Translator.Translate("Correlation results for") + " ";
					}
					else if (this.model.ReportSection2 == AnalysisState.ReportSection.Appearance)
					{
						text = Translator.Translate("Appearance results for") + " ";
					}
					if (this.model.SystemLevel == AnalysisState.SystemLevel.System)
					{
						text = text + Translator.Translate("system") + " ";
						if (this.model.MaxItems > -1 && this.model.MaxItems < this.model.RbdBlockCount())
						{
							text += this.model.GetRbdBlock(this.model.MaxItems).Name;
						}
					}
					else if (this.model.SystemLevel == AnalysisState.SystemLevel.SubSystem)
					{
						text = text + Translator.Translate("sub-system") + " ";
						if (this.model.MaxItems > -1 && this.model.MaxItems < this.model.RbdBlockCount())
						{
							text += this.model.GetRbdBlock(this.model.MaxItems).Name;
						}
					}
					streamWriter.WriteLine(this.EscapeCsvField(text));
					text = "";
					streamWriter.WriteLine(text);
					for (int i = 0; i < this.resultsList.Columns.Count; i++)
					{
						if (i == 0)
						{
							text += this.resultsList.Columns[i].Text;
						}
						else
						{
							text = text + "," + this.resultsList.Columns[i].Text;
						}
					}
					streamWriter.WriteLine(text);
					for (int i=0;i<this.resultsList.Items.Count; i++)
						{
							// Joins every subitem of a row, each passed through EscapeCsvField,
							// into one comma-separated line.
							for (int j=0; j<this.resultsList.Items[i].SubItems.Count; j++)
							{
								if (j == 0)
								{
									text = this.EscapeCsvField(this.resultsList.Items[i].SubItems[j].Text);
								}
								else
								{
									text = text + "," + this.EscapeCsvField(this.resultsList.Items[i].SubItems[j].Text);
								}
							}
						streamWriter.WriteLine(text);
					}
					streamWriter.Close();
				}
			}
			catch (Exception ex)
			{
				ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error saving results data"), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Wraps a field in double quotes only when it contains a comma, so 1,5 becomes "1,5" and
		/// other text is returned unchanged. field must not be null, since Contains is called on
		/// it.
		/// </summary>
		public string EscapeCsvField(string field)
		{
			string result = field;
			if (field.Contains(","))
			{
				result = "\"" + field + "\"";
			}
			return result;
		}
	}
