/*
 * A modal dialog that edits one function node of a fault-tree project: its ID, description, parent
 * function, assigned documents, sub-project link, enterprise flag, integrity level label and 24
 * grouped free-text fields. Load calls Reload(0), which fills every section and builds the
 * text-field tabs. Each handler changes the node and then calls Reload with a section number so
 * only that part is redrawn. Parent, document, checkbox and sub-project changes are written to the
 * node as soon as they are made. Text boxes are copied back only in ok_Click, which checks that
 * the ID is unique and that the node validates before returning OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Calbezo.Reporting;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// Works directly on the ModelNodeData passed in, so the caller sees every in-place change,
	/// whichever button closes the dialog.
	/// </summary>
	internal class SSAFunctionForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage generalTab;
		private System.Windows.Forms.TabPage documentsTab;
		private System.Windows.Forms.TabPage textFieldsTab;
		private System.Windows.Forms.TabPage subProjectTab;
		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.TextBox description;
		private System.Windows.Forms.Label parentLabel;
		private System.Windows.Forms.ComboBox parent;
		private System.Windows.Forms.TextBox id;
		private System.Windows.Forms.Label idLabel;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Button ok;
		private Button descriptionPhraseButton;
		/// <summary>
		/// The node being edited, changed in place by the handlers and by ok_Click.
		/// </summary>
		private ModelNodeData item;
		private FaultTreeModel ssaProject;
		/// <summary>
		/// Position of the node in the project's function list. Reload leaves the parent selector
		/// enabled only when this is -1, and ok_Click compares it with the index found for the
		/// entered ID.
		/// </summary>
		private int index;
		/// <summary>
		/// Pages for the text-field groups, in the order GetPrimaryGroupNames returns them, so a
		/// group index from FindPrimaryGroupIndex selects its page here.
		/// </summary>
		public List<TabPage> phraseTabs = new List<TabPage>();
		/// <summary>
		/// One row per text item, added in textItemIndex order, so phraseRows[i] lines up with
		/// item.Labels[i], KeywordList[i] and the Tag on the row's controls.
		/// </summary>
		public List<TextFieldRow> phraseRows = new List<TextFieldRow>();
		private ListView documentList;
		private ColumnHeader IDHeader;
		private ColumnHeader DescriptionHeader;
		private Button removeDocumentButton;
		private Button newDocumentButton;
		private Button assignDocumentButton;
		private ImageList buttonImageList;
		private TabControl textTabControl;
		private TabPage textGroup1;
		private ToolTip toolTip1;
		private Button editDocumentButton;
        private Label subProjectLabel;
        private CheckBox enterprise;
        private CheckBox linkToSubProject;
        private Button subProjectButton;
        private TextBox subProject;
		/// <summary>
		/// Records which box last had focus, so the Save Phrase button knows whether to read the
		/// description or one of the text rows.
		/// </summary>
		private enum FocusTarget { None, Description, PhraseRow }
		private FocusTarget lastSelectedTextBoxOrRichTextBox = FocusTarget.None;
		/// <summary>
		/// Index of the text row that last had focus. It is only meaningful while the focus target
		/// is PhraseRow.
		/// </summary>
		private int lastSelectedTextBox = -1;
		private Button button5;
        private Label dal;
        private Label label8;
            
		/// <summary>
		/// Only stores the arguments. The controls are filled later, when the Load event calls
		/// Reload(0).
		/// </summary>
		public SSAFunctionForm( FaultTreeModel ssaProject, int index, ModelNodeData item ) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            Calbezo.Reporting.Service.SetFormLanguage( this, false );
			
			this.ssaProject = ssaProject;
			this.index = index;
			this.item = item;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SSAFunctionForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.generalTab = new System.Windows.Forms.TabPage();
            this.descriptionPhraseButton = new System.Windows.Forms.Button();
            this.buttonImageList = new System.Windows.Forms.ImageList(this.components);
            this.dal = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.description = new System.Windows.Forms.TextBox();
            this.parentLabel = new System.Windows.Forms.Label();
            this.parent = new System.Windows.Forms.ComboBox();
            this.id = new System.Windows.Forms.TextBox();
            this.idLabel = new System.Windows.Forms.Label();
            this.documentsTab = new System.Windows.Forms.TabPage();
            this.editDocumentButton = new System.Windows.Forms.Button();
            this.removeDocumentButton = new System.Windows.Forms.Button();
            this.newDocumentButton = new System.Windows.Forms.Button();
            this.assignDocumentButton = new System.Windows.Forms.Button();
            this.documentList = new System.Windows.Forms.ListView();
            this.IDHeader = new System.Windows.Forms.ColumnHeader();
            this.DescriptionHeader = new System.Windows.Forms.ColumnHeader();
            this.textFieldsTab = new System.Windows.Forms.TabPage();
            this.textTabControl = new System.Windows.Forms.TabControl();
            this.textGroup1 = new System.Windows.Forms.TabPage();
            this.subProjectTab = new System.Windows.Forms.TabPage();
            this.subProjectLabel = new System.Windows.Forms.Label();
            this.enterprise = new System.Windows.Forms.CheckBox();
            this.linkToSubProject = new System.Windows.Forms.CheckBox();
            this.subProjectButton = new System.Windows.Forms.Button();
            this.subProject = new System.Windows.Forms.TextBox();
            this.cancel = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button5 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.generalTab.SuspendLayout();
            this.documentsTab.SuspendLayout();
            this.textFieldsTab.SuspendLayout();
            this.textTabControl.SuspendLayout();
            this.subProjectTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.generalTab);
            this.tabControl1.Controls.Add(this.documentsTab);
            this.tabControl1.Controls.Add(this.textFieldsTab);
            this.tabControl1.Controls.Add(this.subProjectTab);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(461, 286);
            this.tabControl1.TabIndex = 26;
            this.tabControl1.TabStop = false;
            // 
            // generalTab
            // 
            this.generalTab.Controls.Add(this.descriptionPhraseButton);
            this.generalTab.Controls.Add(this.dal);
            this.generalTab.Controls.Add(this.label8);
            this.generalTab.Controls.Add(this.descriptionLabel);
            this.generalTab.Controls.Add(this.description);
            this.generalTab.Controls.Add(this.parentLabel);
            this.generalTab.Controls.Add(this.parent);
            this.generalTab.Controls.Add(this.id);
            this.generalTab.Controls.Add(this.idLabel);
            this.generalTab.Location = new System.Drawing.Point(4, 22);
            this.generalTab.Name = "generalTab";
            this.generalTab.Padding = new System.Windows.Forms.Padding(3);
            this.generalTab.Size = new System.Drawing.Size(453, 260);
            this.generalTab.TabIndex = 0;
            this.generalTab.Text = "General";
            this.generalTab.UseVisualStyleBackColor = true;
            // 
            // descriptionPhraseButton
            // 
            this.descriptionPhraseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionPhraseButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.descriptionPhraseButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.descriptionPhraseButton.FlatAppearance.BorderSize = 0;
            this.descriptionPhraseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
            this.descriptionPhraseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
            this.descriptionPhraseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.descriptionPhraseButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.descriptionPhraseButton.ImageIndex = 6;
            this.descriptionPhraseButton.ImageList = this.buttonImageList;
            this.descriptionPhraseButton.Location = new System.Drawing.Point(425, 86);
            this.descriptionPhraseButton.Margin = new System.Windows.Forms.Padding(0);
            this.descriptionPhraseButton.Name = "descriptionPhraseButton";
            this.descriptionPhraseButton.Size = new System.Drawing.Size(22, 21);
            this.descriptionPhraseButton.TabIndex = 38;
            this.descriptionPhraseButton.UseVisualStyleBackColor = true;
            this.descriptionPhraseButton.Click += new System.EventHandler(this.descriptionPhraseButton_Click);
            // 
            // buttonImageList
            // 
            this.buttonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImageList.ImageStream")));
            this.buttonImageList.TransparentColor = System.Drawing.Color.White;
            this.buttonImageList.Images.SetKeyName(0, "Find.bmp");
            this.buttonImageList.Images.SetKeyName(1, "NewLocalRed.bmp");
            this.buttonImageList.Images.SetKeyName(2, "Edit.bmp");
            this.buttonImageList.Images.SetKeyName(3, "Delete.bmp");
            this.buttonImageList.Images.SetKeyName(4, "NewLocalGreen.bmp");
            this.buttonImageList.Images.SetKeyName(5, "NewObject.bmp");
            this.buttonImageList.Images.SetKeyName(6, "Phrase.bmp");
            // 
            // dal
            // 
            this.dal.AutoSize = true;
            this.dal.Location = new System.Drawing.Point(78, 165);
            this.dal.Name = "dal";
            this.dal.Size = new System.Drawing.Size(41, 13);
            this.dal.TabIndex = 37;
            this.dal.Text = "Not set";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(4, 165);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 13);
            this.label8.TabIndex = 36;
            this.label8.Text = "DAL:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(0, 92);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(78, 13);
            this.descriptionLabel.TabIndex = 15;
            this.descriptionLabel.Text = "Description:";
            this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // description
            // 
            this.description.Location = new System.Drawing.Point(81, 89);
            this.description.Multiline = true;
            this.description.Name = "description";
            this.description.Size = new System.Drawing.Size(342, 60);
            this.description.TabIndex = 2;
            this.description.Enter += new System.EventHandler(this.description_Enter);
            // 
            // parentLabel
            // 
            this.parentLabel.Location = new System.Drawing.Point(6, 65);
            this.parentLabel.Name = "parentLabel";
            this.parentLabel.Size = new System.Drawing.Size(72, 13);
            this.parentLabel.TabIndex = 13;
            this.parentLabel.Text = "Parent:";
            this.parentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // parent
            // 
            this.parent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parent.FormattingEnabled = true;
            this.parent.Location = new System.Drawing.Point(81, 62);
            this.parent.MaxDropDownItems = 16;
            this.parent.Name = "parent";
            this.parent.Size = new System.Drawing.Size(342, 21);
            this.parent.Sorted = true;
            this.parent.TabIndex = 1;
            this.parent.SelectedIndexChanged += new System.EventHandler(this.parent_SelectedIndexChanged);
            // 
            // id
            // 
            this.id.Location = new System.Drawing.Point(81, 36);
            this.id.Name = "id";
            this.id.Size = new System.Drawing.Size(342, 20);
            this.id.TabIndex = 0;
            // 
            // idLabel
            // 
            this.idLabel.Location = new System.Drawing.Point(25, 39);
            this.idLabel.Name = "idLabel";
            this.idLabel.Size = new System.Drawing.Size(53, 13);
            this.idLabel.TabIndex = 3;
            this.idLabel.Text = "ID:";
            this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // documentsTab
            // 
            this.documentsTab.Controls.Add(this.editDocumentButton);
            this.documentsTab.Controls.Add(this.removeDocumentButton);
            this.documentsTab.Controls.Add(this.newDocumentButton);
            this.documentsTab.Controls.Add(this.assignDocumentButton);
            this.documentsTab.Controls.Add(this.documentList);
            this.documentsTab.Location = new System.Drawing.Point(4, 22);
            this.documentsTab.Name = "documentsTab";
            this.documentsTab.Size = new System.Drawing.Size(453, 260);
            this.documentsTab.TabIndex = 1;
            this.documentsTab.Text = "Documents";
            this.documentsTab.UseVisualStyleBackColor = true;
            // 
            // editDocumentButton
            // 
            this.editDocumentButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.editDocumentButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.editDocumentButton.FlatAppearance.BorderSize = 0;
            this.editDocumentButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
            this.editDocumentButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
            this.editDocumentButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.editDocumentButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.editDocumentButton.ImageIndex = 2;
            this.editDocumentButton.ImageList = this.buttonImageList;
            this.editDocumentButton.Location = new System.Drawing.Point(58, 225);
            this.editDocumentButton.Margin = new System.Windows.Forms.Padding(0);
            this.editDocumentButton.Name = "editDocumentButton";
            this.editDocumentButton.Size = new System.Drawing.Size(22, 21);
            this.editDocumentButton.TabIndex = 16;
            this.editDocumentButton.UseVisualStyleBackColor = true;
            this.editDocumentButton.Click += new System.EventHandler(this.editDocumentButton_Click);
            // 
            // removeDocumentButton
            // 
            this.removeDocumentButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.removeDocumentButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.removeDocumentButton.FlatAppearance.BorderSize = 0;
            this.removeDocumentButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
            this.removeDocumentButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
            this.removeDocumentButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.removeDocumentButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.removeDocumentButton.ImageIndex = 3;
            this.removeDocumentButton.ImageList = this.buttonImageList;
            this.removeDocumentButton.Location = new System.Drawing.Point(417, 225);
            this.removeDocumentButton.Margin = new System.Windows.Forms.Padding(0);
            this.removeDocumentButton.Name = "removeDocumentButton";
            this.removeDocumentButton.Size = new System.Drawing.Size(22, 21);
            this.removeDocumentButton.TabIndex = 15;
            this.removeDocumentButton.UseVisualStyleBackColor = true;
            this.removeDocumentButton.Click += new System.EventHandler(this.removeDocumentButton_Click);
            // 
            // newDocumentButton
            // 
            this.newDocumentButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.newDocumentButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.newDocumentButton.FlatAppearance.BorderSize = 0;
            this.newDocumentButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
            this.newDocumentButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
            this.newDocumentButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.newDocumentButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.newDocumentButton.ImageIndex = 5;
            this.newDocumentButton.ImageList = this.buttonImageList;
            this.newDocumentButton.Location = new System.Drawing.Point(36, 225);
            this.newDocumentButton.Margin = new System.Windows.Forms.Padding(0);
            this.newDocumentButton.Name = "newDocumentButton";
            this.newDocumentButton.Size = new System.Drawing.Size(22, 21);
            this.newDocumentButton.TabIndex = 12;
            this.newDocumentButton.UseVisualStyleBackColor = true;
            this.newDocumentButton.Click += new System.EventHandler(this.newDocumentButton_Click);
            // 
            // assignDocumentButton
            // 
            this.assignDocumentButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.assignDocumentButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.assignDocumentButton.FlatAppearance.BorderSize = 0;
            this.assignDocumentButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
            this.assignDocumentButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
            this.assignDocumentButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.assignDocumentButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.assignDocumentButton.ImageIndex = 0;
            this.assignDocumentButton.ImageList = this.buttonImageList;
            this.assignDocumentButton.Location = new System.Drawing.Point(14, 225);
            this.assignDocumentButton.Margin = new System.Windows.Forms.Padding(0);
            this.assignDocumentButton.Name = "assignDocumentButton";
            this.assignDocumentButton.Size = new System.Drawing.Size(22, 21);
            this.assignDocumentButton.TabIndex = 11;
            this.assignDocumentButton.UseVisualStyleBackColor = true;
            this.assignDocumentButton.Click += new System.EventHandler(this.assignDocumentButton_Click);
            // 
            // documentList
            // 
            this.documentList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.documentList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.IDHeader,
            this.DescriptionHeader});
            this.documentList.Location = new System.Drawing.Point(13, 15);
            this.documentList.Name = "documentList";
            this.documentList.Size = new System.Drawing.Size(426, 207);
            this.documentList.TabIndex = 4;
            this.documentList.UseCompatibleStateImageBehavior = false;
            this.documentList.DoubleClick += new System.EventHandler(this.documentList_DoubleClick);
            // 
            // IDHeader
            // 
            this.IDHeader.Text = "ID";
            this.IDHeader.Width = 120;
            // 
            // DescriptionHeader
            // 
            this.DescriptionHeader.Text = "Description";
            this.DescriptionHeader.Width = 280;
            // 
            // textFieldsTab
            // 
            this.textFieldsTab.Controls.Add(this.textTabControl);
            this.textFieldsTab.Location = new System.Drawing.Point(4, 22);
            this.textFieldsTab.Name = "textFieldsTab";
            this.textFieldsTab.Size = new System.Drawing.Size(453, 260);
            this.textFieldsTab.TabIndex = 3;
            this.textFieldsTab.Text = "Text Fields";
            this.textFieldsTab.UseVisualStyleBackColor = true;
            // 
            // textTabControl
            // 
            this.textTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textTabControl.Controls.Add(this.textGroup1);
            this.textTabControl.Location = new System.Drawing.Point(3, 3);
            this.textTabControl.Name = "textTabControl";
            this.textTabControl.SelectedIndex = 0;
            this.textTabControl.Size = new System.Drawing.Size(447, 254);
            this.textTabControl.TabIndex = 2;
            // 
            // textGroup1
            // 
            this.textGroup1.AutoScroll = true;
            this.textGroup1.Location = new System.Drawing.Point(4, 22);
            this.textGroup1.Name = "textGroup1";
            this.textGroup1.Padding = new System.Windows.Forms.Padding(3);
            this.textGroup1.Size = new System.Drawing.Size(439, 228);
            this.textGroup1.TabIndex = 0;
            this.textGroup1.Text = "General";
            this.textGroup1.UseVisualStyleBackColor = true;
            // 
            // subProjectTab
            // 
            this.subProjectTab.Controls.Add(this.subProjectLabel);
            this.subProjectTab.Controls.Add(this.enterprise);
            this.subProjectTab.Controls.Add(this.linkToSubProject);
            this.subProjectTab.Controls.Add(this.subProjectButton);
            this.subProjectTab.Controls.Add(this.subProject);
            this.subProjectTab.Location = new System.Drawing.Point(4, 22);
            this.subProjectTab.Name = "subProjectTab";
            this.subProjectTab.Size = new System.Drawing.Size(453, 260);
            this.subProjectTab.TabIndex = 2;
            this.subProjectTab.Text = "Sub-Project";
            this.subProjectTab.UseVisualStyleBackColor = true;
            // 
            // subProjectLabel
            // 
            this.subProjectLabel.AutoSize = true;
            this.subProjectLabel.Location = new System.Drawing.Point(22, 98);
            this.subProjectLabel.Name = "subProjectLabel";
            this.subProjectLabel.Size = new System.Drawing.Size(64, 13);
            this.subProjectLabel.TabIndex = 92;
            this.subProjectLabel.Text = "Sub-project:";
            // 
            // enterprise
            // 
            this.enterprise.AutoSize = true;
            this.enterprise.Location = new System.Drawing.Point(202, 144);
            this.enterprise.Name = "enterprise";
            this.enterprise.Size = new System.Drawing.Size(73, 17);
            this.enterprise.TabIndex = 91;
            this.enterprise.Text = "Enterprise";
            this.enterprise.UseVisualStyleBackColor = true;
            this.enterprise.CheckedChanged += new System.EventHandler(this.enterprise_CheckedChanged);
            // 
            // linkToSubProject
            // 
            this.linkToSubProject.AutoSize = true;
            this.linkToSubProject.Location = new System.Drawing.Point(27, 53);
            this.linkToSubProject.Name = "linkToSubProject";
            this.linkToSubProject.Size = new System.Drawing.Size(113, 17);
            this.linkToSubProject.TabIndex = 87;
            this.linkToSubProject.Text = "Link to sub-project";
            this.linkToSubProject.UseVisualStyleBackColor = true;
            this.linkToSubProject.CheckedChanged += new System.EventHandler(this.linkToSubProject_CheckedChanged);
            // 
            // subProjectButton
            // 
            this.subProjectButton.Location = new System.Drawing.Point(25, 140);
            this.subProjectButton.Name = "subProjectButton";
            this.subProjectButton.Size = new System.Drawing.Size(165, 24);
            this.subProjectButton.TabIndex = 89;
            this.subProjectButton.Text = "Browse for sub-project...";
            this.subProjectButton.UseVisualStyleBackColor = true;
            this.subProjectButton.Click += new System.EventHandler(this.subProjectButton_Click);
            // 
            // subProject
            // 
            this.subProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.subProject.Location = new System.Drawing.Point(25, 114);
            this.subProject.Name = "subProject";
            this.subProject.Size = new System.Drawing.Size(406, 20);
            this.subProject.TabIndex = 88;
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(394, 304);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 28;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // ok
            // 
            this.ok.Location = new System.Drawing.Point(313, 304);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 27;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // button5
            // 
            this.button5.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button5.Location = new System.Drawing.Point(12, 304);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(100, 23);
            this.button5.TabIndex = 33;
            this.button5.Text = "Save Phrase...";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // SSAFunctionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 334);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SSAFunctionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Function Properties";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SSAFunctionForm_HelpButtonClicked);
            this.Load += new System.EventHandler(this.SSAFunctionForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SSAFunctionForm_HelpRequested);
            this.tabControl1.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.generalTab.PerformLayout();
            this.documentsTab.ResumeLayout(false);
            this.textFieldsTab.ResumeLayout(false);
            this.textTabControl.ResumeLayout(false);
            this.subProjectTab.ResumeLayout(false);
            this.subProjectTab.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		
		private void SSAFunctionForm_Load(object sender, System.EventArgs e)
		{
			Reload(0);
		}
		
		/// <summary>
		/// Redraws one section chosen by the number: 0 for all, 1 for ID and description, 2 for the
		/// parent list, 3 for documents, 4 for the sub-project path, 5 for the link checkbox, 6 for
		/// the enable state, 7 for the enterprise flag, 8 for the integrity level, and 9 for the
		/// text fields. Section 9 creates new controls and appends them to the lists, and here only
		/// Reload(0) reaches it.
		/// </summary>
		private void Reload(int component)
		{
			if( component == 0 )     // The full form
			{
				id.MaxLength = ProjectDataManager.DefaultWidth;
				// Projects using a custom palette force IDs to upper case as they are typed.
				if( ssaProject.UseCustomPalette )
					id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
				description.MaxLength = ProjectDataManager.MaxStringLength;
				if( item.Comment.Length > 0 )
					this.Text = Text + " - " + item.ModelName + " : " + item.Comment;
				else
					this.Text = Text + " - " + item.ModelName;
			}

			if( component == 0 )     // The full form
			{
				toolTip1.SetToolTip( assignDocumentButton, Translator.Translate("Select an existing document") );
				toolTip1.SetToolTip( newDocumentButton, Translator.Translate("Create a new document") );
				toolTip1.SetToolTip( editDocumentButton, Translator.Translate("Edit the assigned document properties") );
				toolTip1.SetToolTip( removeDocumentButton, Translator.Translate("Remove the document assignment") );
				toolTip1.SetToolTip( descriptionPhraseButton, Translator.Translate("Find a phrase") );
			}
			
			
			if(component == 0 || component == 1)
			{
				id.Text = item.ModelName;
				description.Text = item.Comment;
			}
			
			if(component == 0 || component == 2)   // The parent item list
			{
				parent.BeginUpdate();
				parent.Items.Clear();

				// The list is Sorted, so the not-set entry and the function names are reordered
				// alphabetically. For that reason the selection is found by text with
				// FindStringExact rather than by position.
				parent.Items.Add(ValueConverter.GetNotSetLabel());
				for(int i = 0; i < ssaProject.SsaFunctionCount(); i++)
				{
					ModelNodeData someFunction = ssaProject.GetSsaFunction(i);
					parent.Items.Add(someFunction.ModelName);
				}

				// Set the selected index based on this item's parent
				int selectedIndex = -1;
				
				// A ParentIndex of -1 means the node has no parent, so the not-set entry is
				// selected.
				if(item.ParentIndex == -1)
				{
					selectedIndex = parent.FindStringExact(ValueConverter.GetNotSetLabel());
				}
				else
				{
					ModelNodeData parentFunction = ssaProject.GetSsaFunction(item.ParentIndex);
					selectedIndex = parent.FindStringExact(parentFunction.ModelName);
				}

				// Setting SelectedIndex raises SelectedIndexChanged, so
				// parent_SelectedIndexChanged runs here and writes the index for the displayed
				// name back to item.ParentIndex.
				parent.SelectedIndex = selectedIndex;
				
				// Once the node has a place in the list, its parent can no longer be changed from
				// this dialog.
				if(index != -1)
				{
					parent.Enabled = false;
					parentLabel.Enabled = false;
				}
				parent.EndUpdate();
			}

			if(component == 0 || component == 3)   // The documents list
			{
				documentList.BeginUpdate();
				documentList.Items.Clear();
				documentList.View = System.Windows.Forms.View.Details;
				documentList.FullRowSelect = true;

				// Rows are added in the same order as item.Entries, which lets EditDocument and
				// removeDocumentButton_Click use a row position as an Entries index.
				for(int i = 0; i < item.Entries.Count; i++)
				{
					ModelItemData assignedDocument = item.Entries[i];
					FolderItem document = ssaProject.GetSsaDocument(assignedDocument.Index);
					ListViewItem row = documentList.Items.Add(document.Name);
					row.SubItems.Add(document.Description);
				}

				documentList.EndUpdate();
			}

			if (component == 0 || component == 4)
			{
                subProject.Text = item.Notes;
			}

			if (component == 0 || component == 5)
			{
                linkToSubProject.Checked = item.IsSelected;
			}

			if (component == 0 || component == 6)
			{
				// The sub-project path, label and browse button are usable only while the node is
				// marked as linked.
				if (item.IsSelected)
				{
                    subProject.Enabled = true;
					subProjectLabel.Enabled = true;
					subProjectButton.Enabled = true;
				}
				else
				{
                    subProject.Enabled = false;
					subProjectLabel.Enabled = false;
					subProjectButton.Enabled = false;
				}
			}

			if (component == 0 || component == 7)
			{
                enterprise.Checked = item.IsLocked;
			}

			
			if( component == 0 || component == 8 )      // strDAL
				dal.Text = AnalysisHelpers.GetLevelName(item.IntegrityLevel);



			if(component == 0 || component == 9)	// The text entry boxes
			{
				List<string> groupNames = AnalysisHelpers.GetPrimaryGroupNames(ssaProject);
				
				if (groupNames.Count > 0)
					textGroup1.Text = groupNames[0];
				
				// textGroup1 is always the first page; it is renamed only when at least one group
				// name exists.
				phraseTabs.Add(textGroup1);
				
				// Now create additional Group TabPages.
				for( int k = 1; k < groupNames.Count; k++ )
				{                        
					TabPage tabPage = new TabPage();
					phraseTabs.Add(tabPage);
					
					this.textTabControl.Controls.Add(tabPage);
					tabPage.Location = new System.Drawing.Point(4, 22);
					tabPage.Name = "textGroup" + (k+1);
					tabPage.Padding = new System.Windows.Forms.Padding(3);
					tabPage.Size = new System.Drawing.Size(textGroup1.Size.Width, textGroup1.Size.Height);
					tabPage.AutoScroll = true;
					tabPage.TabIndex = 1;
					tabPage.Text = groupNames[k];
					tabPage.UseVisualStyleBackColor = true;
				}
				
				
				// Counts the rows already placed on each group page, so each new row is stacked
				// under the previous one on its own page.
				int[] lineCount = new int[groupNames.Count];
				
				for(int groupIndex = 0; groupIndex < groupNames.Count; groupIndex++)
				{
					lineCount[groupIndex] = 0;
				}
				
				// There are exactly 24 text items, matching the 24 entries used in item.Labels and
				// ssaProject.KeywordList elsewhere in this form.
				for(int textItemIndex = 0; textItemIndex < 24; textItemIndex++)
				{
					int subdivision = AnalysisHelpers.FindPrimaryGroupIndex( ssaProject, textItemIndex, groupNames);
					string item_name = AnalysisHelpers.GetPrimaryDisplayText( ssaProject, textItemIndex );
				
					const int substitutionLeftSpacing = 2;
					const int substitutionTopSpacing = 17;
					const int textEntryRightSpacing = 18;
					
					// Leaves room for the phrase button on the right. With the designer width of
					// 439, this gives 439 - 36 = 403, and the button then sits at x = 4 + 403 + 3
					// = 410.
					int textItemWidth = textGroup1.Size.Width - 2*textEntryRightSpacing;
					// Each row takes 76 pixels. For the third row on a page (count 2), ypos = 10 +
					// 2*76 = 162, so the label is at 165, the text box at 179 and the button at
					// 178.
					int ypos = 10 + lineCount[subdivision]*4*19;
					
					TextFieldRow textRow = new TextFieldRow();
					
					textRow.Label = new System.Windows.Forms.Label();
					phraseTabs[subdivision].Controls.Add(textRow.Label);
					
					textRow.Label.Name = "TLabel" + textItemIndex;
					textRow.Label.AutoSize = true;
					textRow.Label.TabIndex = 500 + textItemIndex;
					textRow.Label.Location = new System.Drawing.Point(substitutionLeftSpacing,ypos+substitutionTopSpacing-14);
					textRow.Label.Text = item_name + ":";
					
					// The row is added before its TextBox and Button exist. That is fine because
					// the list holds the same row object that is filled in below.
					phraseRows.Add(textRow);   // Add TextBox to our tracking list - will dispose later
					
					textRow.TextBox = new System.Windows.Forms.TextBox();
					phraseTabs[subdivision].Controls.Add(textRow.TextBox);
					
					textRow.TextBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
					textRow.TextBox.Location = new System.Drawing.Point(4, ypos+substitutionTopSpacing);
					textRow.TextBox.Name = "TTextBox" + textItemIndex;
					textRow.TextBox.Size = new System.Drawing.Size(textItemWidth, 46);
					// Tab order puts the 24 text boxes at 1–24, their buttons at 250–273 and their
					// labels at 500–523.
					textRow.TextBox.TabIndex = 1 + textItemIndex;
					// The Tag carries the item index so that focus tracking and the phrase
					// handlers can find the matching row and keyword.
					textRow.TextBox.Tag = textItemIndex;
					textRow.TextBox.MaxLength = ProjectDataManager.RowLimit;
					textRow.TextBox.Multiline = true;
					textRow.TextBox.Text = item.Labels[textItemIndex];
					// Shares the description's Enter handler, which works out which box actually
					// has focus.
					textRow.TextBox.Enter += new System.EventHandler(this.description_Enter);
					
					textRow.Button = new System.Windows.Forms.Button();
					phraseTabs[subdivision].Controls.Add(textRow.Button);
					
					textRow.Button.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
					textRow.Button.Cursor = System.Windows.Forms.Cursors.Default;
					textRow.Button.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
					textRow.Button.FlatAppearance.BorderSize = 0;
					textRow.Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
					textRow.Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
					textRow.Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
					textRow.Button.ForeColor = System.Drawing.SystemColors.ControlText;
					textRow.Button.ImageIndex = 6;
					textRow.Button.ImageList = this.buttonImageList;
					textRow.Button.Location = new System.Drawing.Point(4 + textItemWidth + 3, ypos+substitutionTopSpacing - 1);
					textRow.Button.Margin = new System.Windows.Forms.Padding(0);
					textRow.Button.Name = "TButton" + textItemIndex;
					textRow.Button.Size = new System.Drawing.Size(22, 21);
					textRow.Button.TabIndex = 250 + textItemIndex;
					textRow.Button.UseVisualStyleBackColor = true;
					textRow.Button.Tag = textItemIndex;
					textRow.Button.Click += new System.EventHandler(phraseButton_Click);
					
					toolTip1.SetToolTip(textRow.Button, Translator.Translate("Find a phrase"));
					
					lineCount[subdivision] += 1;
				}
			}
		}

		private void ok_Click(object sender, System.EventArgs e)
		{
			// Texts are copied into the node before the checks below, so a rejected OK still
			// leaves the trimmed values in item.
			item.ModelName = id.Text.Trim();
			item.Comment = description.Text.Trim();
			item.Notes = subProject.Text.Trim();

			for( int i = 0; i < phraseRows.Count; i ++ )
			{
				// Only the first 24 rows have a slot in item.Labels.
				if( i < 24 )
					item.Labels[i] = phraseRows[i].TextBox.Text.Trim();
			}

			// Rejects an ID that already belongs to another function. For a node with index -1,
			// any match is rejected, because a found index is never -1.
			int j = ssaProject.FindSsaFunctionIndex(item.ModelName);
			if (j != -1 && index != j)
			{
				MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"),
						  Translator.Translate("Error Message"), MessageBoxButtons.OK);
				return;
			}
			
			// When validation fails, DialogResult is not set and the dialog stays open.
			if(item.Validate())
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// Maps the selected name back to a function index. When nothing is selected, an empty
		/// string is looked up instead.
		/// </summary>
		private void parent_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string selectedString = "";
			if( parent.SelectedIndex >= 0 )
				selectedString = (string) parent.Items[parent.SelectedIndex];

			int parentIndex = ssaProject.FindSsaFunctionIndex(selectedString);
			if( parentIndex != item.ParentIndex )
				item.ParentIndex = parentIndex;
		}

		private void assignDocumentButton_Click(object sender, System.EventArgs e)
		{
			// The picker returns a slot. Its Kind equals SSADOCUMENT only when the user actually
			// chose a document.
			ObjectSlot selected = ssaProject.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.SSADOCUMENT, ssaProject, -1, -1, -1));
			if (selected.Kind == FaultTreeModel.ObjectType.SSADOCUMENT)
			{
				int i;
				// When the loop finishes with i equal to the count, the document is not yet
				// assigned; an early break means it is a duplicate and is ignored.
				for(i = 0; i < item.Entries.Count; i++)
				{
					if(item.Entries[i].Index == selected.Index)
						break;  // Already exists - can't assign again
				}

				if(i == item.Entries.Count)  // It didn't exist so we can add it
				{
					// Add the new one
					int slot = item.AddEntry();
					item.Entries[slot].Index = selected.Index;
					Reload(3);
				}
			}
		}

		private void editDocumentButton_Click(object sender, System.EventArgs e)
		{
			EditDocument();
		}

		/// <summary>
		/// Uses the first selected row. Its position equals its Entries index because Reload(3)
		/// builds the list in Entries order.
		/// </summary>
		private void EditDocument()
		{
			int i;
			for(i=0; i < documentList.Items.Count; i++)
			{
				if(documentList.Items[i].Selected)
					break;
			}

			if(i == documentList.Items.Count)   // Nothing selected
				return;

			ModelItemData selectedAssignedDocument = item.Entries[i];

			// Edits the document itself, then redraws the list so a changed name or description
			// appears.
			DiagramRenderer.ParentForm.EditObject(new ObjectSlot(FaultTreeModel.ObjectType.SSADOCUMENT, ssaProject , selectedAssignedDocument.Index ,-1, -1));
			Reload(3);
		}

		private void newDocumentButton_Click(object sender, System.EventArgs e)
		{
			// The count is taken before adding, so a new document is expected at that index. For
			// example, with 5 documents the new one is number 5.
			int nrOfDocuments = ssaProject.SsaDocumentCount();
			ReliabilityWorkbench.mainForm.AddObject(new ObjectSlot(FaultTreeModel.ObjectType.SSADOCUMENTGROUP, ssaProject, -1, -1, -1),
				ReliabilityWorkbench.mainForm.AddItemKind.NewDocument);  // New Document
			if(ssaProject.SsaDocumentCount() > nrOfDocuments)  // A new document got added
			{
				int i;
				for(i = 0; i < item.Entries.Count; i++)
				{
					if(item.Entries[i].Index == nrOfDocuments)
						break;  // Already exists - can't assign again
				}

				if(i == item.Entries.Count)  // It didn't exist so we can add it
				{
					// Add the new one
					int slot = item.AddEntry();
					item.Entries[slot].Index = nrOfDocuments;
					Reload(3);
				}
			}
		}

		/// <summary>
		/// Removes only the assignment from this node; the document stays in the project.
		/// </summary>
		private void removeDocumentButton_Click(object sender, System.EventArgs e)
		{
			int i;
			for(i=0; i < documentList.Items.Count; i++)
			{
				if(documentList.Items[i].Selected)
					break;
			}

			if(i == documentList.Items.Count)   // Nothing selected
				return;

			// Remove the selected item from our list
			item.Entries.RemoveAt(i);
			Reload(3);
		}

		private void documentList_DoubleClick(object sender, System.EventArgs e)
		{
			EditDocument();
		}

		/// <summary>
		/// Reload(0) setting Checked also fires this handler, and the equality check makes that a
		/// no-op. A real change updates the enable state through Reload(6).
		/// </summary>
		private void linkToSubProject_CheckedChanged(object sender, System.EventArgs e)
		{
			if (item.IsSelected != linkToSubProject.Checked)
			{
                item.IsSelected = linkToSubProject.Checked;
				Reload(6);
			}

		}

		/// <summary>
		/// This flag decides whether subProjectButton_Click opens the enterprise project picker or
		/// a file dialog.
		/// </summary>
		private void enterprise_CheckedChanged(object sender, System.EventArgs e)
		{
			if (item.IsLocked != enterprise.Checked)
			{
                item.IsLocked = enterprise.Checked;
			}
		}

		private void subProjectButton_Click(object sender, System.EventArgs e)
		{
			// An empty returned ID means nothing was chosen, and the stored link is left
			// unchanged.
			if (item.IsLocked) // Enterprise
			{
				string id = EnterpriseProjectService.SelectProjectId(DiagramRenderer.ParentForm);
				if (id.Length > 0)
				{
                    item.Notes = id;
					Reload(4);
				}
			}
			else
			{
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.InitialDirectory = StartupSettings.CachedProjectLocation;
				dialog.Filter = StartupManager.BuildFileDialogFilter(false);
				dialog.FilterIndex = 1;
				dialog.RestoreDirectory = true;
				// A path to a file that does not exist yet is accepted.
				dialog.CheckFileExists = false;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					if (item.Notes != dialog.FileName)
					{
                        item.Notes = dialog.FileName;
						Reload(4);
                        // Remembers the chosen file's folder as the starting folder for the next
                        // browse.
                        StartupSettings.CachedProjectLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedProjectLocation, dialog.FileName);
					}
				}
			}
		}

		/// <summary>
		/// Handles Enter for the description and every row text box. It checks Focused to find
		/// which one was entered, because the handler is shared.
		/// </summary>
		private void description_Enter(object sender, System.EventArgs e)
		{
			if(description.Focused)
			{
				lastSelectedTextBoxOrRichTextBox = FocusTarget.Description;
				return;
			}

			for(int i = 0; i < phraseRows.Count; i ++)
			{
				TextFieldRow item = phraseRows[i];
				if(item.TextBox != null && item.TextBox.Focused)
				{
					lastSelectedTextBoxOrRichTextBox = FocusTarget.PhraseRow;
					lastSelectedTextBox = (int) item.TextBox.Tag;
					break;
				}
			}
		}

		private void descriptionPhraseButton_Click(object sender, System.EventArgs e)
		{
			// The project's primary keyword is passed to the phrase prompt as its starting point.
			string description = ssaProject.PrimaryKeyword;

			PhraseSelection returnValue = AnalysisHelpers.PromptForPhrase(description);
			if(returnValue.IsConfirmed == true) // We have found a phrase
			{
				// When IsDefault is true the text is left as it is, but the returned Comment is
				// still stored as the new keyword.
				if(returnValue.IsDefault == false) // The "RETURN" mode
					this.description.Text = returnValue.Phrase;
				
				ssaProject.PrimaryKeyword = returnValue.Comment;  // Note - always saved
			}
		}

		/// <summary>
		/// Finds the row from the button's Tag. The keyword for that index is used as the prompt's
		/// starting point and is replaced afterwards.
		/// </summary>
		private void phraseButton_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Button senderButton = (System.Windows.Forms.Button) sender;
			int ourIndex = (int) senderButton.Tag;
			TextFieldRow item = phraseRows[ourIndex];
			
			string phraseIndexString = "";
			if(ourIndex > -1 && ourIndex < 24)
				phraseIndexString = ssaProject.KeywordList[ourIndex];
			
			PhraseSelection returnValue = AnalysisHelpers.PromptForPhrase(phraseIndexString);
			if(returnValue.IsConfirmed == true) // We have found a phrase
			{
				if(returnValue.IsDefault == false) // The "RETURN" mode
					item.TextBox.Text = returnValue.Phrase;
				
				if(ourIndex > -1 && ourIndex < 24)
					ssaProject.KeywordList[ourIndex] = returnValue.Comment;  // Remember the last phrase
			}
		}

		/// <summary>
		/// Saves the text of the last focused box as a new project phrase. The user first sees it
		/// in the phrase editor, and nothing is added unless that editor returns OK.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			string description = "";

			if(lastSelectedTextBoxOrRichTextBox == FocusTarget.Description)
			{
				description = this.description.Text.Trim();
			}
			else if(lastSelectedTextBoxOrRichTextBox == FocusTarget.PhraseRow)
			{
				TextFieldRow item = phraseRows[lastSelectedTextBox];
				if( item.TextBox != null )
					description = item.TextBox.Text.Trim();
			}
			
			// Checked after the text is read, so an empty trimmed text is reported only when a box
			// has actually been focused.
			if(lastSelectedTextBoxOrRichTextBox == FocusTarget.None)
			{
				MessageHelper.ShowMessage(Translator.Translate("First click on a valid text box containing the phrase you wish to save"));
				return;
			}
			
			else if(description.Length == 0)   // trimmed
			{
				MessageHelper.ShowMessage(Translator.Translate("Null phrase not permitted"));
			}
			else
			{
				// The new phrase node is built from the code the project returns for an SSAPHRASE
				// object.
				string phraseToFind = ssaProject.GetObjectCode(FaultTreeModel.ObjectType.SSAPHRASE);
				NodeData phraseToAdd = new NodeData(phraseToFind);
				// Files the phrase under the phrase type whose keyword is linked to the focused
				// box.
				if(lastSelectedTextBoxOrRichTextBox == FocusTarget.PhraseRow && lastSelectedTextBox != -1)
				{
					string phraseIndexString = ssaProject.KeywordList[lastSelectedTextBox];
					phraseToAdd.ParentId = ssaProject.FindSsaPhraseTypeIndex(phraseIndexString);
				}
				else if(lastSelectedTextBoxOrRichTextBox == FocusTarget.Description)
				{
					string phraseIndexString = ssaProject.PrimaryKeyword;
					phraseToAdd.ParentId = ssaProject.FindSsaPhraseTypeIndex(phraseIndexString);
				}
				
				phraseToAdd.Description = description;   // The text content
				
				// Open the phrase editor to check this is correct
				SSAPhraseForm newPhraseForm = new SSAPhraseForm(ssaProject, -1, phraseToAdd);
				// The phrase form edits phraseToAdd, so its result is what gets copied into the
				// project below.
				newPhraseForm.ShowDialog();
				if(newPhraseForm.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// Add a new Phrase with the required text
					ssaProject.RecordUndoStep( UndoAction.UndoKind.Add, Translator.Translate("Phrase") );
					int destinationPhraseIndex = ssaProject.AddSsaPhrase(phraseToAdd.Name);
					NodeData destinationPhrase = ssaProject.GetSsaPhrase(destinationPhraseIndex);
					// AddSsaPhrase creates an entry with only the name, and CopyFrom then fills in
					// the description and parent from the edited node.
					destinationPhrase.CopyFrom(phraseToAdd);
					
					// Link the phrase we just added to this
					if(destinationPhrase.ParentId != -1)    // The phrase is now associated with a textbox
					{
						TreeItemData destinationText = ssaProject.GetSsaPhraseType(destinationPhrase.ParentId);
						if(lastSelectedTextBoxOrRichTextBox == FocusTarget.PhraseRow && lastSelectedTextBox != -1)
						{
							ssaProject.KeywordList[lastSelectedTextBox] = destinationText.Label;
						}
						else if(lastSelectedTextBoxOrRichTextBox == FocusTarget.Description)
						{
							ssaProject.PrimaryKeyword = destinationText.Label;
						}
					}
					
					// Trees, the new node, change listeners and the chart are refreshed so other
					// views show the added phrase.
					TreeViewBuilder.RefreshTrees();
					
					// Finally, show the new phrase
					TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.SSAPHRASE, ssaProject, destinationPhraseIndex, -1, -1));
					ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.SSAPHRASE);
					ChartPlotter.UpdateChart2();
				}
			}
		}

		private void SSAFunctionForm_HelpRequested(object sender, HelpEventArgs e)
		{
            HelpLauncher.ShowHelp("Properties_SSAFunction.htm");
		}

		private void SSAFunctionForm_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Setting Cancel suppresses the default help-button behaviour, so the help page opens
			// instead.
			e.Cancel = true;
            HelpLauncher.ShowHelp("Properties_SSAFunction.htm");
		}
	}
}
