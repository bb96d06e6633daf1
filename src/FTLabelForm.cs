/*
 * A modal dialog that edits one Annotation3 record, which may be a text label, a note or a
 * hyperlink, belonging to a FaultTreeModel. The Load handler calls reset(0) to fill every control
 * from labelData. After that, each event handler writes its change straight into labelData and
 * then calls reset with a section number, so only the affected part of the form is redrawn. Font,
 * bitmap, background colour, kind and pinned changes are therefore stored as soon as they happen,
 * before OK is pressed. The OK handler copies the remaining text fields back, rejects a name
 * already used by another label, and closes the form only when the record reports itself valid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Calbezo.Reporting;

internal class FTLabelForm: System.Windows.Forms.Form
{
    private System.Windows.Forms.Button defaultBackgroundColor;
    private System.Windows.Forms.Button setBackgroundColor;
    private System.Windows.Forms.Label backgroundColorLabel;
    private System.Windows.Forms.PictureBox backgroundColor;
    private System.Windows.Forms.Label heightLabel;
    private System.Windows.Forms.TextBox labelHeight;
    private System.Windows.Forms.Label widthLabel;
    private System.Windows.Forms.TextBox labelWidth;
    private System.Windows.Forms.Button browseWeb;
    private System.Windows.Forms.Button browseFile;
    private System.Windows.Forms.Button changeFont;
    private System.Windows.Forms.Label bitmapLabel;
    private System.Windows.Forms.ComboBox bitmap;
    private System.Windows.Forms.CheckBox border;
    private System.Windows.Forms.GroupBox alignmentLabel;
    private System.Windows.Forms.RadioButton right;
    private System.Windows.Forms.RadioButton centre;
    private System.Windows.Forms.RadioButton left;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton hyperlink;
    private System.Windows.Forms.RadioButton note;
    private System.Windows.Forms.RadioButton textType;
    private System.Windows.Forms.Button cancel;
    private System.Windows.Forms.Button ok;
    private System.Windows.Forms.CheckBox bitmapOn;
    private System.Windows.Forms.Label textLabel;
    private System.Windows.Forms.TextBox text;
    private System.Windows.Forms.Button setFontToDefault;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Supplies the default font and default background colour, the bitmap library, and the lookup
    /// of labels by name.
    /// </summary>
    private FaultTreeModel faultTree; 
    /// <summary>
    /// Position of this label in the model's label list. ok_Click compares it with FindFtLabelIndex
    /// so that the label's own name does not count as a duplicate.
    /// </summary>
    private int index;
    /// <summary>
    /// The record being edited. Handlers change it directly rather than waiting for OK.
    /// </summary>
    private Annotation3 labelData;

	/// <summary>
	/// The controls exist only after InitializeComponent, so it runs before the form language is
	/// applied. No control reads the three fields until Load calls reset, so assigning them last is
	/// fine.
	/// </summary>
	public FTLabelForm(FaultTreeModel i_faultTree, int i_index, Annotation3 i_labelData)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
        Service.SetFormLanguage(this, false);

        faultTree = i_faultTree;
        index = i_index;
        labelData = i_labelData;
	}

	private void FTLabelForm_Load(object sender, System.EventArgs e)
	{
        reset(0);
    }

    
    /// <summary>
    /// item picks the section to refresh: 0 is everything, 1 the enabled states per kind, 2 the
    /// field values, 3 the font preview, 4 the bitmap list, 5 the background swatch and 6 the
    /// window title. Any other value changes nothing.
    /// </summary>
    private void reset(int item)
    {
        if(item == 0 )
        {
            // The length limit is set only on the full refresh, because no handler changes it.
            text.MaxLength = ProjectDataManager.RowLimit;
        }

        if(item == 0 || item == 1 )
        {
            if(labelData.Kind == Annotation3.AnnotationKind.Text)
            {
                alignmentLabel.Enabled = true;
                left.Enabled = true;
                centre.Enabled = true;
                right.Enabled = true;
                
                labelWidth.Enabled = true;
                widthLabel.Enabled = true;
                labelHeight.Enabled = true;
                heightLabel.Enabled = true;
                border.Enabled = true;

                bitmapOn.Enabled = true;
                // For a text label, Pinned switches between bitmap mode and text mode. Bitmap mode
                // enables the bitmap picker and disables the text and font controls, and text mode
                // does the reverse.
                if(labelData.Pinned)
                {
                    bitmapLabel.Enabled = true;
                    bitmap.Enabled = true;

                    textLabel.Enabled = false;
                    text.Enabled = false;
                    changeFont.Enabled = false;
                    setFontToDefault.Enabled = false;
                }
                else
                {
                    bitmapLabel.Enabled = false;
                    bitmap.Enabled = false;

                    textLabel.Enabled = true;
                    text.Enabled = true;
                    changeFont.Enabled = true;
                    setFontToDefault.Enabled = true;
                }

                browseFile.Enabled = false;
                browseWeb.Enabled = false;

                backgroundColor.Enabled = true;
                setBackgroundColor.Enabled = true;
                defaultBackgroundColor.Enabled = true;

                textLabel.Text = Translator.Translate("Label text:");
            }
            else if(labelData.Kind == Annotation3.AnnotationKind.Note)
            {
                alignmentLabel.Enabled = false;
                left.Enabled = false;
                centre.Enabled = false;
                right.Enabled = false;
                
                labelWidth.Enabled = false;
                widthLabel.Enabled = false;
                labelHeight.Enabled = false;
                heightLabel.Enabled = false;
                border.Enabled = false;

                bitmapOn.Enabled = false;
                bitmapLabel.Enabled = false;
                bitmap.Enabled = false;

                textLabel.Enabled = true;
                text.Enabled = true;
                changeFont.Enabled = false;
                setFontToDefault.Enabled = false;

                browseFile.Enabled = false;
                browseWeb.Enabled = false;

                backgroundColor.Enabled = false;
                setBackgroundColor.Enabled = false;
                defaultBackgroundColor.Enabled = false;

                textLabel.Text = Translator.Translate("Note:");
            }
            // This is a plain if rather than else-if, but Kind holds one value, so at most one of
            // the three branches runs. An unknown kind leaves every control as it was.
            if(labelData.Kind == Annotation3.AnnotationKind.Hyperlink)
            {
                alignmentLabel.Enabled = false;
                left.Enabled = false;
                centre.Enabled = false;
                right.Enabled = false;
                
                labelWidth.Enabled = false;
                widthLabel.Enabled = false;
                labelHeight.Enabled = false;
                heightLabel.Enabled = false;
                border.Enabled = false;

                bitmapOn.Enabled = false;
                bitmapLabel.Enabled = false;
                bitmap.Enabled = false;

                textLabel.Enabled = true;
                text.Enabled = true;
                changeFont.Enabled = false;
                setFontToDefault.Enabled = false;

                browseFile.Enabled = true;
                browseWeb.Enabled = true;

                backgroundColor.Enabled = false;
                setBackgroundColor.Enabled = false;
                defaultBackgroundColor.Enabled = false;

                textLabel.Text = Translator.Translate("Hyperlink:");
            }
        }
        if(item == 0 || item == 2 )
        {
            labelWidth.Text = labelData.Width.ToString();
            labelHeight.Text = labelData.Height.ToString();
            text.Text = labelData.Content;

            // Each radio button is set on its own. If Alignment matches none of the three, all
            // stay unchecked, and ok_Click then leaves Alignment as it was.
            if(labelData.Alignment == StringAlignment.Near)
            {
                left.Checked = true;
            }
            else
            {
                left.Checked = false;
            }
            if(labelData.Alignment == StringAlignment.Center)
            {
                centre.Checked = true;
            }
            else
            {
                centre.Checked = false;
            }
            if(labelData.Alignment == StringAlignment.Far)
            {
                right.Checked = true;
            }
            else
            {
                right.Checked = false;
            }
            // Checking a kind radio button raises textType_CheckedChanged. That handler writes the
            // same Kind back and calls reset(1) and reset(6), so this step re-enters reset without
            // changing any data.
            if(labelData.Kind == Annotation3.AnnotationKind.Text)
            {
                textType.Checked = true;
            }
            else
            {
                textType.Checked = false;
            }
            if(labelData.Kind == Annotation3.AnnotationKind.Note)
            {
                note.Checked = true;
            }
            else
            {
                note.Checked = false;
            }
            if(labelData.Kind == Annotation3.AnnotationKind.Hyperlink)
            {
                hyperlink.Checked = true;
            }
            else
            {
                hyperlink.Checked = false;
            }
            // The Border checkbox is stored in Visible and the bitmap checkbox in Pinned. Setting
            // bitmapOn.Checked can raise bitmapOn_CheckedChanged, which writes the same value
            // back.
            border.Checked = labelData.Visible;
            bitmapOn.Checked = labelData.Pinned;
        }
        if(item == 0 || item == 3 )
        {
            Font f;
            // A non-empty Target means the label has its own font. Target holds the family name,
            // FontSize the size, LineWidth the FontStyle flags as an int and Color the ARGB text
            // colour. An empty Target falls back to the model's defaults in ThirdLabel,
            // ThirdWeight, ThirdMin and ThirdMax.
            if(labelData.Target.Length > 0)
            {
                f = new Font(labelData.Target, labelData.FontSize, (System.Drawing.FontStyle)labelData.LineWidth);
                text.ForeColor = ValueConverter.ColorFromArgb(labelData.Color);
            }
            else
            {
                f = new Font(faultTree.ThirdLabel, faultTree.ThirdWeight, (System.Drawing.FontStyle)faultTree.ThirdMin);
                text.ForeColor = ValueConverter.ColorFromArgb(faultTree.ThirdMax);
            }
            text.Font = f;
        }
        if(item == 0 || item == 4 )
        {
            // The list holds the not-set entry plus every library bitmap name. Because the combo
            // is Sorted, list positions do not match library indexes, so the selection is found by
            // name rather than by position.
            bitmap.BeginUpdate();
            bitmap.Items.Clear();
            bitmap.Items.Add(ValueConverter.GetNotSetLabel());
            //first add on the bitmaps
            for(int i = 0; i < faultTree.LibraryBitmapCount(); i++)
            {
                ImageItem bitmapItem = faultTree.GetLibraryBitmap(i);
                this.bitmap.Items.Add(bitmapItem.Name);
            }
            int selectedIndex = -1;
            // ZOrder -1 means no bitmap; any other value is a library index. If the name is not
            // found, FindStringExact returns -1 and nothing is selected. Setting SelectedIndex
            // raises bitmap_SelectedIndexChanged, which maps the name back into ZOrder.
            if(labelData.ZOrder == -1)
            {
                selectedIndex = this.bitmap.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                ImageItem selectedBitmap = faultTree.GetLibraryBitmap(labelData.ZOrder);
                selectedIndex = this.bitmap.FindStringExact(selectedBitmap.Name);
            }
            this.bitmap.SelectedIndex = selectedIndex;
            bitmap.EndUpdate();
        }
        if(item == 0 || item == 5 )
        {
            // ParentId stores the background colour as ARGB, with -1 meaning the model default
            // held in faultTree.VisibleCount.
            if(labelData.ParentId == -1)
            {
                backgroundColor.BackColor = ValueConverter.ColorFromArgb(faultTree.VisibleCount);
            }
            else
            {
                backgroundColor.BackColor = ValueConverter.ColorFromArgb(labelData.ParentId);
            }
        }
        if(item == 0 || item == 6 )
        {
            // The title follows the kind, and an unknown kind keeps the previous title.
            if(labelData.Kind == Annotation3.AnnotationKind.Text)
            {
                this.Text = Translator.Translate("Label Properties");
            }
            else if(labelData.Kind == Annotation3.AnnotationKind.Note)
            {
                this.Text = Translator.Translate("Note Properties");
            }
            else if(labelData.Kind == Annotation3.AnnotationKind.Hyperlink)
            {
                this.Text = Translator.Translate("Hyperlink Properties");
            }      
        }
    }
   
    private void ok_Click(object sender, System.EventArgs e)
    {
        // All fields are written into labelData before the checks below, so a rejected OK still
        // leaves these edits in the record.
        labelData.Width = ValueConverter.ParseDouble(labelWidth.Text);
        labelData.Height = ValueConverter.ParseDouble(labelHeight.Text);
        labelData.Content = text.Text.Trim();
        // When no alignment button is checked, Alignment is left as it was.
        if(left.Checked)
        {
            labelData.Alignment = StringAlignment.Near;
        }
        else if(centre.Checked)
        {
            labelData.Alignment = StringAlignment.Center;
        }
        else if(right.Checked)
        {
            labelData.Alignment = StringAlignment.Far;
        }
        labelData.Visible = border.Checked;
        labelData.Pinned = bitmapOn.Checked;

        //check the id
        int id = faultTree.FindFtLabelIndex(labelData.Name);
        // FindFtLabelIndex returns -1 when no label has this name. A match at this label's own
        // index is allowed. On a clash the method returns without setting DialogResult, so the
        // dialog stays open.
        if(id != -1 && index != id)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }
        // The OK button has no DialogResult of its own, so the form closes only here. If IsValid
        // fails, the dialog stays open and this method shows no message.
        if(labelData.IsValid() == true)
        {
            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Converts the chosen name back into a library index and stores it in ZOrder, the same value
    /// reset(4) reads. With nothing selected, the lookup runs on an empty string.
    /// </summary>
    private void bitmap_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        string bitmapSelected = "";
        if(bitmap.SelectedIndex >= 0)
        {
            bitmapSelected = (string)(bitmap.Items[this.bitmap.SelectedIndex]);
        }
        int index = faultTree.FindLibraryBitmap(bitmapSelected);
        if(index != labelData.ZOrder)
        {
            labelData.ZOrder = index;
        }
    }

    /// <summary>
    /// The font dialog opens on the same effective font reset(3) shows, either the label's own or
    /// the model default. Accepting stores the font explicitly, which makes Target non-empty, so
    /// the label stops following the default.
    /// </summary>
    private void changeFont_Click(object sender, System.EventArgs e)
    {
        Font f;
        Color col;
        if(labelData.Target.Length > 0)
        {
            f = new Font(labelData.Target, labelData.FontSize, (System.Drawing.FontStyle)labelData.LineWidth);
            col = ValueConverter.ColorFromArgb(labelData.Color);
        }
        else
        {
            f = new Font(faultTree.ThirdLabel, faultTree.ThirdWeight, (System.Drawing.FontStyle)faultTree.ThirdMin);
            col = ValueConverter.ColorFromArgb(faultTree.ThirdMax);
        }
        FontDialog fontDialog = new FontDialog();
        fontDialog.Font = f;
        fontDialog.Color = col;
        fontDialog.ShowColor = true;
        if (fontDialog.ShowDialog(this) != DialogResult.Cancel)
        {
            labelData.Target = fontDialog.Font.Name;
            labelData.FontSize = fontDialog.Font.Size;
            // The FontStyle flags are kept as an int in LineWidth. reset(3) casts them back the
            // same way.
            labelData.LineWidth = (int)fontDialog.Font.Style;
            labelData.Color = fontDialog.Color.ToArgb();
            reset(3);
        }
    }

    /// <summary>
    /// Clearing Target is enough: reset(3) and changeFont_Click both treat an empty Target as "use
    /// the model default font".
    /// </summary>
    private void setFontToDefault_Click(object sender, System.EventArgs e)
    {
        labelData.Target = "";
        reset(3);
    }

    private void setBackgroundColor_Click(object sender, System.EventArgs e)
    {
        // The custom colour palette comes from the current project returned by StartupManager, not
        // from the faultTree field.
        FaultTreeModel projectForm = StartupManager.GetCurrentProject();
        
        ColorDialog dlg = new ColorDialog();
        dlg.Color = ValueConverter.ColorFromArgb(labelData.ParentId);
        dlg.CustomColors = projectForm.Indices;
            
        if (dlg.ShowDialog() != DialogResult.Cancel)
        {
            labelData.ParentId = ValueConverter.ColorToArgbOrDefault(dlg.Color, true);
            // Copies the dialog's 16 custom colours back into the project, so they are offered
            // again the next time a colour is picked. This assumes Indices has at least 16
            // entries.
            for(int i = 0; i < 16; i++)
            {
                projectForm.Indices[i] = dlg.CustomColors[i];
            }
        }
        // This runs even when the dialog is cancelled; it only redraws the swatch.
        reset(5);
    }

    private void defaultBackgroundColor_Click(object sender, System.EventArgs e)
    {
        // -1 is the value reset(5) treats as "use the model's default background".
        labelData.ParentId = -1;
        reset(5);
    }

    /// <summary>
    /// Puts the chosen path into the text box, where OK saves it as the hyperlink content.
    /// RestoreDirectory puts the working directory back after the dialog closes.
    /// </summary>
    private void browseFile_Click(object sender, System.EventArgs e)
    {
        OpenFileDialog fileDialog = new OpenFileDialog();
        fileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
        fileDialog.FilterIndex = 1 ;
        fileDialog.RestoreDirectory = true ;

        if(fileDialog.ShowDialog() == DialogResult.OK)
        {
            text.Text = fileDialog.FileName;
        }
    }

    /// <summary>
    /// Passes a fixed web address to Process.Start. It does not change the text box or the record.
    /// </summary>
    private void browseWeb_Click(object sender, System.EventArgs e)
    {
        System.Diagnostics.Process webbrowsingProcess = new System.Diagnostics.Process();
		webbrowsingProcess.StartInfo.FileName = "http://www.vendor.example";
		webbrowsingProcess.Start();
    }

    /// <summary>
    /// One handler serves all three kind buttons and fires both when a button is unchecked and when
    /// one is checked. It therefore reads which button is checked now rather than using sender.
    /// reset(1) then sets which controls apply to the new kind, and reset(6) retitles the window.
    /// </summary>
    private void textType_CheckedChanged(object sender, System.EventArgs e)
    {
        if(textType.Checked)
        {
            labelData.Kind = Annotation3.AnnotationKind.Text;
        }
        else if(note.Checked)
        {
            labelData.Kind = Annotation3.AnnotationKind.Note;
        }
        else if(hyperlink.Checked)
        {
            labelData.Kind = Annotation3.AnnotationKind.Hyperlink;
        }
        reset(1);
        reset(6);
    }

    private void bitmapOn_CheckedChanged(object sender, System.EventArgs e)
    {
        // Pinned is stored at once so that reset(1) can swap between the bitmap picker and the
        // text controls.
        labelData.Pinned = bitmapOn.Checked;
        reset(1);
    }

    /// <summary>
    /// Handles the F1 key and opens the help topic that matches the current kind.
    /// </summary>
    private void FTLabelForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
    {
        
        if(labelData.Kind == Annotation3.AnnotationKind.Text )
        {
            HelpLauncher.ShowHelp("FTET_Label_Form_Text.htm");
        }
        else if(labelData.Kind == Annotation3.AnnotationKind.Note )
        {
            HelpLauncher.ShowHelp("FTET_Label_Form_Note.htm");
        }
        else if(labelData.Kind == Annotation3.AnnotationKind.Hyperlink )
        {
            HelpLauncher.ShowHelp("FTET_Label_Form_Hyperlink.htm");
        }
    }

    private void FTLabelForm_HelpButtonClicked(object sender, CancelEventArgs ex)
    {
        // Cancelling the event stops the form from entering its built-in context-help mode, so the
        // kind's help topic opens instead.
        ex.Cancel = true;
        if(labelData.Kind == Annotation3.AnnotationKind.Text )
        {
            HelpLauncher.ShowHelp("FTET_Label_Form_Text.htm");
        }
        else if(labelData.Kind == Annotation3.AnnotationKind.Note )
        {
            HelpLauncher.ShowHelp("FTET_Label_Form_Note.htm");
        }
        else if(labelData.Kind == Annotation3.AnnotationKind.Hyperlink )
        {
            HelpLauncher.ShowHelp("FTET_Label_Form_Hyperlink.htm");
        }
    }

    
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            if(components != null)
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
        this.setFontToDefault = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.backgroundColor)).BeginInit();
        this.alignmentLabel.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.SuspendLayout();
        // 
        // defaultBackgroundColor
        // 
        this.defaultBackgroundColor.Location = new System.Drawing.Point(228, 295);
        this.defaultBackgroundColor.Name = "defaultBackgroundColor";
        this.defaultBackgroundColor.Size = new System.Drawing.Size(100, 23);
        this.defaultBackgroundColor.TabIndex = 15;
        this.defaultBackgroundColor.Text = "Set to default";
        this.defaultBackgroundColor.UseVisualStyleBackColor = true;
        this.defaultBackgroundColor.Click += new System.EventHandler(this.defaultBackgroundColor_Click);
        // 
        // setBackgroundColor
        // 
        this.setBackgroundColor.Location = new System.Drawing.Point(180, 295);
        this.setBackgroundColor.Name = "setBackgroundColor";
        this.setBackgroundColor.Size = new System.Drawing.Size(42, 23);
        this.setBackgroundColor.TabIndex = 14;
        this.setBackgroundColor.Text = "<<";
        this.setBackgroundColor.UseVisualStyleBackColor = true;
        this.setBackgroundColor.Click += new System.EventHandler(this.setBackgroundColor_Click);
        // 
        // backgroundColorLabel
        // 
        this.backgroundColorLabel.Location = new System.Drawing.Point(8, 300);
        this.backgroundColorLabel.Name = "backgroundColorLabel";
        this.backgroundColorLabel.Size = new System.Drawing.Size(115, 13);
        this.backgroundColorLabel.TabIndex = 13;
        this.backgroundColorLabel.Text = "Background color:";
        this.backgroundColorLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // backgroundColor
        // 
        this.backgroundColor.BackColor = System.Drawing.Color.Transparent;
        this.backgroundColor.Location = new System.Drawing.Point(126, 296);
        this.backgroundColor.Name = "backgroundColor";
        this.backgroundColor.Size = new System.Drawing.Size(46, 22);
        this.backgroundColor.TabIndex = 69;
        this.backgroundColor.TabStop = false;
        // 
        // heightLabel
        // 
        this.heightLabel.Location = new System.Drawing.Point(268, 100);
        this.heightLabel.Name = "heightLabel";
        this.heightLabel.Size = new System.Drawing.Size(59, 13);
        this.heightLabel.TabIndex = 68;
        this.heightLabel.Text = "Height:";
        this.heightLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // labelHeight
        // 
        this.labelHeight.Location = new System.Drawing.Point(329, 97);
        this.labelHeight.Name = "labelHeight";
        this.labelHeight.Size = new System.Drawing.Size(76, 20);
        this.labelHeight.TabIndex = 4;
        // 
        // widthLabel
        // 
        this.widthLabel.Location = new System.Drawing.Point(103, 100);
        this.widthLabel.Name = "widthLabel";
        this.widthLabel.Size = new System.Drawing.Size(70, 13);
        this.widthLabel.TabIndex = 66;
        this.widthLabel.Text = "Width:";
        this.widthLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // labelWidth
        // 
        this.labelWidth.Location = new System.Drawing.Point(176, 97);
        this.labelWidth.Name = "labelWidth";
        this.labelWidth.Size = new System.Drawing.Size(86, 20);
        this.labelWidth.TabIndex = 3;
        // 
        // browseWeb
        // 
        this.browseWeb.Location = new System.Drawing.Point(444, 254);
        this.browseWeb.Name = "browseWeb";
        this.browseWeb.Size = new System.Drawing.Size(113, 23);
        this.browseWeb.TabIndex = 11;
        this.browseWeb.Text = "Browse web page...";
        this.browseWeb.UseVisualStyleBackColor = true;
        this.browseWeb.Click += new System.EventHandler(this.browseWeb_Click);
        // 
        // browseFile
        // 
        this.browseFile.Location = new System.Drawing.Point(346, 254);
        this.browseFile.Name = "browseFile";
        this.browseFile.Size = new System.Drawing.Size(92, 23);
        this.browseFile.TabIndex = 10;
        this.browseFile.Text = "Browse file...";
        this.browseFile.UseVisualStyleBackColor = true;
        this.browseFile.Click += new System.EventHandler(this.browseFile_Click);
        // 
        // changeFont
        // 
        this.changeFont.Location = new System.Drawing.Point(28, 254);
        this.changeFont.Name = "changeFont";
        this.changeFont.Size = new System.Drawing.Size(92, 23);
        this.changeFont.TabIndex = 8;
        this.changeFont.Text = "Change font...";
        this.changeFont.UseVisualStyleBackColor = true;
        this.changeFont.Click += new System.EventHandler(this.changeFont_Click);
        // 
        // bitmapLabel
        // 
        this.bitmapLabel.Location = new System.Drawing.Point(131, 142);
        this.bitmapLabel.Name = "bitmapLabel";
        this.bitmapLabel.Size = new System.Drawing.Size(73, 13);
        this.bitmapLabel.TabIndex = 61;
        this.bitmapLabel.Text = "Bitmap:";
        this.bitmapLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // bitmap
        // 
        this.bitmap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.bitmap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.bitmap.FormattingEnabled = true;
        this.bitmap.Location = new System.Drawing.Point(208, 139);
        this.bitmap.MaxDropDownItems = 16;
        this.bitmap.Name = "bitmap";
        this.bitmap.Size = new System.Drawing.Size(349, 21);
        this.bitmap.Sorted = true;
        this.bitmap.TabIndex = 6;
        this.bitmap.SelectedIndexChanged += new System.EventHandler(this.bitmap_SelectedIndexChanged);
        // 
        // border
        // 
        this.border.AutoSize = true;
        this.border.Location = new System.Drawing.Point(28, 99);
        this.border.Name = "border";
        this.border.Size = new System.Drawing.Size(57, 17);
        this.border.TabIndex = 2;
        this.border.Text = "Border";
        this.border.UseVisualStyleBackColor = true;
        // 
        // alignmentLabel
        // 
        this.alignmentLabel.Controls.Add(this.right);
        this.alignmentLabel.Controls.Add(this.centre);
        this.alignmentLabel.Controls.Add(this.left);
        this.alignmentLabel.Location = new System.Drawing.Point(289, 10);
        this.alignmentLabel.Name = "alignmentLabel";
        this.alignmentLabel.Size = new System.Drawing.Size(268, 63);
        this.alignmentLabel.TabIndex = 1;
        this.alignmentLabel.TabStop = false;
        this.alignmentLabel.Text = "Horizontal alignment";
        // 
        // right
        // 
        this.right.AutoSize = true;
        this.right.Location = new System.Drawing.Point(173, 30);
        this.right.Name = "right";
        this.right.Size = new System.Drawing.Size(50, 17);
        this.right.TabIndex = 2;
        this.right.TabStop = true;
        this.right.Text = "Right";
        this.right.UseVisualStyleBackColor = true;
        // 
        // centre
        // 
        this.centre.AutoSize = true;
        this.centre.Location = new System.Drawing.Point(93, 30);
        this.centre.Name = "centre";
        this.centre.Size = new System.Drawing.Size(56, 17);
        this.centre.TabIndex = 1;
        this.centre.TabStop = true;
        this.centre.Text = "Center";
        this.centre.UseVisualStyleBackColor = true;
        // 
        // left
        // 
        this.left.AutoSize = true;
        this.left.Location = new System.Drawing.Point(13, 30);
        this.left.Name = "left";
        this.left.Size = new System.Drawing.Size(43, 17);
        this.left.TabIndex = 0;
        this.left.TabStop = true;
        this.left.Text = "Left";
        this.left.UseVisualStyleBackColor = true;
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.hyperlink);
        this.groupBox1.Controls.Add(this.note);
        this.groupBox1.Controls.Add(this.textType);
        this.groupBox1.Location = new System.Drawing.Point(15, 10);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(268, 63);
        this.groupBox1.TabIndex = 0;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Type";
        // 
        // hyperlink
        // 
        this.hyperlink.AutoSize = true;
        this.hyperlink.Location = new System.Drawing.Point(173, 30);
        this.hyperlink.Name = "hyperlink";
        this.hyperlink.Size = new System.Drawing.Size(69, 17);
        this.hyperlink.TabIndex = 2;
        this.hyperlink.TabStop = true;
        this.hyperlink.Text = "Hyperlink";
        this.hyperlink.UseVisualStyleBackColor = true;
        this.hyperlink.CheckedChanged += new System.EventHandler(this.textType_CheckedChanged);
        // 
        // note
        // 
        this.note.AutoSize = true;
        this.note.Location = new System.Drawing.Point(93, 30);
        this.note.Name = "note";
        this.note.Size = new System.Drawing.Size(48, 17);
        this.note.TabIndex = 1;
        this.note.TabStop = true;
        this.note.Text = "Note";
        this.note.UseVisualStyleBackColor = true;
        this.note.CheckedChanged += new System.EventHandler(this.textType_CheckedChanged);
        // 
        // textType
        // 
        this.textType.AutoSize = true;
        this.textType.Location = new System.Drawing.Point(13, 30);
        this.textType.Name = "textType";
        this.textType.Size = new System.Drawing.Size(51, 17);
        this.textType.TabIndex = 0;
        this.textType.TabStop = true;
        this.textType.Text = "Label";
        this.textType.UseVisualStyleBackColor = true;
        this.textType.CheckedChanged += new System.EventHandler(this.textType_CheckedChanged);
        // 
        // cancel
        // 
        this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(482, 295);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 16;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // ok
        // 
        this.ok.Location = new System.Drawing.Point(401, 295);
        this.ok.Name = "ok";
        this.ok.Size = new System.Drawing.Size(75, 23);
        this.ok.TabIndex = 12;
        this.ok.Text = "OK";
        this.ok.UseVisualStyleBackColor = true;
        this.ok.Click += new System.EventHandler(this.ok_Click);
        // 
        // bitmapOn
        // 
        this.bitmapOn.AutoSize = true;
        this.bitmapOn.Location = new System.Drawing.Point(28, 141);
        this.bitmapOn.Name = "bitmapOn";
        this.bitmapOn.Size = new System.Drawing.Size(83, 17);
        this.bitmapOn.TabIndex = 5;
        this.bitmapOn.Text = "Bitmap label";
        this.bitmapOn.UseVisualStyleBackColor = true;
        this.bitmapOn.CheckedChanged += new System.EventHandler(this.bitmapOn_CheckedChanged);
        // 
        // textLabel
        // 
        this.textLabel.Location = new System.Drawing.Point(25, 175);
        this.textLabel.Name = "textLabel";
        this.textLabel.Size = new System.Drawing.Size(87, 13);
        this.textLabel.TabIndex = 53;
        this.textLabel.Text = "Text:";
        // 
        // text
        // 
        this.text.Location = new System.Drawing.Point(28, 191);
        this.text.Multiline = true;
        this.text.Name = "text";
        this.text.Size = new System.Drawing.Size(529, 57);
        this.text.TabIndex = 7;
        // 
        // setFontToDefault
        // 
        this.setFontToDefault.Location = new System.Drawing.Point(126, 254);
        this.setFontToDefault.Name = "setFontToDefault";
        this.setFontToDefault.Size = new System.Drawing.Size(115, 23);
        this.setFontToDefault.TabIndex = 9;
        this.setFontToDefault.Text = "Set font to default";
        this.setFontToDefault.UseVisualStyleBackColor = true;
        this.setFontToDefault.Click += new System.EventHandler(this.setFontToDefault_Click);
        // 
        // FTLabelForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(573, 329);
        this.Controls.Add(this.setFontToDefault);
        this.Controls.Add(this.defaultBackgroundColor);
        this.Controls.Add(this.setBackgroundColor);
        this.Controls.Add(this.backgroundColorLabel);
        this.Controls.Add(this.backgroundColor);
        this.Controls.Add(this.heightLabel);
        this.Controls.Add(this.labelHeight);
        this.Controls.Add(this.widthLabel);
        this.Controls.Add(this.labelWidth);
        this.Controls.Add(this.browseWeb);
        this.Controls.Add(this.browseFile);
        this.Controls.Add(this.changeFont);
        this.Controls.Add(this.bitmapLabel);
        this.Controls.Add(this.bitmap);
        this.Controls.Add(this.border);
        this.Controls.Add(this.alignmentLabel);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.ok);
        this.Controls.Add(this.bitmapOn);
        this.Controls.Add(this.textLabel);
        this.Controls.Add(this.text);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FTLabelForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "FT Label Properties";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FTLabelForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.FTLabelForm_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FTLabelForm_HelpRequested);
        ((System.ComponentModel.ISupportInitialize)(this.backgroundColor)).EndInit();
        this.alignmentLabel.ResumeLayout(false);
        this.alignmentLabel.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}
