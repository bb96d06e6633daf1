/*
 * Loads a project from an XML file into a FaultTreeModel. The model is cleared first, and the file
 * is read into a DataSet. That DataSet is rewritten from the older table and column layout into
 * the one ProjectDataManager.ImportFromDataSet expects. After the import, mode percentages are
 * derived from block totals, two validation passes may show dialogs, and the diagram, code
 * registry and structure flags are rebuilt. ConvertLegacyDataSet walks every table once, and
 * several branches reuse lists or table references set by earlier branches, so the order of tables
 * in the file matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// Static helpers for importing a project: the import entry point, the legacy table conversion, a
/// percentage rollup, file-dialog strings, and the integer enums used to read legacy codes.
/// </summary>
internal class ProjectImporter
{
    /// <summary>
    /// Returns false if the extension is wrong or the XML cannot be read or converted, and true
    /// otherwise. The model is reset and overwritten before reading, so a failed read leaves it
    /// reset rather than holding its previous contents. The steps after the import run in a fixed
    /// order: rollup, validation, layout, codes, flags, and finally the file name and version
    /// stamp.
    /// </summary>
    public static bool ImportProjectFile(FaultTreeModel faultTreeModel, string fileName)
    {
        bool blResult = false;
        string extension;

        try
        {
            // validate xml project file
            extension = Path.GetExtension(fileName).ToLower();
            // The comparison is case-insensitive because the extension was lowered, so ".AWBX" is
            // accepted too. Any other extension shows a translated message and stops before the
            // model is touched.
            if (extension == ".awbx")
            {
                blResult = true;
            }

            if (!blResult)
            {
                MessageHelper.ShowMessage(Translator.Translate("AWB project file must be in XML format"));
                return false;
            }
        }
        catch (Exception)
        {
        }

        // Resets state, then copies from a freshly constructed empty model, so nothing from a
        // previously loaded project survives into the import.
        faultTreeModel.ResetState();
        FaultTreeModel faultTreeModelOld = new FaultTreeModel("");
        faultTreeModel.CopyFrom(faultTreeModelOld);
        DataSet dataSet = new DataSet("XMLDataSet");

        try
        {
            // DTDs are prohibited and no XmlResolver is set, so the reader neither processes a
            // DOCTYPE nor fetches external resources while loading the file.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(fileName, settings))
            {
                // ReadSchema takes the table and column types from the schema inline in the file.
                // The conversion's direct casts such as (int) and (double) depend on the cells
                // being stored with those types.
                dataSet.ReadXml(reader, XmlReadMode.ReadSchema);
            }
            // Conversion runs inside the same try block, so a cast or lookup that fails during
            // conversion is reported as "Error reading file" just like a parse error.
            dataSet = ConvertLegacyDataSet(dataSet);
        }
        catch (Exception exception)
        {
            // Resetting again discards anything partially set up before the error dialog is shown
            // and false is returned.
            faultTreeModel.ResetState();
            ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading file"), exception, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }

        // Works on the converted DataSet, so it sees FMBlocks, FMModes, FMModeEffects and the
        // added header and option tables rather than the Rcm* names from the file.
        ProjectDataManager.ImportFromDataSet(faultTreeModel, true, TableDefinition.TableKind.FmeaProject, dataSet);
        // Must run after the import, because it reads the FmMode values and block indices that the
        // import has just filled in.
        ApplyRollupPercentages(faultTreeModel);

        // The first pass checks the imported project data and the second checks the model itself.
        // Each pass shows a ValidateProjectForm modally only when its result's IsDirty is false.
        ResultList projectAvailabilityResult = ProjectDataManager.ValidateProjectData(faultTreeModel, false);
        if (!projectAvailabilityResult.IsDirty)
        {
            ValidateProjectForm validateProjectForm = new ValidateProjectForm(faultTreeModel, projectAvailabilityResult);
            validateProjectForm.ShowDialog();
        }

        projectAvailabilityResult = faultTreeModel.ValidateModel();
        if (!projectAvailabilityResult.IsDirty)
        {
            ValidateProjectForm validateProjectForm2 = new ValidateProjectForm(faultTreeModel, projectAvailabilityResult);
            validateProjectForm2.ShowDialog();
        }

        // Layout and code registration come after validation, so anything the validation forms
        // change is included in the layout and the codes.
        DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
        CodeRegistry.RegisterProjectCodes(faultTreeModel);
        CodeRegistry.RefreshCodes();
        FmeaFileTransfer.ResetStructureFlags(faultTreeModel);
        FmeaFileTransfer.ClearRootCauseFlags(faultTreeModel);
        // The -1 and null arguments are passed through to these helpers as they stand. These calls
        // rebuild contributor order and descendant lists across the whole loaded model.
        FmeaFileTransfer.SortContributorLists(faultTreeModel, -1);
        FmeaFileTransfer.BuildDescendantList(faultTreeModel, null);
        // The file name and data version are stamped last, so they are set only on the successful
        // path.
        faultTreeModel.FileName = fileName;
        faultTreeModel.Author2 = StartupSettings.GetDataVersion();
        faultTreeModel.FlagOne = true;

        return true;
    }

    /// <summary>
    /// Works on a copy, so the DataSet passed in is left unchanged and the caller uses the returned
    /// one. Each legacy table is renamed and its columns are renamed or recoded by name lookup.
    /// Cross-table links are also rewritten: cause parents are resolved through two levels of
    /// parent lists, effects are appended to the modes table, and task durations are moved onto
    /// failure models. Those links only resolve when the tables come in the order RcmLocations,
    /// RcmFunctions, RcmFunctionalFailures, RcmEffects, RcmCauses, RcmCauseEffectAssignments, with
    /// FailureModels before FailureModelCorrectiveTasks.
    /// </summary>
    public static DataSet ConvertLegacyDataSet(DataSet dataSetSource)
    {
        int nColumn;
        int colProject, colLifeTime, colRow, colRow3;
        int colNr, colNr3, colName;
        DataTable table;
        int nRowMap;
        int colPartNumber;
        int colFailureRate;

        DataSet dataSet = dataSetSource.Copy();
        // The three tables added here have no counterpart in the legacy file. They are filled from
        // legacy values later in the loop, and because they are in dataSet.Tables, the loop visits
        // them too but matches none of its names.
        DataTable dataTable = dataSet.Tables.Add("FMProjectHeaders");
        dataTable.Columns.Add(new DataColumn("Project", typeof(int)));
        // num is the index of BlkTxtHeader1, which is 1 because only Project precedes it. The
        // ProjectHeaders branch writes location note headers to num through num+3.
        int num = dataTable.Columns.Count;
        dataTable.Columns.Add(new DataColumn("BlkTxtHeader1", typeof(String)));
        dataTable.Columns.Add(new DataColumn("BlkTxtHeader2", typeof(String)));
        dataTable.Columns.Add(new DataColumn("BlkTxtHeader3", typeof(String)));
        dataTable.Columns.Add(new DataColumn("BlkTxtHeader4", typeof(String)));
        // num3 is the index of ModTxtHeader1, which is 5. ModTxtHeader1 to ModTxtHeader7 line up
        // with the cause columns renamed Text01 to Text07 in the RcmCauses branch.
        int num3 = dataTable.Columns.Count;
        dataTable.Columns.Add(new DataColumn("ModTxtHeader1", typeof(String)));
        dataTable.Columns.Add(new DataColumn("ModTxtHeader2", typeof(String)));
        dataTable.Columns.Add(new DataColumn("ModTxtHeader3", typeof(String)));
        dataTable.Columns.Add(new DataColumn("ModTxtHeader4", typeof(String)));
        dataTable.Columns.Add(new DataColumn("ModTxtHeader5", typeof(String)));
        dataTable.Columns.Add(new DataColumn("ModTxtHeader6", typeof(String)));
        dataTable.Columns.Add(new DataColumn("ModTxtHeader7", typeof(String)));

        // The single header row starts with empty block headers and with cause headers 1 to 3 set
        // to the names of the legacy cause columns that become Text01 to Text03. Headers 4 to 7
        // are overwritten if ProjectHeaders supplies them.
        dataTable.Rows.Add(new object[]{0,"","","","","Detection Method", "Compensating Provisions", "Remarks","","","","" });

        DataTable optionsTable = dataSet.Tables.Add("FMProjectOptions");
        optionsTable.Columns.Add(new DataColumn("Project", typeof(int)));
        // colLifeTime and colRow are both 1, the index of the Lifetime column in their tables.
        // They are filled from the Project table's LifeTime, and stay 0 if that table is absent or
        // has other than one row.
        colLifeTime = optionsTable.Columns.Count;
        optionsTable.Columns.Add(new DataColumn("Lifetime", typeof(double)));
        optionsTable.Rows.Add(new object[] {0, (double)0 });

        DataTable rbdOptionsTable = dataSet.Tables.Add("RBDFTETProjectOptions");
        rbdOptionsTable.Columns.Add(new DataColumn("Project", typeof(int)));
        colRow = rbdOptionsTable.Columns.Count;
        rbdOptionsTable.Columns.Add(new DataColumn("Lifetime", typeof(double)));
        rbdOptionsTable.Rows.Add(new object[] { 0, (double)0 });

        // The FMBlocks (formerly RcmLocations) table and the index of its added Function column.
        // Both are set when RcmLocations is visited and are read by the RcmFunctions branch.
        DataTable tableLocations = null;
        int indexLocationFUnctionColumn = -1;

        // The FailureModels table and the index of its added Mttr column. Both are set when
        // FailureModels is visited and are read by the FailureModelCorrectiveTasks branch.
        DataTable tableModeTypes = null;
        int indexModeTypeMTTRColumn = -1;
        // Lists filled by earlier branches and consumed by RcmCauses. modeEffectIdList holds
        // effect Id values and oldModeEffectIdList their Description values, index for index.
        // oldModeParentList holds each function's Parent and modeParentList each functional
        // failure's Parent.
        List<string> oldModeEffectIdList = new List<string>();
        List<string> modeEffectIdList = new List<string>();
        List<int> oldModeParentList = new List<int>();
        List<int> modeParentList = new List<int>();
        int indexModeEffectAssignmentEffectIDColumn;

        // Number of cause rows before effects are appended, which is the offset added to effect
        // ids in the assignments table. It stays 0 unless RcmCauses is visited first.
        int countModes = 0;

        // Table names are compared before some branches rename their table. A renamed table
        // therefore does not match another branch later in the same pass.
        for (nColumn = 0; nColumn < dataSet.Tables.Count; nColumn++)
        {
            table = dataSet.Tables[nColumn];
            if (table.TableName == "PrimaryEvents")
            {
                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName == "Type")
                    {
                        table.Columns[n].ColumnName = "EventType";
                    }
                }
            }
            else if (table.TableName == "Gates")
            {
                // Only the last column named Type is recoded. Each row's integer is read as
                // GateType and replaced by a new code: Value1 becomes 1, Value5 becomes 3, Value4
                // becomes 8, Value0 becomes 0, Value3 becomes 7, Value2 becomes 2, and anything
                // else becomes 0.
                int nColumn2 = -1;
                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName == "Type")
                    {
                        nColumn2 = n;
                    }
                }
                for (int n = 0; n < table.Rows.Count; n++)
                {
                    if (nColumn2 != -1)
                    {
                        GateType gateType = (GateType)table.Rows[n][nColumn2];
                        if (gateType == GateType.Value1)
                        {
                            table.Rows[n][nColumn2] = 1;
                        }
                        else if (gateType == GateType.Value5)
                        {
                            table.Rows[n][nColumn2] = 3;
                        }
                        else if (gateType == GateType.Value4)
                        {
                            table.Rows[n][nColumn2] = 8;
                        }
                        else if (gateType == GateType.Value0)
                        {
                            table.Rows[n][nColumn2] = 0;
                        }
                        else if (gateType == GateType.Value3)
                        {
                            table.Rows[n][nColumn2] = 7;
                        }
                        else if (gateType == GateType.Value2)
                        {
                            table.Rows[n][nColumn2] = 2;
                        }
                        else
                        {
                            table.Rows[n][nColumn2] = 0;
                        }
                    }
                }
            }
            else if (table.TableName == "RbdConnections")
            {
                // Both the input and output type columns get the same recoding: Value20 becomes 2,
                // Value22 becomes 4, and Value21 becomes 3. Every other value is left as it is.
                int nColumnInput = -1;
                int nColumnOutput = -1;
                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName == "InputObjectType")
                    {
                        nColumnInput = n;
                    }
                    else if (table.Columns[n].ColumnName == "OutputObjectType")
                    {
                        nColumnOutput = n;
                    }
                }
                for (int n = 0; n < table.Rows.Count; n++)
                {
                    if (nColumnInput != -1)
                    {
                        ConnectionObjectType connectionType = (ConnectionObjectType)table.Rows[n][nColumnInput];
                        if (connectionType == ConnectionObjectType.Value20)
                        {
                            table.Rows[n][nColumnInput] = 2;
                        }
                        else if (connectionType == ConnectionObjectType.Value22)
                        {
                            table.Rows[n][nColumnInput] = 4;
                        }
                        else if (connectionType == ConnectionObjectType.Value21)
                        {
                            table.Rows[n][nColumnInput] = 3;
                        }
                    }
                    if (nColumnOutput != -1)
                    {
                        ConnectionObjectType connectionType = (ConnectionObjectType)table.Rows[n][nColumnOutput];
                        if (connectionType == ConnectionObjectType.Value20)
                        {
                            table.Rows[n][nColumnOutput] = 2;
                        }
                        else if (connectionType == ConnectionObjectType.Value22)
                        {
                            table.Rows[n][nColumnOutput] = 4;
                        }
                        else if (connectionType == ConnectionObjectType.Value21)
                        {
                            table.Rows[n][nColumnOutput] = 3;
                        }
                    }
                }
            }
            else if (table.TableName == "WeibullSets")
            {
                // The Eta1/Beta1/Gamma1/B1/BnTime1 columns lose their suffix. FitDistribution is
                // recoded so that Value1, Value2 and Value3 keep 1, 2 and 3, Value8 becomes 4,
                // Value0 stays 0, and every other value becomes 2.
                int nColumnFit = -1;

                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName == "Eta1")
                    {
                        table.Columns[n].ColumnName = "Eta";
                    }
                    else if (table.Columns[n].ColumnName == "Beta1")
                    {
                        table.Columns[n].ColumnName = "Beta";
                    }
                    else if (table.Columns[n].ColumnName == "Gamma1")
                    {
                        table.Columns[n].ColumnName = "Gamma";
                    }
                    else if (table.Columns[n].ColumnName == "B1")
                    {
                        table.Columns[n].ColumnName = "Bn";
                    }
                    else if (table.Columns[n].ColumnName == "BnTime1")
                    {
                        table.Columns[n].ColumnName = "BnTime";
                    }

                    if (table.Columns[n].ColumnName == "FitDistribution")
                    {
                        nColumnFit = n;
                    }
                }
                for (int n = 0; n < table.Rows.Count; n++)
                {
                    if (nColumnFit != -1)
                    {
                        WeibullFitDistribution weibullSetDistribution = (WeibullFitDistribution)table.Rows[n][nColumnFit];
                        if (weibullSetDistribution == WeibullFitDistribution.Value1)
                        {
                            table.Rows[n][nColumnFit] = 1;
                        }
                        else if (weibullSetDistribution == WeibullFitDistribution.Value2)
                        {
                            table.Rows[n][nColumnFit] = 2;
                        }
                        else if (weibullSetDistribution == WeibullFitDistribution.Value3)
                        {
                            table.Rows[n][nColumnFit] = 3;
                        }
                        else if (weibullSetDistribution == WeibullFitDistribution.Value8)
                        {
                            table.Rows[n][nColumnFit] = 4;
                        }
                        else if (weibullSetDistribution == WeibullFitDistribution.Value0)
                        {
                            table.Rows[n][nColumnFit] = 0;
                        }
                        else
                        {
                            table.Rows[n][nColumnFit] = 2;
                        }
                    }
                }
            }
            else if (table.TableName == "FailureModelTypes")
            {
                // Only the table is renamed. FailureModels refers to these groups through its Type
                // column, which is renamed GenericDataGroup below.
                table.TableName = "GenericDataGroups";
            }
            else if (table.TableName == "Project")
            {
                // Lifetime is copied into both option tables only when the project table has
                // exactly one row.
                if (table.Rows.Count == 1)
                {
                    for (int n = 0; n < table.Columns.Count; n++)
                    {
                        if (table.Columns[n].ColumnName == "LifeTime")
                        {
                            optionsTable.Rows[0][colLifeTime] = (double)table.Rows[0][n];
                            rbdOptionsTable.Rows[0][colRow] = (double)table.Rows[0][n];
                        }
                    }
                }
            }
            else if (table.TableName == "ProjectHeaders")
            {
                // Only row 0 of the legacy headers is read. For example, RcmCauseNoteHeader2 goes
                // to column num3+4, which is ModTxtHeader5, and RcmLocationNoteHeader3 goes to
                // num+2, which is BlkTxtHeader3.
                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName == "RcmCauseNoteHeader1")
                    {
                        dataTable.Rows[0][num3 + 3] = (string)table.Rows[0][n];
                    }
                    if (table.Columns[n].ColumnName == "RcmCauseNoteHeader2")
                    {
                        dataTable.Rows[0][num3 + 4] = (string)table.Rows[0][n];
                    }
                    if (table.Columns[n].ColumnName == "RcmCauseNoteHeader3")
                    {
                        dataTable.Rows[0][num3 + 5] = (string)table.Rows[0][n];
                    }
                    if (table.Columns[n].ColumnName == "RcmCauseNoteHeader4")
                    {
                        dataTable.Rows[0][num3 + 6] = (string)table.Rows[0][n];
                    }

                    if (table.Columns[n].ColumnName == "RcmLocationNoteHeader1")
                    {
                        dataTable.Rows[0][num] = (string)table.Rows[0][n];
                    }
                    if (table.Columns[n].ColumnName == "RcmLocationNoteHeader2")
                    {
                        dataTable.Rows[0][num + 1] = (string)table.Rows[0][n];
                    }
                    if (table.Columns[n].ColumnName == "RcmLocationNoteHeader3")
                    {
                        dataTable.Rows[0][num + 2] = (string)table.Rows[0][n];
                    }
                    if (table.Columns[n].ColumnName == "RcmLocationNoteHeader4")
                    {
                        dataTable.Rows[0][num + 3] = (string)table.Rows[0][n];
                    }
                }
            }
            else if (table.TableName == "ProjectColorsFonts")
            {
                // The prefix is stripped first, then "Block" is replaced. For example,
                // "AvsimBlockColor" becomes "BlockColor" and then "RBDBlockColor". A name that is
                // exactly "Avsim" is kept, because the length test needs more than 5 characters.
                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName.Length > 5)
                    {
                        if (table.Columns[n].ColumnName.Substring(0,5) == "Avsim")
                        {
                            table.Columns[n].ColumnName = table.Columns[n].ColumnName.Substring(5);
                        }
                    }
                    if (table.Columns[n].ColumnName.Contains("Block"))
                    {
                        table.Columns[n].ColumnName = table.Columns[n].ColumnName.Replace("Block","RBDBlock");
                    }
                }
            }
            else if (table.TableName == "RcmEffects")
            {
                // Collects effects in row order, so an effect's position in these lists matches
                // its row index. That row index is the value the assignments table refers to
                // before the offset is added.
                colNr = -1;
                colName = -1;
                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName == "Id")
                    {
                        colNr = n;
                    }
                    if (table.Columns[n].ColumnName == "Description")
                    {
                        colName = n;
                    }
                }
                for (int n = 0; n < table.Rows.Count; n++)
                {
                    modeEffectIdList.Add((string)table.Rows[n][colNr]);
                    oldModeEffectIdList.Add((string)table.Rows[n][colName]);
                }
            }
            else if (table.TableName == "RcmFunctions")
            {
                // For each function row, its Parent (a location row index) is recorded, and its
                // Description is copied into that location's Function column when the index is in
                // range. tableLocations and its column index come from the RcmLocations branch, so
                // that table must come earlier.
                colNr = -1;
                colName = -1;
                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName == "Parent")
                    {
                        colNr = n;
                    }
                    if (table.Columns[n].ColumnName == "Description")
                    {
                        colName = n;
                    }
                }

                for (int n = 0; n < table.Rows.Count; n++)
                {
                    int dummy = (int)table.Rows[n][colNr];
                    oldModeParentList.Add(dummy);
                    if (colName != -1 && dummy > -1 && dummy < tableLocations.Rows.Count)
                    {
                        tableLocations.Rows[dummy][indexLocationFUnctionColumn] = (string)table.Rows[n][colName];
                    }
                }
            }
            else if (table.TableName == "RcmFunctionalFailures")
            {
                // Records each functional failure's Parent, which is a function row index. Its
                // position in the list is the functional failure's row index that causes refer to.
                colNr3 = -1;
                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName == "Parent")
                    {
                        colNr3 = n;
                    }
                }

                for (int n = 0; n < table.Rows.Count; n++)
                {
                    modeParentList.Add((int)table.Rows[n][colNr3]);
                }
            }
            else if (table.TableName == "RcmCauses")
            {
                // The columns are renamed to Text01 to Text07 to match ModTxtHeader1 to
                // ModTxtHeader7. The table becomes FMModes, and FmMttf becomes FailureRate.
                colPartNumber = -1;
                colFailureRate = -1;
                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName == "Parent")
                    {
                        colPartNumber = n;
                    }
                    if (table.Columns[n].ColumnName == "FmMttf")
                    {
                        colFailureRate = n;
                        table.Columns[n].ColumnName = "FailureRate";
                    }
                    if (table.Columns[n].ColumnName == "DetectionMethod")
                    {
                        table.Columns[n].ColumnName = "Text01";
                    }
                    if (table.Columns[n].ColumnName == "CompensatingProvisions")
                    {
                        table.Columns[n].ColumnName = "Text02";
                    }
                    if (table.Columns[n].ColumnName == "Remarks")
                    {
                        table.Columns[n].ColumnName = "Text03";
                    }
                    if (table.Columns[n].ColumnName == "Notes1")
                    {
                        table.Columns[n].ColumnName = "Text04";
                    }
                    if (table.Columns[n].ColumnName == "Notes2")
                    {
                        table.Columns[n].ColumnName = "Text05";
                    }
                    if (table.Columns[n].ColumnName == "Notes3")
                    {
                        table.Columns[n].ColumnName = "Text06";
                    }
                    if (table.Columns[n].ColumnName == "Notes4")
                    {
                        table.Columns[n].ColumnName = "Text07";
                    }
                }
                table.TableName = "FMModes";

                // Taken before effects are appended to this table, so it counts cause rows only.
                countModes = table.Rows.Count;

                for (int n = 0; n < table.Rows.Count; n++)
                {
                    if (colFailureRate != -1)
                    {
                        // FailureRate is stored as 1 divided by MTTF at Digits4 precision, so an
                        // MTTF of 2000 gives 0.0005. A zero MTTF is left as 0 rather than divided.
                        double mttf = (double)table.Rows[n][colFailureRate];
                        if (mttf != 0)
                        {
                            table.Rows[n][colFailureRate] = ValueConverter.RoundToDigits((double)1 / mttf, ValueConverter.DigitPrecision.Digits4);
                        }
                    }
                    if (colPartNumber != -1)
                    {
                        // The cause's Parent is followed through two lists to reach a location
                        // index. For example, Parent 2 looks up modeParentList[2] = 1 (a
                        // function), then oldModeParentList[1] = 0, so the cause's Parent becomes
                        // 0. If any step is out of range or -1, the original value is kept.
                        int dummy = (int)table.Rows[n][colPartNumber];
                        if (dummy != -1 && dummy < modeParentList.Count)
                        {
                            int dummy1 = modeParentList[dummy];
                            if (dummy1 != -1 && dummy1 < oldModeParentList.Count)
                            {
                                int dummy2 = oldModeParentList[dummy1];
                                if (dummy2 != -1)
                                {
                                    table.Rows[n][colPartNumber] = dummy2;
                                }

                            }
                        }
                    }
                }

                // Each effect becomes an extra row after the causes, with its Id and Description
                // in the table's first two columns. This is why effect ids in the assignments
                // table are shifted by countModes.
                for (int n = 0; n < modeEffectIdList.Count; n++)
                {
                    table.Rows.Add(new object[] { modeEffectIdList[n], oldModeEffectIdList[n] });
                }
            }
            else if (table.TableName == "RcmCauseEffectAssignments")
            {
                // Cause becomes Mode and RedundancyFactor becomes Beta. The Effect column is only
                // located here, not renamed.
                indexModeEffectAssignmentEffectIDColumn = -1;
                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName == "Cause")
                    {
                        table.Columns[n].ColumnName = "Mode";
                    }

                    if (table.Columns[n].ColumnName == "RedundancyFactor")
                    {
                        table.Columns[n].ColumnName = "Beta";
                    }

                    if (table.Columns[n].ColumnName == "Effect")
                    {
                        indexModeEffectAssignmentEffectIDColumn = n;
                    }
                }
                table.TableName = "FMModeEffects";
                // For example, with 5 cause rows, an assignment to effect 0 points to FMModes row
                // 5, which is the first appended effect.
                for (int n = 0; n < table.Rows.Count; n++)
                {
                    if (indexModeEffectAssignmentEffectIDColumn != -1)
                    {
                        table.Rows[n][indexModeEffectAssignmentEffectIDColumn] = (int)table.Rows[n][indexModeEffectAssignmentEffectIDColumn] + countModes; // modes are first in FMModes table, and after modes the new effects are added
                    }
                }
            }
            else if (table.TableName == "RcmLocations")
            {
                // The Function column is added before the renames and is filled later by
                // RcmFunctions. The note columns map Notes1 to Notes4 onto Text01 to Text04,
                // matching BlkTxtHeader1 to BlkTxtHeader4.
                tableLocations = table;

                indexLocationFUnctionColumn = table.Columns.Count;
                table.Columns.Add(new DataColumn("Function"));

                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName == "Notes1")
                    {
                        table.Columns[n].ColumnName = "Text01";
                    }
                    if (table.Columns[n].ColumnName == "Notes2")
                    {
                        table.Columns[n].ColumnName = "Text02";
                    }
                    if (table.Columns[n].ColumnName == "Notes3")
                    {
                        table.Columns[n].ColumnName = "Text03";
                    }
                    if (table.Columns[n].ColumnName == "Notes4")
                    {
                        table.Columns[n].ColumnName = "Text04";
                    }
                }
                table.TableName = "FMBlocks";
            }
            else if (table.TableName == "FailureModelCorrectiveTasks")
            {
                // Copies each task's TaskDuration into the Mttr column of the failure model row
                // given by its FailureModel index. If several tasks point to the same row, the
                // last one wins. This only takes effect when FailureModels came earlier and set
                // tableModeTypes.
                colNr3 = -1;
                colRow3 = -1;

                for (int n = 0; n < table.Columns.Count; n++)
                {

                    if (table.Columns[n].ColumnName == "FailureModel")
                    {
                        colNr3 = n;
                    }
                    if (table.Columns[n].ColumnName == "TaskDuration")
                    {
                        colRow3 = n;
                    }
                }

                for (int n = 0; n < table.Rows.Count; n++)
                {
                    int taskFailureModel = -1;
                    if (colNr3 != -1)
                    {
                        taskFailureModel = (int)table.Rows[n][colNr3];
                    }
                    double taskDuration = 0;
                    if (colRow3 != -1)
                    {
                        taskDuration = (double)table.Rows[n][colRow3];

                    }
                    // A missing FailureModel column leaves the index at -1, so that row is
                    // skipped. A missing TaskDuration column writes 0.
                    if (tableModeTypes != null && taskFailureModel > -1 && taskFailureModel < tableModeTypes.Rows.Count)
                    {
                        if (indexModeTypeMTTRColumn != -1)
                        {
                            tableModeTypes.Rows[taskFailureModel][indexModeTypeMTTRColumn] = taskDuration;
                        }

                    }
                }

            }
            else if (table.TableName == "FailureModels")
            {
                // Mttr is added as a new double column at the end, so its index is the column
                // count before adding. It starts empty and is filled by the corrective tasks
                // branch.
                tableModeTypes = table;
                colProject = -1;
                nRowMap = -1;
                indexModeTypeMTTRColumn = table.Columns.Count;
                table.Columns.Add(new DataColumn("Mttr", typeof(double)));

                for (int n = 0; n < table.Columns.Count; n++)
                {
                    if (table.Columns[n].ColumnName == "FmMttf")
                    {
                        colProject = n;
                        table.Columns[n].ColumnName = "Mttf";
                    }

                    if (table.Columns[n].ColumnName == "FmStd")
                    {
                        table.Columns[n].ColumnName = "Std";
                    }
                    if (table.Columns[n].ColumnName == "FmWeibullSet")
                    {
                        table.Columns[n].ColumnName = "WeibullSet";
                    }

                    if (table.Columns[n].ColumnName == "Type")
                    {
                        table.Columns[n].ColumnName = "GenericDataGroup";
                    }

                    if (table.Columns[n].ColumnName == "FmEta1")
                    {
                        table.Columns[n].ColumnName = "Eta";
                    }
                    if (table.Columns[n].ColumnName == "FmBeta1")
                    {
                        table.Columns[n].ColumnName = "Beta";
                    }
                    if (table.Columns[n].ColumnName == "FmGamma1")
                    {
                        table.Columns[n].ColumnName = "Gamma";
                    }

                    if (table.Columns[n].ColumnName == "FmDistribution")
                    {
                        nRowMap = n;

                        table.Columns[n].ColumnName = "ModelType";
                    }
                }

                // ModelType (formerly FmDistribution) is recoded. Value1, Value2, Value3, Value8
                // and Value9 become 11, and Value5 becomes 16. Value0 and Value4 become 2 only if
                // an FmMttf column existed, and otherwise keep their old value. All remaining
                // values become 2.
                for (int n = 0; n < table.Rows.Count; n++)
                {
                    if (nRowMap != -1)
                    {
                        FailureDistribution modeModelType = (FailureDistribution)table.Rows[n][nRowMap];
                        if (modeModelType == FailureDistribution.Value1 || modeModelType == FailureDistribution.Value2
                            || modeModelType == FailureDistribution.Value8 || modeModelType == FailureDistribution.Value3
                            || modeModelType == FailureDistribution.Value9)
                        {
                            table.Rows[n][nRowMap] = 11;
                        }
                        else if (modeModelType == FailureDistribution.Value0 || modeModelType == FailureDistribution.Value4)
                        {
                            if (colProject != -1)
                            {
                                table.Rows[n][nRowMap] = 2;
                            }
                        }
                        else if (modeModelType == FailureDistribution.Value5)
                        {
                            table.Rows[n][nRowMap] = 16;
                        }
                        else
                        {
                            table.Rows[n][nRowMap] = 2;
                        }
                    }
                }
            }
        }

        return dataSet;
    }

    /// <summary>
    /// Two passes are needed because a block's total must be complete before any of its modes can
    /// be expressed as a share of it. The first pass adds each mode's Value onto its block's
    /// existing Baseline. The second sets Percentage to 100 times Value divided by Baseline.
    /// </summary>
    public static void ApplyRollupPercentages(FaultTreeModel faultTreeModel)
    {
        for (int n = 0; n < faultTreeModel.FmModeCount(); n++)
        {
            FmMode fmMode = faultTreeModel.GetFmMode(n);
            if (fmMode.LayerIndex != -1)
            {
                ModelData layer = faultTreeModel.GetFmBlock(fmMode.LayerIndex);
                layer.Baseline = layer.Baseline + fmMode.Value;
            }
        }
        // For example, two modes on one block with values 2 and 6, and a starting Baseline of 0,
        // give a Baseline of 8 and percentages of 25 and 75. Modes with LayerIndex -1 are skipped
        // in both passes.
        for (int n = 0; n < faultTreeModel.FmModeCount(); n++)
        {
            FmMode fmMode = faultTreeModel.GetFmMode(n);
            if (fmMode.LayerIndex != -1)
            {
                ModelData layer = faultTreeModel.GetFmBlock(fmMode.LayerIndex);
                // A zero Baseline leaves the mode's Percentage unchanged instead of dividing by
                // zero.
                if (layer.Baseline != 0)
                {
                    fmMode.Percentage = 100 * fmMode.Value / layer.Baseline;
                }
            }
        }
    }

    /// <summary>
    /// Builds a WinForms file dialog filter in the "description|pattern" form, with the two
    /// translated parts joined by a space and only *.awbx as the pattern.
    /// </summary>
    public static string GetProjectFileFilter()
    {
        string filter = Translator.Translate("AWB Project files") + " " + Translator.Translate("(XML format)") + "|*.awbx";
        return filter;
    }

    /// <summary>
    /// Returns the extension without a leading dot: "awbx" when the xmlProjectFormat setting is on,
    /// and "awb" otherwise.
    /// </summary>
    public static string GetProjectFileExtension()
    {
        string extension = "awb";
        if (StartupSettings.Settings.xmlProjectFormat)
        {
            extension = "awbx";
        }
        return extension;
    }

    /// <summary>
    /// Integer codes from the legacy Gates Type column are cast to this enum. The conversion
    /// matches all six members.
    /// </summary>
    public enum GateType : int
    {
        Value0 = 0,
        Value1 = 1,
        Value2 = 2,
        Value3 = 3,
        Value4 = 4,
        Value5 = 5
    }

    /// <summary>
    /// Codes from the legacy connection object type columns are cast to this enum. Only Value20,
    /// Value21 and Value22 are recoded, and other members pass through unchanged.
    /// </summary>
    public enum ConnectionObjectType : int
    {
        Value0 = 0,
        Value1 = 1,
        Value2 = 2,
        Value3 = 3,
        Value4 = 4,
        Value5 = 5,
        Value6 = 6,
        Value7 = 7,
        Value8 = 8,
        Value9 = 9,
        Value10 = 10,
        Value11 = 11,
        Value12 = 12,
        Value13 = 13,
        Value14 = 14,
        Value15 = 15,
        Value16 = 16,
        Value17 = 17,
        Value18 = 18,
        Value19 = 19,
        Value20 = 20,
        Value21 = 21,
        Value22 = 22,
        Value23 = 23,
        Value24 = 24,
        Value25 = 25,
        Value26 = 26,
        Value27 = 27,
        Value28 = 28,
        Value29 = 29,
        Value30 = 30,
        Value31 = 31,
        Value32 = 32,
        Value33 = 33,
        Value34 = 34,
        Value35 = 35,
        Value36 = 36,
        Value37 = 37,
        Value38 = 38,
        Value39 = 39,
        Value40 = 40,
        Value41 = 41,
        Value42 = 42
    }

    /// <summary>
    /// Codes from the legacy FitDistribution column are cast to this enum. Value0, Value1, Value2,
    /// Value3 and Value8 have their own mapping, and the rest fall to the default code 2.
    /// </summary>
    public enum WeibullFitDistribution : int
    {
        Value0 = 0,
        Value1 = 1,
        Value2 = 2,
        Value3 = 3,
        Value4 = 4,
        Value5 = 5,
        Value6 = 6,
        Value7 = 7,
        Value8 = 8,
        Value9 = 9,
        Value10 = 10
    }

    /// <summary>
    /// Codes from the legacy FmDistribution column are cast to this enum. Value6 and Value7 have no
    /// branch of their own and become 2 through the default.
    /// </summary>
    public enum FailureDistribution : int
    {
        Value0 = 0,
        Value1 = 1,
        Value2 = 2,
        Value3 = 3,
        Value4 = 4,
        Value5 = 5,
        Value6 = 6,
        Value7 = 7,
        Value8 = 8,
        Value9 = 9
    }
}
