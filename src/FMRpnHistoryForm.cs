/*
 * A dialog that lists the model's ItemRecords as rows of index, RPN and RPNR values. It shows the
 * model's current totals and edits DisplayFrameCount. "Record Current Totals" appends a snapshot
 * of DisplayLayer and DisplayOrder, and Delete removes the selected row. Both change the model at
 * once and redraw the list through UpdateDisplay(1). OK stores only the count and closes if
 * CanCheckIn() allows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

internal class FMRpnHistoryForm : Form
{
	private FaultTreeModel model;

	private bool updating;

	private IContainer ComponentContainer;

	private ListView historyList;

	private ColumnHeader ApplicationTableHeader;

	private ColumnHeader ExternalTableHeader;

	private ColumnHeader ApplicationColumnHeader;

	private Label currentTotals;

	private NumericUpDown noExtrapolatedRPNs;

	private Label label2;

	private Button button8;

	private Button button7;

	private Button cancel;

	private Button OkButton;

	private Label label1;

	public FMRpnHistoryForm(FaultTreeModel model)
	{
		this.InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.model = model;
	}

	private void FMRpnHistoryForm_Load(object sender, EventArgs e)
	{
		this.UpdateDisplay(0);
	}

	/// <summary>
	/// part 0 refreshes everything, 1 the history list, and 2 the totals label and count box.
	/// </summary>
	private void UpdateDisplay(int part)
	{
		this.updating = true;
		if (part == 0 || part == 1)
		{
			// Keeps a single selection across the rebuild. If it now lies past the end, it moves
			// up one row. For example, with 3 rows and row 2 deleted, 2 rows remain, so num 2
			// becomes 1.
			int num = -1;
			if (this.historyList.SelectedIndices.Count == 1)
			{
				num = this.historyList.SelectedIndices[0];
			}
			this.historyList.BeginUpdate();
			this.historyList.Items.Clear();
			for (int i = 0; i < this.model.ItemRecords.Count; i++)
			{
				ListViewItem listViewItem = this.historyList.Items.Add(i.ToString());
				// The Tag holds the record index that Delete reads back.
				listViewItem.Tag = i;
				listViewItem.SubItems.Add(ValueConverter.FormatInteger(this.model.ItemRecords[i].RpnValue));
				listViewItem.SubItems.Add(ValueConverter.FormatInteger(this.model.ItemRecords[i].RpnrValue));
			}
			if (num >= this.historyList.Items.Count)
			{
				num--;
			}
			if (num >= 0 && num < this.historyList.Items.Count)
			{
				this.historyList.Items[num].Selected = true;
			}
			this.historyList.EndUpdate();
		}
		if (part == 0 || part == 2)
		{
			this.currentTotals.Text = Translator.Translate("Current component RPN totals") + ": " + Translator.Translate("RPN") + "=" + this.model.DisplayLayer.ToString() + " " + Translator.Translate("RPNR") + "=" + this.model.DisplayOrder.ToString();
			// The box allows 0 to 10, and NumericUpDown.Value throws outside that range, so
			// DisplayFrameCount must lie in it.
			this.noExtrapolatedRPNs.Value = (decimal)this.model.DisplayFrameCount;
		}
		this.updating = false;
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		// The count is written back before CanCheckIn(), so it stays stored even when the dialog
		// stays open.
		this.model.DisplayFrameCount = (int)this.noExtrapolatedRPNs.Value;
		if (this.model.CanCheckIn())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void button7_Click(object sender, EventArgs e)
	{
		// The undo step is recorded before the Add, so it precedes the change it covers.
		this.model.RecordUndoStep(UndoAction.UndoKind.Add, "RPN Recording");
		// DisplayLayer becomes RpnValue and DisplayOrder becomes RpnrValue, matching the RPN and
		// RPNR labels in the totals text.
		this.model.ItemRecords.Add(new IndexedValue(this.model.DisplayLayer, this.model.DisplayOrder));
		this.UpdateDisplay(1);
	}

	private void button8_Click(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		// The Tag is checked against the current count before RemoveAt, so a stale row cannot
		// remove the wrong index.
		if (this.historyList.SelectedItems.Count == 1 && (int)this.historyList.SelectedItems[0].Tag > -1 && (int)this.historyList.SelectedItems[0].Tag < this.model.ItemRecords.Count)
		{
			this.model.ItemRecords.RemoveAt((int)this.historyList.SelectedItems[0].Tag);
			this.UpdateDisplay(1);
		}
	}

	private void FMRpnHistoryForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("FM_RPN_History_Form.htm");
	}

	private void FMRpnHistoryForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling stops the form's click-for-help mode, so the page opens at once.
		e.Cancel = true;
		HelpLauncher.ShowHelp("FM_RPN_History_Form.htm");
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.ComponentContainer != null)
		{
			this.ComponentContainer.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.historyList = new ListView();
		this.ApplicationTableHeader = new ColumnHeader();
		this.ExternalTableHeader = new ColumnHeader();
		this.ApplicationColumnHeader = new ColumnHeader();
		this.currentTotals = new Label();
		this.noExtrapolatedRPNs = new NumericUpDown();
		this.label2 = new Label();
		this.button8 = new Button();
		this.button7 = new Button();
		this.cancel = new Button();
		this.OkButton = new Button();
		this.label1 = new Label();
		((ISupportInitialize)this.noExtrapolatedRPNs).BeginInit();
		base.SuspendLayout();
		this.historyList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.historyList.Columns.AddRange(new ColumnHeader[]
		{
			this.ApplicationTableHeader,
			this.ExternalTableHeader,
			this.ApplicationColumnHeader
		});
		this.historyList.FullRowSelect = true;
		this.historyList.HideSelection = false;
		this.historyList.Location = new Point(12, 67);
		this.historyList.MultiSelect = false;
		this.historyList.Name = "historyList";
		this.historyList.Size = new Size(342, 141);
		this.historyList.TabIndex = 3;
		this.historyList.UseCompatibleStateImageBehavior = false;
		this.historyList.View = View.Details;
		this.ApplicationTableHeader.Text = "Index";
		this.ExternalTableHeader.Text = "RPN";
		this.ExternalTableHeader.Width = 120;
		this.ApplicationColumnHeader.Text = "RPN Results";
		this.ApplicationColumnHeader.Width = 120;
		this.currentTotals.AutoSize = true;
		this.currentTotals.Location = new Point(9, 9);
		this.currentTotals.Name = "currentTotals";
		this.currentTotals.Size = new Size(98, 13);
		this.currentTotals.TabIndex = 4;
		this.currentTotals.Text = "Current RPN totals:";
		this.noExtrapolatedRPNs.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.noExtrapolatedRPNs.Location = new Point(215, 254);
		this.noExtrapolatedRPNs.Maximum = new decimal(new int[]
		{
			10,
			0,
			0,
			0
		});
		this.noExtrapolatedRPNs.Name = "noExtrapolatedRPNs";
		this.noExtrapolatedRPNs.Size = new Size(84, 20);
		this.noExtrapolatedRPNs.TabIndex = 2;
		this.label2.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.label2.Location = new Point(22, 257);
		this.label2.Name = "label2";
		this.label2.Size = new Size(190, 13);
		this.label2.TabIndex = 6;
		this.label2.Text = "Number of extrapolated RPN values:";
		this.label2.TextAlign = ContentAlignment.TopRight;
		this.button8.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.button8.Location = new Point(269, 214);
		this.button8.Name = "button8";
		this.button8.Size = new Size(85, 23);
		this.button8.TabIndex = 1;
		this.button8.Text = "Delete";
		this.button8.UseVisualStyleBackColor = true;
		this.button8.Click += new EventHandler(this.button8_Click);
		this.button7.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.button7.Location = new Point(12, 214);
		this.button7.Name = "button7";
		this.button7.Size = new Size(147, 23);
		this.button7.TabIndex = 0;
		this.button7.Text = "Record Current Totals";
		this.button7.UseVisualStyleBackColor = true;
		this.button7.Click += new EventHandler(this.button7_Click);
		this.cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(279, 294);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 4;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.OkButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.OkButton.Location = new Point(201, 294);
		this.OkButton.Name = "ok";
		this.OkButton.Size = new Size(75, 23);
		this.OkButton.TabIndex = 3;
		this.OkButton.Text = "OK";
		this.OkButton.UseVisualStyleBackColor = true;
		this.OkButton.Click += new EventHandler(this.OkButton_Click);
		this.label1.AutoSize = true;
		this.label1.Location = new Point(10, 49);
		this.label1.Name = "label1";
		this.label1.Size = new Size(66, 13);
		this.label1.TabIndex = 25;
		this.label1.Text = "RPN history:";
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(366, 329);
		base.Controls.Add(this.label1);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.OkButton);
		base.Controls.Add(this.button8);
		base.Controls.Add(this.button7);
		base.Controls.Add(this.label2);
		base.Controls.Add(this.noExtrapolatedRPNs);
		base.Controls.Add(this.currentTotals);
		base.Controls.Add(this.historyList);
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FMRpnHistoryForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "RPN History";
		base.Load += new EventHandler(this.FMRpnHistoryForm_Load);
		base.HelpButtonClicked += new CancelEventHandler(this.FMRpnHistoryForm_HelpButtonClicked);
		base.HelpRequested += new HelpEventHandler(this.FMRpnHistoryForm_HelpRequested);
		((ISupportInitialize)this.noExtrapolatedRPNs).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
