/*
 * Dialog that lists project validation results and lets the user jump to the object a result
 * refers to. Each result is shown with an error or warning icon and keeps its list position in the
 * item's Tag. Double-clicking a row or pressing Edit maps that row back to its result and selects
 * the matching object in the main window.
 */
using ProjectLibraryClient;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class ValidateProjectForm : Form
{
	private FaultTreeModel model;
	private ResultList results;
	private IContainer components;
	private ListView errorList;
	private Button closeButton;
	private ColumnHeader objectIdColumn;
	private ColumnHeader messageColumn;
	private ImageList imageList;
	private ColumnHeader tableColumn;
	private Button button2;
	/// <summary>
	/// InitializeComponent must run first so the controls exist before the form language is applied
	/// to them.
	/// </summary>
	public ValidateProjectForm(FaultTreeModel model, ResultList results)
	{
		this.InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.model = model;
		this.results = results;
	}
	private void ValidateProjectForm_Load(object sender, EventArgs e)
	{
		this.PopulateList(0);
	}
	/// <summary>
	/// Modes 0 and 1 both rebuild the whole list, and any other mode does nothing. IsDefault picks
	/// image 1 (the warning bitmap), otherwise image 0 (error). Title, Name and Path fill the three
	/// columns.
	/// </summary>
	private void PopulateList(int mode)
	{
		if (mode == 0 || mode == 1)
		{
			this.errorList.BeginUpdate();
			this.errorList.Items.Clear();
			for (int i = 0; i < this.results.Items.Count; i++)
			{
				RecentFile entry = (RecentFile)this.results.Items[i];
				ListViewItem listViewItem = this.errorList.Items.Add(entry.Title);
				if (entry.IsDefault)
				{
					listViewItem.ImageIndex = 1;
				}
				else
				{
					listViewItem.ImageIndex = 0;
				}
				listViewItem.Tag = i;
				listViewItem.SubItems.Add(entry.Name);
				listViewItem.SubItems.Add(entry.Path);
			}
			this.errorList.EndUpdate();
		}
	}
	private void ValidateProjectForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Validate_Project_Form.htm");
	}
	/// <summary>
	/// Cancelling stops the form from entering its context-help pointer mode, so the button opens
	/// the help page directly.
	/// </summary>
	private void ValidateProjectForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		e.Cancel = true;
		HelpLauncher.ShowHelp("Validate_Project_Form.htm");
	}
	private void button2_Click(object sender, EventArgs e)
	{
		this.EditSelected();
	}
	private void errorList_MouseDoubleClick(object sender, MouseEventArgs e)
	{
		this.EditSelected();
	}
	/// <summary>
	/// Only the first selected row is used, and its Tag index is range-checked against the results.
	/// The result's Path is looked up as a table name, and nothing happens when no such table
	/// exists.
	/// </summary>
	private void EditSelected()
	{
		if (this.errorList.SelectedItems.Count > 0)
		{
			int num = (int)this.errorList.SelectedItems[0].Tag;
			if (num > -1 && num < this.results.Items.Count)
			{
				RecentFile entry = (RecentFile)this.results.Items[num];
				TableDefinition table = ProjectDataManager.FindTableByName(entry.Path);
				if (table != null)
				{
					ObjectSlot slot = new ObjectSlot(table.ObjectKind, this.model, this.model.ResolveSecondaryId(table.ObjectKind, entry.Title), -1, -1);
					DiagramRenderer.ParentForm.SelectObject(slot);
				}
			}
		}
	}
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
		this.components = new Container();
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ValidateProjectForm));
		this.errorList = new ListView();
		this.objectIdColumn = new ColumnHeader();
		this.messageColumn = new ColumnHeader();
		this.tableColumn = new ColumnHeader();
		this.imageList = new ImageList(this.components);
		this.closeButton = new Button();
		this.button2 = new Button();
		base.SuspendLayout();
		this.errorList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.errorList.Columns.AddRange(new ColumnHeader[]
		{
			this.objectIdColumn,
			this.messageColumn,
			this.tableColumn
		});
		this.errorList.Location = new Point(12, 12);
		this.errorList.Name = "errorList";
		this.errorList.Size = new Size(498, 197);
		this.errorList.SmallImageList = this.imageList;
		this.errorList.TabIndex = 0;
		this.errorList.UseCompatibleStateImageBehavior = false;
		this.errorList.View = View.Details;
		this.errorList.MouseDoubleClick += new MouseEventHandler(this.errorList_MouseDoubleClick);
		this.objectIdColumn.Text = "Object ID";
		this.objectIdColumn.Width = 120;
		this.messageColumn.Text = "ErrorMessage";
		this.messageColumn.Width = 400;
		this.tableColumn.Text = "Table";
		this.tableColumn.Width = 300;
		this.imageList.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imageList.ImageStream");
		this.imageList.TransparentColor = Color.Magenta;
		this.imageList.Images.SetKeyName(0, "Error.bmp");
		this.imageList.Images.SetKeyName(1, "Warning.bmp");
		this.closeButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.closeButton.DialogResult = DialogResult.OK;
		this.closeButton.Location = new Point(435, 215);
		this.closeButton.Name = "ok";
		this.closeButton.Size = new Size(75, 23);
		this.closeButton.TabIndex = 1;
		this.closeButton.Text = "Close";
		this.closeButton.UseVisualStyleBackColor = true;
		this.button2.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.button2.Location = new Point(12, 215);
		this.button2.Name = "button2";
		this.button2.Size = new Size(75, 23);
		this.button2.TabIndex = 2;
		this.button2.Text = "Edit...";
		this.button2.UseVisualStyleBackColor = true;
		this.button2.Click += new EventHandler(this.button2_Click);
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(522, 243);
		base.Controls.Add(this.button2);
		base.Controls.Add(this.closeButton);
		base.Controls.Add(this.errorList);
		base.HelpButton = true;
		base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "ValidateProjectForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Project Validation Errors";
		base.HelpButtonClicked += new CancelEventHandler(this.ValidateProjectForm_HelpButtonClicked);
		base.Load += new EventHandler(this.ValidateProjectForm_Load);
		base.HelpRequested += new HelpEventHandler(this.ValidateProjectForm_HelpRequested);
		base.ResumeLayout(false);
	}
}
