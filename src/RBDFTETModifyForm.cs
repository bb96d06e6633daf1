/*
 * Shows a dialog where the user picks failure models, generic parameters, primary events or RBD
 * blocks from a list and overwrites one interval-type value on all selected rows at once. The form
 * is built with a model, a scope slot and a ModifyMode. On Load, RefreshView marks which model
 * objects fall inside the scope by setting 0/1 flags on them (Priority, Decimals, Weight, Margin).
 * It then lists the flagged objects whose failure model kind carries the value for the chosen
 * mode. Each list row keeps an ObjectSlot in its Tag, and Apply reads those slots to write the new
 * value back, records one undo step, recalculates groups and reloads the list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


/// <summary>
/// Keeps the model, scope and mode for its whole lifetime, and writes every change straight into
/// that model.
/// </summary>
internal class RBDFTETModifyForm : System.Windows.Forms.Form
{
	/// <summary>
	/// Chooses which setting is shown and edited. TestInterval maps to Settings.Tau, TimeAtRisk to
	/// Settings.TestInterval, OverhaulInterval to Settings.Duration and FunctionTestInterval to
	/// Settings.FaultTau, both in RefreshView and in applyButton_Click.
	/// </summary>
	public enum ModifyMode
	{
		TestInterval  = 0,
		TimeAtRisk  = 1,
		OverhaulInterval  = 2,
		FunctionTestInterval  = 3
	}

	/// <summary>
	/// Model whose objects are listed and edited; RefreshView also writes the listing flags into
	/// its objects.
	/// </summary>
	private FaultTreeModel model;

	/// <summary>
	/// Scope of the edit: its Kind, and whether its Index is -1, decide which objects RefreshView
	/// flags for listing.
	/// </summary>
	private ObjectSlot slot;

	/// <summary>
	/// Fixed at construction and read by both RefreshView and applyButton_Click to pick the column
	/// header, the label, the eligible model kinds and the target setting.
	/// </summary>
	private RBDFTETModifyForm.ModifyMode mode;

	private IContainer components;

	private ListView list;

	private ColumnHeader idColumn;

	private ColumnHeader descriptionColumn;

	private Button cancel;

	private Button applyButton;

	private ColumnHeader valueColumn;

	/// <summary>
	/// Free text that ValueConverter.ParseDouble reads when Apply is clicked.
	/// </summary>
	private TextBox newInterval;

	private Label newIntervalLabel;

	private RichTextBox richTextBox2;

	/// <summary>
	/// The fields are assigned after InitializeComponent and the language call. This is in time
	/// because RefreshView only runs from the Load event.
	/// </summary>
	public RBDFTETModifyForm(FaultTreeModel model, ObjectSlot slot, RBDFTETModifyForm.ModifyMode mode)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.model = model;
		this.slot = slot;
		this.mode = mode;
	}
	
	/// <summary>
	/// Part 0 fills both the list and the label below it.
	/// </summary>
	private void RBDFTETModifyForm_Load(object sender, System.EventArgs e)
	{
		RefreshView(0);
	}
	
	/// <summary>
	/// Rebuilds the dialog content. Part 0 does both halves, part 1 only the list (including the
	/// flag marking) and part 2 only the value label; any other number changes nothing.
	/// </summary>
	private void RefreshView(int part)
	{
		// The scope branches below set the flags that the listing loops read afterwards. Priority
		// marks failure models, Decimals generic parameters, Weight primary events and Margin RBD
		// blocks, and a value of 1 means the object is eligible for the list.
		if (part == 0 || part == 1)
		{
			// Whole generic data scope: only unconditional failure models and every generic
			// parameter are flagged, while all events and blocks are cleared.
			if (slot.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP && slot.Index == -1)
			{
				for (int i = 0; i < model.FailureModelCount(); i++)
				{
					RuleGroup group = model.GetFailureModel(i);
					if (group.IsUnconditional)
					{
						group.Priority = 1;
					}
					else
					{
						group.Priority = 0;
					}
				}
				for (int i = 0; i < model.GenericParameterCount(); i++)
				{
					ReliabilityParameter parameter = model.GetGenericParameter(i);
					parameter.Decimals = 1;
				}
				for (int i = 0; i < model.PrimaryEventCount(); i++)
				{
					EventData eventData = model.GetPrimaryEvent(i);
					eventData.Weight = 0;
				}
				for (int i = 0; i < model.RbdBlockCount(); i++)
				{
					ComponentRecord block = model.GetRbdBlock(i);
					block.Margin = 0;
				}
			}
			else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP && slot.Index == -1)
			{
				// Whole primary event scope: only primary events are flagged, so every row comes
				// from the event loop and shows its parent failure model's value.
				for (int i = 0; i < model.FailureModelCount(); i++)
				{
					RuleGroup group = model.GetFailureModel(i);
					group.Priority = 0;
				}
				for (int i = 0; i < model.GenericParameterCount(); i++)
				{
					ReliabilityParameter parameter = model.GetGenericParameter(i);
					parameter.Decimals = 0;
				}
				for (int i = 0; i < model.PrimaryEventCount(); i++)
				{
					EventData eventData = model.GetPrimaryEvent(i);
					eventData.Weight = 1;
				}
				for (int i = 0; i < model.RbdBlockCount(); i++)
				{
					ComponentRecord block = model.GetRbdBlock(i);
					block.Margin = 0;
				}
			}
			else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP && slot.Index != -1)
			{
				// With one primary event group as scope, ValidateItem runs first. Only events are
				// flagged, and an event counts if one of its child links points to a group whose
				// ImageIndex is 1. Events that don't match have their Weight set back to 0.
				model.ValidateItem(slot);
				for (int i = 0; i < model.FailureModelCount(); i++)
				{
					RuleGroup group = model.GetFailureModel(i);
					group.Priority = 0;
				}
				for (int i = 0; i < model.GenericParameterCount(); i++)
				{
					ReliabilityParameter parameter = model.GetGenericParameter(i);
					parameter.Decimals = 0;
				}
				for (int i = 0; i < model.PrimaryEventCount(); i++)
				{
					EventData eventData = model.GetPrimaryEvent(i);
					eventData.Weight = 0;
					// Several matching links just set 1 again, because the loop has no early exit.
					for (int j = 0; j < eventData.ChildCount(); j++)
					{
						EventLink link = eventData.GetChild(j);
						// link.Index is used as a position in the primary event group list, not in
						// the event list.
						TreeItem2 eventGroup = model.GetPrimaryEventGroup(link.Index);
						if (eventGroup.ImageIndex == 1)
						{
							eventData.Weight = 1;
						}
					}
				}
				for (int i = 0; i < model.RbdBlockCount(); i++)
				{
					ComponentRecord block = model.GetRbdBlock(i);
					block.Margin = 0;
				}
			}
			else if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK && slot.Index == -1)
			{
				// Whole RBD scope: only blocks are flagged, so every row comes from the block
				// loop.
				for (int i = 0; i < model.FailureModelCount(); i++)
				{
					RuleGroup group = model.GetFailureModel(i);
					group.Priority = 0;
				}
				for (int i = 0; i < model.GenericParameterCount(); i++)
				{
					ReliabilityParameter parameter = model.GetGenericParameter(i);
					parameter.Decimals = 0;
				}
				for (int i = 0; i < model.PrimaryEventCount(); i++)
				{
					EventData eventData = model.GetPrimaryEvent(i);
					eventData.Weight = 0;
				}
				for (int i = 0; i < model.RbdBlockCount(); i++)
				{
					ComponentRecord block = model.GetRbdBlock(i);
					block.Margin = 1;
				}
			}
			else
			{
				// No flag is reset in this branch, so the listing reads whatever values the flags
				// hold after ValidateItem(slot).
				model.ValidateItem(slot);
			}
			// BeginUpdate and EndUpdate batch the row additions so the ListView redraws once.
			// Clear drops the old rows and their selection.
			this.list.BeginUpdate();
			this.list.Items.Clear();
			// Column 2 is the value column; its designer text is replaced here with the name of
			// the edited setting.
			if (this.mode == RBDFTETModifyForm.ModifyMode.TestInterval)
			{
				this.list.Columns[2].Text = Translator.Translate("Test Interval");
			}
			else if (this.mode == RBDFTETModifyForm.ModifyMode.OverhaulInterval)
			{
				this.list.Columns[2].Text = Translator.Translate("Overhaul Interval");
			}
			else if (this.mode == RBDFTETModifyForm.ModifyMode.FunctionTestInterval)
			{
				this.list.Columns[2].Text = Translator.Translate("Function Test Interval");
			}
			else
			{
				this.list.Columns[2].Text = Translator.Translate("Time at Risk");
			}
			for (int i = 0; i < model.FailureModelCount(); i++)
			{
				RuleGroup failureModel = model.GetFailureModel(i);
				// A failure model is listed only when it is flagged and its kind has the setting
				// for the mode. Tau is shown for IEC 61508, IEC 61508 FT, dormant, sequential and
				// Weibull models. Duration and FaultTau are shown only for the two IEC 61508
				// kinds, and TestInterval only for the time-at-risk kind. For example, a flagged
				// Weibull model appears in TestInterval mode but not in OverhaulInterval mode.
				if (failureModel.Priority == 1 && this.mode == RBDFTETModifyForm.ModifyMode.TestInterval)
				{
					if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft || failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant || failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential || failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
					{
						System.Windows.Forms.ListViewItem listViewItem = this.list.Items.Add(failureModel.Name);
						listViewItem.SubItems.Add(failureModel.Comment);
						listViewItem.SubItems.Add(ValueConverter.FormatNumber(failureModel.Settings.Tau));
						// Apply later uses this Tag slot to find the object; the last two
						// arguments are -1, as in every slot built in this method.
						ObjectSlot itemSlot = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, i, -1, -1);
						listViewItem.Tag = itemSlot;
					}
				}
				else if (failureModel.Priority == 1 && this.mode == RBDFTETModifyForm.ModifyMode.OverhaulInterval)
				{
					if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
					{
						System.Windows.Forms.ListViewItem listViewItem2 = this.list.Items.Add(failureModel.Name);
						listViewItem2.SubItems.Add(failureModel.Comment);
						listViewItem2.SubItems.Add(ValueConverter.FormatNumber(failureModel.Settings.Duration));
						ObjectSlot itemSlot2 = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, i, -1, -1);
						listViewItem2.Tag = itemSlot2;
					}
				}
				else if (failureModel.Priority == 1 && this.mode == RBDFTETModifyForm.ModifyMode.FunctionTestInterval)
				{
					if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
					{
						System.Windows.Forms.ListViewItem listViewItem3 = this.list.Items.Add(failureModel.Name);
						listViewItem3.SubItems.Add(failureModel.Comment);
						listViewItem3.SubItems.Add(ValueConverter.FormatNumber(failureModel.Settings.FaultTau));
						ObjectSlot itemSlot3 = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, i, -1, -1);
						listViewItem3.Tag = itemSlot3;
					}
				}
				else if (failureModel.Priority == 1 && this.mode == RBDFTETModifyForm.ModifyMode.TimeAtRisk && failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
				{
					System.Windows.Forms.ListViewItem listViewItem4 = this.list.Items.Add(failureModel.Name);
					listViewItem4.SubItems.Add(failureModel.Comment);
					listViewItem4.SubItems.Add(ValueConverter.FormatNumber(failureModel.Settings.TestInterval));
					ObjectSlot itemSlot4 = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, i, -1, -1);
					listViewItem4.Tag = itemSlot4;
				}
			}
			// Generic parameters appear only in TestInterval and TimeAtRisk modes, and only when
			// their Measure matches the mode. Their own Value is shown and edited.
			for (int i = 0; i < model.GenericParameterCount(); i++)
			{
				ReliabilityParameter parameter = model.GetGenericParameter(i);
				if (parameter.Decimals == 1 && this.mode == RBDFTETModifyForm.ModifyMode.TestInterval)
				{
					if (parameter.Measure == ReliabilityParameter.MeasureType.TestInterval)
					{
						System.Windows.Forms.ListViewItem listViewItem5 = this.list.Items.Add(parameter.Name);
						listViewItem5.SubItems.Add(parameter.Title);
						listViewItem5.SubItems.Add(ValueConverter.FormatNumber(parameter.Value));
						ObjectSlot itemSlot5 = new ObjectSlot(FaultTreeModel.ObjectType.GENERICPARAMETER, model, i, -1, -1);
						listViewItem5.Tag = itemSlot5;
					}
				}
				else if (parameter.Decimals == 1 && this.mode == RBDFTETModifyForm.ModifyMode.TimeAtRisk && parameter.Measure == ReliabilityParameter.MeasureType.TimeAtRisk)
				{
					System.Windows.Forms.ListViewItem listViewItem6 = this.list.Items.Add(parameter.Name);
					listViewItem6.SubItems.Add(parameter.Title);
					listViewItem6.SubItems.Add(ValueConverter.FormatNumber(parameter.Value));
					ObjectSlot itemSlot6 = new ObjectSlot(FaultTreeModel.ObjectType.GENERICPARAMETER, model, i, -1, -1);
					listViewItem6.Tag = itemSlot6;
				}
			}
			// Events are shown by their own name and description, but they display and edit the
			// setting of their parent failure model.
			for (int i = 0; i < model.PrimaryEventCount(); i++)
			{
				EventData eventData = model.GetPrimaryEvent(i);
				// An event whose ParentIndex is -1 has no failure model and is skipped.
				if (eventData.ParentIndex != -1)
				{
					RuleGroup eventModel = model.GetFailureModel(eventData.ParentIndex);
					// Events of unconditional models are skipped; such a model can still appear on
					// its own row in the failure model loop when it is flagged.
					if (!eventModel.IsUnconditional)
					{
						if (eventData.Weight == 1 && this.mode == RBDFTETModifyForm.ModifyMode.TestInterval)
						{
							if (eventModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || eventModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft || eventModel.Settings.Kind == ReliabilityModel.ModelType.Dormant || eventModel.Settings.Kind == ReliabilityModel.ModelType.Sequential || eventModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
							{
								System.Windows.Forms.ListViewItem listViewItem7 = this.list.Items.Add(eventData.Name);
								listViewItem7.SubItems.Add(eventData.Description);
								listViewItem7.SubItems.Add(ValueConverter.FormatNumber(eventModel.Settings.Tau));
								// The Tag points at the parent failure model, so two events that
								// share a model give two rows that edit the same value.
								ObjectSlot itemSlot7 = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, eventData.ParentIndex, -1, -1);
								listViewItem7.Tag = itemSlot7;
							}
						}
						else if (eventData.Weight == 1 && this.mode == RBDFTETModifyForm.ModifyMode.TimeAtRisk)
						{
							if (eventModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
							{
								System.Windows.Forms.ListViewItem listViewItem8 = this.list.Items.Add(eventData.Name);
								listViewItem8.SubItems.Add(eventData.Description);
								listViewItem8.SubItems.Add(ValueConverter.FormatNumber(eventModel.Settings.TestInterval));
								ObjectSlot itemSlot8 = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, eventData.ParentIndex, -1, -1);
								listViewItem8.Tag = itemSlot8;
							}
						}
						else if (eventData.Weight == 1 && this.mode == RBDFTETModifyForm.ModifyMode.OverhaulInterval)
						{
							if (eventModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || eventModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
							{
								System.Windows.Forms.ListViewItem listViewItem9 = this.list.Items.Add(eventData.Name);
								listViewItem9.SubItems.Add(eventData.Description);
								listViewItem9.SubItems.Add(ValueConverter.FormatNumber(eventModel.Settings.Duration));
								ObjectSlot itemSlot9 = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, eventData.ParentIndex, -1, -1);
								listViewItem9.Tag = itemSlot9;
							}
						}
						else if (eventData.Weight == 1 && this.mode == RBDFTETModifyForm.ModifyMode.FunctionTestInterval)
						{
							if (eventModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || eventModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
							{
								System.Windows.Forms.ListViewItem listViewItem10 = this.list.Items.Add(eventData.Name);
								listViewItem10.SubItems.Add(eventData.Description);
								listViewItem10.SubItems.Add(ValueConverter.FormatNumber(eventModel.Settings.FaultTau));
								ObjectSlot itemSlot10 = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, eventData.ParentIndex, -1, -1);
								listViewItem10.Tag = itemSlot10;
							}
						}
					}
				}
			}
			// Blocks follow the same rules as events: block.Index names the failure model, and
			// Margin acts as the flag.
			for (int i = 0; i < model.RbdBlockCount(); i++)
			{
				ComponentRecord block = model.GetRbdBlock(i);
				if (block.Index != -1)
				{
					RuleGroup blockModel = model.GetFailureModel(block.Index);
					if (!blockModel.IsUnconditional)
					{
						if (block.Margin == 1 && this.mode == RBDFTETModifyForm.ModifyMode.TestInterval)
						{
							if (blockModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || blockModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft || blockModel.Settings.Kind == ReliabilityModel.ModelType.Dormant || blockModel.Settings.Kind == ReliabilityModel.ModelType.Sequential || blockModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
							{
								System.Windows.Forms.ListViewItem listViewItem11 = this.list.Items.Add(block.Name);
								listViewItem11.SubItems.Add(block.Title);
								listViewItem11.SubItems.Add(ValueConverter.FormatNumber(blockModel.Settings.Tau));
								ObjectSlot itemSlot11 = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, block.Index, -1, -1);
								listViewItem11.Tag = itemSlot11;
							}
						}
						else if (block.Margin == 1 && this.mode == RBDFTETModifyForm.ModifyMode.OverhaulInterval)
						{
							if (blockModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || blockModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
							{
								System.Windows.Forms.ListViewItem listViewItem12 = this.list.Items.Add(block.Name);
								listViewItem12.SubItems.Add(block.Title);
								listViewItem12.SubItems.Add(ValueConverter.FormatNumber(blockModel.Settings.Duration));
								ObjectSlot itemSlot12 = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, block.Index, -1, -1);
								listViewItem12.Tag = itemSlot12;
							}
						}
						else if (block.Margin == 1 && this.mode == RBDFTETModifyForm.ModifyMode.FunctionTestInterval)
						{
							if (blockModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || blockModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
							{
								System.Windows.Forms.ListViewItem listViewItem13 = this.list.Items.Add(block.Name);
								listViewItem13.SubItems.Add(block.Title);
								listViewItem13.SubItems.Add(ValueConverter.FormatNumber(blockModel.Settings.FaultTau));
								ObjectSlot itemSlot13 = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, block.Index, -1, -1);
								listViewItem13.Tag = itemSlot13;
							}
						}
						else if (block.Margin == 1 && this.mode == RBDFTETModifyForm.ModifyMode.TimeAtRisk && blockModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
						{
							System.Windows.Forms.ListViewItem listViewItem14 = this.list.Items.Add(block.Name);
							listViewItem14.SubItems.Add(block.Title);
							listViewItem14.SubItems.Add(ValueConverter.FormatNumber(blockModel.Settings.TestInterval));
							ObjectSlot itemSlot14 = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, block.Index, -1, -1);
							listViewItem14.Tag = itemSlot14;
						}
					}
				}
			}
			this.list.EndUpdate();
		}
		// Part 2 updates only the label, and each mode returns after setting it, so at most one
		// text is applied.
		if (part == 0 || part == 2)
		{
			if (this.mode == RBDFTETModifyForm.ModifyMode.TestInterval)
			{
				this.newIntervalLabel.Text = Translator.Translate("New test interval") + ":";
				return;
			}
			if (this.mode == RBDFTETModifyForm.ModifyMode.TimeAtRisk)
			{
				this.newIntervalLabel.Text = Translator.Translate("New time at risk") + ":";
				return;
			}
			if (this.mode == RBDFTETModifyForm.ModifyMode.OverhaulInterval)
			{
				this.newIntervalLabel.Text = Translator.Translate("New overhaul interval") + ":";
				return;
			}
			if (this.mode == RBDFTETModifyForm.ModifyMode.FunctionTestInterval)
			{
				this.newIntervalLabel.Text = Translator.Translate("New function test interval") + ":";
			}
		}
	}
	
	/// <summary>
	/// Pressing F1 on the form opens the help page for this dialog.
	/// </summary>
	private void RBDFTETModifyForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("RBDFTET_Modify_Form.htm");
	}
	
	private void RBDFTETModifyForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Cancelling the event stops the form from entering its default context-help mode, so the
		// title-bar help button opens the same page as F1.
		e.Cancel = true;
		HelpLauncher.ShowHelp("RBDFTET_Modify_Form.htm");
	}
	
	/// <summary>
	/// Writes the entered value into the object behind every selected row, then recalculates and
	/// reloads the list. The dialog stays open for further edits.
	/// </summary>
	private void applyButton_Click(object sender, System.EventArgs e)
	{
		// When no row is selected, nothing is parsed or recorded.
		if (this.list.SelectedItems.Count == 0)
		{
			MessageHelper.ShowMessage(this, Translator.Translate("First select one or more items in the list"));
			return;
		}
		double num = ValueConverter.ParseDouble(this.newInterval.Text);
		// Zero is accepted and only negative values are rejected; a rejected value records no undo
		// step.
		if (num < 0.0)
		{
			MessageHelper.ShowMessage(this, Translator.Translate("New value must be >= 0"));
			return;
		}
		// One undo step is recorded for the whole batch, before any value changes, and it is
		// labelled by the mode.
		if (this.mode == RBDFTETModifyForm.ModifyMode.TestInterval)
		{
			this.model.RecordUndoStep(UndoAction.UndoKind.EditValue, Translator.Translate("Test Intervals"));
		}
		else if (this.mode == RBDFTETModifyForm.ModifyMode.TimeAtRisk)
		{
			this.model.RecordUndoStep(UndoAction.UndoKind.EditValue, Translator.Translate("Time at Risk"));
		}
		else if (this.mode == RBDFTETModifyForm.ModifyMode.OverhaulInterval)
		{
			this.model.RecordUndoStep(UndoAction.UndoKind.EditValue, Translator.Translate("Overhaul Intervals"));
		}
		else if (this.mode == RBDFTETModifyForm.ModifyMode.FunctionTestInterval)
		{
			this.model.RecordUndoStep(UndoAction.UndoKind.EditValue, Translator.Translate("Function Test Intervals"));
		}
		for (int i = 0; i < this.list.SelectedItems.Count; i++)
		{
			ObjectSlot itemSlot = (ObjectSlot)this.list.SelectedItems[i].Tag;
			// Rows from events and blocks also carry FAILUREMODEL slots, so they end up here and
			// change their parent model.
			if (itemSlot.Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
			{
				RuleGroup failureModel = this.model.GetFailureModel(itemSlot.Index);
				if (this.mode == RBDFTETModifyForm.ModifyMode.TestInterval)
				{
					failureModel.Settings.Tau = num;
				}
				else if (this.mode == RBDFTETModifyForm.ModifyMode.TimeAtRisk)
				{
					failureModel.Settings.TestInterval = num;
				}
				else if (this.mode == RBDFTETModifyForm.ModifyMode.OverhaulInterval)
				{
					failureModel.Settings.Duration = num;
				}
				else if (this.mode == RBDFTETModifyForm.ModifyMode.FunctionTestInterval)
				{
					failureModel.Settings.FaultTau = num;
				}
			}
			else if (itemSlot.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
			{
				// A generic parameter's Value is set whatever the mode, but such rows only exist
				// in TestInterval and TimeAtRisk modes.
				ReliabilityParameter parameter = this.model.GetGenericParameter(itemSlot.Index);
				parameter.Value = num;
			}
		}
		// Recalculates all groups from the new settings before the list is rebuilt.
		RuleGroup.UpdateAllGroups(this.model);
		// Part 1 reruns the scope flagging and reloads the list with the new values; the label is
		// left as it is.
		RefreshView(1);
	}
	
	/// <summary>
	/// Releases the designer container's components before the base form cleanup runs.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Designer layout: a three-column details list with full-row selection that keeps its
	/// selection visible, a Quit button whose DialogResult of Cancel closes the form when it is
	/// shown as a dialog, and an Apply button that does not close it. The column and label texts
	/// set here are replaced by RefreshView.
	/// </summary>
	private void InitializeComponent()
	{
		this.list = new System.Windows.Forms.ListView();
		this.idColumn = new System.Windows.Forms.ColumnHeader();
		this.descriptionColumn = new System.Windows.Forms.ColumnHeader();
		this.valueColumn = new System.Windows.Forms.ColumnHeader();
		this.cancel = new System.Windows.Forms.Button();
		this.applyButton = new System.Windows.Forms.Button();
		this.newInterval = new System.Windows.Forms.TextBox();
		this.newIntervalLabel = new System.Windows.Forms.Label();
		this.richTextBox2 = new System.Windows.Forms.RichTextBox();
		base.SuspendLayout();
		this.list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
		{
			this.idColumn,
			this.descriptionColumn,
			this.valueColumn
		});
		this.list.FullRowSelect = true;
		this.list.HideSelection = false;
		this.list.Location = new System.Drawing.Point(12, 54);
		this.list.Name = "list";
		this.list.Size = new System.Drawing.Size(451, 208);
		this.list.TabIndex = 3;
		this.list.UseCompatibleStateImageBehavior = false;
		this.list.View = System.Windows.Forms.View.Details;
		this.idColumn.Text = "ID";
		this.idColumn.Width = 120;
		this.descriptionColumn.Text = "Description";
		this.descriptionColumn.Width = 234;
		this.valueColumn.Text = "Test Interval";
		this.valueColumn.Width = 92;
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(389, 268);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 29;
		this.cancel.Text = "Quit";
		this.cancel.UseVisualStyleBackColor = true;
		this.applyButton.Location = new System.Drawing.Point(308, 268);
		this.applyButton.Name = "applyButton";
		this.applyButton.Size = new System.Drawing.Size(75, 23);
		this.applyButton.TabIndex = 30;
		this.applyButton.Text = "Apply";
		this.applyButton.UseVisualStyleBackColor = true;
		this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
		this.newInterval.Location = new System.Drawing.Point(178, 270);
		this.newInterval.Name = "newInterval";
		this.newInterval.Size = new System.Drawing.Size(85, 20);
		this.newInterval.TabIndex = 97;
		this.newIntervalLabel.Location = new System.Drawing.Point(4, 273);
		this.newIntervalLabel.Name = "newIntervalLabel";
		this.newIntervalLabel.Size = new System.Drawing.Size(172, 13);
		this.newIntervalLabel.TabIndex = 98;
		this.newIntervalLabel.Text = "New test interval:";
		this.newIntervalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.richTextBox2.BackColor = System.Drawing.SystemColors.Control;
		this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.richTextBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.richTextBox2.ForeColor = System.Drawing.Color.Navy;
		this.richTextBox2.Location = new System.Drawing.Point(12, 12);
		this.richTextBox2.Name = "richTextBox2";
		this.richTextBox2.Size = new System.Drawing.Size(450, 36);
		this.richTextBox2.TabIndex = 99;
		this.richTextBox2.Text = "Select the failure models and generic parameters you wish to modify in the list. Then enter the value in the text box below the list and select Apply.";
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(474, 302);
		base.Controls.Add(this.richTextBox2);
		base.Controls.Add(this.newInterval);
		base.Controls.Add(this.newIntervalLabel);
		base.Controls.Add(this.applyButton);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.list);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "RBDFTETModifyForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Modify";
		base.Load += new System.EventHandler(this.RBDFTETModifyForm_Load);
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.RBDFTETModifyForm_HelpButtonClicked);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RBDFTETModifyForm_HelpRequested);
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
