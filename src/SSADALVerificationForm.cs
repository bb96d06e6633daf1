/*
 * Shows a dialog that checks, for a chosen SSA failure, whether each minimal cut set of its target
 * RBD block or gate stays within the failure's DAL targets. update(what) is the only refresh
 * routine. Code 0 rebuilds everything, and the handlers call it with narrower codes (1 selection
 * list, 2 results, 5 results title, 6 limit combo) after they change filterText, setType,
 * selectedFailureIndex or the checkbox. The results step reads cut sets from tempProject, which is
 * either the open project or another project loaded from the failure's attributes. topEvent caches
 * those attributes so that the other project is reloaded only when they change. While update runs,
 * the updating flag silences the control handlers, and the Save Results button writes the listed
 * rows to a CSV file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Calbezo.Reporting;

/// <summary>
/// Modal verification dialog over a FaultTreeModel. The upper split panel lists the failures, and
/// the lower panel shows the cut sets, the filter, the messages and the buttons.
/// </summary>
class SSADALVerificationForm : System.Windows.Forms.Form
{
    private IContainer components;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.ListView selectionList;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label message;
    private System.Windows.Forms.TextBox filter;
    private System.Windows.Forms.Label filterLabel;
    private System.Windows.Forms.Button detailsButton;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.GroupBox resultsGroupBox;
    private System.Windows.Forms.Button button4;
    private System.Windows.Forms.ComboBox displayedSetsCombo;
    private System.Windows.Forms.ListView resultsList;
    private System.Windows.Forms.CheckBox requirementNotAchieved;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Designer layout. button1 carries DialogResult.Cancel, so clicking it closes the form when it
    /// is shown as a dialog. HelpButton is only displayed because MaximizeBox and MinimizeBox are
    /// both false.
    /// </summary>
    private void InitializeComponent()
    {
        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        this.selectionList = new System.Windows.Forms.ListView();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.message = new System.Windows.Forms.Label();
        this.filter = new System.Windows.Forms.TextBox();
        this.filterLabel = new System.Windows.Forms.Label();
        this.detailsButton = new System.Windows.Forms.Button();
        this.button1 = new System.Windows.Forms.Button();
        this.resultsGroupBox = new System.Windows.Forms.GroupBox();
        this.requirementNotAchieved = new System.Windows.Forms.CheckBox();
        this.button4 = new System.Windows.Forms.Button();
        this.displayedSetsCombo = new System.Windows.Forms.ComboBox();
        this.resultsList = new System.Windows.Forms.ListView();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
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
        this.splitContainer1.Panel1.Controls.Add( this.selectionList );
        this.splitContainer1.Panel1.Controls.Add( this.groupBox1 );
        // 
        // splitContainer1.Panel2
        // 
        this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
        this.splitContainer1.Panel2.Controls.Add( this.message );
        this.splitContainer1.Panel2.Controls.Add( this.filter );
        this.splitContainer1.Panel2.Controls.Add( this.filterLabel );
        this.splitContainer1.Panel2.Controls.Add( this.detailsButton );
        this.splitContainer1.Panel2.Controls.Add( this.button1 );
        this.splitContainer1.Panel2.Controls.Add( this.resultsGroupBox );
        this.splitContainer1.Size = new System.Drawing.Size(601, 472);
        this.splitContainer1.SplitterDistance = 179;
        this.splitContainer1.TabIndex = 2;
        // 
        // selectionList
        // 
        this.selectionList.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.selectionList.FullRowSelect = true;
        this.selectionList.HideSelection = false;
        this.selectionList.Location = new System.Drawing.Point(12, 22);
        this.selectionList.MultiSelect = false;
        this.selectionList.Name = "selectionList";
        this.selectionList.Size = new System.Drawing.Size(577, 148);
        this.selectionList.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.selectionList.TabIndex = 1;
        this.selectionList.UseCompatibleStateImageBehavior = false;
        this.selectionList.View = System.Windows.Forms.View.Details;
        this.selectionList.SelectedIndexChanged += new System.EventHandler(this.selectionList_SelectedIndexChanged);
        // 
        // groupBox1
        // 
        this.groupBox1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBox1.Location = new System.Drawing.Point(3, 3);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(595, 173);
        this.groupBox1.TabIndex = 0;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Selection";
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
        this.filter.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.filter.Location = new System.Drawing.Point(106, 221);
        this.filter.Name = "filter";
        this.filter.Size = new System.Drawing.Size(483, 20);
        this.filter.TabIndex = 4;
        this.filter.TextChanged += new System.EventHandler(this.filter_TextChanged);
        // 
        // filterLabel
        // 
        this.filterLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.filterLabel.Location = new System.Drawing.Point(13, 223);
        this.filterLabel.Name = "filterLabel";
        this.filterLabel.Size = new System.Drawing.Size(90, 13);
        this.filterLabel.TabIndex = 3;
        this.filterLabel.Text = "Event filter:";
        this.filterLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // detailsButton
        // 
        this.detailsButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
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
        this.button1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button1.Location = new System.Drawing.Point(514, 258);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(75, 23);
        this.button1.TabIndex = 6;
        this.button1.Text = "Close";
        this.button1.UseVisualStyleBackColor = true;
        // 
        // resultsGroupBox
        // 
        this.resultsGroupBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.resultsGroupBox.Controls.Add( this.requirementNotAchieved );
        this.resultsGroupBox.Controls.Add( this.button4 );
        this.resultsGroupBox.Controls.Add( this.displayedSetsCombo );
        this.resultsGroupBox.Controls.Add( this.resultsList );
        this.resultsGroupBox.Location = new System.Drawing.Point(3, 3);
        this.resultsGroupBox.Name = "resultsGroupBox";
        this.resultsGroupBox.Size = new System.Drawing.Size(595, 247);
        this.resultsGroupBox.TabIndex = 0;
        this.resultsGroupBox.TabStop = false;
        this.resultsGroupBox.Text = "Results";
        // 
        // requirementNotAchieved
        // 
        this.requirementNotAchieved.AutoSize = true;
        this.requirementNotAchieved.Location = new System.Drawing.Point(147, 190);
        this.requirementNotAchieved.Name = "requirementNotAchieved";
        this.requirementNotAchieved.Size = new System.Drawing.Size(266, 17);
        this.requirementNotAchieved.TabIndex = 12;
        this.requirementNotAchieved.Text = "Only show sets for which requirement not achieved";
        this.requirementNotAchieved.UseVisualStyleBackColor = true;
        this.requirementNotAchieved.CheckedChanged += new System.EventHandler(this.requirementNotAchieved_CheckedChanged);
        // 
        // button4
        // 
        this.button4.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button4.Location = new System.Drawing.Point(483, 184);
        this.button4.Name = "button4";
        this.button4.Size = new System.Drawing.Size(103, 23);
        this.button4.TabIndex = 11;
        this.button4.Text = "Save Results...";
        this.button4.UseVisualStyleBackColor = true;
        this.button4.Click += new System.EventHandler(this.button4_Click);
        // 
        // displayedSetsCombo
        // 
        this.displayedSetsCombo.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.displayedSetsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.displayedSetsCombo.FormattingEnabled = true;
        this.displayedSetsCombo.Location = new System.Drawing.Point(9, 186);
        this.displayedSetsCombo.MaxDropDownItems = 16;
        this.displayedSetsCombo.Name = "displayedSetsCombo";
        this.displayedSetsCombo.Size = new System.Drawing.Size(126, 21);
        this.displayedSetsCombo.TabIndex = 10;
        this.displayedSetsCombo.SelectedIndexChanged += new System.EventHandler(this.displayedSetsCombo_SelectedIndexChanged);
        // 
        // resultsList
        // 
        this.resultsList.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.resultsList.FullRowSelect = true;
        this.resultsList.HideSelection = false;
        this.resultsList.Location = new System.Drawing.Point(9, 19);
        this.resultsList.Name = "resultsList";
        this.resultsList.Size = new System.Drawing.Size(577, 161);
        this.resultsList.TabIndex = 1;
        this.resultsList.UseCompatibleStateImageBehavior = false;
        this.resultsList.View = System.Windows.Forms.View.Details;
        // 
        // SSADALVerificationForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(601, 472);
        this.Controls.Add( this.splitContainer1 );
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SSADALVerificationForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "DAL Verification";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SSADALVerificationForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.SSADALVerificationForm_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SSADALVerificationForm_HelpRequested);
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel2.ResumeLayout(false);
        this.splitContainer1.Panel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
        this.splitContainer1.ResumeLayout(false);
        this.resultsGroupBox.ResumeLayout(false);
        this.resultsGroupBox.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Model passed in by the caller. It supplies the failure list, the DAL levels and the results
    /// title, while cut set data comes from tempProject.
    /// </summary>
    private FaultTreeModel project;
    /// <summary>
    /// True while update is changing controls, so the handlers triggered by those changes return at
    /// once instead of re-entering update.
    /// </summary>
    private bool updating;

    /// <summary>
    /// Trimmed text from the filter box, passed to MatchesNameFilter for every cut set.
    /// </summary>
    private string filterText;
    /// <summary>
    /// Index of the shown failure in project's SSA failure list, or -1 when none is selected.
    /// </summary>
    private int selectedFailureIndex;

    /// <summary>
    /// Copy of the attributes of the last target whose project loaded. update compares it with the
    /// selected failure's attributes to decide whether tempProject must be rebuilt.
    /// </summary>
    private SearchState topEvent;
    /// <summary>
    /// Model the cut sets and DAL classifications are read from. It is the same object as project
    /// unless the target lies in an external project.
    /// </summary>
    private FaultTreeModel tempProject;

    /// <summary>
    /// Chosen display limit, stored as the combo's index cast to the enum. update(2) turns it into
    /// a maximum row count.
    /// </summary>
    private AnalysisState.CutSetLimit setType;

    /// <summary>
    /// The caller's model is kept by reference. Until a load happens, tempProject points at that
    /// same model.
    /// </summary>
    public SSADALVerificationForm(FaultTreeModel project)
    {
        this.InitializeComponent();
        // Must follow InitializeComponent, because the controls it acts on only exist after that
        // call.
        Service.SetFormLanguage(this, false);

        this.project = project;
        this.filterText = "";
        this.selectedFailureIndex = -1;

        this.topEvent = new SearchState();

        this.tempProject = this.project;
    }

    void SSADALVerificationForm_Load(object sender, EventArgs e)
    {
        // A full rebuild (code 0) that also picks up the failure selected in the main window.
        this.update(0);
    }

    private void update(int what)
    {
        this.updating = true;

        if (what == 0)
        {
            // Preselects that object only when it is an SSA failure with a valid index; otherwise
            // selectedFailureIndex keeps its current value.
            ObjectSlot selection = StartupManager.GetSingleSelectedObject();
            if (selection.Kind == FaultTreeModel.ObjectType.SSAFAILURE && selection.Index != -1)
                this.selectedFailureIndex = selection.Index;

            this.message.Text = "";
        }

        if (what == 0 || what == 1)
        {
            // create list of failures with DAL
            this.selectionList.BeginUpdate();
            // Items and columns are both cleared, so repeated calls with code 0 or 1 don't add
            // duplicate columns.
            this.selectionList.Items.Clear();
            List<ListViewItem> items = new List<ListViewItem>();

            {
                this.selectionList.Columns.Clear();
                this.selectionList.Columns.Add(Translator.Translate("Failure ID"), 120);
                this.selectionList.Columns.Add(Translator.Translate("Description"), 320);
                this.selectionList.Columns.Add(Translator.Translate("DAL"), 100);
            }

            for (int i = 0; i < this.project.SsaFailureCount(); i++)
            {
                EventNode2 forestRecord = this.project.GetSsaFailure(i);

                if (forestRecord.Attributes.IsEnabled && forestRecord.Attributes.Target == FaultTreeModel.ObjectType.RBDBLOCK ||
                    forestRecord.Attributes.Target == FaultTreeModel.ObjectType.GATE)
                {
                    ListViewItem item = new ListViewItem(forestRecord.Label);
                    item.SubItems.Add(forestRecord.Comment);
                    // The DAL column shows the lowest level that GetLowestLevel finds for this
                    // failure in the open project.
                    AnalysisHelpers.SafetyIntegrityLevel dal = AnalysisHelpers.GetLowestLevel(this.project, forestRecord);
                    item.SubItems.Add(AnalysisHelpers.GetLevelName(dal));
                    // The Tag keeps the failure's index in the project list, because the row
                    // position no longer matches it once items are filtered.
                    item.Tag = i;
                    items.Add(item);
                }
            }

            // Ensure that the displayed order is the same as how the items were inserted.
            ListViewItem[] arr = new ListViewItem[items.Count];
            for (int i = 0; i < items.Count; i++)
                arr[i] = items[i];

            this.selectionList.Items.AddRange(arr);

            // select item corresponding to the failure we are analysing
            for (int i = 0; i < this.selectionList.Items.Count; i++)
            {
                // Reselects the row whose Tag equals the remembered failure. At most one row can
                // match, since each Tag holds a distinct loop index.
                if (this.selectedFailureIndex == (int) this.selectionList.Items[i].Tag)
                    this.selectionList.Items[i].Selected = true;
            }

            // Scrolls the reselected failure into view after a rebuild.
            if (this.selectionList.SelectedItems.Count > 0)
                this.selectionList.SelectedItems[0].EnsureVisible();

            this.selectionList.EndUpdate();
        }

        if (what == 0 || what == 2)
        {
            this.resultsList.BeginUpdate();
            this.resultsList.Items.Clear();

            if (this.selectedFailureIndex != -1)
            {
                // The target is rebuilt from the failure's attributes on every call, so edits made
                // to the failure between refreshes take effect.
                EventNode2 forestRecord = this.project.GetSsaFailure(this.selectedFailureIndex);
                bool loaded = true;

                // Load new cut set file if necessary.
                if (forestRecord.Attributes.IsCaseSensitive != this.topEvent.IsCaseSensitive ||
                        forestRecord.Attributes.Scope != this.topEvent.Scope ||
                        (forestRecord.Attributes.Scope == ProjectSourceHelper.ProjectScope.ExternalProject && forestRecord.Attributes.Text != this.topEvent.Text))
                {
                    // A new empty model is created before loading, so a failed load leaves an
                    // empty tempProject rather than the previous one.
                    this.tempProject = new FaultTreeModel("");

                    if (forestRecord.Attributes.Scope == ProjectSourceHelper.ProjectScope.ExternalProject)
                    {
                        // IsCaseSensitive chooses the route here: when set, Text is opened through
                        // EnterpriseProjectService read-only; otherwise it is loaded as a project
                        // file with the access mode found for that path.
                        if (forestRecord.Attributes.IsCaseSensitive)
                        {
                            loaded = EnterpriseProjectService.OpenProjectReadOnly(DiagramRenderer.ParentForm,
                                forestRecord.Attributes.Text, this.tempProject, false);
                        }
                        else
                        {
                            ProjectFile.CatalogKind fileType = ProjectFile.GetAccessMode(forestRecord.Attributes.Text);

                            loaded = ProjectFile.LoadProject(this.tempProject, forestRecord.Attributes.Text, fileType, false, null);
                        }
                    }
                    else
                    {
                        // A non-external scope reuses the open project, so no load is needed.
                        this.tempProject = this.project;
                    }
                }

                // If the load failed, topEvent is not updated, so the next refresh sees a
                // difference again and retries the load.
                if (loaded)
                {
                    this.topEvent.CopyFrom(forestRecord.Attributes);

                    // For blocks the warnings depend on ShowSplash and OptionLambda, and for gates
                    // on IsIndexed and FilterEnabled. A message is only cleared when both checks
                    // pass.
                    if (this.topEvent.Target == FaultTreeModel.ObjectType.RBDBLOCK)
                        if (this.tempProject.ShowSplash == false)
                            this.displayMessage(Translator.Translate("Results out-of-date for verification object"));
                        else if (this.tempProject.OptionLambda == false)
                            this.displayMessage(Translator.Translate("Expand modularized sets for verification object"));
                        else
                            this.displayMessage("");
                    else if (this.topEvent.Target == FaultTreeModel.ObjectType.GATE)
                        if (this.tempProject.IsIndexed == false)
                            this.displayMessage(Translator.Translate("Results out-of-date for verification object"));
                        else if (this.tempProject.FilterEnabled == false)
                            this.displayMessage(Translator.Translate("Expand modularized sets for verification object"));
                        else
                            this.displayMessage("");

                    int eventIndex = -1;
                    int gateIndex = -1;

                    // For this project the block is found by its stored Index, and the block's
                    // Level is then used as the index of the block whose sets are listed.
                    if (this.topEvent.Target == FaultTreeModel.ObjectType.RBDBLOCK &&
                        this.topEvent.Scope == ProjectSourceHelper.ProjectScope.ThisProject &&
                        this.topEvent.Index > -1 && this.topEvent.Index < this.tempProject.RbdPseudoGateCount())
                    {
                        Block block = this.tempProject.GetRbdPseudoGate(this.topEvent.Index);
                        eventIndex = block.Level;
                    }
                    else if (this.topEvent.Target == FaultTreeModel.ObjectType.RBDBLOCK &&
                             this.topEvent.Scope == ProjectSourceHelper.ProjectScope.ExternalProject &&
                             this.topEvent.Pattern.Length > 0)
                    {
                        // External targets are found by Pattern, because an index from the other
                        // project would not be meaningful here. A miss leaves eventIndex at -1.
                        int i = this.tempProject.FindRbdBlock(this.topEvent.Pattern);

                        if (i != -1)
                        {
                            Block block = this.tempProject.GetRbdPseudoGate(i);
                            eventIndex = block.Level;
                        }
                    }
                    else if (this.topEvent.Target == FaultTreeModel.ObjectType.GATE &&
                        this.topEvent.Scope == ProjectSourceHelper.ProjectScope.ThisProject &&
                        this.topEvent.Index > -1 && this.topEvent.Index < this.tempProject.PseudoGateCount())
                    {
                        gateIndex = this.topEvent.Index;
                    }
                    else if (this.topEvent.Target == FaultTreeModel.ObjectType.GATE &&
                        this.topEvent.Scope == ProjectSourceHelper.ProjectScope.ExternalProject &&
                        this.topEvent.Pattern.Length > 0)
                    {
                        gateIndex = this.tempProject.FindGateIndex(this.topEvent.Pattern);
                    }

                    // Both found indexes are checked against the counts again, so a stale Index or
                    // a FindGateIndex result out of range shows no rows.
                    if ((eventIndex != -1 && eventIndex < this.tempProject.RbdPseudoGateCount()) ||
                        (gateIndex != -1 && gateIndex < this.tempProject.PseudoGateCount()))
                    {
                        // Maps the limit to a row cap. For example, Top10000 gives 10000, and any
                        // value not named here gives 10000000.
                        int maxEntries = this.setType == AnalysisState.CutSetLimit.Top1000 ? 1000
                            : this.setType == AnalysisState.CutSetLimit.Top10000 ? 10000
                            : this.setType == AnalysisState.CutSetLimit.Top100000 ? 100000 : 10000000;

                        this.resultsList.Columns.Clear();
                        this.resultsList.Columns.Add(Translator.Translate("No."), 60);
                        this.resultsList.Columns.Add(Translator.Translate("Minimal cut set"), 220);
                        this.resultsList.Columns.Add(Translator.Translate("Component DALs"), 100);
                        this.resultsList.Columns.Add(Translator.Translate("DAL order"), 60);
                        this.resultsList.Columns.Add(Translator.Translate("Combined DAL"), 100);

                        Block block2 = null;
                        EventTreeBranch gate = null;
                        AnalysisState.SearchMode type;

                        if (eventIndex != -1)
                        {
                            block2 = this.tempProject.GetRbdPseudoGate(eventIndex);
                            type = AnalysisState.SearchMode.Block;
                        }
                        else
                        {
                            gate = this.tempProject.GetPseudoGate(gateIndex);
                            type = AnalysisState.SearchMode.Gate;
                        }

                        ElementGroup csOrder;

                        // Blocks list their cut sets in End and gates in FalseBranch. Both are
                        // iterated the same way below.
                        if (block2 != null)
                            csOrder = block2.End;
                        else
                            csOrder = gate.FalseBranch;

                        for (int i = 0; i < csOrder.Entries.Count; i++)
                        {
                            // The number shown is the set's position in the full list, so filtered
                            // rows leave gaps. If only entries 0 and 2 match, the rows read 1 and
                            // 3.
                            int writeIndex = i + 1;

                            // Note that we have to use the temporary project here.
                            GroupItem cutSetRecord = csOrder.Entries[i];

                            bool collectData = AnalysisState.MatchesNameFilter(this.tempProject, cutSetRecord, this.filterText,
                                false, type);

                            LevelSummary dalvalid = AnalysisHelpers.BuildLevelSummary(this.tempProject, cutSetRecord, type);

                            bool dalRequirementAchieved = true;

                            // The set fails if its combined level is greater than the target level
                            // of any linked effect among the first DefaultRetryCount column
                            // indices. For example, a set level of 3 against targets of 2 and 4 is
                            // marked not achieved.
                            for (int k = 0; k < StartupManager.DefaultRetryCount; k++)
                            {
                                if (forestRecord.ColumnIndices[k] != -1)
                                {
                                    IntervalItem be = this.tempProject.GetSsaEffect(forestRecord.ColumnIndices[k]);

                                    // There could be cases where there is no DAL assigned yet (-1), or no target value defined.
                                    if (be.SortOrder != -1)
                                    {
                                        CacheEntry targets = this.tempProject.GetSsaClassification(be.SortOrder);

                                        if (dalvalid.IntegrityLevel > targets.IntegrityLevel)
                                            dalRequirementAchieved = false;
                                    }
                                }
                            }

                            // The cap counts displayed rows only, so sets that are filtered out or
                            // skipped by the checkbox don't use it up.
                            if (collectData == true && (this.resultsList.Items.Count < maxEntries))
                            {
                                if (this.requirementNotAchieved.Checked && dalRequirementAchieved)
                                    continue;

                                // Each row has five cells: position, joined set text, the
                                // component DAL codes, how many levels were found, and the
                                // combined level name.
                                ListViewItem item = this.resultsList.Items.Add(writeIndex.ToString());
                                item.SubItems.Add(AnalysisState.BuildJoinedText(this.tempProject, cutSetRecord, false, type, TableDefinition.LengthLimit.Unlimited));
                                item.SubItems.Add(dalvalid.LevelCode);
                                item.SubItems.Add(dalvalid.LevelValues.Count.ToString());
                                item.SubItems.Add(AnalysisHelpers.GetLevelName(dalvalid.IntegrityLevel));
                                // The Tag holds the cut set record, which detailsButton_Click
                                // reads back.
                                item.Tag = cutSetRecord;

                                if (!dalRequirementAchieved)
                                    item.BackColor = Color.LightSalmon;
                            }
                        }
                    }

                    if (this.resultsList.SelectedItems.Count > 0)
                        this.resultsList.SelectedItems[0].EnsureVisible();
                }
            }

            this.resultsList.EndUpdate();
        }

        if (what == 0 || what == 5)
        {
            if (this.selectedFailureIndex != -1 && this.selectedFailureIndex < this.project.SsaFailureCount())
            {
                EventNode2 forestRecord = this.project.GetSsaFailure(this.selectedFailureIndex);

                // The title is only changed for a valid index; otherwise it keeps the text of the
                // previous failure.
                this.resultsGroupBox.Text = Translator.Translate("Results for failure") + " " + forestRecord.Label;

                AnalysisHelpers.SafetyIntegrityLevel dal = AnalysisHelpers.GetLowestLevel(this.project, forestRecord);

                this.resultsGroupBox.Text = this.resultsGroupBox.Text + " - " +
                    Translator.Translate("DAL") + ": " + AnalysisHelpers.GetLevelName(dal);
            }
        }

        if (what == 0 || what == 6)
        {
            this.displayedSetsCombo.BeginUpdate();
            this.displayedSetsCombo.Items.Clear();

            for (int i = 0; i < AnalysisState.CountCutSetLimits(); i++)
            {
                // Labels are added in enum order, so each combo index casts straight back to a
                // CutSetLimit. Setting SelectedIndex below fires no reload, because updating is
                // still true.
                this.displayedSetsCombo.Items.Add(AnalysisState.CutSetLimitLabel((AnalysisState.CutSetLimit)i));
            }

            this.displayedSetsCombo.SelectedIndex = (int) this.setType;

            this.displayedSetsCombo.EndUpdate();
        }

        this.updating = false;
    }

    private void selectionList_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.updating == true)
            return;

        // Anything other than exactly one selected row with a valid Tag sets the index to -1,
        // which leaves the results list empty.
        if (this.selectionList.SelectedItems.Count == 1 && (int)this.selectionList.SelectedItems[0].Tag > -1 &&
            (int)this.selectionList.SelectedItems[0].Tag < this.project.SsaFailureCount())
        {
            this.selectedFailureIndex = (int) this.selectionList.SelectedItems[0].Tag;
            this.update(2);
            this.update(3);
            this.update(5);
        }
        else
        {
            this.selectedFailureIndex = -1;
            this.update(2);
            this.update(3);
            this.update(5);
        }
    }

    private void SSADALVerificationForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("DAL_Verification.htm");
    }

    private void SSADALVerificationForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling stops the form's default help-cursor mode, so the help page opens directly,
        // the same as when F1 is pressed.
        e.Cancel = true;
        HelpLauncher.ShowHelp("DAL_Verification.htm");
    }

    private void detailsButton_Click(object sender, EventArgs e)
    {
        if (this.updating == true)
            return;

        // Needs exactly one selected result row. Details are read from tempProject, the model the
        // row's record came from.
        if (this.resultsList.SelectedItems.Count == 1 && this.resultsList.SelectedItems[0].Tag != null)
        {
            GroupItem csRecord = (GroupItem)this.resultsList.SelectedItems[0].Tag;

            if (this.topEvent.Target == FaultTreeModel.ObjectType.RBDBLOCK)
            {
                SetDetailsForm setDetailsForm = new SetDetailsForm(this.tempProject, csRecord, AnalysisState.SearchMode.Block);

                setDetailsForm.ShowDialog();
            }
            else if (this.topEvent.Target == FaultTreeModel.ObjectType.GATE)
            {
                SetDetailsForm setDetailsForm = new SetDetailsForm(this.tempProject, csRecord, AnalysisState.SearchMode.Gate);

                setDetailsForm.ShowDialog();
            }
        }
    }
    
    private void filter_TextChanged(object sender, EventArgs e)
    {
        if (this.updating == true)
            return;

        // Every keystroke stores the trimmed text and rebuilds the results list.
        this.filterText = this.filter.Text.Trim();

        this.update(2);
    }

    private void displayedSetsCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.updating == true)
            return;

        if (this.displayedSetsCombo.SelectedIndex >= 0)
        {
            this.setType = (AnalysisState.CutSetLimit)this.displayedSetsCombo.SelectedIndex;
            this.update(2);
        }
    }

    private void requirementNotAchieved_CheckedChanged(object sender, EventArgs e)
    {
        if (this.updating == true)
            return;

        // Reads the filter again before the rebuild, so the checkbox and the filter box always
        // apply the same text.
        this.filterText = this.filter.Text.Trim();

        this.update(2);
    }

    private void displayMessage(string msg)
    {
        this.message.Text = msg;
        // Refresh repaints the label straight away, before update goes on with the cut set loop.
        this.message.Refresh();
    }

    private void button4_Click(object sender, EventArgs e)
    {
        try
        {
            SaveFileDialog d = new SaveFileDialog();

            d.InitialDirectory = StartupSettings.CachedProjectLocation;
            d.Filter = "Results data (*.csv)|*.csv|All files (*.*)|*.*";
            d.FilterIndex = 1;
            d.RestoreDirectory = true;
            d.OverwritePrompt = true;
            d.FileName = "";

            if (d.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Remembers the chosen file's folder so that the next save dialog opens there.
                StartupSettings.CachedProjectLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedProjectLocation, d.FileName);

                string filename = d.FileName;

                // With append set to false, an existing file is replaced and written as UTF-8.
                System.IO.StreamWriter fs = new System.IO.StreamWriter(filename, false /* append data */, Encoding.UTF8);

                string text = "";

                text = Translator.Translate("DAL validation results for failure") + " ";

                if (this.selectedFailureIndex > -1 && this.selectedFailureIndex < this.project.SsaFailureCount())
                {
                    EventNode2 forestRecord = this.project.GetSsaFailure(this.selectedFailureIndex);

                    text = text + forestRecord.Label;
                }

                // The file starts with a title line, a blank line, a header of column names and
                // then one line per listed row, so only rows currently shown are saved.
                fs.WriteLine(EscapeCsv(text));

                text = "";

                fs.WriteLine(text);

                for (int i = 0; i < this.resultsList.Columns.Count; i++)
                {
                    if (i == 0)
                        text = this.resultsList.Columns[i].Text;
                    else
                        text = text + "," + this.resultsList.Columns[i].Text;
                }

                fs.WriteLine(text);

                for (int i = 0; i < this.resultsList.Items.Count; i++)
                {
                    for (int j = 0; j < this.resultsList.Items[i].SubItems.Count; j++)
                    {
                        if (j == 0)
                            text = EscapeCsv(this.resultsList.Items[i].SubItems[j].Text);
                        else
                            text = text + "," + EscapeCsv(this.resultsList.Items[i].SubItems[j].Text);
                    }

                    fs.WriteLine(text);
                }

                fs.Close();
            }
        }
        catch (Exception ex)
        {
            // Any failure, from creating the file to writing it, is reported in a dialog instead
            // of being thrown to the form.
            ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error saving results data"),
                    ex, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Quotes the value only when it holds a comma. For example, A, B becomes "A, B", while AB is
    /// written unchanged.
    /// </summary>
    public string EscapeCsv(string text)
    {
        string ret = text;

        if (text.Contains(","))
            ret = "\"" + text + "\"";

        return ret;
    }
}
