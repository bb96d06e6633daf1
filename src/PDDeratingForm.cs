/*
 * Edits one StressItem derating definition in a modal dialog. The caller passes the model, the
 * item's index and the item. On load, UpdateControls(0) fills every control from the item. While
 * the dialog is open, the combo handlers write selections straight into the item and refresh the
 * dependent sections. OK copies the text fields back, rejects an ID already used by another entry,
 * runs item.Validate(), and only then sets DialogResult. The updating flag stops the combo
 * handlers from reacting while UpdateControls refills the lists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Calbezo.Reporting;

class PDDeratingForm : Form
{
  private IContainer components;
  private Button cancel;
  private Button ok;
  private TabControl tabControl;
  private TabPage generalTab;
  private Label label3;
  private TextBox deratingFactor2;
  private Label label1;
  private TextBox deratingFactor1;
  private Label descriptionLabel;
  private TextBox description;
  private Label idLabel;
  private TextBox id;
  private TabPage notesTab;
  private TabControl tabControl2;
  private TabPage notes1Tab;
  private TextBox notes1;
  private TabPage notes2Tab;
  private TextBox notes2;
  private TabPage notes3Tab;
  private TextBox notes3;
  private TabPage notes4Tab;
  private TextBox notes4;
  private TabPage notes5Tab;
  private TextBox notes5;
  private TabPage notes6Tab;
  private TextBox notes6;
  private TabPage notes7Tab;
  private TextBox notes7;
  private TabPage notes8Tab;
  private TextBox notes8;
  private TabPage hyperlinkTab;
  private Button button4;
  private Button button3;
  private Label label2;
  private TextBox hyperlink;
  private Label label6;
  private ComboBox subCategoryCombo;
  private Label label5;
  private ComboBox categoryCombo;
  private Label label7;
  private ComboBox temperatureParameterCombo;
  private Label label8;
  private ComboBox deratingParameterCombo;
  private Label label10;
  private TextBox temperature1;
  private Label label9;
  private Label label11;
  private TextBox temperature2;
  private Label label12;
  private Button button1;
  /// <summary>
  /// The item being edited, changed in place: combo handlers assign to it immediately and ok_Click
  /// assigns the text fields.
  /// </summary>
  private StressItem item;
  private FaultTreeModel model;
  /// <summary>
  /// Caller-supplied index, compared with FindPdDerating's result so the item's own ID is not
  /// treated as a duplicate.
  /// </summary>
  private int itemIndex;
  /// <summary>
  /// Set to true for the whole of UpdateControls so that SelectedIndexChanged events raised by
  /// refilling combos are ignored.
  /// </summary>
  private bool updating;

  public PDDeratingForm(FaultTreeModel model, int index, StressItem item)
  {
    // Controls must exist before SetFormLanguage can translate their captions.
    this.InitializeComponent();
    Service.SetFormLanguage((Form) this, false);
    this.model = model;
    this.itemIndex = index;
    this.item = item;
  }

  private void PDDeratingForm_Load(object sender, EventArgs e)
  {
    this.UpdateControls(0);
  }

  /// <summary>
  /// Section 0 does one-time setup (title, ID length, casing) and then refreshes every section.
  /// Sections 1 to 8 are the text fields, hyperlink, notes, category, sub-category, derating
  /// parameter, temperature parameter and enable state. Section 0 appends to Text, so calling it
  /// twice would append the suffix twice.
  /// </summary>
  private void UpdateControls(int section)
  {
    this.updating = true;
    // Looked up from the item's current ComponentKind, so it reflects any kind that
    // categoryCombo_SelectedIndexChanged has just assigned.
    ScenarioData component = CodeRegistry.Components[(int) this.item.ComponentKind];
    if (section == 0)
    {
      this.id.MaxLength = ProjectDataManager.DefaultWidth;
      this.description.MaxLength = ProjectDataManager.MaxStringLength;
      // MinIndex is used as the catalog kind here and again for filtering categories.
      string catalogName = CodeRegistry.GetCatalogName((CodeRegistry.CatalogKind) component.MinIndex);
      if (this.item.Designation.Length > 0)
        this.Text = this.Text + " - " + catalogName + " " + this.item.Name + " : " + this.item.Designation;
      else
        this.Text = this.Text + " - " + catalogName + " " + this.item.Name;
      // When the model's UseCustomPalette is set, the ID box forces upper case as the user types.
      if (this.model.UseCustomPalette)
        this.id.CharacterCasing = CharacterCasing.Upper;
    }
    if (section == 0 || section == 1)
    {
      this.id.Text = this.item.Name;
      this.description.Text = this.item.Designation;
      this.deratingFactor1.Text = ValueConverter.FormatNumber(this.item.Factor);
      this.deratingFactor2.Text = ValueConverter.FormatNumber(this.item.Offset);
      this.temperature1.Text = ValueConverter.FormatNumber(this.item.ThresholdPercent);
      this.temperature2.Text = ValueConverter.FormatNumber(this.item.MaxPercent);
    }
    if (section == 0 || section == 2)
      this.hyperlink.Text = this.item.Comment;
    if (section == 0 || section == 3)
    {
      this.notes1.Text = this.item.Manufacturer;
      this.notes2.Text = this.item.PartNumber;
      this.notes3.Text = this.item.Description;
      this.notes4.Text = this.item.Location;
      this.notes5.Text = this.item.Supplier;
      this.notes6.Text = this.item.Model;
      this.notes7.Text = this.item.SerialNumber;
      this.notes8.Text = this.item.Remarks;
      this.notes1.MaxLength = ProjectDataManager.RowLimit;
      this.notes2.MaxLength = ProjectDataManager.RowLimit;
      this.notes3.MaxLength = ProjectDataManager.RowLimit;
      this.notes4.MaxLength = ProjectDataManager.RowLimit;
      this.notes5.MaxLength = ProjectDataManager.RowLimit;
      this.notes6.MaxLength = ProjectDataManager.RowLimit;
      this.notes7.MaxLength = ProjectDataManager.RowLimit;
      this.notes8.MaxLength = ProjectDataManager.RowLimit;
      // Notes tab captions come from the first eight ModuleNames entries, one per notes box.
      this.notes1Tab.Text = this.model.ModuleNames[0];
      this.notes2Tab.Text = this.model.ModuleNames[1];
      this.notes3Tab.Text = this.model.ModuleNames[2];
      this.notes4Tab.Text = this.model.ModuleNames[3];
      this.notes5Tab.Text = this.model.ModuleNames[4];
      this.notes6Tab.Text = this.model.ModuleNames[5];
      this.notes7Tab.Text = this.model.ModuleNames[6];
      this.notes8Tab.Text = this.model.ModuleNames[7];
    }
    if (section == 0 || section == 4)
    {
      this.categoryCombo.BeginUpdate();
      this.categoryCombo.Items.Clear();
      for (int index = 0; index < CodeRegistry.Components.Count; ++index)
      {
        ScenarioData candidate = CodeRegistry.Components[index];
        // A category is listed only when it is in the same catalog, has MaxIndex 1 and has
        // FirstFlag set. Plain strings are added, which is what the category handler casts back.
        if (candidate.MinIndex == component.MinIndex && candidate.MaxIndex == 1 && CodeRegistry.GetDeratingFlags((CodeRegistry.ComponentKind) index).FirstFlag)
          this.categoryCombo.Items.Add((object) candidate.Notes);
      }
      // FindStringExact gives -1 when the current component's text is not in the list, leaving no
      // selection.
      int idx1 = this.categoryCombo.FindStringExact(component.Notes);
      this.categoryCombo.SelectedIndex = idx1;
      this.categoryCombo.EndUpdate();
    }
    if (section == 0 || section == 5)
    {
      this.subCategoryCombo.BeginUpdate();
      this.subCategoryCombo.Items.Clear();
      // The "all" entry carries tag -1, which is the item.Index value meaning no sub-category.
      this.subCategoryCombo.Items.Add((object) new TaggedItem(ValueConverter.GetAllLabel(), (object) -1));
      int num = CodeRegistry.FindSubCategoryParameter(this.item.ComponentKind);
      if (num != -1)
      {
        ScenarioSummary parameter = CodeRegistry.Parameters[num];
        for (int index = 0; index < parameter.Selections.Count; ++index)
        {
          LabelPair option = CodeRegistry.Options[parameter.Selections[index]];
          this.subCategoryCombo.Items.Add((object) new TaggedItem(option.Description, (object) parameter.Selections[index]));
        }
      }
      string subCategoryText = ValueConverter.GetAllLabel();
      // Index -1 maps to the "all" label; any other index maps to its option's description.
      if (this.item.Index != -1)
      {
        LabelPair option = CodeRegistry.Options[this.item.Index];
        subCategoryText = option.Description;
      }
      // Selection is matched by text, so if two options share a description the first one is
      // chosen.
      int idx2 = this.subCategoryCombo.FindStringExact(subCategoryText);
      this.subCategoryCombo.SelectedIndex = idx2;
      this.subCategoryCombo.EndUpdate();
    }
    if (section == 0 || section == 6)
    {
      this.deratingParameterCombo.BeginUpdate();
      this.deratingParameterCombo.Items.Clear();
      FlagSet flags = CodeRegistry.GetDeratingFlags(this.item.ComponentKind);
      // Without FirstFlag the combo stays empty and no stress type can be picked.
      if (flags.FirstFlag)
      {
        for (int index1 = 0; index1 < StressItem.GetStressTypeCount(); ++index1)
        {
          // Stress type 0 needs SecondFlag, 1 needs ThirdFlag and 2 needs FourthFlag. For example,
          // with only ThirdFlag set the list holds a single entry tagged 1.
          if (index1 == 0 && flags.SecondFlag || index1 == 1 && flags.ThirdFlag || index1 == 2 && flags.FourthFlag)
          {
            TaggedItem entry = new TaggedItem(StressItem.GetStressTypeLabel((StressItem.StressType) index1), (object) index1);
            this.deratingParameterCombo.Items.Add((object) entry);
          }
        }
        // Selects the entry whose tag equals item.Stress. If none matches, the cleared list leaves
        // SelectedIndex at -1.
        for (int index2 = 0; index2 < this.deratingParameterCombo.Items.Count; ++index2)
        {
          TaggedItem entry = (TaggedItem) this.deratingParameterCombo.Items[index2];
          if (this.item.Stress == (StressItem.StressType) entry.Tag)
            this.deratingParameterCombo.SelectedIndex = index2;
        }
      }
      this.deratingParameterCombo.EndUpdate();
    }
    if (section == 0 || section == 7)
    {
      this.temperatureParameterCombo.BeginUpdate();
      this.temperatureParameterCombo.Items.Clear();
      // Tag -1 stands for no temperature dependence and matches the ParentIndex value that
      // disables the temperature fields in section 8.
      this.temperatureParameterCombo.Items.Add((object) new TaggedItem(" " + Translator.Translate("No temperature dependence"), (object) -1));
      for (int index = 0; index < component.Indices.Count; ++index)
      {
        // Only those of the component's parameters that IsTemperatureParameter accepts are
        // offered, each tagged with its parameter index.
        if (CodeRegistry.IsTemperatureParameter((CodeRegistry.ParameterId) component.Indices[index]))
        {
          ScenarioSummary parameter = CodeRegistry.Parameters[component.Indices[index]];
          TaggedItem entry = new TaggedItem(parameter.Description, (object) component.Indices[index]);
          this.temperatureParameterCombo.Items.Add((object) entry);
        }
      }
      for (int index = 0; index < this.temperatureParameterCombo.Items.Count; ++index)
      {
        TaggedItem entry = (TaggedItem) this.temperatureParameterCombo.Items[index];
        if (this.item.ParentIndex == (int) entry.Tag)
          this.temperatureParameterCombo.SelectedIndex = index;
      }
      this.temperatureParameterCombo.EndUpdate();
    }
    if (section == 0 || section == 8)
    {
      // With no temperature parameter, both temperatures and the second derating factor are
      // disabled, though their text is still read back in ok_Click.
      if (this.item.ParentIndex == -1)
      {
        this.temperature1.Enabled = false;
        this.temperature2.Enabled = false;
        this.deratingFactor2.Enabled = false;
      }
      else
      {
        this.temperature1.Enabled = true;
        this.temperature2.Enabled = true;
        this.deratingFactor2.Enabled = true;
      }
    }
    this.updating = false;
  }

  private void ok_Click(object sender, EventArgs e)
  {
    // All fields are written to the item before the checks below, so the item already holds the
    // edited values when an error appears.
    this.item.Name = this.id.Text.Trim();
    this.item.Designation = this.description.Text.Trim();
    // Numbers are parsed with ValueConverter.ParseDouble, mirroring the FormatNumber calls in
    // UpdateControls.
    this.item.Factor = ValueConverter.ParseDouble(this.deratingFactor1.Text);
    this.item.Offset = ValueConverter.ParseDouble(this.deratingFactor2.Text);
    this.item.ThresholdPercent = ValueConverter.ParseDouble(this.temperature1.Text);
    this.item.MaxPercent = ValueConverter.ParseDouble(this.temperature2.Text);
    this.item.Manufacturer = this.notes1.Text.Trim();
    this.item.PartNumber = this.notes2.Text.Trim();
    this.item.Description = this.notes3.Text.Trim();
    this.item.Location = this.notes4.Text.Trim();
    this.item.Supplier = this.notes5.Text.Trim();
    this.item.Model = this.notes6.Text.Trim();
    this.item.SerialNumber = this.notes7.Text.Trim();
    this.item.Remarks = this.notes8.Text.Trim();
    this.item.Comment = this.hyperlink.Text.Trim();
    // A match at another index is a duplicate. For example, when editing entry 3 with its name
    // unchanged, num is 3, equals itemIndex, and the check passes.
    int num = this.model.FindPdDerating(this.item.Name);
    if (num != -1 && this.itemIndex != num)
    {
      MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
    }
    else
    {
      // When validation fails, DialogResult stays unset and the dialog remains open.
      if (!this.item.Validate())
        return;
      // Setting DialogResult on a modal form closes it. The OK button has no DialogResult of its
      // own, so this is the only way OK closes.
      this.DialogResult = DialogResult.OK;
    }
  }

  private void categoryCombo_SelectedIndexChanged(object sender, EventArgs e)
  {
    // Guard against events raised while UpdateControls is refilling the lists.
    if (this.updating)
      return;
    ScenarioData component = CodeRegistry.Components[(int) this.item.ComponentKind];
    string categoryText = "";
    if (this.categoryCombo.SelectedIndex >= 0)
      categoryText = (string) this.categoryCombo.Items[this.categoryCombo.SelectedIndex];
    // Returns -1 when no kind matches; both that and reselecting the current kind leave the item
    // untouched.
    int num = CodeRegistry.FindComponentKind((CodeRegistry.CatalogKind) component.MinIndex, categoryText);
    if (num == -1 || num == (int) this.item.ComponentKind)
      return;
    // A new kind invalidates the sub-category and temperature parameter, so both reset to -1.
    // Stress takes the first allowed type in the order Power, Voltage, Current, and keeps its old
    // value if none is allowed.
    this.item.ComponentKind = (CodeRegistry.ComponentKind) num;
    this.item.Index = -1;
    FlagSet flags = CodeRegistry.GetDeratingFlags(this.item.ComponentKind);
    if (flags.SecondFlag)
      this.item.Stress = StressItem.StressType.Power;
    else if (flags.ThirdFlag)
      this.item.Stress = StressItem.StressType.Voltage;
    else if (flags.FourthFlag)
      this.item.Stress = StressItem.StressType.Current;
    this.item.ParentIndex = -1;
    // Sections 5 to 8 are rebuilt for the new kind; 8 runs after 7 so the enable state follows the
    // reset ParentIndex.
    this.UpdateControls(5);
    this.UpdateControls(6);
    this.UpdateControls(7);
    this.UpdateControls(8);
  }

  private void subCategoryCombo_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (this.updating)
      return;
    // Kinds without a sub-category parameter leave item.Index unchanged.
    int num = CodeRegistry.FindSubCategoryParameter(this.item.ComponentKind);
    if (num == -1)
      return;
    ScenarioSummary parameter = CodeRegistry.Parameters[num];
    // The combo holds Selections.Count + 1 entries (the "all" entry plus one per option), so valid
    // indices run from 0 to Count inclusive.
    if (this.subCategoryCombo.SelectedIndex < 0 || this.subCategoryCombo.SelectedIndex > parameter.Selections.Count)
      return;
    TaggedItem entry = (TaggedItem) this.subCategoryCombo.Items[this.subCategoryCombo.SelectedIndex];
    // Selecting "all" stores its tag -1.
    this.item.Index = (int) entry.Tag;
  }

  private void deratingParameterCombo_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (this.updating || this.deratingParameterCombo.SelectedIndex < 0)
      return;
    TaggedItem entry = (TaggedItem) this.deratingParameterCombo.Items[this.deratingParameterCombo.SelectedIndex];
    this.item.Stress = (StressItem.StressType) entry.Tag;
  }

  private void temperatureParameterCombo_SelectedIndexChanged(object sender, EventArgs e)
  {
    // SelectedIndex is -1 after the list is cleared, so there is no entry to read.
    if (this.updating || this.temperatureParameterCombo.SelectedIndex < 0)
      return;
    TaggedItem entry = (TaggedItem) this.temperatureParameterCombo.Items[this.temperatureParameterCombo.SelectedIndex];
    this.item.ParentIndex = (int) entry.Tag;
    // Refreshes only the enable state, since ParentIndex alone decides it.
    this.UpdateControls(8);
  }

  private void button3_Click(object sender, EventArgs e)
  {
    OpenFileDialog openFileDialog = new OpenFileDialog();
    openFileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
    openFileDialog.FilterIndex = 1;
    openFileDialog.RestoreDirectory = true;
    // CheckFileExists is false, so a typed name that does not exist is still accepted.
    openFileDialog.CheckFileExists = false;
    // The item is changed only if the user confirms and picks a different path.
    if (openFileDialog.ShowDialog() != DialogResult.OK || !(this.item.Comment != openFileDialog.FileName))
      return;
    this.item.Comment = openFileDialog.FileName;
    // Section 2 rewrites the hyperlink box from item.Comment, replacing whatever text it held.
    this.UpdateControls(2);
  }

  private void button4_Click(object sender, EventArgs e)
  {
    // Starts a process whose file name is a fixed web address.
    new Process()
    {
      StartInfo = {
        FileName = "http://www.vendor.example"
      }
    }.Start();
  }

  private void button1_Click(object sender, EventArgs e)
  {
    // Copies the box into item.Comment first, so activation uses the current text even before OK
    // is pressed.
    this.item.Comment = this.hyperlink.Text.Trim();
    try
    {
      new Process()
      {
        StartInfo = {
          FileName = this.item.Comment
        }
      }.Start();
    }
    catch (Exception ex)
    {
      // Any failure to start the process is reported in a dialog instead of being thrown.
      ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }
  }

  private void PDDeratingForm_HelpRequested(object sender, HelpEventArgs e)
  {
    HelpLauncher.ShowHelp("PD_Derating_Form.htm");
  }

  private void PDDeratingForm_HelpButtonClicked(object sender, CancelEventArgs e)
  {
    // Cancelling stops the form from entering its default context-help mode; the help page is
    // shown directly instead.
    e.Cancel = true;
    HelpLauncher.ShowHelp("PD_Derating_Form.htm");
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Builds the layout. Tab order runs ID 0, description 1, the four combos 2 to 5, then factors
  /// and temperatures 6 to 9. Cancel closes via its DialogResult, while OK relies on ok_Click.
  /// </summary>
  private void InitializeComponent()
  {
    this.cancel = new Button();
    this.ok = new Button();
    this.tabControl = new TabControl();
    this.generalTab = new TabPage();
    this.label11 = new Label();
    this.temperature2 = new TextBox();
    this.label12 = new Label();
    this.label10 = new Label();
    this.temperature1 = new TextBox();
    this.label9 = new Label();
    this.label7 = new Label();
    this.temperatureParameterCombo = new ComboBox();
    this.label8 = new Label();
    this.deratingParameterCombo = new ComboBox();
    this.label6 = new Label();
    this.subCategoryCombo = new ComboBox();
    this.label5 = new Label();
    this.categoryCombo = new ComboBox();
    this.label3 = new Label();
    this.deratingFactor2 = new TextBox();
    this.label1 = new Label();
    this.deratingFactor1 = new TextBox();
    this.descriptionLabel = new Label();
    this.description = new TextBox();
    this.idLabel = new Label();
    this.id = new TextBox();
    this.notesTab = new TabPage();
    this.tabControl2 = new TabControl();
    this.notes1Tab = new TabPage();
    this.notes1 = new TextBox();
    this.notes2Tab = new TabPage();
    this.notes2 = new TextBox();
    this.notes3Tab = new TabPage();
    this.notes3 = new TextBox();
    this.notes4Tab = new TabPage();
    this.notes4 = new TextBox();
    this.notes5Tab = new TabPage();
    this.notes5 = new TextBox();
    this.notes6Tab = new TabPage();
    this.notes6 = new TextBox();
    this.notes7Tab = new TabPage();
    this.notes7 = new TextBox();
    this.notes8Tab = new TabPage();
    this.notes8 = new TextBox();
    this.hyperlinkTab = new TabPage();
    this.button1 = new Button();
    this.button4 = new Button();
    this.button3 = new Button();
    this.label2 = new Label();
    this.hyperlink = new TextBox();
    this.tabControl.SuspendLayout();
    this.generalTab.SuspendLayout();
    this.notesTab.SuspendLayout();
    this.tabControl2.SuspendLayout();
    this.notes1Tab.SuspendLayout();
    this.notes2Tab.SuspendLayout();
    this.notes3Tab.SuspendLayout();
    this.notes4Tab.SuspendLayout();
    this.notes5Tab.SuspendLayout();
    this.notes6Tab.SuspendLayout();
    this.notes7Tab.SuspendLayout();
    this.notes8Tab.SuspendLayout();
    this.hyperlinkTab.SuspendLayout();
    this.SuspendLayout();
    this.cancel.DialogResult = DialogResult.Cancel;
    this.cancel.Location = new Point(465, 339);
    this.cancel.Name = "cancel";
    this.cancel.Size = new Size(75, 23);
    this.cancel.TabIndex = 27;
    this.cancel.Text = "Cancel";
    this.cancel.UseVisualStyleBackColor = true;
    this.ok.Location = new Point(384, 339);
    this.ok.Name = "ok";
    this.ok.Size = new Size(75, 23);
    this.ok.TabIndex = 26;
    this.ok.Text = "OK";
    this.ok.UseVisualStyleBackColor = true;
    this.ok.Click += new EventHandler(this.ok_Click);
    this.tabControl.Controls.Add((Control) this.generalTab);
    this.tabControl.Controls.Add((Control) this.notesTab);
    this.tabControl.Controls.Add((Control) this.hyperlinkTab);
    this.tabControl.Location = new Point(12, 12);
    this.tabControl.Name = "tabControl";
    this.tabControl.SelectedIndex = 0;
    this.tabControl.Size = new Size(532, 321);
    this.tabControl.TabIndex = 25;
    this.tabControl.TabStop = false;
    this.generalTab.Controls.Add((Control) this.label11);
    this.generalTab.Controls.Add((Control) this.temperature2);
    this.generalTab.Controls.Add((Control) this.label12);
    this.generalTab.Controls.Add((Control) this.label10);
    this.generalTab.Controls.Add((Control) this.temperature1);
    this.generalTab.Controls.Add((Control) this.label9);
    this.generalTab.Controls.Add((Control) this.label7);
    this.generalTab.Controls.Add((Control) this.temperatureParameterCombo);
    this.generalTab.Controls.Add((Control) this.label8);
    this.generalTab.Controls.Add((Control) this.deratingParameterCombo);
    this.generalTab.Controls.Add((Control) this.label6);
    this.generalTab.Controls.Add((Control) this.subCategoryCombo);
    this.generalTab.Controls.Add((Control) this.label5);
    this.generalTab.Controls.Add((Control) this.categoryCombo);
    this.generalTab.Controls.Add((Control) this.label3);
    this.generalTab.Controls.Add((Control) this.deratingFactor2);
    this.generalTab.Controls.Add((Control) this.label1);
    this.generalTab.Controls.Add((Control) this.deratingFactor1);
    this.generalTab.Controls.Add((Control) this.descriptionLabel);
    this.generalTab.Controls.Add((Control) this.description);
    this.generalTab.Controls.Add((Control) this.idLabel);
    this.generalTab.Controls.Add((Control) this.id);
    this.generalTab.Location = new Point(4, 22);
    this.generalTab.Name = "generalTab";
    this.generalTab.Padding = new Padding(3);
    this.generalTab.Size = new Size(524, 295);
    this.generalTab.TabIndex = 0;
    this.generalTab.Text = "General";
    this.generalTab.UseVisualStyleBackColor = true;
    this.label11.AutoSize = true;
    this.label11.Location = new Point(441, 239);
    this.label11.Name = "label11";
    this.label11.Size = new Size(32, 13);
    this.label11.TabIndex = 65;
    this.label11.Text = "degC";
    this.temperature2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.temperature2.Location = new Point(314, 235);
    this.temperature2.Name = "temperature2";
    this.temperature2.Size = new Size(122, 20);
    this.temperature2.TabIndex = 9;
    this.label12.Location = new Point(270, 238);
    this.label12.Name = "label12";
    this.label12.Size = new Size(42, 13);
    this.label12.TabIndex = 63;
    this.label12.Text = "at max";
    this.label12.TextAlign = ContentAlignment.TopRight;
    this.label10.AutoSize = true;
    this.label10.Location = new Point(441, 215);
    this.label10.Name = "label10";
    this.label10.Size = new Size(32, 13);
    this.label10.TabIndex = 62;
    this.label10.Text = "degC";
    this.temperature1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.temperature1.Location = new Point(314, 211);
    this.temperature1.Name = "temperature1";
    this.temperature1.Size = new Size(122, 20);
    this.temperature1.TabIndex = 7;
    this.label9.Location = new Point(270, 214);
    this.label9.Name = "label9";
    this.label9.Size = new Size(42, 13);
    this.label9.TabIndex = 60;
    this.label9.Text = "up to";
    this.label9.TextAlign = ContentAlignment.TopRight;
    this.label7.Location = new Point(6, 188);
    this.label7.Name = "label7";
    this.label7.Size = new Size(134, 13);
    this.label7.TabIndex = 59;
    this.label7.Text = "Temperature parameter:";
    this.label7.TextAlign = ContentAlignment.TopRight;
    this.temperatureParameterCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.temperatureParameterCombo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.temperatureParameterCombo.FormattingEnabled = true;
    this.temperatureParameterCombo.Location = new Point(143, 185);
    this.temperatureParameterCombo.MaxDropDownItems = 16;
    this.temperatureParameterCombo.Name = "temperatureParameterCombo";
    this.temperatureParameterCombo.Size = new Size(211, 21);
    this.temperatureParameterCombo.TabIndex = 5;
    this.temperatureParameterCombo.SelectedIndexChanged += new EventHandler(this.temperatureParameterCombo_SelectedIndexChanged);
    this.label8.Location = new Point(6, 163);
    this.label8.Name = "label8";
    this.label8.Size = new Size(134, 13);
    this.label8.TabIndex = 57;
    this.label8.Text = "Derating parameter:";
    this.label8.TextAlign = ContentAlignment.TopRight;
    this.deratingParameterCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.deratingParameterCombo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.deratingParameterCombo.FormattingEnabled = true;
    this.deratingParameterCombo.Location = new Point(143, 160);
    this.deratingParameterCombo.MaxDropDownItems = 16;
    this.deratingParameterCombo.Name = "deratingParameterCombo";
    this.deratingParameterCombo.Size = new Size(211, 21);
    this.deratingParameterCombo.TabIndex = 4;
    this.deratingParameterCombo.SelectedIndexChanged += new EventHandler(this.deratingParameterCombo_SelectedIndexChanged);
    this.label6.Location = new Point(9, 137);
    this.label6.Name = "label6";
    this.label6.Size = new Size(131, 13);
    this.label6.TabIndex = 55;
    this.label6.Text = "Sub-category:";
    this.label6.TextAlign = ContentAlignment.TopRight;
    this.subCategoryCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.subCategoryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.subCategoryCombo.FormattingEnabled = true;
    this.subCategoryCombo.Location = new Point(143, 134);
    this.subCategoryCombo.MaxDropDownItems = 16;
    this.subCategoryCombo.Name = "subCategoryCombo";
    this.subCategoryCombo.Size = new Size(211, 21);
    this.subCategoryCombo.TabIndex = 3;
    this.subCategoryCombo.SelectedIndexChanged += new EventHandler(this.subCategoryCombo_SelectedIndexChanged);
    this.label5.Location = new Point(9, 112);
    this.label5.Name = "label5";
    this.label5.Size = new Size(131, 13);
    this.label5.TabIndex = 53;
    this.label5.Text = "Category:";
    this.label5.TextAlign = ContentAlignment.TopRight;
    this.categoryCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.categoryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.categoryCombo.FormattingEnabled = true;
    this.categoryCombo.Location = new Point(143, 109);
    this.categoryCombo.MaxDropDownItems = 16;
    this.categoryCombo.Name = "categoryCombo";
    this.categoryCombo.Size = new Size(211, 21);
    this.categoryCombo.TabIndex = 2;
    this.categoryCombo.SelectedIndexChanged += new EventHandler(this.categoryCombo_SelectedIndexChanged);
    this.label3.Location = new Point(12, 238);
    this.label3.Name = "label3";
    this.label3.Size = new Size(128, 13);
    this.label3.TabIndex = 51;
    this.label3.Text = "Derating factor:";
    this.label3.TextAlign = ContentAlignment.TopRight;
    this.deratingFactor2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.deratingFactor2.Location = new Point(143, 235);
    this.deratingFactor2.Name = "deratingFactor2";
    this.deratingFactor2.Size = new Size(122, 20);
    this.deratingFactor2.TabIndex = 8;
    this.label1.Location = new Point(12, 214);
    this.label1.Name = "label1";
    this.label1.Size = new Size(128, 13);
    this.label1.TabIndex = 49;
    this.label1.Text = "Derating factor:";
    this.label1.TextAlign = ContentAlignment.TopRight;
    this.deratingFactor1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.deratingFactor1.Location = new Point(143, 211);
    this.deratingFactor1.Name = "deratingFactor1";
    this.deratingFactor1.Size = new Size(122, 20);
    this.deratingFactor1.TabIndex = 6;
    this.descriptionLabel.Location = new Point(6, 60);
    this.descriptionLabel.Name = "descriptionLabel";
    this.descriptionLabel.Size = new Size(134, 13);
    this.descriptionLabel.TabIndex = 17;
    this.descriptionLabel.Text = "Description:";
    this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
    this.description.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.description.Location = new Point(143, 57);
    this.description.Multiline = true;
    this.description.Name = "description";
    this.description.Size = new Size(373, 46);
    this.description.TabIndex = 1;
    this.idLabel.Location = new Point(21, 34);
    this.idLabel.Name = "idLabel";
    this.idLabel.Size = new Size(119, 13);
    this.idLabel.TabIndex = 15;
    this.idLabel.Text = "ID:";
    this.idLabel.TextAlign = ContentAlignment.TopRight;
    this.id.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.id.Location = new Point(143, 31);
    this.id.Name = "id";
    this.id.Size = new Size(373, 20);
    this.id.TabIndex = 0;
    this.notesTab.Controls.Add((Control) this.tabControl2);
    this.notesTab.Location = new Point(4, 22);
    this.notesTab.Name = "notesTab";
    this.notesTab.Padding = new Padding(3);
    this.notesTab.Size = new Size(524, 295);
    this.notesTab.TabIndex = 1;
    this.notesTab.Text = "Notes";
    this.notesTab.UseVisualStyleBackColor = true;
    this.tabControl2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.tabControl2.Controls.Add((Control) this.notes1Tab);
    this.tabControl2.Controls.Add((Control) this.notes2Tab);
    this.tabControl2.Controls.Add((Control) this.notes3Tab);
    this.tabControl2.Controls.Add((Control) this.notes4Tab);
    this.tabControl2.Controls.Add((Control) this.notes5Tab);
    this.tabControl2.Controls.Add((Control) this.notes6Tab);
    this.tabControl2.Controls.Add((Control) this.notes7Tab);
    this.tabControl2.Controls.Add((Control) this.notes8Tab);
    this.tabControl2.Location = new Point(14, 15);
    this.tabControl2.Multiline = true;
    this.tabControl2.Name = "tabControl2";
    this.tabControl2.SelectedIndex = 0;
    this.tabControl2.Size = new Size(494, 262);
    this.tabControl2.TabIndex = 1;
    this.notes1Tab.Controls.Add((Control) this.notes1);
    this.notes1Tab.Location = new Point(4, 22);
    this.notes1Tab.Name = "notes1Tab";
    this.notes1Tab.Padding = new Padding(3);
    this.notes1Tab.Size = new Size(486, 236);
    this.notes1Tab.TabIndex = 0;
    this.notes1Tab.Text = "Notes 1";
    this.notes1Tab.UseVisualStyleBackColor = true;
    this.notes1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.notes1.Location = new Point(6, 6);
    this.notes1.Multiline = true;
    this.notes1.Name = "notes1";
    this.notes1.Size = new Size(474, 224);
    this.notes1.TabIndex = 3;
    this.notes2Tab.Controls.Add((Control) this.notes2);
    this.notes2Tab.Location = new Point(4, 22);
    this.notes2Tab.Name = "notes2Tab";
    this.notes2Tab.Padding = new Padding(3);
    this.notes2Tab.Size = new Size(486, 236);
    this.notes2Tab.TabIndex = 1;
    this.notes2Tab.Text = "Notes 2";
    this.notes2Tab.UseVisualStyleBackColor = true;
    this.notes2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.notes2.Location = new Point(6, 6);
    this.notes2.Multiline = true;
    this.notes2.Name = "notes2";
    this.notes2.Size = new Size(474, 224);
    this.notes2.TabIndex = 4;
    this.notes3Tab.Controls.Add((Control) this.notes3);
    this.notes3Tab.Location = new Point(4, 22);
    this.notes3Tab.Name = "notes3Tab";
    this.notes3Tab.Size = new Size(486, 236);
    this.notes3Tab.TabIndex = 2;
    this.notes3Tab.Text = "Notes 3";
    this.notes3Tab.UseVisualStyleBackColor = true;
    this.notes3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.notes3.Location = new Point(6, 6);
    this.notes3.Multiline = true;
    this.notes3.Name = "notes3";
    this.notes3.Size = new Size(474, 224);
    this.notes3.TabIndex = 4;
    this.notes4Tab.Controls.Add((Control) this.notes4);
    this.notes4Tab.Location = new Point(4, 22);
    this.notes4Tab.Name = "notes4Tab";
    this.notes4Tab.Size = new Size(486, 236);
    this.notes4Tab.TabIndex = 3;
    this.notes4Tab.Text = "Notes 4";
    this.notes4Tab.UseVisualStyleBackColor = true;
    this.notes4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.notes4.Location = new Point(6, 6);
    this.notes4.Multiline = true;
    this.notes4.Name = "notes4";
    this.notes4.Size = new Size(474, 224);
    this.notes4.TabIndex = 5;
    this.notes5Tab.Controls.Add((Control) this.notes5);
    this.notes5Tab.Location = new Point(4, 22);
    this.notes5Tab.Name = "notes5Tab";
    this.notes5Tab.Size = new Size(486, 236);
    this.notes5Tab.TabIndex = 4;
    this.notes5Tab.Text = "Notes 5";
    this.notes5Tab.UseVisualStyleBackColor = true;
    this.notes5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.notes5.Location = new Point(6, 6);
    this.notes5.Multiline = true;
    this.notes5.Name = "notes5";
    this.notes5.Size = new Size(474, 224);
    this.notes5.TabIndex = 5;
    this.notes6Tab.Controls.Add((Control) this.notes6);
    this.notes6Tab.Location = new Point(4, 22);
    this.notes6Tab.Name = "notes6Tab";
    this.notes6Tab.Size = new Size(486, 236);
    this.notes6Tab.TabIndex = 5;
    this.notes6Tab.Text = "Notes 6";
    this.notes6Tab.UseVisualStyleBackColor = true;
    this.notes6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.notes6.Location = new Point(6, 6);
    this.notes6.Multiline = true;
    this.notes6.Name = "notes6";
    this.notes6.Size = new Size(474, 224);
    this.notes6.TabIndex = 5;
    this.notes7Tab.Controls.Add((Control) this.notes7);
    this.notes7Tab.Location = new Point(4, 22);
    this.notes7Tab.Name = "notes7Tab";
    this.notes7Tab.Size = new Size(486, 236);
    this.notes7Tab.TabIndex = 6;
    this.notes7Tab.Text = "Notes 7";
    this.notes7Tab.UseVisualStyleBackColor = true;
    this.notes7.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.notes7.Location = new Point(6, 6);
    this.notes7.Multiline = true;
    this.notes7.Name = "notes7";
    this.notes7.Size = new Size(474, 224);
    this.notes7.TabIndex = 5;
    this.notes8Tab.Controls.Add((Control) this.notes8);
    this.notes8Tab.Location = new Point(4, 22);
    this.notes8Tab.Name = "notes8Tab";
    this.notes8Tab.Size = new Size(486, 236);
    this.notes8Tab.TabIndex = 7;
    this.notes8Tab.Text = "Notes 8";
    this.notes8Tab.UseVisualStyleBackColor = true;
    this.notes8.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.notes8.Location = new Point(6, 6);
    this.notes8.Multiline = true;
    this.notes8.Name = "notes8";
    this.notes8.Size = new Size(474, 224);
    this.notes8.TabIndex = 5;
    this.hyperlinkTab.Controls.Add((Control) this.button1);
    this.hyperlinkTab.Controls.Add((Control) this.button4);
    this.hyperlinkTab.Controls.Add((Control) this.button3);
    this.hyperlinkTab.Controls.Add((Control) this.label2);
    this.hyperlinkTab.Controls.Add((Control) this.hyperlink);
    this.hyperlinkTab.Location = new Point(4, 22);
    this.hyperlinkTab.Name = "hyperlinkTab";
    this.hyperlinkTab.Size = new Size(524, 295);
    this.hyperlinkTab.TabIndex = 5;
    this.hyperlinkTab.Text = "Hyperlink";
    this.hyperlinkTab.UseVisualStyleBackColor = true;
    this.button1.Location = new Point(97, 232);
    this.button1.Name = "button1";
    this.button1.Size = new Size(165, 24);
    this.button1.TabIndex = 46;
    this.button1.Text = "Activate Hyperlink...";
    this.button1.UseVisualStyleBackColor = true;
    this.button1.Click += new EventHandler(this.button1_Click);
    this.button4.Location = new Point(97, 161);
    this.button4.Name = "button4";
    this.button4.Size = new Size(165, 24);
    this.button4.TabIndex = 44;
    this.button4.Text = "Browse for web page...";
    this.button4.UseVisualStyleBackColor = true;
    this.button4.Click += new EventHandler(this.button4_Click);
    this.button3.Location = new Point(97, 131);
    this.button3.Name = "button3";
    this.button3.Size = new Size(165, 24);
    this.button3.TabIndex = 43;
    this.button3.Text = "Browse for file...";
    this.button3.UseVisualStyleBackColor = true;
    this.button3.Click += new EventHandler(this.button3_Click);
    this.label2.Location = new Point(5, 57);
    this.label2.Name = "label2";
    this.label2.Size = new Size(89, 13);
    this.label2.TabIndex = 42;
    this.label2.Text = "Hyperlink:";
    this.label2.TextAlign = ContentAlignment.TopRight;
    this.hyperlink.Location = new Point(97, 54);
    this.hyperlink.Multiline = true;
    this.hyperlink.Name = "hyperlink";
    this.hyperlink.Size = new Size(382, 72);
    this.hyperlink.TabIndex = 41;
    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size(556, 373);
    this.Controls.Add((Control) this.cancel);
    this.Controls.Add((Control) this.ok);
    this.Controls.Add((Control) this.tabControl);
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.HelpButton = true;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "PDDeratingForm";
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = "Derating Definition Properties";
    this.HelpButtonClicked += new CancelEventHandler(this.PDDeratingForm_HelpButtonClicked);
    this.Load += new EventHandler(this.PDDeratingForm_Load);
    this.HelpRequested += new HelpEventHandler(this.PDDeratingForm_HelpRequested);
    this.tabControl.ResumeLayout(false);
    this.generalTab.ResumeLayout(false);
    this.generalTab.PerformLayout();
    this.notesTab.ResumeLayout(false);
    this.tabControl2.ResumeLayout(false);
    this.notes1Tab.ResumeLayout(false);
    this.notes1Tab.PerformLayout();
    this.notes2Tab.ResumeLayout(false);
    this.notes2Tab.PerformLayout();
    this.notes3Tab.ResumeLayout(false);
    this.notes3Tab.PerformLayout();
    this.notes4Tab.ResumeLayout(false);
    this.notes4Tab.PerformLayout();
    this.notes5Tab.ResumeLayout(false);
    this.notes5Tab.PerformLayout();
    this.notes6Tab.ResumeLayout(false);
    this.notes6Tab.PerformLayout();
    this.notes7Tab.ResumeLayout(false);
    this.notes7Tab.PerformLayout();
    this.notes8Tab.ResumeLayout(false);
    this.notes8Tab.PerformLayout();
    this.hyperlinkTab.ResumeLayout(false);
    this.hyperlinkTab.PerformLayout();
    this.ResumeLayout(false);
  }
}
