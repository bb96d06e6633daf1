/*
 * Modal dialog that edits one fault-tree annotation of kind Text, Note or Hyperlink, writing
 * changes straight into the Annotation object passed to the constructor. On Load,
 * RefreshControls(0) fills every control group from the annotation and the FaultTreeModel. After
 * that, each event handler updates one annotation field and calls RefreshControls with a part
 * number to redraw only the group it affects. The kind decides which controls are enabled, the
 * caption over the text box, the window title and which help topic opens. OK copies the remaining
 * control values back, rejects a name another label already uses, and closes only when the
 * annotation reports itself valid.
 */
using Calbezo.Localization;
using Calbezo.Reporting;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal class ETLabelForm : Form
{
    private IContainer components;

    private Button setFontToDefault;

    private Button defaultBackgroundColor;

    private Button setBackgroundColor;

    private Label backgroundColorLabel;

    private PictureBox backgroundColor;

    private Label heightLabel;

    private TextBox labelHeight;

    private Label widthLabel;

    private TextBox labelWidth;

    private Button browseWeb;

    private Button browseFile;

    private Button changeFont;

    private Label bitmapLabel;

    private ComboBox bitmap;

    private CheckBox border;

    private GroupBox alignmentLabel;

    private RadioButton right;

    private RadioButton centre;

    private RadioButton left;

    private GroupBox groupBox1;

    private RadioButton hyperlink;

    private RadioButton note;

    private RadioButton textType;

    private Button cancel;

    private Button ok;

    private CheckBox bitmapOn;

    private Label textLabel;

    private TextBox text;

    /// <summary>
    /// The annotation being edited. The font, bitmap, kind, bitmap flag and background handlers
    /// change it at once, so those edits are already on the object however the dialog ends.
    /// </summary>
    private Annotation annotation;

    /// <summary>
    /// Supplies the default font and background values, the bitmap library and the name lookup used
    /// by the duplicate check.
    /// </summary>
    private FaultTreeModel faultTree;

    /// <summary>
    /// Position of the annotation among the model's labels. ok_Click compares it with the position
    /// FindEtLabelIndex returns, so finding the annotation's own name is not treated as a
    /// duplicate.
    /// </summary>
    private int annotationIndex;

    /// <summary>
    /// Designer layout. The three Type radios share textType_CheckedChanged, while the alignment
    /// radios have no handler and are read only in ok_Click. Cancel carries DialogResult.Cancel and
    /// closes the dialog by itself. OK carries none, so the dialog stays open unless ok_Click sets
    /// DialogResult. The bitmap list is sorted, so its item positions do not follow library order.
    /// </summary>
    private void InitializeComponent()
    {
        this.setFontToDefault = new System.Windows.Forms.Button();
        this.defaultBackgroundColor = new System.Windows.Forms.Button();
        this.setBackgroundColor = new System.Windows.Forms.Button();
        this.backgroundColorLabel = new System.Windows.Forms.Label();
        this.backgroundColor = new System.Windows.Forms.PictureBox();
        this.heightLabel = new System.Windows.Forms.Label();
        this.labelHeight = new System.Windows.Forms.TextBox();
        this.widthLabel = new System.Windows.Forms.Label();
        this.labelWidth = new System.Windows.Forms.TextBox();
        this.browseWeb = new System.Windows.Forms.Button();
        this.browseFile = new System.Windows.Forms.Button();
        this.changeFont = new System.Windows.Forms.Button();
        this.bitmapLabel = new System.Windows.Forms.Label();
        this.bitmap = new System.Windows.Forms.ComboBox();
        this.border = new System.Windows.Forms.CheckBox();
        this.alignmentLabel = new System.Windows.Forms.GroupBox();
        this.right = new System.Windows.Forms.RadioButton();
        this.centre = new System.Windows.Forms.RadioButton();
        this.left = new System.Windows.Forms.RadioButton();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.hyperlink = new System.Windows.Forms.RadioButton();
        this.note = new System.Windows.Forms.RadioButton();
        this.textType = new System.Windows.Forms.RadioButton();
        this.cancel = new System.Windows.Forms.Button();
        this.ok = new System.Windows.Forms.Button();
        this.bitmapOn = new System.Windows.Forms.CheckBox();
        this.textLabel = new System.Windows.Forms.Label();
        this.text = new System.Windows.Forms.TextBox();
        ((ISupportInitialize)this.backgroundColor).BeginInit();
        this.alignmentLabel.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.SuspendLayout();
        this.setFontToDefault.Location = new System.Drawing.Point(129, 253);
        this.setFontToDefault.Name = "setFontToDefault";
        this.setFontToDefault.Size = new System.Drawing.Size(115, 23);
        this.setFontToDefault.TabIndex = 79;
        this.setFontToDefault.Text = "Set font to default";
        this.setFontToDefault.UseVisualStyleBackColor = true;
        this.setFontToDefault.Click += new System.EventHandler(this.setFontToDefault_Click);
        this.defaultBackgroundColor.Location = new System.Drawing.Point(231, 294);
        this.defaultBackgroundColor.Name = "defaultBackgroundColor";
        this.defaultBackgroundColor.Size = new System.Drawing.Size(100, 23);
        this.defaultBackgroundColor.TabIndex = 85;
        this.defaultBackgroundColor.Text = "Set to default";
        this.defaultBackgroundColor.UseVisualStyleBackColor = true;
        this.defaultBackgroundColor.Click += new System.EventHandler(this.defaultBackgroundColor_Click);
        this.setBackgroundColor.Location = new System.Drawing.Point(183, 294);
        this.setBackgroundColor.Name = "setBackgroundColor";
        this.setBackgroundColor.Size = new System.Drawing.Size(42, 23);
        this.setBackgroundColor.TabIndex = 84;
        this.setBackgroundColor.Text = "<<";
        this.setBackgroundColor.UseVisualStyleBackColor = true;
        this.setBackgroundColor.Click += new System.EventHandler(this.setBackgroundColor_Click);
        this.backgroundColorLabel.Location = new System.Drawing.Point(11, 299);
        this.backgroundColorLabel.Name = "backgroundColorLabel";
        this.backgroundColorLabel.Size = new System.Drawing.Size(115, 13);
        this.backgroundColorLabel.TabIndex = 83;
        this.backgroundColorLabel.Text = "Background color:";
        this.backgroundColorLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.backgroundColor.BackColor = System.Drawing.Color.Transparent;
        this.backgroundColor.Location = new System.Drawing.Point(129, 295);
        this.backgroundColor.Name = "backgroundColor";
        this.backgroundColor.Size = new System.Drawing.Size(46, 22);
        this.backgroundColor.TabIndex = 91;
        this.backgroundColor.TabStop = false;
        this.heightLabel.Location = new System.Drawing.Point(384, 99);
        this.heightLabel.Name = "heightLabel";
        this.heightLabel.Size = new System.Drawing.Size(98, 13);
        this.heightLabel.TabIndex = 90;
        this.heightLabel.Text = "Relative height:";
        this.heightLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.labelHeight.Location = new System.Drawing.Point(484, 96);
        this.labelHeight.Name = "labelHeight";
        this.labelHeight.Size = new System.Drawing.Size(76, 20);
        this.labelHeight.TabIndex = 74;
        this.widthLabel.Location = new System.Drawing.Point(147, 99);
        this.widthLabel.Name = "widthLabel";
        this.widthLabel.Size = new System.Drawing.Size(142, 13);
        this.widthLabel.TabIndex = 89;
        this.widthLabel.Text = "Relative width:";
        this.widthLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.labelWidth.Location = new System.Drawing.Point(292, 96);
        this.labelWidth.Name = "labelWidth";
        this.labelWidth.Size = new System.Drawing.Size(86, 20);
        this.labelWidth.TabIndex = 73;
        this.browseWeb.Location = new System.Drawing.Point(447, 253);
        this.browseWeb.Name = "browseWeb";
        this.browseWeb.Size = new System.Drawing.Size(113, 23);
        this.browseWeb.TabIndex = 81;
        this.browseWeb.Text = "Browse web page...";
        this.browseWeb.UseVisualStyleBackColor = true;
        this.browseWeb.Click += new System.EventHandler(this.browseWeb_Click);
        this.browseFile.Location = new System.Drawing.Point(349, 253);
        this.browseFile.Name = "browseFile";
        this.browseFile.Size = new System.Drawing.Size(92, 23);
        this.browseFile.TabIndex = 80;
        this.browseFile.Text = "Browse file...";
        this.browseFile.UseVisualStyleBackColor = true;
        this.browseFile.Click += new System.EventHandler(this.browseFile_Click);
        this.changeFont.Location = new System.Drawing.Point(31, 253);
        this.changeFont.Name = "changeFont";
        this.changeFont.Size = new System.Drawing.Size(92, 23);
        this.changeFont.TabIndex = 78;
        this.changeFont.Text = "Change font...";
        this.changeFont.UseVisualStyleBackColor = true;
        this.changeFont.Click += new System.EventHandler(this.changeFont_Click);
        this.bitmapLabel.Location = new System.Drawing.Point(134, 141);
        this.bitmapLabel.Name = "bitmapLabel";
        this.bitmapLabel.Size = new System.Drawing.Size(63, 13);
        this.bitmapLabel.TabIndex = 88;
        this.bitmapLabel.Text = "Bitmap:";
        this.bitmapLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.bitmap.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
        this.bitmap.DropDownStyle = ComboBoxStyle.DropDownList;
        this.bitmap.FormattingEnabled = true;
        this.bitmap.Location = new System.Drawing.Point(201, 138);
        this.bitmap.MaxDropDownItems = 16;
        this.bitmap.Name = "bitmap";
        this.bitmap.Size = new System.Drawing.Size(359, 21);
        this.bitmap.Sorted = true;
        this.bitmap.TabIndex = 76;
        this.bitmap.SelectedIndexChanged += new System.EventHandler(this.bitmap_SelectedIndexChanged);
        this.border.AutoSize = true;
        this.border.Location = new System.Drawing.Point(31, 98);
        this.border.Name = "border";
        this.border.Size = new System.Drawing.Size(57, 17);
        this.border.TabIndex = 72;
        this.border.Text = "Border";
        this.border.UseVisualStyleBackColor = true;
        this.alignmentLabel.Controls.Add(this.right);
        this.alignmentLabel.Controls.Add(this.centre);
        this.alignmentLabel.Controls.Add(this.left);
        this.alignmentLabel.Location = new System.Drawing.Point(292, 9);
        this.alignmentLabel.Name = "alignmentLabel";
        this.alignmentLabel.Size = new System.Drawing.Size(268, 63);
        this.alignmentLabel.TabIndex = 71;
        this.alignmentLabel.TabStop = false;
        this.alignmentLabel.Text = "Horizontal alignment";
        this.right.AutoSize = true;
        this.right.Location = new System.Drawing.Point(173, 30);
        this.right.Name = "right";
        this.right.Size = new System.Drawing.Size(50, 17);
        this.right.TabIndex = 2;
        this.right.TabStop = true;
        this.right.Text = "Right";
        this.right.UseVisualStyleBackColor = true;
        this.centre.AutoSize = true;
        this.centre.Location = new System.Drawing.Point(93, 30);
        this.centre.Name = "centre";
        this.centre.Size = new System.Drawing.Size(56, 17);
        this.centre.TabIndex = 1;
        this.centre.TabStop = true;
        this.centre.Text = "Center";
        this.centre.UseVisualStyleBackColor = true;
        this.left.AutoSize = true;
        this.left.Location = new System.Drawing.Point(13, 30);
        this.left.Name = "left";
        this.left.Size = new System.Drawing.Size(43, 17);
        this.left.TabIndex = 0;
        this.left.TabStop = true;
        this.left.Text = "Left";
        this.left.UseVisualStyleBackColor = true;
        this.groupBox1.Controls.Add(this.hyperlink);
        this.groupBox1.Controls.Add(this.note);
        this.groupBox1.Controls.Add(this.textType);
        this.groupBox1.Location = new System.Drawing.Point(18, 9);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(268, 63);
        this.groupBox1.TabIndex = 70;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Type";
        this.hyperlink.AutoSize = true;
        this.hyperlink.Location = new System.Drawing.Point(173, 30);
        this.hyperlink.Name = "hyperlink";
        this.hyperlink.Size = new System.Drawing.Size(69, 17);
        this.hyperlink.TabIndex = 2;
        this.hyperlink.TabStop = true;
        this.hyperlink.Text = "Hyperlink";
        this.hyperlink.UseVisualStyleBackColor = true;
        this.hyperlink.CheckedChanged += new System.EventHandler(this.textType_CheckedChanged);
        this.note.AutoSize = true;
        this.note.Location = new System.Drawing.Point(93, 30);
        this.note.Name = "note";
        this.note.Size = new System.Drawing.Size(48, 17);
        this.note.TabIndex = 1;
        this.note.TabStop = true;
        this.note.Text = "Note";
        this.note.UseVisualStyleBackColor = true;
        this.note.CheckedChanged += new System.EventHandler(this.textType_CheckedChanged);
        this.textType.AutoSize = true;
        this.textType.Location = new System.Drawing.Point(13, 30);
        this.textType.Name = "textType";
        this.textType.Size = new System.Drawing.Size(51, 17);
        this.textType.TabIndex = 0;
        this.textType.TabStop = true;
        this.textType.Text = "Label";
        this.textType.UseVisualStyleBackColor = true;
        this.textType.CheckedChanged += new System.EventHandler(this.textType_CheckedChanged);
        this.cancel.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
        this.cancel.DialogResult = DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(485, 294);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 86;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.ok.Location = new System.Drawing.Point(404, 294);
        this.ok.Name = "ok";
        this.ok.Size = new System.Drawing.Size(75, 23);
        this.ok.TabIndex = 82;
        this.ok.Text = "OK";
        this.ok.UseVisualStyleBackColor = true;
        this.ok.Click += new System.EventHandler(this.ok_Click);
        this.bitmapOn.AutoSize = true;
        this.bitmapOn.Location = new System.Drawing.Point(31, 140);
        this.bitmapOn.Name = "bitmapOn";
        this.bitmapOn.Size = new System.Drawing.Size(83, 17);
        this.bitmapOn.TabIndex = 75;
        this.bitmapOn.Text = "Bitmap label";
        this.bitmapOn.UseVisualStyleBackColor = true;
        this.bitmapOn.CheckedChanged += new System.EventHandler(this.bitmapOn_CheckedChanged);
        this.textLabel.Location = new System.Drawing.Point(28, 174);
        this.textLabel.Name = "textLabel";
        this.textLabel.Size = new System.Drawing.Size(87, 13);
        this.textLabel.TabIndex = 87;
        this.textLabel.Text = "Text:";
        this.text.Location = new System.Drawing.Point(31, 190);
        this.text.Multiline = true;
        this.text.Name = "text";
        this.text.Size = new System.Drawing.Size(529, 57);
        this.text.TabIndex = 77;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(571, 327);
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
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        base.Name = "ETLabelForm";
        base.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "ET Label Properties";
        base.HelpButtonClicked += new CancelEventHandler(this.ETLabelForm_HelpButtonClicked);
        base.Load += new EventHandler(this.ETLabelForm_Load);
        base.HelpRequested += new HelpEventHandler(this.ETLabelForm_HelpRequested);
        ((ISupportInitialize)this.backgroundColor).EndInit();
        this.alignmentLabel.ResumeLayout(false);
        this.alignmentLabel.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Only stores the arguments; RefreshControls reads the model and annotation when the form
    /// loads, so both must be non-null by then.
    /// </summary>
    public ETLabelForm(FaultTreeModel model, int index, Annotation item)
    {
        this.InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.faultTree = model;
        this.annotationIndex = index;
        this.annotation = item;
    }

    private void ETLabelForm_Load(object sender, EventArgs e)
    {
        // Part 0 runs every section of RefreshControls in order: text limit, enabled states,
        // values, font, bitmap list, background, title.
        this.RefreshControls(0);
    }

    /// <summary>
    /// Part selector: 0 refreshes everything, 1 sets enabled states for the kind and locked flag, 2
    /// copies field values into controls, 3 sets the text box font and color, 4 rebuilds the bitmap
    /// list, 5 paints the background swatch and 6 sets the title. Any other value does nothing.
    /// Part 6 returns early for Text and Note, so code added after it would be skipped on a full
    /// refresh.
    /// </summary>
    private void RefreshControls(int part)
    {
        if (part == 0)
        {
            // Caps the text box at the project's row limit; this is set only on a full refresh.
            this.text.MaxLength = ProjectDataManager.RowLimit;
        }
        if (part == 0 || part == 1)
        {
            // Only Text labels allow alignment, size, border and bitmap options. Note and
            // Hyperlink disable those and keep the text box, and Hyperlink also enables the two
            // browse buttons.
            if (this.annotation.kind == Annotation.AnnotationKind.Text)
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
                // locked mirrors the Bitmap label check box: when true, the bitmap picker is
                // enabled and the text and font controls are disabled, and when false it is the
                // other way round.
                if (this.annotation.locked)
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
                this.textLabel.Text = Translator.Translate("Label text:");
            }
            else if (this.annotation.kind == Annotation.AnnotationKind.Note)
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
                this.textLabel.Text = Translator.Translate("Note:");
            }
            if (this.annotation.kind == Annotation.AnnotationKind.Hyperlink)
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
                this.textLabel.Text = Translator.Translate("Hyperlink:");
            }
        }
        if (part == 0 || part == 2)
        {
            this.labelWidth.Text = this.annotation.lineWidth.ToString();
            this.labelHeight.Text = this.annotation.lineSpacing.ToString();
            this.text.Text = this.annotation.comment;
            // At most one alignment radio ends up checked, for Near, Center or Far; any other
            // value leaves all three cleared.
            if (this.annotation.alignment == StringAlignment.Near)
            {
                this.left.Checked = true;
            }
            else
            {
                this.left.Checked = false;
            }
            if (this.annotation.alignment == StringAlignment.Center)
            {
                this.centre.Checked = true;
            }
            else
            {
                this.centre.Checked = false;
            }
            if (this.annotation.alignment == StringAlignment.Far)
            {
                this.right.Checked = true;
            }
            else
            {
                this.right.Checked = false;
            }
            // Setting a Type radio to checked raises textType_CheckedChanged, which reads kind
            // back from the radios and reruns parts 1 and 6.
            if (this.annotation.kind == Annotation.AnnotationKind.Text)
            {
                this.textType.Checked = true;
            }
            else
            {
                this.textType.Checked = false;
            }
            if (this.annotation.kind == Annotation.AnnotationKind.Note)
            {
                this.note.Checked = true;
            }
            else
            {
                this.note.Checked = false;
            }
            if (this.annotation.kind == Annotation.AnnotationKind.Hyperlink)
            {
                this.hyperlink.Checked = true;
            }
            else
            {
                this.hyperlink.Checked = false;
            }
            // border mirrors visible and bitmapOn mirrors locked; assigning bitmapOn.Checked can
            // raise bitmapOn_CheckedChanged, which stores the same value and reruns part 1.
            this.border.Checked = this.annotation.visible;
            this.bitmapOn.Checked = this.annotation.locked;
        }
        if (part == 0 || part == 3)
        {
            Font font;
            // A non-empty link holds the annotation's own font family, with fontSize, layer as
            // FontStyle bits and color as ARGB. An empty link falls back to the model's Fourth*
            // values. Example: fontSize 10 and layer 3 give a 10-point Bold (1) plus Italic (2)
            // font.
            if (this.annotation.link.Length > 0)
            {
                font = new Font(this.annotation.link, this.annotation.fontSize, (FontStyle)this.annotation.layer);
                this.text.ForeColor = ValueConverter.ColorFromArgb(this.annotation.color);
            }
            else
            {
                font = new Font(this.faultTree.FourthLabel, this.faultTree.FourthWeight, (FontStyle)this.faultTree.FourthMin);
                this.text.ForeColor = ValueConverter.ColorFromArgb(this.faultTree.FourthMax);
            }
            this.text.Font = font;
        }
        if (part == 0 || part == 4)
        {
            // BeginUpdate and EndUpdate stop repainting while the list is cleared and refilled.
            // The not-set entry is added first, but because the list is sorted it lands in
            // alphabetical order with the library names, so an entry's position says nothing about
            // its library index.
            this.bitmap.BeginUpdate();
            this.bitmap.Items.Clear();
            this.bitmap.Items.Add(ValueConverter.GetNotSetLabel());
            for (int i = 0; i < this.faultTree.LibraryBitmapCount(); i++)
            {
                ImageItem drawing = this.faultTree.GetLibraryBitmap(i);
                this.bitmap.Items.Add(drawing.Name);
            }
            // Selection is found by name: groupIndex -1 selects the not-set entry, and any other
            // value selects the library bitmap at that index. If the name is not found, index
            // stays -1 and the selection is cleared. Setting SelectedIndex can raise
            // bitmap_SelectedIndexChanged.
            int index = -1;
            if (this.annotation.groupIndex == -1)
            {
                index = this.bitmap.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                ImageItem drawing2 = this.faultTree.GetLibraryBitmap(this.annotation.groupIndex);
                index = this.bitmap.FindStringExact(drawing2.Name);
            }
            this.bitmap.SelectedIndex = index;
            this.bitmap.EndUpdate();
        }
        if (part == 0 || part == 5)
        {
            // order -1 means the annotation has no background of its own, so the swatch shows the
            // model's SelectedCount color; otherwise order is read as an ARGB color.
            if (this.annotation.order == -1)
            {
                this.backgroundColor.BackColor = ValueConverter.ColorFromArgb(this.faultTree.SelectedCount);
            }
            else
            {
                this.backgroundColor.BackColor = ValueConverter.ColorFromArgb(this.annotation.order);
            }
        }
        if (part == 0 || part == 6)
        {
            if (this.annotation.kind == Annotation.AnnotationKind.Text)
            {
                this.Text = Translator.Translate("Label Properties");
                return;
            }
            if (this.annotation.kind == Annotation.AnnotationKind.Note)
            {
                this.Text = Translator.Translate("Note Properties");
                return;
            }
            if (this.annotation.kind == Annotation.AnnotationKind.Hyperlink)
            {
                this.Text = Translator.Translate("Hyperlink Properties");
            }
        }
    }

    /// <summary>
    /// Copies back the values that are not stored as they change (sizes, text, alignment, border,
    /// bitmap flag), then checks the name and validity. On either failure the dialog stays open
    /// with these fields already written.
    /// </summary>
    private void ok_Click(object sender, EventArgs e)
    {
        this.annotation.lineWidth = ValueConverter.ParseDouble(this.labelWidth.Text);
        this.annotation.lineSpacing = ValueConverter.ParseDouble(this.labelHeight.Text);
        this.annotation.comment = this.text.Text.Trim();
        // If no alignment radio is checked, the stored alignment keeps its previous value.
        if (this.left.Checked)
        {
            this.annotation.alignment = StringAlignment.Near;
        }
        else if (this.centre.Checked)
        {
            this.annotation.alignment = StringAlignment.Center;
        }
        else if (this.right.Checked)
        {
            this.annotation.alignment = StringAlignment.Far;
        }
        this.annotation.visible = this.border.Checked;
        this.annotation.locked = this.bitmapOn.Checked;
        // A match at a position other than annotationIndex means another label has the same name.
        // Example: with annotationIndex 2, a result of 5 shows the error, while 2 or -1 continues.
        int num = this.faultTree.FindEtLabelIndex(this.annotation.name);
        if (num != -1 && this.annotationIndex != num)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }
        // Setting DialogResult closes the modal dialog; when IsValid is false nothing is shown
        // here and the dialog stays open.
        if (this.annotation.IsValid())
        {
            base.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Maps the chosen entry back to a library index by name, since sorted list positions differ
    /// from library positions; with nothing selected, an empty name is looked up.
    /// </summary>
    private void bitmap_SelectedIndexChanged(object sender, EventArgs e)
    {
        string text = "";
        if (this.bitmap.SelectedIndex >= 0)
        {
            text = (string)this.bitmap.Items[this.bitmap.SelectedIndex];
        }
        int num = this.faultTree.FindLibraryBitmap(text);
        if (num != this.annotation.groupIndex)
        {
            this.annotation.groupIndex = num;
        }
    }

    /// <summary>
    /// Seeds the font dialog with the same font and color part 3 shows, whether the annotation's
    /// own or the model's.
    /// </summary>
    private void changeFont_Click(object sender, EventArgs e)
    {
        Font font;
        Color color;
        if (this.annotation.link.Length > 0)
        {
            font = new Font(this.annotation.link, this.annotation.fontSize, (FontStyle)this.annotation.layer);
            color = ValueConverter.ColorFromArgb(this.annotation.color);
        }
        else
        {
            font = new Font(this.faultTree.FourthLabel, this.faultTree.FourthWeight, (FontStyle)this.faultTree.FourthMin);
            color = ValueConverter.ColorFromArgb(this.faultTree.FourthMax);
        }
        FontDialog fontDialog = new FontDialog();
        fontDialog.Font = font;
        fontDialog.Color = color;
        fontDialog.ShowColor = true;
        // Accepting stores family, size, style bits and ARGB color on the annotation; link becomes
        // non-empty, so part 3 now uses these values.
        if (fontDialog.ShowDialog(this) == DialogResult.OK)
        {
            this.annotation.link = fontDialog.Font.Name;
            this.annotation.fontSize = fontDialog.Font.Size;
            this.annotation.layer = (int)fontDialog.Font.Style;
            this.annotation.color = fontDialog.Color.ToArgb();
            this.RefreshControls(3);
        }
    }

    private void setFontToDefault_Click(object sender, EventArgs e)
    {
        // An empty link makes part 3 and changeFont use the model's font values; fontSize, layer
        // and color are kept but not read while link is empty.
        this.annotation.link = "";
        this.RefreshControls(3);
    }

    private void setBackgroundColor_Click(object sender, EventArgs e)
    {
        // The custom colors are read from, and written back to, the project StartupManager
        // returns, not faultTree.
        FaultTreeModel project = StartupManager.GetCurrentProject();
        ColorDialog colorDialog = new ColorDialog();
        colorDialog.Color = ValueConverter.ColorFromArgb(this.annotation.order);
        colorDialog.CustomColors = project.Indices;
        if (colorDialog.ShowDialog() == DialogResult.OK)
        {
            // On OK the chosen color is stored in order, and the dialog's 16 custom color slots
            // are copied back to the project so later color dialogs opened here show them.
            this.annotation.order = ValueConverter.ColorToArgbOrDefault(colorDialog.Color, true);
            for (int i = 0; i < 16; i++)
            {
                project.Indices[i] = colorDialog.CustomColors[i];
            }
        }
        // The swatch is redrawn whether or not the color dialog was accepted.
        this.RefreshControls(5);
    }

    private void defaultBackgroundColor_Click(object sender, EventArgs e)
    {
        // -1 makes the swatch and annotation use the model's default background.
        this.annotation.order = -1;
        this.RefreshControls(5);
    }

    private void browseFile_Click(object sender, EventArgs e)
    {
        // The chosen path replaces the text box contents; the annotation receives it only when OK
        // is pressed. FilterIndex 1 preselects the first filter group.
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
        openFileDialog.FilterIndex = 1;
        openFileDialog.RestoreDirectory = true;
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            this.text.Text = openFileDialog.FileName;
        }
    }

    private void browseWeb_Click(object sender, EventArgs e)
    {
        // Starts a process on the fixed address in the constant; nothing in the dialog or
        // annotation changes.
        Process process = new Process();
        process.StartInfo.FileName = "http://www.vendor.example";
        process.Start();
    }

    /// <summary>
    /// Runs for the radio being unchecked as well as the one being checked; each time, kind is
    /// taken from whichever radio is checked, then part 1 updates enabled controls and part 6 the
    /// title.
    /// </summary>
    private void textType_CheckedChanged(object sender, EventArgs e)
    {
        if (this.textType.Checked)
        {
            this.annotation.kind = Annotation.AnnotationKind.Text;
        }
        else if (this.note.Checked)
        {
            this.annotation.kind = Annotation.AnnotationKind.Note;
        }
        else if (this.hyperlink.Checked)
        {
            this.annotation.kind = Annotation.AnnotationKind.Hyperlink;
        }
        this.RefreshControls(1);
        this.RefreshControls(6);
    }

    private void bitmapOn_CheckedChanged(object sender, EventArgs e)
    {
        // Stores the flag at once and reruns part 1, so the bitmap picker and the text and font
        // controls swap enabled state.
        this.annotation.locked = this.bitmapOn.Checked;
        this.RefreshControls(1);
    }

    private void ETLabelForm_HelpRequested(object sender, HelpEventArgs e)
    {
        // F1 help opens the topic matching the current kind; a kind outside the three opens
        // nothing.
        if (this.annotation.kind == Annotation.AnnotationKind.Text)
        {
            HelpLauncher.ShowHelp("FTET_Label_Form_Text.htm");
            return;
        }
        if (this.annotation.kind == Annotation.AnnotationKind.Note)
        {
            HelpLauncher.ShowHelp("FTET_Label_Form_Note.htm");
            return;
        }
        if (this.annotation.kind == Annotation.AnnotationKind.Hyperlink)
        {
            HelpLauncher.ShowHelp("FTET_Label_Form_Hyperlink.htm");
        }
    }

    private void ETLabelForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling the event keeps the form out of its question-mark cursor mode and opens the
        // topic for the current kind directly instead.
        e.Cancel = true;
        if (this.annotation.kind == Annotation.AnnotationKind.Text)
        {
            HelpLauncher.ShowHelp("FTET_Label_Form_Text.htm");
            return;
        }
        if (this.annotation.kind == Annotation.AnnotationKind.Note)
        {
            HelpLauncher.ShowHelp("FTET_Label_Form_Note.htm");
            return;
        }
        if (this.annotation.kind == Annotation.AnnotationKind.Hyperlink)
        {
            HelpLauncher.ShowHelp("FTET_Label_Form_Hyperlink.htm");
        }
    }
}
