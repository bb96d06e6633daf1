/*
 * Provides a diagram category record with display names, a label-and-flag result holder, and three
 * modal WinForms dialogs that show fault-tree data from a FaultTreeModel. The conflicting-parts
 * dialog only lists a caller-supplied list of text triples. The paste-special dialog reads the
 * first clipboard slot, lists candidate gates and primary events of the target model, and on OK
 * sets IsExpanded or IsVisible on the selected ones, after clearing those flags while loading.
 * CanPasteSpecial applies the same listing rules without any UI. The deletion dialog groups
 * deleted slots by object kind into at most two tabs and changes nothing in the model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


/// <summary>
/// Pairs a diagram category with two integers supplied by the caller; the class itself gives Index
/// and Count no meaning.
/// </summary>
internal class DiagramPage
{
    public enum DiagramCategory
    {
        ProjectTree,
        Rbds,
        FaultTrees,
        EventTrees,
        MarkovModels
    }

    /// <summary>
    /// Maps each category to its display text by comparing one value at a time; any value outside
    /// the five named members, such as an integer cast to the enum, falls through to the empty
    /// string.
    /// </summary>
    public static string GetDisplayName(DiagramCategory category)
    {
        if (category == DiagramCategory.ProjectTree)
        {
            return "Project Tree";
        }
        if (category == DiagramCategory.Rbds)
        {
            return "RBDs";
        }
        if (category == DiagramCategory.FaultTrees)
        {
            return "Fault Trees";
        }
        if (category == DiagramCategory.EventTrees)
        {
            return "Event Trees";
        }
        if (category == DiagramCategory.MarkovModels)
        {
            return "Markov Models";
        }
        return "";
    }

    public DiagramCategory Category;

    public int Index;

    public int Count;

    public DiagramPage(DiagramCategory category, int index, int count)
    {
        Category = category;
        Index = index;
        Count = count;
    }

    /// <summary>
    /// Hard-coded to match the five enum members from ProjectTree to MarkovModels, so it has to
    /// change whenever a member is added or removed.
    /// </summary>
    public static int GetCategoryCount()
    {
        return 5;
    }
}
/// <summary>
/// Label starts as an empty string rather than null, and IsEnabled keeps the default false until a
/// caller sets it.
/// </summary>
internal class DatabaseResetResult
{
    public string Label;

    public bool IsEnabled;

    public DatabaseResetResult()
    {
        Label = "";
    }
}
/// <summary>
/// Read-only dialog: each conflicting part becomes one row, and the single Close button ends the
/// dialog with DialogResult.Cancel through its designer setting.
/// </summary>
internal class PDConflictingPartsForm : System.Windows.Forms.Form
{
    private System.Collections.Generic.List<FaultTreeModel.ObjectType> objectTypes = new System.Collections.Generic.List<FaultTreeModel.ObjectType>();

    private System.Collections.Generic.List<TextTriple> parts;

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.ListView partsList;

    private System.Windows.Forms.ColumnHeader partNumberColumn;

    private System.Windows.Forms.ColumnHeader sourceCategoryColumn;

    private System.Windows.Forms.ColumnHeader targetCategoryColumn;

    private System.Windows.Forms.Button cancel;

    private System.Windows.Forms.Label label1;

    /// <summary>
    /// Stores the caller's list reference itself, and the rows are built from it only at Load, so
    /// any change the caller makes to the list before the form loads still shows up.
    /// </summary>
    public PDConflictingPartsForm(System.Collections.Generic.List<TextTriple> conflictingParts)
    {
        InitializeComponent();

        Calbezo.Reporting.Service.SetFormLanguage(this, false);

        parts = conflictingParts;
    }

    private void PDConflictingPartsForm_Load(System.Object sender, System.EventArgs e)
    {
        UpdateView(0);
    }

    /// <summary>
    /// Section 0 or 1 rebuilds the list and any other value does nothing. Each triple is written as
    /// Primary into Part Number, Secondary into Source Category and Tertiary into Target Category;
    /// BeginUpdate and EndUpdate hold off repainting until every row is added.
    /// </summary>
    private void UpdateView(int section)
    {
        if (section == 0 || section == 1)
        {
            partsList.BeginUpdate();
            partsList.Items.Clear();
            for (int i = 0; i < parts.Count; i++)
            {
                ListViewItem listViewItem = partsList.Items.Add(parts[i].Primary);
                listViewItem.SubItems.Add(parts[i].Secondary);
                listViewItem.SubItems.Add(parts[i].Tertiary);
            }
            partsList.EndUpdate();
        }
    }

    private void PDConflictingPartsForm_HelpRequested(System.Object sender, System.Windows.Forms.HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("PD_Conflicting_Parts_Form.htm");
    }

    private void PDConflictingPartsForm_HelpButtonClicked(System.Object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Cancelling the event stops WinForms from switching to its help cursor, so clicking the
        // title-bar help button opens the help page at once.
        e.Cancel = true;
        HelpLauncher.ShowHelp("PD_Conflicting_Parts_Form.htm");
    }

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
        this.partsList = new System.Windows.Forms.ListView();
        this.partNumberColumn = new System.Windows.Forms.ColumnHeader();
        this.sourceCategoryColumn = new System.Windows.Forms.ColumnHeader();
        this.targetCategoryColumn = new System.Windows.Forms.ColumnHeader();
        this.cancel = new System.Windows.Forms.Button();
        this.label1 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        this.partsList.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.partsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.partNumberColumn,
            this.sourceCategoryColumn,
            this.targetCategoryColumn});
        this.partsList.FullRowSelect = true;
        this.partsList.HideSelection = false;
        this.partsList.Location = new System.Drawing.Point(12, 43);
        this.partsList.Name = "partsList";
        this.partsList.Size = new System.Drawing.Size(471, 214);
        this.partsList.TabIndex = 3;
        this.partsList.UseCompatibleStateImageBehavior = false;
        this.partsList.View = System.Windows.Forms.View.Details;
        this.partNumberColumn.Text = "Part Number";
        this.partNumberColumn.Width = 140;
        this.sourceCategoryColumn.Text = "Source Category";
        this.sourceCategoryColumn.Width = 160;
        this.targetCategoryColumn.Text = "Target Category";
        this.targetCategoryColumn.Width = 160;
        this.cancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(408, 263);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 28;
        this.cancel.Text = "Close";
        this.cancel.UseVisualStyleBackColor = true;
        this.label1.AutoSize = true;
        this.label1.ForeColor = System.Drawing.Color.Blue;
        this.label1.Location = new System.Drawing.Point(18, 16);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(383, 13);
        this.label1.TabIndex = 29;
        this.label1.Text = "This operation has been prohibited due to the following conflicting part numbers:";
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(495, 298);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.partsList);
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PDConflictingPartsForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Conflicting Parts";
        this.Load += new System.EventHandler(this.PDConflictingPartsForm_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
internal class PasteSpecialForm : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TabControl pasteSpecialTabControl;

    private System.Windows.Forms.TabPage gatesTab;

    private System.Windows.Forms.TabPage primaryEventsTab;

    private System.Windows.Forms.Button cancel;

    private System.Windows.Forms.Button okButton;

    private System.Windows.Forms.Label label2;

    private System.Windows.Forms.ListView gateList;

    private System.Windows.Forms.ColumnHeader gateIdColumn;

    private System.Windows.Forms.ColumnHeader gateDescriptionColumn;

    private System.Windows.Forms.Label label3;

    private System.Windows.Forms.ListView primaryEventList;

    private System.Windows.Forms.ColumnHeader eventIdColumn;

    private System.Windows.Forms.ColumnHeader eventDescriptionColumn;

    private FaultTreeModel model;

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
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(PasteSpecialForm));
        this.pasteSpecialTabControl = new System.Windows.Forms.TabControl();
        this.gatesTab = new System.Windows.Forms.TabPage();
        this.label2 = new System.Windows.Forms.Label();
        this.gateList = new System.Windows.Forms.ListView();
        this.gateIdColumn = new System.Windows.Forms.ColumnHeader();
        this.gateDescriptionColumn = new System.Windows.Forms.ColumnHeader();
        this.primaryEventsTab = new System.Windows.Forms.TabPage();
        this.label3 = new System.Windows.Forms.Label();
        this.primaryEventList = new System.Windows.Forms.ListView();
        this.eventIdColumn = new System.Windows.Forms.ColumnHeader();
        this.eventDescriptionColumn = new System.Windows.Forms.ColumnHeader();
        this.cancel = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.pasteSpecialTabControl.SuspendLayout();
        this.gatesTab.SuspendLayout();
        this.primaryEventsTab.SuspendLayout();
        base.SuspendLayout();
        this.pasteSpecialTabControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.pasteSpecialTabControl.Controls.Add(this.gatesTab);
        this.pasteSpecialTabControl.Controls.Add(this.primaryEventsTab);
        this.pasteSpecialTabControl.Location = new System.Drawing.Point(12, 12);
        this.pasteSpecialTabControl.Name = "pasteSpecialTabControl";
        this.pasteSpecialTabControl.SelectedIndex = 0;
        this.pasteSpecialTabControl.Size = new System.Drawing.Size(471, 253);
        this.pasteSpecialTabControl.TabIndex = 0;
        this.gatesTab.Controls.Add(this.label2);
        this.gatesTab.Controls.Add(this.gateList);
        this.gatesTab.Location = new System.Drawing.Point(4, 22);
        this.gatesTab.Name = "gatesTab";
        this.gatesTab.Padding = new System.Windows.Forms.Padding(3);
        this.gatesTab.Size = new System.Drawing.Size(463, 227);
        this.gatesTab.TabIndex = 1;
        this.gatesTab.Text = "Gates";
        this.gatesTab.UseVisualStyleBackColor = true;
        this.label2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.label2.AutoSize = true;
        this.label2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
        this.label2.Location = new System.Drawing.Point(8, 200);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(355, 13);
        this.label2.TabIndex = 3;
        this.label2.Text = "Select gates you do not wish to rename (use Ctrl key for multiple selection)";
        this.gateList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.gateList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.gateIdColumn,
            this.gateDescriptionColumn});
        this.gateList.FullRowSelect = true;
        this.gateList.HideSelection = false;
        this.gateList.Location = new System.Drawing.Point(6, 13);
        this.gateList.Name = "gateList";
        this.gateList.Size = new System.Drawing.Size(451, 179);
        this.gateList.TabIndex = 2;
        this.gateList.UseCompatibleStateImageBehavior = false;
        this.gateList.View = System.Windows.Forms.View.Details;
        this.gateIdColumn.Text = "ID";
        this.gateIdColumn.Width = 120;
        this.gateDescriptionColumn.Text = "Description";
        this.gateDescriptionColumn.Width = 300;
        this.primaryEventsTab.Controls.Add(this.label3);
        this.primaryEventsTab.Controls.Add(this.primaryEventList);
        this.primaryEventsTab.Location = new System.Drawing.Point(4, 22);
        this.primaryEventsTab.Name = "primaryEventsTab";
        this.primaryEventsTab.Size = new System.Drawing.Size(463, 227);
        this.primaryEventsTab.TabIndex = 2;
        this.primaryEventsTab.Text = "Primary Events";
        this.primaryEventsTab.UseVisualStyleBackColor = true;
        this.label3.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.label3.AutoSize = true;
        this.label3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
        this.label3.Location = new System.Drawing.Point(8, 200);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(397, 13);
        this.label3.TabIndex = 3;
        this.label3.Text = "Select primary events you do not wish to rename (use Ctrl key for multiple selection)";
        this.primaryEventList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.primaryEventList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.eventIdColumn,
            this.eventDescriptionColumn});
        this.primaryEventList.FullRowSelect = true;
        this.primaryEventList.HideSelection = false;
        this.primaryEventList.Location = new System.Drawing.Point(6, 13);
        this.primaryEventList.Name = "primaryEventList";
        this.primaryEventList.Size = new System.Drawing.Size(451, 179);
        this.primaryEventList.TabIndex = 2;
        this.primaryEventList.UseCompatibleStateImageBehavior = false;
        this.primaryEventList.View = System.Windows.Forms.View.Details;
        this.eventIdColumn.Text = "ID";
        this.eventIdColumn.Width = 120;
        this.eventDescriptionColumn.Text = "Description";
        this.eventDescriptionColumn.Width = 300;
        this.cancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(408, 271);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 24;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.okButton.Location = new System.Drawing.Point(327, 271);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 23;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(495, 306);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.okButton);
        base.Controls.Add(this.pasteSpecialTabControl);
        this.HelpButton = true;
        this.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        base.Name = "PasteSpecialForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Paste Special";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.PasteSpecialForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.PasteSpecialForm_Load);
        base.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PasteSpecialForm_HelpRequested);
        this.pasteSpecialTabControl.ResumeLayout(false);
        this.gatesTab.ResumeLayout(false);
        this.gatesTab.PerformLayout();
        this.primaryEventsTab.ResumeLayout(false);
        this.primaryEventsTab.PerformLayout();
        base.ResumeLayout(false);
    }

    public PasteSpecialForm(FaultTreeModel targetModel)
    {
        this.InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.model = targetModel;
    }

    private void PasteSpecialForm_Load(object sender, System.EventArgs e)
    {
        this.UpdateView(0);
    }

    /// <summary>
    /// Section 0 fills both lists and then drops any tab whose list stayed empty; section 2 refills
    /// only the gates and section 3 only the primary events, and neither of those removes tabs.
    /// </summary>
    private void UpdateView(int section)
    {
        // Only the first clipboard slot counts. With an empty clipboard, copied stays null, both
        // lists stay empty, and a section-0 refresh removes both tabs.
        ObjectSlot copied = null;
        if (StartupManager.clipboard.GetCount() > 0)
        {
            copied = StartupManager.clipboard.GetAt(0);
        }
        bool hasGates = false;
        bool hasEvents = false;
        if (section == 0 || section == 2)
        {
            this.gateList.BeginUpdate();
            this.gateList.Items.Clear();
            // Gates are offered only when a gate was copied; for a copied primary event the gate
            // list stays empty.
            if (copied != null && copied.Kind == FaultTreeModel.ObjectType.GATE)
            {
                for (int i = 0; i < this.model.GateCount(); i++)
                {
                    LogicGate gate = this.model.GetGate(i);
                    // Every gate's flag is cleared, including gates that are not listed, so after
                    // OK the only gates with the flag set are the ones picked in this dialog.
                    gate.IsExpanded = false;
                    // Skips gates in the Unused state and the gate whose index equals the
                    // clipboard slot's index. For example, with three used gates and a copied slot
                    // index of 1, only gates 0 and 2 are listed.
                    if (gate.State != AnalysisState.EventState2.Unused && i != copied.Index)
                    {
                        System.Windows.Forms.ListViewItem listViewItem = this.gateList.Items.Add(gate.Name);
                        ObjectSlot gateSlot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, this.model, i, -1, -1);
                        listViewItem.Tag = gateSlot;
                        listViewItem.SubItems.Add(gate.Description);
                        hasGates = true;
                    }
                }
            }
            this.gateList.EndUpdate();
        }
        if (section == 0 || section == 3)
        {
            this.primaryEventList.BeginUpdate();
            this.primaryEventList.Items.Clear();
            if (copied != null)
            {
                if (copied.Kind == FaultTreeModel.ObjectType.GATE || copied.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
                {
                    for (int j = 0; j < this.model.PrimaryEventCount(); j++)
                    {
                        EventData primaryEvent = this.model.GetPrimaryEvent(j);
                        primaryEvent.IsVisible = false;
                        if (primaryEvent.SecondaryState != AnalysisState.EventState2.Unused)
                        {
                            // For a copied gate, every used primary event is listed. For a copied
                            // primary event, the event at the same index is left out, so with
                            // copied index 2 events 0, 1 and 3 appear.
                            if (copied.Kind == FaultTreeModel.ObjectType.GATE || j != copied.Index)
                            {
                                System.Windows.Forms.ListViewItem listViewItem2 = this.primaryEventList.Items.Add(primaryEvent.Name);
                                ObjectSlot eventSlot = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, this.model, j, -1, -1);
                                listViewItem2.Tag = eventSlot;
                                listViewItem2.SubItems.Add(primaryEvent.Description);
                                hasEvents = true;
                            }
                        }
                    }
                }
            }
            this.primaryEventList.EndUpdate();
        }
        if (section == 0)
        {
            if (!hasGates)
            {
                this.pasteSpecialTabControl.TabPages.Remove(this.gatesTab);
            }
            if (!hasEvents)
            {
                this.pasteSpecialTabControl.TabPages.Remove(this.primaryEventsTab);
            }
        }
    }

    /// <summary>
    /// Reads the ObjectSlot stored in each selected row's Tag and sets the matching model flag.
    /// Rows here are only ever built with GATE or PRIMARYEVENT slots, so the kind checks always
    /// pass for them.
    /// </summary>
    private void okButton_Click(object sender, System.EventArgs e)
    {
        for (int i = 0; i < this.gateList.Items.Count; i++)
        {
            if (this.gateList.Items[i].Selected)
            {
                ObjectSlot slot = (ObjectSlot)this.gateList.Items[i].Tag;
                if (slot.Kind == FaultTreeModel.ObjectType.GATE)
                {
                    LogicGate gate = this.model.GetGate(slot.Index);
                    gate.IsExpanded = true;
                }
            }
        }
        for (int j = 0; j < this.primaryEventList.Items.Count; j++)
        {
            if (this.primaryEventList.Items[j].Selected)
            {
                ObjectSlot eventSlot = (ObjectSlot)this.primaryEventList.Items[j].Tag;
                if (eventSlot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
                {
                    EventData primaryEvent = this.model.GetPrimaryEvent(eventSlot.Index);
                    primaryEvent.IsVisible = true;
                }
            }
        }
        // Setting DialogResult closes the modal dialog with OK; the Cancel button closes it
        // without touching any flags beyond the clearing done at load.
        base.DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    /// <summary>
    /// Uses the same rules as UpdateView to report whether either tab would have at least one row.
    /// It also clears IsExpanded on every gate when a gate was copied, and IsVisible on every
    /// primary event when a gate or primary event was copied, whatever the result.
    /// </summary>
    public static bool CanPasteSpecial(FaultTreeModel targetModel)
    {
        ObjectSlot copied = null;
        if (StartupManager.clipboard.GetCount() > 0)
        {
            copied = StartupManager.clipboard.GetAt(0);
        }
        bool result = false;
        if (copied != null && copied.Kind == FaultTreeModel.ObjectType.GATE)
        {
            for (int i = 0; i < targetModel.GateCount(); i++)
            {
                LogicGate gate = targetModel.GetGate(i);
                gate.IsExpanded = false;
                if (gate.State != AnalysisState.EventState2.Unused && i != copied.Index)
                {
                    result = true;
                }
            }
        }
        if (copied != null)
        {
            if (copied.Kind == FaultTreeModel.ObjectType.GATE || copied.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
            {
                for (int j = 0; j < targetModel.PrimaryEventCount(); j++)
                {
                    EventData primaryEvent = targetModel.GetPrimaryEvent(j);
                    primaryEvent.IsVisible = false;
                    if (primaryEvent.SecondaryState != AnalysisState.EventState2.Unused)
                    {
                        if (copied.Kind == FaultTreeModel.ObjectType.GATE || j != copied.Index)
                        {
                            result = true;
                        }
                    }
                }
            }
        }
        return result;
    }

    private void PasteSpecialForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Paste_Special_Form.htm");
    }

    private void PasteSpecialForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        e.Cancel = true;
        HelpLauncher.ShowHelp("Paste_Special_Form.htm");
    }
}
internal class ObjectDeletionForm : System.Windows.Forms.Form
{
    private System.Collections.Generic.List<FaultTreeModel.ObjectType> objectTypes = new List<FaultTreeModel.ObjectType>();
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button cancel;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.TabControl objectDeletionTabControl;
    private System.Windows.Forms.TabPage tab1;
    private System.Windows.Forms.ListView list1;
    private System.Windows.Forms.ColumnHeader idColumn1;
    private System.Windows.Forms.ColumnHeader descriptionColumn1;
    private System.Windows.Forms.TabPage tab2;
    private System.Windows.Forms.ListView list2;
    private System.Windows.Forms.ColumnHeader idColumn2;
    private System.Windows.Forms.ColumnHeader descriptionColumn2;
    private FaultTreeModel model;
    private SlotList slots;
    /// <summary>
    /// Collects the distinct kinds of the deleted slots in order of first appearance, keeping at
    /// most two. For kinds GATE, GATE, PRIMARYEVENT, X, the list becomes GATE then PRIMARYEVENT,
    /// and slots of kind X are never shown.
    /// </summary>
    public ObjectDeletionForm(FaultTreeModel targetModel, SlotList deletedSlots)
    {
        this.InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.model = targetModel;
        this.slots = deletedSlots;
        for (int i = 0; i < this.slots.GetCount(); i++)
        {
            bool listed = false;
            for (int j = 0; j < this.objectTypes.Count; j++)
            {
                if (this.slots.GetAt(i).Kind == this.objectTypes[j])
                {
                    listed = true;
                    break;
                }
            }
            // The cap of two matches the two tab pages the form has.
            if (!listed && this.objectTypes.Count < 2)
            {
                this.objectTypes.Add(this.slots.GetAt(i).Kind);
            }
        }
    }
    private void ObjectDeletionForm_Load(object sender, System.EventArgs e)
    {
        this.UpdateView(0);
    }
    /// <summary>
    /// Kind 0 fills list1 and names tab1, and kind 1 does the same for list2 and tab2. Each list
    /// holds only the slots of its own kind, and both columns are filled from the model's label and
    /// text for that kind and index.
    /// </summary>
    private void UpdateView(int section)
    {
        if (section == 0 || section == 1)
        {
            for (int i = 0; i < this.objectTypes.Count; i++)
            {
                System.Windows.Forms.ListView listView = this.list1;
                if (i == 1)
                {
                    listView = this.list2;
                }
                listView.BeginUpdate();
                listView.Items.Clear();
                for (int j = 0; j < this.slots.GetCount(); j++)
                {
                    if (this.slots.GetAt(j).Kind == this.objectTypes[i])
                    {
                        string label = this.model.GetLabel(this.objectTypes[i], this.slots.GetAt(j).Index);
                        string text = this.model.GetText(this.objectTypes[i], this.slots.GetAt(j).Index);
                        System.Windows.Forms.ListViewItem listViewItem = listView.Items.Add(label);
                        listViewItem.SubItems.Add(text);
                    }
                }
                listView.EndUpdate();
            }
        }
        if (section == 0 || section == 1)
        {
            for (int k = 0; k < this.objectTypes.Count; k++)
            {
                System.Windows.Forms.TabPage tabPage = this.tab1;
                if (k == 1)
                {
                    tabPage = this.tab2;
                }
                tabPage.Text = FaultTreeModel.GetObjectKindName(this.objectTypes[k]);
            }
        }
        // Only a full refresh removes tabs: with no kinds both tabs go, and with one kind tab2
        // goes.
        if (section == 0)
        {
            if (this.objectTypes.Count < 1)
            {
                this.objectDeletionTabControl.TabPages.Remove(this.tab1);
            }
            if (this.objectTypes.Count < 2)
            {
                this.objectDeletionTabControl.TabPages.Remove(this.tab2);
            }
        }
    }
    /// <summary>
    /// Only confirms the dialog; the model and the slot list are left as they were.
    /// </summary>
    private void okButton_Click(object sender, System.EventArgs e)
    {
        base.DialogResult = System.Windows.Forms.DialogResult.OK;
    }
    private void ObjectDeletionForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Object_Deletion_Form.htm");
    }
    private void ObjectDeletionForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        e.Cancel = true;
        HelpLauncher.ShowHelp("Object_Deletion_Form.htm");
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.cancel = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.objectDeletionTabControl = new System.Windows.Forms.TabControl();
        this.tab1 = new System.Windows.Forms.TabPage();
        this.list1 = new System.Windows.Forms.ListView();
        this.idColumn1 = new System.Windows.Forms.ColumnHeader();
        this.descriptionColumn1 = new System.Windows.Forms.ColumnHeader();
        this.tab2 = new System.Windows.Forms.TabPage();
        this.list2 = new System.Windows.Forms.ListView();
        this.idColumn2 = new System.Windows.Forms.ColumnHeader();
        this.descriptionColumn2 = new System.Windows.Forms.ColumnHeader();
        this.objectDeletionTabControl.SuspendLayout();
        this.tab1.SuspendLayout();
        this.tab2.SuspendLayout();
        base.SuspendLayout();
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(408, 271);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 27;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.okButton.Location = new System.Drawing.Point(327, 271);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 26;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        this.objectDeletionTabControl.Controls.Add(this.tab1);
        this.objectDeletionTabControl.Controls.Add(this.tab2);
        this.objectDeletionTabControl.Location = new System.Drawing.Point(12, 12);
        this.objectDeletionTabControl.Name = "objectDeletionTabControl";
        this.objectDeletionTabControl.SelectedIndex = 0;
        this.objectDeletionTabControl.Size = new System.Drawing.Size(471, 253);
        this.objectDeletionTabControl.TabIndex = 25;
        this.tab1.Controls.Add(this.list1);
        this.tab1.Location = new System.Drawing.Point(4, 22);
        this.tab1.Name = "tab1";
        this.tab1.Padding = new System.Windows.Forms.Padding(3);
        this.tab1.Size = new System.Drawing.Size(463, 227);
        this.tab1.TabIndex = 1;
        this.tab1.Text = "Tab 1";
        this.tab1.UseVisualStyleBackColor = true;
        this.list1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
        {
            this.idColumn1,
            this.descriptionColumn1
        });
        this.list1.FullRowSelect = true;
        this.list1.HideSelection = false;
        this.list1.Location = new System.Drawing.Point(6, 13);
        this.list1.MultiSelect = false;
        this.list1.Name = "list1";
        this.list1.Size = new System.Drawing.Size(451, 208);
        this.list1.TabIndex = 2;
        this.list1.UseCompatibleStateImageBehavior = false;
        this.list1.View = System.Windows.Forms.View.Details;
        this.idColumn1.Text = "ID";
        this.idColumn1.Width = 120;
        this.descriptionColumn1.Text = "Description";
        this.descriptionColumn1.Width = 300;
        this.tab2.Controls.Add(this.list2);
        this.tab2.Location = new System.Drawing.Point(4, 22);
        this.tab2.Name = "tab2";
        this.tab2.Size = new System.Drawing.Size(463, 227);
        this.tab2.TabIndex = 2;
        this.tab2.Text = "Tab2";
        this.tab2.UseVisualStyleBackColor = true;
        this.list2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
        {
            this.idColumn2,
            this.descriptionColumn2
        });
        this.list2.FullRowSelect = true;
        this.list2.HideSelection = false;
        this.list2.Location = new System.Drawing.Point(6, 13);
        this.list2.MultiSelect = false;
        this.list2.Name = "list2";
        this.list2.Size = new System.Drawing.Size(451, 208);
        this.list2.TabIndex = 2;
        this.list2.UseCompatibleStateImageBehavior = false;
        this.list2.View = System.Windows.Forms.View.Details;
        this.idColumn2.Text = "ID";
        this.idColumn2.Width = 120;
        this.descriptionColumn2.Text = "Description";
        this.descriptionColumn2.Width = 300;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(495, 306);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.okButton);
        base.Controls.Add(this.objectDeletionTabControl);
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        base.Name = "ObjectDeletionForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Objects for Deletion";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ObjectDeletionForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.ObjectDeletionForm_Load);
        base.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ObjectDeletionForm_HelpRequested);
        this.objectDeletionTabControl.ResumeLayout(false);
        this.tab1.ResumeLayout(false);
        this.tab2.ResumeLayout(false);
        base.ResumeLayout(false);
    }
}
