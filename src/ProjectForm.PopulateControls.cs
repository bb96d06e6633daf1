/*
 * Copies the stored project options in this.data into the controls of the project options form,
 * through one method that runs numbered sections. Passing 0 runs every section from top to bottom,
 * while any other number reruns only the block tested for it, so a caller can refresh just the
 * controls that depend on one change. Most value sections pair with an enable section that reads
 * the same stored flags, such as 20 with 21, 22 with 23 and 31 with 32, so the data must be
 * updated before either runs. Sections 41, 79 and 81 create header rows that sections 42, 80 and
 * 82 then fill.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal partial class ProjectForm : Form
{
    /// <summary>
    /// Fills the options dialog from this.data. Section 0 does a full load: it removes the tabs the
    /// active module does not use, sets the text limits, builds the header rows and fills every
    /// tab. Any other section number refreshes only the block whose test names that number, and a
    /// number no block tests changes nothing except the isLoaded flag. Callers pass a single
    /// section after a change so that only the dependent controls are rebuilt.
    /// </summary>
    private void PopulateControls(int section)
    {
        // isLoaded stays true for the whole fill and is cleared only at the very end. It marks the
        // writes below as coming from the project data rather than from the user.
        this.isLoaded = true;
        // The call's result is not kept. Every value written below comes from this.data, which
        // this method reads but never reassigns, so the call matters only through whatever it does
        // on its own before the first control is touched.
        StartupManager.GetCurrentProject();
        // Tab removal runs only for a full load. TabPages.Remove ignores a page that is already
        // gone, so a second full load does not fail here, but nothing in this method ever puts a
        // removed page back.
        if (section == 0)
        {
            // Every PD tab goes when PD is not the active module. Under PD, the catalog decides
            // which single phases tab stays.
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Prediction)
            {
                // TabPages.Remove only detaches a page from tabControl. The page object and every
                // control on it remain fields of the form, so the sections further down still
                // write values into those controls even though the user can no longer reach them.
                // No section below checks which pages are still attached.
                this.tabControl.TabPages.Remove(this.pdGeneralTab);
                // Both phase pages and the ruggedising page are removed in this branch, so the
                // catalog tests in the PD branch below never run for any other module. Outside PD
                // all six PD pages go together.
                this.tabControl.TabPages.Remove(this.pdPhasesTab);
                this.tabControl.TabPages.Remove(this.pdFidesPhasesTab);
                this.tabControl.TabPages.Remove(this.pdFidesRuggedisingTab);
                this.tabControl.TabPages.Remove(this.pdViewTab);
                this.tabControl.TabPages.Remove(this.pdConnectionsTab);
            }
            else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Prediction)
            {
                // A Fides catalog keeps the Fides phases tab and drops the plain phases tab, and
                // every other catalog does the reverse. Exactly one of the two is kept under PD.
                if (this.data.RegistryCatalogKind == CodeRegistry.CatalogKind.Fides)
                {
                    // The phases page that stays depends only on RegistryCatalogKind. With a Fides
                    // catalog, pdPhasesTab is removed and pdFidesPhasesTab remains. The sections
                    // that fill phase controls still run either way, because no section tests
                    // which pages remain attached.
                    this.tabControl.TabPages.Remove(this.pdPhasesTab);
                }
                else
                {
                    // Any catalog kind other than Fides lands here, so the plain phases page is
                    // what every non-Fides catalog keeps, and only a Fides catalog switches to the
                    // Fides page.
                    this.tabControl.TabPages.Remove(this.pdFidesPhasesTab);
                }
                // Only a Fides catalog keeps the ruggedising tab, to match the Fides phases tab
                // kept above.
                if (this.data.RegistryCatalogKind != CodeRegistry.CatalogKind.Fides)
                {
                    // This test reads the same property as the test above, so the ruggedising page
                    // is removed exactly when pdFidesPhasesTab is removed. Under a Fides catalog
                    // both stay, and under any other catalog both go.
                    this.tabControl.TabPages.Remove(this.pdFidesRuggedisingTab);
                }
            }
            // From here each module gets its own test instead of an else chain. A page is removed
            // by any test that lists it, so a page shared by several modules has to appear only in
            // a test that names all of them, as the combined tests further down do.
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.FMECA)
            {
                // All four FMECA pages go together. Section 41 still adds header rows to
                // fmHeadersSystemTab, fmHeadersBlockTab and fmHeadersModeTab, and section 42 still
                // fills them, whatever module is active.
                this.tabControl.TabPages.Remove(this.fmGeneralTab);
                this.tabControl.TabPages.Remove(this.fmRankingsTab);
                this.tabControl.TabPages.Remove(this.fmViewTab);
                this.tabControl.TabPages.Remove(this.fmHeadersTab);
            }
            // Safety assessment keeps two pages here. The function and failure header rows of
            // sections 79 to 82 are created and filled under every module, including when these
            // pages are gone.
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Safety_Assessment)
            {
                this.tabControl.TabPages.Remove(this.ssaGeneralTab);
                this.tabControl.TabPages.Remove(this.ssaHeadersTab);
            }
            // Only the RBD pages that no other module uses are listed here. The pages RBD shares
            // with the fault tree and event tree are handled by the combined tests below, which
            // leave them in place while RBD is active.
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.RBD)
            {
                this.tabControl.TabPages.Remove(this.rbdSetsGenerationTab);
                this.tabControl.TabPages.Remove(this.rbdViewTab);
            }
            // Fault tree and event tree each own one view page, removed on its own test. Their
            // shared pages follow in a combined test so that neither module's test removes a page
            // the other still uses.
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Fault_Tree)
            {
                this.tabControl.TabPages.Remove(this.ftViewTab);
            }
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Event_Tree)
            {
                this.tabControl.TabPages.Remove(this.etViewTab);
            }
            // These tabs are shared by fault tree and event tree, so they go only when neither
            // module is active.
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Fault_Tree && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Event_Tree)
            {
                // Under RBD alone these four shared pages go, because RBD is not named in this
                // test. For example an RBD project loses confidenceTab and consequencesTab but
                // keeps rbdftetGeneralTab, which the next test protects.
                this.tabControl.TabPages.Remove(this.ftetSetsGenerationTab);
                this.tabControl.TabPages.Remove(this.confidenceTab);
                this.tabControl.TabPages.Remove(this.consequencesTab);
                this.tabControl.TabPages.Remove(this.eventGroupsTab);
            }
            // These tabs are shared by RBD, fault tree and event tree, so they go only when none
            // of the three is active.
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.RBD && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Fault_Tree && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Event_Tree)
            {
                // These four pages go under every module other than RBD, fault tree and event
                // tree. With Markov active they are removed, while the colour and font pages kept
                // by the next test remain.
                this.tabControl.TabPages.Remove(this.rbdftetGeneralTab);
                this.tabControl.TabPages.Remove(this.rbdftetCalculationTab);
                this.tabControl.TabPages.Remove(this.rbdftetPhasesTab);
                this.tabControl.TabPages.Remove(this.rbdftetLibraryTab);
            }
            // Colours and fonts also serve Markov, so this test adds Markov to the three modules
            // above.
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.RBD && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Fault_Tree && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Event_Tree && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Markov)
            {
                this.tabControl.TabPages.Remove(this.rbdftetmkvColorsTab);
                this.tabControl.TabPages.Remove(this.rbdftetmkvFontsTab);
            }
            // Markov owns only its view page. It also keeps the colour and font pages through the
            // wider test above, so a Markov project shows three pages from this part of the
            // method.
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Markov)
            {
                this.tabControl.TabPages.Remove(this.markovViewTab);
            }
            // Allocation pages. Sections 50 to 53 still load and enable the controls on these
            // pages when the pages have been removed.
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Reliability_Allocation)
            {
                this.tabControl.TabPages.Remove(this.allocationGeneralTab);
                this.tabControl.TabPages.Remove(this.allocationViewTab);
            }
        }
        // This block only sets MaxLength. MaxLength limits what the user can type, not what code
        // assigns to Text, so a stored title longer than DefaultWidth still appears in full when
        // section 1 writes it. The limits therefore bound later edits, not the loaded values.
        if (section == 0)
        {
            // The text limits are set once, on a full load. Identifier-style fields use
            // DefaultWidth and free-text fields use MaxStringLength.
            this.projectName.MaxLength = ProjectDataManager.DefaultWidth;
            this.description.MaxLength = ProjectDataManager.MaxStringLength;
            this.compiledBy.MaxLength = ProjectDataManager.DefaultWidth;
            this.defaultAnalyst.MaxLength = ProjectDataManager.DefaultWidth;
            this.approvedBy.MaxLength = ProjectDataManager.DefaultWidth;
            // The cut-set delimiter is a single character.
            this.delimiterForCutSets.MaxLength = 1;
            // All twelve allocation parameter and factor boxes take the free-text limit. Section
            // 50 fills the parameter boxes from SyncNames and the factor boxes from SyncTags, and
            // section 52 decides which of them are enabled.
            this.allocationParameter1TextBox.MaxLength = ProjectDataManager.MaxStringLength;
            this.allocationParameter2TextBox.MaxLength = ProjectDataManager.MaxStringLength;
            this.allocationParameter3TextBox.MaxLength = ProjectDataManager.MaxStringLength;
            this.allocationParameter4TextBox.MaxLength = ProjectDataManager.MaxStringLength;
            this.allocationParameter5TextBox.MaxLength = ProjectDataManager.MaxStringLength;
            this.allocationParameter6TextBox.MaxLength = ProjectDataManager.MaxStringLength;
            this.allocationFactor1TextBox.MaxLength = ProjectDataManager.MaxStringLength;
            this.allocationFactor2TextBox.MaxLength = ProjectDataManager.MaxStringLength;
            this.allocationFactor3TextBox.MaxLength = ProjectDataManager.MaxStringLength;
            this.allocationFactor4TextBox.MaxLength = ProjectDataManager.MaxStringLength;
            this.allocationFactor5TextBox.MaxLength = ProjectDataManager.MaxStringLength;
            this.allocationFactor6TextBox.MaxLength = ProjectDataManager.MaxStringLength;
        }
        // Section 1 holds the project identity fields and the upper-case naming flag. That flag is
        // read again by sections 33, 44 and 50 to decide the casing of the system ID boxes.
        if (section == 0 || section == 1)
        {
            // Each control is paired on its own line with one data property whose name differs
            // from the control's, for example compiledBy shows SelectedPath and defaultAnalyst
            // shows Category. These lines are the whole mapping for the identity fields, so
            // editing one moves a stored value into a different box.
            this.projectName.Text = this.data.Title;
            this.description.Text = this.data.Comment;
            this.compiledBy.Text = this.data.SelectedPath;
            this.approvedBy.Text = this.data.OutputPath;
            this.defaultAnalyst.Text = this.data.Category;
            // notes is filled here with FilterText but, unlike the other identity fields, receives
            // no MaxLength in the full-load block above.
            this.notes.Text = this.data.FilterText;
            // setNamesToUpper shows UseCustomPalette. Sections 33, 44 and 50 read the property
            // itself, not this checkbox, so ticking the box changes the casing of the system ID
            // boxes only after the data is updated and those sections run again.
            this.setNamesToUpper.Checked = this.data.UseCustomPalette;
        }
        if (section == 0 || section == 3)
        {
            // Each note group is found by its node key, and each label under it by a key ending in
            // 1 to 8. A key missing from the designer tree gives a null node, and the next access
            // then throws. Every label array must hold at least 8 entries, read as indices 0 to 7.
            TreeNode node = this.rcmLabelsList.Nodes["rbdBlockNote"];

            // Label n takes element n - 1 of its array, so rbdBlockNoteLabel1 shows
            // ReferenceNames[0] and rbdBlockNoteLabel8 shows ReferenceNames[7]. A shorter array
            // throws IndexOutOfRangeException part way through the group, after the earlier labels
            // of the section have already changed.
            node.Nodes["rbdBlockNoteLabel1"].Text = this.data.ReferenceNames[0];
            node.Nodes["rbdBlockNoteLabel2"].Text = this.data.ReferenceNames[1];
            node.Nodes["rbdBlockNoteLabel3"].Text = this.data.ReferenceNames[2];
            node.Nodes["rbdBlockNoteLabel4"].Text = this.data.ReferenceNames[3];
            node.Nodes["rbdBlockNoteLabel5"].Text = this.data.ReferenceNames[4];
            node.Nodes["rbdBlockNoteLabel6"].Text = this.data.ReferenceNames[5];
            node.Nodes["rbdBlockNoteLabel7"].Text = this.data.ReferenceNames[6];
            node.Nodes["rbdBlockNoteLabel8"].Text = this.data.ReferenceNames[7];
            // The same eight-label pattern repeats for each note kind: the parent node key, then
            // children named with the suffixes 1 to 8.
            node = this.rcmLabelsList.Nodes["gateNote"];
            // Gate labels read ReferencePaths. Section 19 builds each fault-tree pop-up item from
            // these same eight elements as the part before the slash, so both places show the same
            // text for gate label n.
            node.Nodes["gateNoteLabel1"].Text = this.data.ReferencePaths[0];
            node.Nodes["gateNoteLabel2"].Text = this.data.ReferencePaths[1];
            node.Nodes["gateNoteLabel3"].Text = this.data.ReferencePaths[2];
            node.Nodes["gateNoteLabel4"].Text = this.data.ReferencePaths[3];
            node.Nodes["gateNoteLabel5"].Text = this.data.ReferencePaths[4];
            node.Nodes["gateNoteLabel6"].Text = this.data.ReferencePaths[5];
            node.Nodes["gateNoteLabel7"].Text = this.data.ReferencePaths[6];
            node.Nodes["gateNoteLabel8"].Text = this.data.ReferencePaths[7];
            node = this.rcmLabelsList.Nodes["primaryEventNote"];
            // Primary-event labels read ImportNames, which section 19 also uses as the part after
            // the slash in each fault-tree pop-up item, matched by position with ReferencePaths.
            node.Nodes["primaryEventNoteLabel1"].Text = this.data.ImportNames[0];
            node.Nodes["primaryEventNoteLabel2"].Text = this.data.ImportNames[1];
            node.Nodes["primaryEventNoteLabel3"].Text = this.data.ImportNames[2];
            node.Nodes["primaryEventNoteLabel4"].Text = this.data.ImportNames[3];
            node.Nodes["primaryEventNoteLabel5"].Text = this.data.ImportNames[4];
            node.Nodes["primaryEventNoteLabel6"].Text = this.data.ImportNames[5];
            node.Nodes["primaryEventNoteLabel7"].Text = this.data.ImportNames[6];
            node.Nodes["primaryEventNoteLabel8"].Text = this.data.ImportNames[7];
            node = this.rcmLabelsList.Nodes["failureModelNote"];
            // The groups do not share arrays. Each of the fourteen note groups reads its own
            // property of at least eight elements, from ReferenceNames for RBD blocks down to
            // ModulePaths for allocation blocks, so a change to one array affects only one group
            // here.
            node.Nodes["failureModelNoteLabel1"].Text = this.data.Aliases[0];
            node.Nodes["failureModelNoteLabel2"].Text = this.data.Aliases[1];
            node.Nodes["failureModelNoteLabel3"].Text = this.data.Aliases[2];
            node.Nodes["failureModelNoteLabel4"].Text = this.data.Aliases[3];
            node.Nodes["failureModelNoteLabel5"].Text = this.data.Aliases[4];
            node.Nodes["failureModelNoteLabel6"].Text = this.data.Aliases[5];
            node.Nodes["failureModelNoteLabel7"].Text = this.data.Aliases[6];
            node.Nodes["failureModelNoteLabel8"].Text = this.data.Aliases[7];
            node = this.rcmLabelsList.Nodes["genericParameterNote"];
            // Generic parameter labels read ExportNames and Weibull set labels below read
            // ExportPaths. The same names-then-paths pairing repeats for growth sets and CCF
            // models with the Resource arrays, for consequences and Markov models with the Asset
            // arrays, and for the PD groups with the Script and Module arrays.
            node.Nodes["genericParameterNoteLabel1"].Text = this.data.ExportNames[0];
            node.Nodes["genericParameterNoteLabel2"].Text = this.data.ExportNames[1];
            node.Nodes["genericParameterNoteLabel3"].Text = this.data.ExportNames[2];
            node.Nodes["genericParameterNoteLabel4"].Text = this.data.ExportNames[3];
            node.Nodes["genericParameterNoteLabel5"].Text = this.data.ExportNames[4];
            node.Nodes["genericParameterNoteLabel6"].Text = this.data.ExportNames[5];
            node.Nodes["genericParameterNoteLabel7"].Text = this.data.ExportNames[6];
            node.Nodes["genericParameterNoteLabel8"].Text = this.data.ExportNames[7];
            node = this.rcmLabelsList.Nodes["weibullSetNote"];
            node.Nodes["weibullSetNoteLabel1"].Text = this.data.ExportPaths[0];
            node.Nodes["weibullSetNoteLabel2"].Text = this.data.ExportPaths[1];
            node.Nodes["weibullSetNoteLabel3"].Text = this.data.ExportPaths[2];
            node.Nodes["weibullSetNoteLabel4"].Text = this.data.ExportPaths[3];
            node.Nodes["weibullSetNoteLabel5"].Text = this.data.ExportPaths[4];
            node.Nodes["weibullSetNoteLabel6"].Text = this.data.ExportPaths[5];
            node.Nodes["weibullSetNoteLabel7"].Text = this.data.ExportPaths[6];
            node.Nodes["weibullSetNoteLabel8"].Text = this.data.ExportPaths[7];
            node = this.rcmLabelsList.Nodes["growthSetNote"];
            // Growth set labels read ResourceNames, and the CCF model labels that follow read
            // ResourcePaths.
            node.Nodes["growthSetNoteLabel1"].Text = this.data.ResourceNames[0];
            node.Nodes["growthSetNoteLabel2"].Text = this.data.ResourceNames[1];
            node.Nodes["growthSetNoteLabel3"].Text = this.data.ResourceNames[2];
            node.Nodes["growthSetNoteLabel4"].Text = this.data.ResourceNames[3];
            node.Nodes["growthSetNoteLabel5"].Text = this.data.ResourceNames[4];
            node.Nodes["growthSetNoteLabel6"].Text = this.data.ResourceNames[5];
            node.Nodes["growthSetNoteLabel7"].Text = this.data.ResourceNames[6];
            node.Nodes["growthSetNoteLabel8"].Text = this.data.ResourceNames[7];
            node = this.rcmLabelsList.Nodes["ccfModelNote"];
            node.Nodes["ccfModelNoteLabel1"].Text = this.data.ResourcePaths[0];
            node.Nodes["ccfModelNoteLabel2"].Text = this.data.ResourcePaths[1];
            node.Nodes["ccfModelNoteLabel3"].Text = this.data.ResourcePaths[2];
            node.Nodes["ccfModelNoteLabel4"].Text = this.data.ResourcePaths[3];
            node.Nodes["ccfModelNoteLabel5"].Text = this.data.ResourcePaths[4];
            node.Nodes["ccfModelNoteLabel6"].Text = this.data.ResourcePaths[5];
            node.Nodes["ccfModelNoteLabel7"].Text = this.data.ResourcePaths[6];
            node.Nodes["ccfModelNoteLabel8"].Text = this.data.ResourcePaths[7];
            node = this.rcmLabelsList.Nodes["consequenceNote"];
            // Consequence labels read AssetNames, and the Markov model labels that follow read
            // AssetPaths.
            node.Nodes["consequenceNoteLabel1"].Text = this.data.AssetNames[0];
            node.Nodes["consequenceNoteLabel2"].Text = this.data.AssetNames[1];
            node.Nodes["consequenceNoteLabel3"].Text = this.data.AssetNames[2];
            node.Nodes["consequenceNoteLabel4"].Text = this.data.AssetNames[3];
            node.Nodes["consequenceNoteLabel5"].Text = this.data.AssetNames[4];
            node.Nodes["consequenceNoteLabel6"].Text = this.data.AssetNames[5];
            node.Nodes["consequenceNoteLabel7"].Text = this.data.AssetNames[6];
            node.Nodes["consequenceNoteLabel8"].Text = this.data.AssetNames[7];
            node = this.rcmLabelsList.Nodes["markovModelNote"];
            node.Nodes["markovModelNoteLabel1"].Text = this.data.AssetPaths[0];
            node.Nodes["markovModelNoteLabel2"].Text = this.data.AssetPaths[1];
            node.Nodes["markovModelNoteLabel3"].Text = this.data.AssetPaths[2];
            node.Nodes["markovModelNoteLabel4"].Text = this.data.AssetPaths[3];
            node.Nodes["markovModelNoteLabel5"].Text = this.data.AssetPaths[4];
            node.Nodes["markovModelNoteLabel6"].Text = this.data.AssetPaths[5];
            node.Nodes["markovModelNoteLabel7"].Text = this.data.AssetPaths[6];
            node.Nodes["markovModelNoteLabel8"].Text = this.data.AssetPaths[7];
            node = this.rcmLabelsList.Nodes["pdBlockNote"];
            // The three PD note groups read ScriptNames, ScriptPaths and ModuleNames, and the
            // allocation group below reads ModulePaths. Refreshing section 3 rewrites all fourteen
            // groups at once, even when only one array changed.
            node.Nodes["pdBlockNoteLabel1"].Text = this.data.ScriptNames[0];
            node.Nodes["pdBlockNoteLabel2"].Text = this.data.ScriptNames[1];
            node.Nodes["pdBlockNoteLabel3"].Text = this.data.ScriptNames[2];
            node.Nodes["pdBlockNoteLabel4"].Text = this.data.ScriptNames[3];
            node.Nodes["pdBlockNoteLabel5"].Text = this.data.ScriptNames[4];
            node.Nodes["pdBlockNoteLabel6"].Text = this.data.ScriptNames[5];
            node.Nodes["pdBlockNoteLabel7"].Text = this.data.ScriptNames[6];
            node.Nodes["pdBlockNoteLabel8"].Text = this.data.ScriptNames[7];
            node = this.rcmLabelsList.Nodes["pdTaskNote"];
            node.Nodes["pdTaskNoteLabel1"].Text = this.data.ScriptPaths[0];
            node.Nodes["pdTaskNoteLabel2"].Text = this.data.ScriptPaths[1];
            node.Nodes["pdTaskNoteLabel3"].Text = this.data.ScriptPaths[2];
            node.Nodes["pdTaskNoteLabel4"].Text = this.data.ScriptPaths[3];
            node.Nodes["pdTaskNoteLabel5"].Text = this.data.ScriptPaths[4];
            node.Nodes["pdTaskNoteLabel6"].Text = this.data.ScriptPaths[5];
            node.Nodes["pdTaskNoteLabel7"].Text = this.data.ScriptPaths[6];
            node.Nodes["pdTaskNoteLabel8"].Text = this.data.ScriptPaths[7];
            node = this.rcmLabelsList.Nodes["pdDeratingNote"];
            node.Nodes["pdDeratingNoteLabel1"].Text = this.data.ModuleNames[0];
            node.Nodes["pdDeratingNoteLabel2"].Text = this.data.ModuleNames[1];
            node.Nodes["pdDeratingNoteLabel3"].Text = this.data.ModuleNames[2];
            node.Nodes["pdDeratingNoteLabel4"].Text = this.data.ModuleNames[3];
            node.Nodes["pdDeratingNoteLabel5"].Text = this.data.ModuleNames[4];
            node.Nodes["pdDeratingNoteLabel6"].Text = this.data.ModuleNames[5];
            node.Nodes["pdDeratingNoteLabel7"].Text = this.data.ModuleNames[6];
            node.Nodes["pdDeratingNoteLabel8"].Text = this.data.ModuleNames[7];
            node = this.rcmLabelsList.Nodes["allocationBlockNote"];
            // allocationBlockNote is the last group. A group key added to the designer tree gets
            // no text from this method unless a matching block of eight lines is added here.
            node.Nodes["allocationBlockNoteLabel1"].Text = this.data.ModulePaths[0];
            node.Nodes["allocationBlockNoteLabel2"].Text = this.data.ModulePaths[1];
            node.Nodes["allocationBlockNoteLabel3"].Text = this.data.ModulePaths[2];
            node.Nodes["allocationBlockNoteLabel4"].Text = this.data.ModulePaths[3];
            node.Nodes["allocationBlockNoteLabel5"].Text = this.data.ModulePaths[4];
            node.Nodes["allocationBlockNoteLabel6"].Text = this.data.ModulePaths[5];
            node.Nodes["allocationBlockNoteLabel7"].Text = this.data.ModulePaths[6];
            node.Nodes["allocationBlockNoteLabel8"].Text = this.data.ModulePaths[7];
        }
        // The digit boxes act as one radio set. At most one of the five is checked, and none
        // is checked when the stored precision is not one of these five values.
        if (section == 0 || section == 6)
        {
            // Each box gets an explicit true or false, so a refresh also clears a box that an
            // earlier load had checked. With DigitPrecision at Digits4, the five tests leave only
            // precision4 checked.
            if (this.data.DigitPrecision == ValueConverter.DigitPrecision.Digits2)
            {
                this.precision2.Checked = true;
            }
            else
            {
                this.precision2.Checked = false;
            }
            // The tests are independent ifs rather than an else chain, so every box is visited on
            // each call whatever the stored value, and no earlier state survives a refresh of
            // section 6.
            if (this.data.DigitPrecision == ValueConverter.DigitPrecision.Digits3)
            {
                this.precision3.Checked = true;
            }
            else
            {
                this.precision3.Checked = false;
            }
            if (this.data.DigitPrecision == ValueConverter.DigitPrecision.Digits4)
            {
                this.precision4.Checked = true;
            }
            else
            {
                this.precision4.Checked = false;
            }
            if (this.data.DigitPrecision == ValueConverter.DigitPrecision.Digits6)
            {
                this.precision6.Checked = true;
            }
            else
            {
                this.precision6.Checked = false;
            }
            if (this.data.DigitPrecision == ValueConverter.DigitPrecision.Digits9)
            {
                this.precision9.Checked = true;
            }
            else
            {
                this.precision9.Checked = false;
            }
            // Automatic and exponent each get their own test. If the stored format is neither,
            // both end up unchecked.
            if (this.data.NumberFormatMode == ValueConverter.NumberFormatMode.Automatic)
            {
                // The two format boxes read NumberFormatMode, a property separate from
                // DigitPrecision, so section 6 sets the digits and the format from two stored
                // values in one pass.
                this.precisionAutomatic.Checked = true;
            }
            else
            {
                this.precisionAutomatic.Checked = false;
            }
            if (this.data.NumberFormatMode == ValueConverter.NumberFormatMode.Exponent)
            {
                this.precisionExponent.Checked = true;
            }
            else
            {
                this.precisionExponent.Checked = false;
            }
        }
        //FontTab
        if (section == 0 || section == 10)
        {
            // BeginUpdate and EndUpdate wrap the whole rebuild so the tree repaints once, not once
            // per node.
            this.fontsList.BeginUpdate();

            // Each group node is looked up by key under the tree root, and each row by key under
            // its group. A key missing from the designer tree gives null, the next property access
            // throws, and the EndUpdate at the end of this block is then skipped.
            TreeNode node = this.fontsList.Nodes["fontRBD"];
            // The node text shows the stored font name and point size. The preview font below
            // keeps the name and style but uses a fixed size.
            node.Nodes["fontRBDIDs"].Text = Translator.Translate("IDs") + ": " + this.data.EighthLabel + ", " + this.data.EighthWeight + "pt";
            // The preview size is fixed at 8.25 pt so every row in the tree keeps the same height
            // whatever size is stored. The stored style integer is cast straight to FontStyle
            // flags.
            System.Drawing.Font font = new System.Drawing.Font(this.data.EighthLabel, 8.25f, (System.Drawing.FontStyle)this.data.EighthMin);
            // NodeFont changes only how this node is drawn. A new Font object is made for every
            // row and the variable font is reused to hold each one, so no two rows share a Font
            // instance.
            node.Nodes["fontRBDIDs"].NodeFont = font;
            // The node's fore colour previews the stored ARGB value for that font.
            node.Nodes["fontRBDIDs"].ForeColor = ValueConverter.ColorFromArgb(this.data.EighthMax);

            // The stored members do not follow tree order. The RBD rows read the Eighth, Ninth and
            // Tenth members, the fault-tree rows First to Third, the event-tree rows Eleventh then
            // Fourth to Seventh, and the Markov rows Twelfth and Thirteenth. In each set Label is
            // the font name, Weight the size shown, Min the style and Max the colour.
            node.Nodes["fontRBDDescriptions"].Text = Translator.Translate("Descriptions") + ": " + this.data.NinthLabel + ", " + this.data.NinthWeight + "pt";
            font = new System.Drawing.Font(this.data.NinthLabel, 8.25f, (System.Drawing.FontStyle)this.data.NinthMin);
            node.Nodes["fontRBDDescriptions"].NodeFont = font;
            node.Nodes["fontRBDDescriptions"].ForeColor = ValueConverter.ColorFromArgb(this.data.NinthMax);

            // For example, with TenthLabel set to Arial and TenthWeight to 10, this row reads the
            // translated word for Labels followed by ": Arial, 10pt", and its preview uses Arial
            // at 8.25 points in the TenthMin style.
            node.Nodes["fontRBDLabels"].Text = Translator.Translate("Labels") + ": " + this.data.TenthLabel + ", " + this.data.TenthWeight + "pt";
            font = new System.Drawing.Font(this.data.TenthLabel, 8.25f, (System.Drawing.FontStyle)this.data.TenthMin);
            node.Nodes["fontRBDLabels"].NodeFont = font;
            node.Nodes["fontRBDLabels"].ForeColor = ValueConverter.ColorFromArgb(this.data.TenthMax);

            node = this.fontsList.Nodes["fontFT"];
            // The fault-tree group reuses the captions IDs, Descriptions and Labels from the RBD
            // group, so its rows differ from the RBD rows in text only by the stored font values
            // they show.
            node.Nodes["fontFTIds"].Text = Translator.Translate("IDs") + ": " + this.data.FirstLabel + ", " + this.data.FirstWeight + "pt";
            font = new System.Drawing.Font(this.data.FirstLabel, 8.25f, (System.Drawing.FontStyle)this.data.FirstMin);
            node.Nodes["fontFTIds"].NodeFont = font;
            node.Nodes["fontFTIds"].ForeColor = ValueConverter.ColorFromArgb(this.data.FirstMax);

            node.Nodes["fontFTDescriptions"].Text = Translator.Translate("Descriptions") + ": " + this.data.SecondLabel + ", " + this.data.SecondWeight + "pt";
            font = new System.Drawing.Font(this.data.SecondLabel, 8.25f, (System.Drawing.FontStyle)this.data.SecondMin);
            node.Nodes["fontFTDescriptions"].NodeFont = font;
            node.Nodes["fontFTDescriptions"].ForeColor = ValueConverter.ColorFromArgb(this.data.SecondMax);

            node.Nodes["fontFTLabels"].Text = Translator.Translate("Labels") + ": " + this.data.ThirdLabel + ", " + this.data.ThirdWeight + "pt";
            font = new System.Drawing.Font(this.data.ThirdLabel, 8.25f, (System.Drawing.FontStyle)this.data.ThirdMin);
            node.Nodes["fontFTLabels"].NodeFont = font;
            node.Nodes["fontFTLabels"].ForeColor = ValueConverter.ColorFromArgb(this.data.ThirdMax);

            node = this.fontsList.Nodes["fontET"];
            // The event-tree group has five rows. Four captions are its own and Labels is reused;
            // its first row reads the Eleventh members while the rest read Fourth to Seventh in
            // tree order.
            node.Nodes["fontETConsequenceDescriptions"].Text = Translator.Translate("Consequence Descriptions") + ": " + this.data.EleventhLabel + ", " + this.data.EleventhWeight + "pt";
            font = new System.Drawing.Font(this.data.EleventhLabel, 8.25f, (System.Drawing.FontStyle)this.data.EleventhMin);
            node.Nodes["fontETConsequenceDescriptions"].NodeFont = font;
            node.Nodes["fontETConsequenceDescriptions"].ForeColor = ValueConverter.ColorFromArgb(this.data.EleventhMax);

            node.Nodes["fontETLabels"].Text = Translator.Translate("Labels") + ": " + this.data.FourthLabel + ", " + this.data.FourthWeight + "pt";
            font = new System.Drawing.Font(this.data.FourthLabel, 8.25f, (System.Drawing.FontStyle)this.data.FourthMin);
            node.Nodes["fontETLabels"].NodeFont = font;
            node.Nodes["fontETLabels"].ForeColor = ValueConverter.ColorFromArgb(this.data.FourthMax);

            node.Nodes["fontETBranches"].Text = Translator.Translate("Branches") + ": " + this.data.FifthLabel + ", " + this.data.FifthWeight + "pt";
            font = new System.Drawing.Font(this.data.FifthLabel, 8.25f, (System.Drawing.FontStyle)this.data.FifthMin);
            node.Nodes["fontETBranches"].NodeFont = font;
            node.Nodes["fontETBranches"].ForeColor = ValueConverter.ColorFromArgb(this.data.FifthMax);

            node.Nodes["fontETColumns"].Text = Translator.Translate("Columns") + ": " + this.data.SixthLabel + ", " + this.data.SixthWeight + "pt";
            font = new System.Drawing.Font(this.data.SixthLabel, 8.25f, (System.Drawing.FontStyle)this.data.SixthMin);
            node.Nodes["fontETColumns"].NodeFont = font;
            node.Nodes["fontETColumns"].ForeColor = ValueConverter.ColorFromArgb(this.data.SixthMax);

            node.Nodes["fontETColumnData"].Text = Translator.Translate("Column Data") + ": " + this.data.SeventhLabel + ", " + this.data.SeventhWeight + "pt";
            font = new System.Drawing.Font(this.data.SeventhLabel, 8.25f, (System.Drawing.FontStyle)this.data.SeventhMin);
            node.Nodes["fontETColumnData"].NodeFont = font;
            node.Nodes["fontETColumnData"].ForeColor = ValueConverter.ColorFromArgb(this.data.SeventhMax);

            // The Markov group follows the same name, size and colour pattern as above.
            node = this.fontsList.Nodes["fontMarkov"];
            // The Markov diagrams row reads the Twelfth members in the same way as the rows above.
            node.Nodes["fontMarkovDiagrams"].Text = Translator.Translate("Diagrams") + ": " + this.data.TwelfthLabel + ", " + this.data.TwelfthWeight + "pt";
            font = new System.Drawing.Font(this.data.TwelfthLabel, 8.25f, (System.Drawing.FontStyle)this.data.TwelfthMin);
            node.Nodes["fontMarkovDiagrams"].NodeFont = font;
            node.Nodes["fontMarkovDiagrams"].ForeColor = ValueConverter.ColorFromArgb(this.data.TwelfthMax);

            // The Markov parameters entry sets only text and colour, and no NodeFont.
            node.Nodes["fontMarkovParameters"].Text = Translator.Translate("Parameters") + ": " + this.data.ThirteenthLabel + ", " + this.data.ThirteenthWeight + "pt";
            // Because this row gets no NodeFont here, it keeps whatever font it already had, and
            // only its text and colour follow ThirteenthLabel, ThirteenthWeight and ThirteenthMax.
            // ThirteenthMin is not read in this section.
            node.Nodes["fontMarkovParameters"].ForeColor = ValueConverter.ColorFromArgb(this.data.ThirteenthMax);

            // EndUpdate pairs with the BeginUpdate at the top of this block and lets the tree
            // redraw once with every new caption, font and colour in place.
            this.fontsList.EndUpdate();
        }
        //ColourTab
        if (section == 0 || section == 11)
        {
            // Each colour row shows its colour as the node background, and its translated caption
            // is copied into the tooltip.
            this.colorsList.BeginUpdate();

            // The colour tree is rebuilt group by group like the font tree, but here the stored
            // colour goes to BackColor, and each caption is a fixed translated word rather than a
            // description of the stored value.
            TreeNode node = this.colorsList.Nodes["colorRBD"];
            // Each row reads one integer property through ColorFromArgb, and the pairing is fixed
            // on these lines, for example the RBD connection colour comes from UndoCount and the
            // RBD label colour from RedoCount.
            node.Nodes["colorRBDBlock"].BackColor = ValueConverter.ColorFromArgb(this.data.CheckedCount);
            // Within each pair the order of BackColor and Text does not matter. What matters is
            // that every Text line of the group comes before that group's tooltip loop.
            node.Nodes["colorRBDBlock"].Text = Translator.Translate("Blocks");
            node.Nodes["colorRBDTrueBlock"].BackColor = ValueConverter.ColorFromArgb(this.data.ModifiedCount);
            node.Nodes["colorRBDTrueBlock"].Text = Translator.Translate("True blocks");
            node.Nodes["colorRBDFalseBlock"].BackColor = ValueConverter.ColorFromArgb(this.data.ErrorCount);
            node.Nodes["colorRBDFalseBlock"].Text = Translator.Translate("False blocks");
            node.Nodes["colorRBDNode"].BackColor = ValueConverter.ColorFromArgb(this.data.WarningCount);
            node.Nodes["colorRBDNode"].Text = Translator.Translate("Nodes");
            node.Nodes["colorRBDVoteNode"].BackColor = ValueConverter.ColorFromArgb(this.data.InfoCount);
            node.Nodes["colorRBDVoteNode"].Text = Translator.Translate("Vote nodes");
            node.Nodes["colorRBDConnection"].BackColor = ValueConverter.ColorFromArgb(this.data.UndoCount);
            node.Nodes["colorRBDConnection"].Text = Translator.Translate("Connections");
            node.Nodes["colorRBDLabel"].BackColor = ValueConverter.ColorFromArgb(this.data.RedoCount);
            node.Nodes["colorRBDLabel"].Text = Translator.Translate("Labels");
            // The tooltips are copied after all the Text assignments in this group, so they carry
            // the translated captions. Moving this loop above those assignments would copy the old
            // text.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                // If the group holds children beyond the seven set above, the loop copies their
                // existing designer text as tooltip too, since it walks node.Nodes by position
                // rather than by key.
                node.Nodes[i].ToolTipText = node.Nodes[i].Text;
            }

            // The fault-tree group follows the same colour, caption and tooltip pattern.
            node = this.colorsList.Nodes["colorFT"];
            // The fault-tree group sets sixteen rows, one per gate or event type plus labels, each
            // from its own stored integer, from ReferenceCount for OR gates down to VisibleCount
            // for labels.
            node.Nodes["colorFTOr"].BackColor = ValueConverter.ColorFromArgb(this.data.ReferenceCount);
            node.Nodes["colorFTOr"].Text = Translator.Translate("OR gates");
            node.Nodes["colorFTAnd"].BackColor = ValueConverter.ColorFromArgb(this.data.ImportCountTotal);
            node.Nodes["colorFTAnd"].Text = Translator.Translate("AND gates");
            node.Nodes["colorFTVote"].BackColor = ValueConverter.ColorFromArgb(this.data.ExportCountTotal);
            node.Nodes["colorFTVote"].Text = Translator.Translate("VOTE gates");
            node.Nodes["colorFTNot"].BackColor = ValueConverter.ColorFromArgb(this.data.ResourceCount);
            node.Nodes["colorFTNot"].Text = Translator.Translate("NOT gates");
            node.Nodes["colorFTXor"].BackColor = ValueConverter.ColorFromArgb(this.data.AssetCount);
            node.Nodes["colorFTXor"].Text = Translator.Translate("XOR gates");
            node.Nodes["colorFTInhibit"].BackColor = ValueConverter.ColorFromArgb(this.data.ModuleCount);
            node.Nodes["colorFTInhibit"].Text = Translator.Translate("INHIBIT gates");
            node.Nodes["colorFTPriority"].BackColor = ValueConverter.ColorFromArgb(this.data.ScriptCount);
            node.Nodes["colorFTPriority"].Text = Translator.Translate("PRIORITY gates");
            node.Nodes["colorFTTransfer"].BackColor = ValueConverter.ColorFromArgb(this.data.PackageCount);
            node.Nodes["colorFTTransfer"].Text = Translator.Translate("TRANSFER gates");
            node.Nodes["colorFTNull"].BackColor = ValueConverter.ColorFromArgb(this.data.TagCount);
            node.Nodes["colorFTNull"].Text = Translator.Translate("NULL gates");
            node.Nodes["colorFTBasic"].BackColor = ValueConverter.ColorFromArgb(this.data.KeywordCount);
            node.Nodes["colorFTBasic"].Text = Translator.Translate("BASIC events");
            node.Nodes["colorFTUndeveloped"].BackColor = ValueConverter.ColorFromArgb(this.data.AliasCount);
            node.Nodes["colorFTUndeveloped"].Text = Translator.Translate("UNDEVELOPED events");
            node.Nodes["colorFTConditional"].BackColor = ValueConverter.ColorFromArgb(this.data.NoteCount);
            node.Nodes["colorFTConditional"].Text = Translator.Translate("CONDITIONAL events");
            node.Nodes["colorFTHouseTrue"].BackColor = ValueConverter.ColorFromArgb(this.data.NodeCount);
            node.Nodes["colorFTHouseTrue"].Text = Translator.Translate("True HOUSE events");
            node.Nodes["colorFTHouseFalse"].BackColor = ValueConverter.ColorFromArgb(this.data.ChildCount2);
            node.Nodes["colorFTHouseFalse"].Text = Translator.Translate("False HOUSE events");
            // colorFTDormant reads DepthLimit and colorFTHouseFalse above reads ChildCount2. Like
            // the rest of this section, these values are used only as ARGB colours here.
            node.Nodes["colorFTDormant"].BackColor = ValueConverter.ColorFromArgb(this.data.DepthLimit);
            node.Nodes["colorFTDormant"].Text = Translator.Translate("DORMANT events");
            node.Nodes["colorFTLabel"].BackColor = ValueConverter.ColorFromArgb(this.data.VisibleCount);
            node.Nodes["colorFTLabel"].Text = Translator.Translate("Labels");
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                // This loop repeats the one in the RBD group and likewise has to stay after every
                // caption line of its group.
                node.Nodes[i].ToolTipText = node.Nodes[i].Text;
            }

            // The event-tree group has a single label colour, but the tooltip loop still covers
            // every child node.
            node = this.colorsList.Nodes["colorET"];
            node.Nodes["colorETLabel"].BackColor = ValueConverter.ColorFromArgb(this.data.SelectedCount);
            node.Nodes["colorETLabel"].Text = Translator.Translate("Labels");
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].ToolTipText = node.Nodes[i].Text;
            }

            // Markov has two rows, states from HistoryLimit and transitions from ChangeCount,
            // followed by its own tooltip loop.
            node = this.colorsList.Nodes["colorMarkov"];
            node.Nodes["colorMarkovState"].BackColor = ValueConverter.ColorFromArgb(this.data.HistoryLimit);
            node.Nodes["colorMarkovState"].Text = Translator.Translate("States");
            node.Nodes["colorMarkovTransition"].BackColor = ValueConverter.ColorFromArgb(this.data.ChangeCount);
            node.Nodes["colorMarkovTransition"].Text = Translator.Translate("Transitions");
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].ToolTipText = node.Nodes[i].Text;
            }
            // One EndUpdate covers the whole colour tree, so all four groups redraw together.
            this.colorsList.EndUpdate();
        }
        //ViewTab
        if (section == 0 || section == 18)
        {
            // Each checkbox mirrors one boolean property, and this section holds the pairing, for
            // example rbdftetShowArrows reads ExportEncrypted. This method sets no Enabled state
            // for any box in the section, so they keep whatever the designer set.
            this.rbdftetShowArrows.Checked = this.data.ExportEncrypted;
            this.rbdftetShowDescription.Checked = this.data.ShowEndOfLine;
            this.rbdftetShowDescWithBitmaps.Checked = this.data.ExportMetadata;
            // The fault-tree boxes are interleaved with the rbdftet ones, for instance
            // rbdftetShowID sits between ftShowGrid and ftShowSequencingStatus, so the order of
            // these lines carries no meaning.
            this.ftShowCCFModelID.Checked = this.data.DockPinned;
            this.ftShowGenericDataID.Checked = this.data.DockVisible;
            this.ftShowIEC.Checked = this.data.AllowTabs;
            this.ftShowIDBorders.Checked = this.data.DockAutoHide;
            this.ftDisablePaging.Checked = this.data.MergeOnImport;
            this.ftShowRepeatBars.Checked = this.data.DockCollapsed;
            this.ftDisableTransferTags.Checked = this.data.SkipOnImport;
            this.ftShowGrid.Checked = this.data.ExportComments;
            this.rbdftetShowID.Checked = this.data.ShowWhitespace;
            this.ftShowSequencingStatus.Checked = this.data.DockFloating;
            this.ftShowAnchoredLabels.Checked = this.data.DockLocked;
            this.ftShowEventFailureParameters.Checked = this.data.AutoIndent;
            this.ftShowEventRepairParameters.Checked = this.data.AutoClose;
            this.ftShowGateFrequencyUnits.Checked = this.data.AutoFormat;
            // etShowColumnFrequencyUnits is loaded in this section, not in section 30 with the
            // other event-tree view boxes, so refreshing section 30 alone does not reset it.
            this.etShowColumnFrequencyUnits.Checked = this.data.SpellCheck;
            this.ftShowCCFTags.Checked = this.data.DockMovable;
            this.ftShowCCFParameters.Checked = this.data.DockResizable;
            this.ftShowHFT.Checked = this.data.AllowSplit;
            this.ftDisableDescriptionReformat.Checked = this.data.SearchHighlight;
            this.ftDisableDescriptions.Checked = this.data.SearchIncremental;
            // The Markov view boxes follow, reading HighlightSyntax through AutoComplete, one
            // property per box.
            this.markovShowParams.Checked = this.data.HighlightSyntax;
            this.markovShowGrid.Checked = this.data.ExportCompressed;
            this.markovShowLifetimeStateP.Checked = this.data.HighlightMatches;
            this.markovShowInitialStateP.Checked = this.data.HighlightErrors;
            this.markovShowMeanStateP.Checked = this.data.HighlightWarnings;
            this.markovShowStateLongDesc.Checked = this.data.AutoComplete;
            // The RBD view boxes close the section. Refreshing section 18 rewrites every box in it
            // for all diagram kinds, not only the one that changed.
            this.rbdShowHFT.Checked = this.data.ExportImages;
            this.rbdShowCCFModelIds.Checked = this.data.AllowFloat;
            this.rbdShowFailureModelIds.Checked = this.data.AllowStack;
            this.rbdShowGrid.Checked = this.data.ExportSelectedOnly;
            this.rbdShowComponentFailureParameters.Checked = this.data.AllowNesting;
            this.rbdShowComponentRepairParameters.Checked = this.data.AllowReorder;
            this.rbdShowCCFTags.Checked = this.data.AllowHiding;
            this.rbdShowCCFParameters.Checked = this.data.AllowResizing;
            this.rbdShowLCNs.Checked = this.data.ExportHeaders;
            this.rbdShowNodeIDs.Checked = this.data.ExportFooters;
        }
        if (section == 0 || section == 19)
        {
            // The pop-up symbol list is rebuilt from the current note labels, so it follows any
            // relabelling done in section 3. The data must be loaded before this section runs.
            this.ftPopUpSymbol.BeginUpdate();
            // Items.Clear also drops the current selection, so SelectedIndex has to be set again
            // after the items are re-added, which this section does for each of its lists.
            this.ftPopUpSymbol.Items.Clear();
            // Item order must match the stored value as an index. 0 is Not set and 1 is Hyperlink.
            // Index 2 + n is gate label n paired with primary-event label n, so a stored 4 selects
            // the pair at index 2 of each label array.
            this.ftPopUpSymbol.Items.Add(Translator.Translate("Not set"));
            this.ftPopUpSymbol.Items.Add(Translator.Translate("Hyperlink"));
            // For example, with ReferencePaths[0] holding G and ImportNames[0] holding E, item 2
            // reads G/E. The pairs are made by position, so gate label n is always joined with
            // primary-event label n.
            this.ftPopUpSymbol.Items.Add(this.data.ReferencePaths[0] + "/" + this.data.ImportNames[0]);
            this.ftPopUpSymbol.Items.Add(this.data.ReferencePaths[1] + "/" + this.data.ImportNames[1]);
            this.ftPopUpSymbol.Items.Add(this.data.ReferencePaths[2] + "/" + this.data.ImportNames[2]);
            this.ftPopUpSymbol.Items.Add(this.data.ReferencePaths[3] + "/" + this.data.ImportNames[3]);
            this.ftPopUpSymbol.Items.Add(this.data.ReferencePaths[4] + "/" + this.data.ImportNames[4]);
            this.ftPopUpSymbol.Items.Add(this.data.ReferencePaths[5] + "/" + this.data.ImportNames[5]);
            this.ftPopUpSymbol.Items.Add(this.data.ReferencePaths[6] + "/" + this.data.ImportNames[6]);
            this.ftPopUpSymbol.Items.Add(this.data.ReferencePaths[7] + "/" + this.data.ImportNames[7]);
            // SelectedIndex throws ArgumentOutOfRangeException when the stored value falls outside
            // the ten items added above.
            this.ftPopUpSymbol.SelectedIndex = (int)this.data.FtPopUpSymbol;
            this.ftPopUpSymbol.EndUpdate();
            // The alignment, gate-result and event-result lists each run Clear, refill and select
            // inside their own BeginUpdate and EndUpdate, so each list repaints once.
            this.ftGridAlignment.BeginUpdate();
            this.ftGridAlignment.Items.Clear();
            // Each enum-backed list is filled by looping from 0 up to the reported count. The
            // stored enum is then cast to an int and used as the index, so item i must stand for
            // enum value i.
            for (int i = 0; i < DiagramRenderer.GetSchemaVersion(); i++)
            {
                // The loop bound is whatever DiagramRenderer.GetSchemaVersion returns, and item i
                // is GridDensityLabel of i cast to ArrowHead. A stored alignment at or beyond that
                // bound makes the SelectedIndex line throw.
                this.ftGridAlignment.Items.Add(DiagramRenderer.GridDensityLabel((DiagramRenderer.ArrowHead)i));
            }
            // The fault-tree and event-tree alignment lists are filled the same way but keep
            // separate stored values.
            this.ftGridAlignment.SelectedIndex = (int)this.data.FtGridAlignment;
            this.ftGridAlignment.EndUpdate();
            this.etGridAlignment.BeginUpdate();
            this.etGridAlignment.Items.Clear();
            for (int i = 0; i < DiagramRenderer.GetSchemaVersion(); i++)
            {
                this.etGridAlignment.Items.Add(DiagramRenderer.GridDensityLabel((DiagramRenderer.ArrowHead)i));
            }
            // Both alignment lists come from the same bound and labels, so they offer the same
            // entries in the same order and differ only in which stored value selects them.
            this.etGridAlignment.SelectedIndex = (int)this.data.EtGridAlignment;
            this.etGridAlignment.EndUpdate();
            this.ftDisplayedGateResultsCombo.BeginUpdate();
            this.ftDisplayedGateResultsCombo.Items.Clear();
            // The gate-results list and the system-results list in the RBD part are both filled
            // from the same count and label source.
            for (int i = 0; i < DiagramRenderer.GetReportOptionCount(); i++)
            {
                // The gate-result list has GetReportOptionCount entries labelled from GridMode
                // values, and FtDisplayedGateResults must lie below that count.
                this.ftDisplayedGateResultsCombo.Items.Add(DiagramRenderer.GetMeasureLabel((DiagramRenderer.GridMode)i));
            }
            this.ftDisplayedGateResultsCombo.SelectedIndex = (int)this.data.FtDisplayedGateResults;
            this.ftDisplayedGateResultsCombo.EndUpdate();
            this.ftDisplayedEventResultsCombo.BeginUpdate();
            this.ftDisplayedEventResultsCombo.Items.Clear();
            for (int i = 0; i < DiagramRenderer.GetLabelOptionCount(); i++)
            {
                // The event-result list uses GetLabelOptionCount with ImportanceMeasure labels,
                // the same source that builds the RBD component-result list further down this
                // section.
                this.ftDisplayedEventResultsCombo.Items.Add(DiagramRenderer.GetResultLabel((DiagramRenderer.ImportanceMeasure)i));
            }
            this.ftDisplayedEventResultsCombo.SelectedIndex = (int)this.data.FtDisplayedEventResults;
            this.ftDisplayedEventResultsCombo.EndUpdate();
            // Each NumericUpDown takes its limits from the field definitions of the Project table.
            // The numbers 85, 86, 87 and 115 are positions in that table's field list and must
            // stay in step with it.
            TableDefinition table = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.Project);
            // The minimum and maximum are assigned before the value because NumericUpDown.Value
            // throws ArgumentOutOfRangeException when the value lies outside the current range.
            this.ftLineWeight.Minimum = (decimal)table.Fields[85].Minimum;
            // Setting Minimum above the current Value raises Value, and setting Maximum below it
            // lowers Value, so these two lines can move the number before the next line replaces
            // it with the stored width.
            this.ftLineWeight.Maximum = (decimal)table.Fields[85].Maximum;
            // For example, if field 85 allows 1 to 5 and MinWidth is 3, the box shows 3. A
            // MinWidth of 6 would make this line throw, because the range is already in place when
            // Value is assigned.
            this.ftLineWeight.Value = (decimal)this.data.MinWidth;
            // The footer margin, page levels and RBD footer margin repeat the same
            // limits-then-value order with fields 86, 87 and 115.
            this.ftFooterMargin.Minimum = (decimal)table.Fields[86].Minimum;
            this.ftFooterMargin.Maximum = (decimal)table.Fields[86].Maximum;
            this.ftFooterMargin.Value = (decimal)this.data.MaxWidth;
            this.ftPageLevels.Minimum = (decimal)table.Fields[87].Minimum;
            this.ftPageLevels.Maximum = (decimal)table.Fields[87].Maximum;
            this.ftPageLevels.Value = (decimal)this.data.MaxRows;
            this.rbdFooterMargin.Minimum = (decimal)table.Fields[115].Minimum;
            this.rbdFooterMargin.Maximum = (decimal)table.Fields[115].Maximum;
            // rbdFooterMargin reads ChildCount and takes its limits from field 115, apart from the
            // run of fields 85 to 87 used by the fault-tree boxes.
            this.rbdFooterMargin.Value = (decimal)this.data.ChildCount;
            // The RBD pop-up list uses the same order as the fault-tree one: Not set, Hyperlink,
            // then the eight block note labels at indices 2 to 9.
            this.rbdPopUpSymbol.BeginUpdate();
            this.rbdPopUpSymbol.Items.Clear();
            this.rbdPopUpSymbol.Items.Add(Translator.Translate("Not set"));
            this.rbdPopUpSymbol.Items.Add(Translator.Translate("Hyperlink"));
            // Each RBD item is a single block note label rather than a gate and event pair, taken
            // from ReferenceNames, the same array that section 3 shows under the RBD block note
            // group.
            this.rbdPopUpSymbol.Items.Add(this.data.ReferenceNames[0]);
            this.rbdPopUpSymbol.Items.Add(this.data.ReferenceNames[1]);
            this.rbdPopUpSymbol.Items.Add(this.data.ReferenceNames[2]);
            this.rbdPopUpSymbol.Items.Add(this.data.ReferenceNames[3]);
            this.rbdPopUpSymbol.Items.Add(this.data.ReferenceNames[4]);
            this.rbdPopUpSymbol.Items.Add(this.data.ReferenceNames[5]);
            this.rbdPopUpSymbol.Items.Add(this.data.ReferenceNames[6]);
            this.rbdPopUpSymbol.Items.Add(this.data.ReferenceNames[7]);
            // A stored RbdPopUpSymbol of 2 selects ReferenceNames[0] and 9 selects
            // ReferenceNames[7]; 0 and 1 select Not set and Hyperlink.
            this.rbdPopUpSymbol.SelectedIndex = (int)this.data.RbdPopUpSymbol;
            this.rbdPopUpSymbol.EndUpdate();
            this.rbdDisplayedSystemResultsCombo.BeginUpdate();
            this.rbdDisplayedSystemResultsCombo.Items.Clear();
            for (int i = 0; i < DiagramRenderer.GetReportOptionCount(); i++)
            {
                this.rbdDisplayedSystemResultsCombo.Items.Add(DiagramRenderer.GetMeasureLabel((DiagramRenderer.GridMode)i));
            }
            // The RBD system-result list uses the same GetReportOptionCount source as the
            // fault-tree gate-result list but selects by its own stored value.
            this.rbdDisplayedSystemResultsCombo.SelectedIndex = (int)this.data.RbdDisplayedSystemResults;
            this.rbdDisplayedSystemResultsCombo.EndUpdate();
            this.rbdDisplayedComponentResultsCombo.BeginUpdate();
            this.rbdDisplayedComponentResultsCombo.Items.Clear();
            for (int i = 0; i < DiagramRenderer.GetLabelOptionCount(); i++)
            {
                this.rbdDisplayedComponentResultsCombo.Items.Add(DiagramRenderer.GetResultLabel((DiagramRenderer.ImportanceMeasure)i));
            }
            // RbdDisplayedComponentResults indexes the ImportanceMeasure labels, so the stored
            // value must lie below GetLabelOptionCount.
            this.rbdDisplayedComponentResultsCombo.SelectedIndex = (int)this.data.RbdDisplayedComponentResults;
            this.rbdDisplayedComponentResultsCombo.EndUpdate();
        }
        //CalculationsTab
        if (section == 0 || section == 20)
        {
            // Section 20 loads the calculation values. Which of these controls are enabled is left
            // to section 21, which reads the stored data rather than these checkboxes.
            this.excludeSuccess.Checked = this.data.NodeVirtualized;
            // Each cut-off switch is loaded here, and section 21 enables the input beside it from
            // the same stored flag, not from the state of this checkbox.
            this.orderCutOffOn.Checked = this.data.OrderCutOffOn;
            this.rbdOrderOn.Checked = this.data.RbdOrderCutOffOn;
            this.probabilityCutOffOn.Checked = this.data.ProbabilityCutOffOn;
            this.probabilityCutOffBoth.Checked = this.data.ProbabilityCutOffBoth;
            this.rbdProbabilityCutOffOn.Checked = this.data.RbdProbabilityCutOffOn;
            this.consequenceCutOffOn.Checked = this.data.ConsequenceCutOffOn;
            this.successStateCutOffOn.Checked = this.data.SuccessStateCutOffOn;
            // Of the boxes from here to timeAtRiskApportion, only adjustIndependentQ has its
            // Enabled state set in section 21. The others keep whatever Enabled state the designer
            // gave them.
            this.implicitHouseEvents.Checked = this.data.SearchWrap;
            this.rbdImplicitHouse.Checked = this.data.OptionOmicron;
            this.visibleETConsequenceOnly.Checked = this.data.ShowNodeIcons;
            this.autoSequencePriorityAnd.Checked = this.data.BuildOnSave;
            // performCCFAnalysis reads PerformCcfAnalysis, the flag section 21 uses to enable
            // adjustIndependentQ and ccfAnalysisCombo.
            this.performCCFAnalysis.Checked = this.data.PerformCcfAnalysis;
            this.adjustIndependentQ.Checked = this.data.LinkFollow;
            this.iecSpuriousFailuresOnly.Checked = this.data.LinkOpenNew;
            this.iecSpuriousIncludeDD.Checked = this.data.LinkPreview;
            this.iecDDFrequencyExclude.Checked = this.data.LinkUnderline;
            this.timeAtRiskApportion.Checked = this.data.LinkHover;
            // The default and custom approximation buttons form a pair. Exactly one is checked,
            // and it follows CustomApproximationMethod.
            if (this.data.CustomApproximationMethod)
            {
                this.defaultApproximationMethod.Checked = false;
            }
            else
            {
                this.defaultApproximationMethod.Checked = true;
            }
            if (this.data.CustomApproximationMethod)
            {
                this.customApproximationMethod.Checked = true;
            }
            else
            {
                this.customApproximationMethod.Checked = false;
            }
            // The RBD default and custom method buttons form the same kind of pair and follow
            // RbdCustomMethod.
            if (this.data.RbdCustomMethod)
            {
                this.rbdDefaultMethod.Checked = false;
            }
            else
            {
                this.rbdDefaultMethod.Checked = true;
            }
            if (this.data.RbdCustomMethod)
            {
                this.rbdCustomMethod.Checked = true;
            }
            else
            {
                this.rbdCustomMethod.Checked = false;
            }
            // Integers and real numbers go through separate formatters so the text uses the
            // project's display format.
            this.orderCutOff.Text = ValueConverter.FormatInteger(this.data.GroupDepth);
            // rbdOrderCutOff reads OptionIndex and rbdQCutOff reads OptionWeight. Section 21 greys
            // both out unless their own RBD switch is set.
            this.rbdOrderCutOff.Text = ValueConverter.FormatInteger(this.data.OptionIndex);
            this.unavailabilityCutOff.Text = ValueConverter.FormatNumber(this.data.LinkOffsetY);
            this.rbdQCutOff.Text = ValueConverter.FormatNumber(this.data.OptionWeight);
            // frequencyCutOff reads LinkOffsetX while unavailabilityCutOff above reads
            // LinkOffsetY, and both sit under the single probability switch in section 21.
            this.frequencyCutOff.Text = ValueConverter.FormatNumber(this.data.LinkOffsetX);
            this.frequencyFactor.Text = ValueConverter.FormatNumber(this.data.LinkRotation);
            this.probabilityFactor.Text = ValueConverter.FormatNumber(this.data.LinkAlpha);
            // maximumSortedSets reads LinkTimeout, and section 21 enables it only when
            // ExpansionLevel is not None.
            this.maximumSortedSets.Text = ValueConverter.FormatInteger(this.data.LinkTimeout);
            this.dormantFailureModelCombo.BeginUpdate();
            this.dormantFailureModelCombo.Items.Clear();
            // The same index-equals-enum-value rule applies to each list below.
            for (int i = 0; i < AnalysisState.CountApproximationMethods(); i++)
            {
                // Item i is ApproximationMethodLabel of i cast to ApproximationMethod2, so
                // DormantFailureModel must lie below CountApproximationMethods for the
                // SelectedIndex line to succeed.
                this.dormantFailureModelCombo.Items.Add(AnalysisState.ApproximationMethodLabel((AnalysisState.ApproximationMethod2)i));
            }
            this.dormantFailureModelCombo.SelectedIndex = (int)this.data.DormantFailureModel;
            this.dormantFailureModelCombo.EndUpdate();
            this.sequentialFailureModelCombo.BeginUpdate();
            this.sequentialFailureModelCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountExtensionModes(); i++)
            {
                // The sequential model list is labelled from ApproximationMode values by
                // ExtensionModeLabel and has CountExtensionModes entries, selected by
                // SequentialFailureModel.
                this.sequentialFailureModelCombo.Items.Add(AnalysisState.ExtensionModeLabel((AnalysisState.ApproximationMode)i));
            }
            this.sequentialFailureModelCombo.SelectedIndex = (int)this.data.SequentialFailureModel;
            this.sequentialFailureModelCombo.EndUpdate();
            this.ccfAnalysisCombo.BeginUpdate();
            this.ccfAnalysisCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountGroupQuantifiers(); i++)
            {
                // ccfAnalysisCombo keeps its selection even while section 21 disables it because
                // PerformCcfAnalysis is false, so switching CCF analysis back on shows the earlier
                // method.
                this.ccfAnalysisCombo.Items.Add(AnalysisState.GroupQuantifierLabel((AnalysisState.AggregationMethod)i));
            }
            this.ccfAnalysisCombo.SelectedIndex = (int)this.data.CcfAnalysisMethod;
            this.ccfAnalysisCombo.EndUpdate();
            this.sortSetsCombo.BeginUpdate();
            this.sortSetsCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountSortKeys(); i++)
            {
                this.sortSetsCombo.Items.Add(AnalysisState.SortKeyLabel((AnalysisState.ExpansionLevel)i));
            }
            // The sort list selection comes from ExpansionLevel, the same value that section 21
            // compares with None to enable the maximum count.
            this.sortSetsCombo.SelectedIndex = (int)this.data.ExpansionLevel;
            this.sortSetsCombo.EndUpdate();
        }
        // Section 21 sets enabled states from the stored flags only. After the user toggles a box,
        // the caller must first write the change back to the data, or this section will restore
        // the old states.
        if (section == 0 || section == 21)
        {
            // Excluding success states is tied to the order cut-off and greys out with it.
            if (this.data.OrderCutOffOn)
            {
                this.excludeSuccess.Enabled = true;
                this.orderCutOff.Enabled = true;
                this.orderCutOffLabel.Enabled = true;
            }
            else
            {
                // Disabling only blocks input. The Checked state and text loaded by section 20 are
                // kept, so turning the cut-off back on shows the earlier values.
                this.excludeSuccess.Enabled = false;
                this.orderCutOff.Enabled = false;
                this.orderCutOffLabel.Enabled = false;
            }
            // The unavailability and frequency cut-offs, and the option to apply both, share the
            // single ProbabilityCutOffOn switch.
            if (this.data.ProbabilityCutOffOn)
            {
                this.unavailabilityCutOff.Enabled = true;
                this.unavailabilityCutOffLabel.Enabled = true;
                this.frequencyCutOff.Enabled = true;
                this.frequencyCutOffLabel.Enabled = true;
                this.probabilityCutOffBoth.Enabled = true;
            }
            else
            {
                this.unavailabilityCutOff.Enabled = false;
                this.unavailabilityCutOffLabel.Enabled = false;
                this.frequencyCutOff.Enabled = false;
                this.frequencyCutOffLabel.Enabled = false;
                this.probabilityCutOffBoth.Enabled = false;
            }
            if (this.data.ConsequenceCutOffOn)
            {
                // frequencyFactor, filled from LinkRotation, follows ConsequenceCutOffOn, the same
                // switch loaded into consequenceCutOffOn.
                this.frequencyFactor.Enabled = true;
                this.frequencyFactorLabel.Enabled = true;
            }
            else
            {
                this.frequencyFactor.Enabled = false;
                this.frequencyFactorLabel.Enabled = false;
            }
            if (this.data.SuccessStateCutOffOn)
            {
                // probabilityFactor, filled from LinkAlpha, follows SuccessStateCutOffOn, the
                // switch loaded into successStateCutOffOn.
                this.probabilityFactor.Enabled = true;
                this.probabilityFactorLabel.Enabled = true;
            }
            else
            {
                this.probabilityFactor.Enabled = false;
                this.probabilityFactorLabel.Enabled = false;
            }
            if (this.data.CustomApproximationMethod)
            {
                // Only the options button depends on CustomApproximationMethod here; this method
                // sets no Enabled state on the two method buttons themselves.
                this.customOptionsButton.Enabled = true;
            }
            else
            {
                this.customOptionsButton.Enabled = false;
            }
            if (this.data.PerformCcfAnalysis)
            {
                // This method never disables performCCFAnalysis itself, so the switch stays usable
                // while the two controls that depend on it are greyed out.
                this.adjustIndependentQ.Enabled = true;
                this.ccfAnalysisCombo.Enabled = true;
            }
            else
            {
                this.adjustIndependentQ.Enabled = false;
                this.ccfAnalysisCombo.Enabled = false;
            }
            // The maximum count of sorted sets only matters when some sort key other than None is
            // chosen.
            if (this.data.ExpansionLevel == AnalysisState.ExpansionLevel.None)
            {
                this.maximumSortedSets.Enabled = false;
                this.maxSortedSetsLabel.Enabled = false;
            }
            else
            {
                this.maximumSortedSets.Enabled = true;
                this.maxSortedSetsLabel.Enabled = true;
            }
            if (this.data.RbdOrderCutOffOn)
            {
                // The RBD order and probability cut-offs follow their own RBD switches,
                // independent of the fault-tree switches above, so the two can differ.
                this.rbdOrderCutOff.Enabled = true;
                this.rbdOrderCutOffLabel.Enabled = true;
            }
            else
            {
                this.rbdOrderCutOff.Enabled = false;
                this.rbdOrderCutOffLabel.Enabled = false;
            }
            if (this.data.RbdProbabilityCutOffOn)
            {
                this.rbdQCutOff.Enabled = true;
                this.rbdQCutOffLabel.Enabled = true;
            }
            else
            {
                this.rbdQCutOff.Enabled = false;
                this.rbdQCutOffLabel.Enabled = false;
            }
            if (this.data.RbdCustomMethod)
            {
                // rbdCustomOptionsButton follows RbdCustomMethod, the same flag that checks
                // rbdCustomMethod in section 20.
                this.rbdCustomOptionsButton.Enabled = true;
            }
            else
            {
                this.rbdCustomOptionsButton.Enabled = false;
            }
        }
        // Section 22 loads the lifetime and unit settings. Section 23 sets their enabled states.
        if (section == 0 || section == 22)
        {
            // unspecifiedUnits reads SnapToGuides, the flag section 23 tests to grey out both unit
            // lists and their labels.
            this.unspecifiedUnits.Checked = this.data.SnapToGuides;
            // timeDependentOn reads NodeCheckable, which section 23 tests to enable the count of
            // intermediate points.
            this.timeDependentOn.Checked = this.data.NodeCheckable;
            this.importanceUseRare.Checked = this.data.LinkInternal;
            // rbdftetLifetime reads Height and sensitivityPC reads LinkScale, both as real
            // numbers, while noIntermediatePoints reads SearchLimit as an integer.
            this.rbdftetLifetime.Text = ValueConverter.FormatNumber(this.data.Height);
            this.sensitivityPC.Text = ValueConverter.FormatNumber(this.data.LinkScale);
            this.noIntermediatePoints.Text = ValueConverter.FormatInteger(this.data.SearchLimit);
            this.unitFailureRateCombo.BeginUpdate();
            this.unitFailureRateCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountRateUnits(); i++)
            {
                // Item i is FailureRateDescription of i cast to RateUnit, with CountRateUnits
                // entries, and the stored RateUnit selects by value.
                this.unitFailureRateCombo.Items.Add(AnalysisState.FailureRateDescription((AnalysisState.RateUnit)i));
            }
            // The rate-unit list is also built for the PD, FMECA, allocation and safety-assessment
            // tabs. Each tab keeps its own stored index.
            this.unitFailureRateCombo.SelectedIndex = (int)this.data.RateUnit;
            this.unitFailureRateCombo.EndUpdate();
            this.unitMttrCombo.BeginUpdate();
            this.unitMttrCombo.Items.Clear();
            // The MTTR unit list is labelled from RateMode values, so the stored RateMode must lie
            // below CountTimeUnits.
            for (int i = 0; i < AnalysisState.CountTimeUnits(); i++)
            {
                this.unitMttrCombo.Items.Add(AnalysisState.TimeUnitDescription((AnalysisState.RateMode)i));
            }
            this.unitMttrCombo.SelectedIndex = (int)this.data.RateMode;
            this.unitMttrCombo.EndUpdate();
            this.mttfCalculationCombo.BeginUpdate();
            this.mttfCalculationCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountRepairModes(); i++)
            {
                // The MTTF calculation list uses RepairMode labels, and MttfCalculation selects
                // from it by value.
                this.mttfCalculationCombo.Items.Add(AnalysisState.RepairModeLabel((AnalysisState.RepairMode)i));
            }
            this.mttfCalculationCombo.SelectedIndex = (int)this.data.MttfCalculation;
            this.mttfCalculationCombo.EndUpdate();
        }
        if (section == 0 || section == 23)
        {
            // With unspecified units, both unit lists and their labels are greyed out, but their
            // selections are kept.
            if (this.data.SnapToGuides)
            {
                this.unitFailureRateCombo.Enabled = false;
                this.unitFailureRateLabel.Enabled = false;
                this.unitMttrCombo.Enabled = false;
                this.unitMttrLabel.Enabled = false;
            }
            else
            {
                // With SnapToGuides false, the two unit lists and their two labels are enabled
                // together; this section never enables one of them alone.
                this.unitFailureRateCombo.Enabled = true;
                this.unitFailureRateLabel.Enabled = true;
                this.unitMttrCombo.Enabled = true;
                this.unitMttrLabel.Enabled = true;
            }
            // The count of intermediate points only applies when time-dependent output is on.
            if (this.data.NodeCheckable)
            {
                this.noIntermediatePoints.Enabled = true;
                this.noIntermediateLabel.Enabled = true;
            }
            else
            {
                this.noIntermediatePoints.Enabled = false;
                this.noIntermediateLabel.Enabled = false;
            }
        }
        if (section == 0 || section == 24)
        {
            // This method never changes the Enabled state of the simulation controls in this
            // section, so they keep what the designer set.
            this.independentSampling.Checked = this.data.NodeEditOnDoubleClick;
            this.generalizedDistribution.Checked = this.data.ReferenceResolved;
            this.confidenceCorrelation.Checked = this.data.ReferenceBroken;
            // noSimulations reads SelectedIndex and randomNumber reads FocusedIndex, both
            // formatted as integers.
            this.noSimulations.Text = ValueConverter.FormatInteger(this.data.SelectedIndex);
            this.randomNumber.Text = ValueConverter.FormatInteger(this.data.FocusedIndex);
            this.lognormalPointCombo.BeginUpdate();
            this.lognormalPointCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountAverageTypes(); i++)
            {
                // Each of the four uncertainty lists follows the index-equals-value rule with its
                // own count function, so each stored value must lie below the count of its own
                // list.
                this.lognormalPointCombo.Items.Add(AnalysisState.AverageTypeLabel((AnalysisState.AverageType)i));
            }
            this.lognormalPointCombo.SelectedIndex = (int)this.data.LognormalPoint;
            this.lognormalPointCombo.EndUpdate();
            this.lognormalErrorCombo.BeginUpdate();
            this.lognormalErrorCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountConfidenceLevels(); i++)
            {
                this.lognormalErrorCombo.Items.Add(AnalysisState.ConfidenceLevelLabel((AnalysisState.ConfidenceLevel)i));
            }
            this.lognormalErrorCombo.SelectedIndex = (int)this.data.LognormalError;
            this.lognormalErrorCombo.EndUpdate();
            this.resultsPercentileCombo.BeginUpdate();
            this.resultsPercentileCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountUncertaintyLevels(); i++)
            {
                this.resultsPercentileCombo.Items.Add(AnalysisState.UncertaintyLevelLabel((AnalysisState.UncertaintyLevel)i));
            }
            // ResultsPercentile indexes the UncertaintyLevel labels, and ResultsBounds below
            // indexes the SidedMode labels.
            this.resultsPercentileCombo.SelectedIndex = (int)this.data.ResultsPercentile;
            this.resultsPercentileCombo.EndUpdate();
            this.resultsBoundsCombo.BeginUpdate();
            this.resultsBoundsCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountSidedModes(); i++)
            {
                this.resultsBoundsCombo.Items.Add(AnalysisState.SidedModeLabel((AnalysisState.SidedMode)i));
            }
            this.resultsBoundsCombo.SelectedIndex = (int)this.data.ResultsBounds;
            this.resultsBoundsCombo.EndUpdate();
        }
        if (section == 0 || section == 26)
        {
            // The two phase-wide options are loaded here and enabled in section 27 only when
            // PhaseCount is above 0.
            this.setLifetimeToPhaseDur.Checked = this.data.SnapToGrid;
            this.phaseUseAbsolute.Checked = this.data.ResolveConflicts;
            // All ten phase rows are always filled, whatever the phase count. Section 27 then
            // greys out the rows beyond the count. The phase arrays must hold at least 10 entries.
            this.phaseDisabled1.Checked = this.data.IsFixed[0];
            this.phaseDisabled2.Checked = this.data.IsFixed[1];
            this.phaseDisabled3.Checked = this.data.IsFixed[2];
            this.phaseDisabled4.Checked = this.data.IsFixed[3];
            this.phaseDisabled5.Checked = this.data.IsFixed[4];
            this.phaseDisabled6.Checked = this.data.IsFixed[5];
            this.phaseDisabled7.Checked = this.data.IsFixed[6];
            this.phaseDisabled8.Checked = this.data.IsFixed[7];
            this.phaseDisabled9.Checked = this.data.IsFixed[8];
            this.phaseDisabled10.Checked = this.data.IsFixed[9];
            // Phase durations come from GateWeights and the disabled flags from IsFixed, both by
            // position, so row n reads element n - 1.
            this.phaseDuration1.Text = ValueConverter.FormatNumber(this.data.GateWeights[0]);
            this.phaseDuration2.Text = ValueConverter.FormatNumber(this.data.GateWeights[1]);
            this.phaseDuration3.Text = ValueConverter.FormatNumber(this.data.GateWeights[2]);
            this.phaseDuration4.Text = ValueConverter.FormatNumber(this.data.GateWeights[3]);
            this.phaseDuration5.Text = ValueConverter.FormatNumber(this.data.GateWeights[4]);
            this.phaseDuration6.Text = ValueConverter.FormatNumber(this.data.GateWeights[5]);
            this.phaseDuration7.Text = ValueConverter.FormatNumber(this.data.GateWeights[6]);
            this.phaseDuration8.Text = ValueConverter.FormatNumber(this.data.GateWeights[7]);
            this.phaseDuration9.Text = ValueConverter.FormatNumber(this.data.GateWeights[8]);
            this.phaseDuration10.Text = ValueConverter.FormatNumber(this.data.GateWeights[9]);
            this.noPhasesCombo.BeginUpdate();
            // The count list is rebuilt on every refresh of section 26, so its entries follow the
            // current value of StartupManager.DefaultLineWidth.
            this.noPhasesCombo.Items.Clear();
            // Item i holds the text of i, running from 0 up to and including DefaultLineWidth.
            // PhaseCount therefore doubles as the index, and a count above DefaultLineWidth
            // throws.
            for (int i = 0; i <= StartupManager.DefaultLineWidth; i++)
            {
                this.noPhasesCombo.Items.Add(i.ToString());
            }
            // A PhaseCount of 4 selects index 4, whose text is 4. A value of -1 clears the
            // selection rather than throwing.
            this.noPhasesCombo.SelectedIndex = this.data.PhaseCount;
            this.noPhasesCombo.EndUpdate();
        }
        if (section == 0 || section == 27)
        {
            // Phase row n is enabled only when PhaseCount >= n. A count of 3 enables rows 1 to 3
            // and disables rows 4 to 10. A count of 0 also disables the two phase-wide options.
            if (this.data.PhaseCount <= 0)
            {
                this.setLifetimeToPhaseDur.Enabled = false;
                this.phaseUseAbsolute.Enabled = false;
            }
            else
            {
                this.setLifetimeToPhaseDur.Enabled = true;
                this.phaseUseAbsolute.Enabled = true;
            }
            // Each row has its own test with a fixed threshold, so a PhaseCount above 10 enables
            // all ten rows and a negative count disables them all, like 0.
            if (this.data.PhaseCount < 1)
            {
                this.phaseDuration1.Enabled = false;
            }
            else
            {
                this.phaseDuration1.Enabled = true;
            }
            if (this.data.PhaseCount < 2)
            {
                this.phaseDuration2.Enabled = false;
            }
            else
            {
                this.phaseDuration2.Enabled = true;
            }
            // With a PhaseCount of 3, this is the last duration row enabled; row 4 below is the
            // first one disabled.
            if (this.data.PhaseCount < 3)
            {
                this.phaseDuration3.Enabled = false;
            }
            else
            {
                this.phaseDuration3.Enabled = true;
            }
            if (this.data.PhaseCount < 4)
            {
                this.phaseDuration4.Enabled = false;
            }
            else
            {
                this.phaseDuration4.Enabled = true;
            }
            if (this.data.PhaseCount < 5)
            {
                this.phaseDuration5.Enabled = false;
            }
            else
            {
                this.phaseDuration5.Enabled = true;
            }
            if (this.data.PhaseCount < 6)
            {
                this.phaseDuration6.Enabled = false;
            }
            else
            {
                this.phaseDuration6.Enabled = true;
            }
            if (this.data.PhaseCount < 7)
            {
                this.phaseDuration7.Enabled = false;
            }
            else
            {
                this.phaseDuration7.Enabled = true;
            }
            if (this.data.PhaseCount < 8)
            {
                this.phaseDuration8.Enabled = false;
            }
            else
            {
                this.phaseDuration8.Enabled = true;
            }
            if (this.data.PhaseCount < 9)
            {
                this.phaseDuration9.Enabled = false;
            }
            else
            {
                this.phaseDuration9.Enabled = true;
            }
            if (this.data.PhaseCount < 10)
            {
                this.phaseDuration10.Enabled = false;
            }
            else
            {
                this.phaseDuration10.Enabled = true;
            }
            // The disabled-phase checkboxes follow the same row-n rule as the durations above.
            if (this.data.PhaseCount < 1)
            {
                this.phaseDisabled1.Enabled = false;
            }
            else
            {
                this.phaseDisabled1.Enabled = true;
            }
            if (this.data.PhaseCount < 2)
            {
                this.phaseDisabled2.Enabled = false;
            }
            else
            {
                this.phaseDisabled2.Enabled = true;
            }
            if (this.data.PhaseCount < 3)
            {
                this.phaseDisabled3.Enabled = false;
            }
            else
            {
                this.phaseDisabled3.Enabled = true;
            }
            if (this.data.PhaseCount < 4)
            {
                this.phaseDisabled4.Enabled = false;
            }
            else
            {
                this.phaseDisabled4.Enabled = true;
            }
            if (this.data.PhaseCount < 5)
            {
                this.phaseDisabled5.Enabled = false;
            }
            else
            {
                this.phaseDisabled5.Enabled = true;
            }
            if (this.data.PhaseCount < 6)
            {
                this.phaseDisabled6.Enabled = false;
            }
            else
            {
                this.phaseDisabled6.Enabled = true;
            }
            if (this.data.PhaseCount < 7)
            {
                this.phaseDisabled7.Enabled = false;
            }
            else
            {
                this.phaseDisabled7.Enabled = true;
            }
            if (this.data.PhaseCount < 8)
            {
                this.phaseDisabled8.Enabled = false;
            }
            else
            {
                this.phaseDisabled8.Enabled = true;
            }
            if (this.data.PhaseCount < 9)
            {
                this.phaseDisabled9.Enabled = false;
            }
            else
            {
                this.phaseDisabled9.Enabled = true;
            }
            if (this.data.PhaseCount < 10)
            {
                this.phaseDisabled10.Enabled = false;
            }
            else
            {
                this.phaseDisabled10.Enabled = true;
            }
        }
        if (section == 0 || section == 28)
        {
            // The paste and deletion options are plain checkboxes with no enable rule in this
            // method.
            this.deleteSelectionAndBelow.Checked = this.data.SearchHistory;
            this.disableDeletionDepChecks.Checked = this.data.SearchSuggest;
            this.disableIdenticalGENameChecks.Checked = this.data.SearchAnchored;
            this.autoSetETBranchesNull.Checked = this.data.NodeDropEnabled;
            this.checkETBranchProbCons.Checked = this.data.LinkVisited;
            this.applyStrictInitEnablerChecks.Checked = this.data.NodeSelectOnClick;
            this.includeSecondaryOnPaste.Checked = this.data.IsTraceEnabled;
            // delimiterForCutSets shows Category2. Its MaxLength of 1 only limits typing, so a
            // longer stored delimiter still appears in full here.
            this.delimiterForCutSets.Text = this.data.Category2;
            this.defaultModelTypeCombo.BeginUpdate();
            this.defaultModelTypeCombo.Items.Clear();
            for (int i = 0; i < ReliabilityModel.GetModelTypeCount(); i++)
            {
                // The default model list uses ReliabilityModel's own count and labels, and
                // ModelType selects from it by value.
                this.defaultModelTypeCombo.Items.Add(ReliabilityModel.GetModelTypeLabel((ReliabilityModel.ModelType)i));
            }
            this.defaultModelTypeCombo.SelectedIndex = (int)this.data.ModelType;
            this.defaultModelTypeCombo.EndUpdate();
            // useRRF is set after the list's EndUpdate; it is a separate control, so this order
            // has no effect on the list.
            this.useRRF.Checked = this.data.UseRrf;
        }
        if (section == 0 || section == 29)
        {
            // Sixteen library checkboxes mirror one flag each, with no enable rules, and
            // refreshing section 29 rewrites them all.
            this.libraryRenameBitmap.Checked = this.data.AllowLibraryBitmaps;
            this.libraryRenameBitmapType.Checked = this.data.AllowLibraryBitmapTypes;
            this.libraryRenameCCF.Checked = this.data.AllowCcfModels;
            this.libraryRenameCCFGroup.Checked = this.data.AllowCcfModelGroups;
            this.libraryRenameConsequence.Checked = this.data.AllowConsequences;
            this.libraryRenameGate.Checked = this.data.AllowGates;
            this.libraryRenameGeneric.Checked = this.data.AllowFailureModels;
            this.libraryRenameGenericGroup.Checked = this.data.AllowGenericDataGroups;
            this.libraryRenameMarkov.Checked = this.data.AllowMarkovModels;
            this.libraryRenameMarkovGroup.Checked = this.data.AllowMarkovModelGroups;
            this.libraryRenamePrimaryEvent.Checked = this.data.AllowPrimaryEvents;
            this.libraryRenamePrimaryEventGroup.Checked = this.data.AllowPrimaryEventGroups;
            this.libraryRenameWeibullSet.Checked = this.data.AllowWeibullSets;
            this.libraryRenameWeibullSetType.Checked = this.data.AllowWeibullSetTypes;
            this.libraryReplaceET.Checked = this.data.AutoCreateTargets;
            this.libraryTransferLabels.Checked = this.data.AllowRelinkAll;
        }
        if (section == 0 || section == 30)
        {
            // The table lookup repeats here, separate from the one in section 19, so this section
            // can run on its own.
            TableDefinition table = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.Project);
            // The field positions run opposite to the boxes: etBranchLineWeight uses field 82 with
            // ColumnWidth, and etColumnLineWeight uses field 81 with RowHeight. The limits are set
            // before Value, as in section 19.
            this.etBranchLineWeight.Minimum = (decimal)table.Fields[82].Minimum;
            this.etBranchLineWeight.Maximum = (decimal)table.Fields[82].Maximum;
            this.etBranchLineWeight.Value = (decimal)this.data.ColumnWidth;
            this.etColumnLineWeight.Minimum = (decimal)table.Fields[81].Minimum;
            this.etColumnLineWeight.Maximum = (decimal)table.Fields[81].Maximum;
            this.etColumnLineWeight.Value = (decimal)this.data.RowHeight;
            // The event-tree view boxes read Import and Export members in no set order, for
            // example etShowGrid reads ExportHidden while most of its neighbours read Import
            // members.
            this.etShowBorders.Checked = this.data.ImportEncrypted;
            this.etShowBranchName.Checked = this.data.ImportComments;
            this.etShowBranchType.Checked = this.data.ImportImages;
            this.etShowColumnNames.Checked = this.data.ImportHidden;
            this.etShowColumnProbability.Checked = this.data.ImportSelectedOnly;
            this.etShowGrid.Checked = this.data.ExportHidden;
            this.etShowPartialProbability.Checked = this.data.ImportHeaders;
            this.etShowProbabilityColumn.Checked = this.data.OpenAfterExport;
            this.etShowProbabilityOnBranches.Checked = this.data.ImportFooters;
            this.etShowTotalFrequency.Checked = this.data.ImportCompressed;
            // etDisablePaging reads ReplaceOnImport, while the fault-tree paging box in section 18
            // reads MergeOnImport.
            this.etDisablePaging.Checked = this.data.ReplaceOnImport;
            this.etUseTrueFalse.Checked = this.data.ImportMetadata;
        }
        if (section == 0 || section == 31)
        {
            // The PD phase rows are always filled for all ten phases. Section 32 greys out the
            // rows beyond PdPhaseCount.
            this.pdPhaseCalculationOn.Checked = this.data.ReportColor;
            // The pdPhaseDisabled boxes read ReportColumnVisible, so a checked box matches a true
            // element at the same position.
            this.pdPhaseDisabled1.Checked = this.data.ReportColumnVisible[0];
            this.pdPhaseDisabled2.Checked = this.data.ReportColumnVisible[1];
            this.pdPhaseDisabled3.Checked = this.data.ReportColumnVisible[2];
            this.pdPhaseDisabled4.Checked = this.data.ReportColumnVisible[3];
            this.pdPhaseDisabled5.Checked = this.data.ReportColumnVisible[4];
            this.pdPhaseDisabled6.Checked = this.data.ReportColumnVisible[5];
            this.pdPhaseDisabled7.Checked = this.data.ReportColumnVisible[6];
            this.pdPhaseDisabled8.Checked = this.data.ReportColumnVisible[7];
            this.pdPhaseDisabled9.Checked = this.data.ReportColumnVisible[8];
            this.pdPhaseDisabled10.Checked = this.data.ReportColumnVisible[9];
            // Durations read ReportColumnWidths and temperatures read ReportRowHeights, element n
            // - 1 for row n, so all three phase arrays need at least ten entries.
            this.pdPhaseDuration1.Text = ValueConverter.FormatNumber(this.data.ReportColumnWidths[0]);
            this.pdPhaseDuration2.Text = ValueConverter.FormatNumber(this.data.ReportColumnWidths[1]);
            this.pdPhaseDuration3.Text = ValueConverter.FormatNumber(this.data.ReportColumnWidths[2]);
            this.pdPhaseDuration4.Text = ValueConverter.FormatNumber(this.data.ReportColumnWidths[3]);
            this.pdPhaseDuration5.Text = ValueConverter.FormatNumber(this.data.ReportColumnWidths[4]);
            this.pdPhaseDuration6.Text = ValueConverter.FormatNumber(this.data.ReportColumnWidths[5]);
            this.pdPhaseDuration7.Text = ValueConverter.FormatNumber(this.data.ReportColumnWidths[6]);
            this.pdPhaseDuration8.Text = ValueConverter.FormatNumber(this.data.ReportColumnWidths[7]);
            this.pdPhaseDuration9.Text = ValueConverter.FormatNumber(this.data.ReportColumnWidths[8]);
            this.pdPhaseDuration10.Text = ValueConverter.FormatNumber(this.data.ReportColumnWidths[9]);
            this.pdPhaseTemp1.Text = ValueConverter.FormatNumber(this.data.ReportRowHeights[0]);
            this.pdPhaseTemp2.Text = ValueConverter.FormatNumber(this.data.ReportRowHeights[1]);
            this.pdPhaseTemp3.Text = ValueConverter.FormatNumber(this.data.ReportRowHeights[2]);
            this.pdPhaseTemp4.Text = ValueConverter.FormatNumber(this.data.ReportRowHeights[3]);
            this.pdPhaseTemp5.Text = ValueConverter.FormatNumber(this.data.ReportRowHeights[4]);
            this.pdPhaseTemp6.Text = ValueConverter.FormatNumber(this.data.ReportRowHeights[5]);
            this.pdPhaseTemp7.Text = ValueConverter.FormatNumber(this.data.ReportRowHeights[6]);
            this.pdPhaseTemp8.Text = ValueConverter.FormatNumber(this.data.ReportRowHeights[7]);
            this.pdPhaseTemp9.Text = ValueConverter.FormatNumber(this.data.ReportRowHeights[8]);
            this.pdPhaseTemp10.Text = ValueConverter.FormatNumber(this.data.ReportRowHeights[9]);
            this.pdNoPhases.BeginUpdate();
            this.pdNoPhases.Items.Clear();
            // The PD phase count runs from 0 to 10, and the selected index equals the count.
            for (int i = 0; i <= 10; i++)
            {
                this.pdNoPhases.Items.Add(i.ToString());
            }
            // A PdPhaseCount above 10 makes SelectedIndex throw, and -1 leaves no count selected.
            this.pdNoPhases.SelectedIndex = this.data.PdPhaseCount;
            this.pdNoPhases.EndUpdate();
            // The ten environment boxes in each column are picked by row index. Rows 0 to 8 are
            // matched explicitly, and every other value falls to the tenth box.
            for (int i = 0; i < 10; i++)
            {
                ComboBox comboBox;
                if (i == 0)
                {
                    comboBox = this.pdPhaseBelEnv1;
                }
                else if (i == 1)
                {
                    comboBox = this.pdPhaseBelEnv2;
                }
                else if (i == 2)
                {
                    comboBox = this.pdPhaseBelEnv3;
                }
                else if (i == 3)
                {
                    comboBox = this.pdPhaseBelEnv4;
                }
                else if (i == 4)
                {
                    comboBox = this.pdPhaseBelEnv5;
                }
                else if (i == 5)
                {
                    comboBox = this.pdPhaseBelEnv6;
                }
                else if (i == 6)
                {
                    comboBox = this.pdPhaseBelEnv7;
                }
                else if (i == 7)
                {
                    comboBox = this.pdPhaseBelEnv8;
                }
                else if (i == 8)
                {
                    comboBox = this.pdPhaseBelEnv9;
                }
                else
                {
                    comboBox = this.pdPhaseBelEnv10;
                }
                // Each box is rebuilt inside its own BeginUpdate and EndUpdate, so the ten rows
                // are cleared and refilled one at a time.
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                // The six entries come from fixed registry positions in this order. Position 2263
                // sits second, so list index 1 maps to BelEnvironment2.
                comboBox.Items.Add(CodeRegistry.Codes[11].Title);
                comboBox.Items.Add(CodeRegistry.Codes[2263].Title);
                comboBox.Items.Add(CodeRegistry.Codes[12].Title);
                comboBox.Items.Add(CodeRegistry.Codes[13].Title);
                comboBox.Items.Add(CodeRegistry.Codes[14].Title);
                comboBox.Items.Add(CodeRegistry.Codes[15].Title);
                // The stored environment is matched to an index one value at a time. A value
                // outside these six leaves the box with no selection (index -1), because
                // Items.Clear has already dropped any earlier selection.
                if (this.data.DurationKinds[i] == CodeRegistry.DurationKind.BelEnvironment1)
                {
                    // For example, a row whose DurationKinds element is BelEnvironment3 selects
                    // index 2, the entry read from Codes[12].
                    comboBox.SelectedIndex = 0;
                }
                else if (this.data.DurationKinds[i] == CodeRegistry.DurationKind.BelEnvironment2)
                {
                    comboBox.SelectedIndex = 1;
                }
                else if (this.data.DurationKinds[i] == CodeRegistry.DurationKind.BelEnvironment3)
                {
                    comboBox.SelectedIndex = 2;
                }
                else if (this.data.DurationKinds[i] == CodeRegistry.DurationKind.BelEnvironment4)
                {
                    comboBox.SelectedIndex = 3;
                }
                else if (this.data.DurationKinds[i] == CodeRegistry.DurationKind.BelEnvironment5)
                {
                    comboBox.SelectedIndex = 4;
                }
                else if (this.data.DurationKinds[i] == CodeRegistry.DurationKind.BelEnvironment6)
                {
                    comboBox.SelectedIndex = 5;
                }
                // EndUpdate runs even when no branch matched, and the box is then left with its
                // fresh items and no selection.
                comboBox.EndUpdate();
            }
            for (int i = 0; i < 10; i++)
            {
                ComboBox comboBox2;
                if (i == 0)
                {
                    // The military, GJB and non-operating loops repeat the same pick-by-index
                    // chain, each over its own ten boxes.
                    comboBox2 = this.pdPhaseMilEnv1;
                }
                else if (i == 1)
                {
                    comboBox2 = this.pdPhaseMilEnv2;
                }
                else if (i == 2)
                {
                    comboBox2 = this.pdPhaseMilEnv3;
                }
                else if (i == 3)
                {
                    comboBox2 = this.pdPhaseMilEnv4;
                }
                else if (i == 4)
                {
                    comboBox2 = this.pdPhaseMilEnv5;
                }
                else if (i == 5)
                {
                    comboBox2 = this.pdPhaseMilEnv6;
                }
                else if (i == 6)
                {
                    comboBox2 = this.pdPhaseMilEnv7;
                }
                else if (i == 7)
                {
                    comboBox2 = this.pdPhaseMilEnv8;
                }
                else if (i == 8)
                {
                    comboBox2 = this.pdPhaseMilEnv9;
                }
                else
                {
                    comboBox2 = this.pdPhaseMilEnv10;
                }
                // Each military box gets the same 14 entries, so all ten rows offer the same
                // choices.
                comboBox2.BeginUpdate();
                comboBox2.Items.Clear();
                // The military environments are 14 registry entries in a row, starting at position
                // 230.
                for (int j = 0; j < 14; j++)
                {
                    LabelPair code = CodeRegistry.Codes[230 + j];
                    comboBox2.Items.Add(code.Title);
                }
                // The stored enum value is the registry position, so subtracting 230 gives the
                // list index. A value of 232 selects index 2. A value outside 230 to 243 makes
                // SelectedIndex throw.
                comboBox2.SelectedIndex = (int)this.data.DurationKinds2[i] - 230;
                comboBox2.EndUpdate();
            }
            for (int i = 0; i < 10; i++)
            {
                ComboBox comboBox3;
                if (i == 0)
                {
                    comboBox3 = this.pdPhaseGjbEnv1;
                }
                else if (i == 1)
                {
                    comboBox3 = this.pdPhaseGjbEnv2;
                }
                else if (i == 2)
                {
                    comboBox3 = this.pdPhaseGjbEnv3;
                }
                else if (i == 3)
                {
                    comboBox3 = this.pdPhaseGjbEnv4;
                }
                else if (i == 4)
                {
                    comboBox3 = this.pdPhaseGjbEnv5;
                }
                else if (i == 5)
                {
                    comboBox3 = this.pdPhaseGjbEnv6;
                }
                else if (i == 6)
                {
                    comboBox3 = this.pdPhaseGjbEnv7;
                }
                else if (i == 7)
                {
                    comboBox3 = this.pdPhaseGjbEnv8;
                }
                else if (i == 8)
                {
                    comboBox3 = this.pdPhaseGjbEnv9;
                }
                else
                {
                    comboBox3 = this.pdPhaseGjbEnv10;
                }
                comboBox3.BeginUpdate();
                comboBox3.Items.Clear();
                // The GJB list works the same way over 19 entries from position 1746. A stored
                // 1750 selects index 4.
                for (int j = 0; j < 19; j++)
                {
                    LabelPair code = CodeRegistry.Codes[1746 + j];
                    comboBox3.Items.Add(code.Title);
                }
                // With 19 entries, valid stored values run from 1746 to 1764. A stored 1745 gives
                // -1 and clears the selection instead of throwing.
                comboBox3.SelectedIndex = (int)this.data.DurationKinds3[i] - 1746;
                comboBox3.EndUpdate();
            }
            for (int i = 0; i < 10; i++)
            {
                ComboBox comboBox4;
                if (i == 0)
                {
                    comboBox4 = this.pdPhaseNonOp1;
                }
                else if (i == 1)
                {
                    comboBox4 = this.pdPhaseNonOp2;
                }
                else if (i == 2)
                {
                    comboBox4 = this.pdPhaseNonOp3;
                }
                else if (i == 3)
                {
                    comboBox4 = this.pdPhaseNonOp4;
                }
                else if (i == 4)
                {
                    comboBox4 = this.pdPhaseNonOp5;
                }
                else if (i == 5)
                {
                    comboBox4 = this.pdPhaseNonOp6;
                }
                else if (i == 6)
                {
                    comboBox4 = this.pdPhaseNonOp7;
                }
                else if (i == 7)
                {
                    comboBox4 = this.pdPhaseNonOp8;
                }
                else if (i == 8)
                {
                    comboBox4 = this.pdPhaseNonOp9;
                }
                else
                {
                    comboBox4 = this.pdPhaseNonOp10;
                }
                comboBox4.BeginUpdate();
                comboBox4.Items.Clear();
                // The non-operating list takes the Description of each entry rather than its
                // Title. It covers 5 entries from position 758, and the stored value minus 758 is
                // the index.
                for (int j = 0; j < 5; j++)
                {
                    LabelPair code = CodeRegistry.Codes[758 + j];
                    comboBox4.Items.Add(code.Description);
                }
                // Valid stored values run from 758 to 762. For example, 760 selects index 2, the
                // description read from Codes[760].
                comboBox4.SelectedIndex = (int)this.data.DurationKinds4[i] - 758;
                comboBox4.EndUpdate();
            }
        }
        // Every PD phase column follows the same rule. Row n is enabled only when PdPhaseCount >=
        // n.
        if (section == 0 || section == 32)
        {
            // Seven columns follow, each with ten rows: durations, disabled boxes, temperatures,
            // then the Bel, military, GJB and non-operating environment lists.
            // pdPhaseCalculationOn gets no enable rule here.
            if (this.data.PdPhaseCount < 1)
            {
                this.pdPhaseDuration1.Enabled = false;
            }
            else
            {
                this.pdPhaseDuration1.Enabled = true;
            }
            if (this.data.PdPhaseCount < 2)
            {
                this.pdPhaseDuration2.Enabled = false;
            }
            else
            {
                this.pdPhaseDuration2.Enabled = true;
            }
            if (this.data.PdPhaseCount < 3)
            {
                this.pdPhaseDuration3.Enabled = false;
            }
            else
            {
                this.pdPhaseDuration3.Enabled = true;
            }
            if (this.data.PdPhaseCount < 4)
            {
                this.pdPhaseDuration4.Enabled = false;
            }
            else
            {
                this.pdPhaseDuration4.Enabled = true;
            }
            if (this.data.PdPhaseCount < 5)
            {
                this.pdPhaseDuration5.Enabled = false;
            }
            else
            {
                this.pdPhaseDuration5.Enabled = true;
            }
            if (this.data.PdPhaseCount < 6)
            {
                this.pdPhaseDuration6.Enabled = false;
            }
            else
            {
                this.pdPhaseDuration6.Enabled = true;
            }
            if (this.data.PdPhaseCount < 7)
            {
                this.pdPhaseDuration7.Enabled = false;
            }
            else
            {
                this.pdPhaseDuration7.Enabled = true;
            }
            if (this.data.PdPhaseCount < 8)
            {
                this.pdPhaseDuration8.Enabled = false;
            }
            else
            {
                this.pdPhaseDuration8.Enabled = true;
            }
            if (this.data.PdPhaseCount < 9)
            {
                this.pdPhaseDuration9.Enabled = false;
            }
            else
            {
                this.pdPhaseDuration9.Enabled = true;
            }
            if (this.data.PdPhaseCount < 10)
            {
                this.pdPhaseDuration10.Enabled = false;
            }
            else
            {
                this.pdPhaseDuration10.Enabled = true;
            }
            // The disabled-phase boxes use the same thresholds as the durations, so in this
            // section a row's box and its duration are enabled or disabled together.
            if (this.data.PdPhaseCount < 1)
            {
                this.pdPhaseDisabled1.Enabled = false;
            }
            else
            {
                this.pdPhaseDisabled1.Enabled = true;
            }
            if (this.data.PdPhaseCount < 2)
            {
                this.pdPhaseDisabled2.Enabled = false;
            }
            else
            {
                this.pdPhaseDisabled2.Enabled = true;
            }
            if (this.data.PdPhaseCount < 3)
            {
                this.pdPhaseDisabled3.Enabled = false;
            }
            else
            {
                this.pdPhaseDisabled3.Enabled = true;
            }
            if (this.data.PdPhaseCount < 4)
            {
                this.pdPhaseDisabled4.Enabled = false;
            }
            else
            {
                this.pdPhaseDisabled4.Enabled = true;
            }
            if (this.data.PdPhaseCount < 5)
            {
                this.pdPhaseDisabled5.Enabled = false;
            }
            else
            {
                this.pdPhaseDisabled5.Enabled = true;
            }
            if (this.data.PdPhaseCount < 6)
            {
                this.pdPhaseDisabled6.Enabled = false;
            }
            else
            {
                this.pdPhaseDisabled6.Enabled = true;
            }
            if (this.data.PdPhaseCount < 7)
            {
                this.pdPhaseDisabled7.Enabled = false;
            }
            else
            {
                this.pdPhaseDisabled7.Enabled = true;
            }
            if (this.data.PdPhaseCount < 8)
            {
                this.pdPhaseDisabled8.Enabled = false;
            }
            else
            {
                this.pdPhaseDisabled8.Enabled = true;
            }
            if (this.data.PdPhaseCount < 9)
            {
                this.pdPhaseDisabled9.Enabled = false;
            }
            else
            {
                this.pdPhaseDisabled9.Enabled = true;
            }
            if (this.data.PdPhaseCount < 10)
            {
                this.pdPhaseDisabled10.Enabled = false;
            }
            else
            {
                this.pdPhaseDisabled10.Enabled = true;
            }
            // With a PdPhaseCount of 2, only pdPhaseTemp1 and pdPhaseTemp2 are enabled in this
            // column.
            if (this.data.PdPhaseCount < 1)
            {
                this.pdPhaseTemp1.Enabled = false;
            }
            else
            {
                this.pdPhaseTemp1.Enabled = true;
            }
            if (this.data.PdPhaseCount < 2)
            {
                this.pdPhaseTemp2.Enabled = false;
            }
            else
            {
                this.pdPhaseTemp2.Enabled = true;
            }
            if (this.data.PdPhaseCount < 3)
            {
                this.pdPhaseTemp3.Enabled = false;
            }
            else
            {
                this.pdPhaseTemp3.Enabled = true;
            }
            if (this.data.PdPhaseCount < 4)
            {
                this.pdPhaseTemp4.Enabled = false;
            }
            else
            {
                this.pdPhaseTemp4.Enabled = true;
            }
            if (this.data.PdPhaseCount < 5)
            {
                this.pdPhaseTemp5.Enabled = false;
            }
            else
            {
                this.pdPhaseTemp5.Enabled = true;
            }
            if (this.data.PdPhaseCount < 6)
            {
                this.pdPhaseTemp6.Enabled = false;
            }
            else
            {
                this.pdPhaseTemp6.Enabled = true;
            }
            if (this.data.PdPhaseCount < 7)
            {
                this.pdPhaseTemp7.Enabled = false;
            }
            else
            {
                this.pdPhaseTemp7.Enabled = true;
            }
            if (this.data.PdPhaseCount < 8)
            {
                this.pdPhaseTemp8.Enabled = false;
            }
            else
            {
                this.pdPhaseTemp8.Enabled = true;
            }
            if (this.data.PdPhaseCount < 9)
            {
                this.pdPhaseTemp9.Enabled = false;
            }
            else
            {
                this.pdPhaseTemp9.Enabled = true;
            }
            if (this.data.PdPhaseCount < 10)
            {
                this.pdPhaseTemp10.Enabled = false;
            }
            else
            {
                this.pdPhaseTemp10.Enabled = true;
            }
            // The environment lists keep their selections when disabled, since only Enabled
            // changes in this section.
            if (this.data.PdPhaseCount < 1)
            {
                this.pdPhaseBelEnv1.Enabled = false;
            }
            else
            {
                this.pdPhaseBelEnv1.Enabled = true;
            }
            if (this.data.PdPhaseCount < 2)
            {
                this.pdPhaseBelEnv2.Enabled = false;
            }
            else
            {
                this.pdPhaseBelEnv2.Enabled = true;
            }
            if (this.data.PdPhaseCount < 3)
            {
                this.pdPhaseBelEnv3.Enabled = false;
            }
            else
            {
                this.pdPhaseBelEnv3.Enabled = true;
            }
            if (this.data.PdPhaseCount < 4)
            {
                this.pdPhaseBelEnv4.Enabled = false;
            }
            else
            {
                this.pdPhaseBelEnv4.Enabled = true;
            }
            if (this.data.PdPhaseCount < 5)
            {
                this.pdPhaseBelEnv5.Enabled = false;
            }
            else
            {
                this.pdPhaseBelEnv5.Enabled = true;
            }
            if (this.data.PdPhaseCount < 6)
            {
                this.pdPhaseBelEnv6.Enabled = false;
            }
            else
            {
                this.pdPhaseBelEnv6.Enabled = true;
            }
            if (this.data.PdPhaseCount < 7)
            {
                this.pdPhaseBelEnv7.Enabled = false;
            }
            else
            {
                this.pdPhaseBelEnv7.Enabled = true;
            }
            if (this.data.PdPhaseCount < 8)
            {
                this.pdPhaseBelEnv8.Enabled = false;
            }
            else
            {
                this.pdPhaseBelEnv8.Enabled = true;
            }
            if (this.data.PdPhaseCount < 9)
            {
                this.pdPhaseBelEnv9.Enabled = false;
            }
            else
            {
                this.pdPhaseBelEnv9.Enabled = true;
            }
            if (this.data.PdPhaseCount < 10)
            {
                this.pdPhaseBelEnv10.Enabled = false;
            }
            else
            {
                this.pdPhaseBelEnv10.Enabled = true;
            }
            // A PdPhaseCount of 10 or more enables every military list, since the highest
            // threshold tested is 10.
            if (this.data.PdPhaseCount < 1)
            {
                this.pdPhaseMilEnv1.Enabled = false;
            }
            else
            {
                this.pdPhaseMilEnv1.Enabled = true;
            }
            if (this.data.PdPhaseCount < 2)
            {
                this.pdPhaseMilEnv2.Enabled = false;
            }
            else
            {
                this.pdPhaseMilEnv2.Enabled = true;
            }
            if (this.data.PdPhaseCount < 3)
            {
                this.pdPhaseMilEnv3.Enabled = false;
            }
            else
            {
                this.pdPhaseMilEnv3.Enabled = true;
            }
            if (this.data.PdPhaseCount < 4)
            {
                this.pdPhaseMilEnv4.Enabled = false;
            }
            else
            {
                this.pdPhaseMilEnv4.Enabled = true;
            }
            if (this.data.PdPhaseCount < 5)
            {
                this.pdPhaseMilEnv5.Enabled = false;
            }
            else
            {
                this.pdPhaseMilEnv5.Enabled = true;
            }
            if (this.data.PdPhaseCount < 6)
            {
                this.pdPhaseMilEnv6.Enabled = false;
            }
            else
            {
                this.pdPhaseMilEnv6.Enabled = true;
            }
            if (this.data.PdPhaseCount < 7)
            {
                this.pdPhaseMilEnv7.Enabled = false;
            }
            else
            {
                this.pdPhaseMilEnv7.Enabled = true;
            }
            if (this.data.PdPhaseCount < 8)
            {
                this.pdPhaseMilEnv8.Enabled = false;
            }
            else
            {
                this.pdPhaseMilEnv8.Enabled = true;
            }
            if (this.data.PdPhaseCount < 9)
            {
                this.pdPhaseMilEnv9.Enabled = false;
            }
            else
            {
                this.pdPhaseMilEnv9.Enabled = true;
            }
            if (this.data.PdPhaseCount < 10)
            {
                this.pdPhaseMilEnv10.Enabled = false;
            }
            else
            {
                this.pdPhaseMilEnv10.Enabled = true;
            }
            // The GJB environment lists follow the same ten thresholds as the columns above.
            if (this.data.PdPhaseCount < 1)
            {
                this.pdPhaseGjbEnv1.Enabled = false;
            }
            else
            {
                this.pdPhaseGjbEnv1.Enabled = true;
            }
            if (this.data.PdPhaseCount < 2)
            {
                this.pdPhaseGjbEnv2.Enabled = false;
            }
            else
            {
                this.pdPhaseGjbEnv2.Enabled = true;
            }
            if (this.data.PdPhaseCount < 3)
            {
                this.pdPhaseGjbEnv3.Enabled = false;
            }
            else
            {
                this.pdPhaseGjbEnv3.Enabled = true;
            }
            if (this.data.PdPhaseCount < 4)
            {
                this.pdPhaseGjbEnv4.Enabled = false;
            }
            else
            {
                this.pdPhaseGjbEnv4.Enabled = true;
            }
            if (this.data.PdPhaseCount < 5)
            {
                this.pdPhaseGjbEnv5.Enabled = false;
            }
            else
            {
                this.pdPhaseGjbEnv5.Enabled = true;
            }
            if (this.data.PdPhaseCount < 6)
            {
                this.pdPhaseGjbEnv6.Enabled = false;
            }
            else
            {
                this.pdPhaseGjbEnv6.Enabled = true;
            }
            if (this.data.PdPhaseCount < 7)
            {
                this.pdPhaseGjbEnv7.Enabled = false;
            }
            else
            {
                this.pdPhaseGjbEnv7.Enabled = true;
            }
            if (this.data.PdPhaseCount < 8)
            {
                this.pdPhaseGjbEnv8.Enabled = false;
            }
            else
            {
                this.pdPhaseGjbEnv8.Enabled = true;
            }
            if (this.data.PdPhaseCount < 9)
            {
                this.pdPhaseGjbEnv9.Enabled = false;
            }
            else
            {
                this.pdPhaseGjbEnv9.Enabled = true;
            }
            if (this.data.PdPhaseCount < 10)
            {
                this.pdPhaseGjbEnv10.Enabled = false;
            }
            else
            {
                this.pdPhaseGjbEnv10.Enabled = true;
            }
            // The non-operating lists close the section. All seventy controls here are set on each
            // call, so none keeps a state from an earlier count.
            if (this.data.PdPhaseCount < 1)
            {
                this.pdPhaseNonOp1.Enabled = false;
            }
            else
            {
                this.pdPhaseNonOp1.Enabled = true;
            }
            if (this.data.PdPhaseCount < 2)
            {
                this.pdPhaseNonOp2.Enabled = false;
            }
            else
            {
                this.pdPhaseNonOp2.Enabled = true;
            }
            if (this.data.PdPhaseCount < 3)
            {
                this.pdPhaseNonOp3.Enabled = false;
            }
            else
            {
                this.pdPhaseNonOp3.Enabled = true;
            }
            if (this.data.PdPhaseCount < 4)
            {
                this.pdPhaseNonOp4.Enabled = false;
            }
            else
            {
                this.pdPhaseNonOp4.Enabled = true;
            }
            if (this.data.PdPhaseCount < 5)
            {
                this.pdPhaseNonOp5.Enabled = false;
            }
            else
            {
                this.pdPhaseNonOp5.Enabled = true;
            }
            if (this.data.PdPhaseCount < 6)
            {
                this.pdPhaseNonOp6.Enabled = false;
            }
            else
            {
                this.pdPhaseNonOp6.Enabled = true;
            }
            if (this.data.PdPhaseCount < 7)
            {
                this.pdPhaseNonOp7.Enabled = false;
            }
            else
            {
                this.pdPhaseNonOp7.Enabled = true;
            }
            if (this.data.PdPhaseCount < 8)
            {
                this.pdPhaseNonOp8.Enabled = false;
            }
            else
            {
                this.pdPhaseNonOp8.Enabled = true;
            }
            if (this.data.PdPhaseCount < 9)
            {
                this.pdPhaseNonOp9.Enabled = false;
            }
            else
            {
                this.pdPhaseNonOp9.Enabled = true;
            }
            if (this.data.PdPhaseCount < 10)
            {
                this.pdPhaseNonOp10.Enabled = false;
            }
            else
            {
                this.pdPhaseNonOp10.Enabled = true;
            }
        }
        if (section == 0 || section == 33)
        {
            // pdSystemDescription reads ModelDescription and pdSystemId reads ModelName.
            this.pdSystemDescription.Text = this.data.ModelDescription;
            // MaxLength is set here, after Text, and again on every refresh of this section.
            this.pdSystemDescription.MaxLength = ProjectDataManager.MaxStringLength;
            this.pdSystemId.Text = this.data.ModelName;
            this.pdSystemId.MaxLength = ProjectDataManager.DefaultWidth;
            // The system ID is forced to upper case when names are set to upper. This code sets
            // only Upper and never sets Normal, so turning the flag off does not undo it here.
            if (this.data.UseCustomPalette)
            {
                this.pdSystemId.CharacterCasing = CharacterCasing.Upper;
            }
            // The PD checkboxes read Report and Sync members, for example pdDeratingOn reads
            // ReportLandscape. None of them has an enable rule in this method.
            this.pdSystemRedundancy.Checked = this.data.ReportShowHeader;
            this.pdDeratingOn.Checked = this.data.ReportLandscape;
            this.pdGJBPartsCount.Checked = this.data.ReportShowFooter;
            this.pdDisableParamInheritanceOnPaste.Checked = this.data.ReportShowPageNumbers;
            this.pdAutoGenLCN.Checked = this.data.SyncAutoResolve;
            this.pdAutoGenPartNo.Checked = this.data.SyncManualResolve;
            // pdLifetime reads ReportMarginTop, the burn-in time and temperature read Mode and
            // Dispersion, and the target rate reads Probability, each through FormatNumber.
            this.pdLifetime.Text = ValueConverter.FormatNumber(this.data.ReportMarginTop);
            this.pdSystemBurninTime.Text = ValueConverter.FormatNumber(this.data.Mode);
            this.pdSystemBurninTemp.Text = ValueConverter.FormatNumber(this.data.Dispersion);
            this.pdTargetRate.Text = ValueConverter.FormatNumber(this.data.Probability);
            this.pdRateUnitCombo.BeginUpdate();
            this.pdRateUnitCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountRateUnits(); i++)
            {
                // The PD rate-unit list is built like unitFailureRateCombo in section 22 but
                // selects by RateUnit2.
                this.pdRateUnitCombo.Items.Add(AnalysisState.FailureRateDescription((AnalysisState.RateUnit)i));
            }
            this.pdRateUnitCombo.SelectedIndex = (int)this.data.RateUnit2;
            this.pdRateUnitCombo.EndUpdate();
            this.pdMttrUnitCombo.BeginUpdate();
            this.pdMttrUnitCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountTimeUnits(); i++)
            {
                // The PD MTTR list uses RateMode2, separate from the RateMode used in section 22.
                this.pdMttrUnitCombo.Items.Add(AnalysisState.TimeUnitDescription((AnalysisState.RateMode)i));
            }
            this.pdMttrUnitCombo.SelectedIndex = (int)this.data.RateMode2;
            this.pdMttrUnitCombo.EndUpdate();
            this.pdTelcordiaVersion.BeginUpdate();
            this.pdTelcordiaVersion.Items.Clear();
            // Both version lists use the index-equals-enum-value rule.
            for (int i = 0; i < CodeRegistry.GetTelcordiaVersionCount(); i++)
            {
                // pdTelcordiaVersion items are GetTelcordiaVersionName of i cast to
                // RecordTypeKind, and the stored RecordTypeKind selects among them.
                this.pdTelcordiaVersion.Items.Add(CodeRegistry.GetTelcordiaVersionName((CodeRegistry.RecordTypeKind)i));
            }
            this.pdTelcordiaVersion.SelectedIndex = (int)this.data.RecordTypeKind;
            this.pdTelcordiaVersion.EndUpdate();
            this.pdMil217PlusVersion.BeginUpdate();
            this.pdMil217PlusVersion.Items.Clear();
            for (int i = 0; i < CodeRegistry.GetMil217PlusVersionCount(); i++)
            {
                // pdMil217PlusVersion has GetMil217PlusVersionCount entries and selects by the
                // stored Mil217PlusVersion.
                this.pdMil217PlusVersion.Items.Add(CodeRegistry.GetMil217PlusVersionName((CodeRegistry.Mil217PlusVersion)i));
            }
            this.pdMil217PlusVersion.SelectedIndex = (int)this.data.Mil217PlusVersion;
            this.pdMil217PlusVersion.EndUpdate();
        }
        if (section == 0 || section == 34)
        {
            // Sixteen PD display boxes each read one Search member, and refreshing section 34
            // rewrites them all.
            this.pdShowA.Checked = this.data.SearchInReferences;
            this.pdShowAnalyst.Checked = this.data.SearchInStrings;
            this.pdShowBlockPartNo.Checked = this.data.SearchRegex;
            this.pdShowCategory.Checked = this.data.SearchWholeWord;
            this.pdShowComponentPartNo.Checked = this.data.SearchInFiles;
            this.pdShowContribution.Checked = this.data.SearchInResources;
            this.pdShowFYM.Checked = this.data.SearchInAssets;
            this.pdShowLCN.Checked = this.data.SearchInFolders;
            this.pdShowMTTF.Checked = this.data.SearchInTags;
            this.pdShowMTTR.Checked = this.data.SearchInNotes;
            this.pdShowQ.Checked = this.data.SearchInHistory;
            this.pdShowQuantity.Checked = this.data.SearchInNames;
            this.pdShowRate.Checked = this.data.SearchInValues;
            this.pdShowReferenceID.Checked = this.data.SearchInComments;
            this.pdShowRI.Checked = this.data.SearchInScripts;
            this.pdShowStandard.Checked = this.data.SearchCaseSensitive;
        }
        if (section == 0 || section == 35)
        {
            // The ten keyword captions come from registry positions 220 to 229 in order. Only the
            // descriptions and rates come from the project data.
            this.pdCusKeyword1.Text = CodeRegistry.Codes[220].Title;
            this.pdCusKeyword2.Text = CodeRegistry.Codes[221].Title;
            this.pdCusKeyword3.Text = CodeRegistry.Codes[222].Title;
            this.pdCusKeyword4.Text = CodeRegistry.Codes[223].Title;
            this.pdCusKeyword5.Text = CodeRegistry.Codes[224].Title;
            this.pdCusKeyword6.Text = CodeRegistry.Codes[225].Title;
            this.pdCusKeyword7.Text = CodeRegistry.Codes[226].Title;
            this.pdCusKeyword8.Text = CodeRegistry.Codes[227].Title;
            this.pdCusKeyword9.Text = CodeRegistry.Codes[228].Title;
            this.pdCusKeyword10.Text = CodeRegistry.Codes[229].Title;
            // Row n shows ReportLabels[n - 1] as its description and Quantiles[n - 1] as its rate,
            // so both arrays need at least ten entries.
            this.pdCusDescr1.Text = this.data.ReportLabels[0];
            this.pdCusDescr2.Text = this.data.ReportLabels[1];
            this.pdCusDescr3.Text = this.data.ReportLabels[2];
            this.pdCusDescr4.Text = this.data.ReportLabels[3];
            this.pdCusDescr5.Text = this.data.ReportLabels[4];
            this.pdCusDescr6.Text = this.data.ReportLabels[5];
            this.pdCusDescr7.Text = this.data.ReportLabels[6];
            this.pdCusDescr8.Text = this.data.ReportLabels[7];
            this.pdCusDescr9.Text = this.data.ReportLabels[8];
            this.pdCusDescr10.Text = this.data.ReportLabels[9];
            this.pdCusRate1.Text = ValueConverter.FormatNumber(this.data.Quantiles[0]);
            this.pdCusRate2.Text = ValueConverter.FormatNumber(this.data.Quantiles[1]);
            this.pdCusRate3.Text = ValueConverter.FormatNumber(this.data.Quantiles[2]);
            this.pdCusRate4.Text = ValueConverter.FormatNumber(this.data.Quantiles[3]);
            this.pdCusRate5.Text = ValueConverter.FormatNumber(this.data.Quantiles[4]);
            this.pdCusRate6.Text = ValueConverter.FormatNumber(this.data.Quantiles[5]);
            this.pdCusRate7.Text = ValueConverter.FormatNumber(this.data.Quantiles[6]);
            this.pdCusRate8.Text = ValueConverter.FormatNumber(this.data.Quantiles[7]);
            this.pdCusRate9.Text = ValueConverter.FormatNumber(this.data.Quantiles[8]);
            this.pdCusRate10.Text = ValueConverter.FormatNumber(this.data.Quantiles[9]);
        }
        if (section == 0 || section == 40)
        {
            // The severity, occurrence and detection descriptions, the failure rates and the
            // detection probabilities each need at least 10 entries.
            this.sevDes1.Text = this.data.SearchFields[0];
            this.sevDes2.Text = this.data.SearchFields[1];
            this.sevDes3.Text = this.data.SearchFields[2];
            this.sevDes4.Text = this.data.SearchFields[3];
            this.sevDes5.Text = this.data.SearchFields[4];
            this.sevDes6.Text = this.data.SearchFields[5];
            this.sevDes7.Text = this.data.SearchFields[6];
            this.sevDes8.Text = this.data.SearchFields[7];
            this.sevDes9.Text = this.data.SearchFields[8];
            this.sevDes10.Text = this.data.SearchFields[9];
            // Occurrence descriptions read SearchFilters, and the detection descriptions below
            // read SearchSorts; both are plain strings.
            this.occDes1.Text = this.data.SearchFilters[0];
            this.occDes2.Text = this.data.SearchFilters[1];
            this.occDes3.Text = this.data.SearchFilters[2];
            this.occDes4.Text = this.data.SearchFilters[3];
            this.occDes5.Text = this.data.SearchFilters[4];
            this.occDes6.Text = this.data.SearchFilters[5];
            this.occDes7.Text = this.data.SearchFilters[6];
            this.occDes8.Text = this.data.SearchFilters[7];
            this.occDes9.Text = this.data.SearchFilters[8];
            this.occDes10.Text = this.data.SearchFilters[9];
            // Failure rates read SearchWeights and detection probabilities read SearchBoosts, both
            // through FormatNumber.
            this.failureRate1.Text = ValueConverter.FormatNumber(this.data.SearchWeights[0]);
            this.failureRate2.Text = ValueConverter.FormatNumber(this.data.SearchWeights[1]);
            this.failureRate3.Text = ValueConverter.FormatNumber(this.data.SearchWeights[2]);
            this.failureRate4.Text = ValueConverter.FormatNumber(this.data.SearchWeights[3]);
            this.failureRate5.Text = ValueConverter.FormatNumber(this.data.SearchWeights[4]);
            this.failureRate6.Text = ValueConverter.FormatNumber(this.data.SearchWeights[5]);
            this.failureRate7.Text = ValueConverter.FormatNumber(this.data.SearchWeights[6]);
            this.failureRate8.Text = ValueConverter.FormatNumber(this.data.SearchWeights[7]);
            this.failureRate9.Text = ValueConverter.FormatNumber(this.data.SearchWeights[8]);
            this.failureRate10.Text = ValueConverter.FormatNumber(this.data.SearchWeights[9]);
            this.detDes1.Text = this.data.SearchSorts[0];
            this.detDes2.Text = this.data.SearchSorts[1];
            this.detDes3.Text = this.data.SearchSorts[2];
            this.detDes4.Text = this.data.SearchSorts[3];
            this.detDes5.Text = this.data.SearchSorts[4];
            this.detDes6.Text = this.data.SearchSorts[5];
            this.detDes7.Text = this.data.SearchSorts[6];
            this.detDes8.Text = this.data.SearchSorts[7];
            this.detDes9.Text = this.data.SearchSorts[8];
            this.detDes10.Text = this.data.SearchSorts[9];
            this.detProb1.Text = ValueConverter.FormatNumber(this.data.SearchBoosts[0]);
            this.detProb2.Text = ValueConverter.FormatNumber(this.data.SearchBoosts[1]);
            this.detProb3.Text = ValueConverter.FormatNumber(this.data.SearchBoosts[2]);
            this.detProb4.Text = ValueConverter.FormatNumber(this.data.SearchBoosts[3]);
            this.detProb5.Text = ValueConverter.FormatNumber(this.data.SearchBoosts[4]);
            this.detProb6.Text = ValueConverter.FormatNumber(this.data.SearchBoosts[5]);
            this.detProb7.Text = ValueConverter.FormatNumber(this.data.SearchBoosts[6]);
            this.detProb8.Text = ValueConverter.FormatNumber(this.data.SearchBoosts[7]);
            this.detProb9.Text = ValueConverter.FormatNumber(this.data.SearchBoosts[8]);
            this.detProb10.Text = ValueConverter.FormatNumber(this.data.SearchBoosts[9]);
        }
        // Section 41 creates the FMECA header rows instead of filling them. It adds new controls
        // and list entries on every call, so it must run only once per form. A second call would
        // append a duplicate set while section 42 keeps writing to the first one.
        if (section == 0 || section == 41)
        {

            // Groups 0 and 1 sit side by side on the system tab. Group 0 holds the header captions
            // and group 1 holds their data. Groups 2 and 3 use the block and mode tabs at full
            // width.
            for (int group = 0; group < 4; group++)
            {
                // Sixty rows in each of four groups make 240 rows: FirstItems gains 120,
                // SecondItems 60 and Entries 60.
                for (int index = 0; index < 60; index++)
                {
                    // Groups 2 and 3 keep the full width of 480.
                    int width = 480;
                    if (group == 0 || group == 1)
                    {
                        // The two side-by-side groups are each 235 wide. Group 1 starts at 4 + 235
                        // + 5 = 244.
                        width = 235;
                    }
                    int left = 4;
                    if (group == 1)
                    {
                        left += width + 5;
                    }
                    // The rows are 21 apart from a top of 10, so row 59 sits at y = 1249. The tab
                    // needs scrolling to reach it.
                    int top = 10 + index * 21;
                    // The row joins its list before its controls are made, so list position tracks
                    // index even for group 1, whose Label is never assigned here.
                    TextFieldRow row = new TextFieldRow();
                    // Groups 0 and 1 both go into FirstItems. Indices 0 to 59 are the captions and
                    // 60 to 119 are the data, which is why section 42 adds 60 for group 1.
                    if (group == 0 || group == 1)
                    {
                        // Group 0 finishes all 60 rows before group 1 starts, so FirstItems holds
                        // every caption row before any data row.
                        this.FirstItems.Add(row);
                    }
                    else if (group == 2)
                    {
                        this.SecondItems.Add(row);
                    }
                    else if (group == 3)
                    {
                        this.Entries.Add(row);
                    }
                    // Group 1 has no number label because it shares the row of group 0, and that
                    // label already numbers the row.
                    if (group != 1)
                    {
                        // Groups 0, 2 and 3 each get a number label on their own tab.
                        row.Label = new Label();
                        if (group == 0)
                        {
                            this.fmHeadersSystemTab.Controls.Add(row.Label);
                        }
                        else if (group == 2)
                        {
                            this.fmHeadersBlockTab.Controls.Add(row.Label);
                        }
                        else if (group == 3)
                        {
                            this.fmHeadersModeTab.Controls.Add(row.Label);
                        }
                        // number is index + 1, so row 0 reads 1: and row 59 reads 60:.
                        int number = index + 1;
                        if (group == 0)
                        {
                            // Names use index, not number, so the label showing 1: is named
                            // HSysLabel0.
                            row.Label.Name = "HSysLabel" + index.ToString();
                        }
                        else if (group == 2)
                        {
                            row.Label.Name = "HBlkLabel" + index.ToString();
                        }
                        else if (group == 3)
                        {
                            row.Label.Name = "HModLabel" + index.ToString();
                        }
                        row.Label.AutoSize = true;
                        // The labels take tab indices from 500 up so they stay after every input
                        // box in tab order.
                        row.Label.TabIndex = 500 + index;
                        // The label sits 2 left of the column start and 3 below the box top. For
                        // row 0 of group 0 that puts the label at (2, 13) and the box at (24, 10).
                        row.Label.Location = new System.Drawing.Point(left - 2, top + 3);
                        row.Label.Text = number.ToString() + ":";
                    }
                    // Every group gets a text box, including group 1, whose boxes go on
                    // fmHeadersSystemTab beside those of group 0.
                    row.TextBox = new System.Windows.Forms.TextBox();
                    if (group == 0)
                    {
                        this.fmHeadersSystemTab.Controls.Add(row.TextBox);
                    }
                    else if (group == 1)
                    {
                        this.fmHeadersSystemTab.Controls.Add(row.TextBox);
                    }
                    else if (group == 2)
                    {
                        this.fmHeadersBlockTab.Controls.Add(row.TextBox);
                    }
                    else if (group == 3)
                    {
                        this.fmHeadersModeTab.Controls.Add(row.TextBox);
                    }
                    // Anchoring left and right makes each box stretch when its tab is widened.
                    row.TextBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
                    // The box starts 20 right of the column start, so a group 1 box starts at 244
                    // + 20 = 264, five pixels past the end of the group 0 box at 24 + 235 = 259.
                    row.TextBox.Location = new System.Drawing.Point(left + 20, top);
                    if (group == 0)
                    {
                        row.TextBox.Name = "HSysText" + index.ToString();
                    }
                    else if (group == 1)
                    {
                        // Group 1 names use HSysDatText, so the caption and data boxes on the same
                        // tab have distinct names for the same index.
                        row.TextBox.Name = "HSysDatText" + index.ToString();
                    }
                    else if (group == 2)
                    {
                        row.TextBox.Name = "HBlkText" + index.ToString();
                    }
                    else if (group == 3)
                    {
                        row.TextBox.Name = "HModText" + index.ToString();
                    }
                    row.TextBox.Size = new System.Drawing.Size(width, 13);
                    // The inputs take tab indices 1 to 60, and group 1 takes 61 to 120. Tabbing
                    // therefore runs down the whole caption column before moving into the data
                    // column.
                    if (group != 1)
                    {
                        row.TextBox.TabIndex = 1 + index;
                    }
                    else
                    {
                        row.TextBox.TabIndex = 61 + index;
                    }
                    // Tag holds the row index within its group and is the same for both columns of
                    // one row.
                    row.TextBox.Tag = index;
                    // RowLimit bounds what the user can type into each header box.
                    row.TextBox.MaxLength = ProjectDataManager.RowLimit;
                }
            }
        }
        // This section depends on the rows made by section 41. Run alone before 41, it finds empty
        // lists and throws.
        if (section == 0 || section == 42)
        {
            // The four groups map onto three lists: group 0 writes FirstItems[index], group 1
            // FirstItems[index + 60], group 2 SecondItems and group 3 Entries.
            for (int group = 0; group < 4; group++)
            {
                for (int index = 0; index < 60; index++)
                {
                    if (group == 0)
                    {
                        // Captions read PackageNames, system data reads SearchTerms, block headers
                        // read PackagePaths and mode headers read TagNames, each at element index
                        // for row index + 1, so every array needs sixty entries.
                        this.FirstItems[index].TextBox.Text = this.data.PackageNames[index];
                    }
                    else if (group == 1)
                    {
                        // For example, index 5 of group 1 writes the box of FirstItems[65], the
                        // data box on the sixth row, from SearchTerms[5].
                        this.FirstItems[index + 60].TextBox.Text = this.data.SearchTerms[index];
                    }
                    else if (group == 2)
                    {
                        this.SecondItems[index].TextBox.Text = this.data.PackagePaths[index];
                    }
                    else if (group == 3)
                    {
                        this.Entries[index].TextBox.Text = this.data.TagNames[index];
                    }
                }
            }
        }
        //ViewTab
        if (section == 0 || section == 43)
        {
            // Thirteen FMECA display boxes read Display members one to one, with no enable rules.
            this.fmShowPartNumber.Checked = this.data.DisplayAnimated;
            this.fmShowLCN.Checked = this.data.DisplayTransparent;
            this.fmShowRefid.Checked = this.data.DisplayBordered;
            this.fmShowAnalyst.Checked = this.data.DisplayShadowed;
            this.fmShowQuantity.Checked = this.data.DisplayGlowing;
            this.fmShowFailureRate.Checked = this.data.DisplayPulsing;
            this.fmShowSeverity.Checked = this.data.DisplayBlinking;
            this.fmShowApportionment.Checked = this.data.DisplayFlipped;
            this.fmShowCriticality.Checked = this.data.DisplayMirrored;
            this.fmShowRiskContribution.Checked = this.data.DisplayRotated;
            this.fmShowFunctionNet.Checked = this.data.DisplayScaled;
            this.fmShowFailureNet.Checked = this.data.DisplayClipped;
            this.fmFunctionalFailureFMEA.Checked = this.data.DisplayCentered;
        }
        //GeneralTab
        if (section == 0 || section == 44)
        {
            // The FMECA general options read Search members, for example fmAutoGenLCN reads
            // SearchStreamed.
            this.fmAllowBetaEffects.Checked = this.data.SearchFuzzy;
            this.fmAutoGenLCN.Checked = this.data.SearchStreamed;
            this.fmDefaultEffectsToSystem.Checked = this.data.SearchAsync;
            this.fmBlockMethodSumModes.Checked = this.data.SearchStemming;
            // fmLifetime reads SearchScoreMin, and fmRiskTarget below reads SearchScoreMax.
            this.fmLifetime.Text = ValueConverter.FormatNumber(this.data.SearchScoreMin);
            this.fmManuallySetSeverities.Checked = this.data.SearchSynonyms;
            // Value is assigned here before the limits below are taken from field 10 of the FMECA
            // project table.
            this.fmMinimumModeIDLength.Value = (decimal)this.data.SearchPageSize;
            // The limits come from the FmecaProject table, not the Project table used by sections
            // 19 and 30.
            TableDefinition table = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FmecaProject);
            this.fmMinimumModeIDLength.Minimum = (decimal)table.Fields[10].Minimum;
            this.fmMinimumModeIDLength.Maximum = (decimal)table.Fields[10].Maximum;
            this.fmEnableApports.Checked = this.data.SearchCached;
            this.fmRestrictApports.Checked = this.data.SearchPaged;
            this.fmRiskTarget.Text = ValueConverter.FormatNumber(this.data.SearchScoreMax);
            this.fmSystemDescription.Text = this.data.RootDescription;
            // As in section 33, MaxLength follows the Text assignment and is set again on every
            // refresh.
            this.fmSystemDescription.MaxLength = ProjectDataManager.MaxStringLength;
            this.fmSystemId.Text = this.data.RootBlockName;
            this.fmSystemId.MaxLength = ProjectDataManager.DefaultWidth;
            // The casing rule matches section 33 and reads UseCustomPalette rather than the
            // setNamesToUpper box.
            if (this.data.UseCustomPalette)
            {
                this.fmSystemId.CharacterCasing = CharacterCasing.Upper;
            }
            this.fmUseTextLevelCategories.Checked = this.data.SearchRanked;
            this.fmRateUnitCombo.BeginUpdate();
            this.fmRateUnitCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountRateUnits(); i++)
            {
                // The FMECA rate-unit list selects by RateUnit3.
                this.fmRateUnitCombo.Items.Add(AnalysisState.FailureRateDescription((AnalysisState.RateUnit)i));
            }
            this.fmRateUnitCombo.SelectedIndex = (int)this.data.RateUnit3;
            this.fmRateUnitCombo.EndUpdate();
        }
        //GeneralTab
        if (section == 0 || section == 45)
        {
            // The FMECA standard list is a separate section so it can be rebuilt without reloading
            // the rest of the general tab.
            this.fmStandardCombo.BeginUpdate();
            // Only the standard list is rebuilt here. FmeaStandard selects item i, which is
            // GetStandardName of i cast to FmeaStandard.
            this.fmStandardCombo.Items.Clear();
            for (int i = 0; i < FmeaFileTransfer.GetStandardCount(); i++)
            {
                this.fmStandardCombo.Items.Add(FmeaFileTransfer.GetStandardName((FmeaFileTransfer.FmeaStandard)i));
            }
            this.fmStandardCombo.SelectedIndex = (int)this.data.FmeaStandard;
            this.fmStandardCombo.EndUpdate();
        }
        //RankTab
        if (section == 0 || section == 46)
        {
            // The ranking tab has a single option in this method, fmRankPreference, which reads
            // SearchPhonetic.
            this.fmRankPreference.Checked = this.data.SearchPhonetic;
        }
        //GeneralTab
        if (section == 0 || section == 50)
        {
            // The allocation system description reads SyncTargetName and the ID reads
            // SyncSourceName.
            this.allocationSystemDescription.Text = this.data.SyncTargetName;
            this.allocationSystemDescription.MaxLength = ProjectDataManager.MaxStringLength;
            this.allocationSystemId.Text = this.data.SyncSourceName;
            this.allocationSystemId.MaxLength = ProjectDataManager.DefaultWidth;
            if (this.data.UseCustomPalette)
            {
                this.allocationSystemId.CharacterCasing = CharacterCasing.Upper;
            }
            this.allocationMethodComboBox.BeginUpdate();
            this.allocationMethodComboBox.Items.Clear();
            for (int i = 0; i < AnalysisHelpers2.GetAllocationMethodCount(); i++)
            {
                this.allocationMethodComboBox.Items.Add(AnalysisHelpers2.GetAllocationMethodName((AnalysisHelpers2.AllocationMethod)i));
            }
            // AllocationMethod selects here and also drives the enable rules of section 52.
            this.allocationMethodComboBox.SelectedIndex = (int)this.data.AllocationMethod;
            this.allocationMethodComboBox.EndUpdate();
            this.allocationSystemPreferenceComboBox.BeginUpdate();
            this.allocationSystemPreferenceComboBox.Items.Clear();
            for (int i = 0; i < AnalysisHelpers2.GetReliabilityMeasureCount(); i++)
            {
                this.allocationSystemPreferenceComboBox.Items.Add(AnalysisHelpers2.GetReliabilityMeasureName((AnalysisHelpers2.ReliabilityMeasure)i));
            }
            // ReliabilityMeasure selects here and also chooses the visible target box in section
            // 51.
            this.allocationSystemPreferenceComboBox.SelectedIndex = (int)this.data.ReliabilityMeasure;
            this.allocationSystemPreferenceComboBox.EndUpdate();
            this.allocationBlockPreferenceComboBox.BeginUpdate();
            this.allocationBlockPreferenceComboBox.Items.Clear();
            for (int i = 0; i < AnalysisHelpers2.GetMttfOrFailureRateCount(); i++)
            {
                this.allocationBlockPreferenceComboBox.Items.Add(AnalysisHelpers2.GetMttfOrFailureRateName((AnalysisHelpers2.MttfOrFailureRate)i));
            }
            // AllocationBlockPreference selects from the MttfOrFailureRate labels by value.
            this.allocationBlockPreferenceComboBox.SelectedIndex = (int)this.data.AllocationBlockPreference;
            this.allocationBlockPreferenceComboBox.EndUpdate();
            // All three targets are filled whatever the measure, and section 51 shows only one, so
            // switching the measure reveals a value that is already loaded.
            this.allocationReliabilityTarget.Text = ValueConverter.FormatNumber(this.data.SyncScaleX);
            this.allocationFailureRateTarget.Text = ValueConverter.FormatNumber(this.data.SyncScaleY);
            this.allocationMTTFTarget.Text = ValueConverter.FormatNumber(this.data.SyncScaleZ);
            // The grading exponent reads SyncTotal, and section 52 enables it only for the
            // extended graded method.
            this.allocationExtendedGradingExponent.Text = ValueConverter.FormatNumber(this.data.SyncTotal);
            this.allocationLifetimeTextBox.Text = ValueConverter.FormatNumber(this.data.SyncScaleW);
            // Value throws when the stored count lies outside the limits the designer set on these
            // controls.
            this.allocationNoFactors.Value = this.data.AllocationFactorCount;
            // All six factor texts are filled from SyncTags whatever AllocationFactorCount holds;
            // section 52 decides which of them are enabled.
            this.allocationFactor1TextBox.Text = this.data.SyncTags[0];
            this.allocationFactor2TextBox.Text = this.data.SyncTags[1];
            this.allocationFactor3TextBox.Text = this.data.SyncTags[2];
            this.allocationFactor4TextBox.Text = this.data.SyncTags[3];
            this.allocationFactor5TextBox.Text = this.data.SyncTags[4];
            this.allocationFactor6TextBox.Text = this.data.SyncTags[5];
            this.allocationNoParameters.Value = this.data.AllocationParameterCount;
            // Parameter names read SyncNames and their limits below read SyncValues, six of each,
            // whatever AllocationParameterCount holds.
            this.allocationParameter1TextBox.Text = this.data.SyncNames[0];
            this.allocationParameter2TextBox.Text = this.data.SyncNames[1];
            this.allocationParameter3TextBox.Text = this.data.SyncNames[2];
            this.allocationParameter4TextBox.Text = this.data.SyncNames[3];
            this.allocationParameter5TextBox.Text = this.data.SyncNames[4];
            this.allocationParameter6TextBox.Text = this.data.SyncNames[5];
            this.allocationParameterLimit1TextBox.Text = ValueConverter.FormatNumber(this.data.SyncValues[0]);
            this.allocationParameterLimit2TextBox.Text = ValueConverter.FormatNumber(this.data.SyncValues[1]);
            this.allocationParameterLimit3TextBox.Text = ValueConverter.FormatNumber(this.data.SyncValues[2]);
            this.allocationParameterLimit4TextBox.Text = ValueConverter.FormatNumber(this.data.SyncValues[3]);
            this.allocationParameterLimit5TextBox.Text = ValueConverter.FormatNumber(this.data.SyncValues[4]);
            this.allocationParameterLimit6TextBox.Text = ValueConverter.FormatNumber(this.data.SyncValues[5]);
            this.allocationRateUnitCombo.BeginUpdate();
            this.allocationRateUnitCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountRateUnits(); i++)
            {
                this.allocationRateUnitCombo.Items.Add(AnalysisState.FailureRateDescription((AnalysisState.RateUnit)i));
            }
            // The allocation rate-unit list selects by RateUnit4.
            this.allocationRateUnitCombo.SelectedIndex = (int)this.data.RateUnit4;
            this.allocationRateUnitCombo.EndUpdate();
        }
        //GeneralTab
        if (section == 0 || section == 51)
        {
            // Exactly one target box is shown, and it matches the chosen system measure. A measure
            // outside these three leaves the label and the visibility as they were.
            if (this.data.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.Reliability)
            {
                // The label text is translated first and then gets a colon appended outside the
                // translation.
                this.allocationTargetLabel.Text = Translator.Translate("Reliability target") + ":";
                this.allocationReliabilityTarget.Visible = true;
                this.allocationFailureRateTarget.Visible = false;
                this.allocationMTTFTarget.Visible = false;
            }
            else if (this.data.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.FailureRate)
            {
                // For example, with ReliabilityMeasure at FailureRate, the label reads the
                // translated Failure rate target followed by a colon, and only
                // allocationFailureRateTarget is visible.
                this.allocationTargetLabel.Text = Translator.Translate("Failure rate target") + ":";
                this.allocationReliabilityTarget.Visible = false;
                this.allocationFailureRateTarget.Visible = true;
                this.allocationMTTFTarget.Visible = false;
            }
            else if (this.data.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.Mttf)
            {
                this.allocationTargetLabel.Text = Translator.Translate("MTTF target") + ":";
                this.allocationReliabilityTarget.Visible = false;
                this.allocationFailureRateTarget.Visible = false;
                this.allocationMTTFTarget.Visible = true;
            }
        }

        //GeneralTab
        if (section == 0 || section == 52)
        {
            if (this.data.AllocationMethod == AnalysisHelpers2.AllocationMethod.ExtendedGraded)
            {
                // Only ExtendedGraded enables the exponent and its label.
                this.allocationExtendedGradingExponent.Enabled = true;
                this.allocationExtendedGradingExponentLabel.Enabled = true;
            }
            else
            {
                this.allocationExtendedGradingExponent.Enabled = false;
                this.allocationExtendedGradingExponentLabel.Enabled = false;
            }
            // Grading factors apply only to the non-restricted and extended graded methods. The
            // factor group is disabled for every other method.
            if (this.data.AllocationMethod != AnalysisHelpers2.AllocationMethod.NonRestrictedGraded && this.data.AllocationMethod != AnalysisHelpers2.AllocationMethod.ExtendedGraded)
            {
                // Disabling the group box also disables every control inside it, whatever Enabled
                // value the factor boxes carry.
                this.gradingFactorGroupBox.Enabled = false;
            }
            else
            {
                this.gradingFactorGroupBox.Enabled = true;
                // Factor 1 has no count test. Inside the enabled group, box n for n from 2 to 6 is
                // enabled only when AllocationFactorCount >= n.
                if (this.data.AllocationFactorCount < 2)
                {
                    // With AllocationFactorCount at 3, boxes 2 and 3 are enabled and 4 to 6
                    // disabled, while box 1 keeps its earlier state.
                    this.allocationFactor2TextBox.Enabled = false;
                }
                else
                {
                    this.allocationFactor2TextBox.Enabled = true;
                }
                if (this.data.AllocationFactorCount < 3)
                {
                    this.allocationFactor3TextBox.Enabled = false;
                }
                else
                {
                    this.allocationFactor3TextBox.Enabled = true;
                }
                if (this.data.AllocationFactorCount < 4)
                {
                    this.allocationFactor4TextBox.Enabled = false;
                }
                else
                {
                    this.allocationFactor4TextBox.Enabled = true;
                }
                if (this.data.AllocationFactorCount < 5)
                {
                    this.allocationFactor5TextBox.Enabled = false;
                }
                else
                {
                    this.allocationFactor5TextBox.Enabled = true;
                }
                if (this.data.AllocationFactorCount < 6)
                {
                    this.allocationFactor6TextBox.Enabled = false;
                }
                else
                {
                    this.allocationFactor6TextBox.Enabled = true;
                }
            }
            // Restriction parameters apply only to restricted direct research. Each parameter and
            // its limit enable together once the parameter count reaches their row number.
            if (this.data.AllocationMethod != AnalysisHelpers2.AllocationMethod.RestrictedDirectResearch)
            {
                // As with the factor group, disabling this group box disables every parameter and
                // limit box inside it.
                this.restrictionParameterGroupBox.Enabled = false;
            }
            else
            {
                this.restrictionParameterGroupBox.Enabled = true;
                // Parameter 1 and its limit have no count test, so only rows 2 to 6 change with
                // AllocationParameterCount.
                if (this.data.AllocationParameterCount < 2)
                {
                    this.allocationParameter2TextBox.Enabled = false;
                    this.allocationParameterLimit2TextBox.Enabled = false;
                }
                else
                {
                    this.allocationParameter2TextBox.Enabled = true;
                    this.allocationParameterLimit2TextBox.Enabled = true;
                }
                if (this.data.AllocationParameterCount < 3)
                {
                    this.allocationParameter3TextBox.Enabled = false;
                    this.allocationParameterLimit3TextBox.Enabled = false;
                }
                else
                {
                    this.allocationParameter3TextBox.Enabled = true;
                    this.allocationParameterLimit3TextBox.Enabled = true;
                }
                if (this.data.AllocationParameterCount < 4)
                {
                    this.allocationParameter4TextBox.Enabled = false;
                    this.allocationParameterLimit4TextBox.Enabled = false;
                }
                else
                {
                    this.allocationParameter4TextBox.Enabled = true;
                    this.allocationParameterLimit4TextBox.Enabled = true;
                }
                if (this.data.AllocationParameterCount < 5)
                {
                    this.allocationParameter5TextBox.Enabled = false;
                    this.allocationParameterLimit5TextBox.Enabled = false;
                }
                else
                {
                    this.allocationParameter5TextBox.Enabled = true;
                    this.allocationParameterLimit5TextBox.Enabled = true;
                }
                if (this.data.AllocationParameterCount < 6)
                {
                    this.allocationParameter6TextBox.Enabled = false;
                    this.allocationParameterLimit6TextBox.Enabled = false;
                }
                else
                {
                    this.allocationParameter6TextBox.Enabled = true;
                    this.allocationParameterLimit6TextBox.Enabled = true;
                }
            }
        }
        //ViewTab
        if (section == 0 || section == 53)
        {
            // Five allocation display boxes read Sync members one to one.
            this.allocationShowQuantity.Checked = this.data.SyncDenied;
            this.allocationShowQuantityAllocation.Checked = this.data.SyncDeferred;
            this.allocationShowReliabilityAllocation.Checked = this.data.SyncScheduled;
            this.allocationShowFailureRateAllocation.Checked = this.data.SyncImmediate;
            this.allocationShowMttfAllocation.Checked = this.data.SyncSilent;
        }
        if (section == 0 || section == 60)
        {
            // Consequence category n reads Names[n - 1] as its description, Descriptions[n - 1] as
            // its weight alias and ExportFlags[n - 1] as its show box, so each array needs ten
            // entries.
            this.conCatDes1.Text = this.data.Names[0];
            this.conCatDes2.Text = this.data.Names[1];
            this.conCatDes3.Text = this.data.Names[2];
            this.conCatDes4.Text = this.data.Names[3];
            this.conCatDes5.Text = this.data.Names[4];
            this.conCatDes6.Text = this.data.Names[5];
            this.conCatDes7.Text = this.data.Names[6];
            this.conCatDes8.Text = this.data.Names[7];
            this.conCatDes9.Text = this.data.Names[8];
            this.conCatDes10.Text = this.data.Names[9];
            this.conWeightAlias1.Text = this.data.Descriptions[0];
            this.conWeightAlias2.Text = this.data.Descriptions[1];
            this.conWeightAlias3.Text = this.data.Descriptions[2];
            this.conWeightAlias4.Text = this.data.Descriptions[3];
            this.conWeightAlias5.Text = this.data.Descriptions[4];
            this.conWeightAlias6.Text = this.data.Descriptions[5];
            this.conWeightAlias7.Text = this.data.Descriptions[6];
            this.conWeightAlias8.Text = this.data.Descriptions[7];
            this.conWeightAlias9.Text = this.data.Descriptions[8];
            this.conWeightAlias10.Text = this.data.Descriptions[9];
            this.conCatShow1.Checked = this.data.ExportFlags[0];
            this.conCatShow2.Checked = this.data.ExportFlags[1];
            this.conCatShow3.Checked = this.data.ExportFlags[2];
            this.conCatShow4.Checked = this.data.ExportFlags[3];
            this.conCatShow5.Checked = this.data.ExportFlags[4];
            this.conCatShow6.Checked = this.data.ExportFlags[5];
            this.conCatShow7.Checked = this.data.ExportFlags[6];
            this.conCatShow8.Checked = this.data.ExportFlags[7];
            this.conCatShow9.Checked = this.data.ExportFlags[8];
            this.conCatShow10.Checked = this.data.ExportFlags[9];
        }
        if (section == 0 || section == 61)
        {
            // Event group category n reads Tags[n - 1], so Tags needs ten entries.
            this.eGroupCatDes1.Text = this.data.Tags[0];
            this.eGroupCatDes2.Text = this.data.Tags[1];
            this.eGroupCatDes3.Text = this.data.Tags[2];
            this.eGroupCatDes4.Text = this.data.Tags[3];
            this.eGroupCatDes5.Text = this.data.Tags[4];
            this.eGroupCatDes6.Text = this.data.Tags[5];
            this.eGroupCatDes7.Text = this.data.Tags[6];
            this.eGroupCatDes8.Text = this.data.Tags[7];
            this.eGroupCatDes9.Text = this.data.Tags[8];
            this.eGroupCatDes10.Text = this.data.Tags[9];
        }
        if (section == 0 || section == 65)
        {
            // Sixteen data-link options read one flag each, with no enable rules in this method.
            this.dataLinkAutoParts.Checked = this.data.SyncHeadless;
            this.dataLinkAutoModuleCopy.Checked = this.data.DeferValidation;
            this.dataLinkAutoGenMod.Checked = this.data.AllowExport;
            this.dataLinkPDFMAddSubSystems.Checked = this.data.IncludeNonPdEntries;
            this.dataLinkPDFMAddComponents.Checked = this.data.IncludePdEntries;
            this.dataLinkPDFMDeleteMissing.Checked = this.data.RebuildFailureModelIndex;
            this.dataLinkPDAllocationAddSubSystems.Checked = this.data.IncludeFmEntries;
            this.dataLinkPDAllocationAddComponents.Checked = this.data.IncludeAllocationEntries;
            this.dataLinkPDAllocationDeleteMissing.Checked = this.data.RebuildAllocationIndex;
            this.dataLinkPDRBDIncludeComponents.Checked = this.data.IncludeAll;
            this.dataLinkFMRBDIncludeComponents.Checked = this.data.IncludeHidden;
            this.dataLinkFMRBDIncludeModes.Checked = this.data.SyncLocked;
            this.dataLinkFMRBDIncludeRootModes.Checked = this.data.IncludeModules;
            this.datalinkTransferMTTR.Checked = this.data.SyncUpgrading;
            this.dataLinkFMAllocationIncludeComponents.Checked = this.data.IncludeAllFmEntries;
            this.dataLinkFMAllocationCopyDeleteMissing.Checked = this.data.RebuildFmAllocationIndex;
        }
        //GeneralTab
        if (section == 0 || section == 70)
        {
            // The safety assessment description reads SyncUserName and the ID reads SyncHostName.
            // Unlike the other system ID boxes, ssaSystemId gets no upper-case rule here.
            this.ssaSystemDescription.Text = this.data.SyncUserName;
            this.ssaSystemDescription.MaxLength = ProjectDataManager.MaxStringLength;
            this.ssaSystemId.Text = this.data.SyncHostName;
            this.ssaSystemId.MaxLength = ProjectDataManager.DefaultWidth;
            this.ssaLifetime.Text = ValueConverter.FormatNumber(this.data.SyncLatency);
            // Only three effect categories are filled, from Categories[0] to Categories[2].
            this.ssaEffectCatDes1.Text = this.data.Categories[0];
            this.ssaEffectCatDes2.Text = this.data.Categories[1];
            this.ssaEffectCatDes3.Text = this.data.Categories[2];
        }
        if (section == 0 || section == 71)
        {
            // Four safety assessment preferences read Sync members one to one.
            this.ssaRBDFTQTPreference.Checked = this.data.SyncLocalOnly;
            this.ssaMarkovQTPreference.Checked = this.data.SyncOffline;
            this.ssaComplianceColorCodingInTree.Checked = this.data.SyncOnline;
            this.ssaDALColorCodingInTree.Checked = this.data.SyncMetered;
        }
        if (section == 0 || section == 72)
        {
            this.ssaRateUnitCombo.BeginUpdate();
            this.ssaRateUnitCombo.Items.Clear();
            for (int i = 0; i < AnalysisState.CountRateUnits(); i++)
            {
                // The safety assessment rate-unit list has its own section and selects by
                // RateUnit5.
                this.ssaRateUnitCombo.Items.Add(AnalysisState.FailureRateDescription((AnalysisState.RateUnit)i));
            }
            this.ssaRateUnitCombo.SelectedIndex = (int)this.data.RateUnit5;
            this.ssaRateUnitCombo.EndUpdate();
        }
        //FunctionTab
        if (section == 0 || section == 79)
        {
            // The function and failure headers use one group of 24 rows with the same layout as
            // the FMECA headers. Like section 41, these sections add controls on every call and
            // must run only once.
            for (int group = 0; group < 1; group++)
            {
                // Twenty-four rows on ssaHeadersFunctionTab, 21 pixels apart from a top of 10, so
                // the last row sits at y = 493.
                for (int index = 0; index < 24; index++)
                {
                    int width = 480;
                    int left = 4;
                    int top = 10 + index * 21;
                    TextFieldRow row = new TextFieldRow();
                    if (group == 0)
                    {
                        // FifthItems receives one row per index, so after one call it holds 24
                        // rows and section 80 reads indices 0 to 23.
                        this.FifthItems.Add(row);
                    }
                    row.Label = new Label();
                    if (group == 0)
                    {
                        this.ssaHeadersFunctionTab.Controls.Add(row.Label);
                    }
                    int number = index + 1;
                    if (group == 0)
                    {
                        // Label and box names use HFun with the zero-based index.
                        row.Label.Name = "HFunLabel" + index.ToString();
                    }
                    row.Label.AutoSize = true;
                    row.Label.TabIndex = 500 + index;
                    row.Label.Location = new System.Drawing.Point(left - 2, top + 3);
                    row.Label.Text = number.ToString() + ":";
                    row.TextBox = new System.Windows.Forms.TextBox();
                    if (group == 0)
                    {
                        this.ssaHeadersFunctionTab.Controls.Add(row.TextBox);
                    }
                    row.TextBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
                    row.TextBox.Location = new System.Drawing.Point(left + 20, top);
                    if (group == 0)
                    {
                        row.TextBox.Name = "HFunText" + index.ToString();
                    }
                    row.TextBox.Size = new System.Drawing.Size(width, 13);
                    // The group here is always 0, so every input gets tab index 1 + index.
                    if (group != 1)
                    {
                        row.TextBox.TabIndex = 1 + index;
                    }
                    else
                    {
                        row.TextBox.TabIndex = 61 + index;
                    }
                    // Tag holds the row index, as in the FMECA header rows.
                    row.TextBox.Tag = index;
                    row.TextBox.MaxLength = ProjectDataManager.RowLimit;
                }

            }
        }
        //FunctionsTab
        if (section == 0 || section == 80)
        {
            // This relies on section 79 having filled FifthItems with at least 24 rows.
            for (int group = 0; group < 1; group++)
            {
                for (int index = 0; index < 24; index++)
                {
                    if (group == 0)
                    {
                        // Function header n reads TagValues[n - 1], so TagValues needs 24 entries.
                        this.FifthItems[index].TextBox.Text = this.data.TagValues[index];
                    }

                }
            }
        }
        //FailureTab
        if (section == 0 || section == 81)
        {
            for (int group = 0; group < 1; group++)
            {
                for (int index = 0; index < 24; index++)
                {
                    int width = 480;
                    int left = 4;
                    int top = 10 + index * 21;
                    TextFieldRow row = new TextFieldRow();
                    if (group == 0)
                    {
                        // FourthItems does for the failure tab what FifthItems does for the
                        // function tab, gaining 24 rows per call.
                        this.FourthItems.Add(row);
                    }
                    row.Label = new Label();
                    if (group == 0)
                    {
                        this.ssaHeadersFailureTab.Controls.Add(row.Label);
                    }
                    int number = index + 1;
                    if (group == 0)
                    {
                        // Failure header names use HFail, and the layout, tab order and limits
                        // match the function rows.
                        row.Label.Name = "HFailLabel" + index.ToString();
                    }
                    row.Label.AutoSize = true;
                    row.Label.TabIndex = 500 + index;
                    row.Label.Location = new System.Drawing.Point(left - 2, top + 3);
                    row.Label.Text = number.ToString() + ":";
                    row.TextBox = new System.Windows.Forms.TextBox();
                    if (group == 0)
                    {
                        this.ssaHeadersFailureTab.Controls.Add(row.TextBox);
                    }
                    row.TextBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
                    row.TextBox.Location = new System.Drawing.Point(left + 20, top);
                    if (group == 0)
                    {
                        row.TextBox.Name = "HFailText" + index.ToString();
                    }
                    row.TextBox.Size = new System.Drawing.Size(width, 13);
                    if (group != 1)
                    {
                        row.TextBox.TabIndex = 1 + index;
                    }
                    else
                    {
                        row.TextBox.TabIndex = 61 + index;
                    }
                    row.TextBox.Tag = index;
                    row.TextBox.MaxLength = ProjectDataManager.RowLimit;
                }
            }
        }
        //FailuresTab
        if (section == 0 || section == 82)
        {
            // This relies on section 81 having filled FourthItems with at least 24 rows.
            for (int group = 0; group < 1; group++)
            {
                for (int index = 0; index < 24; index++)
                {
                    if (group == 0)
                    {
                        // Failure header n reads AliasList[n - 1], so AliasList needs 24 entries.
                        this.FourthItems[index].TextBox.Text = this.data.AliasList[index];
                    }
                }
            }
        }
        // Section 90 rebuilds the phases grid from scratch on each call: fonts and colours, then
        // the columns, then the rows.
        if (section == 0 || section == 90)
        {
            // cellEditingEnabled stays false while the grid is cleared and rebuilt, and it is set
            // true again only after the rows are added.
            this.cellEditingEnabled = false;

            // The grid fonts and colours come from the application startup settings rather than
            // the project, so every project shows the grid the same way.
            System.Drawing.Font font = new System.Drawing.Font(StartupSettings.Settings.fontGridColumnsName, StartupSettings.Settings.fontGridColumnsSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
            System.Drawing.Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
            System.Drawing.Font font2 = new System.Drawing.Font(StartupSettings.Settings.fontGridCellsName, StartupSettings.Settings.fontGridCellsSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontGridCellsStyle);
            System.Drawing.Color color2 = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
            // The body font and colour go on the grid itself, and the header ones on
            // ColumnHeadersDefaultCellStyle.
            this.fidesPhasesGrid.Font = font2;
            this.fidesPhasesGrid.ForeColor = color2;
            this.fidesPhasesGrid.ColumnHeadersDefaultCellStyle.Font = font;
            this.fidesPhasesGrid.ColumnHeadersDefaultCellStyle.ForeColor = color;
            // Rows are cleared before columns, and the columns are recreated on every refresh with
            // a fixed count of 22.
            this.fidesPhasesGrid.Rows.Clear();
            this.fidesPhasesGrid.Columns.Clear();
            // The column positions 0 to 21 are fixed. The cell-building loop and the value loop
            // below address cells by these same numbers.
            for (int columnIndex = 0; columnIndex < 22; columnIndex++)
            {
                // A new column object is made for each position, set up by the chain below and
                // then added.
                DataGridViewColumn dataGridViewColumn = new DataGridViewColumn();
                if (columnIndex == 0)
                {
                    // Column Name holds translated text, so the name of a column differs between
                    // languages; this method addresses columns by index, not by name.
                    dataGridViewColumn.Name = Translator.Translate("Phase");
                    dataGridViewColumn.Width = 100;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Phase description");
                }
                else if (columnIndex == 1)
                {
                    dataGridViewColumn.Name = Translator.Translate("On");
                    dataGridViewColumn.Width = 50;
                    dataGridViewColumn.ToolTipText = Translator.Translate("On or off during phase");
                }
                else if (columnIndex == 2)
                {
                    dataGridViewColumn.Name = Translator.Translate("Phase duration");
                    dataGridViewColumn.Width = 60;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Phase duration (calendar time) in hours");
                }
                else if (columnIndex == 3)
                {
                    dataGridViewColumn.Name = Translator.Translate("Ambient temperature");
                    dataGridViewColumn.Width = 60;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Ambient temperature");
                }
                else if (columnIndex == 4)
                {
                    dataGridViewColumn.Name = Translator.Translate("Cycling delta T");
                    dataGridViewColumn.Width = 60;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Temperature change for cycling");
                }
                else if (columnIndex == 5)
                {
                    dataGridViewColumn.Name = Translator.Translate("Cycle duration");
                    dataGridViewColumn.Width = 60;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Cycle duration in hours");
                }
                else if (columnIndex == 6)
                {
                    dataGridViewColumn.Name = Translator.Translate("No cycles");
                    dataGridViewColumn.Width = 60;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Number of cycles in phase");
                }
                else if (columnIndex == 7)
                {
                    dataGridViewColumn.Name = Translator.Translate("Max cycling T");
                    dataGridViewColumn.Width = 60;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Maximum cycling temperature");
                }
                else if (columnIndex == 8)
                {
                    dataGridViewColumn.Name = Translator.Translate("Relative humidity");
                    dataGridViewColumn.Width = 60;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Relative humidity (%)");
                }
                else if (columnIndex == 9)
                {
                    dataGridViewColumn.Name = Translator.Translate("Random vibrations");
                    dataGridViewColumn.Width = 60;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Random vibrations (Grms)");
                }
                else if (columnIndex == 10)
                {
                    dataGridViewColumn.Name = Translator.Translate("Saline pollution");
                    dataGridViewColumn.Width = 80;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Saline pollution");
                }
                else if (columnIndex == 11)
                {
                    dataGridViewColumn.Name = Translator.Translate("Environmental pollution");
                    dataGridViewColumn.Width = 80;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Environmental pollution");
                }
                else if (columnIndex == 12)
                {
                    dataGridViewColumn.Name = Translator.Translate("Application pollution");
                    dataGridViewColumn.Width = 80;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Application pollution");
                }
                else if (columnIndex == 13)
                {
                    dataGridViewColumn.Name = Translator.Translate("Protection level");
                    dataGridViewColumn.Width = 100;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Protection level");
                }
                else if (columnIndex == 14)
                {
                    dataGridViewColumn.Name = Translator.Translate("User type");
                    dataGridViewColumn.Width = 100;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Represents the capability to respect procedures facing operational constraints");
                }
                else if (columnIndex == 15)
                {
                    dataGridViewColumn.Name = Translator.Translate("User qualification");
                    dataGridViewColumn.Width = 100;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Represents the level of control of the user or the worker regarding an operational context");
                }
                else if (columnIndex == 16)
                {
                    dataGridViewColumn.Name = Translator.Translate("System mobility");
                    dataGridViewColumn.Width = 110;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Represents contingencies related to possibilities of the system being moved");
                }
                else if (columnIndex == 17)
                {
                    dataGridViewColumn.Name = Translator.Translate("Product manipulation");
                    dataGridViewColumn.Width = 110;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Represents the possiblity of false manipulations, shock drops, etc.");
                }
                else if (columnIndex == 18)
                {
                    dataGridViewColumn.Name = Translator.Translate("Network type");
                    dataGridViewColumn.Width = 110;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Represents the level of electrical disturbance expected on power supplies, signals, etc.");
                }
                else if (columnIndex == 19)
                {
                    dataGridViewColumn.Name = Translator.Translate("Human exposure");
                    dataGridViewColumn.Width = 110;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Represents exposure to contingencies related to human activity: shock change in final use, etc.");
                }
                else if (columnIndex == 20)
                {
                    dataGridViewColumn.Name = Translator.Translate("Machine exposure");
                    dataGridViewColumn.Width = 110;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Represents contingencies related to operation of machines, engines, actuators etc.");
                }
                else if (columnIndex == 21)
                {
                    dataGridViewColumn.Name = Translator.Translate("Weather exposure");
                    dataGridViewColumn.Width = 110;
                    dataGridViewColumn.ToolTipText = Translator.Translate("Represents exposures to rain, hail, frost, sandstorm, lightning, dust");
                }
                // The header shows the translated name, so the column Name also changes with the
                // language.
                dataGridViewColumn.HeaderText = dataGridViewColumn.Name;
                if (columnIndex == 1)
                {
                    DataGridViewCheckBoxCell dataGridViewCheckBoxCell = new DataGridViewCheckBoxCell();
                    dataGridViewColumn.CellTemplate = dataGridViewCheckBoxCell;
                }
                // Columns 10 to 21 get a combo template, matching the combo cells each row builds
                // below.
                if (columnIndex >= 10 && columnIndex <= 21)
                {
                    DataGridViewComboBoxCell dataGridViewComboBoxCell = new DataGridViewComboBoxCell();
                    dataGridViewColumn.CellTemplate = dataGridViewComboBoxCell;
                }
                else
                {
                    DataGridViewTextBoxCell cellTemplate = new DataGridViewTextBoxCell();
                    dataGridViewColumn.CellTemplate = cellTemplate;
                }
                // Columns are added in index order, so Columns[i] is the column set up for
                // columnIndex i.
                this.fidesPhasesGrid.Columns.Add(dataGridViewColumn);
            }
            // rowCount is the number of component records, so an empty list gives a grid with
            // columns and no rows.
            int rowCount = this.data.ComponentRecords.Count;
            // The rows are built in an array and added with a single AddRange so the grid is not
            // laid out once per row.
            DataGridViewRow[] array = new DataGridViewRow[rowCount];
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                array[rowIndex] = new DataGridViewRow();
                // Tag holds the row's position in ComponentRecords, and the second pass sets it
                // again to the same value.
                array[rowIndex].Tag = rowIndex;
                // Each row builds its own cells in column order. The combo cells get their own
                // item lists here, so every row offers the same choices as the column header
                // implies.
                for (int cellIndex = 0; cellIndex < this.fidesPhasesGrid.Columns.Count; cellIndex++)
                {
                    if (cellIndex == 10)
                    {
                        DataGridViewComboBoxCell dataGridViewComboBoxCell2 = new DataGridViewComboBoxCell();
                        // Column 10 uses the priority labels, 11 severity, 12 likelihood, 13
                        // containment, 14 and 15 outlook, and 16 to 21 aggression. The value loop
                        // below must use the same label function for each column.
                        for (int k = 0; k < RiskAssessment.GetPriorityCount(); k++)
                        {
                            dataGridViewComboBoxCell2.Items.Add(RiskAssessment.GetPriorityLabel((RiskAssessment.Priority)k));
                        }
                        // continue moves on to the next column once the combo cell is added, so
                        // each column adds exactly one cell.
                        array[rowIndex].Cells.Add(dataGridViewComboBoxCell2);
                        continue;
                    }
                    if (cellIndex == 11)
                    {
                        DataGridViewComboBoxCell dataGridViewComboBoxCell3 = new DataGridViewComboBoxCell();
                        for (int k = 0; k < RiskAssessment.GetSeverityCount(); k++)
                        {
                            dataGridViewComboBoxCell3.Items.Add(RiskAssessment.GetSeverityLabel((RiskAssessment.Severity)k));
                        }
                        array[rowIndex].Cells.Add(dataGridViewComboBoxCell3);
                        continue;
                    }
                    if (cellIndex == 12)
                    {
                        DataGridViewComboBoxCell dataGridViewComboBoxCell4 = new DataGridViewComboBoxCell();
                        for (int k = 0; k < RiskAssessment.GetLikelihoodCount(); k++)
                        {
                            dataGridViewComboBoxCell4.Items.Add(RiskAssessment.GetLikelihoodLabel((RiskAssessment.Likelihood)k));
                        }
                        array[rowIndex].Cells.Add(dataGridViewComboBoxCell4);
                        continue;
                    }
                    if (cellIndex == 13)
                    {
                        DataGridViewComboBoxCell dataGridViewComboBoxCell5 = new DataGridViewComboBoxCell();
                        for (int k = 0; k < RiskAssessment.GetContainmentCount(); k++)
                        {
                            dataGridViewComboBoxCell5.Items.Add(RiskAssessment.GetContainmentLabel((RiskAssessment.Containment)k));
                        }
                        array[rowIndex].Cells.Add(dataGridViewComboBoxCell5);
                        continue;
                    }
                    // Columns 14 and 15 share the outlook labels and columns 16 to 21 the
                    // aggression labels, each cell with its own item list.
                    if (cellIndex == 14 || cellIndex == 15)
                    {
                        DataGridViewComboBoxCell dataGridViewComboBoxCell6 = new DataGridViewComboBoxCell();
                        for (int k = 0; k < RiskAssessment.GetOutlookCount(); k++)
                        {
                            dataGridViewComboBoxCell6.Items.Add(RiskAssessment.GetOutlookLabel((RiskAssessment.Outlook)k));
                        }
                        array[rowIndex].Cells.Add(dataGridViewComboBoxCell6);
                        continue;
                    }
                    if (cellIndex >= 16 && cellIndex <= 21)
                    {
                        DataGridViewComboBoxCell dataGridViewComboBoxCell7 = new DataGridViewComboBoxCell();
                        for (int k = 0; k < RiskAssessment.GetAggressionCount(); k++)
                        {
                            dataGridViewComboBoxCell7.Items.Add(RiskAssessment.GetAggressionLabel((RiskAssessment.Aggression)k));
                        }
                        array[rowIndex].Cells.Add(dataGridViewComboBoxCell7);
                        continue;
                    }
                    // Column 1 gets a check-box cell, whose value is the boolean IsActive set in
                    // the second pass.
                    if (cellIndex == 1)
                    {
                        DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                        array[rowIndex].Cells.Add(cell);
                        continue;
                    }
                    // Every other column, 0 and 2 to 9, gets a text cell.
                    DataGridViewTextBoxCell dataGridViewTextBoxCell = new DataGridViewTextBoxCell();
                    if (cellIndex == 0)
                    {
                        // Only the phase name column limits its input length.
                        dataGridViewTextBoxCell.MaxInputLength = ProjectDataManager.MaxStringLength;
                    }
                    array[rowIndex].Cells.Add(dataGridViewTextBoxCell);
                }
            }
            // The values are filled in a second pass once every row has all 22 cells. A combo
            // cell's value is a label string, so it has to match one of the items added above.
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                // Row i shows ComponentRecords[i]. The numeric cells hold formatted strings, not
                // numbers.
                RiskAssessment phase = this.data.ComponentRecords[rowIndex];
                array[rowIndex].Tag = rowIndex;
                array[rowIndex].Cells[0].Value = phase.Label;
                array[rowIndex].Cells[1].Value = phase.IsActive;
                // Column 2 takes Factor1 and column 3 takes Threshold. Columns 4 to 9 take Factor3
                // to Factor8 in order.
                array[rowIndex].Cells[2].Value = ValueConverter.FormatNumber(phase.Factor1);
                array[rowIndex].Cells[3].Value = ValueConverter.FormatNumber(phase.Threshold);
                array[rowIndex].Cells[4].Value = ValueConverter.FormatNumber(phase.Factor3);
                array[rowIndex].Cells[5].Value = ValueConverter.FormatNumber(phase.Factor4);
                array[rowIndex].Cells[6].Value = ValueConverter.FormatNumber(phase.Factor5);
                array[rowIndex].Cells[7].Value = ValueConverter.FormatNumber(phase.Factor6);
                array[rowIndex].Cells[8].Value = ValueConverter.FormatNumber(phase.Factor7);
                array[rowIndex].Cells[9].Value = ValueConverter.FormatNumber(phase.Factor8);
                // The combo value is the label string of the stored level, for example the
                // priority label for PriorityLevel. It matches an item because both come from
                // GetPriorityLabel.
                array[rowIndex].Cells[10].Value = RiskAssessment.GetPriorityLabel(phase.PriorityLevel);
                array[rowIndex].Cells[11].Value = RiskAssessment.GetSeverityLabel(phase.SeverityLevel);
                array[rowIndex].Cells[12].Value = RiskAssessment.GetLikelihoodLabel(phase.LikelihoodLevel);
                array[rowIndex].Cells[13].Value = RiskAssessment.GetContainmentLabel(phase.ContainmentLevel);
                array[rowIndex].Cells[14].Value = RiskAssessment.GetOutlookLabel(phase.Outlook1);
                array[rowIndex].Cells[15].Value = RiskAssessment.GetOutlookLabel(phase.Outlook2);
                array[rowIndex].Cells[16].Value = RiskAssessment.GetAggressionLabel(phase.Aggression1);
                array[rowIndex].Cells[17].Value = RiskAssessment.GetAggressionLabel(phase.Aggression2);
                array[rowIndex].Cells[18].Value = RiskAssessment.GetAggressionLabel(phase.Aggression3);
                array[rowIndex].Cells[19].Value = RiskAssessment.GetAggressionLabel(phase.Aggression4);
                array[rowIndex].Cells[20].Value = RiskAssessment.GetAggressionLabel(phase.Aggression5);
                array[rowIndex].Cells[21].Value = RiskAssessment.GetAggressionLabel(phase.Aggression6);
            }
            // AddRange puts every row in at once, after all cells and values are set.
            this.fidesPhasesGrid.Rows.AddRange(array);
            // cellEditingEnabled becomes true only once the grid holds its new rows.
            this.cellEditingEnabled = true;
        }
        //RuggedisingTab
        if (section == 0 || section == 91)
        {
            // Each caption begins with its own number, and the captions are listed in screen order
            // rather than in numeric order.
            this.pdRuggedisingLabel1.Text = Translator.Translate("169 - Write complete procedures for implementation and maintenance");
            this.pdRuggedisingLabel2.Text = Translator.Translate("157 - Provide training for use and maintenance of the product");
            this.pdRuggedisingLabel3.Text = Translator.Translate("158 - Check procedures and rules are respected by monitoring system");
            this.pdRuggedisingLabel4.Text = Translator.Translate("168 - Review maintenance operations by user and deal with recommendations");
            this.pdRuggedisingLabel5.Text = Translator.Translate("156 - Check environmental specifications are complete");
            this.pdRuggedisingLabel6.Text = Translator.Translate("164 - Justify that environmental specifications are respected");
            this.pdRuggedisingLabel7.Text = Translator.Translate("165 - Carry out a product improvement process");
            this.pdRuggedisingLabel8.Text = Translator.Translate("167 - Carry out a process analysis of implementation and maintenance");
            this.pdRuggedisingLabel9.Text = Translator.Translate("170 - Respect a standard for dealing with power supplies");
            this.pdRuggedisingLabel10.Text = Translator.Translate("166 - Make an analysis of failure cases leading to failure propogation");
            this.pdRuggedisingLabel11.Text = Translator.Translate("163 - Include production, storage and maintenance environments");
            this.pdRuggedisingLabel12.Text = Translator.Translate("160 - Study and handle risks of the product under test");
            this.pdRuggedisingLabel13.Text = Translator.Translate("162 - Use prevention means to predictable abnormal uses");
            this.pdRuggedisingLabel14.Text = Translator.Translate("161 - Use prevention means of preventing aggressions (weather)");
            this.pdRuggedisingLabel15.Text = Translator.Translate("159 - Design dependable electrical protection devices");
            // The && in this caption shows as a single & on a label that uses mnemonics, where a
            // single & would instead mark an access key.
            this.pdRuggedisingLabel16.Text = Translator.Translate("171 - Respect standard for dealing with conducted && electromagnetic disturbances");
            // The sixteen ruggedising boxes are picked by index, and FidesRuggedising must hold at
            // least 16 entries. Each stored status is used as the list index, so item j stands for
            // status value j.
            for (int i = 0; i < 16; i++)
            {
                ComboBox comboBox;
                if (i == 0)
                {
                    comboBox = this.pdRuggedisingCombo1;
                }
                else if (i == 1)
                {
                    comboBox = this.pdRuggedisingCombo2;
                }
                else if (i == 2)
                {
                    comboBox = this.pdRuggedisingCombo3;
                }
                else if (i == 3)
                {
                    comboBox = this.pdRuggedisingCombo4;
                }
                else if (i == 4)
                {
                    comboBox = this.pdRuggedisingCombo5;
                }
                else if (i == 5)
                {
                    comboBox = this.pdRuggedisingCombo6;
                }
                else if (i == 6)
                {
                    comboBox = this.pdRuggedisingCombo7;
                }
                else if (i == 7)
                {
                    comboBox = this.pdRuggedisingCombo8;
                }
                else if (i == 8)
                {
                    comboBox = this.pdRuggedisingCombo9;
                }
                else if (i == 9)
                {
                    comboBox = this.pdRuggedisingCombo10;
                }
                else if (i == 10)
                {
                    comboBox = this.pdRuggedisingCombo11;
                }
                else if (i == 11)
                {
                    comboBox = this.pdRuggedisingCombo12;
                }
                else if (i == 12)
                {
                    comboBox = this.pdRuggedisingCombo13;
                }
                else if (i == 13)
                {
                    comboBox = this.pdRuggedisingCombo14;
                }
                else if (i == 14)
                {
                    comboBox = this.pdRuggedisingCombo15;
                }
                else
                {
                    comboBox = this.pdRuggedisingCombo16;
                }
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                // Each of the sixteen lists gets the same GetImplementationCount entries.
                for (int j = 0; j < RiskAssessment.GetImplementationCount(); j++)
                {
                    comboBox.Items.Add(RiskAssessment.GetImplementationLabel((RiskAssessment.ImplementationStatus)j));
                }
                // Indices[i] selects the status of row i + 1, so for example Indices[0] sets
                // pdRuggedisingCombo1.
                comboBox.SelectedIndex = (int)this.data.Indices[i];
                comboBox.EndUpdate();
            }
        }

        if (section == 0 || section == 92)
        {
            // The Fides factors read SyncRateX, SyncRateY and SyncRateZ as real numbers, and
            // fidesIncludeWearout reads SyncEnabledAlt.
            this.fidesPiProcess.Text = ValueConverter.FormatNumber(this.data.SyncRateX);
            this.fidesPiLF.Text = ValueConverter.FormatNumber(this.data.SyncRateY);
            this.fidesPiRFHF.Text = ValueConverter.FormatNumber(this.data.SyncRateZ);
            this.fidesIncludeWearout.Checked = this.data.SyncEnabledAlt;
        }
        // Cleared only on normal exit. An exception part way through leaves the flag set.
        this.isLoaded = false;
    }
}
