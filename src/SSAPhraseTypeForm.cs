/*
 * Defines plain data holders for project items, sample settings, measurements, folders and item
 * records, plus a modal dialog that edits the ID, description and parent of a phrase type held in
 * a TreeItemData. The dialog fills its controls from the item on Load. It writes the parent choice
 * into item.Index each time the combo selection changes, and writes the trimmed label and note on
 * OK. It closes with OK only when the ID is unique in the model and the item validates. The item
 * classes' CopyFrom methods leave Uid and Node alone, so a copy keeps its own identity and tree
 * node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Xml.XPath;

internal class ProjectItem
{
    public string Name;
    public int Position;
    public int ParentIndex;
    public string Notes;
    public string Uid;
    public TreeNode Node;
    public bool IsEnabled;
    public bool IsHidden;
    public int Version;
    public FaultTreeModel.ItemKind Kind;

    /// <summary>
    /// Each new item gets a fresh Uid from ValueConverter.NewId, and Position and ParentIndex start
    /// at -1.
    /// </summary>
    public ProjectItem(string name)
    {
        Name = name;
        Notes = "";
        Position = -1;
        ParentIndex = -1;
        Node = null;
        Uid = ValueConverter.NewId();
    }

    /// <summary>
    /// Version and Kind are not copied along with Uid and Node, so the target keeps those values.
    /// </summary>
    public void CopyFrom(ProjectItem source)
    {
        Name = source.Name;
        Position = source.Position;
        Notes = source.Notes;
        IsEnabled = source.IsEnabled;
        IsHidden = source.IsHidden;
        ParentIndex = source.ParentIndex;
    }

    public bool Validate()
    {
        return ProjectDataManager.ValidateRequirement(this);
    }
}

internal class SampleSettings
{
    public bool IsActive;
    public int Scale;
    public double Offset;
    public string Format;
    public bool IsInclusive;
    public double Start;
    public double MinDate;
    public double MaxDate;
    public string Description;
    public double Step;
    public double Threshold;
    public double Tolerance;
    public int Rank;

    /// <summary>
    /// Fields not set here, such as Step, Threshold, Tolerance and Rank, start at their type
    /// defaults of zero or false.
    /// </summary>
    public SampleSettings()
    {
        Scale = 1;
        MinDate = 6.33032064E+17;
        MaxDate = 6.33347424E+17;
        Format = "";
        Description = "";
        Offset = 0.0;
    }

    /// <summary>
    /// Copies every field except Rank.
    /// </summary>
    public void CopyFrom(SampleSettings source)
    {
        Tolerance = source.Tolerance;
        Threshold = source.Threshold;
        Start = source.Start;
        Step = source.Step;
        IsInclusive = source.IsInclusive;
        MaxDate = source.MaxDate;
        MinDate = source.MinDate;
        Scale = source.Scale;
        Format = source.Format;
        IsActive = source.IsActive;
        Offset = source.Offset;
        Description = source.Description;
    }
}

internal class Measurements
{
    public double Low;
    public double High;
    public double Mid;
}

internal class SSAPhraseTypeForm : Form
{
    private IContainer components = null;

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

    /// <summary>
    /// The dialog edits this object in place, so the caller's item reflects changes even if the
    /// dialog is cancelled after the parent was changed or OK failed.
    /// </summary>
    private TreeItemData item;
    private FaultTreeModel model;
    /// <summary>
    /// Position of the edited phrase type in the model, used to let the item keep its own ID; when
    /// it is -1, any existing match counts as a duplicate.
    /// </summary>
    private int index;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        tabControl1 = new TabControl();
        tabPage1 = new TabPage();
        descriptionLabel = new Label();
        description = new TextBox();
        parentLabel = new Label();
        parent = new ComboBox();
        id = new TextBox();
        idLabel = new Label();
        cancel = new Button();
        ok = new Button();
        tabControl1.SuspendLayout();
        tabPage1.SuspendLayout();
        SuspendLayout();
        tabControl1.Controls.Add(tabPage1);
        tabControl1.Location = new System.Drawing.Point(12, 12);
        tabControl1.Name = "tabControl1";
        tabControl1.SelectedIndex = 0;
        tabControl1.Size = new System.Drawing.Size(461, 268);
        tabControl1.TabIndex = 32;
        tabControl1.TabStop = false;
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
        descriptionLabel.Location = new System.Drawing.Point(0, 84);
        descriptionLabel.Name = "descriptionLabel";
        descriptionLabel.Size = new System.Drawing.Size(78, 13);
        descriptionLabel.TabIndex = 15;
        descriptionLabel.Text = "Description:";
        descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        description.Location = new System.Drawing.Point(81, 81);
        description.Multiline = true;
        description.Name = "description";
        description.Size = new System.Drawing.Size(342, 60);
        description.TabIndex = 2;
        parentLabel.Location = new System.Drawing.Point(6, 57);
        parentLabel.Name = "parentLabel";
        parentLabel.Size = new System.Drawing.Size(72, 13);
        parentLabel.TabIndex = 13;
        parentLabel.Text = "Parent:";
        parentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        parent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        parent.FormattingEnabled = true;
        parent.Location = new System.Drawing.Point(81, 54);
        parent.MaxDropDownItems = 16;
        parent.Name = "parent";
        parent.Size = new System.Drawing.Size(342, 21);
        parent.Sorted = true;
        parent.TabIndex = 1;
        parent.SelectedIndexChanged += new EventHandler(parent_SelectedIndexChanged);
        id.Location = new System.Drawing.Point(81, 28);
        id.Name = "id";
        id.Size = new System.Drawing.Size(342, 20);
        id.TabIndex = 0;
        idLabel.Location = new System.Drawing.Point(25, 31);
        idLabel.Name = "idLabel";
        idLabel.Size = new System.Drawing.Size(53, 13);
        idLabel.TabIndex = 3;
        idLabel.Text = "ID:";
        idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancel.Location = new System.Drawing.Point(394, 286);
        cancel.Name = "cancel";
        cancel.Size = new System.Drawing.Size(75, 23);
        cancel.TabIndex = 34;
        cancel.Text = "Cancel";
        cancel.UseVisualStyleBackColor = true;
        ok.Location = new System.Drawing.Point(313, 286);
        ok.Name = "ok";
        ok.Size = new System.Drawing.Size(75, 23);
        ok.TabIndex = 33;
        ok.Text = "OK";
        ok.UseVisualStyleBackColor = true;
        ok.Click += new EventHandler(ok_Click);
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(484, 317);
        Controls.Add(tabControl1);
        Controls.Add(cancel);
        Controls.Add(ok);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        HelpButton = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SSAPhraseTypeForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Phrase Type Properties";
        HelpButtonClicked += new CancelEventHandler(SSAPhraseTypeForm_HelpButtonClicked);
        Load += new EventHandler(SSAPhraseTypeForm_Load);
        HelpRequested += new System.Windows.Forms.HelpEventHandler(SSAPhraseTypeForm_HelpRequested);
        tabControl1.ResumeLayout(false);
        tabPage1.ResumeLayout(false);
        tabPage1.PerformLayout();
        ResumeLayout(false);
    }

    public SSAPhraseTypeForm(FaultTreeModel model, int index, TreeItemData item)
    {
        InitializeComponent();
        // Runs after InitializeComponent so that the controls to be translated already exist.
        Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.model = model;
        this.index = index;
        this.item = item;
    }

    private void SSAPhraseTypeForm_Load(object sender, EventArgs e)
    {
        UpdateControls(0);
    }

    /// <summary>
    /// part 0 does one-time setup plus both refreshes, part 1 reloads only the ID and description
    /// text, and part 2 rebuilds only the parent list; the title is appended on every part 0 call.
    /// </summary>
    private void UpdateControls(int part)
    {
        if (part == 0)
        {
            id.MaxLength = ProjectDataManager.DefaultWidth;

            if (model.UseCustomPalette)
            {
                id.CharacterCasing = CharacterCasing.Upper;
            }

            description.MaxLength = ProjectDataManager.MaxStringLength;

            if (item.Note.Length > 0)
            {
                // With Label "A1" and Note "x", the title becomes "Phrase Type Properties - A1 :
                // x".
                Text = Text + " - " + item.Label + " : " + item.Note;
            }
            else
            {
                Text = Text + " - " + item.Label;
            }
        }

        if ((part == 0) || (part == 1))
        {
            id.Text = item.Label;
            description.Text = item.Note;
        }

        if ((part == 0) || (part == 2))
        {
            // BeginUpdate and EndUpdate suppress repainting while the list is rebuilt.
            parent.BeginUpdate();
            parent.Items.Clear();
            // The combo is Sorted, so entries end up in alphabetical order rather than insertion
            // order, which is why the selection below is found by exact text instead of by model
            // index.
            parent.Items.Add(ValueConverter.GetNotSetLabel());

            for (int i = 0; i < model.SsaPhraseTypeCount(); i++)
            {
                TreeItemData counter = model.GetSsaPhraseType(i);
                parent.Items.Add(counter.Label);
            }

            int selectedIndex = -1;

            if (item.Index == -1)
            {
                selectedIndex = parent.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                TreeItemData parentCounter = model.GetSsaPhraseType(item.Index);
                selectedIndex = parent.FindStringExact(parentCounter.Label);
            }

            // Setting SelectedIndex may raise SelectedIndexChanged, which re-derives item.Index
            // from the selected label.
            parent.SelectedIndex = selectedIndex;

            // The parent of an item that already has a model position cannot be changed here.
            if (this.index != -1)
            {
                parent.Enabled = false;
                parentLabel.Enabled = false;
            }

            parent.EndUpdate();
        }
    }

    private void ok_Click(object sender, EventArgs e)
    {
        // Trimmed values are stored before the uniqueness check, so the item is changed even when
        // the dialog stays open.
        item.Label = id.Text.Trim();
        item.Note = description.Text.Trim();
        int existingIndex = model.FindSsaPhraseTypeIndex(item.Label);

        // Finding the item's own position is allowed, so an unchanged ID is not reported as a
        // duplicate.
        if ((existingIndex != -1) && (index != existingIndex))
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
        }
        else
        {
            // The OK button has no DialogResult of its own, so the dialog closes with OK only
            // through this line; a failed validation leaves it open.
            if (item.Validate())
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }

    private void parent_SelectedIndexChanged(object sender, EventArgs e)
    {
        string parentId = "";

        // With no selection the empty ID is looked up instead.
        if (parent.SelectedIndex >= 0)
        {
            parentId = (string)parent.Items[parent.SelectedIndex];
        }

        int parentIndex = model.FindSsaPhraseTypeIndex(parentId);

        // Selecting the not-set entry or any label the model cannot find yields -1 from
        // FindSsaPhraseTypeIndex, which clears the parent.
        if (parentIndex != item.Index)
        {
            item.Index = parentIndex;
        }
    }

    private void SSAPhraseTypeForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
    }

    private void SSAPhraseTypeForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling the event stops the default help-cursor mode, so the button opens the same
        // help page as F1.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
    }
}

internal class FolderItem
{
    public string Name;
    public string Description;
    public string Code;
    public int Position;
    public string Path;
    public string Uid;
    public TreeNode Node;
    public bool IsEnabled;
    public int Level;
    public FaultTreeModel.ItemKind Kind;

    public FolderItem(string name)
    {
        Name = name;
        Description = "";
        Code = "";
        Path = "";
        Position = -1;
        Node = null;
        Uid = ValueConverter.NewId();
    }

    /// <summary>
    /// Level and Kind are not copied along with Uid and Node.
    /// </summary>
    public void CopyFrom(FolderItem source)
    {
        Name = source.Name;
        Description = source.Description;
        Code = source.Code;
        Position = source.Position;
        Path = source.Path;
        IsEnabled = source.IsEnabled;
    }

    public bool Validate()
    {
        return ProjectDataManager.ValidateOperator(this);
    }
}

internal class ItemRecord
{
    public string Name;
    public int Position;
    public int ParentIndex;
    public string Notes;
    public string Uid;
    public TreeNode Node;
    public bool IsLocked;
    public bool IsHidden;
    public int Version;
    public FaultTreeModel.ItemKind Kind;

    public ItemRecord(string name)
    {
        Name = name;
        Notes = "";
        Position = -1;
        ParentIndex = -1;
        Node = null;
        Uid = ValueConverter.NewId();
    }

    /// <summary>
    /// Version and Kind are not copied along with Uid and Node.
    /// </summary>
    public void CopyFrom(ItemRecord source)
    {
        Name = source.Name;
        Position = source.Position;
        Notes = source.Notes;
        IsLocked = source.IsLocked;
        IsHidden = source.IsHidden;
        ParentIndex = source.ParentIndex;
    }

    public bool Validate()
    {
        // Validation is delegated to ProjectDataManager.ValidateEquipment.
        return ProjectDataManager.ValidateEquipment(this);
    }
}
