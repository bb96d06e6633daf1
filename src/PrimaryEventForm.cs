/*
 * Edits one primary event record in place through a fixed dialog. The constructor keeps the model,
 * the event's index in it and the record; Load fills the controls from the record and lists the
 * model's failure models. The OK handler writes the controls back into that same record before
 * checking the ID, so a duplicate ID or a failed IsValid keeps the dialog open with the edits
 * already in the record.
 */
using System;
using System.Windows.Forms;
using Calbezo.Reporting;

/// <summary>
/// Edits one primary event in place: the ID, description, event type and the failure model it
/// is linked to (as the Event tool makes it: a basic event, and the link an RBD block keeps).
/// </summary>
internal class PrimaryEventForm : Form
{
	private Label idLabel;

	private TextBox id;

	private Label descriptionLabel;

	private TextBox description;

	private Label typeLabel;

	private ComboBox type;

	private Label failureModelLabel;

	private ComboBox failureModel;

	private Button ok;

	private Button cancel;

	private EventData primaryEvent;

	private FaultTreeModel model;

	private int eventIndex;

	private void InitializeComponent()
	{
		this.idLabel = new System.Windows.Forms.Label();
		this.id = new System.Windows.Forms.TextBox();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.description = new System.Windows.Forms.TextBox();
		this.typeLabel = new System.Windows.Forms.Label();
		this.type = new System.Windows.Forms.ComboBox();
		this.failureModelLabel = new System.Windows.Forms.Label();
		this.failureModel = new System.Windows.Forms.ComboBox();
		this.ok = new System.Windows.Forms.Button();
		this.cancel = new System.Windows.Forms.Button();
		base.SuspendLayout();
		this.idLabel.Location = new System.Drawing.Point(3, 15);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new System.Drawing.Size(90, 13);
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.id.Location = new System.Drawing.Point(96, 12);
		this.id.Name = "id";
		this.id.Size = new System.Drawing.Size(342, 20);
		this.id.TabIndex = 0;
		this.descriptionLabel.Location = new System.Drawing.Point(3, 41);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(90, 13);
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.description.Location = new System.Drawing.Point(96, 38);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new System.Drawing.Size(342, 60);
		this.description.TabIndex = 1;
		this.typeLabel.Location = new System.Drawing.Point(3, 107);
		this.typeLabel.Name = "typeLabel";
		this.typeLabel.Size = new System.Drawing.Size(90, 13);
		this.typeLabel.Text = "Type:";
		this.typeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.type.Location = new System.Drawing.Point(96, 104);
		this.type.Name = "type";
		this.type.Size = new System.Drawing.Size(200, 21);
		this.type.TabIndex = 2;
		this.failureModelLabel.Location = new System.Drawing.Point(3, 134);
		this.failureModelLabel.Name = "failureModelLabel";
		this.failureModelLabel.Size = new System.Drawing.Size(90, 13);
		this.failureModelLabel.Text = "Failure model:";
		this.failureModelLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.failureModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.failureModel.Location = new System.Drawing.Point(96, 131);
		this.failureModel.MaxDropDownItems = 16;
		this.failureModel.Name = "failureModel";
		this.failureModel.Size = new System.Drawing.Size(342, 21);
		this.failureModel.TabIndex = 3;
		this.ok.Location = new System.Drawing.Point(282, 166);
		this.ok.Name = "ok";
		this.ok.Size = new System.Drawing.Size(75, 23);
		this.ok.TabIndex = 4;
		this.ok.Text = "OK";
		this.ok.Click += new System.EventHandler(ok_Click);
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(363, 166);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 5;
		this.cancel.Text = "Cancel";
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.AcceptButton = this.ok;
		base.CancelButton = this.cancel;
		base.ClientSize = new System.Drawing.Size(450, 200);
		base.Controls.AddRange(new Control[] { this.idLabel, this.id, this.descriptionLabel, this.description, this.typeLabel, this.type, this.failureModelLabel, this.failureModel, this.ok, this.cancel });
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "PrimaryEventForm";
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Primary Event Properties";
		base.Load += new System.EventHandler(PrimaryEventForm_Load);
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	public PrimaryEventForm(FaultTreeModel faultTreeModel, int index, EventData item)
	{
		InitializeComponent();
		Service.SetFormLanguage(this, false);
		model = faultTreeModel;
		eventIndex = index;
		primaryEvent = item;
	}

	private void PrimaryEventForm_Load(object sender, EventArgs e)
	{
		Text = Text + " - " + primaryEvent.Name;
		id.MaxLength = ProjectDataManager.DefaultWidth;
		description.MaxLength = ProjectDataManager.MaxStringLength;
		id.Text = primaryEvent.Name;
		description.Text = primaryEvent.Description;
		for (int i = 0; i < EventData.GetEventTypeCount(); i++)
		{
			// Names are added in enum order from value 0, so list position equals the EventType
			// value and the cast in ok_Click maps back.
			type.Items.Add(EventData.GetEventTypeName((EventData.EventType)i));
		}
		type.SelectedIndex = (int)primaryEvent.EventKind;
		// The not-set entry heads the list; a Markov-linked event shows it too.
		failureModel.Items.Add(ValueConverter.GetNotSetLabel());
		for (int i = 0; i < model.FailureModelCount(); i++)
		{
			failureModel.Items.Add(model.GetFailureModel(i).Name);
		}
		// Failure model i sits at list index i + 1, so a record linked to model 2 selects index 3;
		// any other link shows the not-set entry.
		failureModel.SelectedIndex = primaryEvent.LinkMode == AnalysisState.LinkKind.FailureModel && primaryEvent.ParentIndex != -1 ? primaryEvent.ParentIndex + 1 : 0;
	}

	private void ok_Click(object sender, EventArgs e)
	{
		primaryEvent.Name = id.Text.Trim();
		primaryEvent.Description = description.Text.Trim();
		primaryEvent.EventKind = (EventData.EventType)type.SelectedIndex;
		// Not-set clears ParentIndex only for a failure model link and leaves LinkMode unchanged;
		// any other link keeps its ParentIndex.
		if (failureModel.SelectedIndex > 0)
		{
			primaryEvent.LinkMode = AnalysisState.LinkKind.FailureModel;
			primaryEvent.ParentIndex = failureModel.SelectedIndex - 1;
		}
		else if (primaryEvent.LinkMode == AnalysisState.LinkKind.FailureModel)
		{
			primaryEvent.ParentIndex = -1;
		}
		int existing = model.FindPrimaryEventIndex(primaryEvent.Name);
		if (existing != -1 && eventIndex != existing)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
		}
		else if (primaryEvent.IsValid())
		{
			base.DialogResult = DialogResult.OK;
		}
	}
}
