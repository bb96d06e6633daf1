partial class PDPartSelectionForm
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button cancel;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button applyFilterButton;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox descriptionTextBox;
    private System.Windows.Forms.TextBox partNoTextBox;
    private System.Windows.Forms.ListView objectList;
    private System.Windows.Forms.ColumnHeader idColumn;
    private System.Windows.Forms.ColumnHeader descriptionColumn;
    private System.Windows.Forms.CheckBox includeProjectParts;
    private System.Windows.Forms.CheckBox includeLibraryParts;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.CheckBox andLogic;
    private System.Windows.Forms.Button button2;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDPartSelectionForm));
        this.cancel = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.applyFilterButton = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.descriptionTextBox = new System.Windows.Forms.TextBox();
        this.partNoTextBox = new System.Windows.Forms.TextBox();
        this.objectList = new System.Windows.Forms.ListView();
        this.idColumn = new System.Windows.Forms.ColumnHeader();
        this.descriptionColumn = new System.Windows.Forms.ColumnHeader();
        this.includeProjectParts = new System.Windows.Forms.CheckBox();
        this.includeLibraryParts = new System.Windows.Forms.CheckBox();
        this.button1 = new System.Windows.Forms.Button();
        this.andLogic = new System.Windows.Forms.CheckBox();
        this.button2 = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // cancel
        // 
        this.cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(486, 287);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 10;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.okButton.Location = new System.Drawing.Point(405, 287);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 9;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // applyFilterButton
        // 
        this.applyFilterButton.BackColor = System.Drawing.Color.White;
        this.applyFilterButton.Image = (System.Drawing.Image)resources.GetObject("applyFilterButton.Image");
        this.applyFilterButton.Location = new System.Drawing.Point(12, 55);
        this.applyFilterButton.Name = "applyFilterButton";
        this.applyFilterButton.Size = new System.Drawing.Size(100, 23);
        this.applyFilterButton.TabIndex = 2;
        this.applyFilterButton.Text = "Apply Filter";
        this.applyFilterButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.applyFilterButton.UseVisualStyleBackColor = false;
        this.applyFilterButton.Click += new System.EventHandler(this.applyFilterButton_Click);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(176, 13);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(82, 13);
        this.label2.TabIndex = 27;
        this.label2.Text = "Description filter";
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(12, 13);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(86, 13);
        this.label1.TabIndex = 25;
        this.label1.Text = "Part number filter";
        // 
        // descriptionTextBox
        // 
        this.descriptionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.descriptionTextBox.Location = new System.Drawing.Point(175, 29);
        this.descriptionTextBox.Name = "descriptionTextBox";
        this.descriptionTextBox.Size = new System.Drawing.Size(386, 20);
        this.descriptionTextBox.TabIndex = 1;
        // 
        // partNoTextBox
        // 
        this.partNoTextBox.Location = new System.Drawing.Point(12, 29);
        this.partNoTextBox.Name = "partNoTextBox";
        this.partNoTextBox.Size = new System.Drawing.Size(162, 20);
        this.partNoTextBox.TabIndex = 0;
        // 
        // objectList
        // 
        this.objectList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.objectList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.idColumn,
            this.descriptionColumn});
        this.objectList.FullRowSelect = true;
        this.objectList.GridLines = true;
        this.objectList.HideSelection = false;
        this.objectList.Location = new System.Drawing.Point(12, 95);
        this.objectList.MultiSelect = false;
        this.objectList.Name = "objectList";
        this.objectList.Size = new System.Drawing.Size(549, 175);
        this.objectList.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.objectList.TabIndex = 6;
        this.objectList.UseCompatibleStateImageBehavior = false;
        this.objectList.View = System.Windows.Forms.View.Details;
        this.objectList.SelectedIndexChanged += new System.EventHandler(this.objectList_SelectedIndexChanged);
        // 
        // idColumn
        // 
        this.idColumn.Text = "ID";
        this.idColumn.Width = 160;
        // 
        // descriptionColumn
        // 
        this.descriptionColumn.Text = "Description";
        this.descriptionColumn.Width = 600;
        // 
        // includeProjectParts
        // 
        this.includeProjectParts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.includeProjectParts.AutoSize = true;
        this.includeProjectParts.Location = new System.Drawing.Point(424, 54);
        this.includeProjectParts.Name = "includeProjectParts";
        this.includeProjectParts.Size = new System.Drawing.Size(122, 17);
        this.includeProjectParts.TabIndex = 4;
        this.includeProjectParts.Text = "Include project parts";
        this.includeProjectParts.UseVisualStyleBackColor = true;
        this.includeProjectParts.CheckedChanged += new System.EventHandler(this.includeProjectParts_CheckedChanged);
        // 
        // includeLibraryParts
        // 
        this.includeLibraryParts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.includeLibraryParts.AutoSize = true;
        this.includeLibraryParts.Location = new System.Drawing.Point(424, 72);
        this.includeLibraryParts.Name = "includeLibraryParts";
        this.includeLibraryParts.Size = new System.Drawing.Size(117, 17);
        this.includeLibraryParts.TabIndex = 5;
        this.includeLibraryParts.Text = "Include library parts";
        this.includeLibraryParts.UseVisualStyleBackColor = true;
        this.includeLibraryParts.CheckedChanged += new System.EventHandler(this.includeLibraryParts_CheckedChanged);
        // 
        // button1
        // 
        this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.button1.Location = new System.Drawing.Point(180, 287);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(143, 23);
        this.button1.TabIndex = 8;
        this.button1.Text = "Show In Tree Control";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        // 
        // andLogic
        // 
        this.andLogic.AutoSize = true;
        this.andLogic.Location = new System.Drawing.Point(175, 61);
        this.andLogic.Name = "andLogic";
        this.andLogic.Size = new System.Drawing.Size(96, 17);
        this.andLogic.TabIndex = 3;
        this.andLogic.Text = "Use AND logic";
        this.andLogic.UseVisualStyleBackColor = true;
        this.andLogic.CheckedChanged += new System.EventHandler(this.andLogic_CheckedChanged);
        // 
        // button2
        // 
        this.button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.button2.Location = new System.Drawing.Point(12, 287);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(162, 23);
        this.button2.TabIndex = 7;
        this.button2.Text = "Add To Selected Project Node";
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new System.EventHandler(this.button2_Click);
        // 
        // PDPartSelectionForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(573, 323);
        this.Controls.Add(this.button2);
        this.Controls.Add(this.andLogic);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.includeLibraryParts);
        this.Controls.Add(this.includeProjectParts);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.applyFilterButton);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.descriptionTextBox);
        this.Controls.Add(this.partNoTextBox);
        this.Controls.Add(this.objectList);
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PDPartSelectionForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Part Selection";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.PDPartSelectionForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.PDPartSelectionForm_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PDPartSelectionForm_HelpRequested);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
