partial class FTETTableForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTETTableForm));
        restrictionFlag = new System.Windows.Forms.CheckBox();
        deleteAllButton = new System.Windows.Forms.Button();
        deleteButton = new System.Windows.Forms.Button();
        editButton = new System.Windows.Forms.Button();
        addButton = new System.Windows.Forms.Button();
        autoFilterFlag = new System.Windows.Forms.CheckBox();
        objectGrid = new System.Windows.Forms.DataGridView();
        nodvID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
        Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        cancel = new System.Windows.Forms.Button();
        applyFilterButton = new System.Windows.Forms.Button();
        label2 = new System.Windows.Forms.Label();
        idFilterLabel = new System.Windows.Forms.Label();
        descriptionTextBox = new System.Windows.Forms.TextBox();
        idTextBox = new System.Windows.Forms.TextBox();
        button2 = new System.Windows.Forms.Button();
        button1 = new System.Windows.Forms.Button();
        dependenciesButton = new System.Windows.Forms.Button();
        actionButton = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)objectGrid).BeginInit();
        SuspendLayout();
        // 
        // restrictionFlag
        // 
        restrictionFlag.AutoSize = true;
        restrictionFlag.Location = new System.Drawing.Point(17, 57);
        restrictionFlag.Name = "restrictionFlag";
        restrictionFlag.Size = new System.Drawing.Size(76, 17);
        restrictionFlag.TabIndex = 2;
        restrictionFlag.Text = "Restriction";
        restrictionFlag.UseVisualStyleBackColor = true;
        restrictionFlag.CheckedChanged += new System.EventHandler(restrictionFlag_CheckedChanged);
        // 
        // deleteAllButton
        // 
        deleteAllButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        deleteAllButton.Location = new System.Drawing.Point(260, 265);
        deleteAllButton.Name = "deleteAllButton";
        deleteAllButton.Size = new System.Drawing.Size(75, 23);
        deleteAllButton.TabIndex = 9;
        deleteAllButton.Text = "Delete All";
        deleteAllButton.UseVisualStyleBackColor = true;
        deleteAllButton.Click += new System.EventHandler(deleteAllButton_Click);
        // 
        // deleteButton
        // 
        deleteButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        deleteButton.Location = new System.Drawing.Point(179, 265);
        deleteButton.Name = "deleteButton";
        deleteButton.Size = new System.Drawing.Size(75, 23);
        deleteButton.TabIndex = 8;
        deleteButton.Text = "Delete";
        deleteButton.UseVisualStyleBackColor = true;
        deleteButton.Click += new System.EventHandler(deleteButton_Click);
        // 
        // editButton
        // 
        editButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        editButton.Location = new System.Drawing.Point(98, 265);
        editButton.Name = "editButton";
        editButton.Size = new System.Drawing.Size(75, 23);
        editButton.TabIndex = 7;
        editButton.Text = "Edit...";
        editButton.UseVisualStyleBackColor = true;
        editButton.Click += new System.EventHandler(editButton_Click);
        // 
        // addButton
        // 
        addButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        addButton.Location = new System.Drawing.Point(17, 265);
        addButton.Name = "addButton";
        addButton.Size = new System.Drawing.Size(75, 23);
        addButton.TabIndex = 6;
        addButton.Text = "Add...";
        addButton.UseVisualStyleBackColor = true;
        addButton.Click += new System.EventHandler(addButton_Click);
        // 
        // autoFilterFlag
        // 
        autoFilterFlag.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        autoFilterFlag.AutoSize = true;
        autoFilterFlag.Location = new System.Drawing.Point(403, 57);
        autoFilterFlag.Name = "autoFilterFlag";
        autoFilterFlag.Size = new System.Drawing.Size(70, 17);
        autoFilterFlag.TabIndex = 3;
        autoFilterFlag.Text = "Auto filter";
        autoFilterFlag.UseVisualStyleBackColor = true;
        autoFilterFlag.CheckedChanged += new System.EventHandler(autoFilterFlag_CheckedChanged);
        // 
        // objectGrid
        // 
        objectGrid.AllowUserToAddRows = false;
        objectGrid.AllowUserToDeleteRows = false;
        objectGrid.AllowUserToResizeRows = false;
        objectGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        objectGrid.BackgroundColor = System.Drawing.Color.White;
        objectGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        objectGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
        objectGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        objectGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { nodvID, Type, Column1 });
        objectGrid.Location = new System.Drawing.Point(17, 89);
        objectGrid.MultiSelect = false;
        objectGrid.Name = "objectGrid";
        objectGrid.ReadOnly = true;
        objectGrid.RowHeadersVisible = false;
        objectGrid.RowHeadersWidth = 21;
        objectGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        objectGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        objectGrid.Size = new System.Drawing.Size(549, 170);
        objectGrid.TabIndex = 5;
        objectGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(objectGrid_CellDoubleClick);
        objectGrid.SelectionChanged += new System.EventHandler(objectGrid_SelectionChanged);
        // 
        // nodvID
        // 
        nodvID.HeaderText = "ID";
        nodvID.Name = "nodvID";
        nodvID.ReadOnly = true;
        // 
        // Type
        // 
        Type.HeaderText = "Type";
        Type.Name = "Type";
        Type.ReadOnly = true;
        // 
        // Column1
        // 
        Column1.HeaderText = "Description";
        Column1.Name = "Column1";
        Column1.ReadOnly = true;
        Column1.Width = 800;
        // 
        // cancel
        // 
        cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancel.Location = new System.Drawing.Point(491, 302);
        cancel.Name = "cancel";
        cancel.Size = new System.Drawing.Size(75, 23);
        cancel.TabIndex = 13;
        cancel.Text = "Close";
        cancel.UseVisualStyleBackColor = true;
        // 
        // applyFilterButton
        // 
        applyFilterButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        applyFilterButton.BackColor = System.Drawing.Color.White;
        applyFilterButton.Image = (System.Drawing.Image)resources.GetObject("applyFilterButton.Image");
        applyFilterButton.Location = new System.Drawing.Point(482, 53);
        applyFilterButton.Name = "applyFilterButton";
        applyFilterButton.Size = new System.Drawing.Size(84, 23);
        applyFilterButton.TabIndex = 4;
        applyFilterButton.Text = "Apply Filter";
        applyFilterButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        applyFilterButton.UseVisualStyleBackColor = false;
        applyFilterButton.Click += new System.EventHandler(applyFilterButton_Click);
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(181, 11);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(82, 13);
        label2.TabIndex = 93;
        label2.Text = "Description filter";
        // 
        // idFilterLabel
        // 
        idFilterLabel.AutoSize = true;
        idFilterLabel.Location = new System.Drawing.Point(17, 11);
        idFilterLabel.Name = "idFilterLabel";
        idFilterLabel.Size = new System.Drawing.Size(40, 13);
        idFilterLabel.TabIndex = 92;
        idFilterLabel.Text = "ID filter";
        // 
        // descriptionTextBox
        // 
        descriptionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        descriptionTextBox.Location = new System.Drawing.Point(180, 27);
        descriptionTextBox.Name = "descriptionTextBox";
        descriptionTextBox.Size = new System.Drawing.Size(386, 20);
        descriptionTextBox.TabIndex = 1;
        descriptionTextBox.TextChanged += new System.EventHandler(descriptionTextBox_TextChanged);
        // 
        // idTextBox
        // 
        idTextBox.Location = new System.Drawing.Point(17, 27);
        idTextBox.Name = "idTextBox";
        idTextBox.Size = new System.Drawing.Size(162, 20);
        idTextBox.TabIndex = 0;
        idTextBox.TextChanged += new System.EventHandler(idTextBox_TextChanged);
        // 
        // button2
        // 
        button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        button2.Location = new System.Drawing.Point(114, 301);
        button2.Name = "button2";
        button2.Size = new System.Drawing.Size(91, 23);
        button2.TabIndex = 11;
        button2.Text = "Show Next";
        button2.UseVisualStyleBackColor = true;
        button2.Click += new System.EventHandler(button2_Click);
        // 
        // button1
        // 
        button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        button1.Location = new System.Drawing.Point(17, 301);
        button1.Name = "button1";
        button1.Size = new System.Drawing.Size(91, 23);
        button1.TabIndex = 10;
        button1.Text = "Show First";
        button1.UseVisualStyleBackColor = true;
        button1.Click += new System.EventHandler(button1_Click);
        // 
        // dependenciesButton
        // 
        dependenciesButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        dependenciesButton.Location = new System.Drawing.Point(211, 301);
        dependenciesButton.Name = "dependenciesButton";
        dependenciesButton.Size = new System.Drawing.Size(120, 23);
        dependenciesButton.TabIndex = 12;
        dependenciesButton.Text = "Dependencies";
        dependenciesButton.UseVisualStyleBackColor = true;
        dependenciesButton.Click += new System.EventHandler(dependenciesButton_Click);
        // 
        // actionButton
        // 
        actionButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        actionButton.Location = new System.Drawing.Point(467, 265);
        actionButton.Name = "actionButton";
        actionButton.Size = new System.Drawing.Size(99, 23);
        actionButton.TabIndex = 94;
        actionButton.Text = "Action";
        actionButton.UseVisualStyleBackColor = true;
        actionButton.Click += new System.EventHandler(actionButton_Click);
        // 
        // FTETTableForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(573, 336);
        Controls.Add(actionButton);
        Controls.Add(dependenciesButton);
        Controls.Add(button2);
        Controls.Add(button1);
        Controls.Add(restrictionFlag);
        Controls.Add(deleteAllButton);
        Controls.Add(deleteButton);
        Controls.Add(editButton);
        Controls.Add(addButton);
        Controls.Add(autoFilterFlag);
        Controls.Add(objectGrid);
        Controls.Add(cancel);
        Controls.Add(applyFilterButton);
        Controls.Add(label2);
        Controls.Add(idFilterLabel);
        Controls.Add(descriptionTextBox);
        Controls.Add(idTextBox);
        HelpButton = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FTETTableForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Object Table";
        Load += new System.EventHandler(FTETTableForm_Load);
        HelpButtonClicked += new System.ComponentModel.CancelEventHandler(FTETTableForm_HelpButtonClicked);
        HelpRequested += new System.Windows.Forms.HelpEventHandler(FTETTableForm_HelpRequested);
        ((System.ComponentModel.ISupportInitialize)objectGrid).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion
    private System.Windows.Forms.CheckBox restrictionFlag;
    private System.Windows.Forms.Button deleteAllButton;
    private System.Windows.Forms.Button deleteButton;
    private System.Windows.Forms.Button editButton;
    private System.Windows.Forms.Button addButton;
    private System.Windows.Forms.CheckBox autoFilterFlag;
    private System.Windows.Forms.DataGridView objectGrid;
    private System.Windows.Forms.Button cancel;
    private System.Windows.Forms.Button applyFilterButton;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label idFilterLabel;
    private System.Windows.Forms.TextBox descriptionTextBox;
    private System.Windows.Forms.TextBox idTextBox;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button dependenciesButton;
    private System.Windows.Forms.Button actionButton;
    private System.Windows.Forms.DataGridViewTextBoxColumn nodvID;
    private System.Windows.Forms.DataGridViewTextBoxColumn Type;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
}
