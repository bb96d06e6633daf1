using System;

using System.Collections.Generic;

using System.Windows.Forms;

using Calbezo.Reporting;

internal partial class ProjectForm : Form
{
    public List<TextFieldRow> FirstItems;

    public List<TextFieldRow> SecondItems;

    public List<TextFieldRow> Entries;

    public List<TextFieldRow> FourthItems;

    public List<TextFieldRow> FifthItems;

    public ProjectForm(FaultTreeModel model, ProjectKind kind)
    {
        // The five lists are created before InitializeComponent, so they are never null while the
        // form is being built or loaded.
        this.FirstItems = new List<TextFieldRow>();
        this.SecondItems = new List<TextFieldRow>();
        this.Entries = new List<TextFieldRow>();
        this.FourthItems = new List<TextFieldRow>();
        this.FifthItems = new List<TextFieldRow>();
        this.InitializeComponent();
        // This runs after InitializeComponent because it acts on the form's controls, which exist
        // only once the designer code has created them.
        Service.SetFormLanguage(this, false);
        this.data = model;
        // The section is only stored here. The tab is selected in the Load handler, after the
        // controls have been populated.
        this.enum232_0 = kind;
    }

    private void ProjectForm_Load(object sender, EventArgs e)
    {
        // Controls are filled before a tab is chosen, so the page that opens already shows the
        // project's values rather than designer defaults.
        this.PopulateControls(0);
        // Each section value maps to exactly one tab. The checks run in sequence and stop at the
        // first match, so reordering them changes nothing while the values stay distinct.
        if (this.enum232_0 == ProjectKind.const_7)
        {
            this.tabControl.SelectedTab = this.rbdftetmkvFontsTab;
        }
        else if (this.enum232_0 == ProjectKind.const_9)
        {
            this.tabControl.SelectedTab = this.pdViewTab;
        }
        else if (this.enum232_0 == ProjectKind.const_10)
        {
            this.tabControl.SelectedTab = this.fmViewTab;
        }
        else if (this.enum232_0 == ProjectKind.const_11)
        {
            this.tabControl.SelectedTab = this.rbdViewTab;
        }
        else if (this.enum232_0 == ProjectKind.const_12)
        {
            this.tabControl.SelectedTab = this.ftViewTab;
        }
        else if (this.enum232_0 == ProjectKind.const_13)
        {
            this.tabControl.SelectedTab = this.etViewTab;
        }
        else if (this.enum232_0 == ProjectKind.const_14)
        {
            this.tabControl.SelectedTab = this.markovViewTab;
        }
        else if (this.enum232_0 == ProjectKind.const_15)
        {
            this.tabControl.SelectedTab = this.allocationViewTab;
        }
        else if (this.enum232_0 == ProjectKind.const_8)
        {
            this.tabControl.SelectedTab = this.rbdftetmkvColorsTab;
        }
        else if (this.enum232_0 == ProjectKind.const_default)
        {
            this.tabControl.SelectedTab = this.projectTab;
        }
        else if (this.enum232_0 == ProjectKind.const_1)
        {
            this.tabControl.SelectedTab = this.pdGeneralTab;
        }
        else if (this.enum232_0 == ProjectKind.const_2)
        {
            this.tabControl.SelectedTab = this.fmGeneralTab;
        }
        else if (this.enum232_0 == ProjectKind.const_4)
        {
            this.tabControl.SelectedTab = this.ssaGeneralTab;
        }
        else if (this.enum232_0 == ProjectKind.const_3)
        {
            this.tabControl.SelectedTab = this.allocationGeneralTab;
        }
        else if (this.enum232_0 == ProjectKind.const_5)
        {
            this.tabControl.SelectedTab = this.notesTab;
        }
        else if (this.enum232_0 == ProjectKind.const_6)
        {
            this.tabControl.SelectedTab = this.precisionTab;
        }
        else if (this.enum232_0 == ProjectKind.const_16)
        {
            this.tabControl.SelectedTab = this.rbdSetsGenerationTab;
        }
        else if (this.enum232_0 == ProjectKind.const_17)
        {
            this.tabControl.SelectedTab = this.ftetSetsGenerationTab;
        }
        else
        {
            this.tabControl.SelectedTab = this.projectTab;
        }
    }
}
