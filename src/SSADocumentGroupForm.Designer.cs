using Calbezo;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class SSADocumentGroupForm : System.Windows.Forms.Form
{
  private TreeItemRecord group;
  private FaultTreeModel model;
  private int groupIndex;
  
  private System.ComponentModel.IContainer components;
  private TabControl tabControl1;
  private TabPage tabPage1;
  private Label descriptionLabel;
  private TextBox description;
  private Label parentLabel;
  private ComboBox parent;
  private TextBox id;
  private Label idLabel;
  private Button cancel;
  private Button ok;
  
  public SSADocumentGroupForm(FaultTreeModel model, int groupIndex, TreeItemRecord group)
    : base()
  {
    this.InitializeComponent();
    Calbezo.Reporting.Service.SetFormLanguage(this, false);
    this.model = model;
    this.groupIndex = groupIndex;
    this.group = group;
  }
  
  private void SSADocumentGroupForm_Load(object sender, System.EventArgs e)
  {
    this.LoadData(0);
  }
  
  private void LoadData(int section)
  {
    if (section == 0)
    {
      this.id.MaxLength = ProjectDataManager.DefaultWidth;
      if ((this.model.UseCustomPalette))
      {
        this.id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      }
      this.description.MaxLength = ProjectDataManager.MaxStringLength;
      if ((this.group.Note.Length > 0))
      {
        this.Text = this.Text + " - " + this.group.Label + " : " + this.group.Note;
      }
      else
      {
        this.Text = this.Text + " - " + this.group.Label;
      }
    }
    if ((section == 0 || section == 1))
    {
      this.id.Text = this.group.Label;
      this.description.Text = this.group.Note;
    }
    if ((section == 0 || section == 2))
    {
      this.parent.BeginUpdate();
      this.parent.Items.Clear();
      this.parent.Items.Add(ValueConverter.GetNotSetLabel());
      for (int i = 0; i < this.model.SsaDocumentGroupCount(); ++i)
      {
        TreeItemRecord item = this.model.GetSsaDocumentGroup(i);
        this.parent.Items.Add(item.Label);
      }
      int num = -1;
      if (this.group.Index == -1)
      {
        num = this.parent.FindStringExact(ValueConverter.GetNotSetLabel());
      }
      else
      {
        TreeItemRecord item = this.model.GetSsaDocumentGroup(this.group.Index);
        num = this.parent.FindStringExact(item.Label);
      }
      this.parent.SelectedIndex = num;
      if (this.groupIndex != -1)
      {
        this.parent.Enabled = false;
        this.parentLabel.Enabled = false;
      }
      this.parent.EndUpdate();
    }
  }
  
  private void ok_Click(object sender, System.EventArgs e)
  {
    this.group.Label = this.id.Text.Trim();
    this.group.Note = this.description.Text.Trim();
    int num = this.model.FindSsaDocumentGroupIndex(this.group.Label);
    if ((num != -1) && (this.groupIndex != num))
    {
      MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), System.Windows.Forms.MessageBoxButtons.OK);
      return;
    }
    if ((this.group.Validate()))
    {
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }
  }

  private void parent_SelectedIndexChanged(object sender, System.EventArgs e)
  {
    string selected = "";
    if ((this.parent.SelectedIndex >= 0))
    {
      selected = ((string)(this.parent.Items[this.parent.SelectedIndex]));
    }
    int num = this.model.FindSsaDocumentGroupIndex(selected);
    if ((num != this.group.Index))
    {
      this.group.Index = num;
    }
  }
  
  private void SSADocumentGroupForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
  {
    HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
  }
  
  private void SSADocumentGroupForm_HelpButtonClicked(object sender, CancelEventArgs e)
  {
    e.Cancel = true;
    HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
  }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      tabControl1 = new System.Windows.Forms.TabControl();
      tabPage1 = new System.Windows.Forms.TabPage();
      descriptionLabel = new System.Windows.Forms.Label();
      description = new System.Windows.Forms.TextBox();
      parentLabel = new System.Windows.Forms.Label();
      parent = new System.Windows.Forms.ComboBox();
      id = new System.Windows.Forms.TextBox();
      idLabel = new System.Windows.Forms.Label();
      cancel = new System.Windows.Forms.Button();
      ok = new System.Windows.Forms.Button();
      tabControl1.SuspendLayout();
      tabPage1.SuspendLayout();
      SuspendLayout();
      // 
      // tabControl1
      // 
      tabControl1.Controls.Add(tabPage1);
      tabControl1.Location = new System.Drawing.Point(12, 12);
      tabControl1.Name = "tabControl1";
      tabControl1.SelectedIndex = 0;
      tabControl1.Size = new System.Drawing.Size(461, 268);
      tabControl1.TabIndex = 23;
      tabControl1.TabStop = false;
      // 
      // tabPage1
      // 
      tabPage1.Controls.Add(descriptionLabel);
      tabPage1.Controls.Add(description);
      tabPage1.Controls.Add(parentLabel);
      tabPage1.Controls.Add(parent);
      tabPage1.Controls.Add(id);
      tabPage1.Controls.Add(idLabel);
      tabPage1.Location = new System.Drawing.Point(4, 22);
      tabPage1.Name = "tabPage1";
      tabPage1.Padding = new System.Windows.Forms.Padding(3);
      tabPage1.Size = new System.Drawing.Size(453, 242);
      tabPage1.TabIndex = 0;
      tabPage1.Text = "General";
      tabPage1.UseVisualStyleBackColor = true;
      // 
      // descriptionLabel
      // 
      descriptionLabel.Location = new System.Drawing.Point(0, 84);
      descriptionLabel.Name = "descriptionLabel";
      descriptionLabel.Size = new System.Drawing.Size(78, 13);
      descriptionLabel.TabIndex = 15;
      descriptionLabel.Text = "Description:";
      descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // description
      // 
      description.Location = new System.Drawing.Point(81, 81);
      description.Multiline = true;
      description.Name = "description";
      description.Size = new System.Drawing.Size(342, 60);
      description.TabIndex = 2;
      // 
      // parentLabel
      // 
      parentLabel.Location = new System.Drawing.Point(6, 57);
      parentLabel.Name = "parentLabel";
      parentLabel.Size = new System.Drawing.Size(72, 13);
      parentLabel.TabIndex = 13;
      parentLabel.Text = "Parent:";
      parentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // parent
      // 
      parent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      parent.FormattingEnabled = true;
      parent.Location = new System.Drawing.Point(81, 54);
      parent.MaxDropDownItems = 16;
      parent.Name = "parent";
      parent.Size = new System.Drawing.Size(342, 21);
      parent.Sorted = true;
      parent.TabIndex = 1;
      parent.SelectedIndexChanged += new System.EventHandler(this.parent_SelectedIndexChanged);
      // 
      // id
      // 
      id.Location = new System.Drawing.Point(81, 28);
      id.Name = "id";
      id.Size = new System.Drawing.Size(342, 20);
      id.TabIndex = 0;
      // 
      // idLabel
      // 
      idLabel.Location = new System.Drawing.Point(25, 31);
      idLabel.Name = "idLabel";
      idLabel.Size = new System.Drawing.Size(53, 13);
      idLabel.TabIndex = 3;
      idLabel.Text = "ID:";
      idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // cancel
      // 
      cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      cancel.Location = new System.Drawing.Point(394, 286);
      cancel.Name = "cancel";
      cancel.Size = new System.Drawing.Size(75, 23);
      cancel.TabIndex = 25;
      cancel.Text = "Cancel";
      cancel.UseVisualStyleBackColor = true;
      // 
      // ok
      // 
      ok.Location = new System.Drawing.Point(313, 286);
      ok.Name = "ok";
      ok.Size = new System.Drawing.Size(75, 23);
      ok.TabIndex = 24;
      ok.Text = "OK";
      ok.UseVisualStyleBackColor = true;
      ok.Click += new System.EventHandler(this.ok_Click);
      // 
      // SSADocumentGroupForm
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(485, 318);
      Controls.Add(tabControl1);
      Controls.Add(cancel);
      Controls.Add(ok);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      HelpButton = true;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "SSADocumentGroupForm";
      ShowIcon = false;
      StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      Text = "Document Group Properties";
      HelpButtonClicked += new System.ComponentModel.CancelEventHandler(SSADocumentGroupForm_HelpButtonClicked);
      Load += new System.EventHandler(SSADocumentGroupForm_Load);
      HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SSADocumentGroupForm_HelpRequested);
      tabControl1.ResumeLayout(false);
      tabPage1.ResumeLayout(false);
      tabPage1.PerformLayout();
      ResumeLayout(false);

    }
}
