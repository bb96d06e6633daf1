/*
 * Backs the import/export dialog's event handlers: they copy control values into the shared
 * `template`, save it to a template file, and run the import or export. Most handlers follow one
 * pattern: compare the control with the template, write the new value, set `template.changeMade`,
 * then call `RefreshControls` with the codes that depend on it. Selection state lives in form
 * fields such as `SavedSelectionName`, `ExportTableName` and `reservedIndex`.
 * `ResetAfterSourceChange` clears those fields whenever the data source changes. The `changeMade`
 * flag drives the save prompts in `button1_Click` and `ImportExportForm_FormClosing`, and a
 * successful `SaveTemplate` clears it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ReliabilityWorkbench;

internal partial class ImportExportForm : Form
{
    /// <summary>
    /// With a known path and `saveAs` false, writes straight to that path and returns, skipping the
    /// dialog, the remembered-name update and the refresh. Otherwise a save dialog picks the path.
    /// `changeMade` is cleared only when `Write` returns true, so a failed write leaves the
    /// template marked as unsaved.
    /// </summary>
    private void SaveTemplate(bool saveAs)
    {
        // Copies the file name box into the template first, so the saved file holds the text on
        // screen.
        template.databaseName = fileName.Text.Trim();
        if (CurrentTemplatePath.Length != 0 && !saveAs)
        {
            if (ImportExportTemplate.Write(CurrentTemplatePath, template))
            {
                template.changeMade = false;
            }
            return;
        }

        SaveFileDialog dialog = new SaveFileDialog();
        dialog.InitialDirectory = StartupSettings.CachedImportExportTemplateLocation;
        // A mode other than IMPORT or EXPORT leaves the dialog's filter at its default.
        if (template.importExportMode == ImportExportTemplate.ImportExportMode.IMPORT)
        {
            dialog.Filter = "Import templates (*.rwb-impx)|*.rwb-impx|All files (*.*)|*.*";
        }
        else if (template.importExportMode == ImportExportTemplate.ImportExportMode.EXPORT)
        {
            dialog.Filter = "Export templates (*.rwb-expx)|*.rwb-expx|All files (*.*)|*.*";
        }
        dialog.FilterIndex = 1;
        dialog.RestoreDirectory = true;
        dialog.OverwritePrompt = true;
        dialog.FileName = CurrentTemplatePath;
        // Cancelling the dialog saves nothing, and `CurrentTemplatePath` and `changeMade` keep
        // their values.
        if (dialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        // Caches the chosen file's directory as the start folder for the next template dialog.
        StartupSettings.CachedImportExportTemplateLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedImportExportTemplateLocation, dialog.FileName);
        CurrentTemplatePath = dialog.FileName;
        if (ImportExportTemplate.Write(dialog.FileName, template))
        {
            template.changeMade = false;
        }
        // Runs even if `Write` failed, so the remembered name and the controls follow the newly
        // chosen path.
        RememberTemplateName();
        RefreshControls(12);
    }

    /// <summary>
    /// Stores `CurrentTemplatePath` in the setting that matches the mode. A clipboard import also
    /// fills a separate slot, so both the general import slot and the clipboard slot get the same
    /// path. An empty path, as set by `button1_Click`, clears the remembered name.
    /// </summary>
    private void RememberTemplateName()
    {
        if (template.importExportMode == ImportExportTemplate.ImportExportMode.IMPORT)
        {
            StartupSettings.Settings.lastImportTemplateName = CurrentTemplatePath;
        }
        else if (template.importExportMode == ImportExportTemplate.ImportExportMode.EXPORT)
        {
            StartupSettings.Settings.lastExportTemplateName = CurrentTemplatePath;
        }
        if (template.importExportMode == ImportExportTemplate.ImportExportMode.IMPORT && template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
        {
            StartupSettings.Settings.lastClipboardImportTemplateName = CurrentTemplatePath;
        }
    }

    private void filterColumn_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Multiple or empty selections are ignored.
        if (filterColumn.SelectedItems.Count == 1)
        {
            LabeledRange item = (LabeledRange)filterColumn.SelectedItems[0].Tag;
            // Refreshes only when the label actually changes, so reselecting the same item does
            // nothing.
            if (ExportColumnName != item.Label)
            {
                ExportColumnName = item.Label;
                RefreshControls(15);
            }
        }
    }

    private void ok_Click(object sender, EventArgs e)
    {
        // Any mode other than IMPORT is treated as export.
        if (template.importExportMode == ImportExportTemplate.ImportExportMode.IMPORT)
        {
            RunImport();
        }
        else
        {
            RunExport();
        }
    }

    private void RunImport()
    {
        // The undo step is recorded before `ResetAll` clears the project, so the project as it was
        // before the import can be restored.
        FaultTreeModel project = StartupManager.GetCurrentProject();
        project.RecordUndoStep(UndoAction.UndoKind.Import, "");
        project.ResetAll();
        ArrayList messages = template.Import();
        // A null result returns at once, after the project has already been reset. No views are
        // refreshed and no messages are shown.
        if (messages == null)
        {
            return;
        }
        // These refreshes run in this order before the messages appear, so the results are shown
        // against the newly imported project.
        CodeRegistry.Refresh();
        AnalysisHelpers.ResolveLinks(project);
        TreeViewBuilder.RefreshTreesWithFlag(false);
        ChangeNotifier.NotifyAll();
        ChartPlotter.UpdateChart2();
        DiagramRenderer.ParentForm.RefreshDisplay();
        ShowMessages(messages);
        // The completion box appears only when the import produced no messages; otherwise the
        // messages tab is left showing them.
        if (messages.Count == 0)
        {
            MessageHelper.ShowMessage(Translator.Translate("Import complete"), MessageBoxIcon.Asterisk);
        }
    }

    private void RunExport()
    {
        // The clipboard takes only one table. For example, two export tables with a clipboard
        // target stop here with a message.
        if (HasValidExportTarget() && template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD && template.NoExportTables() > 1)
        {
            MessageHelper.ShowMessage(Translator.Translate("You cannot export more than 1 table to the clipboard"));
            return;
        }

        // `HasValidExportTarget` is true for EXCEL only when `exportNoMatch` is set, so this
        // overwrite prompt appears only in that case and only for a non-empty file name.
        if (template.databaseType == ImportExportTemplate.DatabaseType.EXCEL && template.databaseName.Length > 0 && HasValidExportTarget())
        {
            try
            {
                if (File.Exists(template.databaseName))
                {
                    DialogResult answer = MessageHelper.ShowMessage(Translator.Translate("Existing Excel file will be replaced - do you wish to continue with export ?"), Translator.Translate("Query"), MessageBoxButtons.YesNo);
                    if (answer == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // These types write to a file, so they need a non-empty name that includes a directory.
        // Types not listed here and not ACCESS, such as CLIPBOARD, skip the name checks.
        bool fileBased = template.databaseType == ImportExportTemplate.DatabaseType.XML
            || template.databaseType == ImportExportTemplate.DatabaseType.EXCEL
            || template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV
            || template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM
            || template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED
            || template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB;
        if (fileBased)
        {
            if (template.databaseName.Length == 0)
            {
                MessageHelper.ShowMessage(Translator.Translate("No file name specified"), Translator.Translate("Error"));
                return;
            }
            if (!ValueConverter.HasDirectory(template.databaseName))
            {
                MessageHelper.ShowMessage(Translator.Translate("Full path required for file name"), Translator.Translate("Error"));
                return;
            }
        }

        // Access gets the same two checks, with database-specific wording.
        if (template.databaseType == ImportExportTemplate.DatabaseType.ACCESS)
        {
            if (template.databaseName.Length == 0)
            {
                MessageHelper.ShowMessage(Translator.Translate("No database specified"), Translator.Translate("Error"));
                return;
            }
            if (!ValueConverter.HasDirectory(template.databaseName))
            {
                MessageHelper.ShowMessage(Translator.Translate("Full path required for database"), Translator.Translate("Error"));
                return;
            }
        }

        ArrayList messages = template.Export();
        // A null result ends the export silently, leaving the message list as it was.
        if (messages == null)
        {
            return;
        }
        if (HasValidExportTarget())
        {
            RefreshControls(2);
        }
        ShowMessages(messages);
        if (messages.Count == 0)
        {
            MessageHelper.ShowMessage(Translator.Translate("Export complete"), MessageBoxIcon.Asterisk);
        }
    }

    /// <summary>
    /// Clears the list even when `messages` is empty, so old messages from an earlier run
    /// disappear. The messages tab is brought forward only when there is something to show. Each
    /// entry is cast to string, so the list must hold only strings. `BeginUpdate`/`EndUpdate` make
    /// the list repaint once rather than once per item.
    /// </summary>
    private void ShowMessages(ArrayList messages)
    {
        messageList.BeginUpdate();
        messageList.Items.Clear();
        if (messages.Count > 0)
        {
            tabControl.SelectedTab = messagesTab;
            for (int i = 0; i < messages.Count; i++)
            {
                messageList.Items.Add((string)messages[i]);
            }
        }
        messageList.EndUpdate();
    }

    /// <summary>
    /// Refresh codes run in this fixed order after the set of export tables changes. Keep the order
    /// when adding codes, since later refreshes may rely on earlier ones.
    /// </summary>
    private void RefreshAfterExportTableChange()
    {
        RefreshControls(15);
        RefreshControls(16);
        RefreshControls(17);
        RefreshControls(18);
        RefreshControls(19);
        RefreshControls(22);
        RefreshControls(20);
        RefreshControls(21);
    }

    /// <summary>
    /// A smaller set of refreshes for when only the columns of the selected export table change.
    /// </summary>
    private void RefreshAfterExportColumnChange()
    {
        RefreshControls(16);
        RefreshControls(20);
        RefreshControls(21);
        RefreshControls(41);
    }

    private void button11_Click(object sender, EventArgs e)
    {
        // Adds the one selected table by its label; multiple selections are ignored.
        if (exportTableList1.SelectedItems.Count == 1)
        {
            LabeledRange item = (LabeledRange)exportTableList1.SelectedItems[0].Tag;
            template.AddExportTable(item.Label);
            template.changeMade = true;
            RefreshAfterExportTableChange();
        }
    }

    private void button12_Click(object sender, EventArgs e)
    {
        // Adds every table in the list. `changeMade` is set only inside the loop, so an empty list
        // leaves the flag unchanged but still refreshes.
        foreach (ListViewItem listItem in exportTableList1.Items)
        {
            LabeledRange item = (LabeledRange)listItem.Tag;
            template.AddExportTable(item.Label);
            template.changeMade = true;
        }
        RefreshAfterExportTableChange();
    }

    private void button14_Click(object sender, EventArgs e)
    {
        if (exportTableList2.SelectedItems.Count == 1)
        {
            LabeledRange item = (LabeledRange)exportTableList2.SelectedItems[0].Tag;
            // The template is searched by label, and -1 means the table is not in the template, so
            // nothing is removed or marked changed.
            int tableIndex = template.GetExportTableIndex(item.Label);
            if (tableIndex != -1)
            {
                template.RemoveExportTable(tableIndex);
                template.changeMade = true;
                RefreshAfterExportTableChange();
            }
        }
    }

    private void button13_Click(object sender, EventArgs e)
    {
        // Clears all export tables and marks the template changed even if it already had none.
        template.ClearExportTables();
        template.changeMade = true;
        RefreshAfterExportTableChange();
    }

    /// <summary>
    /// Looks up the table named by `SavedSelectionName`, which `exportTableCombo_Click` sets.
    /// Returns null when that name is empty or no longer in the template, for example after
    /// `ResetAfterSourceChange`. The column buttons below then do nothing.
    /// </summary>
    private ExportTable GetSelectedExportTable()
    {
        int tableIndex = template.GetExportTableIndex(SavedSelectionName);
        return tableIndex != -1 ? template.GetExportTable(tableIndex) : null;
    }

    private void button18_Click(object sender, EventArgs e)
    {
        if (exportColumnList1.SelectedItems.Count == 1)
        {
            // A column can be added only once an export table is chosen in the combo.
            ExportTable table = GetSelectedExportTable();
            if (table != null)
            {
                LabeledRange item = (LabeledRange)exportColumnList1.SelectedItems[0].Tag;
                table.AddExportColumn(item.Label);
                template.changeMade = true;
                RefreshAfterExportColumnChange();
            }
        }
    }

    private void button17_Click(object sender, EventArgs e)
    {
        ExportTable table = GetSelectedExportTable();
        if (table != null)
        {
            // As with tables, `changeMade` is set only when the list has at least one item.
            foreach (ListViewItem listItem in exportColumnList1.Items)
            {
                LabeledRange item = (LabeledRange)listItem.Tag;
                table.AddExportColumn(item.Label);
                template.changeMade = true;
            }
            RefreshAfterExportColumnChange();
        }
    }

    private void button16_Click(object sender, EventArgs e)
    {
        ExportTable table = GetSelectedExportTable();
        if (table != null && exportColumnList2.SelectedItems.Count == 1)
        {
            LabeledRange item = (LabeledRange)exportColumnList2.SelectedItems[0].Tag;
            // The column is found by label in the selected table, and -1 means it is absent, so
            // nothing changes.
            int columnIndex = table.GetExportColumnIndex(item.Label);
            if (columnIndex != -1)
            {
                table.RemoveExportColumn(columnIndex);
                template.changeMade = true;
                RefreshAfterExportColumnChange();
            }
        }
    }

    private void button15_Click(object sender, EventArgs e)
    {
        ExportTable table = GetSelectedExportTable();
        if (table != null)
        {
            table.ClearExportColumns();
            template.changeMade = true;
            RefreshAfterExportColumnChange();
        }
    }

    private void exportTableCombo_Click(object sender, EventArgs e)
    {
        // With nothing selected, `SelectedIndex` is -1, the name stays empty and the method
        // returns.
        string tableName = "";
        if (exportTableCombo.SelectedIndex >= 0)
        {
            tableName = (string)exportTableCombo.Items[exportTableCombo.SelectedIndex];
        }
        if (tableName.Length == 0)
        {
            return;
        }
        // Accepts only names that are already export tables in the template. The chosen name
        // becomes the table that the column buttons act on.
        if (template.GetExportTableIndex(tableName) != -1)
        {
            SavedSelectionName = tableName;
            RefreshControls(20);
            RefreshControls(21);
        }
    }

    /// <summary>
    /// Called when the server, database or file name changes. Table matches and every remembered
    /// table and column name refer to the old source, so all are dropped and the dependent controls
    /// refreshed. `changeMade` is set last, so a later save prompt covers the reset.
    /// </summary>
    private void ResetAfterSourceChange()
    {
        template.ClearTableMatches();
        SelectedExternalTableName = "";
        ColumnName = "";
        ExportTableName = "";
        ExportColumnName = "";
        SavedSelectionName = "";
        RefreshControls(2);
        RefreshControls(3);
        RefreshControls(5);
        RefreshControls(7);
        RefreshControls(8);
        RefreshControls(10);
        RefreshControls(15);
        RefreshControls(17);
        RefreshControls(25);
        RefreshControls(26);
        RefreshControls(29);
        RefreshControls(30);
        RefreshControls(34);
        RefreshControls(35);
        RefreshControls(41);
        template.changeMade = true;
    }

    private void sqlServers_Leave(object sender, EventArgs e)
    {
        // Compares trimmed text, so an edit that only adds spaces does not reset anything.
        if (template.sqlServerName != sqlServers.Text.Trim())
        {
            // Repaints the form synchronously before the template is updated and reset.
            this.Refresh();
            template.sqlServerName = sqlServers.Text.Trim();
            ResetAfterSourceChange();
        }
    }

    /// <summary>
    /// Runs on every text change, so each keystroke that alters the trimmed name clears the matches
    /// again.
    /// </summary>
    private void sqlDatabases_TextChanged(object sender, EventArgs e)
    {
        if (template.sqlDatabaseName != sqlDatabases.Text.Trim())
        {
            this.Refresh();
            template.sqlDatabaseName = sqlDatabases.Text.Trim();
            ResetAfterSourceChange();
        }
    }

    private void useWindowsAuthentication_CheckedChanged(object sender, EventArgs e)
    {
        // Acts only on a real change and refreshes just the controls tied to that option.
        if (template.windowsAuthentication != useWindowsAuthentication.Checked)
        {
            template.windowsAuthentication = useWindowsAuthentication.Checked;
            template.changeMade = true;
            RefreshControls(40);
        }
    }

    private void databaseServerUserName_TextChanged(object sender, EventArgs e)
    {
        if (template.userName != databaseServerUserName.Text.Trim())
        {
            template.userName = databaseServerUserName.Text.Trim();
            template.changeMade = true;
        }
    }

    private void databaselServerPassword_TextChanged(object sender, EventArgs e)
    {
        // Stored trimmed, like the other text fields. Unlike them, it does not set `changeMade`.
        template.password = databaselServerPassword.Text.Trim();
    }

    /// <summary>
    /// Changes no template state; it only refreshes the listed controls.
    /// </summary>
    private void connectButton_Click(object sender, EventArgs e)
    {
        RefreshControls(26);
        RefreshControls(2);
        RefreshControls(3);
        RefreshControls(8);
    }

    private void firstRow_CheckedChanged(object sender, EventArgs e)
    {
        if (template.columnNamesInFirstRow != firstRow.Checked)
        {
            template.columnNamesInFirstRow = firstRow.Checked;
            // Column matches made under the other setting are cleared.
            template.ClearAllColumnMatches();
            template.changeMade = true;
            if (template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
            {
                // For Excel, the schema is read again after the toggle.
                template.GetExcelSchema(true);
            }
            RefreshControls(2);
            RefreshControls(8);
            RefreshControls(16);
        }
    }

    private void cancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void fileName_TextChanged(object sender, EventArgs e)
    {
        if (template.databaseName != fileName.Text.Trim())
        {
            this.Refresh();
            template.databaseName = fileName.Text.Trim();
            ResetAfterSourceChange();
        }
    }

    private void delimiter_TextChanged(object sender, EventArgs e)
    {
        // Unlike a source change, a new delimiter keeps the existing matches and only refreshes.
        if (template.userSpecifiedDelimiter != delimiter.Text.Trim())
        {
            template.userSpecifiedDelimiter = delimiter.Text.Trim();
            template.changeMade = true;
            RefreshControls(2);
        }
    }

    /// <summary>
    /// The template keeps one fewer position than the column count in `fixedNoColumns`. Growing
    /// appends each position 10 past the previous one, or 10 when the list is empty. For example,
    /// positions [10,20] and a new value of 5 give `requiredCount` 4, and the loop appends 30 then
    /// 40. Shrinking removes from the end. For example, 4 positions and a value of 2 remove indexes
    /// 3, 2 and 1. Equal counts change nothing.
    /// </summary>
    private void fixedNoColumns_ValueChanged(object sender, EventArgs e)
    {
        int currentCount = template.NoFixedColumnPositions();
        int requiredCount = (int)fixedNoColumns.Value - 1;
        if (currentCount < requiredCount)
        {
            for (int i = 0; i < requiredCount - currentCount; i++)
            {
                int previousPosition = 0;
                // The first position has no predecessor, so it is based on 0.
                if (i + currentCount > 0)
                {
                    previousPosition = template.GetFixedColumnPosition(i + currentCount - 1);
                }
                template.AddFixedColumnPosition(previousPosition + 10);
            }
            template.changeMade = true;
            RefreshControls(31);
            RefreshControls(33);
            RefreshControls(34);
        }
        if (currentCount > requiredCount)
        {
            // Removing from the highest index down keeps the lower indexes valid while the loop
            // runs.
            for (int i = currentCount - 1; i >= requiredCount; i--)
            {
                template.RemoveFixedColumnPosition(i);
            }
            template.changeMade = true;
            RefreshControls(31);
            RefreshControls(33);
            RefreshControls(34);
        }
    }

    private void fixedColumnPosition_ValueChanged(object sender, EventArgs e)
    {
        // Guards against a `reservedIndex` left past the end after the positions were shrunk. In
        // that case the edit is ignored.
        if (reservedIndex < template.NoFixedColumnPositions())
        {
            int oldPosition = template.GetFixedColumnPosition(reservedIndex);
            int newPosition = (int)fixedColumnPosition.Value;
            if (oldPosition != newPosition)
            {
                template.SetFixedColumnPosition(reservedIndex, newPosition);
                template.changeMade = true;
                RefreshControls(34);
            }
        }
    }

    private void fixedColumnIndex_ValueChanged(object sender, EventArgs e)
    {
        // The control counts from 1 and the stored index from 0, so a value of 3 selects position
        // index 2.
        int selectedIndex = (int)fixedColumnIndex.Value - 1;
        if (reservedIndex != selectedIndex)
        {
            reservedIndex = selectedIndex;
            RefreshControls(33);
            RefreshControls(34);
        }
    }

    private void button21_Click(object sender, EventArgs e)
    {
        // Lets the template set all positions at once and refreshes every fixed-width control,
        // including code 32, which manual edits do not touch.
        template.AutoSetFixedTextFileColumnPositions();
        template.changeMade = true;
        RefreshControls(31);
        RefreshControls(32);
        RefreshControls(33);
        RefreshControls(34);
    }

    private void exportNoMatch_CheckedChanged(object sender, EventArgs e)
    {
        if (template.exportNoMatch != exportNoMatch.Checked)
        {
            // This flag makes `HasValidExportTarget` return true for any database type, which
            // changes how export checks and filters behave.
            template.exportNoMatch = exportNoMatch.Checked;
            template.changeMade = true;
            RefreshControls(16);
            RefreshControls(17);
            RefreshControls(24);
            RefreshControls(35);
        }
    }

    private void button1_Click(object sender, EventArgs e)
    {
        // Only a template with unsaved changes prompts. Answering No discards those changes.
        if (template.changeMade)
        {
            DialogResult answer = MessageHelper.ShowMessage(Translator.Translate("Would you like to save the current import export settings before opening a new template ?"), Translator.Translate("Save current changes"), MessageBoxButtons.YesNo);
            if (answer == DialogResult.Yes)
            {
                SaveTemplate(false);
            }
        }
        // A fresh template keeps the current mode. Clearing the path and remembering it clears the
        // saved last-template setting too. `changeMade` is reset after construction, so the new
        // template starts clean. Refresh code 0 is then used.
        template = new ImportExportTemplate(template.importExportMode);
        CurrentTemplatePath = "";
        RememberTemplateName();
        template.changeMade = false;
        RefreshControls(0);
    }

    /// <summary>
    /// True when `exportNoMatch` is set or the target is a text file, the clipboard or XML. False
    /// for every other type, including EXCEL and ACCESS.
    /// </summary>
    private bool HasValidExportTarget()
    {
        if (template.exportNoMatch)
        {
            return true;
        }
        switch (template.databaseType)
        {
            case ImportExportTemplate.DatabaseType.TEXTFILECSV:
            case ImportExportTemplate.DatabaseType.TEXTFILETAB:
            case ImportExportTemplate.DatabaseType.TEXTFILEDELIM:
            case ImportExportTemplate.DatabaseType.TEXTFILEFIXED:
            case ImportExportTemplate.DatabaseType.CLIPBOARD:
            case ImportExportTemplate.DatabaseType.XML:
                return true;
            default:
                return false;
        }
    }

    private void button23_Click(object sender, EventArgs e)
    {
        // Export with a valid target resets the filters on the export columns of the table named
        // by `ExportTableName`. Import, or export without a valid target, resets the column
        // matches of the table match with that name instead.
        if (template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT && HasValidExportTarget())
        {
            int tableIndex = template.GetExportTableIndex(ExportTableName);
            if (tableIndex != -1)
            {
                ExportTable table = template.GetExportTable(tableIndex);
                for (int i = 0; i < table.NoExportColumns(); i++)
                {
                    ExportColumn column = table.GetExportColumn(i);
                    // The neutral filter is NOFILTER, multiplier 1 and an empty value. Only
                    // entries that differ from it are rewritten and mark the template changed.
                    if (column.filterOperation != FilterProperties.Operation.NOFILTER || column.multiplier != 1d || column.filterValue.Length > 0)
                    {
                        column.filterOperation = FilterProperties.Operation.NOFILTER;
                        column.multiplier = 1d;
                        column.filterValue = "";
                        template.changeMade = true;
                    }
                }
            }
        }
        else
        {
            // No table match with that name (-1) leaves everything unchanged; the refresh still
            // runs.
            int matchIndex = template.GetTableMatchIndex(ExportTableName);
            if (matchIndex != -1)
            {
                TableMatch tableMatch = template.GetTableMatch(matchIndex);
                for (int i = 0; i < tableMatch.NoColumnMatches(); i++)
                {
                    ColumnMatch columnMatch = tableMatch.GetColumnMatch(i);
                    if (columnMatch.filterOperation != FilterProperties.Operation.NOFILTER || columnMatch.multiplier != 1d || columnMatch.filterValue.Length > 0)
                    {
                        columnMatch.filterOperation = FilterProperties.Operation.NOFILTER;
                        columnMatch.multiplier = 1d;
                        columnMatch.filterValue = "";
                        template.changeMade = true;
                    }
                }
            }
        }
        RefreshControls(41);
    }

    private string GetHelpTopicForSelectedTab()
    {
        TabPage selected = tabControl.SelectedTab;
        // Database, table and column tabs have separate import and export pages. The export tables
        // and export columns tabs map to a topic only in export mode. Any other case falls back to
        // the overview topic.
        bool importing = template.importExportMode == ImportExportTemplate.ImportExportMode.IMPORT;

        if (selected == databaseTab)
        {
            return importing ? "Import_Export_Form_Database_Imp.htm" : "Import_Export_Form_Database_Exp.htm";
        }
        if (selected == schemaTab)
        {
            return "Import_Export_Form_Schema.htm";
        }
        if (selected == tableTab)
        {
            return importing ? "Import_Export_Form_Table_Imp.htm" : "Import_Export_Form_Table_Exp.htm";
        }
        if (selected == columnTab)
        {
            return importing ? "Import_Export_Form_Column_Imp.htm" : "Import_Export_Form_Column_Exp.htm";
        }
        if (!importing && selected == exportTablesTab)
        {
            return "Import_Export_Form_Export_Tables.htm";
        }
        if (!importing && selected == exportColumnsTab)
        {
            return "Import_Export_Form_Export_Columns.htm";
        }
        if (selected == filterTab)
        {
            return "Import_Export_Form_Filter.htm";
        }
        if (selected == fixedTab)
        {
            return "Import_Export_Form_Fixed.htm";
        }
        return "Import_Export_Overview.htm";
    }

    private void ImportExportForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp(GetHelpTopicForSelectedTab());
    }

    private void ImportExportForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling the event stops the default help-button handling, so only the topic page
        // opens.
        e.Cancel = true;
        HelpLauncher.ShowHelp(GetHelpTopicForSelectedTab());
    }

    private void ImportExportForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (template.changeMade)
        {
            // Cancel keeps the form open, Yes saves through `SaveTemplate`, and No closes without
            // saving. `cancel_Click` also passes through here, since `Close` raises this event.
            DialogResult answer = MessageHelper.ShowMessage(Translator.Translate("Would you like to save import export settings ?"), Translator.Translate("Save changes to a template file"), MessageBoxButtons.YesNoCancel);
            if (answer == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            if (answer == DialogResult.Yes)
            {
                SaveTemplate(false);
            }
        }
    }
}
