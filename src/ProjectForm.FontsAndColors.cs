/*
 * Event handlers for ProjectForm's font, colour, combo-box and help controls, all reading and
 * writing settings on the form's data object. In fontsList or colorsList, each node's Name picks a
 * fixed set of data properties. A font uses a family name, size, style integer and ARGB integer; a
 * colour uses one ARGB integer. The edit handlers load the stored values into a FontDialog or
 * ColorDialog and write them back only on OK. The reset handlers copy values from a freshly
 * constructed FaultTreeModel. Both then call PopulateControls, with 10 for fonts and 11 for
 * colours.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Data.OleDb;
using System.Windows.Forms;

partial class ProjectForm : Form
{
    /// <summary>
    /// Edits the font and colour of the entry chosen in fontsList. The node's Name selects one
    /// group of four data properties, which become a Font and a Color, are shown in a FontDialog
    /// and are written back only if the user presses OK. Each name appears in two parallel chains
    /// here, one to read and one to write, and again in button6_Click. A new font entry needs
    /// matching branches in all three places, or it can be shown but never saved, or never reset.
    /// </summary>
    private void button7_Click(object sender, EventArgs e)
    {
        Font fnt;
        Color clr;

        // With no selection fontName stays empty and matches no branch, so the final else shows
        // the prompt and returns before any dialog opens.
        TreeNode node = fontsList.SelectedNode;
        String fontName = "";
        if (node != null)
            fontName = node.Name;
        // Plain string equality against the node's Name, so spelling and case must match the Name
        // given to the tree node exactly.
        if (fontName == "fontRBDIDs")
        {
            // The family name comes from the Label property, the size from Weight and the style
            // from Min. The Font constructor throws ArgumentException when the size is not
            // positive, so a stored size of zero fails here.
            fnt = new Font(data.EighthLabel,
                data.EighthWeight, (FontStyle)data.EighthMin);
            // The Max property holds the colour as a packed ARGB integer, the same form that
            // ToArgb writes back after OK.
            clr = ValueConverter.ColorFromArgb(data.EighthMax);
        }
        else if (fontName == "fontRBDDescriptions")
        {
            fnt = new Font(data.NinthLabel,
                data.NinthWeight, (FontStyle)data.NinthMin);
            clr = ValueConverter.ColorFromArgb(data.NinthMax);
        }
        else if (fontName == "fontRBDLabels")
        {
            fnt = new Font(data.TenthLabel,
                data.TenthWeight, (FontStyle)data.TenthMin);
            clr = ValueConverter.ColorFromArgb(data.TenthMax);
        }
        else if (fontName == "fontFTIds")
        {
            // The groups do not follow the list order: the fault tree ID entry uses the First
            // group, the RBD entries use Eighth to Tenth, and the event tree consequence entry
            // uses Eleventh. Only the node Name, not its position, fixes which properties are
            // read.
            fnt = new Font(data.FirstLabel,
                data.FirstWeight, (FontStyle)data.FirstMin);
            clr = ValueConverter.ColorFromArgb(data.FirstMax);
        }
        else if (fontName == "fontFTDescriptions")
        {
            fnt = new Font(data.SecondLabel,
                data.SecondWeight, (FontStyle)data.SecondMin);
            clr = ValueConverter.ColorFromArgb(data.SecondMax);
        }
        else if (fontName == "fontFTLabels")
        {
            fnt = new Font(data.ThirdLabel,
                data.ThirdWeight, (FontStyle)data.ThirdMin);
            clr = ValueConverter.ColorFromArgb(data.ThirdMax);
        }
        else if (fontName == "fontETConsequenceDescriptions")
        {
            fnt = new Font(data.EleventhLabel,
                data.EleventhWeight, (FontStyle)data.EleventhMin);
            clr = ValueConverter.ColorFromArgb(data.EleventhMax);
        }
        else if (fontName == "fontETLabels")
        {
            fnt = new Font(data.FourthLabel,
                data.FourthWeight, (FontStyle)data.FourthMin);
            clr = ValueConverter.ColorFromArgb(data.FourthMax);
        }
        else if (fontName == "fontETBranches")
        {
            fnt = new Font(data.FifthLabel,
                data.FifthWeight, (FontStyle)data.FifthMin);
            clr = ValueConverter.ColorFromArgb(data.FifthMax);
        }
        else if (fontName == "fontETColumns")
        {
            fnt = new Font(data.SixthLabel,
                data.SixthWeight, (FontStyle)data.SixthMin);
            clr = ValueConverter.ColorFromArgb(data.SixthMax);
        }
        else if (fontName == "fontETColumnData")
        {
            fnt = new Font(data.SeventhLabel,
                data.SeventhWeight, (FontStyle)data.SeventhMin);
            clr = ValueConverter.ColorFromArgb(data.SeventhMax);
        }
        else if (fontName == "fontMarkovDiagrams")
        {
            fnt = new Font(data.TwelfthLabel,
                data.TwelfthWeight, (FontStyle)data.TwelfthMin);
            clr = ValueConverter.ColorFromArgb(data.TwelfthMax);
        }
        else if (fontName == "fontMarkovParameters")
        {
            fnt = new Font(data.ThirteenthLabel,
                data.ThirteenthWeight, (FontStyle)data.ThirteenthMin);
            clr = ValueConverter.ColorFromArgb(data.ThirteenthMax);
        }
        else
        {
            // The prompt goes through Translator.Translate before MessageHelper shows it; nothing
            // in data has been touched at this point.
            MessageHelper.ShowMessage(this, Translator.Translate("First select the appropriate font to change"));
            return;
        }
        // Both dialog values are seeded from the stored setting, so the dialog opens on the
        // current choice.
        FontDialog fd = new FontDialog();
        fd.Font = fnt;
        fd.Color = clr;
        // ShowColor makes the dialog offer a colour choice, so fd.Color can carry a new colour
        // back alongside the font.
        fd.ShowColor = true;
        // On Cancel, every data property and the display stay as they were.
        if (fd.ShowDialog(this) == DialogResult.OK)
        {
            // The read chain has already returned for unknown names, so exactly one branch of this
            // chain runs.
            if (fontName == "fontRBDIDs")
            {
                data.EighthLabel = fd.Font.Name;
                data.EighthWeight = fd.Font.Size;
                // The style is stored as the integer value of the FontStyle flags. For example,
                // Bold plus Italic is 1 | 2 = 3, and the cast in the read chain turns 3 back into
                // both flags.
                data.EighthMin = (int)fd.Font.Style;
                // ToArgb packs alpha, red, green and blue into one int; opaque red is 0xFFFF0000,
                // which is stored as -65536.
                data.EighthMax = fd.Color.ToArgb();
            }
            else if (fontName == "fontRBDDescriptions")
            {
                data.NinthLabel = fd.Font.Name;
                data.NinthWeight = fd.Font.Size;
                data.NinthMin = (int)fd.Font.Style;
                data.NinthMax = fd.Color.ToArgb();
            }
            else if (fontName == "fontRBDLabels")
            {
                data.TenthLabel = fd.Font.Name;
                data.TenthWeight = fd.Font.Size;
                data.TenthMin = (int)fd.Font.Style;
                data.TenthMax = fd.Color.ToArgb();
            }
            else if (fontName == "fontFTIds")
            {
                data.FirstLabel = fd.Font.Name;
                data.FirstWeight = fd.Font.Size;
                data.FirstMin = (int)fd.Font.Style;
                data.FirstMax = fd.Color.ToArgb();
            }
            else if (fontName == "fontFTDescriptions")
            {
                data.SecondLabel = fd.Font.Name;
                data.SecondWeight = fd.Font.Size;
                data.SecondMin = (int)fd.Font.Style;
                data.SecondMax = fd.Color.ToArgb();
            }
            else if (fontName == "fontFTLabels")
            {
                data.ThirdLabel = fd.Font.Name;
                data.ThirdWeight = fd.Font.Size;
                data.ThirdMin = (int)fd.Font.Style;
                data.ThirdMax = fd.Color.ToArgb();
            }
            else if (fontName == "fontETConsequenceDescriptions")
            {
                data.EleventhLabel = fd.Font.Name;
                data.EleventhWeight = fd.Font.Size;
                data.EleventhMin = (int)fd.Font.Style;
                data.EleventhMax = fd.Color.ToArgb();
            }
            else if (fontName == "fontETLabels")
            {
                data.FourthLabel = fd.Font.Name;
                data.FourthWeight = fd.Font.Size;
                data.FourthMin = (int)fd.Font.Style;
                data.FourthMax = fd.Color.ToArgb();
            }
            else if (fontName == "fontETBranches")
            {
                data.FifthLabel = fd.Font.Name;
                data.FifthWeight = fd.Font.Size;
                data.FifthMin = (int)fd.Font.Style;
                data.FifthMax = fd.Color.ToArgb();
            }
            else if (fontName == "fontETColumns")
            {
                data.SixthLabel = fd.Font.Name;
                data.SixthWeight = fd.Font.Size;
                data.SixthMin = (int)fd.Font.Style;
                data.SixthMax = fd.Color.ToArgb();
            }
            else if (fontName == "fontETColumnData")
            {
                data.SeventhLabel = fd.Font.Name;
                data.SeventhWeight = fd.Font.Size;
                data.SeventhMin = (int)fd.Font.Style;
                data.SeventhMax = fd.Color.ToArgb();
            }
            else if (fontName == "fontMarkovDiagrams")
            {
                data.TwelfthLabel = fd.Font.Name;
                data.TwelfthWeight = fd.Font.Size;
                data.TwelfthMin = (int)fd.Font.Style;
                data.TwelfthMax = fd.Color.ToArgb();
            }
            else if (fontName == "fontMarkovParameters")
            {
                data.ThirteenthLabel = fd.Font.Name;
                data.ThirteenthWeight = fd.Font.Size;
                data.ThirteenthMin = (int)fd.Font.Style;
                data.ThirteenthMax = fd.Color.ToArgb();
            }

            // The refresh runs only after OK, with the argument 10 that both font handlers pass;
            // the colour handlers pass 11.
            PopulateControls(10);
        }
    }

    /// <summary>
    /// Restores font settings from a freshly constructed FaultTreeModel. It resets only the entry
    /// selected in fontsList, or all thirteen groups when the sender is the button named
    /// fontsResetAll. Unlike button7_Click, these are separate if statements rather than an else
    /// chain, so the reset-all flag passes every test in turn.
    /// </summary>
    private void button6_Click(object sender, EventArgs e)
    {
        // Built only as a source of default values; its properties right after construction are
        // what get copied into data.
        FaultTreeModel proj0 = new FaultTreeModel("");

        TreeNode node = fontsList.SelectedNode;
        String fontName = "";
        if (node != null)
            fontName = node.Name;

        // The cast requires sender to be a Button, so this handler cannot take the plain Object
        // that the double-click handlers pass. The button's Name alone chooses between one entry
        // and all of them.
        Button button = (Button)sender;
        bool allColors = false;
        if (button.Name == "fontsResetAll")
            allColors = true;
        else
            allColors = false;

        // Set by whichever block runs, so afterwards it shows whether the selected name matched
        // any font group.
        bool anyColorSelected = false;

        // Each block copies all four properties of its group, so a reset restores name, size,
        // style and colour together.
        if (fontName == "fontRBDIDs" || allColors)
        {
            data.EighthLabel = proj0.EighthLabel;
            data.EighthWeight = proj0.EighthWeight;
            data.EighthMin = proj0.EighthMin;
            data.EighthMax = proj0.EighthMax;
            anyColorSelected = true;
        }

        if (fontName == "fontRBDDescriptions" || allColors)
        {
            data.NinthLabel = proj0.NinthLabel;
            data.NinthWeight = proj0.NinthWeight;
            data.NinthMin = proj0.NinthMin;
            data.NinthMax = proj0.NinthMax;
            anyColorSelected = true;
        }

        if (fontName == "fontRBDLabels" || allColors)
        {
            data.TenthLabel = proj0.TenthLabel;
            data.TenthWeight = proj0.TenthWeight;
            data.TenthMin = proj0.TenthMin;
            data.TenthMax = proj0.TenthMax;
            anyColorSelected = true;
        }

        if (fontName == "fontFTIds" || allColors)
        {
            data.FirstLabel = proj0.FirstLabel;
            data.FirstWeight = proj0.FirstWeight;
            data.FirstMin = proj0.FirstMin;
            data.FirstMax = proj0.FirstMax;
            anyColorSelected = true;
        }

        if (fontName == "fontFTDescriptions" || allColors)
        {
            data.SecondLabel = proj0.SecondLabel;
            data.SecondWeight = proj0.SecondWeight;
            data.SecondMin = proj0.SecondMin;
            data.SecondMax = proj0.SecondMax;
            anyColorSelected = true;
        }

        if (fontName == "fontFTLabels" || allColors)
        {
            data.ThirdLabel = proj0.ThirdLabel;
            data.ThirdWeight = proj0.ThirdWeight;
            data.ThirdMin = proj0.ThirdMin;
            data.ThirdMax = proj0.ThirdMax;
            anyColorSelected = true;
        }

        if (fontName == "fontETConsequenceDescriptions" || allColors)
        {
            data.EleventhLabel = proj0.EleventhLabel;
            data.EleventhWeight = proj0.EleventhWeight;
            data.EleventhMin = proj0.EleventhMin;
            data.EleventhMax = proj0.EleventhMax;
            anyColorSelected = true;
        }

        if (fontName == "fontETLabels" || allColors)
        {
            data.FourthLabel = proj0.FourthLabel;
            data.FourthWeight = proj0.FourthWeight;
            data.FourthMin = proj0.FourthMin;
            data.FourthMax = proj0.FourthMax;
            anyColorSelected = true;
        }

        if (fontName == "fontETBranches" || allColors)
        {
            data.FifthLabel = proj0.FifthLabel;
            data.FifthWeight = proj0.FifthWeight;
            data.FifthMin = proj0.FifthMin;
            data.FifthMax = proj0.FifthMax;
            anyColorSelected = true;
        }

        if (fontName == "fontETColumns" || allColors)
        {
            data.SixthLabel = proj0.SixthLabel;
            data.SixthWeight = proj0.SixthWeight;
            data.SixthMin = proj0.SixthMin;
            data.SixthMax = proj0.SixthMax;
            anyColorSelected = true;
        }

        if (fontName == "fontETColumnData" || allColors)
        {
            data.SeventhLabel = proj0.SeventhLabel;
            data.SeventhWeight = proj0.SeventhWeight;
            data.SeventhMin = proj0.SeventhMin;
            data.SeventhMax = proj0.SeventhMax;
            anyColorSelected = true;
        }

        if (fontName == "fontMarkovDiagrams" || allColors)
        {
            data.TwelfthLabel = proj0.TwelfthLabel;
            data.TwelfthWeight = proj0.TwelfthWeight;
            data.TwelfthMin = proj0.TwelfthMin;
            data.TwelfthMax = proj0.TwelfthMax;
            anyColorSelected = true;
        }

        if (fontName == "fontMarkovParameters" || allColors)
        {
            data.ThirteenthLabel = proj0.ThirteenthLabel;
            data.ThirteenthWeight = proj0.ThirteenthWeight;
            data.ThirteenthMin = proj0.ThirteenthMin;
            data.ThirteenthMax = proj0.ThirteenthMax;
            anyColorSelected = true;
        }

        // With reset-all every block has already run, so this prompt appears only when a single
        // reset matched nothing. In that case no property changed, and returning skips the
        // refresh.
        if (!allColors && !anyColorSelected)
        {
            MessageHelper.ShowMessage(this, Translator.Translate("First select the appropriate font to reset"));
            return;
        }

        PopulateControls(10);
    }

    /// <summary>
    /// Double-clicking opens the font editor for leaf entries only. A node with children is treated
    /// as a heading and ignored. With no node selected, the editor is still called and shows its
    /// own selection prompt.
    /// </summary>
    private void fontsList_DoubleClick(object sender, EventArgs e)
    {
        bool bTreeNode = false;
        if (fontsList.SelectedNode != null)
        {
            // GetNodeCount(false) counts only direct children, and any count above zero marks the
            // node as a heading.
            if (fontsList.SelectedNode.GetNodeCount(false) == 0)
                bTreeNode = false;
            else
                bTreeNode = true;
        }
        else
            bTreeNode = false;
        
        // Returning here keeps a double-click on a heading, which the TreeView also uses to expand
        // or collapse it, from opening the dialog.
        if (bTreeNode == true) return;
        
        // button7_Click reads neither argument, so throwaway objects are enough here.
        // button6_Click would reject these because of its Button cast.
        Object sender0 = new Object();
        EventArgs e0 = new EventArgs();
        button7_Click(sender0, e0);
    }

    /// <summary>
    /// Edits one colour chosen in colorsList through a ColorDialog. Each node Name maps to a single
    /// data property that holds the colour as an ARGB int, so follow the mapping here rather than
    /// the property names. As with fonts, the name lists here and in button8_Click must stay in
    /// step. The dialog's custom colour slots are loaded from and saved to data.Indices, so they
    /// carry over to the next time the dialog opens.
    /// </summary>
    private void button9_Click(object sender, EventArgs e)
    {
        Color clr;

        // The same fallback as the font editor: with no selection colorName matches nothing and
        // the prompt below is shown.
        TreeNode node = colorsList.SelectedNode;
        String colorName = "";
        if (node != null)
            colorName = node.Name;

        // For example, selecting colorFTAnd reads ImportCountTotal, and
        // ValueConverter.ColorFromArgb turns that int into the dialog's starting colour.
        if (colorName == "colorRBDBlock")
            clr = ValueConverter.ColorFromArgb(data.CheckedCount);
        else if (colorName == "colorRBDTrueBlock")
            clr = ValueConverter.ColorFromArgb(data.ModifiedCount);
        else if (colorName == "colorRBDFalseBlock")
            clr = ValueConverter.ColorFromArgb(data.ErrorCount);
        else if (colorName == "colorRBDNode")
            clr = ValueConverter.ColorFromArgb(data.WarningCount);
        else if (colorName == "colorRBDVoteNode")
            clr = ValueConverter.ColorFromArgb(data.InfoCount);
        else if (colorName == "colorRBDConnection")
            clr = ValueConverter.ColorFromArgb(data.UndoCount);
        else if (colorName == "colorRBDLabel")
            clr = ValueConverter.ColorFromArgb(data.RedoCount);
        else if (colorName == "colorFTOr")
            clr = ValueConverter.ColorFromArgb(data.ReferenceCount);
        else if (colorName == "colorFTAnd")
            clr = ValueConverter.ColorFromArgb(data.ImportCountTotal);
        else if (colorName == "colorFTVote")
            clr = ValueConverter.ColorFromArgb(data.ExportCountTotal);
        else if (colorName == "colorFTNot")
            clr = ValueConverter.ColorFromArgb(data.ResourceCount);
        else if (colorName == "colorFTXor")
            clr = ValueConverter.ColorFromArgb(data.AssetCount);
        else if (colorName == "colorFTInhibit")
            clr = ValueConverter.ColorFromArgb(data.ModuleCount);
        else if (colorName == "colorFTPriority")
            clr = ValueConverter.ColorFromArgb(data.ScriptCount);
        else if (colorName == "colorFTTransfer")
            clr = ValueConverter.ColorFromArgb(data.PackageCount);
        else if (colorName == "colorFTNull")
            clr = ValueConverter.ColorFromArgb(data.TagCount);
        else if (colorName == "colorFTBasic")
            clr = ValueConverter.ColorFromArgb(data.KeywordCount);
        else if (colorName == "colorFTUndeveloped")
            clr = ValueConverter.ColorFromArgb(data.AliasCount);
        else if (colorName == "colorFTConditional")
            clr = ValueConverter.ColorFromArgb(data.NoteCount);
        else if (colorName == "colorFTHouseTrue")
            clr = ValueConverter.ColorFromArgb(data.NodeCount);
        else if (colorName == "colorFTHouseFalse")
            clr = ValueConverter.ColorFromArgb(data.ChildCount2);
        else if (colorName == "colorFTDormant")
            clr = ValueConverter.ColorFromArgb(data.DepthLimit);
        else if (colorName == "colorFTLabel")
            clr = ValueConverter.ColorFromArgb(data.VisibleCount);
        else if (colorName == "colorETLabel")
            clr = ValueConverter.ColorFromArgb(data.SelectedCount);
        else if (colorName == "colorMarkovState")
            clr = ValueConverter.ColorFromArgb(data.HistoryLimit);
        else if (colorName == "colorMarkovTransition")
            clr = ValueConverter.ColorFromArgb(data.ChangeCount);
        else
        {
            MessageHelper.ShowMessage(this, Translator.Translate("First select the appropriate color to change"));
            return;
        }

        // The dialog is opened only after a valid name has produced a starting colour.
        ColorDialog cd = new ColorDialog();
        cd.Color = clr;
        // Setting CustomColors copies the array into the dialog, and reading it returns a copy.
        // Only the loop below carries the slots the user defined back into data.Indices.
        cd.CustomColors = data.Indices;
        if (cd.ShowDialog(this) == DialogResult.OK)
        {
            // Sixteen is the number of custom colour slots the dialog provides. data.Indices must
            // hold at least that many, or this write throws IndexOutOfRangeException. The slots
            // are saved only on OK.
            for (int i = 0; i < 16; i++)
                data.Indices[i] = cd.CustomColors[i];

            // The read chain returned for unknown names and lists the same names, so one of these
            // assignments always runs.
            if (colorName == "colorRBDBlock")
                data.CheckedCount = cd.Color.ToArgb();
            else if (colorName == "colorRBDTrueBlock")
                data.ModifiedCount = cd.Color.ToArgb();
            else if (colorName == "colorRBDFalseBlock")
                data.ErrorCount = cd.Color.ToArgb();
            else if (colorName == "colorRBDNode")
                data.WarningCount = cd.Color.ToArgb();
            else if (colorName == "colorRBDVoteNode")
                data.InfoCount = cd.Color.ToArgb();
            else if (colorName == "colorRBDConnection")
                data.UndoCount = cd.Color.ToArgb();
            else if (colorName == "colorRBDLabel")
                data.RedoCount = cd.Color.ToArgb();
            else if (colorName == "colorFTOr")
                data.ReferenceCount = cd.Color.ToArgb();
            else if (colorName == "colorFTAnd")
                data.ImportCountTotal = cd.Color.ToArgb();
            else if (colorName == "colorFTVote")
                data.ExportCountTotal = cd.Color.ToArgb();
            else if (colorName == "colorFTNot")
                data.ResourceCount = cd.Color.ToArgb();
            else if (colorName == "colorFTXor")
                data.AssetCount = cd.Color.ToArgb();
            else if (colorName == "colorFTInhibit")
                data.ModuleCount = cd.Color.ToArgb();
            else if (colorName == "colorFTPriority")
                data.ScriptCount = cd.Color.ToArgb();
            else if (colorName == "colorFTTransfer")
                data.PackageCount = cd.Color.ToArgb();
            else if (colorName == "colorFTNull")
                data.TagCount = cd.Color.ToArgb();
            else if (colorName == "colorFTBasic")
                data.KeywordCount = cd.Color.ToArgb();
            else if (colorName == "colorFTUndeveloped")
                data.AliasCount = cd.Color.ToArgb();
            else if (colorName == "colorFTConditional")
                data.NoteCount = cd.Color.ToArgb();
            else if (colorName == "colorFTHouseTrue")
                data.NodeCount = cd.Color.ToArgb();
            else if (colorName == "colorFTHouseFalse")
                data.ChildCount2 = cd.Color.ToArgb();
            else if (colorName == "colorFTDormant")
                data.DepthLimit = cd.Color.ToArgb();
            else if (colorName == "colorFTLabel")
                data.VisibleCount = cd.Color.ToArgb();
            else if (colorName == "colorETLabel")
                data.SelectedCount = cd.Color.ToArgb();
            else if (colorName == "colorMarkovState")
                data.HistoryLimit = cd.Color.ToArgb();
            else if (colorName == "colorMarkovTransition")
                data.ChangeCount = cd.Color.ToArgb();

            // 11 is the refresh argument that both colour handlers pass.
            PopulateControls(11);
        }
    }

    /// <summary>
    /// Restores colours from a freshly constructed FaultTreeModel: just the entry selected in
    /// colorsList, or every entry when the sender's Name is colorsResetAll. Separate if statements
    /// let the reset-all flag reach each of them; each block copies one ARGB int.
    /// </summary>
    private void button8_Click(object sender, EventArgs e)
    {
        // A new model is built on each call only to read its default values; nothing keeps it
        // afterwards.
        FaultTreeModel proj0 = new FaultTreeModel("");

        TreeNode node = colorsList.SelectedNode;
        String colorName = "";
        if (node != null)
            colorName = node.Name;

        // The same hard cast as the font reset, so sender must be a Button.
        Button button = (Button)sender;
        bool allColors = false;
        if (button.Name == "colorsResetAll")
            allColors = true;
        else
            allColors = false;

        bool anyColorSelected = false;

        // For example, with colorFTOr selected only ReferenceCount is copied and the flag becomes
        // true; with reset-all, every entry below is copied as well.
        if (colorName == "colorRBDBlock" || allColors)
        {
            data.CheckedCount = proj0.CheckedCount;
            anyColorSelected = true;
        }

        if (colorName == "colorRBDTrueBlock" || allColors)
        {
            data.ModifiedCount = proj0.ModifiedCount;
            anyColorSelected = true;
        }

        if (colorName == "colorRBDFalseBlock" || allColors)
        {
            data.ErrorCount = proj0.ErrorCount;
            anyColorSelected = true;
        }

        if (colorName == "colorRBDNode" || allColors)
        {
            data.WarningCount = proj0.WarningCount;
            anyColorSelected = true;
        }

        if (colorName == "colorRBDVoteNode" || allColors)
        {
            data.InfoCount = proj0.InfoCount;
            anyColorSelected = true;
        }

        if (colorName == "colorRBDConnection" || allColors)
        {
            data.UndoCount = proj0.UndoCount;
            anyColorSelected = true;
        }

        if (colorName == "colorRBDLabel" || allColors)
        {
            data.RedoCount = proj0.RedoCount;
            anyColorSelected = true;
        }

        if (colorName == "colorFTOr" || allColors)
        {
            data.ReferenceCount = proj0.ReferenceCount;
            anyColorSelected = true;
        }

        if (colorName == "colorFTAnd" || allColors)
        {
            data.ImportCountTotal = proj0.ImportCountTotal;
            anyColorSelected = true;
        }

        if (colorName == "colorFTVote" || allColors)
        {
            data.ExportCountTotal = proj0.ExportCountTotal;
            anyColorSelected = true;
        }

        if (colorName == "colorFTNot" || allColors)
        {
            data.ResourceCount = proj0.ResourceCount;
            anyColorSelected = true;
        }

        if (colorName == "colorFTXor" || allColors)
        {
            data.AssetCount = proj0.AssetCount;
            anyColorSelected = true;
        }

        if (colorName == "colorFTInhibit" || allColors)
        {
            data.ModuleCount = proj0.ModuleCount;
            anyColorSelected = true;
        }

        if (colorName == "colorFTPriority" || allColors)
        {
            data.ScriptCount = proj0.ScriptCount;
            anyColorSelected = true;
        }

        if (colorName == "colorFTTransfer" || allColors)
        {
            data.PackageCount = proj0.PackageCount;
            anyColorSelected = true;
        }

        if (colorName == "colorFTNull" || allColors)
        {
            data.TagCount = proj0.TagCount;
            anyColorSelected = true;
        }

        if (colorName == "colorFTBasic" || allColors)
        {
            data.KeywordCount = proj0.KeywordCount;
            anyColorSelected = true;
        }

        if (colorName == "colorFTUndeveloped" || allColors)
        {
            data.AliasCount = proj0.AliasCount;
            anyColorSelected = true;
        }

        if (colorName == "colorFTConditional" || allColors)
        {
            data.NoteCount = proj0.NoteCount;
            anyColorSelected = true;
        }

        if (colorName == "colorFTHouseTrue" || allColors)
        {
            data.NodeCount = proj0.NodeCount;
            anyColorSelected = true;
        }

        if (colorName == "colorFTHouseFalse" || allColors)
        {
            data.ChildCount2 = proj0.ChildCount2;
            anyColorSelected = true;
        }

        if (colorName == "colorFTDormant" || allColors)
        {
            data.DepthLimit = proj0.DepthLimit;
            anyColorSelected = true;
        }

        if (colorName == "colorFTLabel" || allColors)
        {
            data.VisibleCount = proj0.VisibleCount;
            anyColorSelected = true;
        }

        if (colorName == "colorETLabel" || allColors)
        {
            data.SelectedCount = proj0.SelectedCount;
            anyColorSelected = true;
        }

        if (colorName == "colorMarkovState" || allColors)
        {
            data.HistoryLimit = proj0.HistoryLimit;
            anyColorSelected = true;
        }

        if (colorName == "colorMarkovTransition" || allColors)
        {
            data.ChangeCount = proj0.ChangeCount;
            anyColorSelected = true;
        }

        // Nothing has been modified when this prompt shows, so returning before PopulateControls
        // leaves the view as it was.
        if (!allColors && !anyColorSelected)
        {
            MessageHelper.ShowMessage(this, Translator.Translate("First select the appropriate color to reset"));
            return;
        }

        PopulateControls(11);
    }

    /// <summary>
    /// The same leaf-only rule as fontsList_DoubleClick, routed to the colour editor. button9_Click
    /// reads neither argument, so the fresh objects passed to it are never inspected.
    /// </summary>
    private void colorsList_DoubleClick(object sender, EventArgs e)
    {
        bool bTreeNode = false;
        if (colorsList.SelectedNode != null)
        {
            if (colorsList.SelectedNode.GetNodeCount(false) == 0)
                bTreeNode = false;
            else
                bTreeNode = true;
        }
        else
            bTreeNode = false;
        
        if (bTreeNode == true) return;

        Object sender0 = new Object();
        EventArgs e0 = new EventArgs();
        button9_Click(sender0, e0);
    }

    /// <summary>
    /// Each of these handlers stores a combo box's SelectedIndex as an enum by a direct cast, so
    /// the combo's item order must match the enum's numeric values: index 2 becomes the member
    /// whose value is 2. SelectedIndex is -1 when nothing is selected, and the guard skips that
    /// case so the stored value is kept.
    /// </summary>
    private void ftPopUpSymbol_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ftPopUpSymbol.SelectedIndex >= 0) data.intMaximumPopUpSymbolFTView = (DiagramRenderer.DashStyle2)ftPopUpSymbol.SelectedIndex;
    }

    private void rbdPopUpSymbol_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rbdPopUpSymbol.SelectedIndex >= 0) data.intMaximumPopUpSymbolRBDView = (DiagramRenderer.DashStyle2)rbdPopUpSymbol.SelectedIndex;
    }

    /// <summary>
    /// The FT and ET alignment combos cast to the same ArrowHead enum, so both item lists must
    /// follow that enum's order.
    /// </summary>
    private void ftGridAlignment_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ftGridAlignment.SelectedIndex >= 0) data.intFtGridAlignment = (DiagramRenderer.ArrowHead)ftGridAlignment.SelectedIndex;
    }

    private void etGridAlignment_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (etGridAlignment.SelectedIndex >= 0) data.intEtGridAlignment = (DiagramRenderer.ArrowHead)etGridAlignment.SelectedIndex;
    }

    /// <summary>
    /// The gate and system result combos cast to GridMode, and the event and component combos to
    /// ImportanceMeasure. The lists in each pair must share their enum's order.
    /// </summary>
    private void ftDisplayedGateResultsCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ftDisplayedGateResultsCombo.SelectedIndex >= 0) data.intFTViewDisplayedGateResults = (DiagramRenderer.GridMode)ftDisplayedGateResultsCombo.SelectedIndex;
    }

    private void ftDisplayedEventResultsCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ftDisplayedEventResultsCombo.SelectedIndex >= 0) data.intFTViewDisplayedEventResults = (DiagramRenderer.ImportanceMeasure)ftDisplayedEventResultsCombo.SelectedIndex;
    }

    private void rbdDisplayedSystemResultsCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rbdDisplayedSystemResultsCombo.SelectedIndex >= 0) data.intRBDViewDisplayedSystemResults = (DiagramRenderer.GridMode)rbdDisplayedSystemResultsCombo.SelectedIndex;
    }

    private void rbdDisplayedComponentResultsCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rbdDisplayedComponentResultsCombo.SelectedIndex >= 0) data.intRBDViewDisplayedComponentResults = (DiagramRenderer.ImportanceMeasure)rbdDisplayedComponentResultsCombo.SelectedIndex;
    }

    /// <summary>
    /// Opens the help page for whichever tab is active when help is requested. A tab not listed
    /// here falls through every branch and no page opens, so a new tab needs its own branch to get
    /// help.
    /// </summary>
    private void ProjectForm_HelpRequested(object sender, HelpEventArgs e)
    {
        // Tabs are compared by object reference, so changing a tab's caption does not affect which
        // page it maps to.
        if (tabControl.SelectedTab == projectTab)
            HelpLauncher.ShowHelp("Project_Form_Project.htm");
        else if (tabControl.SelectedTab == pdGeneralTab)
            HelpLauncher.ShowHelp("Project_Form_PDGeneral.htm");
        else if (tabControl.SelectedTab == pdPhasesTab)
            HelpLauncher.ShowHelp("Project_Form_PDPhases.htm");
        else if (tabControl.SelectedTab == pdFidesPhasesTab)
            HelpLauncher.ShowHelp("FIDES_Process_and_Phases_Options.htm");
        else if (tabControl.SelectedTab == pdFidesRuggedisingTab)
            HelpLauncher.ShowHelp("Ruggedising_Options.htm");
        else if (tabControl.SelectedTab == fmGeneralTab)
            HelpLauncher.ShowHelp("Project_Form_FMGeneral.htm");
        else if (tabControl.SelectedTab == ssaGeneralTab)
            HelpLauncher.ShowHelp("Project_Form_SSAGeneral.htm");
        else if (tabControl.SelectedTab == fmRankingsTab)
            HelpLauncher.ShowHelp("Project_Form_FMRankings.htm");
        else if (tabControl.SelectedTab == rbdftetGeneralTab)
            HelpLauncher.ShowHelp("Project_Form_RBDFTETGeneral.htm");
        else if (tabControl.SelectedTab == allocationGeneralTab)
            HelpLauncher.ShowHelp("Project_Form_AllocationGeneral.htm");
        else if (tabControl.SelectedTab == rbdSetsGenerationTab)
            HelpLauncher.ShowHelp("Project_Form_RBDSetsGeneration.htm");
        else if (tabControl.SelectedTab == ftetSetsGenerationTab)
            HelpLauncher.ShowHelp("Project_Form_FTETSetsGeneration.htm");
        else if (tabControl.SelectedTab == rbdftetCalculationTab)
            HelpLauncher.ShowHelp("Project_Form_RBDFTETCalculation.htm");
        else if (tabControl.SelectedTab == rbdftetPhasesTab)
            HelpLauncher.ShowHelp("Project_Form_RBDFTETPhases.htm");
        else if (tabControl.SelectedTab == confidenceTab)
            HelpLauncher.ShowHelp("Project_Form_Confidence.htm");
        else if (tabControl.SelectedTab == consequencesTab)
            HelpLauncher.ShowHelp("Project_Form_Consequences.htm");
        else if (tabControl.SelectedTab == eventGroupsTab)
            HelpLauncher.ShowHelp("Project_Form_EventGroups.htm");
        else if (tabControl.SelectedTab == pdViewTab)
            HelpLauncher.ShowHelp("Project_Form_PDView.htm");
        else if (tabControl.SelectedTab == fmViewTab)
            HelpLauncher.ShowHelp("Project_Form_FMView.htm");
        else if (tabControl.SelectedTab == rbdViewTab)
            HelpLauncher.ShowHelp("Project_Form_RBDView.htm");
        else if (tabControl.SelectedTab == ftViewTab)
            HelpLauncher.ShowHelp("Project_Form_FTView.htm");
        else if (tabControl.SelectedTab == etViewTab)
            HelpLauncher.ShowHelp("Project_Form_ETView.htm");
        else if (tabControl.SelectedTab == markovViewTab)
            HelpLauncher.ShowHelp("Project_Form_MarkovView.htm");
        else if (tabControl.SelectedTab == allocationViewTab)
            HelpLauncher.ShowHelp("Project_Form_AllocationView.htm");
        else if (tabControl.SelectedTab == fmHeadersTab)
            HelpLauncher.ShowHelp("Project_Form_FMHeaders.htm");
        else if (tabControl.SelectedTab == ssaHeadersTab)
            HelpLauncher.ShowHelp("Project_Form_SSAHeaders.htm");
        else if (tabControl.SelectedTab == notesTab)
            HelpLauncher.ShowHelp("Project_Form_Notes.htm");
        else if (tabControl.SelectedTab == rbdftetLibraryTab)
            HelpLauncher.ShowHelp("Project_Form_RBDFTETLibrary.htm");
        else if (tabControl.SelectedTab == pdConnectionsTab)
            HelpLauncher.ShowHelp("Project_Form_PDConnections.htm");
        else if (tabControl.SelectedTab == dataLinksTab)
            HelpLauncher.ShowHelp("Project_Form_DataLinks.htm");
        else if (tabControl.SelectedTab == precisionTab)
            HelpLauncher.ShowHelp("Project_Form_Precision.htm");
        else if (tabControl.SelectedTab == rbdftetmkvFontsTab)
            HelpLauncher.ShowHelp("Project_Form_RBDFTETMKVFonts.htm");
        else if (tabControl.SelectedTab == rbdftetmkvColorsTab)
            HelpLauncher.ShowHelp("Project_Form_RBDFTETMKVColors.htm");
    }
}
