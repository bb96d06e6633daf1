/*
 * Shows a modal dialog that edits one text annotation of a fault-tree model in place: a label, a
 * note or a hyperlink. The constructor stores the annotation, the model and the annotation's
 * index, and Load fills every control by calling UpdateControls(0). After that, the type, bitmap,
 * font and background-colour handlers write straight into the annotation and then refresh only the
 * part of the form they affect. ok_Click copies the remaining text, size and alignment values. It
 * closes the dialog only when the annotation's name is unique in the model and the annotation
 * validates.
 */
using Calbezo.Reporting;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The form reads and writes the shared annotation rather than a copy, so every handler's change is
/// visible to whoever passed the annotation in.
/// </summary>
internal class RBDLabelForm : Form
{
    private IContainer components;
    private Button cancel;
    private Button ok;
    private CheckBox bitmapOn;
    private Label textLabel;
    private TextBox text;
    private GroupBox groupBox1;
    private RadioButton hyperlink;
    private RadioButton note;
    private RadioButton textType;
    private GroupBox alignmentLabel;
    private RadioButton right;
    private RadioButton centre;
    private RadioButton left;
    private CheckBox border;
    private Label bitmapLabel;
    private ComboBox bitmap;
    private Button changeFont;
    private Button browseFile;
    private Button browseWeb;
    private Label label4;
    private TextBox height;
    private Button button8;
    private Button button7;
    private Label label5;
    private TextBox width;
    private Label descriptionFont;
    private Label label3;
    private Button button2;
    private Button button1;
    private Label label17;
    private Label label13;
    private ComboBox comboBox1;
    private Label heightLabel;
    private TextBox labelHeight;
    private Label widthLabel;
    private TextBox labelWidth;
    private Button defaultBackgroundColor;
    private Button setBackgroundColor;
    private Label backgroundColorLabel;
    private PictureBox backgroundColor;
    private Button setFontToDefault;
    /// <summary>
    /// The object being edited. Handlers assign to its properties directly, and UpdateControls
    /// reads it back to drive the controls.
    /// </summary>
    private TextAnnotation annotation;
    /// <summary>
    /// Source of default font and colour values, the library bitmap list and the duplicate-name
    /// lookup in ok_Click.
    /// </summary>
    private FaultTreeModel model;
    /// <summary>
    /// Position of the edited annotation in the model. ok_Click compares it with FindRbdLabel's
    /// result to tell the annotation's own name from a clash with another label.
    /// </summary>
    private int annotationIndex;

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates, positions and wires the controls. Layout is suspended until all properties are set,
    /// so the form lays out once at the end. OK has no DialogResult, so closing on OK is left to
    /// ok_Click, while Cancel closes the dialog by itself. The three type radios share one handler,
    /// and the alignment radios have none, so alignment is read only when OK is pressed.
    /// </summary>
    private void InitializeComponent()
    {
        this.cancel = new Button();
        this.ok = new Button();
        this.bitmapOn = new CheckBox();
        this.textLabel = new Label();
        this.text = new TextBox();
        this.groupBox1 = new GroupBox();
        this.hyperlink = new RadioButton();
        this.note = new RadioButton();
        this.textType = new RadioButton();
        this.alignmentLabel = new GroupBox();
        this.right = new RadioButton();
        this.centre = new RadioButton();
        this.left = new RadioButton();
        this.border = new CheckBox();
        this.bitmapLabel = new Label();
        this.bitmap = new ComboBox();
        this.changeFont = new Button();
        this.browseFile = new Button();
        this.browseWeb = new Button();
        this.label4 = new Label();
        this.height = new TextBox();
        this.button8 = new Button();
        this.button7 = new Button();
        this.label5 = new Label();
        this.width = new TextBox();
        this.descriptionFont = new Label();
        this.label3 = new Label();
        this.button2 = new Button();
        this.button1 = new Button();
        this.label17 = new Label();
        this.label13 = new Label();
        this.comboBox1 = new ComboBox();
        this.heightLabel = new Label();
        this.labelHeight = new TextBox();
        this.widthLabel = new Label();
        this.labelWidth = new TextBox();
        this.defaultBackgroundColor = new Button();
        this.setBackgroundColor = new Button();
        this.backgroundColorLabel = new Label();
        this.backgroundColor = new PictureBox();
        this.setFontToDefault = new Button();
        this.groupBox1.SuspendLayout();
        this.alignmentLabel.SuspendLayout();
        ((ISupportInitialize)this.backgroundColor).BeginInit();
        base.SuspendLayout();
        this.cancel.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        this.cancel.DialogResult = DialogResult.Cancel;
        this.cancel.Location = new Point(0x1df, 0x129);
        this.cancel.Name = "cancel";
        this.cancel.Size = new Size(0x4b, 0x17);
        this.cancel.TabIndex = 0x10;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.ok.Location = new Point(0x18e, 0x129);
        this.ok.Name = "ok";
        this.ok.Size = new Size(0x4b, 0x17);
        this.ok.TabIndex = 12;
        this.ok.Text = "OK";
        this.ok.UseVisualStyleBackColor = true;
        this.ok.Click += new EventHandler(this.ok_Click);
        this.bitmapOn.AutoSize = true;
        this.bitmapOn.Location = new Point(0x19, 0x8f);
        this.bitmapOn.Name = "bitmapOn";
        this.bitmapOn.Size = new Size(0x53, 0x11);
        this.bitmapOn.TabIndex = 5;
        this.bitmapOn.Text = "Bitmap label";
        this.bitmapOn.UseVisualStyleBackColor = true;
        this.bitmapOn.CheckedChanged += new EventHandler(this.bitmapOn_CheckedChanged);
        this.textLabel.Location = new Point(0x16, 0xb1);
        this.textLabel.Name = "textLabel";
        this.textLabel.Size = new Size(0x57, 13);
        this.textLabel.TabIndex = 0x20;
        this.textLabel.Text = "Text:";
        this.text.Location = new Point(0x19, 0xc1);
        this.text.Multiline = true;
        this.text.Name = "text";
        this.text.Size = new Size(0x211, 0x39);
        this.text.TabIndex = 7;
        this.groupBox1.Controls.Add(this.hyperlink);
        this.groupBox1.Controls.Add(this.note);
        this.groupBox1.Controls.Add(this.textType);
        this.groupBox1.Location = new Point(12, 12);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new Size(0x10c, 0x3f);
        this.groupBox1.TabIndex = 0;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Type";
        this.hyperlink.AutoSize = true;
        this.hyperlink.Location = new Point(0xad, 30);
        this.hyperlink.Name = "hyperlink";
        this.hyperlink.Size = new Size(0x45, 0x11);
        this.hyperlink.TabIndex = 2;
        this.hyperlink.TabStop = true;
        this.hyperlink.Text = "Hyperlink";
        this.hyperlink.UseVisualStyleBackColor = true;
        this.hyperlink.CheckedChanged += new EventHandler(this.textType_CheckedChanged);
        this.note.AutoSize = true;
        this.note.Location = new Point(0x5d, 30);
        this.note.Name = "note";
        this.note.Size = new Size(0x30, 0x11);
        this.note.TabIndex = 1;
        this.note.TabStop = true;
        this.note.Text = "Note";
        this.note.UseVisualStyleBackColor = true;
        this.note.CheckedChanged += new EventHandler(this.textType_CheckedChanged);
        this.textType.AutoSize = true;
        this.textType.Location = new Point(13, 30);
        this.textType.Name = "textType";
        this.textType.Size = new Size(0x33, 0x11);
        this.textType.TabIndex = 0;
        this.textType.TabStop = true;
        this.textType.Text = "Label";
        this.textType.UseVisualStyleBackColor = true;
        this.textType.CheckedChanged += new EventHandler(this.textType_CheckedChanged);
        this.alignmentLabel.Controls.Add(this.right);
        this.alignmentLabel.Controls.Add(this.centre);
        this.alignmentLabel.Controls.Add(this.left);
        this.alignmentLabel.Location = new Point(0x11e, 12);
        this.alignmentLabel.Name = "alignmentLabel";
        this.alignmentLabel.Size = new Size(0x10c, 0x3f);
        this.alignmentLabel.TabIndex = 1;
        this.alignmentLabel.TabStop = false;
        this.alignmentLabel.Text = "Horizontal alignment";
        this.right.AutoSize = true;
        this.right.Location = new Point(0xad, 30);
        this.right.Name = "right";
        this.right.Size = new Size(50, 0x11);
        this.right.TabIndex = 2;
        this.right.TabStop = true;
        this.right.Text = "Right";
        this.right.UseVisualStyleBackColor = true;
        this.centre.AutoSize = true;
        this.centre.Location = new Point(0x5d, 30);
        this.centre.Name = "centre";
        this.centre.Size = new Size(0x38, 0x11);
        this.centre.TabIndex = 1;
        this.centre.TabStop = true;
        this.centre.Text = "Center";
        this.centre.UseVisualStyleBackColor = true;
        this.left.AutoSize = true;
        this.left.Location = new Point(13, 30);
        this.left.Name = "left";
        this.left.Size = new Size(0x2b, 0x11);
        this.left.TabIndex = 0;
        this.left.TabStop = true;
        this.left.Text = "Left";
        this.left.UseVisualStyleBackColor = true;
        this.border.AutoSize = true;
        this.border.Location = new Point(0x19, 0x65);
        this.border.Name = "border";
        this.border.Size = new Size(0x39, 0x11);
        this.border.TabIndex = 2;
        this.border.Text = "Border";
        this.border.UseVisualStyleBackColor = true;
        this.bitmapLabel.Location = new Point(0x81, 0x90);
        this.bitmapLabel.Name = "bitmapLabel";
        this.bitmapLabel.Size = new Size(70, 13);
        this.bitmapLabel.TabIndex = 40;
        this.bitmapLabel.Text = "Bitmap:";
        this.bitmapLabel.TextAlign = ContentAlignment.TopRight;
        this.bitmap.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
        this.bitmap.DropDownStyle = ComboBoxStyle.DropDownList;
        this.bitmap.FormattingEnabled = true;
        this.bitmap.Location = new Point(0xca, 0x8d);
        this.bitmap.MaxDropDownItems = 0x10;
        this.bitmap.Name = "bitmap";
        this.bitmap.Size = new Size(0x160, 0x15);
        this.bitmap.Sorted = true;
        this.bitmap.TabIndex = 6;
        this.bitmap.SelectedIndexChanged += new EventHandler(this.bitmap_SelectedIndexChanged);
        this.changeFont.Location = new Point(0x19, 0x100);
        this.changeFont.Name = "changeFont";
        this.changeFont.Size = new Size(0x5c, 0x17);
        this.changeFont.TabIndex = 8;
        this.changeFont.Text = "Change font...";
        this.changeFont.UseVisualStyleBackColor = true;
        this.changeFont.Click += new EventHandler(this.changeFont_Click);
        this.browseFile.Location = new Point(0x157, 0x100);
        this.browseFile.Name = "browseFile";
        this.browseFile.Size = new Size(0x5c, 0x17);
        this.browseFile.TabIndex = 10;
        this.browseFile.Text = "Browse file...";
        this.browseFile.UseVisualStyleBackColor = true;
        this.browseFile.Click += new EventHandler(this.browseFile_Click);
        this.browseWeb.Location = new Point(0x1b9, 0x100);
        this.browseWeb.Name = "browseWeb";
        this.browseWeb.Size = new Size(0x71, 0x17);
        this.browseWeb.TabIndex = 11;
        this.browseWeb.Text = "Browse web page...";
        this.browseWeb.UseVisualStyleBackColor = true;
        this.browseWeb.Click += new EventHandler(this.browseWeb_Click);
        this.label4.Location = new Point(0x15, 0x120);
        this.label4.Name = "label4";
        this.label4.Size = new Size(0x61, 13);
        this.label4.TabIndex = 0x1c;
        this.label4.Text = "Height:";
        this.label4.TextAlign = ContentAlignment.TopRight;
        this.height.Location = new Point(0x79, 0x11d);
        this.height.Name = "height";
        this.height.Size = new Size(0x56, 20);
        this.height.TabIndex = 0x1b;
        this.button8.Location = new Point(0xe8, 0xa6);
        this.button8.Name = "button8";
        this.button8.Size = new Size(0x69, 0x17);
        this.button8.TabIndex = 30;
        this.button8.Text = "Set to default";
        this.button8.UseVisualStyleBackColor = true;
        this.button7.Location = new Point(0x79, 0xa6);
        this.button7.Name = "button7";
        this.button7.Size = new Size(0x69, 0x17);
        this.button7.TabIndex = 0x1d;
        this.button7.Text = "Change font...";
        this.button7.UseVisualStyleBackColor = true;
        this.label5.Location = new Point(11, 0x106);
        this.label5.Name = "label5";
        this.label5.Size = new Size(0x6c, 13);
        this.label5.TabIndex = 0x1a;
        this.label5.Text = "Width:";
        this.label5.TextAlign = ContentAlignment.TopRight;
        this.width.Location = new Point(0x79, 0x103);
        this.width.Name = "width";
        this.width.Size = new Size(0x56, 20);
        this.width.TabIndex = 0x19;
        this.descriptionFont.Location = new Point(0x76, 150);
        this.descriptionFont.Name = "descriptionFont";
        this.descriptionFont.Size = new Size(0x193, 13);
        this.descriptionFont.TabIndex = 0x18;
        this.descriptionFont.Text = "Font...";
        this.label3.Location = new Point(0x12, 150);
        this.label3.Name = "label3";
        this.label3.Size = new Size(100, 13);
        this.label3.TabIndex = 0x17;
        this.label3.Text = "Description font:";
        this.label3.TextAlign = ContentAlignment.TopRight;
        this.button2.Location = new Point(0xdf, 0x2e);
        this.button2.Name = "button2";
        this.button2.Size = new Size(0x69, 0x17);
        this.button2.TabIndex = 0x16;
        this.button2.Text = "Set to default";
        this.button2.UseVisualStyleBackColor = true;
        this.button1.Location = new Point(0xaf, 0x2e);
        this.button1.Name = "button1";
        this.button1.Size = new Size(0x2a, 0x17);
        this.button1.TabIndex = 0x15;
        this.button1.Text = "<<";
        this.button1.UseVisualStyleBackColor = true;
        this.label17.Location = new Point(3, 50);
        this.label17.Name = "label17";
        this.label17.Size = new Size(0x73, 13);
        this.label17.TabIndex = 20;
        this.label17.Text = "Background color:";
        this.label17.TextAlign = ContentAlignment.TopRight;
        this.label13.Location = new Point(40, 0x62);
        this.label13.Name = "label13";
        this.label13.Size = new Size(0x4e, 13);
        this.label13.TabIndex = 0x10;
        this.label13.Text = "Bitmap:";
        this.label13.TextAlign = ContentAlignment.TopRight;
        this.comboBox1.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
        this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBox1.FormattingEnabled = true;
        this.comboBox1.Location = new Point(0x79, 0x5f);
        this.comboBox1.MaxDropDownItems = 0x10;
        this.comboBox1.Name = "comboBox1";
        this.comboBox1.Size = new Size(400, 0x15);
        this.comboBox1.Sorted = true;
        this.comboBox1.TabIndex = 15;
        this.heightLabel.Location = new Point(0x109, 0x66);
        this.heightLabel.Name = "heightLabel";
        this.heightLabel.Size = new Size(0x3b, 13);
        this.heightLabel.TabIndex = 0x2f;
        this.heightLabel.Text = "Height:";
        this.heightLabel.TextAlign = ContentAlignment.TopRight;
        this.labelHeight.Location = new Point(0x146, 0x63);
        this.labelHeight.Name = "labelHeight";
        this.labelHeight.Size = new Size(0x4c, 20);
        this.labelHeight.TabIndex = 4;
        this.widthLabel.Location = new Point(100, 0x66);
        this.widthLabel.Name = "widthLabel";
        this.widthLabel.Size = new Size(70, 13);
        this.widthLabel.TabIndex = 0x2d;
        this.widthLabel.Text = "Width:";
        this.widthLabel.TextAlign = ContentAlignment.TopRight;
        this.labelWidth.Location = new Point(0xad, 0x63);
        this.labelWidth.Name = "labelWidth";
        this.labelWidth.Size = new Size(0x56, 20);
        this.labelWidth.TabIndex = 3;
        this.defaultBackgroundColor.Location = new Point(250, 0x129);
        this.defaultBackgroundColor.Name = "defaultBackgroundColor";
        this.defaultBackgroundColor.Size = new Size(100, 0x17);
        this.defaultBackgroundColor.TabIndex = 15;
        this.defaultBackgroundColor.Text = "Set to default";
        this.defaultBackgroundColor.UseVisualStyleBackColor = true;
        this.defaultBackgroundColor.Click += new EventHandler(this.defaultBackgroundColor_Click);
        this.setBackgroundColor.Location = new Point(0xca, 0x129);
        this.setBackgroundColor.Name = "setBackgroundColor";
        this.setBackgroundColor.Size = new Size(0x2a, 0x17);
        this.setBackgroundColor.TabIndex = 14;
        this.setBackgroundColor.Text = "<<";
        this.setBackgroundColor.UseVisualStyleBackColor = true;
        this.setBackgroundColor.Click += new EventHandler(this.setBackgroundColor_Click);
        this.backgroundColorLabel.Location = new Point(12, 0x12e);
        this.backgroundColorLabel.Name = "backgroundColorLabel";
        this.backgroundColorLabel.Size = new Size(0x85, 13);
        this.backgroundColorLabel.TabIndex = 13;
        this.backgroundColorLabel.Text = "Background color:";
        this.backgroundColorLabel.TextAlign = ContentAlignment.TopRight;
        this.backgroundColor.BackColor = Color.Transparent;
        this.backgroundColor.Location = new Point(0x94, 0x12a);
        this.backgroundColor.Name = "backgroundColor";
        this.backgroundColor.Size = new Size(0x2e, 0x16);
        this.backgroundColor.TabIndex = 0x30;
        this.backgroundColor.TabStop = false;
        this.setFontToDefault.Location = new Point(0x7b, 0x100);
        this.setFontToDefault.Name = "setFontToDefault";
        this.setFontToDefault.Size = new Size(0x73, 0x17);
        this.setFontToDefault.TabIndex = 9;
        this.setFontToDefault.Text = "Set font to default";
        this.setFontToDefault.UseVisualStyleBackColor = true;
        this.setFontToDefault.Click += new EventHandler(this.setFontToDefault_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(0x23d, 0x149);
        base.Controls.Add(this.setFontToDefault);
        base.Controls.Add(this.defaultBackgroundColor);
        base.Controls.Add(this.setBackgroundColor);
        base.Controls.Add(this.backgroundColorLabel);
        base.Controls.Add(this.backgroundColor);
        base.Controls.Add(this.heightLabel);
        base.Controls.Add(this.labelHeight);
        base.Controls.Add(this.widthLabel);
        base.Controls.Add(this.labelWidth);
        base.Controls.Add(this.browseWeb);
        base.Controls.Add(this.browseFile);
        base.Controls.Add(this.changeFont);
        base.Controls.Add(this.bitmapLabel);
        base.Controls.Add(this.bitmap);
        base.Controls.Add(this.border);
        base.Controls.Add(this.alignmentLabel);
        base.Controls.Add(this.groupBox1);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.ok);
        base.Controls.Add(this.bitmapOn);
        base.Controls.Add(this.textLabel);
        base.Controls.Add(this.text);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.HelpButton = true;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "RBDLabelForm";
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "RBD Label Properties";
        base.HelpRequested += new HelpEventHandler(this.RBDLabelForm_HelpRequested);
        base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.RBDLabelForm_HelpButtonClicked);
        base.Load += new EventHandler(this.RBDLabelForm_Load);
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.alignmentLabel.ResumeLayout(false);
        this.alignmentLabel.PerformLayout();
        ((ISupportInitialize)this.backgroundColor).EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    /// <summary>
    /// InitializeComponent must run first so the controls exist when SetFormLanguage applies the
    /// form's language. Controls are filled later, in Load, from the stored fields.
    /// </summary>
    public RBDLabelForm(FaultTreeModel model, int index, TextAnnotation annotation)
    {
        this.InitializeComponent();
        Service.SetFormLanguage(this, false);
        this.model = model;
        this.annotationIndex = index;
        this.annotation = annotation;
    }

    /// <summary>
    /// Copies the fields that no handler updates live, then checks the name. An existing match at a
    /// different index shows an error and leaves the dialog open; a failed Validate also leaves it
    /// open.
    /// </summary>
    private void ok_Click(object sender, EventArgs e)
    {
        // ParseDouble converts the box text; this handler does no range checking of its own before
        // Validate runs.
        this.annotation.Width = ValueConverter.ParseDouble(this.labelWidth.Text);
        this.annotation.Height = ValueConverter.ParseDouble(this.labelHeight.Text);
        this.annotation.Content = this.text.Text.Trim();
        // If no alignment radio is checked, the annotation keeps its previous alignment.
        if (this.left.Checked)
        {
            this.annotation.Alignment = StringAlignment.Near;
        }
        else if (this.centre.Checked)
        {
            this.annotation.Alignment = StringAlignment.Center;
        }
        else if (this.right.Checked)
        {
            this.annotation.Alignment = StringAlignment.Far;
        }
        this.annotation.ShowBorder = this.border.Checked;
        this.annotation.IsLocked = this.bitmapOn.Checked;
        // -1 means no label of this name exists. A match equal to annotationIndex is the
        // annotation itself, e.g. index 3 editing index 3 passes.
        int index = this.model.FindRbdLabel(this.annotation.Name);
        if ((index != -1) && (this.annotationIndex != index))
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
        }
        else if (this.annotation.Validate())
        {
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            base.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// The list is sorted, so a list position does not match a model index. The selected name is
    /// mapped back through FindLibraryBitmap and the result is stored in GroupId.
    /// </summary>
    private void bitmap_SelectedIndexChanged(object sender, EventArgs e)
    {
        string str = "";
        if (this.bitmap.SelectedIndex >= 0)
        {
            // SelectedIndex is -1 after the list is cleared or when no match was found, leaving
            // the name empty.
            str = (string)this.bitmap.Items[this.bitmap.SelectedIndex];
        }
        int num = this.model.FindLibraryBitmap(str);
        if (num != this.annotation.GroupId)
        {
            this.annotation.GroupId = num;
        }
    }

    /// <summary>
    /// IsLocked holds the bitmap-label switch. Part 1 then swaps between the bitmap picker and the
    /// text and font controls.
    /// </summary>
    private void bitmapOn_CheckedChanged(object sender, EventArgs e)
    {
        this.annotation.IsLocked = this.bitmapOn.Checked;
        this.UpdateControls(1);
    }

    /// <summary>
    /// Puts the chosen file path into the text box, which serves as the hyperlink target.
    /// </summary>
    private void browseFile_Click(object sender, EventArgs e)
    {
        OpenFileDialog dialog = new OpenFileDialog
        {
            Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*",
            FilterIndex = 1,
            RestoreDirectory = true
        };
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            this.text.Text = dialog.FileName;
        }
    }

    /// <summary>
    /// Starts the shell on a fixed web address so the user can browse for a page.
    /// </summary>
    private void browseWeb_Click(object sender, EventArgs e)
    {
        Process process = new Process();
        process.StartInfo.FileName = "http://www.reliability-tools.example";
        process.Start();
    }

    /// <summary>
    /// Opens the font dialog seeded with the current font. On OK it stores name, size, style and
    /// colour, then refreshes the text box preview through part 3.
    /// </summary>
    private void changeFont_Click(object sender, EventArgs e)
    {
        Font font;
        Color color;
        // An empty Title means "use the model's default". The default comes from the model's
        // TenthLabel, TenthWeight, TenthMin and TenthMax.
        if (this.annotation.Title.Length > 0)
        {
            font = new Font(this.annotation.Title, this.annotation.FontSize, (FontStyle)this.annotation.Layer);
            color = ValueConverter.ColorFromArgb(this.annotation.ColorArgb);
        }
        else
        {
            font = new Font(this.model.TenthLabel, this.model.TenthWeight, (FontStyle)this.model.TenthMin);
            color = ValueConverter.ColorFromArgb(this.model.TenthMax);
        }
        FontDialog dialog = new FontDialog
        {
            Font = font,
            Color = color,
            ShowColor = true
        };
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
            this.annotation.Title = dialog.Font.Name;
            this.annotation.FontSize = dialog.Font.Size;
            // The FontStyle flags are kept as an int in Layer; the casts above turn them back into
            // FontStyle.
            this.annotation.Layer = (int)dialog.Font.Style;
            this.annotation.ColorArgb = dialog.Color.ToArgb();
            this.UpdateControls(3);
        }
    }

    /// <summary>
    /// A LinkedIndex of -1 selects the model's default background colour, which part 5 then
    /// displays.
    /// </summary>
    private void defaultBackgroundColor_Click(object sender, EventArgs e)
    {
        this.annotation.LinkedIndex = -1;
        this.UpdateControls(5);
    }

    /// <summary>
    /// Refreshes one area of the form: 1 enable states per kind, 2 values, 3 font preview, 4 bitmap
    /// list, 5 background swatch, 6 caption. Part 0 runs all of them in that order, plus the text
    /// length limit.
    /// </summary>
    private void UpdateControls(int part)
    {
        if (part == 0)
        {
            // The length limit is set only on the initial full refresh.
            this.text.MaxLength = ProjectDataManager.RowLimit;
        }
        // Text labels enable size, alignment, border and the bitmap switch. Notes and hyperlinks
        // disable them, and only hyperlinks enable the two browse buttons.
        if ((part == 0) || (part == 1))
        {
            if (this.annotation.Kind == TextAnnotation.AnnotationKind.Text)
            {
                this.alignmentLabel.Enabled = true;
                this.left.Enabled = true;
                this.centre.Enabled = true;
                this.right.Enabled = true;
                this.labelWidth.Enabled = true;
                this.widthLabel.Enabled = true;
                this.labelHeight.Enabled = true;
                this.heightLabel.Enabled = true;
                this.border.Enabled = true;
                this.bitmapOn.Enabled = true;
                // A bitmap label takes its picture from the library, so the text and font controls
                // are disabled while the picker is enabled.
                if (this.annotation.IsLocked)
                {
                    this.bitmapLabel.Enabled = true;
                    this.bitmap.Enabled = true;
                    this.textLabel.Enabled = false;
                    this.text.Enabled = false;
                    this.changeFont.Enabled = false;
                    this.setFontToDefault.Enabled = false;
                }
                else
                {
                    this.bitmapLabel.Enabled = false;
                    this.bitmap.Enabled = false;
                    this.textLabel.Enabled = true;
                    this.text.Enabled = true;
                    this.changeFont.Enabled = true;
                    this.setFontToDefault.Enabled = true;
                }
                this.browseFile.Enabled = false;
                this.browseWeb.Enabled = false;
                this.backgroundColor.Enabled = true;
                this.setBackgroundColor.Enabled = true;
                this.defaultBackgroundColor.Enabled = true;
                this.textLabel.Text = Translator.Translate("Label text") + ":";
            }
            else if (this.annotation.Kind == TextAnnotation.AnnotationKind.Note)
            {
                this.alignmentLabel.Enabled = false;
                this.left.Enabled = false;
                this.centre.Enabled = false;
                this.right.Enabled = false;
                this.labelWidth.Enabled = false;
                this.widthLabel.Enabled = false;
                this.labelHeight.Enabled = false;
                this.heightLabel.Enabled = false;
                this.border.Enabled = false;
                this.bitmapOn.Enabled = false;
                this.bitmapLabel.Enabled = false;
                this.bitmap.Enabled = false;
                this.textLabel.Enabled = true;
                this.text.Enabled = true;
                this.changeFont.Enabled = false;
                this.setFontToDefault.Enabled = false;
                this.browseFile.Enabled = false;
                this.browseWeb.Enabled = false;
                this.backgroundColor.Enabled = false;
                this.setBackgroundColor.Enabled = false;
                this.defaultBackgroundColor.Enabled = false;
                this.textLabel.Text = Translator.Translate("Note") + ":";
            }
            if (this.annotation.Kind == TextAnnotation.AnnotationKind.Hyperlink)
            {
                this.alignmentLabel.Enabled = false;
                this.left.Enabled = false;
                this.centre.Enabled = false;
                this.right.Enabled = false;
                this.labelWidth.Enabled = false;
                this.widthLabel.Enabled = false;
                this.labelHeight.Enabled = false;
                this.heightLabel.Enabled = false;
                this.border.Enabled = false;
                this.bitmapOn.Enabled = false;
                this.bitmapLabel.Enabled = false;
                this.bitmap.Enabled = false;
                this.textLabel.Enabled = true;
                this.text.Enabled = true;
                this.changeFont.Enabled = false;
                this.setFontToDefault.Enabled = false;
                this.browseFile.Enabled = true;
                this.browseWeb.Enabled = true;
                this.backgroundColor.Enabled = false;
                this.setBackgroundColor.Enabled = false;
                this.defaultBackgroundColor.Enabled = false;
                this.textLabel.Text = Translator.Translate("Hyperlink") + ":";
            }
        }
        // Setting Checked on the type radios and bitmapOn can raise their CheckedChanged handlers.
        // Those handlers rewrite Kind or IsLocked and re-run parts 1 and 6.
        if ((part == 0) || (part == 2))
        {
            this.labelWidth.Text = this.annotation.Width.ToString();
            this.labelHeight.Text = this.annotation.Height.ToString();
            this.text.Text = this.annotation.Content;
            // Each alignment radio is set from the one stored value, so at most one ends up
            // checked.
            if (this.annotation.Alignment == StringAlignment.Near)
            {
                this.left.Checked = true;
            }
            else
            {
                this.left.Checked = false;
            }
            if (this.annotation.Alignment == StringAlignment.Center)
            {
                this.centre.Checked = true;
            }
            else
            {
                this.centre.Checked = false;
            }
            if (this.annotation.Alignment == StringAlignment.Far)
            {
                this.right.Checked = true;
            }
            else
            {
                this.right.Checked = false;
            }
            if (this.annotation.Kind == TextAnnotation.AnnotationKind.Text)
            {
                this.textType.Checked = true;
            }
            else
            {
                this.textType.Checked = false;
            }
            if (this.annotation.Kind == TextAnnotation.AnnotationKind.Note)
            {
                this.note.Checked = true;
            }
            else
            {
                this.note.Checked = false;
            }
            if (this.annotation.Kind == TextAnnotation.AnnotationKind.Hyperlink)
            {
                this.hyperlink.Checked = true;
            }
            else
            {
                this.hyperlink.Checked = false;
            }
            this.border.Checked = this.annotation.ShowBorder;
            this.bitmapOn.Checked = this.annotation.IsLocked;
        }
        // Shows the effective font and colour on the text box. It chooses between the annotation's
        // own font and the model defaults the same way changeFont_Click does.
        if ((part == 0) || (part == 3))
        {
            Font font;
            if (this.annotation.Title.Length > 0)
            {
                font = new Font(this.annotation.Title, this.annotation.FontSize, (FontStyle)this.annotation.Layer);
                this.text.ForeColor = ValueConverter.ColorFromArgb(this.annotation.ColorArgb);
            }
            else
            {
                font = new Font(this.model.TenthLabel, this.model.TenthWeight, (FontStyle)this.model.TenthMin);
                this.text.ForeColor = ValueConverter.ColorFromArgb(this.model.TenthMax);
            }
            this.text.Font = font;
        }
        // Rebuilds the list with a "not set" entry followed by each library bitmap name.
        // BeginUpdate and EndUpdate hold back repainting while items are added.
        if ((part == 0) || (part == 4))
        {
            this.bitmap.BeginUpdate();
            this.bitmap.Items.Clear();
            this.bitmap.Items.Add(ValueConverter.GetNotSetLabel());
            for (int i = 0; i < this.model.LibraryBitmapCount(); i++)
            {
                ImageItem image = this.model.GetLibraryBitmap(i);
                this.bitmap.Items.Add(image.Name);
            }
            // The selection is found by exact name because sorting moves entries. A GroupId of -1
            // selects the "not set" entry, and a name that is not found leaves index -1, which
            // clears the selection.
            int index = -1;
            if (this.annotation.GroupId == -1)
            {
                index = this.bitmap.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                ImageItem selected = this.model.GetLibraryBitmap(this.annotation.GroupId);
                index = this.bitmap.FindStringExact(selected.Name);
            }
            // This raises bitmap_SelectedIndexChanged, which writes the mapped index back into
            // GroupId.
            this.bitmap.SelectedIndex = index;
            this.bitmap.EndUpdate();
        }
        // LinkedIndex holds the background ARGB. The value -1 means the default, which is shown
        // from the model's RedoCount.
        if ((part == 0) || (part == 5))
        {
            if (this.annotation.LinkedIndex == -1)
            {
                this.backgroundColor.BackColor = ValueConverter.ColorFromArgb(this.model.RedoCount);
            }
            else
            {
                this.backgroundColor.BackColor = ValueConverter.ColorFromArgb(this.annotation.LinkedIndex);
            }
        }
        // Sets the window caption from the annotation kind. It runs again whenever the type
        // changes.
        if ((part == 0) || (part == 6))
        {
            if (this.annotation.Kind == TextAnnotation.AnnotationKind.Text)
            {
                this.Text = Translator.Translate("Label Properties");
            }
            else if (this.annotation.Kind == TextAnnotation.AnnotationKind.Note)
            {
                this.Text = Translator.Translate("Note Properties");
            }
            else if (this.annotation.Kind == TextAnnotation.AnnotationKind.Hyperlink)
            {
                this.Text = Translator.Translate("Hyperlink Properties");
            }
        }
    }

    /// <summary>
    /// Cancelling the event keeps the form out of click-for-help mode and opens the help page for
    /// the current kind straight away.
    /// </summary>
    private void RBDLabelForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        e.Cancel = true;
        if (this.annotation.Kind == TextAnnotation.AnnotationKind.Text)
        {
            HelpLauncher.ShowHelp("RBD_Label_Form_Text.htm");
        }
        else if (this.annotation.Kind == TextAnnotation.AnnotationKind.Note)
        {
            HelpLauncher.ShowHelp("RBD_Label_Form_Note.htm");
        }
        else if (this.annotation.Kind == TextAnnotation.AnnotationKind.Hyperlink)
        {
            HelpLauncher.ShowHelp("RBD_Label_Form_Hyperlink.htm");
        }
    }

    /// <summary>
    /// The F1 path. It opens the same page per kind as the title-bar help button.
    /// </summary>
    private void RBDLabelForm_HelpRequested(object sender, HelpEventArgs e)
    {
        if (this.annotation.Kind == TextAnnotation.AnnotationKind.Text)
        {
            HelpLauncher.ShowHelp("RBD_Label_Form_Text.htm");
        }
        else if (this.annotation.Kind == TextAnnotation.AnnotationKind.Note)
        {
            HelpLauncher.ShowHelp("RBD_Label_Form_Note.htm");
        }
        else if (this.annotation.Kind == TextAnnotation.AnnotationKind.Hyperlink)
        {
            HelpLauncher.ShowHelp("RBD_Label_Form_Hyperlink.htm");
        }
    }

    /// <summary>
    /// Load runs after the constructor has stored the annotation and model, so the full refresh can
    /// read them.
    /// </summary>
    private void RBDLabelForm_Load(object sender, EventArgs e)
    {
        this.UpdateControls(0);
    }

    /// <summary>
    /// The colour dialog's custom colours are seeded from the current project and copied back on
    /// OK, so they carry over between dialogs.
    /// </summary>
    private void setBackgroundColor_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        ColorDialog dialog = new ColorDialog
        {
            Color = ValueConverter.ColorFromArgb(this.annotation.LinkedIndex),
            CustomColors = project.Indices
        };
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            // ColorToArgbOrDefault converts the chosen colour into the value stored in
            // LinkedIndex.
            this.annotation.LinkedIndex = ValueConverter.ColorToArgbOrDefault(dialog.Color, true);
            // The dialog keeps 16 custom colour slots, and each is copied back into the project's
            // array.
            for (int i = 0; i < 0x10; i++)
            {
                project.Indices[i] = dialog.CustomColors[i];
            }
        }
        // Runs whichever button closed the dialog, so the swatch always matches LinkedIndex.
        this.UpdateControls(5);
    }

    /// <summary>
    /// Clearing Title makes part 3 and changeFont_Click fall back to the model's default font.
    /// </summary>
    private void setFontToDefault_Click(object sender, EventArgs e)
    {
        this.annotation.Title = "";
        this.UpdateControls(3);
    }

    /// <summary>
    /// Every type radio is wired here and each change raises the event for both the unchecked and
    /// the checked radio. The checked one decides Kind.
    /// </summary>
    private void textType_CheckedChanged(object sender, EventArgs e)
    {
        if (this.textType.Checked)
        {
            this.annotation.Kind = TextAnnotation.AnnotationKind.Text;
        }
        else if (this.note.Checked)
        {
            this.annotation.Kind = TextAnnotation.AnnotationKind.Note;
        }
        else if (this.hyperlink.Checked)
        {
            this.annotation.Kind = TextAnnotation.AnnotationKind.Hyperlink;
        }
        // The enable states depend on the new kind, and the caption names it.
        this.UpdateControls(1);
        this.UpdateControls(6);
    }
}
