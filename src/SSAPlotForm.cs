/*
 * A modal options dialog that edits plot settings for two tabs, kept as flags, a value count and a
 * selected function index on the FaultTreeModel passed in. On load, UpdateControls(0) fills every
 * control from that model and then the starting tab is chosen. OK copies the check boxes and the
 * count back to the model and closes only if CanCheckIn returns true. The function choice takes a
 * different path: the combo box and the picker button write it to the model as soon as it changes.
 * The function names themselves come from StartupManager's current project, not from the passed
 * model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class SSAPlotForm : Form
{
	/// <summary>
	/// Chooses which tab the Load handler selects first. Any other value falls back to the
	/// criticality matrix tab.
	/// </summary>
	public enum PlotTab
	{
		CriticalityMatrix,
		Contribution
	}

	private FaultTreeModel model;

	/// <summary>
	/// Public, so a caller can change it after construction. It is read only once, in the Load
	/// handler.
	/// </summary>
	public PlotTab StartTab;

	/// <summary>
	/// Setting the function combo's SelectedIndex during a refresh still raises its change handler.
	/// That handler looks the selected name up again and writes the result to SyncFailures.
	/// </summary>
	private bool updating;

	private IContainer components;

	private TabControl tabControl;

	private TabPage criticalityMatrixTab;

	private CheckBox criticalityMatrixLogScale;

	private CheckBox criticalityMatrixReverse;

	private CheckBox criticalityMatrixShowGrid;

	private Button cancel;

	private Button ok;

	private TabPage contributionTab;

	private CheckBox contributionFunctionByTreeSelection;

	private Button contributionFunctionButton;

	private Label contributionFunctionLabel;

	private ComboBox contributionFunction;

	private CheckBox contributionLogScale;

	private CheckBox contributionShowGrid;

	private TextBox contributionNoValues;

	private Label label8;

	private ImageList buttonImageList;

	private ToolTip toolTip;

	public SSAPlotForm(FaultTreeModel plotModel, PlotTab tab)
	{
		InitializeComponent();
		Service.SetFormLanguage(this, bWithControls: false);
		model = plotModel;
		StartTab = tab;
	}

	private void SSAPlotForm_Load(object sender, EventArgs e)
	{
		// Controls are filled before a tab is selected, so both tabs already hold model values
		// when the dialog appears.
		UpdateControls(0);
		if (StartTab == PlotTab.CriticalityMatrix)
		{
			tabControl.SelectedTab = criticalityMatrixTab;
		}
		else if (StartTab == PlotTab.Contribution)
		{
			tabControl.SelectedTab = contributionTab;
		}
		else
		{
			tabControl.SelectedTab = criticalityMatrixTab;
		}
	}

	/// <summary>
	/// Refreshes controls from the model; section 0 refreshes every group, and 1, 6, 10, 11 or 16
	/// refresh just one of them.
	/// </summary>
	private void UpdateControls(int section)
	{
		// Set while controls are being filled from the model.
		updating = true;
		if (section == 0 || section == 1)
		{
			// The model's Sync fields pair with check boxes whose names differ from them. ok_Click
			// repeats the same pairing, so a change to one place must be made in the other too.
			contributionShowGrid.Checked = model.SyncApproved;
			contributionLogScale.Checked = model.SyncRejected;
			// The count is shown as formatted text and read back with ValueConverter.ParseInt in
			// ok_Click.
			contributionNoValues.Text = ValueConverter.FormatInteger(model.SyncAttempts);
		}
		if (section == 0 || section == 6)
		{
			criticalityMatrixShowGrid.Checked = model.SyncHasConflicts;
			criticalityMatrixLogScale.Checked = model.SyncNeedsReview;
			criticalityMatrixReverse.Checked = model.SyncReviewed;
		}
		if (section == 0 || section == 10)
		{
			// Names are listed from the current project, while the index they map to is stored on
			// the dialog's own model.
			FaultTreeModel current = StartupManager.GetCurrentProject();
			contributionFunction.BeginUpdate();
			contributionFunction.Items.Clear();
			contributionFunction.Items.Add(ValueConverter.GetSystemLabel());
			// Entries are the system label followed by every input's name; the combo is sorted, so
			// list position does not match input index.
			for (int i = 0; i < current.SsaFunctionCount(); i++)
			{
				ModelNodeData input = current.GetSsaFunction(i);
				contributionFunction.Items.Add(input.ModelName);
			}
			int num = -1;
			// A value of -1 in SyncFailures stands for the system entry rather than an input.
			if (model.SyncFailures == -1)
			{
				num = contributionFunction.FindStringExact(ValueConverter.GetSystemLabel());
			}
			else
			{
				ModelNodeData selected = current.GetSsaFunction(model.SyncFailures);
				num = contributionFunction.FindStringExact(selected.ModelName);
			}
			// Search is by exact text because sorting moves items; if no entry matches, -1 leaves
			// the combo with nothing selected.
			contributionFunction.SelectedIndex = num;
			contributionFunction.EndUpdate();
		}
		if (section == 0 || section == 11)
		{
			contributionFunctionByTreeSelection.Checked = model.SyncStalled;
		}
		if (section == 0 || section == 16)
		{
			toolTip.SetToolTip(contributionFunctionButton, Translator.Translate("Select a block"));
		}
		updating = false;
	}

	private void ok_Click(object sender, EventArgs e)
	{
		// These writes mirror the pairs loaded in UpdateControls sections 1, 6 and 11.
		model.SyncApproved = contributionShowGrid.Checked;
		model.SyncRejected = contributionLogScale.Checked;
		model.SyncAttempts = ValueConverter.ParseInt(contributionNoValues.Text);
		model.SyncHasConflicts = criticalityMatrixShowGrid.Checked;
		model.SyncNeedsReview = criticalityMatrixLogScale.Checked;
		model.SyncReviewed = criticalityMatrixReverse.Checked;
		model.SyncStalled = contributionFunctionByTreeSelection.Checked;
		// The dialog closes with OK only when CanCheckIn succeeds; otherwise it stays open,
		// although the values above are already written to the model.
		if (model.CanCheckIn())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	/// <summary>
	/// Opens the project's object picker seeded with the current block and takes the result only if
	/// it is a block that differs from the current one.
	/// </summary>
	private void contributionFunctionButton_Click(object sender, EventArgs e)
	{
		FaultTreeModel current = StartupManager.GetCurrentProject();
		// The picker opens with the stored block index. Its result is ignored when its kind is not
		// FMBLOCK or when it names the block already stored, so an unchanged pick causes no
		// rebuild.
		ObjectSlot slot = current.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, current, model.SyncFailures, -1, -1));
		if (slot.Kind == FaultTreeModel.ObjectType.FMBLOCK && model.SyncFailures != slot.Index)
		{
			model.SyncFailures = slot.Index;
			// Only the function list is rebuilt; the other sections keep their values.
			UpdateControls(10);
		}
	}

	/// <summary>
	/// Maps the chosen name back to an input index through FindSsaFunctionIndex; with no selection an
	/// empty name is looked up.
	/// </summary>
	private void contributionFunction_SelectedIndexChanged(object sender, EventArgs e)
	{
		FaultTreeModel current = StartupManager.GetCurrentProject();
		string text = "";
		if (contributionFunction.SelectedIndex >= 0)
		{
			text = (string)contributionFunction.Items[contributionFunction.SelectedIndex];
		}
		// The combo holds names rather than indices, so the index is recovered by looking the name
		// up in the current project.
		int num = current.FindSsaFunctionIndex(text);
		// The selection is written to the model at once, not on OK, so Cancel does not undo it.
		if (num != model.SyncFailures)
		{
			model.SyncFailures = num;
		}
	}

	private void SSAPlotForm_HelpRequested(object sender, HelpEventArgs e)
	{
		// The F1 help request and the caption help button open the same page.
		HelpLauncher.ShowHelp("Safety_Assessment_Overview.htm");
	}

	private void SSAPlotForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event prevents the help-button cursor mode and opens the help page
		// instead.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Safety_Assessment_Overview.htm");
	}

	/// <summary>
	/// The components container owns the image list and tooltip, so disposing it releases both.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds and lays out all controls and attaches every event handler, including Load, OK, the
	/// function combo and the picker button. The picker button shows image 0 from an image list
	/// loaded from the form's resources.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SSAPlotForm));
		tabControl = new TabControl();
		criticalityMatrixTab = new TabPage();
		criticalityMatrixLogScale = new CheckBox();
		criticalityMatrixReverse = new CheckBox();
		criticalityMatrixShowGrid = new CheckBox();
		contributionTab = new TabPage();
		contributionFunctionByTreeSelection = new CheckBox();
		contributionFunctionButton = new Button();
		buttonImageList = new ImageList(components);
		contributionFunctionLabel = new Label();
		contributionFunction = new ComboBox();
		contributionLogScale = new CheckBox();
		contributionShowGrid = new CheckBox();
		contributionNoValues = new TextBox();
		label8 = new Label();
		cancel = new Button();
		ok = new Button();
		toolTip = new ToolTip(components);
		tabControl.SuspendLayout();
		criticalityMatrixTab.SuspendLayout();
		contributionTab.SuspendLayout();
		SuspendLayout();
		tabControl.Controls.Add(criticalityMatrixTab);
		tabControl.Controls.Add(contributionTab);
		tabControl.Location = new System.Drawing.Point(12, 12);
		tabControl.Name = "tabControl";
		tabControl.SelectedIndex = 0;
		tabControl.Size = new System.Drawing.Size(470, 288);
		tabControl.TabIndex = 3;
		criticalityMatrixTab.Controls.Add(criticalityMatrixLogScale);
		criticalityMatrixTab.Controls.Add(criticalityMatrixReverse);
		criticalityMatrixTab.Controls.Add(criticalityMatrixShowGrid);
		criticalityMatrixTab.Location = new System.Drawing.Point(4, 22);
		criticalityMatrixTab.Name = "criticalityMatrixTab";
		criticalityMatrixTab.Size = new System.Drawing.Size(462, 262);
		criticalityMatrixTab.TabIndex = 2;
		criticalityMatrixTab.Text = "Criticality Matrix";
		criticalityMatrixTab.UseVisualStyleBackColor = true;
		criticalityMatrixLogScale.AutoSize = true;
		criticalityMatrixLogScale.Location = new System.Drawing.Point(179, 92);
		criticalityMatrixLogScale.Name = "criticalityMatrixLogScale";
		criticalityMatrixLogScale.Size = new System.Drawing.Size(72, 17);
		criticalityMatrixLogScale.TabIndex = 1;
		criticalityMatrixLogScale.Text = "Log scale";
		criticalityMatrixLogScale.UseVisualStyleBackColor = true;
		criticalityMatrixReverse.AutoSize = true;
		criticalityMatrixReverse.Location = new System.Drawing.Point(179, 115);
		criticalityMatrixReverse.Name = "criticalityMatrixReverse";
		criticalityMatrixReverse.Size = new System.Drawing.Size(93, 17);
		criticalityMatrixReverse.TabIndex = 2;
		criticalityMatrixReverse.Text = "Reverse order";
		criticalityMatrixReverse.UseVisualStyleBackColor = true;
		criticalityMatrixShowGrid.AutoSize = true;
		criticalityMatrixShowGrid.Location = new System.Drawing.Point(179, 69);
		criticalityMatrixShowGrid.Name = "criticalityMatrixShowGrid";
		criticalityMatrixShowGrid.Size = new System.Drawing.Size(73, 17);
		criticalityMatrixShowGrid.TabIndex = 0;
		criticalityMatrixShowGrid.Text = "Show grid";
		criticalityMatrixShowGrid.UseVisualStyleBackColor = true;
		contributionTab.Controls.Add(contributionFunctionByTreeSelection);
		contributionTab.Controls.Add(contributionFunctionButton);
		contributionTab.Controls.Add(contributionFunctionLabel);
		contributionTab.Controls.Add(contributionFunction);
		contributionTab.Controls.Add(contributionLogScale);
		contributionTab.Controls.Add(contributionShowGrid);
		contributionTab.Controls.Add(contributionNoValues);
		contributionTab.Controls.Add(label8);
		contributionTab.Location = new System.Drawing.Point(4, 22);
		contributionTab.Name = "contributionTab";
		contributionTab.Size = new System.Drawing.Size(462, 262);
		contributionTab.TabIndex = 3;
		contributionTab.Text = "Contribution";
		contributionTab.UseVisualStyleBackColor = true;
		contributionFunctionByTreeSelection.AutoSize = true;
		contributionFunctionByTreeSelection.Location = new System.Drawing.Point(107, 77);
		contributionFunctionByTreeSelection.Name = "contributionFunctionByTreeSelection";
		contributionFunctionByTreeSelection.Size = new System.Drawing.Size(186, 17);
		contributionFunctionByTreeSelection.TabIndex = 225;
		contributionFunctionByTreeSelection.Text = "Set block by tree control selection";
		contributionFunctionByTreeSelection.UseVisualStyleBackColor = true;
		contributionFunctionButton.Cursor = Cursors.Default;
		contributionFunctionButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		contributionFunctionButton.FlatAppearance.BorderSize = 0;
		contributionFunctionButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		contributionFunctionButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		contributionFunctionButton.FlatStyle = FlatStyle.Flat;
		contributionFunctionButton.ForeColor = System.Drawing.SystemColors.ControlText;
		contributionFunctionButton.ImageIndex = 0;
		contributionFunctionButton.ImageList = buttonImageList;
		contributionFunctionButton.Location = new System.Drawing.Point(428, 50);
		contributionFunctionButton.Margin = new Padding(0);
		contributionFunctionButton.Name = "contributionFunctionButton";
		contributionFunctionButton.Size = new System.Drawing.Size(22, 21);
		contributionFunctionButton.TabIndex = 224;
		contributionFunctionButton.UseVisualStyleBackColor = true;
		contributionFunctionButton.Click += contributionFunctionButton_Click;
		buttonImageList.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("buttonImageList.ImageStream");
		buttonImageList.TransparentColor = System.Drawing.Color.White;
		buttonImageList.Images.SetKeyName(0, "Find.bmp");
		buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
		buttonImageList.Images.SetKeyName(2, "Edit.bmp");
		buttonImageList.Images.SetKeyName(3, "Delete.bmp");
		contributionFunctionLabel.Location = new System.Drawing.Point(12, 54);
		contributionFunctionLabel.Name = "contributionFunctionLabel";
		contributionFunctionLabel.Size = new System.Drawing.Size(93, 13);
		contributionFunctionLabel.TabIndex = 231;
		contributionFunctionLabel.Text = "Function:";
		contributionFunctionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		contributionFunction.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
		contributionFunction.DropDownStyle = ComboBoxStyle.DropDownList;
		contributionFunction.FormattingEnabled = true;
		contributionFunction.Location = new System.Drawing.Point(107, 50);
		contributionFunction.MaxDropDownItems = 16;
		contributionFunction.Name = "contributionFunction";
		contributionFunction.Size = new System.Drawing.Size(318, 21);
		contributionFunction.Sorted = true;
		contributionFunction.TabIndex = 223;
		contributionFunction.SelectedIndexChanged += contributionFunction_SelectedIndexChanged;
		contributionLogScale.AutoSize = true;
		contributionLogScale.Location = new System.Drawing.Point(191, 156);
		contributionLogScale.Name = "contributionLogScale";
		contributionLogScale.Size = new System.Drawing.Size(72, 17);
		contributionLogScale.TabIndex = 228;
		contributionLogScale.Text = "Log scale";
		contributionLogScale.UseVisualStyleBackColor = true;
		contributionShowGrid.AutoSize = true;
		contributionShowGrid.Location = new System.Drawing.Point(191, 135);
		contributionShowGrid.Name = "contributionShowGrid";
		contributionShowGrid.Size = new System.Drawing.Size(73, 17);
		contributionShowGrid.TabIndex = 227;
		contributionShowGrid.Text = "Show grid";
		contributionShowGrid.UseVisualStyleBackColor = true;
		contributionNoValues.Location = new System.Drawing.Point(191, 219);
		contributionNoValues.Name = "contributionNoValues";
		contributionNoValues.Size = new System.Drawing.Size(59, 20);
		contributionNoValues.TabIndex = 229;
		label8.Location = new System.Drawing.Point(12, 222);
		label8.Name = "label8";
		label8.Size = new System.Drawing.Size(176, 13);
		label8.TabIndex = 230;
		label8.Text = "Max. no. number of values:";
		label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
		cancel.DialogResult = DialogResult.Cancel;
		cancel.Location = new System.Drawing.Point(407, 306);
		cancel.Name = "cancel";
		cancel.Size = new System.Drawing.Size(75, 23);
		cancel.TabIndex = 5;
		cancel.Text = "Cancel";
		cancel.UseVisualStyleBackColor = true;
		ok.Location = new System.Drawing.Point(326, 306);
		ok.Name = "ok";
		ok.Size = new System.Drawing.Size(75, 23);
		ok.TabIndex = 4;
		ok.Text = "OK";
		ok.UseVisualStyleBackColor = true;
		ok.Click += ok_Click;
		toolTip.ShowAlways = true;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(494, 338);
		base.Controls.Add(tabControl);
		base.Controls.Add(cancel);
		base.Controls.Add(ok);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "SSAPlotForm";
		base.ShowIcon = false;
		base.StartPosition = FormStartPosition.CenterParent;
		Text = "Plot Options";
		base.HelpButtonClicked += SSAPlotForm_HelpButtonClicked;
		base.Load += SSAPlotForm_Load;
		base.HelpRequested += SSAPlotForm_HelpRequested;
		tabControl.ResumeLayout(performLayout: false);
		criticalityMatrixTab.ResumeLayout(performLayout: false);
		criticalityMatrixTab.PerformLayout();
		contributionTab.ResumeLayout(performLayout: false);
		contributionTab.PerformLayout();
		ResumeLayout(performLayout: false);
	}
}
