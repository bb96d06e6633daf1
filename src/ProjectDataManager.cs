/*
 * Keeps a static registry of table definitions, one for each table kind, and uses it to move
 * project data between a FaultTreeModel and a DataSet and to validate project objects. Initialize
 * must run first: it fills the registry, storing each definition at the slot equal to its kind's
 * value, and sets the shared defaults, including the RowLimit that ImageItem reads.
 * ExportToDataSet writes each visible table as one DataRow per object, group and row, and
 * ImportFromDataSet maps DataSet columns back to fields by name. The Validate methods copy one
 * edited object into a scratch model and check the first entry of its table, showing a message box
 * on the first failure. ValidateProjectData checks every saved field of a real model, collects the
 * failures, writes corrected values back and renames duplicate names.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ReliabilityWorkbench;

internal class ProjectDataManager
{

    public static ProjectDataManager.ProcessingMode Mode;
    public static string DefaultText;

    /// <summary>
    /// Number of slots in tableDefinitions; every scan and every export, import and validation loop
    /// below covers exactly this many.
    /// </summary>
    private static int tableCount;
    public static TableDefinition[] tableDefinitions;
    public static int DefaultWidth;
    public static int MaxStringLength;
    /// <summary>
    /// ImageItem takes half of this value as its hex row width at construction time.
    /// </summary>
    public static int RowLimit;



    /// <summary>
    /// Must be called before any lookup, export, import or validation here, and before any
    /// ImageItem is constructed. Calling it again replaces every definition with a new instance.
    /// </summary>
    public static void Initialize()
    {
        // The table array is sized to the number of table kinds. Each table is stored
        // at the slot whose index equals its kind's numeric value. That value must therefore be
        // below the number of kinds, and each kind may be stored only once. Any slot left
        // unassigned stays null, and every lookup below would then throw on it.
        ProjectDataManager.tableCount = (int)TableDefinition.TableKind.const_128 + 1;
        ProjectDataManager.tableDefinitions = new TableDefinition[ProjectDataManager.tableCount];

        // The order of these assignments does not matter, because each slot is addressed by its
        // kind. A new kind needs its own assignment here, and if its value exceeds const_128 the
        // count computed above must grow with it.
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_0] = new TableDefinition(TableDefinition.TableKind.const_0);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_1] = new TableDefinition(TableDefinition.TableKind.const_1);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_2] = new TableDefinition(TableDefinition.TableKind.const_2);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_3] = new TableDefinition(TableDefinition.TableKind.const_3);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_16] = new TableDefinition(TableDefinition.TableKind.const_16);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_4] = new TableDefinition(TableDefinition.TableKind.const_4);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_5] = new TableDefinition(TableDefinition.TableKind.const_5);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_6] = new TableDefinition(TableDefinition.TableKind.const_6);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_14] = new TableDefinition(TableDefinition.TableKind.const_14);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_12] = new TableDefinition(TableDefinition.TableKind.const_12);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_11] = new TableDefinition(TableDefinition.TableKind.const_11);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_9] = new TableDefinition(TableDefinition.TableKind.const_9);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_15] = new TableDefinition(TableDefinition.TableKind.const_15);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_10] = new TableDefinition(TableDefinition.TableKind.const_10);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_13] = new TableDefinition(TableDefinition.TableKind.const_13);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_128] = new TableDefinition(TableDefinition.TableKind.const_128);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_7] = new TableDefinition(TableDefinition.TableKind.const_7);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_8] = new TableDefinition(TableDefinition.TableKind.const_8);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_106] = new TableDefinition(TableDefinition.TableKind.const_106);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_17] = new TableDefinition(TableDefinition.TableKind.const_17);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_65] = new TableDefinition(TableDefinition.TableKind.const_65);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_18] = new TableDefinition(TableDefinition.TableKind.const_18);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_19] = new TableDefinition(TableDefinition.TableKind.const_19);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_68] = new TableDefinition(TableDefinition.TableKind.const_68);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_69] = new TableDefinition(TableDefinition.TableKind.const_69);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_67] = new TableDefinition(TableDefinition.TableKind.const_67);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_42] = new TableDefinition(TableDefinition.TableKind.const_42);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_43] = new TableDefinition(TableDefinition.TableKind.const_43);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_44] = new TableDefinition(TableDefinition.TableKind.const_44);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.NodeHit] = new TableDefinition(TableDefinition.TableKind.NodeHit);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.LinkHit] = new TableDefinition(TableDefinition.TableKind.LinkHit);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_47] = new TableDefinition(TableDefinition.TableKind.const_47);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_48] = new TableDefinition(TableDefinition.TableKind.const_48);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_49] = new TableDefinition(TableDefinition.TableKind.const_49);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_50] = new TableDefinition(TableDefinition.TableKind.const_50);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_51] = new TableDefinition(TableDefinition.TableKind.const_51);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_52] = new TableDefinition(TableDefinition.TableKind.const_52);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_66] = new TableDefinition(TableDefinition.TableKind.const_66);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_56] = new TableDefinition(TableDefinition.TableKind.const_56);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_60] = new TableDefinition(TableDefinition.TableKind.const_60);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_57] = new TableDefinition(TableDefinition.TableKind.const_57);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_59] = new TableDefinition(TableDefinition.TableKind.const_59);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_58] = new TableDefinition(TableDefinition.TableKind.const_58);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_53] = new TableDefinition(TableDefinition.TableKind.const_53);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_54] = new TableDefinition(TableDefinition.TableKind.const_54);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_55] = new TableDefinition(TableDefinition.TableKind.const_55);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_61] = new TableDefinition(TableDefinition.TableKind.const_61);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_62] = new TableDefinition(TableDefinition.TableKind.const_62);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_63] = new TableDefinition(TableDefinition.TableKind.const_63);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_64] = new TableDefinition(TableDefinition.TableKind.const_64);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_70] = new TableDefinition(TableDefinition.TableKind.const_70);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_71] = new TableDefinition(TableDefinition.TableKind.const_71);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_73] = new TableDefinition(TableDefinition.TableKind.const_73);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_72] = new TableDefinition(TableDefinition.TableKind.const_72);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.ItemColumns] = new TableDefinition(TableDefinition.TableKind.ItemColumns);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_75] = new TableDefinition(TableDefinition.TableKind.const_75);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_76] = new TableDefinition(TableDefinition.TableKind.const_76);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_77] = new TableDefinition(TableDefinition.TableKind.const_77);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_97] = new TableDefinition(TableDefinition.TableKind.const_97);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_78] = new TableDefinition(TableDefinition.TableKind.const_78);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_79] = new TableDefinition(TableDefinition.TableKind.const_79);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_80] = new TableDefinition(TableDefinition.TableKind.const_80);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_81] = new TableDefinition(TableDefinition.TableKind.const_81);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_82] = new TableDefinition(TableDefinition.TableKind.const_82);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_83] = new TableDefinition(TableDefinition.TableKind.const_83);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_92] = new TableDefinition(TableDefinition.TableKind.const_92);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_84] = new TableDefinition(TableDefinition.TableKind.const_84);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_85] = new TableDefinition(TableDefinition.TableKind.const_85);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_86] = new TableDefinition(TableDefinition.TableKind.const_86);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_87] = new TableDefinition(TableDefinition.TableKind.const_87);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_88] = new TableDefinition(TableDefinition.TableKind.const_88);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_89] = new TableDefinition(TableDefinition.TableKind.const_89);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_90] = new TableDefinition(TableDefinition.TableKind.const_90);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_91] = new TableDefinition(TableDefinition.TableKind.const_91);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_94] = new TableDefinition(TableDefinition.TableKind.const_94);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_95] = new TableDefinition(TableDefinition.TableKind.const_95);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_96] = new TableDefinition(TableDefinition.TableKind.const_96);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_93] = new TableDefinition(TableDefinition.TableKind.const_93);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_98] = new TableDefinition(TableDefinition.TableKind.const_98);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_99] = new TableDefinition(TableDefinition.TableKind.const_99);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_100] = new TableDefinition(TableDefinition.TableKind.const_100);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_20] = new TableDefinition(TableDefinition.TableKind.const_20);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_21] = new TableDefinition(TableDefinition.TableKind.const_21);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_22] = new TableDefinition(TableDefinition.TableKind.const_22);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_25] = new TableDefinition(TableDefinition.TableKind.const_25);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_23] = new TableDefinition(TableDefinition.TableKind.const_23);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_24] = new TableDefinition(TableDefinition.TableKind.const_24);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_126] = new TableDefinition(TableDefinition.TableKind.const_126);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_26] = new TableDefinition(TableDefinition.TableKind.const_26);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_127] = new TableDefinition(TableDefinition.TableKind.const_127);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_27] = new TableDefinition(TableDefinition.TableKind.const_27);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_28] = new TableDefinition(TableDefinition.TableKind.const_28);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_29] = new TableDefinition(TableDefinition.TableKind.const_29);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_30] = new TableDefinition(TableDefinition.TableKind.const_30);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_31] = new TableDefinition(TableDefinition.TableKind.const_31);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_32] = new TableDefinition(TableDefinition.TableKind.const_32);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_33] = new TableDefinition(TableDefinition.TableKind.const_33);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_34] = new TableDefinition(TableDefinition.TableKind.const_34);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_36] = new TableDefinition(TableDefinition.TableKind.const_36);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_35] = new TableDefinition(TableDefinition.TableKind.const_35);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_37] = new TableDefinition(TableDefinition.TableKind.const_37);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_38] = new TableDefinition(TableDefinition.TableKind.const_38);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_39] = new TableDefinition(TableDefinition.TableKind.const_39);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_40] = new TableDefinition(TableDefinition.TableKind.const_40);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_41] = new TableDefinition(TableDefinition.TableKind.const_41);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_102] = new TableDefinition(TableDefinition.TableKind.const_102);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_101] = new TableDefinition(TableDefinition.TableKind.const_101);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_103] = new TableDefinition(TableDefinition.TableKind.const_103);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_104] = new TableDefinition(TableDefinition.TableKind.const_104);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_114] = new TableDefinition(TableDefinition.TableKind.const_114);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_115] = new TableDefinition(TableDefinition.TableKind.const_115);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_108] = new TableDefinition(TableDefinition.TableKind.const_108);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_109] = new TableDefinition(TableDefinition.TableKind.const_109);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_116] = new TableDefinition(TableDefinition.TableKind.const_116);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_117] = new TableDefinition(TableDefinition.TableKind.const_117);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_111] = new TableDefinition(TableDefinition.TableKind.const_111);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_118] = new TableDefinition(TableDefinition.TableKind.const_118);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_113] = new TableDefinition(TableDefinition.TableKind.const_113);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_112] = new TableDefinition(TableDefinition.TableKind.const_112);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_119] = new TableDefinition(TableDefinition.TableKind.const_119);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_120] = new TableDefinition(TableDefinition.TableKind.const_120);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_110] = new TableDefinition(TableDefinition.TableKind.const_110);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_125] = new TableDefinition(TableDefinition.TableKind.const_125);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_122] = new TableDefinition(TableDefinition.TableKind.const_122);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_124] = new TableDefinition(TableDefinition.TableKind.const_124);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_123] = new TableDefinition(TableDefinition.TableKind.const_123);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_121] = new TableDefinition(TableDefinition.TableKind.const_121);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_107] = new TableDefinition(TableDefinition.TableKind.const_107);
        ProjectDataManager.tableDefinitions[(int)TableDefinition.TableKind.const_105] = new TableDefinition(TableDefinition.TableKind.const_105);

        ProjectDataManager.Mode = ProjectDataManager.ProcessingMode.Standard;
        ProjectDataManager.DefaultText = "";
        ProjectDataManager.DefaultWidth = 40;
        ProjectDataManager.MaxStringLength = 255;
        // ImageItem objects built after this line use 1000-byte hex rows.
        ProjectDataManager.RowLimit = 2000;
    }


    /// <summary>
    /// Scans every slot and returns the first whose Kind matches, or null. With the layout
    /// Initialize builds, the match is the slot at the kind's own numeric value.
    /// </summary>
    public static TableDefinition FindTableByKind(TableDefinition.TableKind kind)
    {
        for (int index = 0; index < ProjectDataManager.tableCount; index++)
        {
            if (ProjectDataManager.tableDefinitions[index].Kind == kind)
                return ProjectDataManager.tableDefinitions[index];
        }
        return null;
    }

    /// <summary>
    /// Returns the table with the lowest slot index whose ObjectKind matches, or null. When several
    /// tables share an object kind, only that first one is reachable through this method.
    /// </summary>
    public static TableDefinition FindTableByObjectKind(FaultTreeModel.ObjectType objectType)
    {
        for (int index = 0; index < ProjectDataManager.tableCount; index++)
        {
            if (ProjectDataManager.tableDefinitions[index].ObjectKind == objectType)
                return ProjectDataManager.tableDefinitions[index];
        }
        return null;
    }

    /// <summary>
    /// Matches case-insensitively under the current culture, first against Name and then against
    /// AlternateName when that is non-empty; the first matching slot wins. ImportFromDataSet uses
    /// this to recognise DataTable names, so a DataSet table may carry either name.
    /// </summary>
    public static TableDefinition FindTableByName(string name)
    {
        for (int index = 0; index < ProjectDataManager.tableCount; index++)
        {
            TableDefinition table = ProjectDataManager.tableDefinitions[index];
            if (String.Compare(table.Name, name, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                return table;
            if (table.AlternateName.Length > 0 &&
                String.Compare(table.AlternateName, name, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                return table;
        }
        return null;
    }

    /// <summary>
    /// Uses the same matching rules as FindTableByName but returns the slot index, or -1 when no
    /// table matches; that index can be passed to the accessors below.
    /// </summary>
    public static int IndexOfTableByName(string name)
    {
        for (int index = 0; index < ProjectDataManager.tableCount; index++)
        {
            TableDefinition table = ProjectDataManager.tableDefinitions[index];
            if (String.Compare(table.Name, name, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                return index;
            if (table.AlternateName.Length > 0 &&
                String.Compare(table.AlternateName, name, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                return index;
        }
        return -1;
    }

    /// <summary>
    /// Returns const_128 + 1 after Initialize and 0 before it, because the static count starts at
    /// zero.
    /// </summary>
    public static int GetTableCount()
    {
        return ProjectDataManager.tableCount;
    }

    /// <summary>
    /// The accessors from here on index the registry directly. tableIndex is a slot number, equal
    /// to the kind's numeric value, and an index at or above GetTableCount throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static string GetTableName(int tableIndex)
    {
        return ProjectDataManager.tableDefinitions[tableIndex].Name;
    }

    public static string GetTableDescription(int tableIndex)
    {
        return ProjectDataManager.tableDefinitions[tableIndex].Description;
    }

    public static TableDefinition.TableCategory GetTableCategory(int tableIndex)
    {
        return ProjectDataManager.tableDefinitions[tableIndex].Category;
    }

    /// <summary>
    /// The table itself decides whether it belongs to the given module; this only forwards the
    /// question.
    /// </summary>
    public static bool CheckTableRule(int tableIndex, ModuleLicense.ModuleKind module)
    {
        return ProjectDataManager.tableDefinitions[tableIndex].BelongsToModule(module);
    }

    public static FaultTreeModel.ObjectType GetTableObjectKind(int tableIndex)
    {
        return ProjectDataManager.tableDefinitions[tableIndex].ObjectKind;
    }

    public static int GetFieldCount(int tableIndex)
    {
        return ProjectDataManager.tableDefinitions[tableIndex].ColumnCount;
    }

    public static string GetFieldName(int tableIndex, int fieldIndex)
    {
        return ProjectDataManager.tableDefinitions[tableIndex].GetColumnName(fieldIndex);
    }

    public static TableDefinition.ColumnDataType GetFieldKind(int tableIndex, int fieldIndex)
    {
        return ProjectDataManager.tableDefinitions[tableIndex].GetColumnType(fieldIndex);
    }

    /// <summary>
    /// The table index only selects the definition and is not forwarded; the table's SetValue
    /// receives object, group, row and field in that order.
    /// </summary>
    public static bool SetFieldValue(FaultTreeModel model, int objectIndex, int subIndex, int rowIndex, int tableIndex, int fieldIndex, PropertyValue value)
    {
        return ProjectDataManager.tableDefinitions[tableIndex].SetValue(model, objectIndex, subIndex, rowIndex, fieldIndex, value);
    }


    //Copy from the database to the datatable.
    //If copyAll = true - all table types are copied, else a single table is copied
    public static void ExportToDataSet(FaultTreeModel model, bool copyAll, TableDefinition.TableKind kind, DataSet dataSet)
    {
        PropertyValue value;
        DataRow dataRow;
        DataColumn keyColumn = null;
        // Slots are visited in order and each slot number is cast back to a kind, which relies on
        // Initialize storing each kind at its own value. With copyAll false, only the slot equal
        // to kind is exported.
        for (int count = ProjectDataManager.GetTableCount(), tableIndex = 0; tableIndex < count; tableIndex++)
        {
            if (copyAll || tableIndex == (int)kind)
            {
                // Reset for each table, so a key column never carries over from the previous
                // table.
                keyColumn = null;
                TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)tableIndex);
                // Hidden tables are skipped entirely. Each remaining table gets a DataTable named
                // after it, and DataSet rejects a second table with the same name, so the DataSet
                // must not already hold one.
                if (!table.IsHidden)
                {
                    //add the table
                    DataTable dataTable = dataSet.Tables.Add(table.Name);

                    int fieldIndex;

                    //define the field type of all columns
                    for (fieldIndex = 0; fieldIndex < table.ColumnCount; fieldIndex++)
                    {
                        AnalysisOptions field = table.GetColumn(fieldIndex);

                        // Only fields with neither ShowDetails nor ExportResults set become
                        // columns. The row loop below applies the same test, so its running column
                        // index lines up with the columns added here.
                        if (!field.ShowDetails && !field.ExportResults)
                        {
                            if (field.DataType == TableDefinition.ColumnDataType.const_0)
                            {
                                // A string or integer field with EnableRepair becomes the key
                                // column. If several fields qualify, the last one wins because
                                // each overwrites keyColumn.
                                if (field.EnableRepair)
                                {
                                    keyColumn = dataTable.Columns.Add(field.Name, typeof(System.String));
                                }
                                else
                                    dataTable.Columns.Add(field.Name, typeof(System.String));
                            }
                            else if (field.DataType == TableDefinition.ColumnDataType.const_1)
                            {
                                if (field.EnableRepair)
                                {
                                    keyColumn = dataTable.Columns.Add(field.Name, typeof(System.Int32));
                                }
                                else
                                    dataTable.Columns.Add(field.Name, typeof(System.Int32));
                            }
                            else if (field.DataType == TableDefinition.ColumnDataType.const_2)
                            {
                                // Double and boolean fields are added as plain columns and never
                                // become the key.
                                dataTable.Columns.Add(field.Name, typeof(System.Double));
                            }
                            else if (field.DataType == TableDefinition.ColumnDataType.const_3)
                            {
                                dataTable.Columns.Add(field.Name, typeof(System.Boolean));
                            }
                        }
                    }
                    // Once a primary key is set, the DataTable rejects any added row whose key
                    // repeats an earlier row's key or is null, so duplicate key values make the
                    // export throw.
                    if (keyColumn != null) dataTable.PrimaryKey = new DataColumn[] { keyColumn };

                    // One DataRow is produced for each object, group and row triple. For example,
                    // two objects where the first has one group of three rows and the second has
                    // two groups of one row each give five DataRows.
                    for (int objectIndex = 0; objectIndex < model.CountItems(table.ObjectKind); objectIndex++)
                    {
                        for (int subCount = table.GetGroupCount(model, objectIndex), subIndex = 0; subIndex < subCount; subIndex++)
                        {
                            for (int rowCount = table.GetRowCount(model, objectIndex, subIndex), rowIndex = 0; rowIndex < rowCount; rowIndex++)
                            {
                                dataRow = dataTable.NewRow();
                                // columnIndex advances only for exported fields while fieldIndex
                                // covers all of them, which is why the two are kept apart.
                                int columnIndex = 0;
                                for (fieldIndex = 0; fieldIndex < table.ColumnCount; fieldIndex++)
                                {
                                    AnalysisOptions field = table.GetColumn(fieldIndex);

                                    if (!field.ShowDetails && !field.ExportResults)
                                    {
                                        if (field.DataType == TableDefinition.ColumnDataType.const_0)
                                        {
                                            // Each branch reads the field and stores the
                                            // PropertyValue member that matches its type: Label
                                            // for strings, Number for integers, Amount for doubles
                                            // and IsActive for booleans.
                                            value = table.GetValue(model, objectIndex, subIndex, rowIndex, fieldIndex);
                                            dataRow[columnIndex] = value.Label;
                                        }
                                        else if (field.DataType == TableDefinition.ColumnDataType.const_1)
                                        {
                                            value = table.GetValue(model, objectIndex, subIndex, rowIndex, fieldIndex);
                                            dataRow[columnIndex] = value.Number;
                                        }

                                        else if (field.DataType == TableDefinition.ColumnDataType.const_2)
                                        {
                                            value = table.GetValue(model, objectIndex, subIndex, rowIndex, fieldIndex);
                                            dataRow[columnIndex] = value.Amount;
                                        }
                                        else if (field.DataType == TableDefinition.ColumnDataType.const_3)
                                        {
                                            value = table.GetValue(model, objectIndex, subIndex, rowIndex, fieldIndex);
                                            dataRow[columnIndex] = value.IsActive;
                                        }
                                        columnIndex++;
                                    }
                                }
                                dataTable.Rows.Add(dataRow);
                            }
                        }
                    }
                }
            }
        }
    }



    //Copy from the datatable to the database.
    public static void ImportFromDataSet(FaultTreeModel model, bool copyAll, TableDefinition.TableKind kind, DataSet dataSet)
    {
        // One PropertyValue is reused for every field and row. Each branch sets only the member
        // for its own type, so the other members keep whatever an earlier field left in them.
        PropertyValue value = new PropertyValue();
        DataRow dataRow;
        int tableTotal = dataSet.Tables.Count;
        for (int tableIndex = 0; tableIndex < tableTotal; tableIndex++)
        {
            string tableName = dataSet.Tables[tableIndex].TableName;
            TableDefinition table = ProjectDataManager.FindTableByName(tableName);
            // Names match either Name or AlternateName, and a DataTable with an unknown name is
            // ignored. With copyAll false, only the DataTable whose definition has the given kind
            // is imported.
            if (table != null && (copyAll || table.Kind == kind))
            {
                int columnCount = dataSet.Tables[tableIndex].Columns.Count;
                // columnMap[fieldIndex] holds the DataTable column whose name equals the field
                // name, ignoring case, or -1 when the DataSet has no such column. If two columns
                // match, the later one wins because the inner loop does not stop at the first.
                int[] columnMap = new int[table.ColumnCount];
                int fieldIndex, columnIndex;

                for (fieldIndex = 0; fieldIndex < table.ColumnCount; fieldIndex++)
                {
                    columnMap[fieldIndex] = -1;
                    table.GetColumn(fieldIndex);
                    for (columnIndex = 0; columnIndex < columnCount; columnIndex++)
                    {
                        if (ValueConverter.CompareIgnoreCase(dataSet.Tables[tableIndex].Columns[columnIndex].ColumnName,
                               table.GetColumnName(fieldIndex)) == 0)
                        {
                            columnMap[fieldIndex] = columnIndex;
                        }
                    }
                }
                int rowCount = dataSet.Tables[tableIndex].Rows.Count;
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    dataRow = dataSet.Tables[tableIndex].Rows[rowIndex];
                    // Each DataRow is applied on its own. The object, group and row indices start
                    // at -1 and are filled from the leading key fields before any value is
                    // written, so those key fields must sit at positions 0, 1 and 2.
                    int objectIndex = -1;
                    int subIndex = -1;
                    int itemIndex = -1;
                    for (fieldIndex = 0; fieldIndex < table.ColumnCount; fieldIndex++)
                    {
                        AnalysisOptions field = table.GetColumn(fieldIndex);
                        try
                        {
                            // Field 0 flagged EnableRepair locates the object by name through
                            // ResolveId. A missing column, an empty name or a name the model does
                            // not know ends work on this row, so none of its values are written.
                            // There is no continue here, so the name is then also written through
                            // SetValue below. Tables of kind const_0 do not take this branch.
                            if (fieldIndex == 0 && field.EnableRepair && table.Kind != TableDefinition.TableKind.const_0)
                            {
                                //find the object by its name
                                if (columnMap[fieldIndex] == -1) break; //not all data is present in dataset
                                value.Label = (string)dataRow[columnMap[fieldIndex]];
                                if (value.Label.Length == 0) break;
                                objectIndex = model.ResolveId(table.ObjectKind, value.Label);
                                if (objectIndex == -1) break;
                            }
                            else if (fieldIndex == 0 && field.RecalculateOnOpen)
                            {
                                //find the object by its index
                                if (columnMap[fieldIndex] == -1) break; //not all data is present in dataset
                                // When field 0 holds a numeric object index instead, it is read as
                                // an int and continue keeps it from being written; -1 abandons the
                                // row.
                                objectIndex = (int)dataRow[columnMap[fieldIndex]];
                                if (objectIndex == -1) break;
                                continue;
                            }
                            else if (fieldIndex == 1 && field.ValidateInputs)
                            {
                                //find the object by its index
                                if (columnMap[fieldIndex] == -1) break; //not all data is present in dataset
                                // Fields 1 and 2 give the group and row index in the same way.
                                // They only count as keys when ValidateInputs or CheckLoops is set
                                // on them; otherwise they are written as ordinary values.
                                subIndex = (int)dataRow[columnMap[fieldIndex]];
                                if (subIndex == -1) break;
                                continue;
                            }
                            else if (fieldIndex == 2 && field.CheckLoops)
                            {
                                //find the object by its index
                                if (columnMap[fieldIndex] == -1) break; //not all data is present in dataset
                                itemIndex = (int)dataRow[columnMap[fieldIndex]];
                                if (itemIndex == -1) break;
                                continue;
                            }

                            // Columns absent from the DataSet are skipped without error. Unboxing
                            // casts need the cell to hold exactly that type, so a DBNull or a
                            // differently typed cell throws, and the empty catch below drops just
                            // that field while the rest of the row continues.
                            if (columnMap[fieldIndex] != -1 && field.DataType == TableDefinition.ColumnDataType.const_0)
                            {
                                value.Label = (string)dataRow[columnMap[fieldIndex]];
                                table.SetValue(model, objectIndex, subIndex, itemIndex, fieldIndex, value);
                            }
                            else if (columnMap[fieldIndex] != -1 && field.DataType == TableDefinition.ColumnDataType.const_1)
                            {
                                value.Number = (int)dataRow[columnMap[fieldIndex]];
                                table.SetValue(model, objectIndex, subIndex, itemIndex, fieldIndex, value);
                            }

                            else if (columnMap[fieldIndex] != -1 && field.DataType == TableDefinition.ColumnDataType.const_2)
                            {
                                value.Amount = (double)dataRow[columnMap[fieldIndex]];
                                table.SetValue(model, objectIndex, subIndex, itemIndex, fieldIndex, value);
                            }
                            else if (columnMap[fieldIndex] != -1 && field.DataType == TableDefinition.ColumnDataType.const_3)
                            {
                                value.IsActive = (bool)dataRow[columnMap[fieldIndex]];
                                table.SetValue(model, objectIndex, subIndex, itemIndex, fieldIndex, value);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
    }


    //Validate an object edited via a specialized editor by copying it into a scratch project
    public static bool ValidateEventSet(EventData eventData)
    {
        // The edited event is copied into a fresh scratch model, so validation never touches the
        // real project. ValidateTableData then reads object 0 of the const_64 table, which is
        // expected to be this copy, and shows a message box for the first failing field.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddPrimaryEvent(eventData.Name);
        EventData copy = model.GetPrimaryEvent(index);
        copy.CopyFrom(eventData);
        return ValidateTableData(model, TableDefinition.TableKind.const_64);
    }

    /// <summary>
    /// Uses the same scratch-model pattern as ValidateEventSet, checked against the const_17 table.
    /// </summary>
    public static bool ValidateMilestone(TreeItem2 item)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddPrimaryEventGroup(item.Name);
        TreeItem2 copy = model.GetPrimaryEventGroup(index);
        copy.CopyFrom(item);
        return ValidateTableData(model, TableDefinition.TableKind.const_17);
    }
    /// <summary>
    /// Uses the same pattern with the CCF model group list and the const_18 table.
    /// </summary>
    public static bool ValidateRequirement(ProjectItem item)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddCcfModelGroup(item.Name);
        ProjectItem copy = model.GetCcfModelGroup(index);
        copy.CopyFrom(item);
        return ValidateTableData(model, TableDefinition.TableKind.const_18);
    }
    /// <summary>
    /// Uses the same pattern with the CCF model list and the const_19 table.
    /// </summary>
    public static bool ValidateHazard(ComponentSpec spec)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddCcfModel(spec.Name);
        ComponentSpec copy = model.GetCcfModel(index);
        copy.CopyFrom(spec);
        return ValidateTableData(model, TableDefinition.TableKind.const_19);
    }

    /// <summary>
    /// Uses the same pattern with the ET column header list and the const_68 table.
    /// </summary>
    public static bool ValidateIndicator(EventSequence sequence)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddEtColumnHeader(sequence.Name);
        EventSequence copy = model.GetEtColumnHeader(index);
        copy.CopyFrom(sequence);
        return ValidateTableData(model, TableDefinition.TableKind.const_68);
    }

    /// <summary>
    /// Uses the same pattern with the ET branch list and the const_67 table.
    /// </summary>
    public static bool ValidateMeasure(EventNode node)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddEtBranch(node.Name);
        EventNode copy = model.GetEtBranch(index);
        copy.CopyFrom(node);
        return ValidateTableData(model, TableDefinition.TableKind.const_67);
    }

    /// <summary>
    /// Uses the same pattern with the consequence list and the const_42 table.
    /// </summary>
    public static bool ValidateThreat(ItemSettings settings)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddConsequence(settings.Name);
        ItemSettings copy = model.GetConsequence(index);
        copy.CopyFrom(settings);
        return ValidateTableData(model, TableDefinition.TableKind.const_42);
    }
    /// <summary>
    /// Uses the same pattern with the Markov model group list and the const_43 table.
    /// </summary>
    public static bool ValidateControl(TreeItemData2 item)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddMarkovModelGroup(item.Name);
        TreeItemData2 copy = model.GetMarkovModelGroup(index);
        copy.CopyFrom(item);
        return ValidateTableData(model, TableDefinition.TableKind.const_43);
    }
    /// <summary>
    /// Validates a whole Markov model through the const_44 table. The child-level Markov checks
    /// further down each build their own placeholder model instead.
    /// </summary>
    public static bool ValidateMarkovModel(MarkovModel markovModel)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddMarkovModel(markovModel.Name);
        MarkovModel copy = model.GetMarkovModel(index);
        copy.CopyFrom(markovModel);
        return ValidateTableData(model, TableDefinition.TableKind.const_44);
    }
    /// <summary>
    /// Validates a failure model through the const_51 table; ValidateFailureParameter checks a
    /// single entry of one.
    /// </summary>
    public static bool ValidateFailureModel(RuleGroup group)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddFailureModel(group.Name);
        RuleGroup copy = model.GetFailureModel(index);
        copy.CopyFrom(group);
        return ValidateTableData(model, TableDefinition.TableKind.const_51);
    }
    public static bool ValidateFailureCause(ReliabilityParameter parameter)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddGenericParameter(parameter.Name);
        ReliabilityParameter copy = model.GetGenericParameter(index);
        copy.CopyFrom(parameter);
        return ValidateTableData(model, TableDefinition.TableKind.const_52);
    }
    /// <summary>
    /// Uses the same pattern with the generic data group list and the const_50 table.
    /// </summary>
    public static bool ValidateDependency(TreeEntry entry)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddGenericDataGroup(entry.Name);
        TreeEntry copy = model.GetGenericDataGroup(index);
        copy.CopyFrom(entry);
        return ValidateTableData(model, TableDefinition.TableKind.const_50);
    }
    public static bool ValidateAsset(Annotation3 annotation)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddFtLabel(annotation.Name);
        Annotation3 copy = model.GetFtLabel(index);
        copy.CopyFrom(annotation);
        return ValidateTableData(model, TableDefinition.TableKind.const_70);
    }


    public static bool ValidateVulnerability(Annotation annotation)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddEtLabel(annotation.name);
        Annotation copy = model.GetEtLabel(index);
        copy.CopyFrom(annotation);
        return ValidateTableData(model, TableDefinition.TableKind.const_71);
    }

    /// <summary>
    /// Uses the same pattern with the gate list and the const_61 table.
    /// </summary>
    public static bool ValidateScenario(LogicGate gate)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddGate(gate.Name);
        LogicGate copy = model.GetGate(index);
        copy.CopyFrom(gate);
        return ValidateTableData(model, TableDefinition.TableKind.const_61);
    }
    /// <summary>
    /// Called from ImageItem.IsDisplayable. The copy goes into the library bitmap list and is
    /// checked against the const_54 table; CopyFrom duplicates the item's full Content bytes for
    /// this.
    /// </summary>
    public static bool ValidateTask(ImageItem image)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddLibraryBitmap(image.Name);
        ImageItem copy = model.GetLibraryBitmap(index);
        copy.CopyFrom(image);
        return ValidateTableData(model, TableDefinition.TableKind.const_54);
    }
    /// <summary>
    /// Called from TreeItem.CheckValid. The scratch entry is created under the item's file name and
    /// checked against the const_53 table.
    /// </summary>
    public static bool ValidateResource(TreeItem item)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddLibraryBitmapType(item.FileName);
        TreeItem copy = model.GetLibraryBitmapType(index);
        copy.CopyFrom(item);
        return ValidateTableData(model, TableDefinition.TableKind.const_53);
    }
    /// <summary>
    /// The scratch set is created under the analysis Title rather than a Name, then checked against
    /// the const_73 table.
    /// </summary>
    public static bool ValidateComponent(WeibullAnalysis analysis)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddWeibullSet(analysis.Title);
        WeibullAnalysis copy = model.GetWeibullSet(index);
        copy.CopyFrom(analysis);
        return ValidateTableData(model, TableDefinition.TableKind.const_73);
    }

    public static bool ValidateSubsystem(TreeEntry2 entry)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddWeibullSetType(entry.name);
        TreeEntry2 copy = model.GetWeibullSetType(index);
        copy.CopyFrom(entry);
        return ValidateTableData(model, TableDefinition.TableKind.const_72);
    }


    /// <summary>
    /// Uses the same pattern with the PD block list and the const_20 table.
    /// </summary>
    public static bool ValidatePdBlock(RbdBlock block)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddPdBlock(block.Name);
        RbdBlock copy = model.GetPdBlock(index);
        copy.CopyFrom(block);
        return ValidateTableData(model, TableDefinition.TableKind.const_20);
    }
    /// <summary>
    /// A link cannot be added to the model on its own, so a placeholder block holds it and the link
    /// is added to that block before the copy. The table check runs first, and TaskIndex is only
    /// examined when it passes, so the user sees at most one message. A TaskIndex of -1 fails with
    /// its own message even when every field passed.
    /// </summary>
    public static bool ValidatePdBlockItem(Link link)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddPdBlock("dummyPDBlock");
        RbdBlock block = model.GetPdBlock(index);
        int linkIndex = block.AddLink();
        Link copy = block.Links[linkIndex];
        copy.CopyFrom(link);
        if (!ValidateTableData(model, TableDefinition.TableKind.const_25))
        {
            return false;
        }
        else
        {
            if (link.TaskIndex == -1)
            {
                MessageHelper.ShowMessage(Translator.Translate("Task not assigned"),
                                Translator.Translate("Data Validation"),
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return false;
            }
            else return true;
        }
    }



    public static bool ValidateMitigation(ModelData data)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddFmBlock(data.Name);
        ModelData copy = model.GetFmBlock(index);
        copy.CopyFrom(data);
        return ValidateTableData(model, TableDefinition.TableKind.const_27);
    }
    public static bool ValidateRecommendation(FmMode mode)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddFmMode(mode.Name);
        FmMode copy = model.GetFmMode(index);
        copy.CopyFrom(mode);
        return ValidateTableData(model, TableDefinition.TableKind.const_28);
    }
    /// <summary>
    /// The FMEA port is created under the group's Id and checked against the const_31 table.
    /// </summary>
    public static bool ValidateFmeaPort(ItemGroup group)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddFmApPort(group.Id);
        ItemGroup copy = model.GetFmApPort(index);
        copy.CopyFrom(group);
        return ValidateTableData(model, TableDefinition.TableKind.const_31);
    }
    /// <summary>
    /// The phrase entry is created under its Id and checked against the const_30 table.
    /// </summary>
    public static bool ValidateFmeaEntry(DescriptionEntry entry)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddFmPhrase(entry.Id);
        DescriptionEntry copy = model.GetFmPhrase(index);
        copy.CopyFrom(entry);
        return ValidateTableData(model, TableDefinition.TableKind.const_30);
    }

    public static bool ValidateAlert(ReportNode node)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddFmSeverity(node.Name);
        ReportNode copy = model.GetFmSeverity(index);
        copy.CopyFrom(node);
        return ValidateTableData(model, TableDefinition.TableKind.const_29);
    }
    /// <summary>
    /// The item is added as an empty entry of a placeholder port and then overwritten by the copy.
    /// Only the const_32 table check decides the result; there is no separate assignment check
    /// here.
    /// </summary>
    public static bool ValidateFmeaPortItem(GroupItem2 item)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddFmApPort("dummyFMApport");
        ItemGroup group = model.GetFmApPort(index);
        int itemIndex = group.AddEmptyItem();
        GroupItem2 copy = group.Items[itemIndex];
        copy.CopyFrom(item);
        if (!ValidateTableData(model, TableDefinition.TableKind.const_32))
        {
            return false;
        }
        else return true;
    }

    public static bool ValidateScope(StressItem item)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddPdDerating(item.Name);
        StressItem copy = model.GetPdDerating(index);
        copy.CopyFrom(item);
        return ValidateTableData(model, TableDefinition.TableKind.const_21);
    }
    public static bool ValidateBudget(PdTask task)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddPdTask(task.Name);
        PdTask copy = model.GetPdTask(index);
        copy.CopyFrom(task);
        return ValidateTableData(model, TableDefinition.TableKind.const_22);
    }
    public static bool ValidateLabel(PdUserDefault userDefault)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddPdUserDefault(userDefault.Name);
        PdUserDefault copy = model.GetPdUserDefault(index);
        copy.CopyFrom(userDefault);
        return ValidateTableData(model, TableDefinition.TableKind.const_23);
    }



    // All types are validated at once
    public static bool ValidateProject(FaultTreeModel project)
    {
        // Copies the whole project into a scratch model and checks ten table kinds in a fixed
        // order, stopping at the first failure so that only one message appears. Each check reads
        // only object, group and row 0 of its table, as ValidateTableData always does.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        model.CopyFrom(project);
        if (!ValidateTableData(model, TableDefinition.TableKind.const_0))
        {
            return false;
        }
        else
            if (!ValidateTableData(model, TableDefinition.TableKind.const_6))
            {
                return false;
            }
            else
                if (!ValidateTableData(model, TableDefinition.TableKind.const_4))
                {
                    return false;
                }
                else
                    if (!ValidateTableData(model, TableDefinition.TableKind.const_7))
                    {
                        return false;
                    }
                    else
                        if (!ValidateTableData(model, TableDefinition.TableKind.const_8))
                        {
                            return false;
                        }
                        else
                            if (!ValidateTableData(model, TableDefinition.TableKind.const_2))
                            {
                                return false;
                            }
                            else
                                if (!ValidateTableData(model, TableDefinition.TableKind.const_3))
                                {
                                    return false;
                                }
                                else
                                    if (!ValidateTableData(model, TableDefinition.TableKind.const_16))
                                    {
                                        return false;
                                    }
                                    else
                                        if (!ValidateTableData(model, TableDefinition.TableKind.const_9))
                                        {
                                            return false;
                                        }
                                        else
                                            if (!ValidateTableData(model, TableDefinition.TableKind.const_106))
                                            {
                                                return false;
                                            }
                                            else return true;
    }



    /// <summary>
    /// Uses the same pattern with the RBD block list and the const_56 table.
    /// </summary>
    public static bool ValidateFormula(ComponentRecord record)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddRbdBlock(record.Name);
        ComponentRecord copy = model.GetRbdBlock(index);
        copy.CopyFrom(record);
        return ValidateTableData(model, TableDefinition.TableKind.const_56);
    }
    public static bool ValidateDistribution(SectionLayout layout)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddRbdConnection(layout.Name);
        SectionLayout copy = model.GetRbdConnection(index);
        copy.CopyFrom(layout);
        return ValidateTableData(model, TableDefinition.TableKind.const_60);
    }
    public static bool ValidateSimulation(TextAnnotation annotation)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddRbdLabel(annotation.Name);
        TextAnnotation copy = model.GetRbdLabel(index);
        copy.CopyFrom(annotation);
        return ValidateTableData(model, TableDefinition.TableKind.const_57);
    }
    public static bool ValidateReport(CurveItem curve)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddRbdNode(curve.Name);
        CurveItem copy = model.GetRbdNode(index);
        copy.CopyFrom(curve);
        return ValidateTableData(model, TableDefinition.TableKind.const_59);
    }
    public static bool ValidateChart(SeriesItem series)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddRbdRepeatBlock(series.Name);
        SeriesItem copy = model.GetRbdRepeatBlock(index);
        copy.CopyFrom(series);
        return ValidateTableData(model, TableDefinition.TableKind.const_58);
    }
    public static bool ValidateEventGroup(EventLink eventLink)
    {
        // The link becomes a child of a placeholder primary event. After the const_65 table
        // passes, an Index of -1 is reported as an unassigned group and the method returns false.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddPrimaryEvent("dummyPrimaryEvent");
        EventData eventData = model.GetPrimaryEvent(index);
        int childIndex = eventData.AddChild();
        EventLink copy = eventData.GetChild(childIndex);
        copy.CopyFrom(eventLink);
        if (!ValidateTableData(model, TableDefinition.TableKind.const_65))
        {
            return false;
        }
        else
        {
            if (eventLink.Index == -1)
            {
                MessageHelper.ShowMessage(Translator.Translate("Group not assigned"),
                                Translator.Translate("Data Validation"),
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return false;
            }
            else return true;
        }
    }
    public static bool ValidateFailureParameter(RuleReference reference)
    {
        // The placeholder failure model receives an entry created from the reference's own Index,
        // which the full copy then overwrites. After the const_66 table passes, a -1 Index is
        // rejected with its own message.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddFailureModel("dummyFailureModel");
        RuleGroup group = model.GetFailureModel(index);
        int entryIndex = group.AddEntry(reference.Index);
        RuleReference copy = group.GetEntry(entryIndex);
        copy.CopyFrom(reference);
        if (!ValidateTableData(model, TableDefinition.TableKind.const_66))
        {
            return false;
        }
        else
        {
            if (reference.Index == -1)
            {
                MessageHelper.ShowMessage(Translator.Translate("Parameter not assigned"),
                                Translator.Translate("Data Validation"),
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return false;
            }
            else return true;
        }
    }
    public static bool ValidateMarkovState(Placement2 placement)
    {
        // A placeholder Markov model receives one new parameter, which is overwritten by the copy;
        // only the const_47 table check decides the result.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddMarkovModel("dummyMarkovModel");
        MarkovModel markovModel = model.GetMarkovModel(index);
        int itemIndex = markovModel.AddParameter();
        Placement2 copy = markovModel.GetParameter(itemIndex);
        copy.CopyFrom(placement);
        if (!ValidateTableData(model, TableDefinition.TableKind.const_47))
        {
            return false;
        }
        else return true;
    }

    public static bool ValidateMarkovTransition(SimulationSettings settings)
    {
        // Works the same way for a transition, checked against the LinkHit table.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddMarkovModel("dummyMarkovModel");
        MarkovModel markovModel = model.GetMarkovModel(index);
        int itemIndex = markovModel.AddTransition();
        SimulationSettings copy = markovModel.GetTransition(itemIndex);
        copy.CopyFrom(settings);
        if (!ValidateTableData(model, TableDefinition.TableKind.LinkHit))
        {
            return false;
        }
        else return true;
    }

    public static bool ValidateMarkovReward(ViewSettings settings)
    {
        // Works the same way for a phase, checked against the const_48 table.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddMarkovModel("dummyMarkovModel");
        MarkovModel markovModel = model.GetMarkovModel(index);
        int itemIndex = markovModel.AddPhase();
        ViewSettings copy = markovModel.GetPhase(itemIndex);
        copy.CopyFrom(settings);
        if (!ValidateTableData(model, TableDefinition.TableKind.const_48))
        {
            return false;
        }
        else return true;
    }

    public static bool ValidateMarkovAction(Box box)
    {
        // Works the same way for a state, checked against the NodeHit table.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddMarkovModel("dummyMarkovModel");
        MarkovModel markovModel = model.GetMarkovModel(index);
        int itemIndex = markovModel.AddState();
        Box copy = markovModel.GetState(itemIndex);
        copy.CopyFrom(box);
        if (!ValidateTableData(model, TableDefinition.TableKind.NodeHit))
        {
            return false;
        }
        else return true;
    }

    public static bool ValidateRisk(ReliabilityAnalysis analysis)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddGrowthSet(analysis.Name);
        ReliabilityAnalysis copy = model.GetGrowthSet(index);
        copy.CopyFrom(analysis);
        return ValidateTableData(model, TableDefinition.TableKind.const_102);
    }
    public static bool ValidateIncident(LabelItem label)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        // The growth set type is created under the label's Id and checked against the const_101
        // table.
        int index = model.AddGrowthSetType(label.Id);
        LabelItem copy = model.GetGrowthSetType(index);
        copy.CopyFrom(label);
        return ValidateTableData(model, TableDefinition.TableKind.const_101);
    }
    public static bool ValidateThreshold(EventParameters parameters)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddAllocationBlock(parameters.Name);
        EventParameters copy = model.GetAllocationBlock(index);
        copy.CopyFrom(parameters);
        return ValidateTableData(model, TableDefinition.TableKind.const_104);
    }

    public static bool ValidatePrediction(CacheEntry entry)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaClassification(entry.Name);
        CacheEntry copy = model.GetSsaClassification(index);
        copy.CopyFrom(entry);
        return ValidateTableData(model, TableDefinition.TableKind.const_114);
    }
    public static bool ValidateSensor(ProjectTreeItem item)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaDetectionMethod(item.Name);
        ProjectTreeItem copy = model.GetSsaDetectionMethod(index);
        copy.CopyFrom(item);
        return ValidateTableData(model, TableDefinition.TableKind.const_115);
    }
    public static bool ValidateEquipment(ItemRecord record)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaDetectionMethodType(record.Name);
        ItemRecord copy = model.GetSsaDetectionMethodType(index);
        copy.CopyFrom(record);
        return ValidateTableData(model, TableDefinition.TableKind.const_108);
    }
    public static bool ValidateOperator(FolderItem folder)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaDocument(folder.Name);
        FolderItem copy = model.GetSsaDocument(index);
        copy.CopyFrom(folder);
        return ValidateTableData(model, TableDefinition.TableKind.const_116);
    }
    public static bool ValidateSchedule(TreeItemRecord record)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        // The document group is created under the record's Label and checked against the const_109
        // table.
        int index = model.AddSsaDocumentGroup(record.Label);
        TreeItemRecord copy = model.GetSsaDocumentGroup(index);
        copy.CopyFrom(record);
        return ValidateTableData(model, TableDefinition.TableKind.const_109);
    }
    public static bool ValidateMetric(IntervalItem item)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaEffect(item.Name);
        IntervalItem copy = model.GetSsaEffect(index);
        copy.CopyFrom(item);
        return ValidateTableData(model, TableDefinition.TableKind.const_117);
    }
    public static bool ValidateTolerance(SsaEffectType effectType)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaEffectType(effectType.Name);
        SsaEffectType copy = model.GetSsaEffectType(index);
        copy.CopyFrom(effectType);
        return ValidateTableData(model, TableDefinition.TableKind.const_111);
    }
    public static bool ValidateObservation(ScalarItem item)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaEnvironment(item.Name);
        ScalarItem copy = model.GetSsaEnvironment(index);
        copy.CopyFrom(item);
        return ValidateTableData(model, TableDefinition.TableKind.const_118);
    }

    public static bool ValidateFailure(EventNode2 node)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaFailure(node.Label);
        EventNode2 copy = model.GetSsaFailure(index);
        copy.CopyFrom(node);
        return ValidateTableData(model, TableDefinition.TableKind.const_113);
    }
    public static bool ValidateFunction(ModelNodeData data)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        // The SSA function is created under the data's ModelName and checked against the const_112
        // table.
        int index = model.AddSsaFunction(data.ModelName);
        ModelNodeData copy = model.GetSsaFunction(index);
        copy.CopyFrom(data);
        return ValidateTableData(model, TableDefinition.TableKind.const_112);
    }

    public static bool ValidateInterface(ReportItem item)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaPhase(item.name);
        ReportItem copy = model.GetSsaPhase(index);
        copy.CopyFrom(item);
        return ValidateTableData(model, TableDefinition.TableKind.const_119);
    }
    public static bool ValidateCondition(NodeData data)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaPhrase(data.Name);
        NodeData copy = model.GetSsaPhrase(index);
        copy.CopyFrom(data);
        return ValidateTableData(model, TableDefinition.TableKind.const_120);
    }
    public static bool ValidateSignal(TreeItemData data)
    {
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaPhraseType(data.Label);
        TreeItemData copy = model.GetSsaPhraseType(index);
        copy.CopyFrom(data);
        return ValidateTableData(model, TableDefinition.TableKind.const_110);
    }




    public static bool ValidateDetectionMethod(ChildRef childRef)
    {
        // The child reference is added to a placeholder SSA failure. After the const_125 table
        // passes, an Index of -1 is reported as an unassigned detection method.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaFailure("dummyFailure");
        EventNode2 node = model.GetSsaFailure(index);
        int refIndex = node.AddChildRef();
        ChildRef copy = node.ChildRefs[refIndex];
        copy.CopyFrom(childRef);
        if (!ValidateTableData(model, TableDefinition.TableKind.const_125))
        {
            return false;
        }
        else
        {
            if (childRef.Index == -1)
            {
                MessageHelper.ShowMessage(Translator.Translate("Detection method not assigned"),
                                Translator.Translate("Data Validation"),
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return false;
            }
            else return true;
        }
    }
    public static bool ValidateFailurePhase(ComponentRef componentRef)
    {
        // Works the same way for a component reference: the const_123 table comes first, then an
        // Index of -1 is reported as an unassigned phase.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaFailure("dummyFailure");
        EventNode2 node = model.GetSsaFailure(index);
        int refIndex = node.AddComponentRef();
        ComponentRef copy = node.ComponentRefs[refIndex];
        copy.CopyFrom(componentRef);
        if (!ValidateTableData(model, TableDefinition.TableKind.const_123))
        {
            return false;
        }
        else
        {
            if (componentRef.Index == -1)
            {
                MessageHelper.ShowMessage(Translator.Translate("Phase not assigned"),
                                Translator.Translate("Data Validation"),
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return false;
            }
            else return true;
        }
    }
    public static bool ValidateFailureEnvironment(ConditionRef conditionRef)
    {
        // Works the same way for a condition reference: the const_124 table comes first, then an
        // Index of -1 is reported as an unassigned environment.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaFailure("dummyFailure");
        EventNode2 node = model.GetSsaFailure(index);
        int refIndex = node.AddConditionRef();
        ConditionRef copy = node.ConditionRefs[refIndex];
        copy.CopyFrom(conditionRef);
        if (!ValidateTableData(model, TableDefinition.TableKind.const_124))
        {
            return false;
        }
        else
        {
            if (conditionRef.Index == -1)
            {
                MessageHelper.ShowMessage(Translator.Translate("Environment not assigned"),
                                Translator.Translate("Data Validation"),
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return false;
            }
            else return true;
        }
    }
    public static bool ValidateFailureDocument(NodeOutput output)
    {
        // Works the same way for an output of the placeholder failure: the const_122 table comes
        // first, then an Index of -1 is reported as an unassigned document.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaFailure("dummyFailure");
        EventNode2 node = model.GetSsaFailure(index);
        int outputIndex = node.AddOutput();
        NodeOutput copy = node.Outputs[outputIndex];
        copy.CopyFrom(output);
        if (!ValidateTableData(model, TableDefinition.TableKind.const_122))
        {
            return false;
        }
        else
        {
            if (output.Index == -1)
            {
                MessageHelper.ShowMessage(Translator.Translate("Document not assigned"),
                                Translator.Translate("Data Validation"),
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return false;
            }
            else return true;
        }
    }
    public static bool ValidateFunctionDocument(ModelItemData item)
    {
        // The entry belongs to a placeholder SSA function rather than a failure. After the
        // const_121 table passes, an Index of -1 is reported as an unassigned document.
        FaultTreeModel model = new FaultTreeModel("dummyProject");
        int index = model.AddSsaFunction("dummyFunction");
        ModelNodeData data = model.GetSsaFunction(index);
        int entryIndex = data.AddEntry();
        ModelItemData copy = data.Entries[entryIndex];
        copy.CopyFrom(item);
        if (!ValidateTableData(model, TableDefinition.TableKind.const_121))
        {
            return false;
        }
        else
        {
            if (item.Index == -1)
            {
                MessageHelper.ShowMessage(Translator.Translate("Document not assigned"),
                                Translator.Translate("Data Validation"),
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return false;
            }
            else return true;
        }
    }



    // Validates the fields of the first object of a table type and reports the first failure.
    private static bool ValidateTableData(FaultTreeModel model, TableDefinition.TableKind kind)
    {
        TableDefinition table = ProjectDataManager.FindTableByKind(kind);
        bool isValid = true;
        for (int fieldIndex = 0; fieldIndex < table.ColumnCount; fieldIndex++)
        {
            // Fields flagged RecalculateOnOpen or ShowSummary are not checked at all.
            if (!table.GetColumn(fieldIndex).RecalculateOnOpen && !table.GetColumn(fieldIndex).ShowSummary)
            {
                // Any exception from reading or checking a field is swallowed, so that field
                // counts as passing and the loop goes on to the next one.
                try
                {
                    PropertyValue value = table.GetValue(model, 0, 0, 0, fieldIndex);
                    // The last flag is true here, while ValidateProjectData passes false for it;
                    // the other flags are the same in both calls.
                    RecentFile result = table.CheckValue(
                        model, fieldIndex, value, true, true, false, true);
                    // isValid only becomes false together with the break, so a true result means
                    // no checked field failed. result.Name supplies the message text shown to the
                    // user.
                    if ((isValid = result.IsActive) == false)
                    {
                        MessageHelper.ShowMessage(result.Name,
                            Translator.Translate("Data Validation"),
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);

                        break;
                    }
                }
                catch
                {
                }
            }
        }
        return isValid;
    }


    //validates referential integrity of dataModel
    public static ResultList ValidateProjectData(FaultTreeModel model, bool flag)
    {
        ResultList results = new ResultList();
        // IsDirty starts true and is set false by the first problem found, so a true value on
        // return means the model passed every check.
        results.IsDirty = true;
        for (int count = ProjectDataManager.GetTableCount(), tableIndex = 0; tableIndex < count; tableIndex++)
        {
            // Every visible table is walked in slot order, and the slot number is cast back to a
            // kind as in ExportToDataSet.
            TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)tableIndex);
            if (!table.IsHidden)
            {
                //create an alphabetical sorter for the object
                //but ONLY if the primary key is a string. Indexes cannot be sorted this way.
                ReliabilityWorkbench.Sorter sorter = null;
                // The sorter is sized to the object count at this moment; the Columns.Length test
                // keeps tables without columns from being indexed.
                if (table.Columns.Length > 0 && table.Columns[0].EnableRepair)
                    sorter = new ReliabilityWorkbench.Sorter(
                    ReliabilityWorkbench.Sorter.SortCriteria.STRING,
                    ReliabilityWorkbench.Sorter.SortMethod.ASCENDING, model.CountItems(table.ObjectKind));


                for (int objectIndex = 0; objectIndex < model.CountItems(table.ObjectKind); objectIndex++)
                {
                    int subCount = table.GetGroupCount(model, objectIndex);

                    //add objects to the sorter
                    if (sorter != null)
                    {
                        // Each object's label is stored under its own index, with an ObjectSlot
                        // that records the object, so a duplicate found after sorting can be
                        // traced back to it.
                        ObjectSlot slot = new ObjectSlot(table.ObjectKind, model, objectIndex, 0, 0);
                        sorter.SetValue(objectIndex, slot,
                            model.GetLabel(table.ObjectKind, objectIndex));
                    }

                    for (int subIndex = 0; subIndex < subCount; subIndex++)
                    {
                        int rowCount = table.GetRowCount(model, objectIndex, subIndex);
                        for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                        {
                            for (int fieldIndex = 0; fieldIndex < table.ColumnCount; fieldIndex++)
                            {
                                AnalysisOptions field = table.GetColumn(fieldIndex);

                                //register only saved fields
                                if (!field.ShowDetails && !field.ExportResults)
                                {
                                    // Every saved field of every object, group and row is read and
                                    // checked; unlike ValidateTableData, this covers all objects
                                    // and not just the first.
                                    PropertyValue value = table.GetValue(model, objectIndex, subIndex, rowIndex, fieldIndex);
                                    RecentFile result = table.CheckValue(model, fieldIndex, value, true, true, false, false);
                                    // Title and Path tag the result with the object's label and
                                    // the table name; results that pass are not kept.
                                    result.Title = model.GetLabel(table.ObjectKind, objectIndex);
                                    result.Path = table.Name;
                                    if (!result.IsActive)
                                    {
                                        results.IsDirty = false;
                                        results.Items.Add(result);
                                        // Unless the result is marked default, its Style value is
                                        // written back into the model. This method therefore
                                        // changes the model it validates, and later checks of the
                                        // same object see the corrected value.
                                        if (!result.IsDefault)
                                        {
                                            table.SetValue(model, objectIndex, subIndex, rowIndex, fieldIndex, result.Style);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //sort the objects
                if (sorter != null)
                {
                    // After sorting, equal labels sit next to each other. The loop compares each
                    // position with the one before it, ignoring case, from the end down to
                    // position 1. If Pump, pump and Valve sort as Pump, pump, Valve, position 1
                    // matches position 0, so that object is renamed pump_$#1 and Pump keeps its
                    // name. With three equal labels, positions 2 and 1 are both renamed and
                    // position 0 keeps its name.
                    sorter.SortValues();
                    for (int position = model.CountItems(table.ObjectKind) - 1; position >= 1; position--)
                    {
                        if (String.Compare(sorter.GetString(position), sorter.GetString(position - 1),
                        true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                        {
                            RecentFile conflict = new RecentFile();
                            conflict.Title = sorter.GetString(position);
                            conflict.Path = table.Name;
                            // The new name appends _$# and the sorted position, which is different
                            // for each renamed entry within a table. The comparisons keep using
                            // the sorter's stored strings, so a rename does not change later
                            // comparisons in this loop.
                            conflict.Style.Label = sorter.GetString(position) + "_$#" + position;
                            conflict.IsActive = false;
                            conflict.Name = Translator.Translate("Conflicting primary key value has been reset to") + " " +
                                 conflict.Style.Label;
                            results.IsDirty = false;
                            results.Items.Add(conflict);
                            if (!conflict.IsDefault)
                            {

                                ObjectSlot slot = sorter.GetTag(position);
                                // The rename is written to field 0, group 0 and row 0 of the
                                // object recorded in the ObjectSlot, which is the key field that
                                // made this table get a sorter.
                                table.SetValue(model, slot.Index, 0, 0, 0, conflict.Style);
                            }
                        }
                    }
                }
            }
        }
        return results;
    }




    public enum ProcessingMode
    {
        Standard,
        Extended,
        Compact
    }
}
