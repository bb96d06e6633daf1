/// <summary>
/// A dialog that builds, saves and runs a list of other projects whose contents are appended into
/// the target FaultTreeModel given to it. The project list lives in an append template that is
/// loaded from the last-used path on Load, edited by the list buttons, and written back by Save or
/// Save As. Batch Append loads each listed project in order. In fault-tree mode it pastes gates and
/// event-tree branches; in RBD mode it pastes the contents of matching hidden blocks. Partial
/// Append does the same for one selected project, limited to objects picked in
/// FTETAppendSelectionForm. Both appends record one undo step first, turn off the target's Allow*
/// flags around the pastes, and then refresh the application's views.
/// </summary>
internal class FTETAppendForm : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer ComponentContainer;

	private System.Windows.Forms.Button button1;

	private System.Windows.Forms.TabControl tabControl1;

	private System.Windows.Forms.TabPage tabPage1;

	private System.Windows.Forms.SplitContainer splitContainer2;

	private System.Windows.Forms.Button button6;

	private System.Windows.Forms.ListView projectList;

	private System.Windows.Forms.ColumnHeader ApplicationTableHeader;

	private System.Windows.Forms.Button button5;

	private System.Windows.Forms.Button button4;

	private System.Windows.Forms.Button button2;

	private System.Windows.Forms.Button button3;

	private System.Windows.Forms.ListView messageList;

	private System.Windows.Forms.ColumnHeader ExternalTableHeader;

	private System.Windows.Forms.Button button7;

	private System.Windows.Forms.Button button8;

	private System.Windows.Forms.Button button10;

	private System.Windows.Forms.Button button9;

	private System.Windows.Forms.Button button11;

	private System.Windows.Forms.CheckBox enterprise;

	private System.Windows.Forms.Button button12;

	/// <summary>
	/// The model that appended data is pasted into; its Allow* flags are changed during an append
	/// and put back afterwards.
	/// </summary>
	private FaultTreeModel targetModel;

	/// <summary>
	/// Set while RefreshControls rebuilds the list, so that handlers fired by that rebuild
	/// (Items.Clear, Selected = true) do not change selectedIndex or the template.
	/// </summary>
	private bool isRefreshing;

	/// <summary>
	/// Index into template.projects of the selected row, or -1 when nothing is selected; it
	/// survives list rebuilds and is used to reselect the row.
	/// </summary>
	private int selectedIndex;

	/// <summary>
	/// Chooses between fault-tree append (gates and event-tree branches) and RBD append (blocks),
	/// and which help page opens.
	/// </summary>
	private AnalysisState.SearchMode appendMode;

	/// <summary>
	/// The project list being edited; its changeMade flag drives the save prompts on New, Open and
	/// close.
	/// </summary>
	public ReliabilityWorkbench.FTETAppendTemplate template;

	/// <summary>
	/// Path of the current template file; an empty string means it has never been saved, so Save
	/// falls through to the Save As dialog.
	/// </summary>
	private string templatePath;

	/// <summary>
	/// The saved* fields hold the target's Allow* and AutoCreateTargets values between
	/// SaveAllowFlags and RestoreAllowFlags; there is one slot per flag, so the two calls must be
	/// strictly paired.
	/// </summary>
	private bool savedLibraryBitmaps;

	private bool savedLibraryBitmapTypes;

	private bool savedCcfModels;

	private bool savedCcfModelGroups;

	private bool savedConsequences;

	private bool savedGates;

	private bool savedFailureModels;

	private bool savedGenericDataGroups;

	private bool savedMarkovModels;

	private bool savedMarkovModelGroups;

	private bool savedPrimaryEvents;

	private bool savedPrimaryEventGroups;

	private bool savedWeibullSets;

	private bool savedWeibullSetTypes;

	private bool savedAutoCreateTargets;

	private bool savedRelinkAll;

	protected override void Dispose(bool disposing)
	{
		if (disposing && ComponentContainer != null)
		{
			ComponentContainer.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the layout: a Projects tab split into the project list with its edit buttons on top
	/// and the append progress list below, plus template and append buttons along the bottom.
	/// Layout is suspended until every control is placed and wired to its handler.
	/// </summary>
	private void InitializeComponent()
	{
		this.button1 = new System.Windows.Forms.Button();
		this.tabControl1 = new System.Windows.Forms.TabControl();
		this.tabPage1 = new System.Windows.Forms.TabPage();
		this.splitContainer2 = new System.Windows.Forms.SplitContainer();
		this.enterprise = new System.Windows.Forms.CheckBox();
		this.button6 = new System.Windows.Forms.Button();
		this.projectList = new System.Windows.Forms.ListView();
		this.ApplicationTableHeader = new System.Windows.Forms.ColumnHeader();
		this.button5 = new System.Windows.Forms.Button();
		this.button4 = new System.Windows.Forms.Button();
		this.button2 = new System.Windows.Forms.Button();
		this.button3 = new System.Windows.Forms.Button();
		this.messageList = new System.Windows.Forms.ListView();
		this.ExternalTableHeader = new System.Windows.Forms.ColumnHeader();
		this.button7 = new System.Windows.Forms.Button();
		this.button8 = new System.Windows.Forms.Button();
		this.button10 = new System.Windows.Forms.Button();
		this.button9 = new System.Windows.Forms.Button();
		this.button11 = new System.Windows.Forms.Button();
		this.button12 = new System.Windows.Forms.Button();
		this.tabControl1.SuspendLayout();
		this.tabPage1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.splitContainer2).BeginInit();
		this.splitContainer2.Panel1.SuspendLayout();
		this.splitContainer2.Panel2.SuspendLayout();
		this.splitContainer2.SuspendLayout();
		base.SuspendLayout();
		this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.button1.Location = new System.Drawing.Point(641, 475);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(75, 23);
		this.button1.TabIndex = 5;
		this.button1.Text = "Close";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new System.EventHandler(button1_Click);
		this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.tabControl1.Controls.Add(this.tabPage1);
		this.tabControl1.Location = new System.Drawing.Point(13, 12);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new System.Drawing.Size(707, 453);
		this.tabControl1.TabIndex = 5;
		this.tabPage1.Controls.Add(this.splitContainer2);
		this.tabPage1.Location = new System.Drawing.Point(4, 22);
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage1.Size = new System.Drawing.Size(699, 427);
		this.tabPage1.TabIndex = 0;
		this.tabPage1.Text = "Projects";
		this.tabPage1.UseVisualStyleBackColor = true;
		this.splitContainer2.BackColor = System.Drawing.SystemColors.Control;
		this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.splitContainer2.Location = new System.Drawing.Point(3, 3);
		this.splitContainer2.Name = "splitContainer2";
		this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
		this.splitContainer2.Panel1.BackColor = System.Drawing.Color.White;
		this.splitContainer2.Panel1.Controls.Add(this.enterprise);
		this.splitContainer2.Panel1.Controls.Add(this.button6);
		this.splitContainer2.Panel1.Controls.Add(this.projectList);
		this.splitContainer2.Panel1.Controls.Add(this.button5);
		this.splitContainer2.Panel1.Controls.Add(this.button4);
		this.splitContainer2.Panel1.Controls.Add(this.button2);
		this.splitContainer2.Panel1.Controls.Add(this.button3);
		this.splitContainer2.Panel2.BackColor = System.Drawing.Color.White;
		this.splitContainer2.Panel2.Controls.Add(this.messageList);
		this.splitContainer2.Size = new System.Drawing.Size(693, 421);
		this.splitContainer2.SplitterDistance = 260;
		this.splitContainer2.TabIndex = 0;
		this.enterprise.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.enterprise.AutoSize = true;
		this.enterprise.Location = new System.Drawing.Point(109, 225);
		this.enterprise.Name = "enterprise";
		this.enterprise.Size = new System.Drawing.Size(73, 17);
		this.enterprise.TabIndex = 87;
		this.enterprise.Text = "Enterprise";
		this.enterprise.UseVisualStyleBackColor = true;
		this.button6.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.button6.Location = new System.Drawing.Point(584, 221);
		this.button6.Name = "button6";
		this.button6.Size = new System.Drawing.Size(97, 23);
		this.button6.TabIndex = 5;
		this.button6.Text = "Move Down List";
		this.button6.UseVisualStyleBackColor = true;
		this.button6.Click += new System.EventHandler(button6_Click);
		this.projectList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.projectList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[1] { this.ApplicationTableHeader });
		this.projectList.FullRowSelect = true;
		this.projectList.HideSelection = false;
		this.projectList.Location = new System.Drawing.Point(12, 14);
		this.projectList.MultiSelect = false;
		this.projectList.Name = "projectList";
		this.projectList.Size = new System.Drawing.Size(669, 201);
		this.projectList.TabIndex = 0;
		this.projectList.UseCompatibleStateImageBehavior = false;
		this.projectList.View = System.Windows.Forms.View.Details;
		this.projectList.SelectedIndexChanged += new System.EventHandler(projectList_SelectedIndexChanged);
		this.ApplicationTableHeader.Text = "Project";
		this.ApplicationTableHeader.Width = 600;
		this.button5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.button5.Location = new System.Drawing.Point(12, 221);
		this.button5.Name = "button5";
		this.button5.Size = new System.Drawing.Size(91, 23);
		this.button5.TabIndex = 1;
		this.button5.Text = "Add Project...";
		this.button5.UseVisualStyleBackColor = true;
		this.button5.Click += new System.EventHandler(button5_Click);
		this.button4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.button4.Location = new System.Drawing.Point(480, 221);
		this.button4.Name = "button4";
		this.button4.Size = new System.Drawing.Size(98, 23);
		this.button4.TabIndex = 4;
		this.button4.Text = "Move Up List";
		this.button4.UseVisualStyleBackColor = true;
		this.button4.Click += new System.EventHandler(button4_Click);
		this.button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.button2.Location = new System.Drawing.Point(292, 221);
		this.button2.Name = "button2";
		this.button2.Size = new System.Drawing.Size(91, 23);
		this.button2.TabIndex = 2;
		this.button2.Text = "Remove";
		this.button2.UseVisualStyleBackColor = true;
		this.button2.Click += new System.EventHandler(button2_Click);
		this.button3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.button3.Location = new System.Drawing.Point(389, 221);
		this.button3.Name = "button3";
		this.button3.Size = new System.Drawing.Size(85, 23);
		this.button3.TabIndex = 3;
		this.button3.Text = "Clear List";
		this.button3.UseVisualStyleBackColor = true;
		this.button3.Click += new System.EventHandler(button3_Click);
		this.messageList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.messageList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[1] { this.ExternalTableHeader });
		this.messageList.FullRowSelect = true;
		this.messageList.HideSelection = false;
		this.messageList.Location = new System.Drawing.Point(12, 17);
		this.messageList.Name = "messageList";
		this.messageList.Size = new System.Drawing.Size(669, 127);
		this.messageList.TabIndex = 0;
		this.messageList.UseCompatibleStateImageBehavior = false;
		this.messageList.View = System.Windows.Forms.View.Details;
		this.ExternalTableHeader.Text = "Append Progress";
		this.ExternalTableHeader.Width = 600;
		this.button7.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.button7.Location = new System.Drawing.Point(522, 475);
		this.button7.Name = "button7";
		this.button7.Size = new System.Drawing.Size(113, 23);
		this.button7.TabIndex = 4;
		this.button7.Text = "Batch Append";
		this.button7.UseVisualStyleBackColor = true;
		this.button7.Click += new System.EventHandler(button7_Click);
		this.button8.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.button8.Location = new System.Drawing.Point(19, 475);
		this.button8.Name = "button8";
		this.button8.Size = new System.Drawing.Size(75, 23);
		this.button8.TabIndex = 0;
		this.button8.Text = "New";
		this.button8.UseVisualStyleBackColor = true;
		this.button8.Click += new System.EventHandler(button8_Click);
		this.button10.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.button10.Location = new System.Drawing.Point(100, 475);
		this.button10.Name = "button10";
		this.button10.Size = new System.Drawing.Size(75, 23);
		this.button10.TabIndex = 1;
		this.button10.Text = "Open...";
		this.button10.UseVisualStyleBackColor = true;
		this.button10.Click += new System.EventHandler(button10_Click);
		this.button9.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.button9.Location = new System.Drawing.Point(262, 475);
		this.button9.Name = "button9";
		this.button9.Size = new System.Drawing.Size(87, 23);
		this.button9.TabIndex = 3;
		this.button9.Text = "Save As...";
		this.button9.UseVisualStyleBackColor = true;
		this.button9.Click += new System.EventHandler(button9_Click);
		this.button11.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.button11.Location = new System.Drawing.Point(181, 475);
		this.button11.Name = "button11";
		this.button11.Size = new System.Drawing.Size(75, 23);
		this.button11.TabIndex = 2;
		this.button11.Text = "Save";
		this.button11.UseVisualStyleBackColor = true;
		this.button11.Click += new System.EventHandler(button11_Click);
		this.button12.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.button12.Location = new System.Drawing.Point(403, 475);
		this.button12.Name = "button12";
		this.button12.Size = new System.Drawing.Size(113, 23);
		this.button12.TabIndex = 6;
		this.button12.Text = "Partial Append...";
		this.button12.UseVisualStyleBackColor = true;
		this.button12.Click += new System.EventHandler(button12_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(732, 510);
		base.Controls.Add(this.button12);
		base.Controls.Add(this.button8);
		base.Controls.Add(this.button10);
		base.Controls.Add(this.button9);
		base.Controls.Add(this.button11);
		base.Controls.Add(this.button1);
		base.Controls.Add(this.tabControl1);
		base.Controls.Add(this.button7);
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.MinimumSize = new System.Drawing.Size(748, 548);
		base.Name = "FTETAppendForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Append";
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(FTETAppendForm_HelpButtonClicked);
		base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(FTETAppendForm_FormClosing);
		base.Load += new System.EventHandler(FTETAppendForm_Load);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(FTETAppendForm_HelpRequested);
		this.tabControl1.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.splitContainer2.Panel1.ResumeLayout(false);
		this.splitContainer2.Panel1.PerformLayout();
		this.splitContainer2.Panel2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)this.splitContainer2).EndInit();
		this.splitContainer2.ResumeLayout(false);
		base.ResumeLayout(false);
	}

	/// <summary>
	/// InitializeComponent must run first so the controls exist when SetFormLanguage translates
	/// them. The template starts empty with no path; FTETAppendForm_Load may replace it with the
	/// last-used template.
	/// </summary>
	public FTETAppendForm(FaultTreeModel model, AnalysisState.SearchMode mode)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		targetModel = model;
		selectedIndex = -1;
		template = new ReliabilityWorkbench.FTETAppendTemplate();
		templatePath = "";
		appendMode = mode;
	}

	/// <summary>
	/// Section -1 only loads the remembered template, so section 0 is called next to fill every
	/// control from it.
	/// </summary>
	private void FTETAppendForm_Load(object sender, System.EventArgs e)
	{
		RefreshControls(-1);
		RefreshControls(0);
	}

	/// <summary>
	/// Section selects what to refresh: -1 reloads the last template from settings, 0 refreshes
	/// everything visible, 1 the project list, 2 the Enterprise check box, 3 the window title. For
	/// example, RefreshControls(1) after a remove only rebuilds the list.
	/// </summary>
	private void RefreshControls(int section)
	{
		isRefreshing = true;
		if (section == -1)
		{
			// If the remembered path is empty, or Read returns null for it, the current template
			// stays in use but templatePath still holds the remembered value.
			templatePath = StartupSettings.Settings.lastFTETAppendTemplateName;
			if (templatePath.Length > 0)
			{
				ReliabilityWorkbench.FTETAppendTemplate loadedTemplate = ReliabilityWorkbench.FTETAppendTemplate.Read(templatePath);
				if (loadedTemplate != null)
				{
					template = loadedTemplate;
				}
			}
		}
		if (section == 0 || section == 1)
		{
			projectList.BeginUpdate();
			projectList.Items.Clear();
			// Each row's Tag stores its index in template.projects, which
			// projectList_SelectedIndexChanged reads back as selectedIndex.
			for (int i = 0; i < template.projects.Count; i++)
			{
				System.Windows.Forms.ListViewItem listViewItem = projectList.Items.Add(template.projects[i].name);
				listViewItem.Tag = i;
				if (i == selectedIndex)
				{
					listViewItem.Selected = true;
				}
			}
			// Scrolls the reselected row into view after a move or a remove.
			if (projectList.SelectedItems.Count > 0)
			{
				projectList.SelectedItems[0].EnsureVisible();
			}
			projectList.EndUpdate();
		}
		if (section == 0 || section == 2)
		{
			// The Enterprise check box is shown only when the licence edition is not Standalone;
			// button5_Click checks the same condition.
			if (ModuleLicense.GetLicenseLevel1() == LicenseInfo.Edition.Standalone)
			{
				enterprise.Visible = false;
			}
			else
			{
				enterprise.Visible = true;
			}
		}
		if (section == 0 || section == 3)
		{
			// The title shows the template path when there is one, for example "Batch Append -
			// C:\t.rwb-amfx".
			Text = Translator.Translate("Batch Append");
			if (templatePath.Length > 0)
			{
				Text = Text + " - " + templatePath;
			}
		}
		isRefreshing = false;
	}

	/// <summary>
	/// F1 and the title-bar help button open the same page, chosen by appendMode.
	/// </summary>
	private void FTETAppendForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
	{
		if (appendMode == AnalysisState.SearchMode.Rbd)
		{
			HelpLauncher.ShowHelp("Appending_RBD_Structures.htm");
		}
		else
		{
			HelpLauncher.ShowHelp("FTET_Append_Form.htm");
		}
	}

	private void FTETAppendForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Cancelling the event stops the default help-cursor behaviour, so the help page opens at
		// once.
		e.Cancel = true;
		if (appendMode == AnalysisState.SearchMode.Rbd)
		{
			HelpLauncher.ShowHelp("Appending_RBD_Structures.htm");
		}
		else
		{
			HelpLauncher.ShowHelp("FTET_Append_Form.htm");
		}
	}

	/// <summary>
	/// Adds one project to the template, either an enterprise project id or a project file,
	/// depending on the licence edition and the Enterprise check box.
	/// </summary>
	private void button5_Click(object sender, System.EventArgs e)
	{
		// Enterprise route: the returned id is stored as the project name with enterprise = true.
		if (ModuleLicense.GetLicenseLevel1() != LicenseInfo.Edition.Standalone && enterprise.Checked)
		{
			string projectName = EnterpriseProjectService.SelectProjectId(DiagramRenderer.ParentForm);
			// An empty id, which the code treats as a cancelled selection, adds nothing.
			if (projectName.Length > 0)
			{
				bool found = false;
				for (int i = 0; i < template.projects.Count; i++)
				{
					// Duplicates are found by a case-insensitive name match among enterprise
					// entries only, so a file entry with the same text does not block the add.
					if (template.projects[i].enterprise && ValueConverter.CompareIgnoreCase(projectName, template.projects[i].name) == 0)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					ReliabilityWorkbench.FTETAppendProjectDefinition definition = new ReliabilityWorkbench.FTETAppendProjectDefinition();
					definition.name = projectName;
					definition.enterprise = true;
					template.projects.Add(definition);
					template.changeMade = true;
					RefreshControls(1);
				}
				else
				{
					MessageHelper.ShowMessage(Translator.Translate("Project already in list"), Translator.Translate("Error Message"), System.Windows.Forms.MessageBoxButtons.OK);
				}
			}
			// Returns whether or not an id was chosen, so the file dialog never follows the
			// enterprise route.
			return;
		}
		// File route: the full file path is stored as the project name with enterprise = false.
		System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
		openFileDialog.InitialDirectory = StartupSettings.CachedProjectLocation;
		openFileDialog.Filter = StartupManager.BuildFileDialogFilter(false);
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && openFileDialog.FileName.Length > 0)
		{
			// Remembers the folder of the chosen file as the next starting folder for project
			// dialogs.
			StartupSettings.CachedProjectLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedProjectLocation, openFileDialog.FileName);
			bool foundFile = false;
			for (int j = 0; j < template.projects.Count; j++)
			{
				// Duplicates are found by a case-insensitive path match among file entries only.
				if (!template.projects[j].enterprise && ValueConverter.CompareIgnoreCase(openFileDialog.FileName, template.projects[j].name) == 0)
				{
					foundFile = true;
					break;
				}
			}
			if (!foundFile)
			{
				ReliabilityWorkbench.FTETAppendProjectDefinition fileDefinition = new ReliabilityWorkbench.FTETAppendProjectDefinition();
				fileDefinition.name = openFileDialog.FileName;
				fileDefinition.enterprise = false;
				template.projects.Add(fileDefinition);
				template.changeMade = true;
				RefreshControls(1);
			}
			else
			{
				MessageHelper.ShowMessage(Translator.Translate("Project already in list"), Translator.Translate("Error Message"), System.Windows.Forms.MessageBoxButtons.OK);
			}
		}
	}

	/// <summary>
	/// Appends a line to the progress list and scrolls to it.
	/// </summary>
	private void AddMessage(string message)
	{
		messageList.BeginUpdate();
		System.Windows.Forms.ListViewItem listViewItem = messageList.Items.Add(message);
		listViewItem.EnsureVisible();
		messageList.EndUpdate();
		// Refresh repaints at once, so progress lines appear while a long append is still running
		// on the UI thread.
		messageList.Refresh();
	}

	private void SaveAllowFlags()
	{
		savedLibraryBitmaps = targetModel.AllowLibraryBitmaps;
		savedLibraryBitmapTypes = targetModel.AllowLibraryBitmapTypes;
		savedCcfModels = targetModel.AllowCcfModels;
		savedCcfModelGroups = targetModel.AllowCcfModelGroups;
		savedConsequences = targetModel.AllowConsequences;
		savedGates = targetModel.AllowGates;
		savedFailureModels = targetModel.AllowFailureModels;
		savedGenericDataGroups = targetModel.AllowGenericDataGroups;
		savedMarkovModels = targetModel.AllowMarkovModels;
		savedMarkovModelGroups = targetModel.AllowMarkovModelGroups;
		savedPrimaryEvents = targetModel.AllowPrimaryEvents;
		savedPrimaryEventGroups = targetModel.AllowPrimaryEventGroups;
		savedWeibullSets = targetModel.AllowWeibullSets;
		savedWeibullSetTypes = targetModel.AllowWeibullSetTypes;
		savedAutoCreateTargets = targetModel.AutoCreateTargets;
		savedRelinkAll = targetModel.AllowRelinkAll;
		targetModel.AllowLibraryBitmaps = false;
		targetModel.AllowLibraryBitmapTypes = false;
		targetModel.AllowCcfModels = false;
		targetModel.AllowCcfModelGroups = false;
		targetModel.AllowConsequences = false;
		targetModel.AllowGates = false;
		targetModel.AllowFailureModels = false;
		targetModel.AllowGenericDataGroups = false;
		targetModel.AllowMarkovModels = false;
		targetModel.AllowMarkovModelGroups = false;
		targetModel.AllowPrimaryEvents = false;
		targetModel.AllowPrimaryEventGroups = false;
		targetModel.AllowWeibullSets = false;
		targetModel.AllowWeibullSetTypes = false;
		targetModel.AutoCreateTargets = false;
		targetModel.AllowRelinkAll = true;
	}

	/// <summary>
	/// Puts back exactly the values captured by the last SaveAllowFlags call.
	/// </summary>
	private void RestoreAllowFlags()
	{
		targetModel.AllowLibraryBitmaps = savedLibraryBitmaps;
		targetModel.AllowLibraryBitmapTypes = savedLibraryBitmapTypes;
		targetModel.AllowCcfModels = savedCcfModels;
		targetModel.AllowCcfModelGroups = savedCcfModelGroups;
		targetModel.AllowConsequences = savedConsequences;
		targetModel.AllowGates = savedGates;
		targetModel.AllowFailureModels = savedFailureModels;
		targetModel.AllowGenericDataGroups = savedGenericDataGroups;
		targetModel.AllowMarkovModels = savedMarkovModels;
		targetModel.AllowMarkovModelGroups = savedMarkovModelGroups;
		targetModel.AllowPrimaryEvents = savedPrimaryEvents;
		targetModel.AllowPrimaryEventGroups = savedPrimaryEventGroups;
		targetModel.AllowWeibullSets = savedWeibullSets;
		targetModel.AllowWeibullSetTypes = savedWeibullSetTypes;
		targetModel.AutoCreateTargets = savedAutoCreateTargets;
		targetModel.AllowRelinkAll = savedRelinkAll;
	}

	/// <summary>
	/// Appends every project in the template into targetModel in list order and returns false if
	/// the list is empty or any project fails. The first failure stops the whole batch. Projects
	/// already appended stay in the target unless the user accepts the undo offer at the end.
	/// </summary>
	private bool BatchAppend()
	{
		// An empty list returns before any undo step is recorded or any flag is changed.
		if (template.projects.Count == 0)
		{
			return false;
		}
		// One undo step is recorded before any change, so a single Undo reverts the whole batch,
		// including projects appended before a failure.
		targetModel.RecordUndoStep(UndoAction.UndoKind.Append, "Batch Projects");
		CursorManager.SetWaitCursors();
		targetModel.ResetAll();
		SaveAllowFlags();
		bool failed = false;
		// Order matters: projects are processed top to bottom, which is what the Move Up/Move Down
		// buttons change.
		for (int i = 0; i < template.projects.Count; i++)
		{
			// A fresh source model is created per project, so nothing loaded from one project
			// carries into the next.
			FaultTreeModel sourceModel = new FaultTreeModel("");
			// A file entry whose path no longer exists stops the batch before any loading.
			if (!template.projects[i].enterprise && !System.IO.File.Exists(template.projects[i].name))
			{
				AddMessage(Translator.Translate("Project") + " " + template.projects[i].name + " " + Translator.Translate("does not exist") + " - " + Translator.Translate("batch append aborted"));
				failed = true;
				break;
			}
			else if (template.projects[i].enterprise && (!EnterpriseProjectService.LoginUser(DiagramRenderer.ParentForm) || !EnterpriseProjectService.IsProjectPermitted(template.projects[i].name)))
			{
				// For enterprise entries the login and permission checks run for every such
				// project. Either failing is reported with the same "does not exist" message as a
				// missing file.
				AddMessage(Translator.Translate("Project") + " " + template.projects[i].name + " " + Translator.Translate("does not exist") + " - " + Translator.Translate("batch append aborted"));
				failed = true;
				break;
			}
			else if (template.projects[i].enterprise)
			{
				// Enterprise projects are opened read-only into sourceModel; a failed open stops
				// the batch.
				if (!EnterpriseProjectService.OpenProjectReadOnly(DiagramRenderer.ParentForm, template.projects[i].name, sourceModel, true))
				{
					AddMessage(Translator.Translate("Error opening project") + " " + template.projects[i].name + " - " + Translator.Translate("batch append aborted"));
					failed = true;
					break;
				}
				else
				{
					AddMessage(Translator.Translate("Appending data from project") + " " + template.projects[i].name);
					// Fault-tree mode makes two pastes, gates first and then event-tree branches,
					// each preceded by PruneUnreachable on the source with a one-slot list of that
					// type.
					if (appendMode == AnalysisState.SearchMode.FaultTree)
					{
						SlotList slots = new SlotList();
						slots.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, sourceModel, -1, -1, -1));
						sourceModel.PruneUnreachable(slots, false);
						StateFlags gateResult = targetModel.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.GATE, targetModel, -1, -1, -1));
						// The code treats a result whose IsLocked is false as a failed paste and
						// aborts the batch.
						if (!gateResult.IsLocked)
						{
							AddMessage(Translator.Translate("Error appending data from project") + " " + template.projects[i].name + " - " + Translator.Translate("batch append aborted"));
							failed = true;
							break;
						}
						slots = new SlotList();
						slots.Add(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, sourceModel, -1, -1, -1));
						sourceModel.PruneUnreachable(slots, false);
						StateFlags branchResult = targetModel.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, targetModel, -1, -1, -1));
						if (!branchResult.IsLocked)
						{
							AddMessage(Translator.Translate("Error appending data from project") + " " + template.projects[i].name + " - " + Translator.Translate("batch append aborted"));
							failed = true;
							break;
						}
						// Goes straight to the next project, so the RBD branch below is never
						// reached in fault-tree mode.
						continue;
					}
					// RBD mode repeats passes over every source block until a pass pastes nothing
					// or a paste fails.
					if (appendMode == AnalysisState.SearchMode.Rbd)
					{
						// Source depths are assigned once before the passes; target depths are
						// reassigned at the start of each pass, after earlier pastes.
						TreeViewBuilder.AssignDepths(sourceModel);
						bool appended;
						// Example: in pass 1, visible source block "A" matches hidden target block
						// "A", its contents are pasted and appended becomes true. Pass 2 scans
						// again, and the loop ends once a pass makes no paste.
						do
						{
							appended = false;
							TreeViewBuilder.AssignDepths(targetModel);
							for (int j = 0; j < sourceModel.RbdBlockCount(); j++)
							{
								ComponentRecord sourceBlock = sourceModel.GetRbdBlock(j);
								// Only visible source blocks are considered; a source block with
								// no same-named target block is skipped.
								if (!sourceBlock.IsVisible)
								{
									continue;
								}
								SlotList blockSlots = new SlotList();
								int targetIndex = targetModel.FindRbdBlock(sourceBlock.Name);
								if (targetIndex == -1)
								{
									continue;
								}
								ComponentRecord targetBlock = targetModel.GetRbdBlock(targetIndex);
								// Only a hidden target block is filled: its seventeen descriptive
								// properties are copied from the source block before any content
								// is pasted.
								if (!targetBlock.IsVisible)
								{
									targetBlock.Title = sourceBlock.Title;
									targetBlock.Group = sourceBlock.Group;
									targetBlock.Code = sourceBlock.Code;
									targetBlock.EventType = sourceBlock.EventType;
									targetBlock.Caption = sourceBlock.Caption;
									targetBlock.Header = sourceBlock.Header;
									targetBlock.Footer = sourceBlock.Footer;
									targetBlock.Prefix = sourceBlock.Prefix;
									targetBlock.Suffix = sourceBlock.Suffix;
									targetBlock.Unit = sourceBlock.Unit;
									targetBlock.Formula = sourceBlock.Formula;
									targetBlock.Label = sourceBlock.Label;
									targetBlock.Factor = sourceBlock.Factor;
									targetBlock.Note = sourceBlock.Note;
									targetBlock.Tag = sourceBlock.Tag;
									targetBlock.Scale = sourceBlock.Scale;
									targetBlock.State = sourceBlock.State;
									// Collects source blocks whose Depth, nodes whose ParentId,
									// connections whose GroupId and labels whose Index equal the
									// source block's index j.
									for (int k = 0; k < sourceModel.RbdBlockCount(); k++)
									{
										ComponentRecord childBlock = sourceModel.GetRbdBlock(k);
										if (childBlock.Depth == j)
										{
											blockSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, sourceModel, k, -1, -1));
										}
									}
									for (int l = 0; l < sourceModel.RbdNodeCount(); l++)
									{
										CurveItem node = sourceModel.GetRbdNode(l);
										if (node.ParentId == j)
										{
											blockSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDNODE, sourceModel, l, -1, -1));
										}
									}
									for (int m = 0; m < sourceModel.RbdConnectionCount(); m++)
									{
										SectionLayout connection = sourceModel.GetRbdConnection(m);
										if (connection.GroupId == j)
										{
											blockSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDCONNECTION, sourceModel, m, -1, -1));
										}
									}
									for (int n = 0; n < sourceModel.RbdLabelCount(); n++)
									{
										TextAnnotation label = sourceModel.GetRbdLabel(n);
										if (label.Index == j)
										{
											blockSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDLABEL, sourceModel, n, -1, -1));
										}
									}
									// When nothing was collected, the block keeps its copied
									// properties but nothing is pasted, and this pass does not
									// count as an append.
									if (blockSlots.GetCount() <= 0)
									{
										continue;
									}
									sourceModel.PruneUnreachable(blockSlots, false);
									// The collected slots are passed to PruneUnreachable on the
									// source, then PasteObjects targets the matching block by its
									// index in the target.
									StateFlags blockResult = targetModel.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, targetModel, targetIndex, -1, -1));
									if (blockResult.IsLocked)
									{
										appended = true;
										continue;
									}
									// A failed block paste sets failed and leaves the for loop;
									// the while condition then ends the passes.
									AddMessage(Translator.Translate("Error appending data from project") + " " + template.projects[i].name + " - " + Translator.Translate("batch append aborted"));
									failed = true;
									break;
								}
							}
						}
						while (appended && !failed);
						// Leaves the project loop, so no later project is appended.
						if (failed)
						{
							break;
						}
					}
				}
			}
			else
			{
				// File entries take the same steps as enterprise entries, but the project is
				// loaded from disk in the format GetAccessMode reports.
				ProjectFile.CatalogKind fileFormat = ProjectFile.GetAccessMode(template.projects[i].name);
				if (!ProjectFile.LoadProject(sourceModel, template.projects[i].name, fileFormat, false, null))
				{
					AddMessage(Translator.Translate("Error opening project") + " " + template.projects[i].name + " - " + Translator.Translate("batch append aborted"));
					failed = true;
					break;
				}
				else
				{
					AddMessage(Translator.Translate("Appending data from project") + " " + template.projects[i].name);
					if (appendMode == AnalysisState.SearchMode.FaultTree)
					{
						SlotList slots = new SlotList();
						slots.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, sourceModel, -1, -1, -1));
						sourceModel.PruneUnreachable(slots, false);
						StateFlags gateResult = targetModel.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.GATE, targetModel, -1, -1, -1));
						if (!gateResult.IsLocked)
						{
							AddMessage(Translator.Translate("Error appending data from project") + " " + template.projects[i].name + " - " + Translator.Translate("batch append aborted"));
							failed = true;
							break;
						}
						slots = new SlotList();
						slots.Add(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, sourceModel, -1, -1, -1));
						sourceModel.PruneUnreachable(slots, false);
						StateFlags branchResult = targetModel.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, targetModel, -1, -1, -1));
						if (!branchResult.IsLocked)
						{
							AddMessage(Translator.Translate("Error appending data from project") + " " + template.projects[i].name + " - " + Translator.Translate("batch append aborted"));
							failed = true;
							break;
						}
						continue;
					}
					if (appendMode == AnalysisState.SearchMode.Rbd)
					{
						TreeViewBuilder.AssignDepths(sourceModel);
						bool appended;
						do
						{
							appended = false;
							TreeViewBuilder.AssignDepths(targetModel);
							for (int j = 0; j < sourceModel.RbdBlockCount(); j++)
							{
								ComponentRecord sourceBlock = sourceModel.GetRbdBlock(j);
								if (!sourceBlock.IsVisible)
								{
									continue;
								}
								SlotList blockSlots = new SlotList();
								int targetIndex = targetModel.FindRbdBlock(sourceBlock.Name);
								if (targetIndex == -1)
								{
									continue;
								}
								ComponentRecord targetBlock = targetModel.GetRbdBlock(targetIndex);
								if (!targetBlock.IsVisible)
								{
									targetBlock.Title = sourceBlock.Title;
									targetBlock.Group = sourceBlock.Group;
									targetBlock.Code = sourceBlock.Code;
									targetBlock.EventType = sourceBlock.EventType;
									targetBlock.Caption = sourceBlock.Caption;
									targetBlock.Header = sourceBlock.Header;
									targetBlock.Footer = sourceBlock.Footer;
									targetBlock.Prefix = sourceBlock.Prefix;
									targetBlock.Suffix = sourceBlock.Suffix;
									targetBlock.Unit = sourceBlock.Unit;
									targetBlock.Formula = sourceBlock.Formula;
									targetBlock.Label = sourceBlock.Label;
									targetBlock.Factor = sourceBlock.Factor;
									targetBlock.Note = sourceBlock.Note;
									targetBlock.Tag = sourceBlock.Tag;
									targetBlock.Scale = sourceBlock.Scale;
									targetBlock.State = sourceBlock.State;
									for (int k = 0; k < sourceModel.RbdBlockCount(); k++)
									{
										ComponentRecord childBlock = sourceModel.GetRbdBlock(k);
										if (childBlock.Depth == j)
										{
											blockSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, sourceModel, k, -1, -1));
										}
									}
									for (int l = 0; l < sourceModel.RbdNodeCount(); l++)
									{
										CurveItem node = sourceModel.GetRbdNode(l);
										if (node.ParentId == j)
										{
											blockSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDNODE, sourceModel, l, -1, -1));
										}
									}
									for (int m = 0; m < sourceModel.RbdConnectionCount(); m++)
									{
										SectionLayout connection = sourceModel.GetRbdConnection(m);
										if (connection.GroupId == j)
										{
											blockSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDCONNECTION, sourceModel, m, -1, -1));
										}
									}
									for (int n = 0; n < sourceModel.RbdLabelCount(); n++)
									{
										TextAnnotation label = sourceModel.GetRbdLabel(n);
										if (label.Index == j)
										{
											blockSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDLABEL, sourceModel, n, -1, -1));
										}
									}
									if (blockSlots.GetCount() <= 0)
									{
										continue;
									}
									sourceModel.PruneUnreachable(blockSlots, false);
									StateFlags blockResult = targetModel.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, targetModel, targetIndex, -1, -1));
									if (blockResult.IsLocked)
									{
										appended = true;
										continue;
									}
									AddMessage(Translator.Translate("Error appending data from project") + " " + template.projects[i].name + " - " + Translator.Translate("batch append aborted"));
									failed = true;
									break;
								}
							}
						}
						while (appended && !failed);
						if (failed)
						{
							break;
						}
					}
				}
			}
		}
		// Flags and cursors are restored whether the batch succeeded or failed.
		RestoreAllowFlags();
		CursorManager.ResetCursors();
		// The undo offer appears only when undo is enabled (numberUndos above zero); Undo then
		// reverts the step recorded at the start.
		if (failed && StartupSettings.Settings.numberUndos > 0)
		{
			System.Windows.Forms.DialogResult dialogResult = MessageHelper.ShowMessage(Translator.Translate("Errors occurred during the batch append process - do you wish to undo any changes ?"), Translator.Translate("Append Query"), System.Windows.Forms.MessageBoxButtons.YesNo);
			if (dialogResult == System.Windows.Forms.DialogResult.Yes)
			{
				targetModel.Undo();
			}
		}
		// Codes, trees, diagram and status bar are rebuilt in every case after the append,
		// including after an undo.
		CodeRegistry.RebuildCodes();
		TreeViewBuilder.RefreshTrees();
		ChangeNotifier.NotifyAll();
		DiagramRenderer.RefreshDiagram();
		DiagramRenderer.ParentForm.RefreshStatus();
		// button7_Click ignores this value; the progress list is where failures are reported.
		return !failed;
	}

	/// <summary>
	/// Removes the selected project; for example, with 3 projects and the last one (index 2)
	/// selected, removal leaves 2 and moves the selection to index 1.
	/// </summary>
	private void button2_Click(object sender, System.EventArgs e)
	{
		if (!isRefreshing && selectedIndex > -1 && selectedIndex < template.projects.Count)
		{
			template.projects.RemoveAt(selectedIndex);
			template.changeMade = true;
			// Keeps the selection in range after removing the last row, and sets it to -1 when the
			// list becomes empty.
			if (selectedIndex >= template.projects.Count)
			{
				selectedIndex = template.projects.Count - 1;
			}
			RefreshControls(1);
		}
	}

	/// <summary>
	/// Empties the list and drops the selection; the change still counts as unsaved.
	/// </summary>
	private void button3_Click(object sender, System.EventArgs e)
	{
		if (!isRefreshing)
		{
			template.projects.Clear();
			template.changeMade = true;
			selectedIndex = -1;
			RefreshControls(1);
		}
	}

	/// <summary>
	/// Swaps the selected project with the one above; for example, index 2 swaps with 1 and the
	/// selection follows to 1. The top row (index 0) cannot move.
	/// </summary>
	private void button4_Click(object sender, System.EventArgs e)
	{
		if (!isRefreshing && selectedIndex > 0 && selectedIndex < template.projects.Count)
		{
			ReliabilityWorkbench.FTETAppendProjectDefinition value = template.projects[selectedIndex - 1];
			template.projects[selectedIndex - 1] = template.projects[selectedIndex];
			template.projects[selectedIndex] = value;
			selectedIndex--;
			template.changeMade = true;
			RefreshControls(1);
		}
	}

	/// <summary>
	/// Swaps the selected project with the one below; the last row cannot move because the index
	/// must be below Count - 1.
	/// </summary>
	private void button6_Click(object sender, System.EventArgs e)
	{
		if (!isRefreshing && selectedIndex > -1 && selectedIndex < template.projects.Count - 1)
		{
			ReliabilityWorkbench.FTETAppendProjectDefinition value = template.projects[selectedIndex];
			template.projects[selectedIndex] = template.projects[selectedIndex + 1];
			template.projects[selectedIndex + 1] = value;
			selectedIndex++;
			template.changeMade = true;
			RefreshControls(1);
		}
	}

	/// <summary>
	/// Updates selectedIndex from the user's selection and ignores the events that RefreshControls
	/// raises itself.
	/// </summary>
	private void projectList_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (!isRefreshing)
		{
			// The Tag is range-checked against the current list; anything else, including no
			// selection, resets selectedIndex to -1.
			if (projectList.SelectedItems.Count == 1 && (int)projectList.SelectedItems[0].Tag > -1 && (int)projectList.SelectedItems[0].Tag < template.projects.Count)
			{
				selectedIndex = (int)projectList.SelectedItems[0].Tag;
			}
			else
			{
				selectedIndex = -1;
			}
		}
	}

	/// <summary>
	/// Opens a template file after offering to save unsaved changes; answering No discards them.
	/// </summary>
	private void button10_Click(object sender, System.EventArgs e)
	{
		if (template.changeMade)
		{
			System.Windows.Forms.DialogResult dialogResult = MessageHelper.ShowMessage(Translator.Translate("Would you like to save the current append settings before opening a new template ?"), Translator.Translate("Save current changes"), System.Windows.Forms.MessageBoxButtons.YesNo);
			if (dialogResult == System.Windows.Forms.DialogResult.Yes)
			{
				SaveTemplate(saveAs: false);
			}
		}
		System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
		openFileDialog.InitialDirectory = StartupSettings.CachedImportExportTemplateLocation;
		openFileDialog.Filter = "Batch append templates (*.rwb-amfx)|*.rwb-amfx|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			StartupSettings.CachedImportExportTemplateLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedImportExportTemplateLocation, openFileDialog.FileName);
			// If Read returns null, the current template, path and settings stay as they were.
			ReliabilityWorkbench.FTETAppendTemplate loadedTemplate = ReliabilityWorkbench.FTETAppendTemplate.Read(openFileDialog.FileName);
			if (loadedTemplate != null)
			{
				template = loadedTemplate;
				templatePath = openFileDialog.FileName;
				StartupSettings.Settings.lastFTETAppendTemplateName = templatePath;
				// A freshly loaded template starts unchanged, so closing straight away does not
				// prompt to save.
				template.changeMade = false;
				Refresh();
				RefreshControls(0);
			}
		}
	}

	/// <summary>
	/// Replaces the template with an empty one after offering to save. The empty path is also
	/// stored as the last template, so the next Load starts empty.
	/// </summary>
	private void button8_Click(object sender, System.EventArgs e)
	{
		if (template.changeMade)
		{
			System.Windows.Forms.DialogResult dialogResult = MessageHelper.ShowMessage(Translator.Translate("Would you like to save the current append settings before opening a new template ?"), Translator.Translate("Save current changes"), System.Windows.Forms.MessageBoxButtons.YesNo);
			if (dialogResult == System.Windows.Forms.DialogResult.Yes)
			{
				SaveTemplate(saveAs: false);
			}
		}
		ReliabilityWorkbench.FTETAppendTemplate newTemplate = new ReliabilityWorkbench.FTETAppendTemplate();
		template = newTemplate;
		templatePath = "";
		StartupSettings.Settings.lastFTETAppendTemplateName = templatePath;
		template.changeMade = false;
		RefreshControls(0);
	}

	private void button11_Click(object sender, System.EventArgs e)
	{
		SaveTemplate(saveAs: false);
	}

	private void button9_Click(object sender, System.EventArgs e)
	{
		SaveTemplate(saveAs: true);
	}

	/// <summary>
	/// Writes the template. With a known path and saveAs false it writes straight to that path;
	/// otherwise it asks for a file first.
	/// </summary>
	private void SaveTemplate(bool saveAs)
	{
		// changeMade is cleared only when Write reports success, so a failed write keeps the
		// unsaved state and the prompts.
		if (templatePath.Length != 0 && !saveAs)
		{
			if (ReliabilityWorkbench.FTETAppendTemplate.Write(templatePath, template))
			{
				template.changeMade = false;
			}
			return;
		}
		System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
		saveFileDialog.InitialDirectory = StartupSettings.CachedImportExportTemplateLocation;
		saveFileDialog.Filter = "Batch append templates (*.rwb-amfx)|*.rwb-amfx|All files (*.*)|*.*";
		saveFileDialog.FilterIndex = 1;
		saveFileDialog.RestoreDirectory = true;
		saveFileDialog.OverwritePrompt = true;
		// Preloads the current path so Save As starts from the existing file name.
		saveFileDialog.FileName = templatePath;
		if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			StartupSettings.CachedImportExportTemplateLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedImportExportTemplateLocation, saveFileDialog.FileName);
			// templatePath and the remembered template name take the chosen file even if Write
			// then fails.
			templatePath = saveFileDialog.FileName;
			if (ReliabilityWorkbench.FTETAppendTemplate.Write(saveFileDialog.FileName, template))
			{
				template.changeMade = false;
			}
			StartupSettings.Settings.lastFTETAppendTemplateName = templatePath;
			// Updates only the title, which is the only part showing the path.
			RefreshControls(3);
		}
	}

	/// <summary>
	/// Runs the batch over all listed projects; the progress list shows the result.
	/// </summary>
	private void button7_Click(object sender, System.EventArgs e)
	{
		BatchAppend();
	}

	/// <summary>
	/// Asks about unsaved template changes before the form closes; Cancel keeps the form open.
	/// </summary>
	private void FTETAppendForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		if (template.changeMade)
		{
			System.Windows.Forms.DialogResult dialogResult = MessageHelper.ShowMessage(Translator.Translate("Would you like to save batch append settings ?"), Translator.Translate("Save changes to a template file"), System.Windows.Forms.MessageBoxButtons.YesNoCancel);
			if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
			{
				// Setting e.Cancel stops the close, including one started by the Close button.
				e.Cancel = true;
			}
			else if (dialogResult == System.Windows.Forms.DialogResult.Yes)
			{
				SaveTemplate(saveAs: false);
			}
		}
	}

	/// <summary>
	/// Close raises FormClosing, so the unsaved-changes prompt still applies.
	/// </summary>
	private void button1_Click(object sender, System.EventArgs e)
	{
		base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		Close();
	}

	private void button12_Click(object sender, System.EventArgs e)
	{
		PartialAppend();
	}

	/// <summary>
	/// Appends user-chosen objects from the selected project only. Loading and its checks match
	/// BatchAppend; FTETAppendSelectionForm then picks what to append.
	/// </summary>
	private void PartialAppend()
	{
		// Without a valid selection, the user is asked to select a project and nothing is loaded.
		if (selectedIndex >= 0 && selectedIndex < template.projects.Count)
		{
			FaultTreeModel sourceModel = new FaultTreeModel("");
			// Missing files, failed enterprise login or permission, and failed opens each stop the
			// process with a progress message, before any change to the target.
			if (!template.projects[selectedIndex].enterprise && !System.IO.File.Exists(template.projects[selectedIndex].name))
			{
				AddMessage(Translator.Translate("Project") + " " + template.projects[selectedIndex].name + " " + Translator.Translate("does not exist") + " - " + Translator.Translate("partial append aborted"));
				return;
			}
			if (template.projects[selectedIndex].enterprise && (!EnterpriseProjectService.LoginUser(DiagramRenderer.ParentForm) || !EnterpriseProjectService.IsProjectPermitted(template.projects[selectedIndex].name)))
			{
				AddMessage(Translator.Translate("Project") + " " + template.projects[selectedIndex].name + " " + Translator.Translate("does not exist") + " - " + Translator.Translate("partial append aborted"));
				return;
			}
			if (template.projects[selectedIndex].enterprise)
			{
				if (!EnterpriseProjectService.OpenProjectReadOnly(DiagramRenderer.ParentForm, template.projects[selectedIndex].name, sourceModel, true))
				{
					AddMessage(Translator.Translate("Error opening project") + " " + template.projects[selectedIndex].name + " - " + Translator.Translate("partial append aborted"));
					return;
				}
			}
			else
			{
				ProjectFile.CatalogKind fileFormat = ProjectFile.GetAccessMode(template.projects[selectedIndex].name);
				if (!ProjectFile.LoadProject(sourceModel, template.projects[selectedIndex].name, fileFormat, false, null))
				{
					AddMessage(Translator.Translate("Error opening project") + " " + template.projects[selectedIndex].name + " - " + Translator.Translate("partial append aborted"));
					return;
				}
			}
			// Cancelling the selection dialog leaves the target untouched, and no undo step is
			// recorded.
			FTETAppendSelectionForm selectionForm = new FTETAppendSelectionForm(sourceModel, targetModel, appendMode);
			if (selectionForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// As in the batch, one undo step is recorded before any change, with the flags
				// cleared around the pastes.
				targetModel.RecordUndoStep(UndoAction.UndoKind.Append, "Project");
				CursorManager.SetWaitCursors();
				targetModel.ResetAll();
				SaveAllowFlags();
				bool failed = false;
				if (appendMode == AnalysisState.SearchMode.FaultTree)
				{
					// Gates and event-tree branches are pasted only when something of that kind
					// was selected; the branch paste is skipped after a gate failure.
					if (selectionForm.gateSelection.GetCount() > 0)
					{
						sourceModel.PruneUnreachable(selectionForm.gateSelection, false);
						StateFlags gateResult = targetModel.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.GATE, targetModel, -1, -1, -1));
						if (!gateResult.IsLocked)
						{
							AddMessage(Translator.Translate("Error appending data from project") + " " + template.projects[selectedIndex].name + " - " + Translator.Translate("partial append aborted"));
							failed = true;
						}
					}
					if (!failed && selectionForm.eventTreeSelection.GetCount() > 0)
					{
						sourceModel.PruneUnreachable(selectionForm.eventTreeSelection, false);
						StateFlags branchResult = targetModel.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, targetModel, -1, -1, -1));
						if (!branchResult.IsLocked)
						{
							AddMessage(Translator.Translate("Error appending data from project") + " " + template.projects[selectedIndex].name + " - " + Translator.Translate("partial append aborted"));
							failed = true;
						}
					}
				}
				else if (appendMode == AnalysisState.SearchMode.Rbd)
				{
					TreeViewBuilder.AssignDepths(sourceModel);
					// Unlike the batch, RBD mode makes a single pass over the selected blocks,
					// reassigning target depths before each one.
					for (int i = 0; i < selectionForm.rbdBlockSelection.GetCount(); i++)
					{
						TreeViewBuilder.AssignDepths(targetModel);
						SlotList blockSlots = new SlotList();
						ComponentRecord sourceBlock = sourceModel.GetRbdBlock(selectionForm.rbdBlockSelection.GetAt(i).Index);
						if (!sourceBlock.IsVisible)
						{
							continue;
						}
						int targetIndex = targetModel.FindRbdBlock(sourceBlock.Name);
						if (targetIndex == -1)
						{
							continue;
						}
						ComponentRecord targetBlock = targetModel.GetRbdBlock(targetIndex);
						// A block is used only if it is visible in the source and a same-named
						// target block exists and is hidden; otherwise it is skipped.
						if (targetBlock.IsVisible)
						{
							continue;
						}
						targetBlock.Title = sourceBlock.Title;
						targetBlock.Group = sourceBlock.Group;
						targetBlock.Code = sourceBlock.Code;
						targetBlock.EventType = sourceBlock.EventType;
						targetBlock.Caption = sourceBlock.Caption;
						targetBlock.Header = sourceBlock.Header;
						targetBlock.Footer = sourceBlock.Footer;
						targetBlock.Prefix = sourceBlock.Prefix;
						targetBlock.Suffix = sourceBlock.Suffix;
						targetBlock.Unit = sourceBlock.Unit;
						targetBlock.Formula = sourceBlock.Formula;
						targetBlock.Label = sourceBlock.Label;
						targetBlock.Factor = sourceBlock.Factor;
						targetBlock.Note = sourceBlock.Note;
						targetBlock.Tag = sourceBlock.Tag;
						targetBlock.Scale = sourceBlock.Scale;
						targetBlock.State = sourceBlock.State;
						for (int j = 0; j < sourceModel.RbdBlockCount(); j++)
						{
							ComponentRecord childBlock = sourceModel.GetRbdBlock(j);
							// Children are matched against the selected block's source index, with
							// the same Depth/ParentId/GroupId/Index tests as the batch.
							if (childBlock.Depth == selectionForm.rbdBlockSelection.GetAt(i).Index)
							{
								blockSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, sourceModel, j, -1, -1));
							}
						}
						for (int k = 0; k < sourceModel.RbdNodeCount(); k++)
						{
							CurveItem node = sourceModel.GetRbdNode(k);
							if (node.ParentId == selectionForm.rbdBlockSelection.GetAt(i).Index)
							{
								blockSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDNODE, sourceModel, k, -1, -1));
							}
						}
						for (int l = 0; l < sourceModel.RbdConnectionCount(); l++)
						{
							SectionLayout connection = sourceModel.GetRbdConnection(l);
							if (connection.GroupId == selectionForm.rbdBlockSelection.GetAt(i).Index)
							{
								blockSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDCONNECTION, sourceModel, l, -1, -1));
							}
						}
						for (int m = 0; m < sourceModel.RbdLabelCount(); m++)
						{
							TextAnnotation label = sourceModel.GetRbdLabel(m);
							if (label.Index == selectionForm.rbdBlockSelection.GetAt(i).Index)
							{
								blockSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDLABEL, sourceModel, m, -1, -1));
							}
						}
						if (blockSlots.GetCount() <= 0)
						{
							continue;
						}
						sourceModel.PruneUnreachable(blockSlots, false);
						StateFlags blockResult = targetModel.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, targetModel, targetIndex, -1, -1));
						// The first failed block paste stops the remaining selected blocks.
						if (!blockResult.IsLocked)
						{
							AddMessage(Translator.Translate("Error appending data from project") + " " + template.projects[selectedIndex].name + " - " + Translator.Translate("batch append aborted"));
							failed = true;
							break;
						}
					}
				}
				RestoreAllowFlags();
				CursorManager.ResetCursors();
				// On failure the append is undone without asking, whenever undo is enabled.
				if (failed && StartupSettings.Settings.numberUndos > 0)
				{
					targetModel.Undo();
				}
				// Views are rebuilt after every confirmed partial append, successful or not.
				CodeRegistry.RebuildCodes();
				TreeViewBuilder.RefreshTrees();
				ChangeNotifier.NotifyAll();
				DiagramRenderer.RefreshDiagram();
				DiagramRenderer.ParentForm.RefreshStatus();
			}
		}
		else
		{
			// Reached when no valid row is selected.
			MessageHelper.ShowMessage(this, Translator.Translate("First select the source project"));
		}
	}
}
