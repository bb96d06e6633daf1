/*
 * Shows a start-up dialog for demonstration mode with two scrolling lists of links: sample project
 * files found in the configured project folder, and help topics. On load, PopulateLinks builds one
 * LinkLabel per entry inside the white inner panels and keeps each one in a TextFieldRow list. A
 * project link opens that file as the current project, refreshes the trees, charts, diagram and
 * main window, and then closes the dialog. A topic link opens the matching help page. The two
 * bottom links only set DialogResult, so the caller decides what "continue" or "License" means.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class DemonstrationForm : Form
{
    private IContainer components;
    private Label label3;
    private Label label4;
    private Panel projectPanel;
    private Panel projectBackPanel;
    private Panel topicPanel;
    private Panel topicBackPanel;
    private RichTextBox richTextBox2;
    private LinkLabel linkLabel1;
    private LinkLabel linkLabel2;
    /// <summary>
    /// Rows for the project links, filled once per PopulateLinks call and only ever appended to.
    /// </summary>
    private List<TextFieldRow> projectLinks = new List<TextFieldRow>();
    /// <summary>
    /// Rows for the topic links, built the same way as projectLinks.
    /// </summary>
    private List<TextFieldRow> topicLinks = new List<TextFieldRow>();

    public DemonstrationForm()
    {
        this.InitializeComponent();
        // Runs after InitializeComponent, so every designer-created control already exists when
        // the form language is applied.
        Service.SetFormLanguage(this, false);
    }

    private void DemonstrationForm_Load(object sender, EventArgs e)
    {
        // Part 0 fills both lists; the dynamic links are only created here, not in the designer
        // code.
        this.PopulateLinks(0);
    }

    /// <summary>
    /// The part argument selects the lists to build: 0 builds both, 1 only projects, 2 only topics,
    /// and any other value builds nothing. Nothing is cleared first, so calling it twice for the
    /// same part stacks duplicate links at the same positions.
    /// </summary>
    private void PopulateLinks(int part)
    {
        if (part == 0 || part == 1)
        {
            string applicationData = StartupSettings.Settings.projectLocation;
            // Any exception while reading the folder or building links is swallowed. Project links
            // already added stay on the panel, and the topic list below is still built.
            try
            {
                if (Directory.Exists(applicationData))
                {
                    // Files with the .rwb extension come first, then .rwbx, each group in the
                    // order Directory.GetFiles returns them.
                    List<string> projectlist = new List<string>();
                    string[] stringArray = Directory.GetFiles(applicationData, "*.rwb");
                    for (int i = 0; i < stringArray.Length; i++)
                    {
                        projectlist.Add(stringArray[i]);
                    }
                    stringArray = Directory.GetFiles(applicationData, "*.rwbx");
                    for (int i = 0; i < stringArray.Length; i++)
                    {
                        projectlist.Add(stringArray[i]);
                    }
                    for (int index = 0; index < projectlist.Count; index++)
                    {
                        TextFieldRow comboboxItem = new TextFieldRow();
                        comboboxItem.Link = new LinkLabel();
                        this.projectPanel.Controls.Add(comboboxItem.Link);
                        // Stacks links 20 pixels apart from a 6 pixel top margin; the third file
                        // (index 2) sits at y = 46. AutoScroll on projectPanel adds a scrollbar
                        // once the stack outgrows the panel.
                        int num3 = (index * 20) + 6;
                        comboboxItem.Link.Name = "PLinkLabel" + index.ToString();
                        comboboxItem.Link.AutoSize = true;
                        comboboxItem.Link.Location = new Point(10, num3);
                        comboboxItem.Link.Size = new Size(40, 13);
                        comboboxItem.Link.ForeColor = Color.Navy;
                        comboboxItem.Link.LinkColor = Color.Navy;
                        comboboxItem.Link.ActiveLinkColor = Color.Red;
                        // Project links take tab indices 500, 501 and so on, which keeps them
                        // after the designer controls (up to 19).
                        comboboxItem.Link.TabIndex = 500 + index;
                        comboboxItem.Link.TabStop = true;
                        // The caption shows only the file name, while Tag keeps the full path that
                        // OnProjectLinkClicked opens.
                        comboboxItem.Link.Text = Path.GetFileName(projectlist[index]);
                        comboboxItem.Link.Tag = projectlist[index];
                        comboboxItem.Link.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnProjectLinkClicked);
                        this.projectLinks.Add(comboboxItem);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        if ((part == 0) || (part == 2))
        {
            // strArray holds the translated captions and strArray2 the untranslated help page
            // names, both indexed by position. A new topic needs a branch here and a larger
            // length.
            int length = 11;
            string[] strArray = new string[length];
            string[] strArray2 = new string[length];
            for (int i = 0; i < length; i++)
            {
                if (i == 0)
                {
                    strArray[i] = Translator.Translate("Overview");
                    strArray2[i] = "Introduction_Overview";
                }
                else if (i == 1)
                {
                    strArray[i] = Translator.Translate("The User Interface");
                    strArray2[i] = "Getting_Started_User_Interface";
                }
                else if (i == 2)
                {
                    strArray[i] = Translator.Translate("Prediction and Maintainability");
                    strArray2[i] = "Getting_Started_Prediction_Overview";
                }
                else if (i == 3)
                {
                    strArray[i] = Translator.Translate("FMEA and FMECA");
                    strArray2[i] = "Getting_Started_FMECA_Overview";
                }
                else if (i == 4)
                {
                    strArray[i] = Translator.Translate("RBD Analysis");
                    strArray2[i] = "Getting_Started_RBD_Overview";
                }
                else if (i == 5)
                {
                    strArray[i] = Translator.Translate("Fault and Event Tree Analysis");
                    strArray2[i] = "Getting_Started_FTET_Overview";
                }
                else if (i == 6)
                {
                    strArray[i] = Translator.Translate("Markov Analysis");
                    strArray2[i] = "Getting_Started_Markov_Overview";
                }
                else if (i == 7)
                {
                    strArray[i] = Translator.Translate("Weibull Analysis");
                    strArray2[i] = "Getting_Started_Weibull_Overview";
                }
                else if (i == 8)
                {
                    strArray[i] = Translator.Translate("Reliability Allocation");
                    strArray2[i] = "Getting_Started_Allocation_Overview";
                }
                else if (i == 9)
                {
                    strArray[i] = Translator.Translate("Reliability Growth");
                    strArray2[i] = "Getting_Started_Growth_Overview";
                }
                else if (i == 10)
                {
                    strArray[i] = Translator.Translate("New Features");
                    strArray2[i] = "Overview_Version_14";
                }
            }
            for (int index = 0; index < length; index++)
            {
                TextFieldRow comboboxItem2 = new TextFieldRow();
                comboboxItem2.Link = new LinkLabel();
                this.topicPanel.Controls.Add(comboboxItem2.Link);
                int num7 = (index * 20) + 6;
                comboboxItem2.Link.Name = "TLinkLabel" + index.ToString();
                comboboxItem2.Link.AutoSize = true;
                comboboxItem2.Link.Location = new Point(10, num7);
                comboboxItem2.Link.Size = new Size(40, 13);
                comboboxItem2.Link.ForeColor = Color.Navy;
                comboboxItem2.Link.LinkColor = Color.Navy;
                comboboxItem2.Link.ActiveLinkColor = Color.Red;
                // 0x3e8 is 1000, so topic links tab from 1000 upward.
                comboboxItem2.Link.TabIndex = 0x3e8 + index;
                comboboxItem2.Link.TabStop = true;
                comboboxItem2.Link.Text = strArray[index];
                // The tag is a page name without extension; OnTopicLinkClicked adds ".htm".
                comboboxItem2.Link.Tag = strArray2[index];
                comboboxItem2.Link.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnTopicLinkClicked);
                this.topicLinks.Add(comboboxItem2);
            }
        }
    }

    private void linkLabel1_Click(object sender, EventArgs e)
    {
        // Bound to "Continue in Demonstration Mode". Setting DialogResult on a modal form closes
        // it, and the caller sees Cancel.
        base.DialogResult = DialogResult.Cancel;
    }

    private void linkLabel2_Click(object sender, EventArgs e)
    {
        // Bound to "License...", which closes the dialog with OK.
        base.DialogResult = DialogResult.OK;
    }

    private void DemonstrationForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Licensing_Demo.htm");
    }

    private void DemonstrationForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling stops WinForms from entering its what's-this help mode, so only the help page
        // is shown.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Licensing_Demo.htm");
    }

    /// <summary>
    /// Opens the sample file stored in the link's Tag into the application's current project. A
    /// read-only file first needs a Yes from the user; No returns and leaves the dialog open. On a
    /// successful load, the project's saved view and table choices are applied to each module. The
    /// views are then refreshed and the dialog closed with Cancel, whether or not the load
    /// succeeded.
    /// </summary>
    private void OnProjectLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        bool opened = false;
        LinkLabel one = (LinkLabel) sender;
        if (one == null)
        {
            return;
        }
        if (one.Tag == null)
        {
            return;
        }
        string str = (string) one.Tag;
        ProjectFile.CatalogKind readMode = ProjectFile.GetAccessMode(str);
        if (readMode == ProjectFile.CatalogKind.ReadOnly)
        {
            DialogResult result = MessageHelper.ShowMessage(Translator.Translate("This project is a read-only file - do you wish to continue in read-only mode ?"), Translator.Translate("Project Open Query"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }
        }
        this.Refresh();
        CursorManager.SetWaitCursors();
        StatusDisplay.SetStatus(Translator.Translate("Opening project"));
        // The return value gates both the recent-projects entry and the module settings below.
        opened = ProjectFile.LoadProject(project, str, readMode, true, null);
        if (opened)
        {
            // FlagOne is cleared only after a successful load.
            project.FlagOne = false;
            StartupSettings.AddRecentProject(str);
        }
        StatusDisplay.SetStatus("");
        CursorManager.ResetCursors();
        if (opened)
        {
            // The numbered fields do not follow call order: Weibull takes ViewKind8 and
            // TableKind8, and Reliability_Allocation takes ViewKind7 and TableKind7.
            ModuleLicense.SetActiveModule(project.ModuleKind, false);
            ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Prediction, project.ViewKind);
            ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.FMECA, project.ViewKind2);
            ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.RBD, project.ViewKind3);
            ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Fault_Tree, project.ViewKind4);
            ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Event_Tree, project.ViewKind5);
            ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Markov, project.ViewKind6);
            ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Weibull, project.ViewKind8);
            ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Reliability_Growth, project.ViewKind9);
            ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Reliability_Allocation, project.ViewKind7);
            ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Safety_Assessment, project.ViewKind10);
            ChangeNotifier.SetModuleOption(ModuleLicense.ModuleKind.Prediction, project.TableKind);
            ChangeNotifier.SetModuleOption(ModuleLicense.ModuleKind.FMECA, project.TableKind2);
            ChangeNotifier.SetModuleOption(ModuleLicense.ModuleKind.RBD, project.TableKind3);
            ChangeNotifier.SetModuleOption(ModuleLicense.ModuleKind.Fault_Tree, project.TableKind4);
            ChangeNotifier.SetModuleOption(ModuleLicense.ModuleKind.Event_Tree, project.TableKind5);
            ChangeNotifier.SetModuleOption(ModuleLicense.ModuleKind.Markov, project.TableKind6);
            ChangeNotifier.SetModuleOption(ModuleLicense.ModuleKind.Weibull, project.TableKind8);
            ChangeNotifier.SetModuleOption(ModuleLicense.ModuleKind.Reliability_Growth, project.TableKind9);
            ChangeNotifier.SetModuleOption(ModuleLicense.ModuleKind.Reliability_Allocation, project.TableKind7);
            ChangeNotifier.SetModuleOption(ModuleLicense.ModuleKind.Safety_Assessment, project.TableKind10);
        }
        // From here on the steps run even when the load failed, so the UI shows whatever state the
        // project was left in.
        TreeViewBuilder.RefreshTreesWithFlag(false);
        TreeViewBuilder.RefreshTreesFullWithFlag(false);
        ChangeNotifier.NotifyProjectChanged();
        ChartPlotter.UpdateChart2();
        DiagramRenderer.RefreshDiagram();
        DiagramRenderer.ParentForm.RefreshModuleViews();
        DiagramRenderer.ParentForm.RefreshToolbars();
        DiagramRenderer.ParentForm.UpdateTitle();
        PartsLibrary.EnsurePartsLoaded();
        // Closing with Cancel gives the caller the same result as "Continue in Demonstration
        // Mode".
        base.DialogResult = DialogResult.Cancel;
        this.Close();
    }

    private void OnTopicLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        LinkLabel one = (LinkLabel) sender;
        if (one == null)
        {
            return;
        }
        if (one.Tag == null)
        {
            return;
        }
        // For example, tag "Introduction_Overview" becomes "Introduction_Overview.htm".
        string str = ((string) one.Tag) + ".htm";
        HelpLauncher.ShowHelp(str);
    }

    protected override void Dispose(bool disposing)
    {
        if ((disposing && (this.components != null)))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The project and topic lists are each a docked, auto-scrolling white panel
    /// inside a bordered back panel. The description text for richTextBox2 comes from the form's
    /// resources, not from a literal.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DemonstrationForm));
        this.label3 = new Label();
        this.label4 = new Label();
        this.projectPanel = new Panel();
        this.projectBackPanel = new Panel();
        this.topicPanel = new Panel();
        this.topicBackPanel = new Panel();
        this.richTextBox2 = new RichTextBox();
        this.linkLabel1 = new LinkLabel();
        this.linkLabel2 = new LinkLabel();
        this.projectBackPanel.SuspendLayout();
        this.topicBackPanel.SuspendLayout();
        base.SuspendLayout();
        this.label3.AutoSize = true;
        this.label3.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.label3.ForeColor = Color.Navy;
        this.label3.Location = new Point(0x10, 0x19);
        this.label3.Name = "label3";
        this.label3.Size = new Size(0x7c, 20);
        this.label3.TabIndex = 13;
        this.label3.Text = "Sample Projects";
        this.label4.AutoSize = true;
        this.label4.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.label4.ForeColor = Color.Navy;
        this.label4.Location = new Point(0x10, 0xb6);
        this.label4.Name = "label4";
        this.label4.Size = new Size(0x77, 20);
        this.label4.TabIndex = 15;
        this.label4.Text = "Getting Started";
        this.projectPanel.AutoScroll = true;
        this.projectPanel.BackColor = Color.White;
        this.projectPanel.Dock = DockStyle.Fill;
        this.projectPanel.Location = new Point(0, 0);
        this.projectPanel.Name = "projectPanel";
        this.projectPanel.Size = new Size(0xc9, 0x69);
        this.projectPanel.TabIndex = 1;
        this.projectBackPanel.BackColor = Color.Transparent;
        this.projectBackPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.projectBackPanel.Controls.Add(this.projectPanel);
        this.projectBackPanel.ForeColor = SystemColors.ControlText;
        this.projectBackPanel.Location = new Point(0x10, 0x30);
        this.projectBackPanel.Name = "projectBackPanel";
        this.projectBackPanel.Size = new Size(0xcb, 0x6b);
        this.projectBackPanel.TabIndex = 5;
        this.topicPanel.AutoScroll = true;
        this.topicPanel.BackColor = Color.White;
        this.topicPanel.Dock = DockStyle.Fill;
        this.topicPanel.Location = new Point(0, 0);
        this.topicPanel.Name = "topicPanel";
        this.topicPanel.Size = new Size(0xc7, 0x69);
        this.topicPanel.TabIndex = 2;
        this.topicBackPanel.BackColor = Color.Transparent;
        this.topicBackPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.topicBackPanel.Controls.Add(this.topicPanel);
        this.topicBackPanel.Location = new Point(0x10, 0xcd);
        this.topicBackPanel.Name = "topicBackPanel";
        this.topicBackPanel.Size = new Size(0xc9, 0x6b);
        this.topicBackPanel.TabIndex = 6;
        this.richTextBox2.BackColor = Color.White;
        this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.richTextBox2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.richTextBox2.ForeColor = Color.Navy;
        this.richTextBox2.Location = new Point(0xfe, 0x30);
        this.richTextBox2.Name = "richTextBox2";
        this.richTextBox2.Size = new Size(0x160, 230);
        this.richTextBox2.TabIndex = 0x11;
        this.richTextBox2.Text = resources.GetString("richTextBox2.Text");
        this.linkLabel1.ActiveLinkColor = Color.Black;
        this.linkLabel1.AutoSize = true;
        this.linkLabel1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.linkLabel1.LinkColor = Color.Navy;
        this.linkLabel1.Location = new Point(250, 0x127);
        this.linkLabel1.Name = "linkLabel1";
        this.linkLabel1.Size = new Size(0xe7, 0x10);
        this.linkLabel1.TabIndex = 0x12;
        this.linkLabel1.TabStop = true;
        this.linkLabel1.Text = "Continue in Demonstration Mode";
        this.linkLabel1.Click += new EventHandler(this.linkLabel1_Click);
        this.linkLabel2.ActiveLinkColor = Color.Black;
        this.linkLabel2.AutoSize = true;
        this.linkLabel2.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.linkLabel2.LinkColor = Color.Navy;
        this.linkLabel2.Location = new Point(0x20a, 0x127);
        this.linkLabel2.Name = "linkLabel2";
        this.linkLabel2.Size = new Size(0x4a, 0x10);
        this.linkLabel2.TabIndex = 0x13;
        this.linkLabel2.TabStop = true;
        this.linkLabel2.Text = "License...";
        this.linkLabel2.Click += new EventHandler(this.linkLabel2_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        base.ClientSize = new Size(0x26a, 0x14c);
        base.Controls.Add(this.linkLabel2);
        base.Controls.Add(this.linkLabel1);
        base.Controls.Add(this.richTextBox2);
        base.Controls.Add(this.label4);
        base.Controls.Add(this.label3);
        base.Controls.Add(this.topicBackPanel);
        base.Controls.Add(this.projectBackPanel);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "DemonstrationForm";
        base.ShowIcon = false;
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Demonstration Mode - Getting Started";
        base.HelpButtonClicked += new CancelEventHandler(this.DemonstrationForm_HelpButtonClicked);
        base.Load += new EventHandler(this.DemonstrationForm_Load);
        base.HelpRequested += new HelpEventHandler(this.DemonstrationForm_HelpRequested);
        this.projectBackPanel.ResumeLayout(false);
        this.topicBackPanel.ResumeLayout(false);
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
