/*
 * Lays out a nine-tab dialog and wires its controls' events to the form's handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

/// <summary>
/// Data exchange specification form
/// </summary>
internal partial class ImportExportForm : Form
{
  /// <summary>
  /// Layout stays suspended until every control is added, then resumes once.
  /// </summary>
  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportExportForm));
    this.tabControl = new System.Windows.Forms.TabControl();
    this.databaseTab = new System.Windows.Forms.TabPage();
    this.serverLabel = new System.Windows.Forms.Label();
    this.messageLabel = new System.Windows.Forms.Label();
    this.loginGroup = new System.Windows.Forms.GroupBox();
    this.useWindowsAuthentication = new System.Windows.Forms.CheckBox();
    this.connectButton = new System.Windows.Forms.Button();
    this.databasePasswordLabel = new System.Windows.Forms.Label();
    this.databaselServerPassword = new System.Windows.Forms.TextBox();
    this.databaseServerUserNameLabel = new System.Windows.Forms.Label();
    this.databaseServerUserName = new System.Windows.Forms.TextBox();
    this.sqlServers = new System.Windows.Forms.ComboBox();
    this.sqlDatabases = new System.Windows.Forms.ComboBox();
    this.exportNoMatch = new System.Windows.Forms.CheckBox();
    this.delimiter = new System.Windows.Forms.TextBox();
    this.delimiterLabel = new System.Windows.Forms.Label();
    this.firstRow = new System.Windows.Forms.CheckBox();
    this.replaceModeLabel = new System.Windows.Forms.Label();
    this.replaceMode = new System.Windows.Forms.ComboBox();
    this.fileNameBrowse = new System.Windows.Forms.Button();
    this.databaseTypeLabel = new System.Windows.Forms.Label();
    this.databaseType = new System.Windows.Forms.ComboBox();
    this.fileName = new System.Windows.Forms.TextBox();
    this.fileNameLabel = new System.Windows.Forms.Label();
    this.schemaTab = new System.Windows.Forms.TabPage();
    this.schemaPreviewLabel = new System.Windows.Forms.Label();
    this.databaseTreeView = new System.Windows.Forms.TreeView();
    this.imageList = new System.Windows.Forms.ImageList(this.components);
    this.tableTab = new System.Windows.Forms.TabPage();
    this.label1 = new System.Windows.Forms.Label();
    this.button4 = new System.Windows.Forms.Button();
    this.button3 = new System.Windows.Forms.Button();
    this.button2 = new System.Windows.Forms.Button();
    this.applicationTable = new System.Windows.Forms.ListView();
    this.applicationTableHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
    this.externalTable = new System.Windows.Forms.ListView();
    this.externalTableHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
    this.columnTab = new System.Windows.Forms.TabPage();
    this.label3 = new System.Windows.Forms.Label();
    this.label2 = new System.Windows.Forms.Label();
    this.button5 = new System.Windows.Forms.Button();
    this.button6 = new System.Windows.Forms.Button();
    this.button7 = new System.Windows.Forms.Button();
    this.applicationColumn = new System.Windows.Forms.ListView();
    this.applicationColumnHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
    this.externalColumn = new System.Windows.Forms.ListView();
    this.externalColumnHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
    this.tableMatchCombo = new System.Windows.Forms.ComboBox();
    this.exportTablesTab = new System.Windows.Forms.TabPage();
    this.button13 = new System.Windows.Forms.Button();
    this.button14 = new System.Windows.Forms.Button();
    this.button12 = new System.Windows.Forms.Button();
    this.button11 = new System.Windows.Forms.Button();
    this.exportTableList2 = new System.Windows.Forms.ListView();
    this.exportTableList2Header = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
    this.exportTableList1 = new System.Windows.Forms.ListView();
    this.exportTableList1Header = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
    this.exportColumnsTab = new System.Windows.Forms.TabPage();
    this.button15 = new System.Windows.Forms.Button();
    this.button16 = new System.Windows.Forms.Button();
    this.button17 = new System.Windows.Forms.Button();
    this.button18 = new System.Windows.Forms.Button();
    this.label8 = new System.Windows.Forms.Label();
    this.exportColumnList2 = new System.Windows.Forms.ListView();
    this.exportColumnList2Header = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
    this.exportColumnList1 = new System.Windows.Forms.ListView();
    this.exportColumnList1Header = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
    this.exportTableCombo = new System.Windows.Forms.ComboBox();
    this.filterTab = new System.Windows.Forms.TabPage();
    this.button23 = new System.Windows.Forms.Button();
    this.currentFilters = new System.Windows.Forms.ListView();
    this.currentFiltersHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
    this.multiplier = new System.Windows.Forms.TextBox();
    this.multiplierLabel = new System.Windows.Forms.Label();
    this.label7 = new System.Windows.Forms.Label();
    this.tableFilterCombo = new System.Windows.Forms.ComboBox();
    this.filterColumn = new System.Windows.Forms.ListView();
    this.filterColumnHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
    this.filterValue = new System.Windows.Forms.TextBox();
    this.label6 = new System.Windows.Forms.Label();
    this.label5 = new System.Windows.Forms.Label();
    this.filterOperation = new System.Windows.Forms.ComboBox();
    this.fixedTab = new System.Windows.Forms.TabPage();
    this.button21 = new System.Windows.Forms.Button();
    this.label15 = new System.Windows.Forms.Label();
    this.fixedPreview = new System.Windows.Forms.ListBox();
    this.fixedColumnPosition = new System.Windows.Forms.NumericUpDown();
    this.label14 = new System.Windows.Forms.Label();
    this.fixedColumnIndex = new System.Windows.Forms.NumericUpDown();
    this.fixedColumnIndexLabel = new System.Windows.Forms.Label();
    this.fixedNoColumns = new System.Windows.Forms.NumericUpDown();
    this.label12 = new System.Windows.Forms.Label();
    this.messagesTab = new System.Windows.Forms.TabPage();
    this.messageList = new System.Windows.Forms.ListView();
    this.messageListHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
    this.cancel = new System.Windows.Forms.Button();
    this.startButton = new System.Windows.Forms.Button();
    this.button8 = new System.Windows.Forms.Button();
    this.button9 = new System.Windows.Forms.Button();
    this.button10 = new System.Windows.Forms.Button();
    this.button1 = new System.Windows.Forms.Button();
    this.tabControl.SuspendLayout();
    this.databaseTab.SuspendLayout();
    this.loginGroup.SuspendLayout();
    this.schemaTab.SuspendLayout();
    this.tableTab.SuspendLayout();
    this.columnTab.SuspendLayout();
    this.exportTablesTab.SuspendLayout();
    this.exportColumnsTab.SuspendLayout();
    this.filterTab.SuspendLayout();
    this.fixedTab.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.fixedColumnPosition)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.fixedColumnIndex)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.fixedNoColumns)).BeginInit();
    this.messagesTab.SuspendLayout();
    this.SuspendLayout();
    // 
    // tabControl
    // 
    this.tabControl.Controls.Add(this.databaseTab);
    this.tabControl.Controls.Add(this.schemaTab);
    this.tabControl.Controls.Add(this.tableTab);
    this.tabControl.Controls.Add(this.columnTab);
    this.tabControl.Controls.Add(this.exportTablesTab);
    this.tabControl.Controls.Add(this.exportColumnsTab);
    this.tabControl.Controls.Add(this.filterTab);
    this.tabControl.Controls.Add(this.fixedTab);
    this.tabControl.Controls.Add(this.messagesTab);
    this.tabControl.Location = new System.Drawing.Point(12, 12);
    this.tabControl.Name = "tabControl";
    this.tabControl.SelectedIndex = 0;
    this.tabControl.Size = new System.Drawing.Size(581, 372);
    this.tabControl.TabIndex = 0;
    this.tabControl.TabStop = false;
    // 
    // databaseTab
    // 
    this.databaseTab.Controls.Add(this.serverLabel);
    this.databaseTab.Controls.Add(this.messageLabel);
    this.databaseTab.Controls.Add(this.loginGroup);
    this.databaseTab.Controls.Add(this.sqlServers);
    this.databaseTab.Controls.Add(this.sqlDatabases);
    this.databaseTab.Controls.Add(this.exportNoMatch);
    this.databaseTab.Controls.Add(this.delimiter);
    this.databaseTab.Controls.Add(this.delimiterLabel);
    this.databaseTab.Controls.Add(this.firstRow);
    this.databaseTab.Controls.Add(this.replaceModeLabel);
    this.databaseTab.Controls.Add(this.replaceMode);
    this.databaseTab.Controls.Add(this.fileNameBrowse);
    this.databaseTab.Controls.Add(this.databaseTypeLabel);
    this.databaseTab.Controls.Add(this.databaseType);
    this.databaseTab.Controls.Add(this.fileName);
    this.databaseTab.Controls.Add(this.fileNameLabel);
    this.databaseTab.Location = new System.Drawing.Point(4, 22);
    this.databaseTab.Name = "databaseTab";
    this.databaseTab.Padding = new System.Windows.Forms.Padding(3);
    this.databaseTab.Size = new System.Drawing.Size(573, 346);
    this.databaseTab.TabIndex = 0;
    this.databaseTab.Text = "Database";
    this.databaseTab.UseVisualStyleBackColor = true;
    // 
    // serverLabel
    // 
    this.serverLabel.Location = new System.Drawing.Point(6, 52);
    this.serverLabel.Name = "serverLabel";
    this.serverLabel.Size = new System.Drawing.Size(77, 13);
    this.serverLabel.TabIndex = 33;
    this.serverLabel.Text = "Server:";
    this.serverLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // messageLabel
    // 
    this.messageLabel.Location = new System.Drawing.Point(66, 306);
    this.messageLabel.Name = "messageLabel";
    this.messageLabel.Size = new System.Drawing.Size(464, 32);
    this.messageLabel.TabIndex = 12;
    this.messageLabel.Text = "Message:";
    // 
    // loginGroup
    // 
    this.loginGroup.Controls.Add(this.useWindowsAuthentication);
    this.loginGroup.Controls.Add(this.connectButton);
    this.loginGroup.Controls.Add(this.databasePasswordLabel);
    this.loginGroup.Controls.Add(this.databaselServerPassword);
    this.loginGroup.Controls.Add(this.databaseServerUserNameLabel);
    this.loginGroup.Controls.Add(this.databaseServerUserName);
    this.loginGroup.Location = new System.Drawing.Point(55, 76);
    this.loginGroup.Name = "loginGroup";
    this.loginGroup.Size = new System.Drawing.Size(429, 127);
    this.loginGroup.TabIndex = 3;
    this.loginGroup.TabStop = false;
    this.loginGroup.Text = "Login";
    // 
    // useWindowsAuthentication
    // 
    this.useWindowsAuthentication.AutoSize = true;
    this.useWindowsAuthentication.Location = new System.Drawing.Point(105, 28);
    this.useWindowsAuthentication.Name = "useWindowsAuthentication";
    this.useWindowsAuthentication.Size = new System.Drawing.Size(162, 17);
    this.useWindowsAuthentication.TabIndex = 0;
    this.useWindowsAuthentication.Text = "Use Windows authentication";
    this.useWindowsAuthentication.UseVisualStyleBackColor = true;
    this.useWindowsAuthentication.CheckedChanged += new System.EventHandler(this.useWindowsAuthentication_CheckedChanged);
    // 
    // connectButton
    // 
    this.connectButton.Location = new System.Drawing.Point(331, 24);
    this.connectButton.Name = "connectButton";
    this.connectButton.Size = new System.Drawing.Size(75, 23);
    this.connectButton.TabIndex = 1;
    this.connectButton.Text = "Connect";
    this.connectButton.UseVisualStyleBackColor = true;
    this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
    // 
    // databasePasswordLabel
    // 
    this.databasePasswordLabel.Location = new System.Drawing.Point(4, 88);
    this.databasePasswordLabel.Name = "databasePasswordLabel";
    this.databasePasswordLabel.Size = new System.Drawing.Size(97, 13);
    this.databasePasswordLabel.TabIndex = 5;
    this.databasePasswordLabel.Text = "Password:";
    this.databasePasswordLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // databaselServerPassword
    // 
    this.databaselServerPassword.Location = new System.Drawing.Point(105, 85);
    this.databaselServerPassword.Name = "databaselServerPassword";
    this.databaselServerPassword.PasswordChar = '*';
    this.databaselServerPassword.Size = new System.Drawing.Size(301, 20);
    this.databaselServerPassword.TabIndex = 3;
    this.databaselServerPassword.TextChanged += new System.EventHandler(this.databaselServerPassword_TextChanged);
    // 
    // databaseServerUserNameLabel
    // 
    this.databaseServerUserNameLabel.Location = new System.Drawing.Point(6, 65);
    this.databaseServerUserNameLabel.Name = "databaseServerUserNameLabel";
    this.databaseServerUserNameLabel.Size = new System.Drawing.Size(95, 13);
    this.databaseServerUserNameLabel.TabIndex = 3;
    this.databaseServerUserNameLabel.Text = "User name:";
    this.databaseServerUserNameLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // databaseServerUserName
    // 
    this.databaseServerUserName.Location = new System.Drawing.Point(105, 62);
    this.databaseServerUserName.Name = "databaseServerUserName";
    this.databaseServerUserName.Size = new System.Drawing.Size(301, 20);
    this.databaseServerUserName.TabIndex = 2;
    this.databaseServerUserName.TextChanged += new System.EventHandler(this.databaseServerUserName_TextChanged);
    // 
    // sqlServers
    // 
    this.sqlServers.FormattingEnabled = true;
    this.sqlServers.Location = new System.Drawing.Point(87, 49);
    this.sqlServers.MaxDropDownItems = 16;
    this.sqlServers.Name = "sqlServers";
    this.sqlServers.Size = new System.Drawing.Size(387, 21);
    this.sqlServers.Sorted = true;
    this.sqlServers.TabIndex = 2;
    this.sqlServers.SelectedIndexChanged += new System.EventHandler(this.sqlServers_Leave);
    this.sqlServers.Leave += new System.EventHandler(this.sqlServers_Leave);
    // 
    // sqlDatabases
    // 
    this.sqlDatabases.FormattingEnabled = true;
    this.sqlDatabases.Location = new System.Drawing.Point(87, 215);
    this.sqlDatabases.MaxDropDownItems = 16;
    this.sqlDatabases.Name = "sqlDatabases";
    this.sqlDatabases.Size = new System.Drawing.Size(387, 21);
    this.sqlDatabases.Sorted = true;
    this.sqlDatabases.TabIndex = 5;
    this.sqlDatabases.TextChanged += new System.EventHandler(this.sqlDatabases_TextChanged);
    // 
    // exportNoMatch
    // 
    this.exportNoMatch.AutoSize = true;
    this.exportNoMatch.Location = new System.Drawing.Point(422, 274);
    this.exportNoMatch.Name = "exportNoMatch";
    this.exportNoMatch.Size = new System.Drawing.Size(103, 17);
    this.exportNoMatch.TabIndex = 11;
    this.exportNoMatch.Text = "Export no match";
    this.exportNoMatch.UseVisualStyleBackColor = true;
    this.exportNoMatch.CheckedChanged += new System.EventHandler(this.exportNoMatch_CheckedChanged);
    // 
    // delimiter
    // 
    this.delimiter.Location = new System.Drawing.Point(333, 272);
    this.delimiter.MaxLength = 1;
    this.delimiter.Name = "delimiter";
    this.delimiter.Size = new System.Drawing.Size(50, 20);
    this.delimiter.TabIndex = 10;
    this.delimiter.TextChanged += new System.EventHandler(this.delimiter_TextChanged);
    // 
    // delimiterLabel
    // 
    this.delimiterLabel.Location = new System.Drawing.Point(236, 276);
    this.delimiterLabel.Name = "delimiterLabel";
    this.delimiterLabel.Size = new System.Drawing.Size(91, 13);
    this.delimiterLabel.TabIndex = 9;
    this.delimiterLabel.Text = "Delimiter:";
    this.delimiterLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // firstRow
    // 
    this.firstRow.AutoSize = true;
    this.firstRow.Location = new System.Drawing.Point(65, 275);
    this.firstRow.Name = "firstRow";
    this.firstRow.Size = new System.Drawing.Size(145, 17);
    this.firstRow.TabIndex = 8;
    this.firstRow.Text = "Column names in first row";
    this.firstRow.UseVisualStyleBackColor = true;
    this.firstRow.CheckedChanged += new System.EventHandler(this.firstRow_CheckedChanged);
    // 
    // replaceModeLabel
    // 
    this.replaceModeLabel.Location = new System.Drawing.Point(3, 245);
    this.replaceModeLabel.Name = "replaceModeLabel";
    this.replaceModeLabel.Size = new System.Drawing.Size(80, 13);
    this.replaceModeLabel.TabIndex = 21;
    this.replaceModeLabel.Text = "Mode:";
    this.replaceModeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // replaceMode
    // 
    this.replaceMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.replaceMode.FormattingEnabled = true;
    this.replaceMode.Location = new System.Drawing.Point(87, 242);
    this.replaceMode.MaxDropDownItems = 16;
    this.replaceMode.Name = "replaceMode";
    this.replaceMode.Size = new System.Drawing.Size(296, 21);
    this.replaceMode.TabIndex = 7;
    this.replaceMode.SelectedIndexChanged += new System.EventHandler(this.replaceMode_SelectedIndexChanged);
    // 
    // fileNameBrowse
    // 
    this.fileNameBrowse.Location = new System.Drawing.Point(486, 215);
    this.fileNameBrowse.Name = "fileNameBrowse";
    this.fileNameBrowse.Size = new System.Drawing.Size(75, 23);
    this.fileNameBrowse.TabIndex = 6;
    this.fileNameBrowse.Text = "Browse...";
    this.fileNameBrowse.UseVisualStyleBackColor = true;
    this.fileNameBrowse.Click += new System.EventHandler(this.fileNameBrowse_Click);
    // 
    // databaseTypeLabel
    // 
    this.databaseTypeLabel.Location = new System.Drawing.Point(3, 25);
    this.databaseTypeLabel.Name = "databaseTypeLabel";
    this.databaseTypeLabel.Size = new System.Drawing.Size(80, 13);
    this.databaseTypeLabel.TabIndex = 17;
    this.databaseTypeLabel.Text = "Type:";
    this.databaseTypeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // databaseType
    // 
    this.databaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.databaseType.FormattingEnabled = true;
    this.databaseType.Location = new System.Drawing.Point(87, 22);
    this.databaseType.MaxDropDownItems = 16;
    this.databaseType.Name = "databaseType";
    this.databaseType.Size = new System.Drawing.Size(387, 21);
    this.databaseType.TabIndex = 0;
    this.databaseType.SelectedIndexChanged += new System.EventHandler(this.databaseType_SelectedIndexChanged);
    // 
    // fileName
    // 
    this.fileName.Location = new System.Drawing.Point(87, 216);
    this.fileName.Name = "fileName";
    this.fileName.Size = new System.Drawing.Size(387, 20);
    this.fileName.TabIndex = 4;
    this.fileName.TextChanged += new System.EventHandler(this.fileName_TextChanged);
    // 
    // fileNameLabel
    // 
    this.fileNameLabel.Location = new System.Drawing.Point(3, 219);
    this.fileNameLabel.Name = "fileNameLabel";
    this.fileNameLabel.Size = new System.Drawing.Size(80, 13);
    this.fileNameLabel.TabIndex = 3;
    this.fileNameLabel.Text = "Name:";
    this.fileNameLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // schemaTab
    // 
    this.schemaTab.Controls.Add(this.schemaPreviewLabel);
    this.schemaTab.Controls.Add(this.databaseTreeView);
    this.schemaTab.Location = new System.Drawing.Point(4, 22);
    this.schemaTab.Name = "schemaTab";
    this.schemaTab.Size = new System.Drawing.Size(573, 346);
    this.schemaTab.TabIndex = 6;
    this.schemaTab.Text = "Schema";
    this.schemaTab.UseVisualStyleBackColor = true;
    // 
    // schemaPreviewLabel
    // 
    this.schemaPreviewLabel.Location = new System.Drawing.Point(20, 19);
    this.schemaPreviewLabel.Name = "schemaPreviewLabel";
    this.schemaPreviewLabel.Size = new System.Drawing.Size(520, 13);
    this.schemaPreviewLabel.TabIndex = 28;
    this.schemaPreviewLabel.Text = "Schema preview:";
    // 
    // databaseTreeView
    // 
    this.databaseTreeView.ImageIndex = 0;
    this.databaseTreeView.ImageList = this.imageList;
    this.databaseTreeView.Location = new System.Drawing.Point(23, 35);
    this.databaseTreeView.Name = "databaseTreeView";
    this.databaseTreeView.SelectedImageIndex = 0;
    this.databaseTreeView.Size = new System.Drawing.Size(517, 296);
    this.databaseTreeView.TabIndex = 27;
    // 
    // imageList
    // 
    this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
    this.imageList.TransparentColor = System.Drawing.Color.Transparent;
    this.imageList.Images.SetKeyName(0, "DatabaseTable.bmp");
    this.imageList.Images.SetKeyName(1, "keys.bmp");
    this.imageList.Images.SetKeyName(2, "Calendar.bmp");
    this.imageList.Images.SetKeyName(3, "DatabaseFloat.bmp");
    this.imageList.Images.SetKeyName(4, "DatabaseInteger.bmp");
    this.imageList.Images.SetKeyName(5, "DatabaseText.bmp");
    this.imageList.Images.SetKeyName(6, "DatabaseBinary.bmp");
    this.imageList.Images.SetKeyName(7, "DatabaseUnknown.bmp");
    this.imageList.Images.SetKeyName(8, "DatabaseLongText.bmp");
    this.imageList.Images.SetKeyName(9, "DatabaseMatchedTable.bmp");
    this.imageList.Images.SetKeyName(10, "DatabaseBoolean.bmp");
    this.imageList.Images.SetKeyName(11, "DatabaseMatchedColumn.bmp");
    this.imageList.Images.SetKeyName(12, "ForeignKey.bmp");
    // 
    // tableTab
    // 
    this.tableTab.Controls.Add(this.label1);
    this.tableTab.Controls.Add(this.button4);
    this.tableTab.Controls.Add(this.button3);
    this.tableTab.Controls.Add(this.button2);
    this.tableTab.Controls.Add(this.applicationTable);
    this.tableTab.Controls.Add(this.externalTable);
    this.tableTab.Location = new System.Drawing.Point(4, 22);
    this.tableTab.Name = "tableTab";
    this.tableTab.Padding = new System.Windows.Forms.Padding(3);
    this.tableTab.Size = new System.Drawing.Size(573, 346);
    this.tableTab.TabIndex = 1;
    this.tableTab.Text = "Table Matches";
    this.tableTab.UseVisualStyleBackColor = true;
    // 
    // label1
    // 
    this.label1.AutoSize = true;
    this.label1.Location = new System.Drawing.Point(26, 17);
    this.label1.Name = "label1";
    this.label1.Size = new System.Drawing.Size(343, 13);
    this.label1.TabIndex = 5;
    this.label1.Text = "Select an external table and then an application table to define a match";
    // 
    // button4
    // 
    this.button4.Location = new System.Drawing.Point(29, 306);
    this.button4.Name = "button4";
    this.button4.Size = new System.Drawing.Size(93, 23);
    this.button4.TabIndex = 2;
    this.button4.Text = "Auto match";
    this.button4.UseVisualStyleBackColor = true;
    this.button4.Click += new System.EventHandler(this.button4_Click);
    // 
    // button3
    // 
    this.button3.Location = new System.Drawing.Point(230, 306);
    this.button3.Name = "button3";
    this.button3.Size = new System.Drawing.Size(117, 23);
    this.button3.TabIndex = 4;
    this.button3.Text = "Clear all matches";
    this.button3.UseVisualStyleBackColor = true;
    this.button3.Click += new System.EventHandler(this.button3_Click);
    // 
    // button2
    // 
    this.button2.Location = new System.Drawing.Point(128, 306);
    this.button2.Name = "button2";
    this.button2.Size = new System.Drawing.Size(96, 23);
    this.button2.TabIndex = 3;
    this.button2.Text = "Clear match";
    this.button2.UseVisualStyleBackColor = true;
    this.button2.Click += new System.EventHandler(this.button2_Click);
    // 
    // applicationTable
    // 
    this.applicationTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
          this.applicationTableHeader});
    this.applicationTable.FullRowSelect = true;
    this.applicationTable.HideSelection = false;
    this.applicationTable.LargeImageList = this.imageList;
    this.applicationTable.Location = new System.Drawing.Point(296, 45);
    this.applicationTable.MultiSelect = false;
    this.applicationTable.Name = "applicationTable";
    this.applicationTable.Size = new System.Drawing.Size(239, 251);
    this.applicationTable.SmallImageList = this.imageList;
    this.applicationTable.Sorting = System.Windows.Forms.SortOrder.Ascending;
    this.applicationTable.TabIndex = 1;
    this.applicationTable.UseCompatibleStateImageBehavior = false;
    this.applicationTable.View = System.Windows.Forms.View.Details;
    this.applicationTable.SelectedIndexChanged += new System.EventHandler(this.applicationTable_SelectedIndexChanged);
    // 
    // applicationTableHeader
    // 
    this.applicationTableHeader.Text = "Application Table";
    this.applicationTableHeader.Width = 400;
    // 
    // externalTable
    // 
    this.externalTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
          this.externalTableHeader});
    this.externalTable.FullRowSelect = true;
    this.externalTable.HideSelection = false;
    this.externalTable.LargeImageList = this.imageList;
    this.externalTable.Location = new System.Drawing.Point(29, 45);
    this.externalTable.MultiSelect = false;
    this.externalTable.Name = "externalTable";
    this.externalTable.Size = new System.Drawing.Size(239, 251);
    this.externalTable.SmallImageList = this.imageList;
    this.externalTable.Sorting = System.Windows.Forms.SortOrder.Ascending;
    this.externalTable.TabIndex = 0;
    this.externalTable.UseCompatibleStateImageBehavior = false;
    this.externalTable.View = System.Windows.Forms.View.Details;
    this.externalTable.SelectedIndexChanged += new System.EventHandler(this.externalTable_SelectedIndexChanged);
    // 
    // externalTableHeader
    // 
    this.externalTableHeader.Text = "External Table";
    this.externalTableHeader.Width = 400;
    // 
    // columnTab
    // 
    this.columnTab.Controls.Add(this.label3);
    this.columnTab.Controls.Add(this.label2);
    this.columnTab.Controls.Add(this.button5);
    this.columnTab.Controls.Add(this.button6);
    this.columnTab.Controls.Add(this.button7);
    this.columnTab.Controls.Add(this.applicationColumn);
    this.columnTab.Controls.Add(this.externalColumn);
    this.columnTab.Controls.Add(this.tableMatchCombo);
    this.columnTab.Location = new System.Drawing.Point(4, 22);
    this.columnTab.Name = "columnTab";
    this.columnTab.Size = new System.Drawing.Size(573, 346);
    this.columnTab.TabIndex = 2;
    this.columnTab.Text = "Column Matches";
    this.columnTab.UseVisualStyleBackColor = true;
    // 
    // label3
    // 
    this.label3.AutoSize = true;
    this.label3.Location = new System.Drawing.Point(28, 16);
    this.label3.Name = "label3";
    this.label3.Size = new System.Drawing.Size(69, 13);
    this.label3.TabIndex = 16;
    this.label3.Text = "Table match:";
    // 
    // label2
    // 
    this.label2.AutoSize = true;
    this.label2.Location = new System.Drawing.Point(28, 64);
    this.label2.Name = "label2";
    this.label2.Size = new System.Drawing.Size(365, 13);
    this.label2.TabIndex = 15;
    this.label2.Text = "Select an external column and then an application column to define a match";
    // 
    // button5
    // 
    this.button5.Location = new System.Drawing.Point(31, 306);
    this.button5.Name = "button5";
    this.button5.Size = new System.Drawing.Size(93, 23);
    this.button5.TabIndex = 3;
    this.button5.Text = "Auto match";
    this.button5.UseVisualStyleBackColor = true;
    this.button5.Click += new System.EventHandler(this.button5_Click);
    // 
    // button6
    // 
    this.button6.Location = new System.Drawing.Point(232, 306);
    this.button6.Name = "button6";
    this.button6.Size = new System.Drawing.Size(117, 23);
    this.button6.TabIndex = 5;
    this.button6.Text = "Clear all matches";
    this.button6.UseVisualStyleBackColor = true;
    this.button6.Click += new System.EventHandler(this.button6_Click);
    // 
    // button7
    // 
    this.button7.Location = new System.Drawing.Point(130, 306);
    this.button7.Name = "button7";
    this.button7.Size = new System.Drawing.Size(96, 23);
    this.button7.TabIndex = 4;
    this.button7.Text = "Clear match";
    this.button7.UseVisualStyleBackColor = true;
    this.button7.Click += new System.EventHandler(this.button7_Click);
    // 
    // applicationColumn
    // 
    this.applicationColumn.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
          this.applicationColumnHeader});
    this.applicationColumn.FullRowSelect = true;
    this.applicationColumn.HideSelection = false;
    this.applicationColumn.LargeImageList = this.imageList;
    this.applicationColumn.Location = new System.Drawing.Point(298, 86);
    this.applicationColumn.MultiSelect = false;
    this.applicationColumn.Name = "applicationColumn";
    this.applicationColumn.Size = new System.Drawing.Size(239, 210);
    this.applicationColumn.SmallImageList = this.imageList;
    this.applicationColumn.Sorting = System.Windows.Forms.SortOrder.Ascending;
    this.applicationColumn.TabIndex = 2;
    this.applicationColumn.UseCompatibleStateImageBehavior = false;
    this.applicationColumn.View = System.Windows.Forms.View.Details;
    this.applicationColumn.SelectedIndexChanged += new System.EventHandler(this.applicationColumn_SelectedIndexChanged);
    // 
    // applicationColumnHeader
    // 
    this.applicationColumnHeader.Text = "Application Column";
    this.applicationColumnHeader.Width = 400;
    // 
    // externalColumn
    // 
    this.externalColumn.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
          this.externalColumnHeader});
    this.externalColumn.FullRowSelect = true;
    this.externalColumn.HideSelection = false;
    this.externalColumn.LargeImageList = this.imageList;
    this.externalColumn.Location = new System.Drawing.Point(31, 86);
    this.externalColumn.MultiSelect = false;
    this.externalColumn.Name = "externalColumn";
    this.externalColumn.Size = new System.Drawing.Size(239, 210);
    this.externalColumn.SmallImageList = this.imageList;
    this.externalColumn.Sorting = System.Windows.Forms.SortOrder.Ascending;
    this.externalColumn.TabIndex = 1;
    this.externalColumn.UseCompatibleStateImageBehavior = false;
    this.externalColumn.View = System.Windows.Forms.View.Details;
    this.externalColumn.SelectedIndexChanged += new System.EventHandler(this.externalColumn_SelectedIndexChanged);
    // 
    // externalColumnHeader
    // 
    this.externalColumnHeader.Text = "External Column";
    this.externalColumnHeader.Width = 400;
    // 
    // tableMatchCombo
    // 
    this.tableMatchCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.tableMatchCombo.FormattingEnabled = true;
    this.tableMatchCombo.Location = new System.Drawing.Point(31, 32);
    this.tableMatchCombo.MaxDropDownItems = 16;
    this.tableMatchCombo.Name = "tableMatchCombo";
    this.tableMatchCombo.Size = new System.Drawing.Size(506, 21);
    this.tableMatchCombo.Sorted = true;
    this.tableMatchCombo.TabIndex = 0;
    this.tableMatchCombo.SelectedIndexChanged += new System.EventHandler(this.tableMatchCombo_SelectedIndexChanged);
    // 
    // exportTablesTab
    // 
    this.exportTablesTab.Controls.Add(this.button13);
    this.exportTablesTab.Controls.Add(this.button14);
    this.exportTablesTab.Controls.Add(this.button12);
    this.exportTablesTab.Controls.Add(this.button11);
    this.exportTablesTab.Controls.Add(this.exportTableList2);
    this.exportTablesTab.Controls.Add(this.exportTableList1);
    this.exportTablesTab.Location = new System.Drawing.Point(4, 22);
    this.exportTablesTab.Name = "exportTablesTab";
    this.exportTablesTab.Size = new System.Drawing.Size(573, 346);
    this.exportTablesTab.TabIndex = 4;
    this.exportTablesTab.Text = "Tables";
    this.exportTablesTab.UseVisualStyleBackColor = true;
    // 
    // button13
    // 
    this.button13.Location = new System.Drawing.Point(268, 295);
    this.button13.Name = "button13";
    this.button13.Size = new System.Drawing.Size(35, 31);
    this.button13.TabIndex = 3;
    this.button13.Text = "<<<";
    this.button13.UseVisualStyleBackColor = true;
    this.button13.Click += new System.EventHandler(this.button13_Click);
    // 
    // button14
    // 
    this.button14.Location = new System.Drawing.Point(268, 258);
    this.button14.Name = "button14";
    this.button14.Size = new System.Drawing.Size(35, 31);
    this.button14.TabIndex = 2;
    this.button14.Text = "<";
    this.button14.UseVisualStyleBackColor = true;
    this.button14.Click += new System.EventHandler(this.button14_Click);
    // 
    // button12
    // 
    this.button12.Location = new System.Drawing.Point(268, 61);
    this.button12.Name = "button12";
    this.button12.Size = new System.Drawing.Size(35, 31);
    this.button12.TabIndex = 1;
    this.button12.Text = ">>>";
    this.button12.UseVisualStyleBackColor = true;
    this.button12.Click += new System.EventHandler(this.button12_Click);
    // 
    // button11
    // 
    this.button11.Location = new System.Drawing.Point(268, 24);
    this.button11.Name = "button11";
    this.button11.Size = new System.Drawing.Size(35, 31);
    this.button11.TabIndex = 0;
    this.button11.Text = ">";
    this.button11.UseVisualStyleBackColor = true;
    this.button11.Click += new System.EventHandler(this.button11_Click);
    // 
    // exportTableList2
    // 
    this.exportTableList2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
          this.exportTableList2Header});
    this.exportTableList2.FullRowSelect = true;
    this.exportTableList2.HideSelection = false;
    this.exportTableList2.LargeImageList = this.imageList;
    this.exportTableList2.Location = new System.Drawing.Point(308, 24);
    this.exportTableList2.MultiSelect = false;
    this.exportTableList2.Name = "exportTableList2";
    this.exportTableList2.Size = new System.Drawing.Size(239, 302);
    this.exportTableList2.SmallImageList = this.imageList;
    this.exportTableList2.TabIndex = 5;
    this.exportTableList2.UseCompatibleStateImageBehavior = false;
    this.exportTableList2.View = System.Windows.Forms.View.Details;
    // 
    // exportTableList2Header
    // 
    this.exportTableList2Header.Text = "Exported Application Table";
    this.exportTableList2Header.Width = 400;
    // 
    // exportTableList1
    // 
    this.exportTableList1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
          this.exportTableList1Header});
    this.exportTableList1.FullRowSelect = true;
    this.exportTableList1.HideSelection = false;
    this.exportTableList1.LargeImageList = this.imageList;
    this.exportTableList1.Location = new System.Drawing.Point(23, 24);
    this.exportTableList1.MultiSelect = false;
    this.exportTableList1.Name = "exportTableList1";
    this.exportTableList1.Size = new System.Drawing.Size(239, 302);
    this.exportTableList1.SmallImageList = this.imageList;
    this.exportTableList1.Sorting = System.Windows.Forms.SortOrder.Ascending;
    this.exportTableList1.TabIndex = 4;
    this.exportTableList1.UseCompatibleStateImageBehavior = false;
    this.exportTableList1.View = System.Windows.Forms.View.Details;
    // 
    // exportTableList1Header
    // 
    this.exportTableList1Header.Text = "Application Table";
    this.exportTableList1Header.Width = 400;
    // 
    // exportColumnsTab
    // 
    this.exportColumnsTab.Controls.Add(this.button15);
    this.exportColumnsTab.Controls.Add(this.button16);
    this.exportColumnsTab.Controls.Add(this.button17);
    this.exportColumnsTab.Controls.Add(this.button18);
    this.exportColumnsTab.Controls.Add(this.label8);
    this.exportColumnsTab.Controls.Add(this.exportColumnList2);
    this.exportColumnsTab.Controls.Add(this.exportColumnList1);
    this.exportColumnsTab.Controls.Add(this.exportTableCombo);
    this.exportColumnsTab.Location = new System.Drawing.Point(4, 22);
    this.exportColumnsTab.Name = "exportColumnsTab";
    this.exportColumnsTab.Size = new System.Drawing.Size(573, 346);
    this.exportColumnsTab.TabIndex = 5;
    this.exportColumnsTab.Text = "Columns";
    this.exportColumnsTab.UseVisualStyleBackColor = true;
    // 
    // button15
    // 
    this.button15.Location = new System.Drawing.Point(267, 282);
    this.button15.Name = "button15";
    this.button15.Size = new System.Drawing.Size(35, 31);
    this.button15.TabIndex = 4;
    this.button15.Text = "<<<";
    this.button15.UseVisualStyleBackColor = true;
    this.button15.Click += new System.EventHandler(this.button15_Click);
    // 
    // button16
    // 
    this.button16.Location = new System.Drawing.Point(267, 245);
    this.button16.Name = "button16";
    this.button16.Size = new System.Drawing.Size(35, 31);
    this.button16.TabIndex = 3;
    this.button16.Text = "<";
    this.button16.UseVisualStyleBackColor = true;
    this.button16.Click += new System.EventHandler(this.button16_Click);
    // 
    // button17
    // 
    this.button17.Location = new System.Drawing.Point(267, 116);
    this.button17.Name = "button17";
    this.button17.Size = new System.Drawing.Size(35, 31);
    this.button17.TabIndex = 2;
    this.button17.Text = ">>>";
    this.button17.UseVisualStyleBackColor = true;
    this.button17.Click += new System.EventHandler(this.button17_Click);
    // 
    // button18
    // 
    this.button18.Location = new System.Drawing.Point(267, 79);
    this.button18.Name = "button18";
    this.button18.Size = new System.Drawing.Size(35, 31);
    this.button18.TabIndex = 1;
    this.button18.Text = ">";
    this.button18.UseVisualStyleBackColor = true;
    this.button18.Click += new System.EventHandler(this.button18_Click);
    // 
    // label8
    // 
    this.label8.AutoSize = true;
    this.label8.Location = new System.Drawing.Point(13, 25);
    this.label8.Name = "label8";
    this.label8.Size = new System.Drawing.Size(37, 13);
    this.label8.TabIndex = 20;
    this.label8.Text = "Table:";
    // 
    // exportColumnList2
    // 
    this.exportColumnList2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
          this.exportColumnList2Header});
    this.exportColumnList2.FullRowSelect = true;
    this.exportColumnList2.HideSelection = false;
    this.exportColumnList2.LargeImageList = this.imageList;
    this.exportColumnList2.Location = new System.Drawing.Point(313, 79);
    this.exportColumnList2.MultiSelect = false;
    this.exportColumnList2.Name = "exportColumnList2";
    this.exportColumnList2.Size = new System.Drawing.Size(239, 234);
    this.exportColumnList2.SmallImageList = this.imageList;
    this.exportColumnList2.TabIndex = 6;
    this.exportColumnList2.UseCompatibleStateImageBehavior = false;
    this.exportColumnList2.View = System.Windows.Forms.View.Details;
    // 
    // exportColumnList2Header
    // 
    this.exportColumnList2Header.Text = "Exported Application Column";
    this.exportColumnList2Header.Width = 400;
    // 
    // exportColumnList1
    // 
    this.exportColumnList1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
          this.exportColumnList1Header});
    this.exportColumnList1.FullRowSelect = true;
    this.exportColumnList1.HideSelection = false;
    this.exportColumnList1.LargeImageList = this.imageList;
    this.exportColumnList1.Location = new System.Drawing.Point(16, 79);
    this.exportColumnList1.MultiSelect = false;
    this.exportColumnList1.Name = "exportColumnList1";
    this.exportColumnList1.Size = new System.Drawing.Size(239, 234);
    this.exportColumnList1.SmallImageList = this.imageList;
    this.exportColumnList1.Sorting = System.Windows.Forms.SortOrder.Ascending;
    this.exportColumnList1.TabIndex = 5;
    this.exportColumnList1.UseCompatibleStateImageBehavior = false;
    this.exportColumnList1.View = System.Windows.Forms.View.Details;
    // 
    // exportColumnList1Header
    // 
    this.exportColumnList1Header.Text = "Application Column";
    this.exportColumnList1Header.Width = 400;
    // 
    // exportTableCombo
    // 
    this.exportTableCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.exportTableCombo.FormattingEnabled = true;
    this.exportTableCombo.Location = new System.Drawing.Point(16, 41);
    this.exportTableCombo.MaxDropDownItems = 16;
    this.exportTableCombo.Name = "exportTableCombo";
    this.exportTableCombo.Size = new System.Drawing.Size(536, 21);
    this.exportTableCombo.Sorted = true;
    this.exportTableCombo.TabIndex = 0;
    this.exportTableCombo.SelectedIndexChanged += new System.EventHandler(this.exportTableCombo_Click);
    this.exportTableCombo.Click += new System.EventHandler(this.exportTableCombo_Click);
    // 
    // filterTab
    // 
    this.filterTab.Controls.Add(this.button23);
    this.filterTab.Controls.Add(this.currentFilters);
    this.filterTab.Controls.Add(this.multiplier);
    this.filterTab.Controls.Add(this.multiplierLabel);
    this.filterTab.Controls.Add(this.label7);
    this.filterTab.Controls.Add(this.tableFilterCombo);
    this.filterTab.Controls.Add(this.filterColumn);
    this.filterTab.Controls.Add(this.filterValue);
    this.filterTab.Controls.Add(this.label6);
    this.filterTab.Controls.Add(this.label5);
    this.filterTab.Controls.Add(this.filterOperation);
    this.filterTab.Location = new System.Drawing.Point(4, 22);
    this.filterTab.Name = "filterTab";
    this.filterTab.Size = new System.Drawing.Size(573, 346);
    this.filterTab.TabIndex = 3;
    this.filterTab.Text = "Filters";
    this.filterTab.UseVisualStyleBackColor = true;
    // 
    // button23
    // 
    this.button23.Image = ((System.Drawing.Image)(resources.GetObject("button23.Image")));
    this.button23.Location = new System.Drawing.Point(535, 172);
    this.button23.Name = "button23";
    this.button23.Size = new System.Drawing.Size(25, 23);
    this.button23.TabIndex = 28;
    this.button23.UseVisualStyleBackColor = true;
    this.button23.Click += new System.EventHandler(this.button23_Click);
    // 
    // currentFilters
    // 
    this.currentFilters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
          this.currentFiltersHeader});
    this.currentFilters.FullRowSelect = true;
    this.currentFilters.HideSelection = false;
    this.currentFilters.Location = new System.Drawing.Point(257, 173);
    this.currentFilters.MultiSelect = false;
    this.currentFilters.Name = "currentFilters";
    this.currentFilters.Size = new System.Drawing.Size(275, 152);
    this.currentFilters.TabIndex = 27;
    this.currentFilters.UseCompatibleStateImageBehavior = false;
    this.currentFilters.View = System.Windows.Forms.View.Details;
    // 
    // currentFiltersHeader
    // 
    this.currentFiltersHeader.Text = "Current filters";
    this.currentFiltersHeader.Width = 400;
    // 
    // multiplier
    // 
    this.multiplier.Location = new System.Drawing.Point(333, 135);
    this.multiplier.Name = "multiplier";
    this.multiplier.Size = new System.Drawing.Size(199, 20);
    this.multiplier.TabIndex = 3;
    this.multiplier.TextChanged += new System.EventHandler(this.multiplier_TextChanged);
    // 
    // multiplierLabel
    // 
    this.multiplierLabel.Location = new System.Drawing.Point(239, 138);
    this.multiplierLabel.Name = "multiplierLabel";
    this.multiplierLabel.Size = new System.Drawing.Size(92, 13);
    this.multiplierLabel.TabIndex = 26;
    this.multiplierLabel.Text = "Multiplier:";
    this.multiplierLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // label7
    // 
    this.label7.AutoSize = true;
    this.label7.Location = new System.Drawing.Point(23, 25);
    this.label7.Name = "label7";
    this.label7.Size = new System.Drawing.Size(37, 13);
    this.label7.TabIndex = 24;
    this.label7.Text = "Table:";
    // 
    // tableFilterCombo
    // 
    this.tableFilterCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.tableFilterCombo.FormattingEnabled = true;
    this.tableFilterCombo.Location = new System.Drawing.Point(26, 41);
    this.tableFilterCombo.MaxDropDownItems = 16;
    this.tableFilterCombo.Name = "tableFilterCombo";
    this.tableFilterCombo.Size = new System.Drawing.Size(506, 21);
    this.tableFilterCombo.Sorted = true;
    this.tableFilterCombo.TabIndex = 0;
    this.tableFilterCombo.SelectedIndexChanged += new System.EventHandler(this.tableFilterCombo_SelectedIndexChanged);
    // 
    // filterColumn
    // 
    this.filterColumn.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
          this.filterColumnHeader});
    this.filterColumn.FullRowSelect = true;
    this.filterColumn.HideSelection = false;
    this.filterColumn.LargeImageList = this.imageList;
    this.filterColumn.Location = new System.Drawing.Point(26, 82);
    this.filterColumn.MultiSelect = false;
    this.filterColumn.Name = "filterColumn";
    this.filterColumn.Size = new System.Drawing.Size(207, 243);
    this.filterColumn.SmallImageList = this.imageList;
    this.filterColumn.TabIndex = 4;
    this.filterColumn.UseCompatibleStateImageBehavior = false;
    this.filterColumn.View = System.Windows.Forms.View.Details;
    this.filterColumn.SelectedIndexChanged += new System.EventHandler(this.filterColumn_SelectedIndexChanged);
    // 
    // filterColumnHeader
    // 
    this.filterColumnHeader.Text = "Column";
    this.filterColumnHeader.Width = 400;
    // 
    // filterValue
    // 
    this.filterValue.Location = new System.Drawing.Point(333, 109);
    this.filterValue.Name = "filterValue";
    this.filterValue.Size = new System.Drawing.Size(199, 20);
    this.filterValue.TabIndex = 2;
    this.filterValue.TextChanged += new System.EventHandler(this.filterValue_TextChanged);
    // 
    // label6
    // 
    this.label6.Location = new System.Drawing.Point(239, 112);
    this.label6.Name = "label6";
    this.label6.Size = new System.Drawing.Size(92, 13);
    this.label6.TabIndex = 21;
    this.label6.Text = "Filter value:";
    this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // label5
    // 
    this.label5.Location = new System.Drawing.Point(239, 85);
    this.label5.Name = "label5";
    this.label5.Size = new System.Drawing.Size(92, 13);
    this.label5.TabIndex = 19;
    this.label5.Text = "Filter operation:";
    this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // filterOperation
    // 
    this.filterOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.filterOperation.FormattingEnabled = true;
    this.filterOperation.Location = new System.Drawing.Point(333, 82);
    this.filterOperation.MaxDropDownItems = 16;
    this.filterOperation.Name = "filterOperation";
    this.filterOperation.Size = new System.Drawing.Size(199, 21);
    this.filterOperation.TabIndex = 1;
    this.filterOperation.SelectedIndexChanged += new System.EventHandler(this.filterOperation_SelectedIndexChanged);
    // 
    // fixedTab
    // 
    this.fixedTab.Controls.Add(this.button21);
    this.fixedTab.Controls.Add(this.label15);
    this.fixedTab.Controls.Add(this.fixedPreview);
    this.fixedTab.Controls.Add(this.fixedColumnPosition);
    this.fixedTab.Controls.Add(this.label14);
    this.fixedTab.Controls.Add(this.fixedColumnIndex);
    this.fixedTab.Controls.Add(this.fixedColumnIndexLabel);
    this.fixedTab.Controls.Add(this.fixedNoColumns);
    this.fixedTab.Controls.Add(this.label12);
    this.fixedTab.Location = new System.Drawing.Point(4, 22);
    this.fixedTab.Name = "fixedTab";
    this.fixedTab.Size = new System.Drawing.Size(573, 346);
    this.fixedTab.TabIndex = 7;
    this.fixedTab.Text = "Column Positions";
    this.fixedTab.UseVisualStyleBackColor = true;
    // 
    // button21
    // 
    this.button21.Location = new System.Drawing.Point(462, 60);
    this.button21.Name = "button21";
    this.button21.Size = new System.Drawing.Size(75, 23);
    this.button21.TabIndex = 3;
    this.button21.Text = "Auto set";
    this.button21.UseVisualStyleBackColor = true;
    this.button21.Click += new System.EventHandler(this.button21_Click);
    // 
    // label15
    // 
    this.label15.AutoSize = true;
    this.label15.Location = new System.Drawing.Point(49, 115);
    this.label15.Name = "label15";
    this.label15.Size = new System.Drawing.Size(48, 13);
    this.label15.TabIndex = 14;
    this.label15.Text = "Preview:";
    this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    // 
    // fixedPreview
    // 
    this.fixedPreview.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.fixedPreview.FormattingEnabled = true;
    this.fixedPreview.HorizontalScrollbar = true;
    this.fixedPreview.ItemHeight = 14;
    this.fixedPreview.Location = new System.Drawing.Point(52, 131);
    this.fixedPreview.Name = "fixedPreview";
    this.fixedPreview.Size = new System.Drawing.Size(485, 200);
    this.fixedPreview.TabIndex = 4;
    // 
    // fixedColumnPosition
    // 
    this.fixedColumnPosition.Location = new System.Drawing.Point(306, 63);
    this.fixedColumnPosition.Maximum = new decimal(new int[] {
          10000,
          0,
          0,
          0});
    this.fixedColumnPosition.Name = "fixedColumnPosition";
    this.fixedColumnPosition.Size = new System.Drawing.Size(80, 20);
    this.fixedColumnPosition.TabIndex = 2;
    this.fixedColumnPosition.Value = new decimal(new int[] {
          1,
          0,
          0,
          0});
    this.fixedColumnPosition.ValueChanged += new System.EventHandler(this.fixedColumnPosition_ValueChanged);
    // 
    // label14
    // 
    this.label14.Location = new System.Drawing.Point(231, 67);
    this.label14.Name = "label14";
    this.label14.Size = new System.Drawing.Size(71, 13);
    this.label14.TabIndex = 11;
    this.label14.Text = "Position:";
    this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // fixedColumnIndex
    // 
    this.fixedColumnIndex.Location = new System.Drawing.Point(164, 63);
    this.fixedColumnIndex.Maximum = new decimal(new int[] {
          1000,
          0,
          0,
          0});
    this.fixedColumnIndex.Minimum = new decimal(new int[] {
          1,
          0,
          0,
          0});
    this.fixedColumnIndex.Name = "fixedColumnIndex";
    this.fixedColumnIndex.Size = new System.Drawing.Size(61, 20);
    this.fixedColumnIndex.TabIndex = 1;
    this.fixedColumnIndex.Value = new decimal(new int[] {
          1,
          0,
          0,
          0});
    this.fixedColumnIndex.ValueChanged += new System.EventHandler(this.fixedColumnIndex_ValueChanged);
    // 
    // fixedColumnIndexLabel
    // 
    this.fixedColumnIndexLabel.Location = new System.Drawing.Point(68, 67);
    this.fixedColumnIndexLabel.Name = "fixedColumnIndexLabel";
    this.fixedColumnIndexLabel.Size = new System.Drawing.Size(92, 13);
    this.fixedColumnIndexLabel.TabIndex = 9;
    this.fixedColumnIndexLabel.Text = "Column:";
    this.fixedColumnIndexLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // fixedNoColumns
    // 
    this.fixedNoColumns.Location = new System.Drawing.Point(164, 37);
    this.fixedNoColumns.Maximum = new decimal(new int[] {
          1000,
          0,
          0,
          0});
    this.fixedNoColumns.Minimum = new decimal(new int[] {
          1,
          0,
          0,
          0});
    this.fixedNoColumns.Name = "fixedNoColumns";
    this.fixedNoColumns.Size = new System.Drawing.Size(61, 20);
    this.fixedNoColumns.TabIndex = 0;
    this.fixedNoColumns.Value = new decimal(new int[] {
          1,
          0,
          0,
          0});
    this.fixedNoColumns.ValueChanged += new System.EventHandler(this.fixedNoColumns_ValueChanged);
    // 
    // label12
    // 
    this.label12.Location = new System.Drawing.Point(17, 39);
    this.label12.Name = "label12";
    this.label12.Size = new System.Drawing.Size(143, 13);
    this.label12.TabIndex = 7;
    this.label12.Text = "Number of columns:";
    this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // messagesTab
    // 
    this.messagesTab.Controls.Add(this.messageList);
    this.messagesTab.Location = new System.Drawing.Point(4, 22);
    this.messagesTab.Name = "messagesTab";
    this.messagesTab.Size = new System.Drawing.Size(573, 346);
    this.messagesTab.TabIndex = 8;
    this.messagesTab.Text = "Messages";
    this.messagesTab.UseVisualStyleBackColor = true;
    // 
    // messageList
    // 
    this.messageList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
          this.messageListHeader});
    this.messageList.Location = new System.Drawing.Point(34, 30);
    this.messageList.Name = "messageList";
    this.messageList.Size = new System.Drawing.Size(503, 292);
    this.messageList.TabIndex = 0;
    this.messageList.UseCompatibleStateImageBehavior = false;
    this.messageList.View = System.Windows.Forms.View.Details;
    // 
    // messageListHeader
    // 
    this.messageListHeader.Text = "Error Message";
    this.messageListHeader.Width = 1400;
    // 
    // cancel
    // 
    this.cancel.Location = new System.Drawing.Point(509, 402);
    this.cancel.Name = "cancel";
    this.cancel.Size = new System.Drawing.Size(75, 23);
    this.cancel.TabIndex = 5;
    this.cancel.Text = "Close";
    this.cancel.UseVisualStyleBackColor = true;
    this.cancel.Click += new System.EventHandler(this.cancel_Click);
    // 
    // startButton
    // 
    this.startButton.Location = new System.Drawing.Point(14, 402);
    this.startButton.Name = "ok";
    this.startButton.Size = new System.Drawing.Size(85, 23);
    this.startButton.TabIndex = 0;
    this.startButton.Text = "OK";
    this.startButton.UseVisualStyleBackColor = true;
    this.startButton.Click += new System.EventHandler(this.ok_Click);
    // 
    // button8
    // 
    this.button8.Location = new System.Drawing.Point(300, 402);
    this.button8.Name = "button8";
    this.button8.Size = new System.Drawing.Size(75, 23);
    this.button8.TabIndex = 2;
    this.button8.Text = "Save";
    this.button8.UseVisualStyleBackColor = true;
    this.button8.Click += new System.EventHandler(this.button8_Click);
    // 
    // button9
    // 
    this.button9.Location = new System.Drawing.Point(381, 402);
    this.button9.Name = "button9";
    this.button9.Size = new System.Drawing.Size(87, 23);
    this.button9.TabIndex = 3;
    this.button9.Text = "Save As...";
    this.button9.UseVisualStyleBackColor = true;
    this.button9.Click += new System.EventHandler(this.button9_Click);
    // 
    // button10
    // 
    this.button10.Location = new System.Drawing.Point(219, 402);
    this.button10.Name = "button10";
    this.button10.Size = new System.Drawing.Size(75, 23);
    this.button10.TabIndex = 1;
    this.button10.Text = "Open...";
    this.button10.UseVisualStyleBackColor = true;
    this.button10.Click += new System.EventHandler(this.button10_Click);
    // 
    // button1
    // 
    this.button1.Location = new System.Drawing.Point(138, 402);
    this.button1.Name = "button1";
    this.button1.Size = new System.Drawing.Size(75, 23);
    this.button1.TabIndex = 4;
    this.button1.Text = "New";
    this.button1.UseVisualStyleBackColor = true;
    this.button1.Click += new System.EventHandler(this.button1_Click);
    // 
    // ImportExportForm
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(604, 437);
    this.Controls.Add(this.button1);
    this.Controls.Add(this.button10);
    this.Controls.Add(this.button9);
    this.Controls.Add(this.button8);
    this.Controls.Add(this.tabControl);
    this.Controls.Add(this.cancel);
    this.Controls.Add(this.startButton);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.HelpButton = true;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "ImportExportForm";
    this.ShowInTaskbar = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    this.Text = "ImportExportForm";
    this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ImportExportForm_HelpButtonClicked);
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportExportForm_FormClosing);
    this.Load += new System.EventHandler(this.ImportExportForm_Load);
    this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ImportExportForm_HelpRequested);
    this.tabControl.ResumeLayout(false);
    this.databaseTab.ResumeLayout(false);
    this.databaseTab.PerformLayout();
    this.loginGroup.ResumeLayout(false);
    this.loginGroup.PerformLayout();
    this.schemaTab.ResumeLayout(false);
    this.tableTab.ResumeLayout(false);
    this.tableTab.PerformLayout();
    this.columnTab.ResumeLayout(false);
    this.columnTab.PerformLayout();
    this.exportTablesTab.ResumeLayout(false);
    this.exportColumnsTab.ResumeLayout(false);
    this.exportColumnsTab.PerformLayout();
    this.filterTab.ResumeLayout(false);
    this.filterTab.PerformLayout();
    this.fixedTab.ResumeLayout(false);
    this.fixedTab.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.fixedColumnPosition)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.fixedColumnIndex)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.fixedNoColumns)).EndInit();
    this.messagesTab.ResumeLayout(false);
    this.ResumeLayout(false);

  }
}
