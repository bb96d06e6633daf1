/*
 * Builds a dialog for a fault tree model and opens it on the tab that matches the requested
 * project kind. The constructor sets up empty row lists, builds the controls, applies the form
 * language, then keeps the model and the kind. On load the form fills its controls and then uses
 * the stored kind to choose the tab shown first.
 */
using System;

using System.Collections.Generic;

using System.Windows.Forms;

using Calbezo.Reporting;

internal partial class ProjectForm : Form
{
    /// <summary>
    /// The five row lists start out empty in the constructor and are public, so they can be read or
    /// filled from outside the form.
    /// </summary>
    public List<TextFieldRow> FirstItems;

    public List<TextFieldRow> SecondItems;

    public List<TextFieldRow> Entries;

    public List<TextFieldRow> FourthItems;

    public List<TextFieldRow> FifthItems;

    /// <summary>
    /// The lists are created before InitializeComponent and the language is set after it, so the
    /// controls already exist when SetFormLanguage receives the form. Kind is stored here because
    /// the Load handler reads it later to pick a tab.
    /// </summary>
    public ProjectForm(FaultTreeModel model, ProjectKind kind)
    {
        this.FirstItems = new List<TextFieldRow>();
        this.SecondItems = new List<TextFieldRow>();
        this.Entries = new List<TextFieldRow>();
        this.FourthItems = new List<TextFieldRow>();
        this.FifthItems = new List<TextFieldRow>();
        this.InitializeComponent();
        Service.SetFormLanguage(this, false);
        this.data = model;
        this.Kind = kind;
    }

    private void ProjectForm_Load(object sender, EventArgs e)
    {
        // The controls are filled before a tab is chosen, so the tab that comes into view already
        // holds its values.
        this.PopulateControls(0);
        if (this.Kind == ProjectKind.FTFonts)
        {
            // The font and color kinds open shared tabs rather than tabs of their own.
            this.tabControl.SelectedTab = this.rbdftetmkvFontsTab;
        }
        else if (this.Kind == ProjectKind.PDView)
        {
            this.tabControl.SelectedTab = this.pdViewTab;
        }
        else if (this.Kind == ProjectKind.FMView)
        {
            this.tabControl.SelectedTab = this.fmViewTab;
        }
        else if (this.Kind == ProjectKind.RBDView)
        {
            this.tabControl.SelectedTab = this.rbdViewTab;
        }
        else if (this.Kind == ProjectKind.FTView)
        {
            this.tabControl.SelectedTab = this.ftViewTab;
        }
        else if (this.Kind == ProjectKind.ETView)
        {
            this.tabControl.SelectedTab = this.etViewTab;
        }
        else if (this.Kind == ProjectKind.MarkovView)
        {
            this.tabControl.SelectedTab = this.markovViewTab;
        }
        else if (this.Kind == ProjectKind.AllocationView)
        {
            this.tabControl.SelectedTab = this.allocationViewTab;
        }
        else if (this.Kind == ProjectKind.FTColors)
        {
            this.tabControl.SelectedTab = this.rbdftetmkvColorsTab;
        }
        else if (this.Kind == ProjectKind.Project)
        {
            this.tabControl.SelectedTab = this.projectTab;
        }
        else if (this.Kind == ProjectKind.PDGeneral)
        {
            this.tabControl.SelectedTab = this.pdGeneralTab;
        }
        else if (this.Kind == ProjectKind.FMGeneral)
        {
            this.tabControl.SelectedTab = this.fmGeneralTab;
        }
        else if (this.Kind == ProjectKind.SSAGeneral)
        {
            this.tabControl.SelectedTab = this.ssaGeneralTab;
        }
        else if (this.Kind == ProjectKind.Allocation)
        {
            this.tabControl.SelectedTab = this.allocationGeneralTab;
        }
        else if (this.Kind == ProjectKind.Notes)
        {
            this.tabControl.SelectedTab = this.notesTab;
        }
        else if (this.Kind == ProjectKind.Precision)
        {
            this.tabControl.SelectedTab = this.precisionTab;
        }
        else if (this.Kind == ProjectKind.RBDSetsGeneration)
        {
            this.tabControl.SelectedTab = this.rbdSetsGenerationTab;
        }
        else if (this.Kind == ProjectKind.FTSetsGeneration)
        {
            this.tabControl.SelectedTab = this.ftetSetsGenerationTab;
        }
        else
        {
            // A kind with no branch above falls back to the project tab, the same one
            // ProjectKind.Project opens.
            this.tabControl.SelectedTab = this.projectTab;
        }
    }
}
