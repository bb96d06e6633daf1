/*
 * Lets the user pick one part block from the current project and, depending on the project's
 * search flags, from the loaded libraries, filtered by part-number and description substrings.
 * updateForm rebuilds the list and syncs the option checkboxes from the project's
 * SearchInSettings, SearchInImports and SearchInExports flags. The checkbox handlers write those
 * flags back to the project and rebuild the list. While a rebuild runs, fireFilterEvents makes
 * every handler ignore the events the form raises itself. The picked row's ObjectSlot lands in
 * selectedObject, which OK checks and the caller reads after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

/// This form is used to select a Part and also used to select a 
/// Part folder.  It can also use query modifiers.

internal partial class PDPartSelectionForm : Form
{

    #region Member Variables

    /// <summary>
    /// Holds the row last picked in the list. It starts as a default ObjectSlot and keeps its value
    /// when the list is rebuilt or the selection is cleared.
    /// </summary>
    public ObjectSlot selectedObject;

    /// <summary>
    /// Trimmed filter texts captured by Apply Filter. An empty string switches that filter off, and
    /// typing in the boxes has no effect until the button is pressed.
    /// </summary>
    string partNoFilter = "" ;
    string descriptionFilter = "" ;

    /// <summary>
    /// True while updateForm runs. The handlers return early while it is set, so clearing the list
    /// or setting Checked from project settings neither overwrites selectedObject nor writes back
    /// to the project and re-enters updateForm.
    /// </summary>
    bool fireFilterEvents;
    
    /// <summary>
    /// When true, the project's own blocks are listed regardless of SearchInImports, libraries are
    /// skipped, and both include checkboxes are hidden.
    /// </summary>
    bool libraryPartsOnly;
    
    /// <summary>
    /// Restricts the list to blocks whose visible mode equals this value; the enum's default value
    /// turns the restriction off.
    /// </summary>
    RbdBlock.BlockMode blockMode;

    #endregion

    #region Methods

    public PDPartSelectionForm(bool libraryPartsOnly, RbdBlock.BlockMode mode)
    {
        this.InitializeComponent();

        Calbezo.Reporting.Service.SetFormLanguage(this, false);

        partNoFilter = "";
        descriptionFilter = "";
        selectedObject = new ObjectSlot();
        this.libraryPartsOnly = libraryPartsOnly;
        blockMode = mode;

    }

    private void PDPartSelectionForm_Load(object sender, System.EventArgs e)
    {
        // Mode 0 is the full refresh: list, checkbox states and checkbox visibility.
        updateForm(0);
    }

    /// <summary>
    /// updateMode selects what to refresh: 0 everything, 1 only the list, 2 only the checkbox
    /// states, 3 only checkbox visibility; any other value only sets and clears fireFilterEvents.
    /// </summary>
    private void updateForm(int updateMode)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        fireFilterEvents = true;

        // only update the parts list
        if(updateMode == 0 || updateMode == 1)
        {
            // BeginUpdate and EndUpdate hold back repainting while the list is cleared and
            // refilled.
            objectList.BeginUpdate();
            objectList.Items.Clear();

            // Index 0 stands for the current project and index n for library n-1, hence the count
            // plus one; with 2 libraries, indexes 0, 1 and 2 are visited.
            for (int partIdx = 0; partIdx < StartupManager.GetLibraryCount() + 1; partIdx++)
            {
                // The project at index 0 passes only if SearchInImports or libraryPartsOnly is
                // set; library indexes always pass here and are decided by the next test.
                if (partIdx != 0 || project.SearchInImports || libraryPartsOnly)
                {
                    // Libraries are scanned only when SearchInExports is set and libraryPartsOnly
                    // is not.
                    if (partIdx <= 0 || (project.SearchInExports && !libraryPartsOnly))
                    {
                        FaultTreeModel p = project;
                        if (partIdx > 0)
                        {
                            p = StartupManager.GetLibrary(partIdx - 1);
                        }
                    
                        for (int i = 0; i < p.PdBlockCount(); i++)
                        {
                            RbdBlock pdBlock = p.GetPdBlock(i);

                            // only include parts which have an ID
                            if (pdBlock.Notes.Length == 0
                            || pdBlock.Kind == CodeRegistry.ComponentKind.Undefined)
                            {
                                continue;
                            }

                            // Component types with MaxIndex above zero count as Tertiary, all
                            // others as Secondary.
                            ScenarioData partType = CodeRegistry.ComponentTypes[(int)pdBlock.Kind];
                            RbdBlock.BlockMode visibleOption = RbdBlock.BlockMode.Secondary;
                            if (partType.MaxIndex > 0)
                            {
                                visibleOption = RbdBlock.BlockMode.Tertiary;
                            }
                            if (!(blockMode == default(RbdBlock.BlockMode) || visibleOption == blockMode)) // check whether we can show the object
                            {
                                continue;
                            }

                            bool matchedPartNo = false;
                            bool matchedDescription = false;

                            // check whether the part matches part no. and description filter

                            // part no.
                            if (partNoFilter.Length > 0)
                            {
                                // Case-insensitive substring match made by upper-casing both sides
                                // in the current culture; the filter "ab" matches Notes "XAB-1".
                                if (pdBlock.Notes.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Contains(partNoFilter.ToUpper(System.Globalization.CultureInfo.CurrentCulture)))
                                {
                                    matchedPartNo = true;
                                }
                            }

                            // description
                            if (descriptionFilter.Length > 0)
                            {
                                if (pdBlock.Label.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Contains(descriptionFilter.ToUpper(System.Globalization.CultureInfo.CurrentCulture)))
                                {
                                    matchedDescription = true;
                                }
                            }

                            // AND mode: every filter that is set must match.
                            if (project.SearchInSettings)
                            {

                                if (partNoFilter.Length > 0 && !matchedPartNo)
                                {
                                    continue;
                                }

                                if (descriptionFilter.Length > 0 && !matchedDescription)
                                {
                                    continue;
                                }

                            }
                            else
                            {
                                // OR mode: a block passes when no filter is set or when at least
                                // one set filter matches; with only the part-number filter set,
                                // that one must match.
                                if (!project.SearchInSettings)
                                {
                                    bool matched = false;
                                    if (partNoFilter.Length == 0 && descriptionFilter.Length == 0)
                                    {
                                        matched = true;
                                    }
                                    if (matchedPartNo || matchedDescription)
                                    {
                                        matched = true;
                                    }
                                    if (!matched)
                                    {
                                        continue;
                                    }
                                }
                            }

                            ListViewItem item = objectList.Items.Add(pdBlock.Notes);
                            item.SubItems.Add(pdBlock.Label);
                            // The tag records the owning model and the block's index within it,
                            // which later handlers read back.
                            ObjectSlot blockSelect = new ObjectSlot(FaultTreeModel.ObjectType.PDBLOCK, p, i, -1, -1);
                            item.Tag = blockSelect;
                            // Reselects the earlier pick by model and index, so a rebuild after a
                            // filter change keeps the selection.
                            if (selectedObject.Target == blockSelect.Target && selectedObject.Index == blockSelect.Index)
                            {
                                item.Selected = true;
                            }

                        }
                    }
                }
            }

            // Scrolls to the reselected row; with MultiSelect off there is at most one.
            if (objectList.SelectedItems.Count > 0)
            {
                objectList.SelectedItems[0].EnsureVisible();
            }

            objectList.EndUpdate();
        }

        if (updateMode == 0 || updateMode == 2)
        {
            // These assignments raise CheckedChanged, which the handlers ignore because
            // fireFilterEvents is still set.
            andLogic.Checked = project.SearchInSettings;
            includeProjectParts.Checked = project.SearchInImports;
            includeLibraryParts.Checked = project.SearchInExports;
        }

        if (updateMode == 0 || updateMode == 3)
        {
            if (libraryPartsOnly)
            {
                // only project parts are listed, so the include options are hidden
                includeProjectParts.Visible = false;
                includeLibraryParts.Visible = false;
            }
            else
            {
                includeProjectParts.Visible = true;
                includeLibraryParts.Visible = true;
            }
        }

        fireFilterEvents = false;
    }

    private void okButton_Click(object sender, System.EventArgs e)
    {
        // A pick counts only with an index other than -1 and a non-default object kind. The OK
        // button has no DialogResult of its own, so the dialog closes only through this
        // assignment.
        if (selectedObject.Index != -1 && selectedObject.Kind != default(FaultTreeModel.ObjectType))
        {
            //
            // OK, we have selected a valid block
            //

            base.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        else
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single object from the list"), Translator.Translate("Error Message"),
                MessageBoxButtons.OK);
        }
    }

    private void applyFilterButton_Click(object sender, System.EventArgs e)
    {
        partNoFilter = partNoTextBox.Text.Trim();
        descriptionFilter = descriptionTextBox.Text.Trim();

        // Only the list is rebuilt; checkbox states stay as they are.
        updateForm(1);
    }

    private void objectList_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (fireFilterEvents)
        {
            // We are repopulating the list, so ignore this event.
            return;
        }

        // check whether we selected just one item
        if (objectList.SelectedItems.Count == 1)
        {
            // Only a single selection is taken; when the selection becomes empty, selectedObject
            // keeps its earlier value.
            selectedObject = (ObjectSlot)objectList.SelectedItems[0].Tag;
        }
    }

    private void andLogic_CheckedChanged(object sender, System.EventArgs e)
    {
        if (fireFilterEvents)
        {
            // We are repopulating the list, so ignore this event.
            return;
        }

        FaultTreeModel project = StartupManager.GetCurrentProject();
        // The option is stored on the current project model, not on the form, and the list is then
        // rebuilt with it.
        project.SearchInSettings = andLogic.Checked;

        updateForm(1);
    }

    private void includeProjectParts_CheckedChanged(object sender, System.EventArgs e)
    {
        if (fireFilterEvents)
        {
            // We are repopulating the list, so ignore this event.
            return;
        }

        FaultTreeModel project = StartupManager.GetCurrentProject();
        // Same pattern as the AND option: store the flag on the project, then rebuild only the
        // list.
        project.SearchInImports = includeProjectParts.Checked;

        updateForm(1);
    }

    private void includeLibraryParts_CheckedChanged(object sender, System.EventArgs e)
    {
        if (fireFilterEvents)
        {
            // We are repopulating the list, so ignore this event.
            return;
        }

        FaultTreeModel project = StartupManager.GetCurrentProject();
        project.SearchInExports = includeLibraryParts.Checked;

        updateForm(1);
    }

    private void button1_Click(object sender, System.EventArgs e)
    {

        // show the selected part in the tree
        if (selectedObject.Kind == FaultTreeModel.ObjectType.PDBLOCK)
        {
            // Blocks owned by the current project are shown in the primary tree, library blocks in
            // the secondary tree.
            if (selectedObject.Target == StartupManager.GetCurrentProject())
            {
                TreeViewBuilder.SelectPrimaryNode(selectedObject.Kind, selectedObject.Target, selectedObject.Index);
            }
            else
            {
                TreeViewBuilder.SelectSecondaryNode(selectedObject.Kind, selectedObject.Target, selectedObject.Index);
            }
        }
    }

    private void PDPartSelectionForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("PD_Part_Selection_Form.htm");
    }

    private void PDPartSelectionForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling keeps the form from switching to its question-mark help cursor; the help page
        // is opened directly instead.
        e.Cancel = true;

        HelpLauncher.ShowHelp("PD_Part_Selection_Form.htm");
    }


    private void button2_Click(object sender, EventArgs e)
    {
        if (selectedObject.Kind == FaultTreeModel.ObjectType.PDBLOCK)
        {
            ObjectSlot targetNode = TreeViewBuilder.GetPrimarySelection();

            // reference the selected part and paste it into the selected project node
            selectedObject.Target.AddReference(selectedObject, false);
            // The reference is first added on the part's owning model, then pasted into the model
            // of the node selected in the main tree.
            StateFlags pasteResult = targetNode.Target.PasteObjects(targetNode);
            // When the paste result is not locked, the method returns without refreshing anything.
            if (!pasteResult.IsLocked)
            {
                return;
            }

            // After a locked paste result the registry is updated, the trees are rebuilt and
            // redrawn, listeners are notified and the diagram is repainted, in that order.
            CodeRegistry.Update();
            TreeViewBuilder.ResetTrees();
            TreeViewBuilder.RefreshTrees();
            ChangeNotifier.NotifyChanged();
            DiagramRenderer.ParentForm.RefreshView();
        }
    }
    #endregion
}
