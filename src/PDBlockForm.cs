/*
 * Edits a prediction block in place and returns it through DialogResult. Load calls
 * UpdateControls(0) to fill every section from the block. Picking a category or a part changes the
 * block's kind and readings right away and refreshes only the sections that depend on them.
 * ok_Click writes the typed ID, description, part number, quantity and grid values back into the
 * block, then checks that the ID is unique and that the block validates, before it sets the
 * result. The updating flag stops control events raised during a refill from being taken as user
 * edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

/// <summary>
/// Edits a prediction block (an RbdBlock of the PD list) directly: ID, description, part number,
/// component category within its catalogue, quantity and the parameters its component type lists,
/// and shows the failure rate last calculated for it. The caller passes a copy and keeps it on OK.
/// </summary>
class PDBlockForm : Form
{
  /// <summary>The page the form opens on.</summary>
  public enum StartPage
  {
    /// <summary>
    /// Load shows tab 0 only for General; any other value shows tab index 1, so Parameters = 3
    /// still opens the second tab.
    /// </summary>
    General = 0,
    Parameters = 3
  }

  private IContainer components;
  private Button cancel;
  private Button ok;
  private TabControl tabControl;
  private TabPage generalTab;
  private Label idLabel;
  private TextBox id;
  private Label descriptionLabel;
  private TextBox description;
  private Label partNumberLabel;
  private TextBox partNumber;
  private Button selectPartButton;
  private Label catalogueLabel;
  private TextBox catalogue;
  private Label categoryLabel;
  private ComboBox categoryCombo;
  private Label quantityLabel;
  private TextBox quantity;
  private Label failureRateLabel;
  private TextBox failureRate;
  private TabPage parametersTab;
  private DataGridView parametersGrid;
  private DataGridViewTextBoxColumn parameterColumn;
  private DataGridViewTextBoxColumn valueColumn;
  private RbdBlock block;
  private FaultTreeModel model;
  /// <summary>
  /// Besides the duplicate-ID check, this index is passed to CodeRegistry.CalculateEditedBlock when
  /// a part is picked.
  /// </summary>
  private int blockIndex;
  private StartPage startPage;
  private bool readOnly;
  /// <summary>
  /// True while UpdateControls refills controls. categoryCombo_SelectedIndexChanged returns at once
  /// while it is set, so rebuilding the combo never changes the block's kind.
  /// </summary>
  private bool updating;
  /// <summary>
  /// Both originals are captured before any edit, because the handlers below overwrite block.Kind
  /// and ok_Click rewrites block.Name.
  /// </summary>
  private string originalName;
  private CodeRegistry.ComponentKind originalKind;

  /// <summary>
  /// Set on OK when the ID or the category changed, so the caller rebuilds the trees rather
  /// than only refreshing them.
  /// </summary>
  public bool NameOrKindChanged;

  /// <summary>
  /// Opens on the General page with editing allowed.
  /// </summary>
  public PDBlockForm(FaultTreeModel model, int index, RbdBlock block)
    : this(model, index, block, StartPage.General, false)
  {
  }

  /// <summary>
  /// Index is the block's position in the model's PD block list, used to exclude the block itself
  /// from the duplicate-ID check. With readOnly set the values are shown but cannot be kept.
  /// </summary>
  public PDBlockForm(FaultTreeModel model, int index, RbdBlock block, StartPage page, bool readOnly)
  {
    this.InitializeComponent();
    Service.SetFormLanguage((Form) this, false);
    this.model = model;
    this.blockIndex = index;
    this.block = block;
    this.startPage = page;
    this.readOnly = readOnly;
    this.originalName = block.Name;
    this.originalKind = block.Kind;
  }

  private void PDBlockForm_Load(object sender, EventArgs e)
  {
    this.UpdateControls(0);
    // Opened from the derating results, the form shows the parameters first.
    this.tabControl.SelectedIndex = this.startPage == StartPage.General ? 0 : 1;
    // Only OK and the grid are locked. Text typed into the boxes reaches the block only in
    // ok_Click, so with OK disabled none of it is kept.
    if (this.readOnly)
    {
      this.ok.Enabled = false;
      this.parametersGrid.ReadOnly = true;
    }
  }

  /// <summary>
  /// Sections: 1 = the values the category decides (standard, quantity, failure rate),
  /// 2 = category, 3 = parameters. Section 0 fills all of them once, with the ID, description and
  /// part number, which later sections leave as typed.
  /// </summary>
  private void UpdateControls(int section)
  {
    this.updating = true;
    // The kind is cast to an index into CodeRegistry.Components, so sections 1 and 3 must run
    // after block.Kind has been set.
    ScenarioData component = CodeRegistry.Components[(int) this.block.Kind];
    if (section == 0)
    {
      this.id.MaxLength = ProjectDataManager.DefaultWidth;
      this.description.MaxLength = ProjectDataManager.MaxStringLength;
      this.partNumber.MaxLength = ProjectDataManager.MaxStringLength;
      if (this.block.Label.Length > 0)
        this.Text = this.Text + " - " + this.block.Name + " : " + this.block.Label;
      else
        this.Text = this.Text + " - " + this.block.Name;
      // With the custom palette on, the ID box upper-cases whatever the user types.
      if (this.model.UseCustomPalette)
        this.id.CharacterCasing = CharacterCasing.Upper;
      this.id.Text = this.block.Name;
      this.description.Text = this.block.Label;
      this.partNumber.Text = this.block.Notes;
    }
    if (section == 0 || section == 1)
    {
      // The standard shown is read from the component's MinIndex, the same value ok_Click stores
      // as the project's catalogue kind.
      this.catalogue.Text = CodeRegistry.GetCatalogName((CodeRegistry.CatalogKind) component.MinIndex);
      RankedEntry count = CodeRegistry.GetParameter(this.block, CodeRegistry.ParameterId.Quantity);
      // When the Quantity parameter is not selected for this block, the box is blank and disabled,
      // and ok_Click leaves the quantity untouched.
      this.quantity.Text = count.IsSelected ? count.Rank.ToString() : "";
      this.quantity.Enabled = count.IsSelected;
      // The failure rate is display only; this form changes block.Minimum only when a part is
      // picked.
      this.failureRate.Text = ValueConverter.FormatNumberWithSettings(this.block.Minimum, true);
    }
    if (section == 0 || section == 2)
    {
      this.categoryCombo.BeginUpdate();
      this.categoryCombo.Items.Clear();
      // Only the kinds of the same catalogue and the same level (part or assembly) are offered;
      // a block that opened under no standard may take any kind.
      for (int index = 0; index < CodeRegistry.Components.Count; ++index)
      {
        ScenarioData candidate = CodeRegistry.Components[index];
        if (CodeRegistry.IsNonPdComponent(this.originalKind) || candidate.MinIndex == component.MinIndex && candidate.MaxIndex == component.MaxIndex)
          this.categoryCombo.Items.Add((object) candidate.Notes);
      }
      // FindStringExact returns -1 when the current kind's label is not in the list, which leaves
      // nothing selected; no kind change follows because updating is set.
      this.categoryCombo.SelectedIndex = this.categoryCombo.FindStringExact(component.Notes);
      this.categoryCombo.EndUpdate();
    }
    if (section == 0 || section == 3)
    {
      this.parametersGrid.Rows.Clear();
      // The i-th entry of block.Entries holds the reading for the i-th parameter ID in
      // component.Indices, so both lists are walked together and the loop stops at the shorter
      // one.
      for (int index = 0; index < component.Indices.Count && index < this.block.Entries.Length; ++index)
      {
        int parameterId = component.Indices[index];
        // The quantity is edited on the general page.
        if (parameterId == (int) CodeRegistry.ParameterId.Quantity)
          continue;
        ScenarioSummary parameter = CodeRegistry.Parameters[parameterId];
        Reading reading = this.block.Entries[index];
        int row = this.parametersGrid.Rows.Add();
        DataGridViewRow gridRow = this.parametersGrid.Rows[row];
        // The tag holds the entry index, not the row number, because the skipped Quantity
        // parameter shifts the rows. For example, with Quantity first, row 0 is tagged 1.
        gridRow.Tag = (object) index;
        gridRow.Cells[0].Value = (object) (parameter.Description.Length > 0 ? parameter.Description : parameter.Name);
        if (parameter.CurrentStage == ScenarioSummary.Stage.Third)
        {
          // A choice keeps the global code of CodeRegistry.Choices in the reading's Level; the
          // cell lists the labels of the parameter's choices.
          DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
          for (int i = 0; i < parameter.Selections.Count; ++i)
            cell.Items.Add((object) PDBlockForm.GetChoiceLabel(parameter.Selections[i]));
          gridRow.Cells[1] = (DataGridViewCell) cell;
          // When the stored Level is not one of the parameter's choices, the cell stays empty and
          // ok_Click keeps the old Level.
          if (parameter.Selections.Contains(reading.Level))
            cell.Value = (object) PDBlockForm.GetChoiceLabel(reading.Level);
        }
        else if (parameter.CurrentStage == ScenarioSummary.Stage.Second)
          gridRow.Cells[1].Value = (object) ValueConverter.FormatNumber(reading.Weight);
        else
          gridRow.Cells[1].Value = (object) reading.Level.ToString();
      }
    }
    this.updating = false;
  }

  private static string GetChoiceLabel(int code)
  {
    LabelPair choice = CodeRegistry.Choices[code];
    return choice.Description.Length > 0 ? choice.Description : choice.Title;
  }

  /// <summary>
  /// Runs only for user selections, because UpdateControls sets updating while it refills the
  /// combo.
  /// </summary>
  private void categoryCombo_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (this.updating)
      return;
    ScenarioData component = CodeRegistry.Components[(int) this.block.Kind];
    string categoryText = "";
    if (this.categoryCombo.SelectedIndex >= 0)
      categoryText = (string) this.categoryCombo.Items[this.categoryCombo.SelectedIndex];
    // The label is first looked up in the block's current catalogue. Only a block that opened
    // under no standard goes on to search every catalogue until one matches.
    int num = CodeRegistry.FindComponentKind((CodeRegistry.CatalogKind) component.MinIndex, categoryText);
    for (int catalog = 0; num == -1 && CodeRegistry.IsNonPdComponent(this.originalKind) && catalog < CodeRegistry.GetCatalogCount(); ++catalog)
      num = CodeRegistry.FindComponentKind((CodeRegistry.CatalogKind) catalog, categoryText);
    // Reselecting the current kind keeps the existing readings instead of reloading the defaults.
    if (num == -1 || num == (int) this.block.Kind)
      return;
    this.block.Kind = (CodeRegistry.ComponentKind) num;
    // The readings follow the new type's parameter list, so they start from its defaults.
    this.block.LoadTemplate();
    // Section 1 refreshes the standard, quantity and rate and section 3 rebuilds the grid for the
    // new parameter list; the combo itself is left as it is.
    this.UpdateControls(1);
    this.UpdateControls(3);
  }

  /// <summary>
  /// Takes a part chosen in PDPartSelectionForm (a block with a part number, of the project or of
  /// an open library): its part number, description, category and parameters, and the failure
  /// rate they give.
  /// </summary>
  private void selectPartButton_Click(object sender, EventArgs e)
  {
    PDPartSelectionForm form = new PDPartSelectionForm(false, RbdBlock.BlockMode.Primary);
    if (form.ShowDialog((IWin32Window) this) != DialogResult.OK)
      return;
    // The selection form identifies the part by its owner (the project or a library) and its index
    // in that owner's PD list.
    RbdBlock part = form.selectedObject.Target.GetPdBlock(form.selectedObject.Index);
    // The kind is copied before the readings, so the entries copied position by position line up
    // with the part's parameter list.
    this.block.Kind = part.Kind;
    for (int index = 0; index < part.Entries.Length; ++index)
      this.block.Entries[index].CopyFrom(part.Entries[index]);
    this.partNumber.Text = part.Notes;
    this.description.Text = part.Label;
    this.block.Minimum = part.Minimum;
    // Recalculates the edited block at its own index before section 1 shows the failure rate
    // again.
    CodeRegistry.CalculateEditedBlock(this.model, this.blockIndex, this.block);
    this.UpdateControls(1);
    // Section 2 rebuilds the combo for the part's kind; updating is set during the rebuild, so the
    // selection is not applied a second time.
    this.UpdateControls(2);
    this.UpdateControls(3);
  }

  private void ok_Click(object sender, EventArgs e)
  {
    // These values are written to the block before any check. If a check fails, the block already
    // holds them and the dialog stays open.
    this.block.Name = this.id.Text.Trim();
    this.block.Label = this.description.Text.Trim();
    this.block.Notes = this.partNumber.Text.Trim();
    if (this.quantity.Enabled)
      CodeRegistry.SetIntegerValue(this.block, CodeRegistry.ParameterId.Quantity, ValueConverter.ParseInt(this.quantity.Text));
    ScenarioData component = CodeRegistry.Components[(int) this.block.Kind];
    for (int row = 0; row < this.parametersGrid.Rows.Count; ++row)
    {
      DataGridViewRow gridRow = this.parametersGrid.Rows[row];
      // The component comes from the current kind. Every kind change rebuilds the grid, so each
      // row's tag still indexes the same parameter list.
      int index = (int) gridRow.Tag;
      ScenarioSummary parameter = CodeRegistry.Parameters[component.Indices[index]];
      object value = gridRow.Cells[1].Value;
      if (parameter.CurrentStage == ScenarioSummary.Stage.Third)
      {
        for (int i = 0; i < parameter.Selections.Count; ++i)
        {
          // The stored code is the choice whose label equals the cell text; an empty cell matches
          // nothing and leaves Level unchanged.
          if (value != null && PDBlockForm.GetChoiceLabel(parameter.Selections[i]) == (string) value)
            this.block.Entries[index].Level = parameter.Selections[i];
        }
      }
      else if (parameter.CurrentStage == ScenarioSummary.Stage.Second)
        this.block.Entries[index].Weight = ValueConverter.ParseDouble(value == null ? "" : value.ToString());
      else
        this.block.Entries[index].Level = ValueConverter.ParseInt(value == null ? "" : value.ToString());
    }
    // Finding the block's own index is allowed; only another block with the same ID stops the
    // save.
    int num = this.model.FindPdBlock(this.block.Name);
    if (num != -1 && this.blockIndex != num)
    {
      MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
      return;
    }
    // A failed validation returns with no DialogResult, so the form stays open.
    if (!this.block.Validate())
      return;
    // The category chosen sets the project's standard (its phases, derating and parts library).
    if (!CodeRegistry.IsNonPdComponent(this.block.Kind))
      this.model.RegistryCatalogKind = (CodeRegistry.CatalogKind) component.MinIndex;
    // Compared with the values captured in the constructor, so a kind changed and then changed
    // back does not count.
    this.NameOrKindChanged = this.block.Name != this.originalName || this.block.Kind != this.originalKind;
    // Setting DialogResult closes the modal form with OK.
    this.DialogResult = DialogResult.OK;
  }

  private void PDBlockForm_HelpRequested(object sender, HelpEventArgs e)
  {
    HelpLauncher.ShowHelp("PD_Block_Form.htm");
  }

  private void PDBlockForm_HelpButtonClicked(object sender, CancelEventArgs e)
  {
    // Cancelling the event stops Windows Forms from entering its help-cursor mode; the help page
    // opens instead.
    e.Cancel = true;
    HelpLauncher.ShowHelp("PD_Block_Form.htm");
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Cancel closes through its DialogResult without running ok_Click. AcceptButton makes Enter run
  /// ok_Click.
  /// </summary>
  private void InitializeComponent()
  {
    this.cancel = new Button();
    this.ok = new Button();
    this.tabControl = new TabControl();
    this.generalTab = new TabPage();
    this.idLabel = new Label();
    this.id = new TextBox();
    this.descriptionLabel = new Label();
    this.description = new TextBox();
    this.partNumberLabel = new Label();
    this.partNumber = new TextBox();
    this.selectPartButton = new Button();
    this.catalogueLabel = new Label();
    this.catalogue = new TextBox();
    this.categoryLabel = new Label();
    this.categoryCombo = new ComboBox();
    this.quantityLabel = new Label();
    this.quantity = new TextBox();
    this.failureRateLabel = new Label();
    this.failureRate = new TextBox();
    this.parametersTab = new TabPage();
    this.parametersGrid = new DataGridView();
    this.parameterColumn = new DataGridViewTextBoxColumn();
    this.valueColumn = new DataGridViewTextBoxColumn();
    this.tabControl.SuspendLayout();
    this.generalTab.SuspendLayout();
    this.parametersTab.SuspendLayout();
    ((ISupportInitialize) this.parametersGrid).BeginInit();
    this.SuspendLayout();
    this.cancel.DialogResult = DialogResult.Cancel;
    this.cancel.Location = new Point(465, 339);
    this.cancel.Name = "cancel";
    this.cancel.Size = new Size(75, 23);
    this.cancel.TabIndex = 3;
    this.cancel.Text = "Cancel";
    this.cancel.UseVisualStyleBackColor = true;
    this.ok.Location = new Point(384, 339);
    this.ok.Name = "ok";
    this.ok.Size = new Size(75, 23);
    this.ok.TabIndex = 2;
    this.ok.Text = "OK";
    this.ok.UseVisualStyleBackColor = true;
    this.ok.Click += new EventHandler(this.ok_Click);
    this.tabControl.Controls.Add((Control) this.generalTab);
    this.tabControl.Controls.Add((Control) this.parametersTab);
    this.tabControl.Location = new Point(12, 12);
    this.tabControl.Name = "tabControl";
    this.tabControl.SelectedIndex = 0;
    this.tabControl.Size = new Size(528, 321);
    this.tabControl.TabIndex = 1;
    this.generalTab.Controls.Add((Control) this.idLabel);
    this.generalTab.Controls.Add((Control) this.id);
    this.generalTab.Controls.Add((Control) this.descriptionLabel);
    this.generalTab.Controls.Add((Control) this.description);
    this.generalTab.Controls.Add((Control) this.partNumberLabel);
    this.generalTab.Controls.Add((Control) this.partNumber);
    this.generalTab.Controls.Add((Control) this.selectPartButton);
    this.generalTab.Controls.Add((Control) this.catalogueLabel);
    this.generalTab.Controls.Add((Control) this.catalogue);
    this.generalTab.Controls.Add((Control) this.categoryLabel);
    this.generalTab.Controls.Add((Control) this.categoryCombo);
    this.generalTab.Controls.Add((Control) this.quantityLabel);
    this.generalTab.Controls.Add((Control) this.quantity);
    this.generalTab.Controls.Add((Control) this.failureRateLabel);
    this.generalTab.Controls.Add((Control) this.failureRate);
    this.generalTab.Location = new Point(4, 22);
    this.generalTab.Name = "generalTab";
    this.generalTab.Padding = new Padding(3);
    this.generalTab.Size = new Size(520, 295);
    this.generalTab.TabIndex = 0;
    this.generalTab.Text = "General";
    this.generalTab.UseVisualStyleBackColor = true;
    this.idLabel.Location = new Point(5, 17);
    this.idLabel.Name = "idLabel";
    this.idLabel.Size = new Size(120, 13);
    this.idLabel.TabIndex = 0;
    this.idLabel.Text = "ID:";
    this.idLabel.TextAlign = ContentAlignment.TopRight;
    this.id.Location = new Point(131, 14);
    this.id.Name = "id";
    this.id.Size = new Size(160, 20);
    this.id.TabIndex = 1;
    this.descriptionLabel.Location = new Point(5, 43);
    this.descriptionLabel.Name = "descriptionLabel";
    this.descriptionLabel.Size = new Size(120, 13);
    this.descriptionLabel.TabIndex = 2;
    this.descriptionLabel.Text = "Description:";
    this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
    this.description.Location = new Point(131, 40);
    this.description.Multiline = true;
    this.description.Name = "description";
    this.description.Size = new Size(370, 46);
    this.description.TabIndex = 3;
    this.partNumberLabel.Location = new Point(5, 95);
    this.partNumberLabel.Name = "partNumberLabel";
    this.partNumberLabel.Size = new Size(120, 13);
    this.partNumberLabel.TabIndex = 4;
    this.partNumberLabel.Text = "Part number:";
    this.partNumberLabel.TextAlign = ContentAlignment.TopRight;
    this.partNumber.Location = new Point(131, 92);
    this.partNumber.Name = "partNumber";
    this.partNumber.Size = new Size(240, 20);
    this.partNumber.TabIndex = 5;
    this.selectPartButton.Location = new Point(377, 90);
    this.selectPartButton.Name = "selectPartButton";
    this.selectPartButton.Size = new Size(75, 23);
    this.selectPartButton.TabIndex = 6;
    this.selectPartButton.Text = "Part...";
    this.selectPartButton.UseVisualStyleBackColor = true;
    this.selectPartButton.Click += new EventHandler(this.selectPartButton_Click);
    this.catalogueLabel.Location = new Point(5, 121);
    this.catalogueLabel.Name = "catalogueLabel";
    this.catalogueLabel.Size = new Size(120, 13);
    this.catalogueLabel.TabIndex = 6;
    this.catalogueLabel.Text = "Standard:";
    this.catalogueLabel.TextAlign = ContentAlignment.TopRight;
    this.catalogue.Location = new Point(131, 118);
    this.catalogue.Name = "catalogue";
    this.catalogue.ReadOnly = true;
    this.catalogue.Size = new Size(240, 20);
    this.catalogue.TabIndex = 7;
    this.catalogue.TabStop = false;
    this.categoryLabel.Location = new Point(5, 147);
    this.categoryLabel.Name = "categoryLabel";
    this.categoryLabel.Size = new Size(120, 13);
    this.categoryLabel.TabIndex = 8;
    this.categoryLabel.Text = "Category:";
    this.categoryLabel.TextAlign = ContentAlignment.TopRight;
    this.categoryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.categoryCombo.FormattingEnabled = true;
    this.categoryCombo.Location = new Point(131, 144);
    this.categoryCombo.Name = "categoryCombo";
    this.categoryCombo.Size = new Size(240, 21);
    this.categoryCombo.TabIndex = 9;
    this.categoryCombo.SelectedIndexChanged += new EventHandler(this.categoryCombo_SelectedIndexChanged);
    this.quantityLabel.Location = new Point(5, 174);
    this.quantityLabel.Name = "quantityLabel";
    this.quantityLabel.Size = new Size(120, 13);
    this.quantityLabel.TabIndex = 10;
    this.quantityLabel.Text = "Quantity:";
    this.quantityLabel.TextAlign = ContentAlignment.TopRight;
    this.quantity.Location = new Point(131, 171);
    this.quantity.Name = "quantity";
    this.quantity.Size = new Size(80, 20);
    this.quantity.TabIndex = 11;
    this.failureRateLabel.Location = new Point(5, 200);
    this.failureRateLabel.Name = "failureRateLabel";
    this.failureRateLabel.Size = new Size(120, 13);
    this.failureRateLabel.TabIndex = 12;
    this.failureRateLabel.Text = "Failure rate:";
    this.failureRateLabel.TextAlign = ContentAlignment.TopRight;
    this.failureRate.Location = new Point(131, 197);
    this.failureRate.Name = "failureRate";
    this.failureRate.ReadOnly = true;
    this.failureRate.Size = new Size(160, 20);
    this.failureRate.TabIndex = 13;
    this.failureRate.TabStop = false;
    this.parametersTab.Controls.Add((Control) this.parametersGrid);
    this.parametersTab.Location = new Point(4, 22);
    this.parametersTab.Name = "parametersTab";
    this.parametersTab.Padding = new Padding(3);
    this.parametersTab.Size = new Size(520, 295);
    this.parametersTab.TabIndex = 1;
    this.parametersTab.Text = "Parameters";
    this.parametersTab.UseVisualStyleBackColor = true;
    this.parametersGrid.AllowUserToAddRows = false;
    this.parametersGrid.AllowUserToDeleteRows = false;
    this.parametersGrid.AllowUserToResizeRows = false;
    this.parametersGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.parametersGrid.Columns.AddRange(new DataGridViewColumn[2]
    {
      (DataGridViewColumn) this.parameterColumn,
      (DataGridViewColumn) this.valueColumn
    });
    this.parametersGrid.Dock = DockStyle.Fill;
    this.parametersGrid.EditMode = DataGridViewEditMode.EditOnEnter;
    this.parametersGrid.Location = new Point(3, 3);
    this.parametersGrid.Name = "parametersGrid";
    this.parametersGrid.RowHeadersVisible = false;
    this.parametersGrid.Size = new Size(514, 289);
    this.parametersGrid.TabIndex = 0;
    this.parameterColumn.HeaderText = "Parameter";
    this.parameterColumn.Name = "parameterColumn";
    this.parameterColumn.ReadOnly = true;
    this.parameterColumn.Width = 300;
    this.valueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
    this.valueColumn.HeaderText = "Value";
    this.valueColumn.Name = "valueColumn";
    this.AcceptButton = (IButtonControl) this.ok;
    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.CancelButton = (IButtonControl) this.cancel;
    this.ClientSize = new Size(556, 373);
    this.Controls.Add((Control) this.cancel);
    this.Controls.Add((Control) this.ok);
    this.Controls.Add((Control) this.tabControl);
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.HelpButton = true;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "PDBlockForm";
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = "Prediction Block Properties";
    this.HelpButtonClicked += new CancelEventHandler(this.PDBlockForm_HelpButtonClicked);
    this.Load += new EventHandler(this.PDBlockForm_Load);
    this.HelpRequested += new HelpEventHandler(this.PDBlockForm_HelpRequested);
    this.tabControl.ResumeLayout(false);
    this.generalTab.ResumeLayout(false);
    this.generalTab.PerformLayout();
    this.parametersTab.ResumeLayout(false);
    ((ISupportInitialize) this.parametersGrid).EndInit();
    this.ResumeLayout(false);
  }
}
