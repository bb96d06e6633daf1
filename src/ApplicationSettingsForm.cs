/*
 * Runs a tabbed options dialog that copies an ApplicationSettings object into its controls, lets
 * the user change it, and writes it back. UpdateView is the single refresh routine: selector 0
 * fills every tab, and other selector numbers refresh one group after a handler has changed the
 * settings. Fonts, colors, backup, encoding, thread and plugin handlers write into
 * applicationSettings as soon as the user acts, while text fields and most check boxes are copied
 * back only in ok_Click. The dialog closes with OK only after Validate accepts the copied values;
 * nothing in the form reverts the earlier direct writes when Cancel is pressed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ReliabilityWorkbench;

/// <summary>
/// Modal options dialog over one ApplicationSettings instance, passed in by the caller and read and
/// written in place.
/// </summary>
class ApplicationSettingsForm : Form
{
    /// <summary>
    /// Settings object being edited; every refresh reads from it and every handler writes into it,
    /// so it must be set before Load runs UpdateView(0).
    /// </summary>
    private ApplicationSettings applicationSettings;
	/// <summary>
	/// Container disposed in Dispose; InitializeComponent never assigns it, so the null check there
	/// matters.
	/// </summary>
	private System.ComponentModel.IContainer components;
    private TabControl tabControl;
    private TabPage fontsTab;
    private Button button6;
    /// <summary>
    /// Tree of font targets whose leaf node Names (for example "fontGridCells") are the keys that
    /// UpdateView, button6_Click and button1_Click match on, so renaming a node in the layout
    /// breaks those lookups.
    /// </summary>
    private TreeView fontsList;
    private Button cancel;
    private Button ok;
    private Button button1;
    private Button fontsResetAll;
    private TabPage colorsTab;
    private Button colorsResetAll;
    private Button button3;
    private Button button4;
    /// <summary>
    /// Tree with one "colorPlots" parent whose children are named "colorPlotsBackground" and
    /// "colorPlotsPlot1" to "colorPlotsPlot20"; the numeric suffix is parsed back into an array
    /// index.
    /// </summary>
    private TreeView colorsList;
    private TabPage filesTab;
    private Button button5;
    private Label label2;
    private TextBox libraryLocation;
    private Button button2;
    private Label label1;
    private TextBox projectLocation;
    private Button button7;
    private Label label3;
    private TextBox bitmapLocation;
    private Button button9;
    private Label label5;
    private TextBox importExportLocation;
    private Button button8;
    private Label label4;
    private TextBox reportLocation;
    private TabPage plotsTab;
    private GroupBox groupBox1;
    private Label label6;
    private TextBox plotMinimumWidth;
    private CheckBox plotPopUp;
    private Label label7;
    private TextBox plotMinimumHeight;
    private CheckBox plotEnableAutoX;
    private Button button10;
    private Label label8;
    private TextBox importExportFileLocation;
    private TabPage undoTab;
    private Label label9;
    private TextBox noUndos;
    private CheckBox plotGradient;
    private TabPage importTab;
    private TabPage backupTab;
    private Label backupIntervalLabel2;
    private Label backupIntervalLabel1;
    private TextBox backupInterval;
    private CheckBox backupEnable;
    private Button backupFolderBrowse;
    private Label backupFolderLabel;
    private TextBox backupFolder;
    private CheckBox importNonStandardEncoding;
    private Label importCodePageLabel;
    private TextBox importCodePage;
    private Button button11;
    private Label label10;
    private TextBox spellingLocation;
    private TabPage threadTab;
    private Label label11;
    /// <summary>
    /// Spinner limited to 1 through 512 in the layout, so assigning a noCalculationThreads value
    /// outside that range to its Value throws.
    /// </summary>
    private NumericUpDown noThreads;
    private Label noDetectedProcessors;
    private CheckBox autoSetThreads;
    private CheckBox xmlProjectFiles;
    private TabPage namingTab;
    private CheckBox renameHierarchyCutAndPaste;
    private CheckBox undoDisableScaleShift;
    private TabPage enterpriseTab;
    private CheckBox localPartsLibrary;
    private Button button12;
    private Label label13;
    private TextBox partsLibraryFileName;
    private Button button13;
    private Label label14;
    private TextBox enterpriseLocation;
    private CheckBox undoDisableEditObject;
    private CheckBox undoDisableAddObject;
    private GroupBox groupBox3;
    private Label differencingSchemeLabel;
    private TextBox differencingScheme;
    private Label differencingBindingConfigurationLabel;
    private Label differencingPortLabel;
    private ComboBox differencingBindingConfigurationCombo;
    private Label differencingHostLabel;
    private TextBox differencingHost;
    private TextBox differencingPort;
    private GroupBox groupBox2;
    private Label schemeLabel;
    private TextBox scheme;
    private TextBox userPrincipalName;
    private Label userPrincipalNameLabel;
    private Label bindingConfigurationLabel;
    private Label portLabel;
    private ComboBox bindingConfigurationCombo;
    private Label hostLabel;
    private TextBox host;
    private TextBox port;
    private TabPage pluginTab;
    private Button copyPluginButton;
    private Button button14;
    private Button button15;
    private Button removePluginButton;
    private Button editPluginButton;
    private Button addPluginButton;
    private Label pluginsLabel;
    /// <summary>
    /// Single-select details list whose item Tag holds the index of the plugin in
    /// applicationSettings.plugins; every plugin handler reads that Tag rather than the row
    /// position.
    /// </summary>
    private ListView pluginList;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private CheckBox importRemovePhonetics;
    private CheckBox renameHierarchyCopyAndPaste;

    /// <summary>
    /// The settings are stored after the controls are built and translated; nothing reads them
    /// until the Load event.
    /// </summary>
    public ApplicationSettingsForm(ApplicationSettings applicationSettings)
    {
        // Must run first so every control exists before the language pass below walks the form.
        InitializeComponent();

        // Translates the form's control texts; UpdateView later overwrites some node and label
        // texts with its own Translate calls.
        Calbezo.Reporting.Service.SetFormLanguage(this, false);

        this.applicationSettings = applicationSettings;
    }

    /// <summary>
    /// Load is the first point where the controls are created and the settings are known, so the
    /// full refresh happens here rather than in the constructor.
    /// </summary>
    private void ApplicationSettingsForm_Load(object sender, EventArgs e)
    {
        // Selector 0 runs every block in UpdateView, including the one-time thread and license
        // steps.
        UpdateView(0);
    }

    /// <summary>
    /// Refreshes controls from applicationSettings: 0 refreshes everything, and 1 fonts, 2 colors,
    /// 3 folder paths, 4 plots, 5 project format, 6 undo count, 7 import, 8 backup values, 9 backup
    /// enable state, 11 code page enable state, 17 thread count, 18 thread enable state, 19
    /// auto-thread box, 20 naming, 21 undo flags, 22 and 24 binding lists, 23 local parts library,
    /// 25 and 26 server fields, 27 enterprise lock, 30 plugin list. Unlisted numbers change
    /// nothing.
    /// </summary>
    private void UpdateView(int selection)
    {
        if (selection == 0)
        {
            // With auto-set on, the stored thread count is replaced by the detected processor
            // count before the spinner is filled in block 17.
            if (applicationSettings.autoSetCalculationThreads)
            {
                applicationSettings.noCalculationThreads = StartupSettings.ProcessorCount;
            }
            // The plugin tab is removed when this license level is 0; this runs only on the full
            // refresh, so the tab is removed once per dialog.
            if (ModuleLicense.GetLicenseLevel16() == 0)
            {
                tabControl.TabPages.Remove(pluginTab);
            }
        }

        if (selection == 0 || selection == 1)
        {
            // BeginUpdate and EndUpdate bracket the many node changes so the tree repaints once.
            fontsList.BeginUpdate();
            TreeNode fontTreeControlNode = fontsList.Nodes["fontTreeControl"];
            fontTreeControlNode.Text = Translator.Translate("Tree control");
            string fontTreeControlDefaultText = Translator.Translate("Default:") + " " + applicationSettings.fontTreeControlDefaultName + ", " +
                applicationSettings.fontTreeControlDefaultSize.ToString() + "pt";
            fontTreeControlNode.Nodes["fontTreeControlDefault"].Text = fontTreeControlDefaultText;
            // Each leaf previews its face, style and color at a fixed 8.25 point size so large
            // fonts still fit the tree row; the true point size appears only in the node text, for
            // example "Default: Tahoma, 12pt".
            Font fontTreeControlDefaultFont = new Font(applicationSettings.fontTreeControlDefaultName, 8.25f,
                (FontStyle)applicationSettings.fontTreeControlDefaultStyle);
            fontTreeControlNode.Nodes["fontTreeControlDefault"].NodeFont = fontTreeControlDefaultFont;
            fontTreeControlNode.Nodes["fontTreeControlDefault"].ForeColor =
                ValueConverter.ColorFromArgb(applicationSettings.fontTreeControlDefaultColor);
            string fontTreeControlHighlightText = Translator.Translate("Highlight:") + " " + applicationSettings.fontTreeControlHighlightName + ", " +
                applicationSettings.fontTreeControlHighlightSize.ToString() + "pt";
            fontTreeControlNode.Nodes["fontTreeControlHighlight"].Text = fontTreeControlHighlightText;
            Font fontTreeControlHighlightFont = new Font(applicationSettings.fontTreeControlHighlightName, 8.25f,
                (FontStyle)applicationSettings.fontTreeControlHighlightStyle);
            fontTreeControlNode.Nodes["fontTreeControlHighlight"].NodeFont = fontTreeControlHighlightFont;
            fontTreeControlNode.Nodes["fontTreeControlHighlight"].ForeColor =
                ValueConverter.ColorFromArgb(applicationSettings.fontTreeControlHighlightColor);

            TreeNode fontGridNode = fontsList.Nodes["fontGrid"];
            fontGridNode.Text = Translator.Translate("Grid");
            string fontGridColumnsText = Translator.Translate("Column headers:") + " " + applicationSettings.fontGridColumnsName + ", " +
                applicationSettings.fontGridColumnsSize.ToString() + "pt";
            fontGridNode.Nodes["fontGridColumns"].Text = fontGridColumnsText;
            Font fontGridColumnsFont = new Font(applicationSettings.fontGridColumnsName, 8.25f,
                (FontStyle)applicationSettings.fontGridColumnsStyle);
            fontGridNode.Nodes["fontGridColumns"].NodeFont = fontGridColumnsFont;
            fontGridNode.Nodes["fontGridColumns"].ForeColor =
                ValueConverter.ColorFromArgb(applicationSettings.fontGridColumnsColor);
            string fontGridCellsText = Translator.Translate("Cells:") + " " + applicationSettings.fontGridCellsName + ", " +
                applicationSettings.fontGridCellsSize.ToString() + "pt";
            fontGridNode.Nodes["fontGridCells"].Text = fontGridCellsText;
            Font fontGridCellsFont = new Font(applicationSettings.fontGridCellsName, 8.25f,
                (FontStyle)applicationSettings.fontGridCellsStyle);
            fontGridNode.Nodes["fontGridCells"].NodeFont = fontGridCellsFont;
            fontGridNode.Nodes["fontGridCells"].ForeColor =
                ValueConverter.ColorFromArgb(applicationSettings.fontGridCellsColor);

            TreeNode fontPopUpNode = fontsList.Nodes["fontPopUp"];
            fontPopUpNode.Text = Translator.Translate("Pop-up text");
            string fontPopUpNotesText = Translator.Translate("Notes:") + " " + applicationSettings.fontPopUpNotesName + ", " +
                applicationSettings.fontPopUpNotesSize.ToString() + "pt";
            fontPopUpNode.Nodes["fontPopUpNotes"].Text = fontPopUpNotesText;
            Font fontPopUpNotesFont = new Font(applicationSettings.fontPopUpNotesName, 8.25f,
                (FontStyle)applicationSettings.fontPopUpNotesStyle);
            fontPopUpNode.Nodes["fontPopUpNotes"].NodeFont = fontPopUpNotesFont;
            fontPopUpNode.Nodes["fontPopUpNotes"].ForeColor =
                ValueConverter.ColorFromArgb(applicationSettings.fontPopUpNotesColor);
            string fontPopUpHyperlinksText = Translator.Translate("Hyperlinks:") + " " + applicationSettings.fontPopUpHyperlinkName + ", " +
                applicationSettings.fontPopUpHyperlinkSize.ToString() + "pt";
            fontPopUpNode.Nodes["fontPopUpHyperlinks"].Text = fontPopUpHyperlinksText;
            Font fontPopUpHyperlinkFont = new Font(applicationSettings.fontPopUpHyperlinkName, 8.25f,
                (FontStyle)applicationSettings.fontPopUpHyperlinkStyle);
            fontPopUpNode.Nodes["fontPopUpHyperlinks"].NodeFont = fontPopUpHyperlinkFont;
            fontPopUpNode.Nodes["fontPopUpHyperlinks"].ForeColor =
                ValueConverter.ColorFromArgb(applicationSettings.fontPopUpHyperlinkColor);

            fontsList.EndUpdate();
        }

        if (selection == 0 || selection == 2)
        {
            colorsList.BeginUpdate();
            TreeNode colorPlotsNode = colorsList.Nodes["colorPlots"];
            // The background node shows its color as the node's back color rather than as a font.
            colorPlotsNode.Nodes["colorPlotsBackground"].BackColor = ValueConverter.ColorFromArgb(applicationSettings.colorPlotsBackground);
            colorPlotsNode.Nodes["colorPlotsBackground"].Text = Translator.Translate("Background");
            // Expects a child named "colorPlotsPlot" plus i + 1 for each index below
            // colorPlotsPlotCount; the layout creates twenty, from Plot1 to Plot20, so a larger
            // count would find no node.
            for (int i = 0; i < applicationSettings.colorPlotsPlotCount; ++i)
            {
                string tagString = "colorPlotsPlot" + (i + 1).ToString();
                colorPlotsNode.Nodes[tagString].BackColor = ValueConverter.ColorFromArgb(applicationSettings.colorPlotsPlot[i]);
                colorPlotsNode.Nodes[tagString].Text = Translator.Translate("Plot") + " " + (i + 1).ToString();
            }
            // Runs over all children, background included, so each tooltip repeats the node's text
            // after translation.
            for (int i = 0; i < colorPlotsNode.Nodes.Count; ++i)
            {
                colorPlotsNode.Nodes[i].ToolTipText = colorPlotsNode.Nodes[i].Text;
            }
            colorsList.EndUpdate();
        }

        if (selection == 0 || selection == 3)
        {
            // Paths go into the text boxes unchanged; ok_Click trims them on the way back.
            projectLocation.Text = applicationSettings.projectLocation;
            libraryLocation.Text = applicationSettings.libraryLocation;
            bitmapLocation.Text = applicationSettings.bitmapLocation;
            reportLocation.Text = applicationSettings.reportLocation;
            enterpriseLocation.Text = applicationSettings.enterpriseLocation;
            importExportLocation.Text = applicationSettings.importExportTemplateLocation;
            importExportFileLocation.Text = applicationSettings.importExportFileLocation;
            spellingLocation.Text = applicationSettings.spellingTemplateLocation;
            partsLibraryFileName.Text = applicationSettings.partsLibraryFileName;
        }

        if (selection == 0 || selection == 4)
        {
            // Integers are shown through ValueConverter and parsed back through
            // ValueConverter.ParseInt in ok_Click, so both directions share one format.
            plotMinimumWidth.Text = ValueConverter.FormatInteger(applicationSettings.screenPlotMinimumWidth);
            plotMinimumHeight.Text = ValueConverter.FormatInteger(applicationSettings.screenPlotMinimumHeight);
            plotPopUp.Checked = applicationSettings.screenPlotPopUpText;
            plotGradient.Checked = applicationSettings.screenPlotBackgroundGradient;
            plotEnableAutoX.Checked = applicationSettings.screenPlotEnableAutoTimeScaling;
        }

        if (selection == 0 || selection == 5)
        {
            xmlProjectFiles.Checked = applicationSettings.xmlProjectFormat;
        }

        if (selection == 0 || selection == 6)
        {
            noUndos.Text = ValueConverter.FormatInteger(applicationSettings.numberUndos);
        }

        if (selection == 0 || selection == 7)
        {
            importRemovePhonetics.Checked = applicationSettings.importRemovePhonetics;
            importNonStandardEncoding.Checked = applicationSettings.legacyNonStandardEncoding;
            // The code page box is filled even when disabled, so its value survives switching the
            // option off and on.
            importCodePage.Text = ValueConverter.FormatInteger(applicationSettings.legacyCodePage);
        }

        if (selection == 0 || selection == 8)
        {
            backupEnable.Checked = applicationSettings.backupEnabled;
            // The interval is a floating value, formatted here and parsed back with ParseDouble in
            // ok_Click.
            backupInterval.Text = ValueConverter.FormatNumber(applicationSettings.backupInterval);
            backupFolder.Text = applicationSettings.backupLocation;
        }
        if (selection == 0 || selection == 9)
        {
            // Enable state follows the stored flag rather than the check box, which is why
            // backupEnable_Click writes the flag before asking for selector 9.
            if (applicationSettings.backupEnabled == true)
            {
                backupFolder.Enabled = true;
                backupFolderBrowse.Enabled = true;
                backupFolderLabel.Enabled = true;
                backupInterval.Enabled = true;
                backupIntervalLabel1.Enabled = true;
                backupIntervalLabel2.Enabled = true;
            }
            else
            {
                backupFolder.Enabled = false;
                backupFolderBrowse.Enabled = false;
                backupFolderLabel.Enabled = false;
                backupInterval.Enabled = false;
                backupIntervalLabel1.Enabled = false;
                backupIntervalLabel2.Enabled = false;
            }
        }
        if (selection == 0 || selection == 11)
        {
            // Like the backup block, this reads the stored flag, which
            // importNonStandardEncoding_CheckedChanged updates before calling selector 11.
            if (applicationSettings.legacyNonStandardEncoding == true)
            {
                importCodePage.Enabled = true;
                importCodePageLabel.Enabled = true;
            }
            else
            {
                importCodePage.Enabled = false;
                importCodePageLabel.Enabled = false;
            }
        }
        if (selection == 0 || selection == 17)
        {
            // Assigning Value requires noCalculationThreads between 1 and 512, the spinner's
            // range.
            noThreads.Value = applicationSettings.noCalculationThreads;
            noDetectedProcessors.Text =
                Translator.Translate("Number of processors detected") + ": " + ValueConverter.FormatInteger(StartupSettings.ProcessorCount);
        }
        if (selection == 0 || selection == 18)
        {
            // With auto-set on the spinner is locked, because ok_Click ignores the spinner in that
            // case.
            if (applicationSettings.autoSetCalculationThreads == true)
            {
                noThreads.Enabled = false;
            }
            else
            {
                noThreads.Enabled = true;
            }
        }
        if (selection == 0 || selection == 19)
        {
            // Setting Checked here raises autoSetThreads_CheckedChanged, but the handler returns
            // at once because the box now equals the stored flag.
            autoSetThreads.Checked = applicationSettings.autoSetCalculationThreads;
        }
        if (selection == 0 || selection == 20)
        {
            renameHierarchyCutAndPaste.Checked = applicationSettings.renameHierarchyCutAndPaste;
            renameHierarchyCopyAndPaste.Checked = applicationSettings.renameHierarchyCopyAndPaste;
        }
        if (selection == 0 || selection == 21)
        {
            undoDisableScaleShift.Checked = applicationSettings.undoDisableScaleShift;
            undoDisableAddObject.Checked = applicationSettings.undoDisableObjectAdd;
            undoDisableEditObject.Checked = applicationSettings.undoDisableObjectEdit;
        }
        if (selection == 0 || selection == 22)
        {
            // The list is rebuilt from three fixed binding names each time, then Text is set to
            // the stored value, which can be a name not in the list since the combo is editable.
            bindingConfigurationCombo.BeginUpdate();
            bindingConfigurationCombo.Items.Clear();
            bindingConfigurationCombo.Items.Add("netTcpBinding");
            bindingConfigurationCombo.Items.Add("wsHttpBinding");
            bindingConfigurationCombo.Items.Add("basicHttpBinding");
            // Setting Text after the items are added selects the matching item when one exists.
            bindingConfigurationCombo.Text = applicationSettings.enterpriseBindingConfiguration;
            bindingConfigurationCombo.EndUpdate();
        }
        if (selection == 0 || selection == 23)
        {
            localPartsLibrary.Checked = applicationSettings.enterpriseUseLocalPartsLibrary;
        }
        if (selection == 0 || selection == 24)
        {
            differencingBindingConfigurationCombo.BeginUpdate();
            differencingBindingConfigurationCombo.Items.Clear();
            differencingBindingConfigurationCombo.Items.Add("netTcpBinding");
            // The differencing list offers only one binding name, but its stored value is still
            // shown as free text.
            differencingBindingConfigurationCombo.Text = applicationSettings.enterpriseDifferencingBindingConfiguration;
            differencingBindingConfigurationCombo.EndUpdate();
        }
        if (selection == 0 || selection == 25)
        {
            scheme.Text = applicationSettings.enterpriseScheme;
            host.Text = applicationSettings.enterpriseHost;
            port.Text = ValueConverter.FormatInteger(applicationSettings.enterprisePort);
            userPrincipalName.Text = applicationSettings.enterpriseUserPrincipalName;
        }
        if (selection == 0 || selection == 26)
        {
            differencingScheme.Text = applicationSettings.enterpriseDifferencingScheme;
            differencingHost.Text = applicationSettings.enterpriseDifferencingHost;
            differencingPort.Text = ValueConverter.FormatInteger(applicationSettings.enterpriseDifferencingPort);
        }
        if (selection == 0 || selection == 27)
        {
            // This block only disables the server and differencing fields and their labels;
            // nothing in the form enables them again, so they stay locked for the life of the
            // dialog.
            if (EnterpriseProjectService.IsUserSettingsDisabled())
            {
                bindingConfigurationCombo.Enabled = false;
                scheme.Enabled = false;
                host.Enabled = false;
                port.Enabled = false;
                userPrincipalName.Enabled = false;
                bindingConfigurationLabel.Enabled = false;
                schemeLabel.Enabled = false;
                hostLabel.Enabled = false;
                portLabel.Enabled = false;
                userPrincipalNameLabel.Enabled = false;
                differencingBindingConfigurationCombo.Enabled = false;
                differencingScheme.Enabled = false;
                differencingHost.Enabled = false;
                differencingPort.Enabled = false;
                differencingBindingConfigurationLabel.Enabled = false;
                differencingSchemeLabel.Enabled = false;
                differencingHostLabel.Enabled = false;
                differencingPortLabel.Enabled = false;
            }
        }
        if (selection == 0 || selection == 30)
        {
            // Rebuilds the plugin list while trying to keep the row at the same index selected.
            pluginList.BeginUpdate();
            int selectionIndex = -1;
            // Only a single selection is kept; with none selected, selectionIndex stays -1 and no
            // row is selected after the rebuild.
            if (pluginList.SelectedIndices.Count == 1)
            {
                selectionIndex = pluginList.SelectedIndices[0];
                // If anything has been changed, the count will have changed with it, so selection is now invalid.
                if (selectionIndex == applicationSettings.plugins.Count)
                {
                    --selectionIndex;
                }
            }
            // Items are cleared and re-added, so every Tag again matches the current index in
            // applicationSettings.plugins.
            pluginList.Items.Clear();
            for (int pluginIndex = 0; pluginIndex < applicationSettings.plugins.Count; ++pluginIndex)
            {
                Plugin plugin = applicationSettings.plugins[pluginIndex];
                ListViewItem pluginListItem = pluginList.Items.Add(plugin.Name);
                // Storing the index, not the object, is what lets edit, export, remove and copy
                // find the plugin in the list.
                pluginListItem.Tag = pluginIndex;
                pluginListItem.SubItems.Add(plugin.description);
                // Example: with three plugins and row 2 selected, removing it leaves a count of 2,
                // the step above turns 2 into 1, and this test reselects the new last row;
                // removing row 1 instead keeps index 1, which selects the plugin that followed it.
                if (pluginIndex == selectionIndex)
                {
                    pluginListItem.Selected = true;
                }
            }
            pluginList.EndUpdate();
        }
    }

    /// <summary>
    /// Copies all text, check box and combo values into the settings, then accepts the dialog only
    /// if validation passes.
    /// </summary>
    private void ok_Click(object sender, EventArgs e)
    {

        // Paths are trimmed so leading or trailing spaces typed or pasted into a box are not
        // stored.
        applicationSettings.projectLocation = projectLocation.Text.Trim();
        applicationSettings.libraryLocation = libraryLocation.Text.Trim();
        applicationSettings.bitmapLocation = bitmapLocation.Text.Trim();
        applicationSettings.reportLocation = reportLocation.Text.Trim();
        applicationSettings.enterpriseLocation = enterpriseLocation.Text.Trim();
        applicationSettings.importExportTemplateLocation = importExportLocation.Text.Trim();
        applicationSettings.importExportFileLocation = importExportFileLocation.Text.Trim();
        applicationSettings.spellingTemplateLocation = spellingLocation.Text.Trim();
        applicationSettings.partsLibraryFileName = partsLibraryFileName.Text.Trim();

        // Numeric boxes are parsed through ValueConverter; ok_Click does no range check itself and
        // leaves that to Validate.
        applicationSettings.screenPlotMinimumWidth = ValueConverter.ParseInt(plotMinimumWidth.Text);
        applicationSettings.screenPlotMinimumHeight = ValueConverter.ParseInt(plotMinimumHeight.Text);
        applicationSettings.screenPlotPopUpText = plotPopUp.Checked;
        applicationSettings.screenPlotBackgroundGradient = plotGradient.Checked;
        applicationSettings.screenPlotEnableAutoTimeScaling = plotEnableAutoX.Checked;

        applicationSettings.xmlProjectFormat = xmlProjectFiles.Checked;

        applicationSettings.numberUndos = ValueConverter.ParseInt(noUndos.Text);
        applicationSettings.undoDisableScaleShift = undoDisableScaleShift.Checked;
        applicationSettings.undoDisableObjectAdd = undoDisableAddObject.Checked;
        applicationSettings.undoDisableObjectEdit = undoDisableEditObject.Checked;

        applicationSettings.backupEnabled = backupEnable.Checked;
        applicationSettings.backupInterval = ValueConverter.ParseDouble(backupInterval.Text);
        applicationSettings.backupLocation = backupFolder.Text.Trim();
        applicationSettings.importRemovePhonetics = importRemovePhonetics.Checked;
        applicationSettings.legacyCodePage = ValueConverter.ParseInt(importCodePage.Text);
        applicationSettings.legacyNonStandardEncoding = importNonStandardEncoding.Checked;

        // With auto-set on, the spinner is disabled and noCalculationThreads was already set to
        // the processor count, so the spinner value is skipped.
        if (applicationSettings.autoSetCalculationThreads == false)
        {
            applicationSettings.noCalculationThreads = (int)noThreads.Value;
        }

        applicationSettings.renameHierarchyCutAndPaste = renameHierarchyCutAndPaste.Checked;
        applicationSettings.renameHierarchyCopyAndPaste = renameHierarchyCopyAndPaste.Checked;

        applicationSettings.enterpriseBindingConfiguration = bindingConfigurationCombo.Text.Trim();
        applicationSettings.enterpriseDifferencingBindingConfiguration = differencingBindingConfigurationCombo.Text.Trim();
        applicationSettings.enterpriseScheme = scheme.Text.Trim();
        applicationSettings.enterpriseHost = host.Text.Trim();
        applicationSettings.enterprisePort = ValueConverter.ParseInt(port.Text);
        applicationSettings.enterpriseUserPrincipalName = userPrincipalName.Text.Trim();
        applicationSettings.enterpriseDifferencingScheme = differencingScheme.Text.Trim();
        applicationSettings.enterpriseDifferencingHost = differencingHost.Text.Trim();
        applicationSettings.enterpriseDifferencingPort = ValueConverter.ParseInt(differencingPort.Text);
        applicationSettings.enterpriseUseLocalPartsLibrary = localPartsLibrary.Checked;

        // When Validate returns false, DialogResult is not set and the modal dialog stays open;
        // the ok button has no DialogResult of its own, so this line alone closes the dialog with
        // OK.
        if (applicationSettings.Validate(true, false) == true)
        {
            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Opens a font dialog for the selected font leaf, preloaded with its stored face, size, style
    /// and color, and on OK writes all four back and refreshes the fonts tree.
    /// </summary>
    private void button6_Click(object sender, EventArgs e)
    {
        Font fontChange;
        Color colorChange;

        // A missing selection becomes an empty name, which matches no branch and falls to the
        // message below.
        TreeNode currentSelection = fontsList.SelectedNode;
        string currentSelectionName = "";
        if (currentSelection != null)
        {
            currentSelectionName = currentSelection.Name;
        }
        // Parent nodes such as "fontGrid" match no branch either, so only the six leaf names reach
        // the dialog.
        if (currentSelectionName == "fontTreeControlDefault")
        {
            fontChange = new Font(applicationSettings.fontTreeControlDefaultName, applicationSettings.fontTreeControlDefaultSize,
                (FontStyle)applicationSettings.fontTreeControlDefaultStyle);
            colorChange = ValueConverter.ColorFromArgb(applicationSettings.fontTreeControlDefaultColor);
        }
        else if (currentSelectionName == "fontTreeControlHighlight")
        {
            fontChange = new Font(applicationSettings.fontTreeControlHighlightName, applicationSettings.fontTreeControlHighlightSize,
                (FontStyle)applicationSettings.fontTreeControlHighlightStyle);
            colorChange = ValueConverter.ColorFromArgb(applicationSettings.fontTreeControlHighlightColor);
        }
        else if (currentSelectionName == "fontGridColumns")
        {
            fontChange = new Font(applicationSettings.fontGridColumnsName, applicationSettings.fontGridColumnsSize,
                (FontStyle)applicationSettings.fontGridColumnsStyle);
            colorChange = ValueConverter.ColorFromArgb(applicationSettings.fontGridColumnsColor);
        }
        else if (currentSelectionName == "fontGridCells")
        {
            fontChange = new Font(applicationSettings.fontGridCellsName, applicationSettings.fontGridCellsSize,
                (FontStyle)applicationSettings.fontGridCellsStyle);
            colorChange = ValueConverter.ColorFromArgb(applicationSettings.fontGridCellsColor);
        }
        else if (currentSelectionName == "fontPopUpNotes")
        {
            fontChange = new Font(applicationSettings.fontPopUpNotesName, applicationSettings.fontPopUpNotesSize,
                (FontStyle)applicationSettings.fontPopUpNotesStyle);
            colorChange = ValueConverter.ColorFromArgb(applicationSettings.fontPopUpNotesColor);
        }
        else if (currentSelectionName == "fontPopUpHyperlinks")
        {
            fontChange = new Font(applicationSettings.fontPopUpHyperlinkName, applicationSettings.fontPopUpHyperlinkSize,
                (FontStyle)applicationSettings.fontPopUpHyperlinkStyle);
            colorChange = ValueConverter.ColorFromArgb(applicationSettings.fontPopUpHyperlinkColor);
        }
        else
        {
            // Nothing is opened or changed when no font leaf is selected.
            MessageHelper.ShowMessage(this, Translator.Translate("First select the appropriate font to change"));
            return;
        }
        // Unlike the preview in UpdateView, the dialog gets the stored point size, so the user
        // sees the real size.
        FontDialog fontDialog = new FontDialog();
        fontDialog.Font = fontChange;
        fontDialog.Color = colorChange;
        // Column headers get no color picker; their color is still written back below from
        // fontDialog.Color, which was preloaded with the stored value, so it stays unchanged.
        if (currentSelectionName == "fontGridColumns")
        {
            fontDialog.ShowColor = false;
        }
        else
        {
            fontDialog.ShowColor = true;
        }
        // On Cancel, no settings field is touched.
        if (fontDialog.ShowDialog(this) == DialogResult.OK)
        {

            if (currentSelectionName == "fontTreeControlDefault")
            {
                applicationSettings.fontTreeControlDefaultName = fontDialog.Font.Name;
                applicationSettings.fontTreeControlDefaultSize = fontDialog.Font.Size;
                applicationSettings.fontTreeControlDefaultStyle = (int)fontDialog.Font.Style;
                applicationSettings.fontTreeControlDefaultColor = fontDialog.Color.ToArgb();
            }
            else if (currentSelectionName == "fontTreeControlHighlight")
            {
                applicationSettings.fontTreeControlHighlightName = fontDialog.Font.Name;
                applicationSettings.fontTreeControlHighlightSize = fontDialog.Font.Size;
                applicationSettings.fontTreeControlHighlightStyle = (int)fontDialog.Font.Style;
                applicationSettings.fontTreeControlHighlightColor = fontDialog.Color.ToArgb();
            }
            else if (currentSelectionName == "fontGridColumns")
            {
                applicationSettings.fontGridColumnsName = fontDialog.Font.Name;
                applicationSettings.fontGridColumnsSize = fontDialog.Font.Size;
                applicationSettings.fontGridColumnsStyle = (int)fontDialog.Font.Style;
                applicationSettings.fontGridColumnsColor = fontDialog.Color.ToArgb();
            }
            else if (currentSelectionName == "fontGridCells")
            {
                applicationSettings.fontGridCellsName = fontDialog.Font.Name;
                applicationSettings.fontGridCellsSize = fontDialog.Font.Size;
                applicationSettings.fontGridCellsStyle = (int)fontDialog.Font.Style;
                applicationSettings.fontGridCellsColor = fontDialog.Color.ToArgb();
            }
            else if (currentSelectionName == "fontPopUpNotes")
            {
                applicationSettings.fontPopUpNotesName = fontDialog.Font.Name;
                applicationSettings.fontPopUpNotesSize = fontDialog.Font.Size;
                applicationSettings.fontPopUpNotesStyle = (int)fontDialog.Font.Style;
                applicationSettings.fontPopUpNotesColor = fontDialog.Color.ToArgb();
            }
            else if (currentSelectionName == "fontPopUpHyperlinks")
            {
                applicationSettings.fontPopUpHyperlinkName = fontDialog.Font.Name;
                applicationSettings.fontPopUpHyperlinkSize = fontDialog.Font.Size;
                applicationSettings.fontPopUpHyperlinkStyle = (int)fontDialog.Font.Style;
                applicationSettings.fontPopUpHyperlinkColor = fontDialog.Color.ToArgb();
            }

            // Selector 1 redraws only the fonts tree so the new face, color and size text appear
            // at once.
            UpdateView(1);
        }
    }

    /// <summary>
    /// Shared handler for "Reset selection to default" and "Reset all to default": a freshly built
    /// ApplicationSettings supplies the default values, copied for the selected font or for all
    /// six.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        ApplicationSettings defaultApplicationSettings = new ApplicationSettings();

        TreeNode currentSelection = fontsList.SelectedNode;
        string currentSelectionName = "";
        if (currentSelection != null)
        {
            currentSelectionName = currentSelection.Name;
        }

        // The two buttons are told apart by the sender's Name, so renaming fontsResetAll turns it
        // into a selection reset.
        Button button = (Button)sender;
        bool resetAll = false;
        if (button.Name == "fontsResetAll")
        {
            resetAll = true;
        }

        // Records whether a selected leaf matched; with reset-all the flag is set by every block.
        bool change = false;

        if (currentSelectionName == "fontTreeControlDefault" || resetAll == true)
        {
            applicationSettings.fontTreeControlDefaultName = defaultApplicationSettings.fontTreeControlDefaultName;
            applicationSettings.fontTreeControlDefaultSize = defaultApplicationSettings.fontTreeControlDefaultSize;
            applicationSettings.fontTreeControlDefaultStyle = defaultApplicationSettings.fontTreeControlDefaultStyle;
            applicationSettings.fontTreeControlDefaultColor = defaultApplicationSettings.fontTreeControlDefaultColor;
            change = true;
        }
        if (currentSelectionName == "fontTreeControlHighlight" || resetAll == true)
        {
            applicationSettings.fontTreeControlHighlightName = defaultApplicationSettings.fontTreeControlHighlightName;
            applicationSettings.fontTreeControlHighlightSize = defaultApplicationSettings.fontTreeControlHighlightSize;
            applicationSettings.fontTreeControlHighlightStyle = defaultApplicationSettings.fontTreeControlHighlightStyle;
            applicationSettings.fontTreeControlHighlightColor = defaultApplicationSettings.fontTreeControlHighlightColor;
            change = true;
        }
        if (currentSelectionName == "fontGridColumns" || resetAll == true)
        {
            applicationSettings.fontGridColumnsName = defaultApplicationSettings.fontGridColumnsName;
            applicationSettings.fontGridColumnsSize = defaultApplicationSettings.fontGridColumnsSize;
            applicationSettings.fontGridColumnsStyle = defaultApplicationSettings.fontGridColumnsStyle;
            applicationSettings.fontGridColumnsColor = defaultApplicationSettings.fontGridColumnsColor;
            change = true;
        }
        if (currentSelectionName == "fontGridCells" || resetAll == true)
        {
            applicationSettings.fontGridCellsName = defaultApplicationSettings.fontGridCellsName;
            applicationSettings.fontGridCellsSize = defaultApplicationSettings.fontGridCellsSize;
            applicationSettings.fontGridCellsStyle = defaultApplicationSettings.fontGridCellsStyle;
            applicationSettings.fontGridCellsColor = defaultApplicationSettings.fontGridCellsColor;
            change = true;
        }
        if (currentSelectionName == "fontPopUpNotes" || resetAll == true)
        {
            applicationSettings.fontPopUpNotesName = defaultApplicationSettings.fontPopUpNotesName;
            applicationSettings.fontPopUpNotesSize = defaultApplicationSettings.fontPopUpNotesSize;
            applicationSettings.fontPopUpNotesStyle = defaultApplicationSettings.fontPopUpNotesStyle;
            applicationSettings.fontPopUpNotesColor = defaultApplicationSettings.fontPopUpNotesColor;
            change = true;
        }
        if (currentSelectionName == "fontPopUpHyperlinks" || resetAll == true)
        {
            applicationSettings.fontPopUpHyperlinkName = defaultApplicationSettings.fontPopUpHyperlinkName;
            applicationSettings.fontPopUpHyperlinkSize = defaultApplicationSettings.fontPopUpHyperlinkSize;
            applicationSettings.fontPopUpHyperlinkStyle = defaultApplicationSettings.fontPopUpHyperlinkStyle;
            applicationSettings.fontPopUpHyperlinkColor = defaultApplicationSettings.fontPopUpHyperlinkColor;
            change = true;
        }

        // Reached when a parent node or nothing is selected during a selection reset; nothing was
        // changed, so the tree is not refreshed.
        if (resetAll == false && change == false)
        {
            MessageHelper.ShowMessage(this, Translator.Translate("First select the appropriate font to reset"));
            return;
        }

        UpdateView(1);
    }

    /// <summary>
    /// Double-click on a font leaf opens the change dialog; double-click on a parent node is left
    /// to the tree, which expands or collapses it.
    /// </summary>
    private void fontsList_DoubleClick(object sender, EventArgs e)
    {
        bool doubleClickEventPermitted;

        if (fontsList.SelectedNode != null)
        {
            // A node with no direct children is a leaf, one of the six font entries.
            if (fontsList.SelectedNode.GetNodeCount(false) == 0)
            {
                doubleClickEventPermitted = false;
            }
            else
            {
                doubleClickEventPermitted = true;
            }
        }
        else
        {
            doubleClickEventPermitted = false;
        }

        // The flag name is inverted: true means a parent node was hit, and the handler returns
        // without opening the dialog.
        if (doubleClickEventPermitted == true)
        {
            return;
        }

        // The sender and arguments are placeholders; button6_Click reads only the tree selection,
        // and with no selection it shows its "First select" message.
        object obj = new object();
        EventArgs ea = new EventArgs();
        button6_Click(obj, ea);
    }

    /// <summary>
    /// Opens a color dialog for the selected background or plot node and on OK writes the color
    /// back as an ARGB integer, then redraws the colors tree.
    /// </summary>
    private void button4_Click(object sender, EventArgs e)
    {
        Color colorChange;

        TreeNode currentSelection = colorsList.SelectedNode;
        string currentSelectionName = "";
        if (currentSelection != null)
        {
            currentSelectionName = currentSelection.Name;
        }
        int ind;
        if (currentSelectionName == "colorPlotsBackground")
        {
            colorChange = ValueConverter.ColorFromArgb(applicationSettings.colorPlotsBackground);
        }
        else if (currentSelectionName.Length > 14 && String.Compare(currentSelectionName, 0, "colorPlotsPlot", 0, 14) == 0)
        {
            // The name must be longer than the 14-character prefix, so at least one digit follows;
            // example: "colorPlotsPlot7" gives Substring(14) "7", then 7 - 1 = index 6 in
            // colorPlotsPlot.
            ind = ValueConverter.ParseInt(currentSelectionName.Substring(14)) - 1;
            colorChange = ValueConverter.ColorFromArgb(applicationSettings.colorPlotsPlot[ind]);
        }
        else
        {
            MessageHelper.ShowMessage(this, Translator.Translate("First select the appropriate color to change"));
            return;
        }
        // Preloading the dialog with the stored color makes Cancel and an unchanged OK leave the
        // setting as it was.
        ColorDialog colorDialog = new ColorDialog();
        colorDialog.Color = colorChange;

        if (colorDialog.ShowDialog(this) == DialogResult.OK)
        {
            if (currentSelectionName == "colorPlotsBackground")
            {
                applicationSettings.colorPlotsBackground = colorDialog.Color.ToArgb();
            }
            else if (currentSelectionName.Length > 14 && String.Compare(currentSelectionName, 0, "colorPlotsPlot", 0, 14) == 0)
            {
                ind = ValueConverter.ParseInt(currentSelectionName.Substring(14)) - 1;
                applicationSettings.colorPlotsPlot[ind] = colorDialog.Color.ToArgb();
            }
            // Selector 2 rebuilds only the colors tree so the node back colors show the change.
            UpdateView(2);
        }
    }

    /// <summary>
    /// Shared handler for the two color reset buttons, told apart by sender Name as in
    /// button1_Click, copying defaults from a freshly built ApplicationSettings.
    /// </summary>
    private void button3_Click(object sender, EventArgs e)
    {
        ApplicationSettings defaultApplicationSettings = new ApplicationSettings();
        TreeNode currentSelection = colorsList.SelectedNode;
        string currentSelectionName = "";
        if (currentSelection != null)
        {
            currentSelectionName = currentSelection.Name;
        }

        Button button = (Button)sender;
        bool resetAll = false;
        if (button.Name == "colorsResetAll")
        {
            resetAll = true;
        }

        bool change = false;

        if (currentSelectionName == "colorPlotsBackground" || resetAll == true)
        {
            applicationSettings.colorPlotsBackground = defaultApplicationSettings.colorPlotsBackground;
            change = true;
        }

        // Rebuilds each plot node name the same way UpdateView does, so only names from
        // "colorPlotsPlot1" up to the plot count can match.
        for (int ind = 0; ind < applicationSettings.colorPlotsPlotCount; ++ind)
        {
            string tagString = "colorPlotsPlot" + (ind + 1).ToString();
            if (currentSelectionName == tagString || resetAll == true)
            {
                applicationSettings.colorPlotsPlot[ind] = defaultApplicationSettings.colorPlotsPlot[ind];
                change = true;
            }
        }

        // Selecting the "colorPlots" parent matches nothing, so a selection reset reports it and
        // changes nothing.
        if (resetAll == false && change == false)
        {
            MessageHelper.ShowMessage(this, Translator.Translate("First select the appropriate color to reset"));
            return;
        }

        UpdateView(2);
    }

    /// <summary>
    /// Same leaf test as fontsList_DoubleClick: leaves open the color dialog, parent nodes are left
    /// to expand or collapse.
    /// </summary>
    private void colorsList_DoubleClick(object sender, EventArgs e)
    {
        bool doubleClickEventPermitted;

        if (colorsList.SelectedNode != null)
        {
            if (colorsList.SelectedNode.GetNodeCount(false) == 0)
            {
                doubleClickEventPermitted = false;
            }
            else
            {
                doubleClickEventPermitted = true;
            }
        }
        else
        {
            doubleClickEventPermitted = false;
        }

        if (doubleClickEventPermitted == true)
        {
            return;
        }

        object obj = new object();
        EventArgs ea = new EventArgs();
        button4_Click(obj, ea);
    }

    /// <summary>
    /// Folder picker for the project path; only the text box changes here, and ok_Click later
    /// copies it into the settings.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog dlg = new FolderBrowserDialog();
        dlg.SelectedPath = projectLocation.Text.Trim();
        dlg.Description = "Project default folder selection";
        dlg.ShowNewFolderButton = true;

        // The current box text, trimmed, seeds the dialog, so an empty box starts at the dialog's
        // default location.
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            projectLocation.Text = dlg.SelectedPath;
        }
    }

    private void button5_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog dlg = new FolderBrowserDialog();
        dlg.SelectedPath = libraryLocation.Text.Trim();
        dlg.Description = "Library default folder selection";
        dlg.ShowNewFolderButton = true;

        if (dlg.ShowDialog() == DialogResult.OK)
        {
            libraryLocation.Text = dlg.SelectedPath;
        }
    }

    private void button7_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog dlg = new FolderBrowserDialog();
        dlg.SelectedPath = bitmapLocation.Text.Trim();
        dlg.Description = "Bitmap default folder selection";
        dlg.ShowNewFolderButton = true;

        if (dlg.ShowDialog() == DialogResult.OK)
        {
            bitmapLocation.Text = dlg.SelectedPath;
        }
    }

    private void button13_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog dlg = new FolderBrowserDialog();
        dlg.SelectedPath = enterpriseLocation.Text.Trim();
        dlg.Description = "Enterprise folder selection";
        dlg.ShowNewFolderButton = true;

        if (dlg.ShowDialog() == DialogResult.OK)
        {
            enterpriseLocation.Text = dlg.SelectedPath;
        }
    }

    private void button8_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog dlg = new FolderBrowserDialog();
        dlg.SelectedPath = reportLocation.Text.Trim();
        dlg.Description = "Report default folder selection";
        dlg.ShowNewFolderButton = true;

        if (dlg.ShowDialog() == DialogResult.OK)
        {
            reportLocation.Text = dlg.SelectedPath;
        }
    }

    private void button9_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog dlg = new FolderBrowserDialog();
        dlg.SelectedPath = importExportLocation.Text.Trim();
        dlg.Description = "Import/export template default folder selection";
        dlg.ShowNewFolderButton = true;

        if (dlg.ShowDialog() == DialogResult.OK)
        {
            importExportLocation.Text = dlg.SelectedPath;
        }
    }

    private void button10_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog dlg = new FolderBrowserDialog();
        dlg.SelectedPath = importExportFileLocation.Text.Trim();
        dlg.Description = "Import/export file default folder selection";
        dlg.ShowNewFolderButton = true;

        if (dlg.ShowDialog() == DialogResult.OK)
        {
            importExportFileLocation.Text = dlg.SelectedPath;
        }
    }

    private void button11_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog dlg = new FolderBrowserDialog();
        dlg.SelectedPath = spellingLocation.Text.Trim();
        dlg.Description = "Spelling template default folder selection";
        dlg.ShowNewFolderButton = true;

        if (dlg.ShowDialog() == DialogResult.OK)
        {
            spellingLocation.Text = dlg.SelectedPath;
        }
    }

    /// <summary>
    /// Wired to Click, which fires for user clicks but not when UpdateView sets Checked, so loading
    /// the form does not re-run this.
    /// </summary>
    private void backupEnable_Click(object sender, EventArgs e)
    {
        // The stored flag is written now, not in ok_Click alone, because block 9 in UpdateView
        // reads the flag to enable or disable the folder and interval controls.
        if (backupEnable.Checked != applicationSettings.backupEnabled)
        {
            applicationSettings.backupEnabled = backupEnable.Checked;
            UpdateView(9);
        }
    }

    private void backupFolderBrowse_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog dlg = new FolderBrowserDialog();
        dlg.SelectedPath = backupFolder.Text.Trim();
        dlg.Description = "Project backup folder selection";
        dlg.ShowNewFolderButton = true;

        if (dlg.ShowDialog() == DialogResult.OK)
        {
            backupFolder.Text = dlg.SelectedPath;
        }
    }

    /// <summary>
    /// Handles the title bar help button; setting Cancel stops the form from switching to
    /// context-help mode, so one click opens the topic for the current tab.
    /// </summary>
    private void ApplicationSettingsForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Each tab maps to its own topic; a tab not listed opens nothing.
        e.Cancel = true;
        if (tabControl.SelectedTab == filesTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Files.htm");
        }
        else if (tabControl.SelectedTab == backupTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Backup.htm");
        }
        else if (tabControl.SelectedTab == fontsTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Fonts.htm");
        }
        else if (tabControl.SelectedTab == colorsTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Colors.htm");
        }
        else if (tabControl.SelectedTab == plotsTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Plots.htm");
        }
        else if (tabControl.SelectedTab == undoTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Undo.htm");
        }
        else if (tabControl.SelectedTab == importTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Import.htm");
        }
        else if (tabControl.SelectedTab == namingTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Naming.htm");
        }
        else if (tabControl.SelectedTab == threadTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Threads.htm");
        }
        else if (tabControl.SelectedTab == enterpriseTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Enterprise.htm");
        }
        else if (tabControl.SelectedTab == pluginTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Plugins.htm");
        }
    }

    /// <summary>
    /// Handles the help key with the same tab-to-topic mapping as the help button handler.
    /// </summary>
    private void ApplicationSettingsForm_HelpRequested(object sender, HelpEventArgs e)
    {
        if (tabControl.SelectedTab == filesTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Files.htm");
        }
        else if (tabControl.SelectedTab == backupTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Backup.htm");
        }
        else if (tabControl.SelectedTab == fontsTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Fonts.htm");
        }
        else if (tabControl.SelectedTab == colorsTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Colors.htm");
        }
        else if (tabControl.SelectedTab == plotsTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Plots.htm");
        }
        else if (tabControl.SelectedTab == undoTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Undo.htm");
        }
        else if (tabControl.SelectedTab == importTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Import.htm");
        }
        else if (tabControl.SelectedTab == namingTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Naming.htm");
        }
        else if (tabControl.SelectedTab == threadTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Threads.htm");
        }
        else if (tabControl.SelectedTab == enterpriseTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Enterprise.htm");
        }
        else if (tabControl.SelectedTab == pluginTab)
        {
            HelpLauncher.ShowHelp("Application_Settings_Form_Plugins.htm");
        }
    }

    /// <summary>
    /// CheckedChanged also fires when UpdateView sets Checked during load; the inequality test
    /// makes that a no-op because the box then equals the stored flag.
    /// </summary>
    private void importNonStandardEncoding_CheckedChanged(object sender, EventArgs e)
    {
        // The flag is written first because block 11 in UpdateView reads it to enable or disable
        // the code page box.
        if (applicationSettings.legacyNonStandardEncoding != importNonStandardEncoding.Checked)
        {
            applicationSettings.legacyNonStandardEncoding = importNonStandardEncoding.Checked;
            UpdateView(11);
        }
    }

    /// <summary>
    /// Same guard as the encoding handler, so setting the box in UpdateView block 19 does not
    /// re-enter this code.
    /// </summary>
    private void autoSetThreads_CheckedChanged(object sender, EventArgs e)
    {
        if (autoSetThreads.Checked != applicationSettings.autoSetCalculationThreads)
        {
            applicationSettings.autoSetCalculationThreads = autoSetThreads.Checked;
            // Turning auto-set on overwrites the stored count with the processor count; turning it
            // off keeps that count, which the spinner then shows for editing.
            if (applicationSettings.autoSetCalculationThreads == true)
            {
                applicationSettings.noCalculationThreads = StartupSettings.ProcessorCount;
            }
            // Selector 17 reloads the spinner value and selector 18 sets its enabled state; both
            // are needed since the count and the flag may both have changed.
            UpdateView(17);
            UpdateView(18);
        }
    }

    /// <summary>
    /// Picks the local parts library file; only the text box changes, and ok_Click stores it.
    /// </summary>
    private void button12_Click(object sender, EventArgs e)
    {
        OpenFileDialog dlg = new OpenFileDialog();
        // Starts in the cached library folder, not in the path already in the box.
        dlg.InitialDirectory = StartupSettings.CachedLibraryLocation;
        dlg.Filter = "mdf files (*.mdf)|*.mdf|All files (*.*)|*.*";
        dlg.FilterIndex = 1;
        dlg.RestoreDirectory = true;
        dlg.CheckFileExists = true;
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            partsLibraryFileName.Text = dlg.FileName;
        }
    }

    /// <summary>
    /// Creates a plugin with a fresh ID, edits it in PluginForm, and adds it to the list only if
    /// that form returns OK.
    /// </summary>
    private void addPluginButton_Click(object sender, EventArgs e)
    {
        Plugin newPlugin = new Plugin();
        // The generated ID fills Name, the key that import uses to match plugins.
        newPlugin.Name = applicationSettings.GetNewPluginID();
        // Index -1 is passed because the plugin is not yet in applicationSettings.plugins.
        PluginForm pluginForm = new PluginForm(-1, applicationSettings, newPlugin);
        pluginForm.ShowDialog();
        if (pluginForm.DialogResult == DialogResult.OK)
        {
            // On Cancel the new plugin is dropped and the list is not changed.
            applicationSettings.plugins.Add(newPlugin);
            UpdateView(30);
        }
    }

    /// <summary>
    /// Also wired to the Edit button's Click, so both paths go through EditPlugin.
    /// </summary>
    private void pluginList_DoubleClick(object sender, EventArgs e)
    {
        EditPlugin();
    }

    /// <summary>
    /// Edits a copy of the selected plugin and copies it back only on OK, so Cancel leaves the
    /// stored plugin untouched.
    /// </summary>
    private void EditPlugin()
    {
        int selectionIndex = -1;
        if (pluginList.SelectedItems.Count == 1)
        {
            // The Tag set by UpdateView gives the plugin index, not the visible row.
            selectionIndex = (int)pluginList.SelectedItems[0].Tag;
        }
        // Guards against no selection (-1) and against a Tag beyond the current count.
        if (selectionIndex != -1 && selectionIndex < applicationSettings.plugins.Count)
        {
            // Set copies the stored plugin into a new object, so PluginForm changes only the copy.
            Plugin editPlugin = new Plugin();
            editPlugin.Set(applicationSettings.plugins[selectionIndex]);
            PluginForm pluginForm = new PluginForm(selectionIndex, applicationSettings, editPlugin);
            pluginForm.ShowDialog();
            if (pluginForm.DialogResult == DialogResult.OK)
            {
                // Set copies the edited values into the existing object, so its place in the list
                // stays the same.
                applicationSettings.plugins[selectionIndex].Set(editPlugin);
                UpdateView(30);
            }
        }
    }

    /// <summary>
    /// Exports the selected plugin to a file chosen by the user, written as UTF-8 XML by
    /// XmlSerializer.
    /// </summary>
    private void button15_Click(object sender, EventArgs e)
    {
        int selectionIndex = -1;
        if (pluginList.SelectedItems.Count == 1)
        {
            selectionIndex = (int)pluginList.SelectedItems[0].Tag;
        }
        if (selectionIndex != -1 && selectionIndex < applicationSettings.plugins.Count)
        {
            Plugin plugin = applicationSettings.plugins[selectionIndex];

            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.InitialDirectory = StartupSettings.CachedImportExportFileLocation;
            fileDlg.Filter = "Plugin files (*.rwb-plgx)|*.rwb-plgx|All files (*.*)|*.*";
            fileDlg.FilterIndex = 1;
            fileDlg.RestoreDirectory = true;
            fileDlg.OverwritePrompt = true;
            // A plugin with an empty Name gets no suggested file name.
            if (plugin.Name.Length > 0)
            {
                fileDlg.FileName = plugin.Name + ".rwb-plgx";
            }
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                // The chosen file's folder becomes the cached import and export location, so the
                // next import or export dialog starts there.
                StartupSettings.CachedImportExportFileLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedImportExportFileLocation, fileDlg.FileName);
                try
                {
                    // A write or serialization failure is reported in an error dialog rather than
                    // thrown out of the click handler.
                    XmlSerializer x = new XmlSerializer(typeof(Plugin));
                    XmlTextWriter w = new XmlTextWriter(fileDlg.FileName, System.Text.Encoding.UTF8);
                    if (w != null)
                    {
                        x.Serialize(w, plugin);
                        w.Close();
                    }
                }
                catch (Exception Error)
                {
                    ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error writing plugin"),
                        Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }

    /// <summary>
    /// Imports one or more plugin files, merging each into the list by Name, then rebuilds the list
    /// once.
    /// </summary>
    private void button14_Click(object sender, EventArgs e)
    {
        OpenFileDialog dlg = new OpenFileDialog();
        dlg.InitialDirectory = StartupSettings.CachedImportExportFileLocation;
        dlg.Filter = "Plugin files (*.rwb-plgx)|*.rwb-plgx|All files (*.*)|*.*";
        dlg.FilterIndex = 1;
        dlg.RestoreDirectory = true;
        // Several files can be chosen; each is read and merged on its own.
        dlg.Multiselect = true;
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            // The wait cursor covers the whole loop and is reset after the single list refresh
            // below.
            CursorManager.SetWaitCursors();
            for (int index = 0; index < dlg.FileNames.Length; ++index)
            {
                // Only the first file's folder is cached, since every file in one selection shares
                // a folder.
                if (index == 0)
                {
                    StartupSettings.CachedImportExportFileLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedImportExportFileLocation, dlg.FileNames[0]);
                }
                // A path that no longer exists is skipped without a message.
                if (File.Exists(dlg.FileNames[index]))
                {
                    try
                    {
                        // reading xml
                        XmlSerializer x = new XmlSerializer(typeof(Plugin));
                        XmlTextReader r = new XmlTextReader(dlg.FileNames[index]);
                        // With DTD processing prohibited, a file containing a DTD makes the read
                        // throw, and that file is reported in the catch below.
                        r.DtdProcessing = DtdProcessing.Prohibit;
                        Plugin plugin = new Plugin();
                        plugin = (Plugin)x.Deserialize(r);
                        r.Close();

                        // A matching Name replaces the existing plugin's values in place with Set;
                        // an unknown Name is appended, so importing the same file twice does not
                        // create a duplicate.
                        int pluginIndex = applicationSettings.GetPluginIndex(plugin.Name);
                        if (pluginIndex == -1)
                        {
                            applicationSettings.plugins.Add(plugin);
                        }
                        else
                        {
                            applicationSettings.plugins[pluginIndex].Set(plugin);
                        }
                    }
                    catch (Exception Error)
                    {
                        // A failure names the file and the loop goes on with the next one, so one
                        // bad file does not stop the rest.
                        ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading plugin from file") +
                            " " + dlg.FileNames[index], Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            // Runs even when every file failed; the refresh then shows the unchanged list.
            UpdateView(30);
            CursorManager.ResetCursors();
        }
    }

    /// <summary>
    /// Removes the selected plugin at once, with no confirmation; UpdateView then chooses which row
    /// stays selected.
    /// </summary>
    private void removePluginButton_Click(object sender, EventArgs e)
    {
        int selectionIndex = -1;
        if (pluginList.SelectedItems.Count == 1)
        {
            selectionIndex = (int)pluginList.SelectedItems[0].Tag;
        }
        if (selectionIndex != -1 && selectionIndex < applicationSettings.plugins.Count)
        {
            // RemoveAt shifts later plugins down by one, and the rebuilt list gives them new Tag
            // indexes.
            applicationSettings.plugins.RemoveAt(selectionIndex);
            UpdateView(30);
        }
    }

    /// <summary>
    /// Duplicates the selected plugin under a new ID and opens PluginForm on the copy; the copy is
    /// added only on OK.
    /// </summary>
    private void copyPluginButton_Click(object sender, EventArgs e)
    {
        int selectionIndex = -1;
        if (pluginList.SelectedItems.Count == 1)
        {
            selectionIndex = (int)pluginList.SelectedItems[0].Tag;
        }
        if (selectionIndex != -1 && selectionIndex < applicationSettings.plugins.Count)
        {
            Plugin copyToPlugin = applicationSettings.plugins[selectionIndex];
            Plugin copyFromPlugin = new Plugin();
            // Despite its name, copyToPlugin is the source; Set fills copyFromPlugin with its
            // values before the ID is replaced.
            copyFromPlugin.Set(copyToPlugin);
            // Force generation of new plugin ID
            copyFromPlugin.Name = applicationSettings.GetNewPluginID();

            // Index -1 is passed as for a new plugin, since the copy is not yet in the list.
            PluginForm pluginForm = new PluginForm(-1, applicationSettings, copyFromPlugin);
            pluginForm.ShowDialog();
            if (pluginForm.DialogResult == DialogResult.OK)
            {
                applicationSettings.plugins.Add(copyFromPlugin);
                UpdateView(30);
            }
        }
    }

    /// <summary>
    /// Disposes the components container when there is one, then lets Form dispose the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds every control, sets their layout, and wires each event to its handler. The tree node
    /// Names set here are the keys used elsewhere in this class. fontsResetAll and button1 share
    /// button1_Click; colorsResetAll and button3 share button3_Click; editPluginButton runs
    /// pluginList_DoubleClick. Cancel carries DialogResult.Cancel, but OK does not, which leaves
    /// closing with OK to ok_Click.
    /// </summary>
    private void InitializeComponent()
    {
            System.Windows.Forms.TreeNode treeNode = new System.Windows.Forms.TreeNode("Default");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Highlight");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Tree control", new System.Windows.Forms.TreeNode[] {
            treeNode,
            treeNode2});
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Columns");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Cells");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Grid", new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode5});
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Notes");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Hyperlinks");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Pop-up text", new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode8});
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Background");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Plot 1");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Plot 2");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Plot 3");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Plot 4");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Plot 5");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Plot 6");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Plot 7");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Plot 8");
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Plot 9");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("Plot 10");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("Plot 11");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("Plot 12");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("Plot 13");
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("Plot 14");
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("Plot 15");
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("Plot 16");
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("Plot 17");
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("Plot 18");
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("Plot 19");
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("Plot 20");
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("Plots", new System.Windows.Forms.TreeNode[] {
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15,
            treeNode16,
            treeNode17,
            treeNode18,
            treeNode19,
            treeNode20,
            treeNode21,
            treeNode22,
            treeNode23,
            treeNode24,
            treeNode25,
            treeNode26,
            treeNode27,
            treeNode28,
            treeNode29,
            treeNode30});
            this.tabControl = new System.Windows.Forms.TabControl();
            this.filesTab = new System.Windows.Forms.TabPage();
            this.button12 = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.partsLibraryFileName = new System.Windows.Forms.TextBox();
            this.xmlProjectFiles = new System.Windows.Forms.CheckBox();
            this.button11 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.spellingLocation = new System.Windows.Forms.TextBox();
            this.button10 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.importExportFileLocation = new System.Windows.Forms.TextBox();
            this.button9 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.importExportLocation = new System.Windows.Forms.TextBox();
            this.button8 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.reportLocation = new System.Windows.Forms.TextBox();
            this.button7 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.bitmapLocation = new System.Windows.Forms.TextBox();
            this.button5 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.libraryLocation = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.projectLocation = new System.Windows.Forms.TextBox();
            this.backupTab = new System.Windows.Forms.TabPage();
            this.backupIntervalLabel2 = new System.Windows.Forms.Label();
            this.backupIntervalLabel1 = new System.Windows.Forms.Label();
            this.backupInterval = new System.Windows.Forms.TextBox();
            this.backupEnable = new System.Windows.Forms.CheckBox();
            this.backupFolderBrowse = new System.Windows.Forms.Button();
            this.backupFolderLabel = new System.Windows.Forms.Label();
            this.backupFolder = new System.Windows.Forms.TextBox();
            this.fontsTab = new System.Windows.Forms.TabPage();
            this.fontsResetAll = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.fontsList = new System.Windows.Forms.TreeView();
            this.colorsTab = new System.Windows.Forms.TabPage();
            this.colorsResetAll = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.colorsList = new System.Windows.Forms.TreeView();
            this.plotsTab = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.plotGradient = new System.Windows.Forms.CheckBox();
            this.plotEnableAutoX = new System.Windows.Forms.CheckBox();
            this.plotPopUp = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.plotMinimumHeight = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.plotMinimumWidth = new System.Windows.Forms.TextBox();
            this.undoTab = new System.Windows.Forms.TabPage();
            this.undoDisableEditObject = new System.Windows.Forms.CheckBox();
            this.undoDisableAddObject = new System.Windows.Forms.CheckBox();
            this.undoDisableScaleShift = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.noUndos = new System.Windows.Forms.TextBox();
            this.importTab = new System.Windows.Forms.TabPage();
            this.importRemovePhonetics = new System.Windows.Forms.CheckBox();
            this.importNonStandardEncoding = new System.Windows.Forms.CheckBox();
            this.importCodePageLabel = new System.Windows.Forms.Label();
            this.importCodePage = new System.Windows.Forms.TextBox();
            this.namingTab = new System.Windows.Forms.TabPage();
            this.renameHierarchyCutAndPaste = new System.Windows.Forms.CheckBox();
            this.threadTab = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.noThreads = new System.Windows.Forms.NumericUpDown();
            this.noDetectedProcessors = new System.Windows.Forms.Label();
            this.autoSetThreads = new System.Windows.Forms.CheckBox();
            this.enterpriseTab = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.differencingSchemeLabel = new System.Windows.Forms.Label();
            this.differencingScheme = new System.Windows.Forms.TextBox();
            this.differencingBindingConfigurationLabel = new System.Windows.Forms.Label();
            this.differencingPortLabel = new System.Windows.Forms.Label();
            this.differencingBindingConfigurationCombo = new System.Windows.Forms.ComboBox();
            this.differencingHostLabel = new System.Windows.Forms.Label();
            this.differencingHost = new System.Windows.Forms.TextBox();
            this.differencingPort = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.schemeLabel = new System.Windows.Forms.Label();
            this.scheme = new System.Windows.Forms.TextBox();
            this.userPrincipalName = new System.Windows.Forms.TextBox();
            this.userPrincipalNameLabel = new System.Windows.Forms.Label();
            this.bindingConfigurationLabel = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.bindingConfigurationCombo = new System.Windows.Forms.ComboBox();
            this.hostLabel = new System.Windows.Forms.Label();
            this.host = new System.Windows.Forms.TextBox();
            this.port = new System.Windows.Forms.TextBox();
            this.button13 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.enterpriseLocation = new System.Windows.Forms.TextBox();
            this.localPartsLibrary = new System.Windows.Forms.CheckBox();
            this.pluginTab = new System.Windows.Forms.TabPage();
            this.copyPluginButton = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.removePluginButton = new System.Windows.Forms.Button();
            this.editPluginButton = new System.Windows.Forms.Button();
            this.addPluginButton = new System.Windows.Forms.Button();
            this.pluginsLabel = new System.Windows.Forms.Label();
            this.pluginList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.cancel = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.renameHierarchyCopyAndPaste = new System.Windows.Forms.CheckBox();
            this.tabControl.SuspendLayout();
            this.filesTab.SuspendLayout();
            this.backupTab.SuspendLayout();
            this.fontsTab.SuspendLayout();
            this.colorsTab.SuspendLayout();
            this.plotsTab.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.undoTab.SuspendLayout();
            this.importTab.SuspendLayout();
            this.namingTab.SuspendLayout();
            this.threadTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.noThreads)).BeginInit();
            this.enterpriseTab.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pluginTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.filesTab);
            this.tabControl.Controls.Add(this.backupTab);
            this.tabControl.Controls.Add(this.fontsTab);
            this.tabControl.Controls.Add(this.colorsTab);
            this.tabControl.Controls.Add(this.plotsTab);
            this.tabControl.Controls.Add(this.undoTab);
            this.tabControl.Controls.Add(this.importTab);
            this.tabControl.Controls.Add(this.namingTab);
            this.tabControl.Controls.Add(this.threadTab);
            this.tabControl.Controls.Add(this.enterpriseTab);
            this.tabControl.Controls.Add(this.pluginTab);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(518, 405);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabStop = false;
            // 
            // filesTab
            // 
            this.filesTab.Controls.Add(this.button12);
            this.filesTab.Controls.Add(this.label13);
            this.filesTab.Controls.Add(this.partsLibraryFileName);
            this.filesTab.Controls.Add(this.xmlProjectFiles);
            this.filesTab.Controls.Add(this.button11);
            this.filesTab.Controls.Add(this.label10);
            this.filesTab.Controls.Add(this.spellingLocation);
            this.filesTab.Controls.Add(this.button10);
            this.filesTab.Controls.Add(this.label8);
            this.filesTab.Controls.Add(this.importExportFileLocation);
            this.filesTab.Controls.Add(this.button9);
            this.filesTab.Controls.Add(this.label5);
            this.filesTab.Controls.Add(this.importExportLocation);
            this.filesTab.Controls.Add(this.button8);
            this.filesTab.Controls.Add(this.label4);
            this.filesTab.Controls.Add(this.reportLocation);
            this.filesTab.Controls.Add(this.button7);
            this.filesTab.Controls.Add(this.label3);
            this.filesTab.Controls.Add(this.bitmapLocation);
            this.filesTab.Controls.Add(this.button5);
            this.filesTab.Controls.Add(this.label2);
            this.filesTab.Controls.Add(this.libraryLocation);
            this.filesTab.Controls.Add(this.button2);
            this.filesTab.Controls.Add(this.label1);
            this.filesTab.Controls.Add(this.projectLocation);
            this.filesTab.Location = new System.Drawing.Point(4, 22);
            this.filesTab.Name = "filesTab";
            this.filesTab.Size = new System.Drawing.Size(510, 379);
            this.filesTab.TabIndex = 2;
            this.filesTab.Text = "Files";
            this.filesTab.UseVisualStyleBackColor = true;
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(405, 347);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(75, 23);
            this.button12.TabIndex = 23;
            this.button12.Text = "Browse...";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(25, 332);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(139, 13);
            this.label13.TabIndex = 24;
            this.label13.Text = "Local parts library database:";
            // 
            // partsLibraryFileName
            // 
            this.partsLibraryFileName.Location = new System.Drawing.Point(23, 349);
            this.partsLibraryFileName.Name = "partsLibraryFileName";
            this.partsLibraryFileName.Size = new System.Drawing.Size(376, 20);
            this.partsLibraryFileName.TabIndex = 22;
            // 
            // xmlProjectFiles
            // 
            this.xmlProjectFiles.AutoSize = true;
            this.xmlProjectFiles.Location = new System.Drawing.Point(28, 15);
            this.xmlProjectFiles.Name = "xmlProjectFiles";
            this.xmlProjectFiles.Size = new System.Drawing.Size(210, 17);
            this.xmlProjectFiles.TabIndex = 1;
            this.xmlProjectFiles.Text = "XML file format for projects and libraries";
            this.xmlProjectFiles.UseVisualStyleBackColor = true;
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(405, 306);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(75, 23);
            this.button11.TabIndex = 15;
            this.button11.Text = "Browse...";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(25, 291);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(174, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "Default folder for spelling templates:";
            // 
            // spellingLocation
            // 
            this.spellingLocation.Location = new System.Drawing.Point(23, 308);
            this.spellingLocation.Name = "spellingLocation";
            this.spellingLocation.Size = new System.Drawing.Size(376, 20);
            this.spellingLocation.TabIndex = 14;
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(405, 265);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(75, 23);
            this.button10.TabIndex = 13;
            this.button10.Text = "Browse...";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(25, 250);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(174, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Default folder for import/export files:";
            // 
            // importExportFileLocation
            // 
            this.importExportFileLocation.Location = new System.Drawing.Point(23, 267);
            this.importExportFileLocation.Name = "importExportFileLocation";
            this.importExportFileLocation.Size = new System.Drawing.Size(376, 20);
            this.importExportFileLocation.TabIndex = 12;
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(405, 224);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(75, 23);
            this.button9.TabIndex = 11;
            this.button9.Text = "Browse...";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 209);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(201, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Default folder for import/export templates:";
            // 
            // importExportLocation
            // 
            this.importExportLocation.Location = new System.Drawing.Point(23, 226);
            this.importExportLocation.Name = "importExportLocation";
            this.importExportLocation.Size = new System.Drawing.Size(376, 20);
            this.importExportLocation.TabIndex = 10;
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(405, 182);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(75, 23);
            this.button8.TabIndex = 9;
            this.button8.Text = "Browse...";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 167);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Default folder for reports:";
            // 
            // reportLocation
            // 
            this.reportLocation.AcceptsReturn = true;
            this.reportLocation.Location = new System.Drawing.Point(23, 184);
            this.reportLocation.Name = "reportLocation";
            this.reportLocation.Size = new System.Drawing.Size(376, 20);
            this.reportLocation.TabIndex = 8;
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(405, 140);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(75, 23);
            this.button7.TabIndex = 7;
            this.button7.Text = "Browse...";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 125);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(127, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Default folder for bitmaps:";
            // 
            // bitmapLocation
            // 
            this.bitmapLocation.Location = new System.Drawing.Point(23, 142);
            this.bitmapLocation.Name = "bitmapLocation";
            this.bitmapLocation.Size = new System.Drawing.Size(376, 20);
            this.bitmapLocation.TabIndex = 6;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(405, 98);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(75, 23);
            this.button5.TabIndex = 5;
            this.button5.Text = "Browse...";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(126, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Default folder for libraries:";
            // 
            // libraryLocation
            // 
            this.libraryLocation.Location = new System.Drawing.Point(23, 100);
            this.libraryLocation.Name = "libraryLocation";
            this.libraryLocation.Size = new System.Drawing.Size(376, 20);
            this.libraryLocation.TabIndex = 4;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(405, 56);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Browse...";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Default folder for projects:";
            // 
            // projectLocation
            // 
            this.projectLocation.Location = new System.Drawing.Point(23, 58);
            this.projectLocation.Name = "projectLocation";
            this.projectLocation.Size = new System.Drawing.Size(376, 20);
            this.projectLocation.TabIndex = 2;
            // 
            // backupTab
            // 
            this.backupTab.Controls.Add(this.backupIntervalLabel2);
            this.backupTab.Controls.Add(this.backupIntervalLabel1);
            this.backupTab.Controls.Add(this.backupInterval);
            this.backupTab.Controls.Add(this.backupEnable);
            this.backupTab.Controls.Add(this.backupFolderBrowse);
            this.backupTab.Controls.Add(this.backupFolderLabel);
            this.backupTab.Controls.Add(this.backupFolder);
            this.backupTab.Location = new System.Drawing.Point(4, 22);
            this.backupTab.Name = "backupTab";
            this.backupTab.Size = new System.Drawing.Size(510, 379);
            this.backupTab.TabIndex = 6;
            this.backupTab.Text = "Backup";
            this.backupTab.UseVisualStyleBackColor = true;
            // 
            // backupIntervalLabel2
            // 
            this.backupIntervalLabel2.AutoSize = true;
            this.backupIntervalLabel2.Location = new System.Drawing.Point(299, 102);
            this.backupIntervalLabel2.Name = "backupIntervalLabel2";
            this.backupIntervalLabel2.Size = new System.Drawing.Size(43, 13);
            this.backupIntervalLabel2.TabIndex = 26;
            this.backupIntervalLabel2.Text = "minutes";
            // 
            // backupIntervalLabel1
            // 
            this.backupIntervalLabel1.Location = new System.Drawing.Point(44, 102);
            this.backupIntervalLabel1.Name = "backupIntervalLabel1";
            this.backupIntervalLabel1.Size = new System.Drawing.Size(165, 13);
            this.backupIntervalLabel1.TabIndex = 24;
            this.backupIntervalLabel1.Text = "Project backup interval:";
            this.backupIntervalLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // backupInterval
            // 
            this.backupInterval.Location = new System.Drawing.Point(211, 99);
            this.backupInterval.Name = "backupInterval";
            this.backupInterval.Size = new System.Drawing.Size(84, 20);
            this.backupInterval.TabIndex = 1;
            // 
            // backupEnable
            // 
            this.backupEnable.AutoSize = true;
            this.backupEnable.Location = new System.Drawing.Point(162, 48);
            this.backupEnable.Name = "backupEnable";
            this.backupEnable.Size = new System.Drawing.Size(133, 17);
            this.backupEnable.TabIndex = 0;
            this.backupEnable.Text = "Enable project backup";
            this.backupEnable.UseVisualStyleBackColor = true;
            this.backupEnable.Click += new System.EventHandler(this.backupEnable_Click);
            // 
            // backupFolderBrowse
            // 
            this.backupFolderBrowse.Location = new System.Drawing.Point(399, 167);
            this.backupFolderBrowse.Name = "backupFolderBrowse";
            this.backupFolderBrowse.Size = new System.Drawing.Size(75, 23);
            this.backupFolderBrowse.TabIndex = 3;
            this.backupFolderBrowse.Text = "Browse...";
            this.backupFolderBrowse.UseVisualStyleBackColor = true;
            this.backupFolderBrowse.Click += new System.EventHandler(this.backupFolderBrowse_Click);
            // 
            // backupFolderLabel
            // 
            this.backupFolderLabel.AutoSize = true;
            this.backupFolderLabel.Location = new System.Drawing.Point(19, 152);
            this.backupFolderLabel.Name = "backupFolderLabel";
            this.backupFolderLabel.Size = new System.Drawing.Size(237, 13);
            this.backupFolderLabel.TabIndex = 21;
            this.backupFolderLabel.Text = "Default folder for non-enterprise project backups:";
            // 
            // backupFolder
            // 
            this.backupFolder.Location = new System.Drawing.Point(17, 169);
            this.backupFolder.Name = "backupFolder";
            this.backupFolder.Size = new System.Drawing.Size(376, 20);
            this.backupFolder.TabIndex = 2;
            // 
            // fontsTab
            // 
            this.fontsTab.Controls.Add(this.fontsResetAll);
            this.fontsTab.Controls.Add(this.button1);
            this.fontsTab.Controls.Add(this.button6);
            this.fontsTab.Controls.Add(this.fontsList);
            this.fontsTab.Location = new System.Drawing.Point(4, 22);
            this.fontsTab.Name = "fontsTab";
            this.fontsTab.Padding = new System.Windows.Forms.Padding(3);
            this.fontsTab.Size = new System.Drawing.Size(510, 379);
            this.fontsTab.TabIndex = 0;
            this.fontsTab.Text = "Fonts";
            this.fontsTab.UseVisualStyleBackColor = true;
            // 
            // fontsResetAll
            // 
            this.fontsResetAll.Location = new System.Drawing.Point(348, 211);
            this.fontsResetAll.Name = "fontsResetAll";
            this.fontsResetAll.Size = new System.Drawing.Size(120, 23);
            this.fontsResetAll.TabIndex = 21;
            this.fontsResetAll.Text = "Reset all to default";
            this.fontsResetAll.UseVisualStyleBackColor = true;
            this.fontsResetAll.Click += new System.EventHandler(this.button1_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(176, 211);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(166, 23);
            this.button1.TabIndex = 20;
            this.button1.Text = "Reset selection to default";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(20, 211);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(150, 23);
            this.button6.TabIndex = 19;
            this.button6.Text = "Change selected font...";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // fontsList
            // 
            this.fontsList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fontsList.LabelEdit = true;
            this.fontsList.Location = new System.Drawing.Point(20, 27);
            this.fontsList.Name = "fontsList";
            treeNode.Name = "fontTreeControlDefault";
            treeNode.Text = "Default";
            treeNode2.Name = "fontTreeControlHighlight";
            treeNode2.Text = "Highlight";
            treeNode3.Name = "fontTreeControl";
            treeNode3.Text = "Tree control";
            treeNode4.Name = "fontGridColumns";
            treeNode4.Text = "Columns";
            treeNode5.Name = "fontGridCells";
            treeNode5.Text = "Cells";
            treeNode6.Name = "fontGrid";
            treeNode6.Text = "Grid";
            treeNode7.Name = "fontPopUpNotes";
            treeNode7.Text = "Notes";
            treeNode8.Name = "fontPopUpHyperlinks";
            treeNode8.Text = "Hyperlinks";
            treeNode9.Name = "fontPopUp";
            treeNode9.Text = "Pop-up text";
            this.fontsList.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode6,
            treeNode9});
            this.fontsList.Size = new System.Drawing.Size(448, 178);
            this.fontsList.TabIndex = 18;
            this.fontsList.DoubleClick += new System.EventHandler(this.fontsList_DoubleClick);
            // 
            // colorsTab
            // 
            this.colorsTab.Controls.Add(this.colorsResetAll);
            this.colorsTab.Controls.Add(this.button3);
            this.colorsTab.Controls.Add(this.button4);
            this.colorsTab.Controls.Add(this.colorsList);
            this.colorsTab.Location = new System.Drawing.Point(4, 22);
            this.colorsTab.Name = "colorsTab";
            this.colorsTab.Size = new System.Drawing.Size(510, 379);
            this.colorsTab.TabIndex = 1;
            this.colorsTab.Text = "Colors";
            this.colorsTab.UseVisualStyleBackColor = true;
            // 
            // colorsResetAll
            // 
            this.colorsResetAll.Location = new System.Drawing.Point(349, 211);
            this.colorsResetAll.Name = "colorsResetAll";
            this.colorsResetAll.Size = new System.Drawing.Size(120, 23);
            this.colorsResetAll.TabIndex = 25;
            this.colorsResetAll.Text = "Reset all to default";
            this.colorsResetAll.UseVisualStyleBackColor = true;
            this.colorsResetAll.Click += new System.EventHandler(this.button3_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(176, 211);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(166, 23);
            this.button3.TabIndex = 24;
            this.button3.Text = "Reset selection to default";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(20, 211);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(150, 23);
            this.button4.TabIndex = 23;
            this.button4.Text = "Change selected color...";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // colorsList
            // 
            this.colorsList.LabelEdit = true;
            this.colorsList.Location = new System.Drawing.Point(20, 27);
            this.colorsList.Name = "colorsList";
            treeNode10.Name = "colorPlotsBackground";
            treeNode10.Text = "Background";
            treeNode11.Name = "colorPlotsPlot1";
            treeNode11.Text = "Plot 1";
            treeNode12.Name = "colorPlotsPlot2";
            treeNode12.Text = "Plot 2";
            treeNode13.Name = "colorPlotsPlot3";
            treeNode13.Text = "Plot 3";
            treeNode14.Name = "colorPlotsPlot4";
            treeNode14.Text = "Plot 4";
            treeNode15.Name = "colorPlotsPlot5";
            treeNode15.Text = "Plot 5";
            treeNode16.Name = "colorPlotsPlot6";
            treeNode16.Text = "Plot 6";
            treeNode17.Name = "colorPlotsPlot7";
            treeNode17.Text = "Plot 7";
            treeNode18.Name = "colorPlotsPlot8";
            treeNode18.Text = "Plot 8";
            treeNode19.Name = "colorPlotsPlot9";
            treeNode19.Text = "Plot 9";
            treeNode20.Name = "colorPlotsPlot10";
            treeNode20.Text = "Plot 10";
            treeNode21.Name = "colorPlotsPlot11";
            treeNode21.Text = "Plot 11";
            treeNode22.Name = "colorPlotsPlot12";
            treeNode22.Text = "Plot 12";
            treeNode23.Name = "colorPlotsPlot13";
            treeNode23.Text = "Plot 13";
            treeNode24.Name = "colorPlotsPlot14";
            treeNode24.Text = "Plot 14";
            treeNode25.Name = "colorPlotsPlot15";
            treeNode25.Text = "Plot 15";
            treeNode26.Name = "colorPlotsPlot16";
            treeNode26.Text = "Plot 16";
            treeNode27.Name = "colorPlotsPlot17";
            treeNode27.Text = "Plot 17";
            treeNode28.Name = "colorPlotsPlot18";
            treeNode28.Text = "Plot 18";
            treeNode29.Name = "colorPlotsPlot19";
            treeNode29.Text = "Plot 19";
            treeNode30.Name = "colorPlotsPlot20";
            treeNode30.Text = "Plot 20";
            treeNode31.Name = "colorPlots";
            treeNode31.Text = "Plots";
            this.colorsList.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode31});
            this.colorsList.ShowNodeToolTips = true;
            this.colorsList.Size = new System.Drawing.Size(449, 178);
            this.colorsList.TabIndex = 22;
            this.colorsList.DoubleClick += new System.EventHandler(this.colorsList_DoubleClick);
            // 
            // plotsTab
            // 
            this.plotsTab.Controls.Add(this.groupBox1);
            this.plotsTab.Location = new System.Drawing.Point(4, 22);
            this.plotsTab.Name = "plotsTab";
            this.plotsTab.Size = new System.Drawing.Size(510, 379);
            this.plotsTab.TabIndex = 3;
            this.plotsTab.Text = "Plots";
            this.plotsTab.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.plotGradient);
            this.groupBox1.Controls.Add(this.plotEnableAutoX);
            this.groupBox1.Controls.Add(this.plotPopUp);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.plotMinimumHeight);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.plotMinimumWidth);
            this.groupBox1.Location = new System.Drawing.Point(33, 49);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(436, 192);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Screen Plots";
            // 
            // plotGradient
            // 
            this.plotGradient.AutoSize = true;
            this.plotGradient.Location = new System.Drawing.Point(123, 129);
            this.plotGradient.Name = "plotGradient";
            this.plotGradient.Size = new System.Drawing.Size(98, 17);
            this.plotGradient.TabIndex = 3;
            this.plotGradient.Text = "Use gradient fill";
            this.plotGradient.UseVisualStyleBackColor = true;
            // 
            // plotEnableAutoX
            // 
            this.plotEnableAutoX.AutoSize = true;
            this.plotEnableAutoX.Location = new System.Drawing.Point(123, 152);
            this.plotEnableAutoX.Name = "plotEnableAutoX";
            this.plotEnableAutoX.Size = new System.Drawing.Size(193, 17);
            this.plotEnableAutoX.TabIndex = 5;
            this.plotEnableAutoX.Text = "Enable profile time axis auto-scaling";
            this.plotEnableAutoX.UseVisualStyleBackColor = true;
            // 
            // plotPopUp
            // 
            this.plotPopUp.AutoSize = true;
            this.plotPopUp.Location = new System.Drawing.Point(123, 106);
            this.plotPopUp.Name = "plotPopUp";
            this.plotPopUp.Size = new System.Drawing.Size(115, 17);
            this.plotPopUp.TabIndex = 2;
            this.plotPopUp.Text = "Enable pop-up text";
            this.plotPopUp.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(24, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(162, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Minimum height (pixels):";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // plotMinimumHeight
            // 
            this.plotMinimumHeight.Location = new System.Drawing.Point(190, 63);
            this.plotMinimumHeight.Name = "plotMinimumHeight";
            this.plotMinimumHeight.Size = new System.Drawing.Size(84, 20);
            this.plotMinimumHeight.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(21, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(165, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Minimum width (pixels):";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // plotMinimumWidth
            // 
            this.plotMinimumWidth.Location = new System.Drawing.Point(190, 37);
            this.plotMinimumWidth.Name = "plotMinimumWidth";
            this.plotMinimumWidth.Size = new System.Drawing.Size(84, 20);
            this.plotMinimumWidth.TabIndex = 0;
            // 
            // undoTab
            // 
            this.undoTab.Controls.Add(this.undoDisableEditObject);
            this.undoTab.Controls.Add(this.undoDisableAddObject);
            this.undoTab.Controls.Add(this.undoDisableScaleShift);
            this.undoTab.Controls.Add(this.label9);
            this.undoTab.Controls.Add(this.noUndos);
            this.undoTab.Location = new System.Drawing.Point(4, 22);
            this.undoTab.Name = "undoTab";
            this.undoTab.Size = new System.Drawing.Size(510, 379);
            this.undoTab.TabIndex = 4;
            this.undoTab.Text = "Undo";
            this.undoTab.UseVisualStyleBackColor = true;
            // 
            // undoDisableEditObject
            // 
            this.undoDisableEditObject.AutoSize = true;
            this.undoDisableEditObject.Location = new System.Drawing.Point(105, 203);
            this.undoDisableEditObject.Name = "undoDisableEditObject";
            this.undoDisableEditObject.Size = new System.Drawing.Size(235, 17);
            this.undoDisableEditObject.TabIndex = 3;
            this.undoDisableEditObject.Text = "Disable undo when editing individual objects";
            this.undoDisableEditObject.UseVisualStyleBackColor = true;
            // 
            // undoDisableAddObject
            // 
            this.undoDisableAddObject.AutoSize = true;
            this.undoDisableAddObject.Location = new System.Drawing.Point(105, 180);
            this.undoDisableAddObject.Name = "undoDisableAddObject";
            this.undoDisableAddObject.Size = new System.Drawing.Size(236, 17);
            this.undoDisableAddObject.TabIndex = 2;
            this.undoDisableAddObject.Text = "Disable undo when adding individual objects";
            this.undoDisableAddObject.UseVisualStyleBackColor = true;
            // 
            // undoDisableScaleShift
            // 
            this.undoDisableScaleShift.AutoSize = true;
            this.undoDisableScaleShift.Location = new System.Drawing.Point(105, 157);
            this.undoDisableScaleShift.Name = "undoDisableScaleShift";
            this.undoDisableScaleShift.Size = new System.Drawing.Size(266, 17);
            this.undoDisableScaleShift.TabIndex = 1;
            this.undoDisableScaleShift.Text = "Disable undo for diagram scale and shift operations";
            this.undoDisableScaleShift.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(84, 100);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(165, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Maximum number of undos:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // noUndos
            // 
            this.noUndos.Location = new System.Drawing.Point(253, 97);
            this.noUndos.Name = "noUndos";
            this.noUndos.Size = new System.Drawing.Size(84, 20);
            this.noUndos.TabIndex = 0;
            // 
            // importTab
            // 
            this.importTab.Controls.Add(this.importRemovePhonetics);
            this.importTab.Controls.Add(this.importNonStandardEncoding);
            this.importTab.Controls.Add(this.importCodePageLabel);
            this.importTab.Controls.Add(this.importCodePage);
            this.importTab.Location = new System.Drawing.Point(4, 22);
            this.importTab.Name = "importTab";
            this.importTab.Size = new System.Drawing.Size(510, 379);
            this.importTab.TabIndex = 5;
            this.importTab.Text = "Import";
            this.importTab.UseVisualStyleBackColor = true;
            // 
            // importRemovePhonetics
            // 
            this.importRemovePhonetics.AutoSize = true;
            this.importRemovePhonetics.Location = new System.Drawing.Point(98, 94);
            this.importRemovePhonetics.Name = "importRemovePhonetics";
            this.importRemovePhonetics.Size = new System.Drawing.Size(213, 17);
            this.importRemovePhonetics.TabIndex = 0;
            this.importRemovePhonetics.Text = "Remove phonetics on import from Excel";
            this.importRemovePhonetics.UseVisualStyleBackColor = true;
            // 
            // importNonStandardEncoding
            // 
            this.importNonStandardEncoding.AutoSize = true;
            this.importNonStandardEncoding.Location = new System.Drawing.Point(98, 134);
            this.importNonStandardEncoding.Name = "importNonStandardEncoding";
            this.importNonStandardEncoding.Size = new System.Drawing.Size(290, 17);
            this.importNonStandardEncoding.TabIndex = 1;
            this.importNonStandardEncoding.Text = "Non-standard character encoding for legacy project files";
            this.importNonStandardEncoding.UseVisualStyleBackColor = true;
            this.importNonStandardEncoding.CheckedChanged += new System.EventHandler(this.importNonStandardEncoding_CheckedChanged);
            // 
            // importCodePageLabel
            // 
            this.importCodePageLabel.Location = new System.Drawing.Point(81, 170);
            this.importCodePageLabel.Name = "importCodePageLabel";
            this.importCodePageLabel.Size = new System.Drawing.Size(123, 13);
            this.importCodePageLabel.TabIndex = 21;
            this.importCodePageLabel.Text = "Code page:";
            this.importCodePageLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // importCodePage
            // 
            this.importCodePage.Location = new System.Drawing.Point(208, 167);
            this.importCodePage.Name = "importCodePage";
            this.importCodePage.Size = new System.Drawing.Size(84, 20);
            this.importCodePage.TabIndex = 2;
            // 
            // namingTab
            // 
            this.namingTab.Controls.Add(this.renameHierarchyCopyAndPaste);
            this.namingTab.Controls.Add(this.renameHierarchyCutAndPaste);
            this.namingTab.Location = new System.Drawing.Point(4, 22);
            this.namingTab.Name = "namingTab";
            this.namingTab.Size = new System.Drawing.Size(510, 379);
            this.namingTab.TabIndex = 9;
            this.namingTab.Text = "Naming";
            this.namingTab.UseVisualStyleBackColor = true;
            // 
            // renameHierarchyCutAndPaste
            // 
            this.renameHierarchyCutAndPaste.AutoSize = true;
            this.renameHierarchyCutAndPaste.Location = new System.Drawing.Point(145, 96);
            this.renameHierarchyCutAndPaste.Name = "renameHierarchyCutAndPaste";
            this.renameHierarchyCutAndPaste.Size = new System.Drawing.Size(195, 17);
            this.renameHierarchyCutAndPaste.TabIndex = 23;
            this.renameHierarchyCutAndPaste.Text = "Rename hierarchy on cut and paste";
            this.renameHierarchyCutAndPaste.UseVisualStyleBackColor = true;
            // 
            // threadTab
            // 
            this.threadTab.Controls.Add(this.label11);
            this.threadTab.Controls.Add(this.noThreads);
            this.threadTab.Controls.Add(this.noDetectedProcessors);
            this.threadTab.Controls.Add(this.autoSetThreads);
            this.threadTab.Location = new System.Drawing.Point(4, 22);
            this.threadTab.Name = "threadTab";
            this.threadTab.Size = new System.Drawing.Size(510, 379);
            this.threadTab.TabIndex = 8;
            this.threadTab.Text = "Threads";
            this.threadTab.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(37, 200);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(231, 13);
            this.label11.TabIndex = 29;
            this.label11.Text = "Number of calculation threads:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // noThreads
            // 
            this.noThreads.Location = new System.Drawing.Point(271, 198);
            this.noThreads.Maximum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.noThreads.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.noThreads.Name = "noThreads";
            this.noThreads.Size = new System.Drawing.Size(54, 20);
            this.noThreads.TabIndex = 1;
            this.noThreads.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // noDetectedProcessors
            // 
            this.noDetectedProcessors.AutoSize = true;
            this.noDetectedProcessors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.noDetectedProcessors.ForeColor = System.Drawing.Color.Blue;
            this.noDetectedProcessors.Location = new System.Drawing.Point(124, 112);
            this.noDetectedProcessors.Name = "noDetectedProcessors";
            this.noDetectedProcessors.Size = new System.Drawing.Size(188, 13);
            this.noDetectedProcessors.TabIndex = 26;
            this.noDetectedProcessors.Text = "Number of processors detected:";
            // 
            // autoSetThreads
            // 
            this.autoSetThreads.AutoSize = true;
            this.autoSetThreads.Location = new System.Drawing.Point(127, 164);
            this.autoSetThreads.Name = "autoSetThreads";
            this.autoSetThreads.Size = new System.Drawing.Size(261, 17);
            this.autoSetThreads.TabIndex = 0;
            this.autoSetThreads.Text = "Automatically set threads by number of processors";
            this.autoSetThreads.UseVisualStyleBackColor = true;
            this.autoSetThreads.CheckedChanged += new System.EventHandler(this.autoSetThreads_CheckedChanged);
            // 
            // enterpriseTab
            // 
            this.enterpriseTab.Controls.Add(this.groupBox3);
            this.enterpriseTab.Controls.Add(this.groupBox2);
            this.enterpriseTab.Controls.Add(this.button13);
            this.enterpriseTab.Controls.Add(this.label14);
            this.enterpriseTab.Controls.Add(this.enterpriseLocation);
            this.enterpriseTab.Controls.Add(this.localPartsLibrary);
            this.enterpriseTab.Location = new System.Drawing.Point(4, 22);
            this.enterpriseTab.Name = "enterpriseTab";
            this.enterpriseTab.Size = new System.Drawing.Size(510, 379);
            this.enterpriseTab.TabIndex = 10;
            this.enterpriseTab.Text = "Enterprise";
            this.enterpriseTab.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.differencingSchemeLabel);
            this.groupBox3.Controls.Add(this.differencingScheme);
            this.groupBox3.Controls.Add(this.differencingBindingConfigurationLabel);
            this.groupBox3.Controls.Add(this.differencingPortLabel);
            this.groupBox3.Controls.Add(this.differencingBindingConfigurationCombo);
            this.groupBox3.Controls.Add(this.differencingHostLabel);
            this.groupBox3.Controls.Add(this.differencingHost);
            this.groupBox3.Controls.Add(this.differencingPort);
            this.groupBox3.Location = new System.Drawing.Point(19, 247);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(461, 123);
            this.groupBox3.TabIndex = 30;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Differencing";
            // 
            // differencingSchemeLabel
            // 
            this.differencingSchemeLabel.Location = new System.Drawing.Point(62, 44);
            this.differencingSchemeLabel.Name = "differencingSchemeLabel";
            this.differencingSchemeLabel.Size = new System.Drawing.Size(201, 13);
            this.differencingSchemeLabel.TabIndex = 35;
            this.differencingSchemeLabel.Text = "Scheme (blank for default):";
            this.differencingSchemeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // differencingScheme
            // 
            this.differencingScheme.Location = new System.Drawing.Point(266, 41);
            this.differencingScheme.Name = "differencingScheme";
            this.differencingScheme.Size = new System.Drawing.Size(159, 20);
            this.differencingScheme.TabIndex = 1;
            // 
            // differencingBindingConfigurationLabel
            // 
            this.differencingBindingConfigurationLabel.Location = new System.Drawing.Point(62, 18);
            this.differencingBindingConfigurationLabel.Name = "differencingBindingConfigurationLabel";
            this.differencingBindingConfigurationLabel.Size = new System.Drawing.Size(201, 13);
            this.differencingBindingConfigurationLabel.TabIndex = 23;
            this.differencingBindingConfigurationLabel.Text = "Binding configuration:";
            this.differencingBindingConfigurationLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // differencingPortLabel
            // 
            this.differencingPortLabel.Location = new System.Drawing.Point(62, 94);
            this.differencingPortLabel.Name = "differencingPortLabel";
            this.differencingPortLabel.Size = new System.Drawing.Size(201, 13);
            this.differencingPortLabel.TabIndex = 33;
            this.differencingPortLabel.Text = "Port:";
            this.differencingPortLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // differencingBindingConfigurationCombo
            // 
            this.differencingBindingConfigurationCombo.FormattingEnabled = true;
            this.differencingBindingConfigurationCombo.Location = new System.Drawing.Point(266, 15);
            this.differencingBindingConfigurationCombo.Name = "differencingBindingConfigurationCombo";
            this.differencingBindingConfigurationCombo.Size = new System.Drawing.Size(159, 21);
            this.differencingBindingConfigurationCombo.TabIndex = 0;
            // 
            // differencingHostLabel
            // 
            this.differencingHostLabel.Location = new System.Drawing.Point(62, 68);
            this.differencingHostLabel.Name = "differencingHostLabel";
            this.differencingHostLabel.Size = new System.Drawing.Size(201, 13);
            this.differencingHostLabel.TabIndex = 32;
            this.differencingHostLabel.Text = "Host:";
            this.differencingHostLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // differencingHost
            // 
            this.differencingHost.Location = new System.Drawing.Point(266, 65);
            this.differencingHost.Name = "differencingHost";
            this.differencingHost.Size = new System.Drawing.Size(159, 20);
            this.differencingHost.TabIndex = 2;
            // 
            // differencingPort
            // 
            this.differencingPort.Location = new System.Drawing.Point(266, 91);
            this.differencingPort.Name = "differencingPort";
            this.differencingPort.Size = new System.Drawing.Size(159, 20);
            this.differencingPort.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.schemeLabel);
            this.groupBox2.Controls.Add(this.scheme);
            this.groupBox2.Controls.Add(this.userPrincipalName);
            this.groupBox2.Controls.Add(this.userPrincipalNameLabel);
            this.groupBox2.Controls.Add(this.bindingConfigurationLabel);
            this.groupBox2.Controls.Add(this.portLabel);
            this.groupBox2.Controls.Add(this.bindingConfigurationCombo);
            this.groupBox2.Controls.Add(this.hostLabel);
            this.groupBox2.Controls.Add(this.host);
            this.groupBox2.Controls.Add(this.port);
            this.groupBox2.Location = new System.Drawing.Point(19, 93);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(461, 148);
            this.groupBox2.TabIndex = 29;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Server";
            // 
            // schemeLabel
            // 
            this.schemeLabel.Location = new System.Drawing.Point(62, 45);
            this.schemeLabel.Name = "schemeLabel";
            this.schemeLabel.Size = new System.Drawing.Size(201, 13);
            this.schemeLabel.TabIndex = 36;
            this.schemeLabel.Text = "Scheme (blank for default):";
            this.schemeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // scheme
            // 
            this.scheme.Location = new System.Drawing.Point(266, 42);
            this.scheme.Name = "scheme";
            this.scheme.Size = new System.Drawing.Size(159, 20);
            this.scheme.TabIndex = 1;
            // 
            // userPrincipalName
            // 
            this.userPrincipalName.Location = new System.Drawing.Point(266, 120);
            this.userPrincipalName.Name = "userPrincipalName";
            this.userPrincipalName.Size = new System.Drawing.Size(159, 20);
            this.userPrincipalName.TabIndex = 4;
            // 
            // userPrincipalNameLabel
            // 
            this.userPrincipalNameLabel.Location = new System.Drawing.Point(61, 123);
            this.userPrincipalNameLabel.Name = "userPrincipalNameLabel";
            this.userPrincipalNameLabel.Size = new System.Drawing.Size(201, 13);
            this.userPrincipalNameLabel.TabIndex = 34;
            this.userPrincipalNameLabel.Text = "User principal name:";
            this.userPrincipalNameLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bindingConfigurationLabel
            // 
            this.bindingConfigurationLabel.Location = new System.Drawing.Point(62, 18);
            this.bindingConfigurationLabel.Name = "bindingConfigurationLabel";
            this.bindingConfigurationLabel.Size = new System.Drawing.Size(201, 13);
            this.bindingConfigurationLabel.TabIndex = 23;
            this.bindingConfigurationLabel.Text = "Binding configuration:";
            this.bindingConfigurationLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // portLabel
            // 
            this.portLabel.Location = new System.Drawing.Point(62, 97);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(201, 13);
            this.portLabel.TabIndex = 33;
            this.portLabel.Text = "Port:";
            this.portLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bindingConfigurationCombo
            // 
            this.bindingConfigurationCombo.FormattingEnabled = true;
            this.bindingConfigurationCombo.Location = new System.Drawing.Point(266, 15);
            this.bindingConfigurationCombo.Name = "bindingConfigurationCombo";
            this.bindingConfigurationCombo.Size = new System.Drawing.Size(159, 21);
            this.bindingConfigurationCombo.TabIndex = 0;
            // 
            // hostLabel
            // 
            this.hostLabel.Location = new System.Drawing.Point(62, 71);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Size = new System.Drawing.Size(201, 13);
            this.hostLabel.TabIndex = 32;
            this.hostLabel.Text = "Host:";
            this.hostLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // host
            // 
            this.host.Location = new System.Drawing.Point(266, 68);
            this.host.Name = "host";
            this.host.Size = new System.Drawing.Size(159, 20);
            this.host.TabIndex = 2;
            // 
            // port
            // 
            this.port.Location = new System.Drawing.Point(266, 94);
            this.port.Name = "port";
            this.port.Size = new System.Drawing.Size(159, 20);
            this.port.TabIndex = 3;
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(401, 63);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(75, 23);
            this.button13.TabIndex = 2;
            this.button13.Text = "Browse...";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(21, 48);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(168, 13);
            this.label14.TabIndex = 28;
            this.label14.Text = "Folder for local enterprise projects:";
            // 
            // enterpriseLocation
            // 
            this.enterpriseLocation.Location = new System.Drawing.Point(19, 65);
            this.enterpriseLocation.Name = "enterpriseLocation";
            this.enterpriseLocation.Size = new System.Drawing.Size(376, 20);
            this.enterpriseLocation.TabIndex = 1;
            // 
            // localPartsLibrary
            // 
            this.localPartsLibrary.AutoSize = true;
            this.localPartsLibrary.Location = new System.Drawing.Point(24, 19);
            this.localPartsLibrary.Name = "localPartsLibrary";
            this.localPartsLibrary.Size = new System.Drawing.Size(126, 17);
            this.localPartsLibrary.TabIndex = 0;
            this.localPartsLibrary.Text = "Use local parts library";
            this.localPartsLibrary.UseVisualStyleBackColor = true;
            // 
            // pluginTab
            // 
            this.pluginTab.Controls.Add(this.copyPluginButton);
            this.pluginTab.Controls.Add(this.button14);
            this.pluginTab.Controls.Add(this.button15);
            this.pluginTab.Controls.Add(this.removePluginButton);
            this.pluginTab.Controls.Add(this.editPluginButton);
            this.pluginTab.Controls.Add(this.addPluginButton);
            this.pluginTab.Controls.Add(this.pluginsLabel);
            this.pluginTab.Controls.Add(this.pluginList);
            this.pluginTab.Location = new System.Drawing.Point(4, 22);
            this.pluginTab.Name = "pluginTab";
            this.pluginTab.Size = new System.Drawing.Size(510, 379);
            this.pluginTab.TabIndex = 11;
            this.pluginTab.Text = "Plugins";
            this.pluginTab.UseVisualStyleBackColor = true;
            // 
            // copyPluginButton
            // 
            this.copyPluginButton.Location = new System.Drawing.Point(177, 328);
            this.copyPluginButton.Name = "copyPluginButton";
            this.copyPluginButton.Size = new System.Drawing.Size(75, 23);
            this.copyPluginButton.TabIndex = 57;
            this.copyPluginButton.Text = "Copy...";
            this.copyPluginButton.UseVisualStyleBackColor = true;
            this.copyPluginButton.Click += new System.EventHandler(this.copyPluginButton_Click);
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(339, 328);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(75, 23);
            this.button14.TabIndex = 59;
            this.button14.Text = "Import...";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(258, 328);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(75, 23);
            this.button15.TabIndex = 58;
            this.button15.Text = "Export...";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // removePluginButton
            // 
            this.removePluginButton.Location = new System.Drawing.Point(420, 328);
            this.removePluginButton.Name = "removePluginButton";
            this.removePluginButton.Size = new System.Drawing.Size(75, 23);
            this.removePluginButton.TabIndex = 60;
            this.removePluginButton.Text = "Remove";
            this.removePluginButton.UseVisualStyleBackColor = true;
            this.removePluginButton.Click += new System.EventHandler(this.removePluginButton_Click);
            // 
            // editPluginButton
            // 
            this.editPluginButton.Location = new System.Drawing.Point(96, 328);
            this.editPluginButton.Name = "editPluginButton";
            this.editPluginButton.Size = new System.Drawing.Size(75, 23);
            this.editPluginButton.TabIndex = 56;
            this.editPluginButton.Text = "Edit...";
            this.editPluginButton.UseVisualStyleBackColor = true;
            this.editPluginButton.Click += new System.EventHandler(this.pluginList_DoubleClick);
            // 
            // addPluginButton
            // 
            this.addPluginButton.Location = new System.Drawing.Point(15, 328);
            this.addPluginButton.Name = "addPluginButton";
            this.addPluginButton.Size = new System.Drawing.Size(75, 23);
            this.addPluginButton.TabIndex = 55;
            this.addPluginButton.Text = "Add...";
            this.addPluginButton.UseVisualStyleBackColor = true;
            this.addPluginButton.Click += new System.EventHandler(this.addPluginButton_Click);
            // 
            // pluginsLabel
            // 
            this.pluginsLabel.AutoSize = true;
            this.pluginsLabel.Location = new System.Drawing.Point(12, 25);
            this.pluginsLabel.Name = "pluginsLabel";
            this.pluginsLabel.Size = new System.Drawing.Size(44, 13);
            this.pluginsLabel.TabIndex = 61;
            this.pluginsLabel.Text = "Plugins:";
            // 
            // pluginList
            // 
            this.pluginList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.pluginList.FullRowSelect = true;
            this.pluginList.HideSelection = false;
            this.pluginList.Location = new System.Drawing.Point(15, 42);
            this.pluginList.MultiSelect = false;
            this.pluginList.Name = "pluginList";
            this.pluginList.Size = new System.Drawing.Size(480, 280);
            this.pluginList.TabIndex = 54;
            this.pluginList.UseCompatibleStateImageBehavior = false;
            this.pluginList.View = System.Windows.Forms.View.Details;
            this.pluginList.DoubleClick += new System.EventHandler(this.pluginList_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ID";
            this.columnHeader1.Width = 180;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 500;
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(451, 423);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 18;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // ok
            // 
            this.ok.Location = new System.Drawing.Point(370, 423);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 17;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // renameHierarchyCopyAndPaste
            // 
            this.renameHierarchyCopyAndPaste.AutoSize = true;
            this.renameHierarchyCopyAndPaste.Location = new System.Drawing.Point(145, 119);
            this.renameHierarchyCopyAndPaste.Name = "renameHierarchyCopyAndPaste";
            this.renameHierarchyCopyAndPaste.Size = new System.Drawing.Size(203, 17);
            this.renameHierarchyCopyAndPaste.TabIndex = 24;
            this.renameHierarchyCopyAndPaste.Text = "Rename hierarchy on copy and paste";
            this.renameHierarchyCopyAndPaste.UseVisualStyleBackColor = true;
            // 
            // ApplicationSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 453);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ApplicationSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Application Options";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ApplicationSettingsForm_HelpButtonClicked);
            this.Load += new System.EventHandler(this.ApplicationSettingsForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ApplicationSettingsForm_HelpRequested);
            this.tabControl.ResumeLayout(false);
            this.filesTab.ResumeLayout(false);
            this.filesTab.PerformLayout();
            this.backupTab.ResumeLayout(false);
            this.backupTab.PerformLayout();
            this.fontsTab.ResumeLayout(false);
            this.colorsTab.ResumeLayout(false);
            this.plotsTab.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.undoTab.ResumeLayout(false);
            this.undoTab.PerformLayout();
            this.importTab.ResumeLayout(false);
            this.importTab.PerformLayout();
            this.namingTab.ResumeLayout(false);
            this.namingTab.PerformLayout();
            this.threadTab.ResumeLayout(false);
            this.threadTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.noThreads)).EndInit();
            this.enterpriseTab.ResumeLayout(false);
            this.enterpriseTab.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pluginTab.ResumeLayout(false);
            this.pluginTab.PerformLayout();
            this.ResumeLayout(false);

    }
}
