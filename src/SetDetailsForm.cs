/*
 * Dialog that lists each operand index of a GroupItem in two columns, an ID and a description. The
 * constructor stores the model, the group and the search mode, and the Load event fills the list.
 * The label formatter depends on whether the mode is SearchMode.Primary. F1 and the title-bar help
 * button open the same help topic.
 */
using Calbezo.Reporting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class SetDetailsForm : Form
{
	private IContainer components;

	private ListView detailsList;

	private Button button1;

	private FaultTreeModel model;

	private bool isUpdating;

	private GroupItem group;

	private AnalysisState.SearchMode searchMode;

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
		this.detailsList = new ListView();
		this.button1 = new Button();
		base.SuspendLayout();
		this.detailsList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.detailsList.FullRowSelect = true;
		this.detailsList.HideSelection = false;
		this.detailsList.Location = new Point(12, 12);
		this.detailsList.MultiSelect = false;
		this.detailsList.Name = "detailsList";
		this.detailsList.Size = new Size(486, 202);
		this.detailsList.TabIndex = 3;
		this.detailsList.UseCompatibleStateImageBehavior = false;
		this.detailsList.View = View.Details;
		this.button1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.button1.DialogResult = DialogResult.Cancel;
		this.button1.Location = new Point(423, 220);
		this.button1.Name = "button1";
		this.button1.Size = new Size(75, 23);
		this.button1.TabIndex = 11;
		this.button1.Text = "Close";
		this.button1.UseVisualStyleBackColor = true;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(510, 250);
		base.Controls.Add(this.button1);
		base.Controls.Add(this.detailsList);
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "SetDetailsForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Details";
		base.Load += new EventHandler(this.SetDetailsForm_Load);
		base.HelpButtonClicked += new CancelEventHandler(this.SetDetailsForm_HelpButtonClicked);
		base.HelpRequested += new HelpEventHandler(this.SetDetailsForm_HelpRequested);
		base.ResumeLayout(false);
	}

	public SetDetailsForm(FaultTreeModel project, GroupItem item, AnalysisState.SearchMode mode)
	{
		this.InitializeComponent();
		// Runs after InitializeComponent so that the controls exist when the form's language is
		// set.
		Service.SetFormLanguage(this, false);
		this.model = project;
		this.group = item;
		this.searchMode = mode;
	}

	private void SetDetailsForm_Load(object sender, EventArgs e)
	{
		this.PopulateList(0);
	}

	private void PopulateList(int mode)
	{
		this.isUpdating = true;
		// Only modes 0 and 1 rebuild the list; Load passes 0, and any other mode leaves the list
		// untouched.
		if (mode == 0 || mode == 1)
		{
			this.detailsList.BeginUpdate();
			this.detailsList.Items.Clear();
			this.detailsList.Columns.Clear();
			this.detailsList.Columns.Add(Translator.Translate("Event ID"), 100);
			this.detailsList.Columns.Add(Translator.Translate("Event Description"), 300);
			for (int i = 0; i < this.group.Indices.Count; i++)
			{
				string text = "";
				string text2 = "";
				// Primary shares value 0 with FaultTree, so every mode of value 1 takes the
				// alternate formatter. A last argument of false gives the ID and true gives the
				// description.
				if (this.searchMode == AnalysisState.SearchMode.Primary)
				{
					text = AnalysisState.FormatOperandLabel(this.model, this.group.Indices[i], false);
					text2 = AnalysisState.FormatOperandLabel(this.model, this.group.Indices[i], true);
				}
				else
				{
					text = AnalysisState.FormatAlternateOperandLabel(this.model, this.group.Indices[i], false);
					text2 = AnalysisState.FormatAlternateOperandLabel(this.model, this.group.Indices[i], true);
				}
				ListViewItem listViewItem = this.detailsList.Items.Add(text);
				listViewItem.SubItems.Add(text2);
				// Tag holds the position within group.Indices, not the operand index.
				listViewItem.Tag = i;
			}
			this.detailsList.EndUpdate();
		}
		this.isUpdating = false;
	}

	private void SetDetailsForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Set_Details_Form.htm");
	}

	private void SetDetailsForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling keeps the form out of its click-for-help cursor mode, so the button opens the
		// topic at once.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Set_Details_Form.htm");
	}
}
