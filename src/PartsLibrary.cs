/// <summary>
/// Keeps a reliability parts library in static state and moves parts between a local SQL Server
/// database, CSV files and analysis models. The read paths are QueryPartGroups and FillPartsList.
/// Each either hands the work to EnterpriseProjectService or opens the shared partsConnection,
/// builds a SQL string, reads rows into PartGroup2 or Part2 objects and closes the connection
/// again. ReadPartRecord decodes each part row by the column order of PartColumnList.
/// LoadPartsLibrary loads groups, then the tree, then the part list, because RefreshPartsList looks
/// up the tree selection in GroupList. CreateModelFromPart turns one PartsList entry into an object
/// in CurrentProject, and the CSV importers upsert USER rows through the same connection.
/// </summary>
internal class PartsLibrary
{
    /// <summary>
    /// Member order matters: ParseSourceCategory casts 0 up to the member count back to this enum.
    /// GetSourceCategoryCode maps each member to the text stored in the SourceCat and Category
    /// columns.
    /// </summary>
    public enum SourceCategory
    {
        Electronic,
        Nprd,
        Iaea,
        User
    }

    /// <summary>
    /// Column identifiers used for translated titles and search flags. Nine of these members are
    /// reported searchable, and they are the same nine that BuildPartsWhereClause filters on.
    /// </summary>
    public enum PartColumn
    {
        Id,
        Description,
        SourceReference,
        Environment,
        Quality,
        FailureDataType,
        FailureRate,
        Unavailability,
        Mttr,
        Vendor,
        Type,
        Packaging,
        RatedVoltage,
        RatedPower,
        FailureDataFormat,
        FailureDataValue,
        SourceCategoryColumn
    }

    public static string DefaultProfileName;

    public static System.Windows.Forms.TreeNode SelectedGroupNode;

    /// <summary>
    /// Group list filled by LoadPartGroups and indexed by RefreshPartsList with the tree's selected
    /// index. Each reload clears and refills it, so an index into it is only good until the next
    /// reload.
    /// </summary>
    public static System.Collections.Generic.List<PartGroup2> GroupList = new System.Collections.Generic.List<PartGroup2>();

    /// <summary>
    /// Result of the last RefreshPartsList, replaced wholesale on each call; CreateModelFromPart
    /// reads parts from it by index.
    /// </summary>
    public static System.Collections.Generic.List<Part2> PartsList = new System.Collections.Generic.List<Part2>();

    /// <summary>
    /// When false, BuildPartsWhereClause drops the [Group] condition and searches every group;
    /// InitializeDefaults turns it on.
    /// </summary>
    public static bool UseGroupFilter;

    /// <summary>
    /// Serves as the search filter for RefreshPartsList: each of its nine searchable fields that is
    /// non-empty becomes a LIKE condition in BuildPartsWhereClause.
    /// </summary>
    public static Part2 SelectedPart;

    /// <summary>
    /// Scratch model that CreateModelFromPart resets and fills with a single object built from a
    /// part. It is a different object from the project returned by
    /// StartupManager.GetCurrentProject, which ApplyPartAttributes and the SyncHeadless checks
    /// read.
    /// </summary>
    public static FaultTreeModel CurrentProject;

    /// <summary>
    /// Category that RefreshPartsList passes to FillPartsList, where it selects a license check and
    /// adds a [SourceCat] condition.
    /// </summary>
    public static PartsLibrary.SourceCategory SelectedSourceCategory;

    /// <summary>
    /// Row cap for the TOP clause in RefreshPartsList; demo builds override it with 2.
    /// </summary>
    public static int PartsRowLimit;

    /// <summary>
    /// The one connection shared by all local-database methods. OpenConnection replaces it with a
    /// new connection on every call, and CloseConnection closes it without clearing the reference,
    /// so a non-null value does not mean the connection is open.
    /// </summary>
    private static System.Data.SqlClient.SqlConnection partsConnection;

    /// <summary>
    /// Latch for EnsurePartsLoaded so the library is loaded only once.
    /// </summary>
    public static bool PartsLoaded;

    /// <summary>
    /// Sets up the shared static state. Within this class SelectedPart and CurrentProject are
    /// created only here, so this must run before RefreshPartsList or CreateModelFromPart
    /// dereference them.
    /// </summary>
    public static void InitializeDefaults()
    {
        DefaultProfileName = "jdoe";
        SelectedPart = new Part2();
        UseGroupFilter = true;
        // The scratch project gets all three rate units set to per million hours and guide
        // snapping turned off before any part is turned into a model in it.
        CurrentProject = new FaultTreeModel("");
        CurrentProject.SecondaryRateUnit = AnalysisState.RateUnit.PerMillionHours;
        CurrentProject.TertiaryRateUnit = AnalysisState.RateUnit.PerMillionHours;
        CurrentProject.SnapToGuides = false;
        CurrentProject.PrimaryRateUnit = AnalysisState.RateUnit.PerMillionHours;
        // Default cap of 1000 rows per parts query.
        PartsRowLimit = 1000;
    }

    /// <summary>
    /// Opens a fresh connection and stores it in partsConnection. A false result means
    /// OpenPartsDatabase has already shown the user why. Every caller in this class except
    /// FindPartById pairs it with CloseConnection once its commands finish.
    /// </summary>
    public static bool OpenConnection()
    {
        partsConnection = PartsLibrary.OpenPartsDatabase();
        bool result;
        if (partsConnection == null)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Closes the shared connection if one was ever opened. Closing an already closed SqlConnection
    /// has no effect.
    /// </summary>
    public static void CloseConnection()
    {
        if (partsConnection != null)
        {
            partsConnection.Close();
        }
    }

    /// <summary>
    /// Prepares text for use inside a single-quoted SQL literal by doubling each quote, so O'Hara
    /// becomes O''Hara, and turns null into an empty literal. LIKE wildcards are left as they are,
    /// so % and _ in the value still act as patterns wherever the result ends up in a LIKE.
    /// </summary>
    private static string EscapeSqlText(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Looks up one part by ID on a connection the caller already opened; unlike the list methods,
    /// it neither opens nor closes partsConnection. It returns null when no connection was ever
    /// opened, or when no row with a non-empty ID matches.
    /// </summary>
    public static Part2 FindPartById(string partId)
    {
        Part2 result;
        if (partsConnection == null)
        {
            result = null;
        }
        else
        {
            string columns = PartsLibrary.PartColumnList();
            // The match uses LIKE, so wildcard characters in partId are honoured and several rows
            // can match; the loop returns the first one read.
            string cmdText = "SELECT " + columns + " FROM Parts WHERE ID LIKE '" + PartsLibrary.EscapeSqlText(partId) + "'";
            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand(cmdText, partsConnection);
            System.Data.SqlClient.SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            while (sqlDataReader.Read())
            {
                Part2 part = new Part2();
                PartsLibrary.ReadPartRecord(part, sqlDataReader);
                if (part.Id.Length > 0)
                {
                    // The reader is closed before returning so the shared connection can run
                    // further commands.
                    sqlDataReader.Close();
                    result = part;
                    return result;
                }
            }
            sqlDataReader.Close();
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Reloads the shared GroupList.
    /// </summary>
    public static bool LoadPartGroups()
    {
        return PartsLibrary.QueryPartGroups(PartsLibrary.GroupList);
    }

    /// <summary>
    /// Same as LoadPartGroups, but it fills a list owned by the caller and leaves GroupList
    /// untouched.
    /// </summary>
    public static bool LoadPartGroupsInto(System.Collections.Generic.List<PartGroup2> groups)
    {
        return PartsLibrary.QueryPartGroups(groups);
    }

    /// <summary>
    /// Fills groups from the enterprise service or from the local PartGroups table. For each local
    /// group it then computes the index of its parent and its depth in the tree. It returns the
    /// service's result, false when the local connection cannot be opened, and true otherwise.
    /// </summary>
    private static bool QueryPartGroups(System.Collections.Generic.List<PartGroup2> groups)
    {
        bool result;
        // A license level 1 other than Restricted, with the local-library setting off, sends the
        // request to the enterprise service instead of the local database. FillPartsList, both CSV
        // importers and DeleteUserEntries repeat this same test.
        if (ModuleLicense.GetLicenseLevel1() != ModuleLicense.LicenseLevel.Restricted && !StartupSettings.Settings.enterpriseUseLocalPartsLibrary)
        {
            result = EnterpriseProjectService.LoadPartGroups(groups);
        }
        else if (!PartsLibrary.OpenConnection())
        {
            result = false;
        }
        else
        {
            // The list is cleared only after the connection opened, so a failed open leaves the
            // previous groups in place.
            groups.Clear();
            string query = "SELECT ID, ParentGroup, Category, Description FROM [PartGroups]";
            // Demo builds skip the license filter and read every category.
            if (!LicenseManager.IsDemoVersion())
            {
                // Each licensed category adds one OR term. With all four licensed the query gains
                // WHERE Category LIKE 'ELECTRONIC' OR Category LIKE 'NPRD' OR Category LIKE 'IAEA'
                // OR Category LIKE 'USER'.
                string filter = "";
                if (ModuleLicense.GetLicenseLevel13() == ModuleLicense.LicenseLevel.Licensed)
                {
                    if (filter.Length == 0)
                    {
                        filter = "WHERE Category LIKE 'ELECTRONIC'";
                    }
                    else
                    {
                        filter += " OR Category LIKE 'ELECTRONIC'";
                    }
                }
                if (ModuleLicense.GetLicenseLevel11() == ModuleLicense.LicenseLevel.Licensed)
                {
                    if (filter.Length == 0)
                    {
                        filter = "WHERE Category LIKE 'NPRD'";
                    }
                    else
                    {
                        filter += " OR Category LIKE 'NPRD'";
                    }
                }
                if (ModuleLicense.GetLicenseLevel12() == ModuleLicense.LicenseLevel.Licensed)
                {
                    if (filter.Length == 0)
                    {
                        filter = "WHERE Category LIKE 'IAEA'";
                    }
                    else
                    {
                        filter += " OR Category LIKE 'IAEA'";
                    }
                }
                if (ModuleLicense.GetLicenseLevel14() == ModuleLicense.LicenseLevel.Licensed)
                {
                    if (filter.Length == 0)
                    {
                        filter = "WHERE Category LIKE 'USER'";
                    }
                    else
                    {
                        filter += " OR Category LIKE 'USER'";
                    }
                }
                // No licensed category: the list stays empty and the method still reports success.
                if (filter.Length == 0)
                {
                    result = true;
                    return result;
                }
                query = query + " " + filter;
            }
            query += " ORDER BY DESCRIPTION";
            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand(query, partsConnection);
            System.Data.SqlClient.SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            // Columns are read by position in SELECT order: ID goes to Name, ParentGroup to Id,
            // Category to Category and Description to Text. NULL columns keep the PartGroup2
            // defaults.
            while (sqlDataReader.Read())
            {
                PartGroup2 group = new PartGroup2();
                for (int column = 0; column < 4; column++)
                {
                    if (!sqlDataReader.IsDBNull(column))
                    {
                        if (column == 0)
                        {
                            group.Name = sqlDataReader.GetString(column).Trim();
                        }
                        else if (column == 1)
                        {
                            group.Id = sqlDataReader.GetString(column).Trim();
                        }
                        else if (column == 2)
                        {
                            group.Category = PartsLibrary.ParseSourceCategory(sqlDataReader.GetString(column).Trim());
                        }
                        else if (column == 3)
                        {
                            group.Text = sqlDataReader.GetString(column).Trim();
                        }
                    }
                }
                // Rows without an ID are dropped, so every kept group has a non-empty Name for the
                // parent lookup below.
                if (group.Name.Length > 0)
                {
                    groups.Add(group);
                }
            }
            sqlDataReader.Close();
            // Maps each group ID to its list index, ignoring case under the current culture. A
            // duplicate ID throws on Add and is skipped, so children attach to the first
            // occurrence of that ID.
            System.Collections.Generic.Dictionary<string, int> dictionary = new System.Collections.Generic.Dictionary<string, int>(System.StringComparer.CurrentCultureIgnoreCase);
            int j = 0;
            while (j < groups.Count)
            {
                try
                {
                    dictionary.Add(groups[j].Name, j);
                }
                catch
                {
                }
                j++;
            }
            // Resolves ParentIndex from the parent ID held in Id. A group is made a root with -1
            // when its parent ID is empty or matches no loaded group.
            for (int i = 0; i < groups.Count; i++)
            {
                PartGroup2 group = groups[i];
                if (group.Id.Length == 0)
                {
                    group.ParentIndex = -1;
                }
                else
                {
                    int parentIndex = -1;
                    if (dictionary.TryGetValue(group.Id, out parentIndex))
                    {
                        group.ParentIndex = parentIndex;
                    }
                    else
                    {
                        group.ParentIndex = -1;
                    }
                }
            }
            // Roots start at depth 0 and all other groups at -1, meaning not yet placed.
            for (int k = 0; k < groups.Count; k++)
            {
                PartGroup2 group = groups[k];
                if (group.ParentIndex == -1)
                {
                    group.Position = 0;
                }
                else
                {
                    group.Position = -1;
                }
            }
            // Repeats passes until one places no group: a pass sets a group's depth to its
            // parent's depth plus one once the parent has a depth. For list order C, B, A, with A
            // a root, B under A and C under B, pass one gives B depth 1, pass two gives C depth 2,
            // and pass three changes nothing. Groups whose parent chain loops back on itself never
            // reach a root and keep -1.
            bool changed;
            do
            {
                changed = false;
                for (int i = 0; i < groups.Count; i++)
                {
                    PartGroup2 group = groups[i];
                    if (group.Position == -1)
                    {
                        // ParentIndex is a valid index here, because only groups with a resolved
                        // parent were given depth -1.
                        PartGroup2 parent = groups[group.ParentIndex];
                        if (parent.Position != -1)
                        {
                            group.Position = parent.Position + 1;
                            changed = true;
                        }
                    }
                }
            }
            while (changed);
            PartsLibrary.CloseConnection();
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Column list for every Parts SELECT. Its order is the contract with ReadPartRecord, which
    /// reads the 27 columns by position (ID at 0, [FDataType] at 23, [Mttr] at 26). A column added
    /// or moved here must be matched there.
    /// </summary>
    public static string PartColumnList()
    {
        string text = "ID, Description, [SourceCat], [SourceRef], Quality, ";
        text += "Environment, Type, Vendor, Packaging, [RatedVolt], ";
        text += "[RatedPowr], [FDataFormat], ";
        text += "[FDataValue], [MIL217Cat], [MIL217Par], [GJBCat], [GJBPar], ";
        text += "[TelcordiaCat], [TelcordiaPar], [RDFCat], [RDFPar], ";
        text += "[PLU217Cat], [PLU217Par], ";
        return text + "[FDataType], [FRate], [Unavailability], [Mttr]";
    }

    /// <summary>
    /// Copies one Parts row into part by column position, trimming text and skipping NULLs so those
    /// fields keep their defaults. Field names do not follow the column names: [SourceRef] goes to
    /// Formula, [Vendor] to Unit, the MIL217 pair to CreatedDate and ModifiedDate, and [Mttr] to
    /// Beta. FillPartsList, ApplyPartAttributes and BuildPartsWhereClause all rely on this
    /// placement.
    /// </summary>
    public static void ReadPartRecord(Part2 part, System.Data.SqlClient.SqlDataReader reader)
    {
        for (int i = 0; i < 27; i++)
        {
            // The NULL check comes first because GetString throws on a NULL column.
            if (!reader.IsDBNull(i))
            {
                if (i == 0)
                {
                    part.Id = reader.GetString(i).Trim();
                }
                else if (i == 1)
                {
                    part.Caption = reader.GetString(i).Trim();
                }
                else if (i == 2)
                {
                    // [SourceCat] text, which FillPartsList compares with the NPRD code and
                    // CreateModelFromPart copies into Suffix.
                    part.Source = reader.GetString(i).Trim();
                }
                else if (i == 3)
                {
                    part.Formula = reader.GetString(i).Trim();
                }
                else if (i == 4)
                {
                    part.Notes = reader.GetString(i).Trim();
                }
                else if (i == 5)
                {
                    part.Owner = reader.GetString(i).Trim();
                }
                else if (i == 6)
                {
                    part.Reference = reader.GetString(i).Trim();
                }
                else if (i == 7)
                {
                    part.Unit = reader.GetString(i).Trim();
                }
                else if (i == 8)
                {
                    part.Category = reader.GetString(i).Trim();
                }
                else if (i == 9)
                {
                    part.GroupName = reader.GetString(i).Trim();
                }
                else if (i == 10)
                {
                    part.Status = reader.GetString(i).Trim();
                }
                else if (i == 11)
                {
                    part.Author = reader.GetString(i).Trim();
                }
                else if (i == 12)
                {
                    part.Version = reader.GetString(i).Trim();
                }
                else if (i == 13)
                {
                    // From index 13 the row holds category and parameter pairs for MIL217, GJB,
                    // Telcordia, RDF and PLU217. ApplyPartAttributes uses them to pick a component
                    // type and set its parameters.
                    part.CreatedDate = reader.GetString(i).Trim();
                }
                else if (i == 14)
                {
                    part.ModifiedDate = reader.GetString(i).Trim();
                }
                else if (i == 15)
                {
                    part.Tag = reader.GetString(i).Trim();
                }
                else if (i == 16)
                {
                    part.Code = reader.GetString(i).Trim();
                }
                else if (i == 17)
                {
                    part.Title = reader.GetString(i).Trim();
                }
                else if (i == 18)
                {
                    part.Prefix = reader.GetString(i).Trim();
                }
                else if (i == 19)
                {
                    part.Suffix = reader.GetString(i).Trim();
                }
                else if (i == 20)
                {
                    part.Label = reader.GetString(i).Trim();
                }
                else if (i == 21)
                {
                    part.Symbol = reader.GetString(i).Trim();
                }
                else if (i == 22)
                {
                    part.Format = reader.GetString(i).Trim();
                }
                else if (i == 23)
                {
                    // [FDataType] may be stored as int, smallint or bigint, so the field type is
                    // checked before reading; any other type leaves 0. A value of 1 marks
                    // probability data, and every other value, including 0, marks a failure rate.
                    int dataType = 0;
                    if (reader.GetFieldType(i) == typeof(int))
                    {
                        dataType = reader.GetInt32(i);
                    }
                    else if (reader.GetFieldType(i) == typeof(short))
                    {
                        dataType = reader.GetInt16(i);
                    }
                    else if (reader.GetFieldType(i) == typeof(long))
                    {
                        dataType = (int)reader.GetInt64(i);
                    }
                    if (dataType == 1)
                    {
                        part.DataFlag = Part2.FailureDataFlag.Probability;
                    }
                    else
                    {
                        part.DataFlag = Part2.FailureDataFlag.FailureRate;
                    }
                }
                else if (i == 24)
                {
                    // [FRate] is read only when the column comes back as double (SQL float); any
                    // other type leaves BaseRate unchanged.
                    if (reader.GetFieldType(i) == typeof(double))
                    {
                        part.BaseRate = reader.GetDouble(i);
                    }
                }
                else if (i == 25)
                {
                    // [Unavailability] goes into Eta, under the same double-only rule.
                    if (reader.GetFieldType(i) == typeof(double))
                    {
                        part.Eta = reader.GetDouble(i);
                    }
                }
                else if (i == 26 && reader.GetFieldType(i) == typeof(double))
                {
                    // [Mttr] goes into Beta, again only for double columns; CreateModelFromPart
                    // and ApplyPartAttributes treat a positive Beta as a repair time.
                    part.Beta = reader.GetDouble(i);
                }
            }
        }
    }

    /// <summary>
    /// Reloads PartsList from the shared selections: the tree's selected index picks a group from
    /// GroupList, SelectedSourceCategory picks the category, SelectedPart supplies the field
    /// filters and PartsRowLimit sets the row cap. An index outside GroupList gives an empty group
    /// ID, and so no group condition.
    /// </summary>
    public static bool RefreshPartsList()
    {
        int index = TreeViewBuilder.GetLibrarySelectedIndex();
        string groupId = "";
        if (index > -1 && index < PartsLibrary.GroupList.Count)
        {
            groupId = PartsLibrary.GroupList[index].Name;
        }
        return PartsLibrary.FillPartsList(PartsLibrary.PartsList, PartsLibrary.SelectedSourceCategory, groupId, PartsLibrary.SelectedPart, PartsLibrary.PartsRowLimit);
    }

    /// <summary>
    /// Runs the same query as RefreshPartsList, but the caller supplies every input and the results
    /// go into the caller's list.
    /// </summary>
    public static bool LoadPartsInto(System.Collections.Generic.List<Part2> parts, PartsLibrary.SourceCategory sourceCategory, string groupId, Part2 filter, int rowLimit)
    {
        return PartsLibrary.FillPartsList(parts, sourceCategory, groupId, filter, rowLimit);
    }

    /// <summary>
    /// Replaces the contents of parts with up to rowLimit matching parts ordered by ID, or returns
    /// the enterprise search's result. Locally it returns false only when the database cannot be
    /// opened. A category whose license is restricted returns true with an empty list.
    /// </summary>
    public static bool FillPartsList(System.Collections.Generic.List<Part2> parts, PartsLibrary.SourceCategory sourceCategory, string groupId, Part2 filter, int rowLimit)
    {
        bool result;
        if (ModuleLicense.GetLicenseLevel1() != ModuleLicense.LicenseLevel.Restricted && !StartupSettings.Settings.enterpriseUseLocalPartsLibrary)
        {
            result = EnterpriseProjectService.SearchParts(parts, sourceCategory, groupId, filter, rowLimit);
        }
        else if (!PartsLibrary.OpenConnection())
        {
            result = false;
        }
        else
        {
            // Cleared only after a successful open, so a failed open leaves the old list intact.
            parts.Clear();
            if (!LicenseManager.IsDemoVersion())
            {
                // Outside demo builds each category is paired with its own license level: 13 for
                // Electronic, 11 for NPRD, 12 for IAEA and 14 for User, the same pairing
                // QueryPartGroups uses. Asking for a restricted category yields no rows.
                if (sourceCategory == PartsLibrary.SourceCategory.Electronic && ModuleLicense.GetLicenseLevel13() == ModuleLicense.LicenseLevel.Restricted)
                {
                    result = true;
                    return result;
                }
                if (sourceCategory == PartsLibrary.SourceCategory.Nprd && ModuleLicense.GetLicenseLevel11() == ModuleLicense.LicenseLevel.Restricted)
                {
                    result = true;
                    return result;
                }
                if (sourceCategory == PartsLibrary.SourceCategory.Iaea && ModuleLicense.GetLicenseLevel12() == ModuleLicense.LicenseLevel.Restricted)
                {
                    result = true;
                    return result;
                }
                if (sourceCategory == PartsLibrary.SourceCategory.User && ModuleLicense.GetLicenseLevel14() == ModuleLicense.LicenseLevel.Restricted)
                {
                    result = true;
                    return result;
                }
            }
            // Demo builds are capped at two rows, whatever the caller asks for.
            int limit = rowLimit;
            if (LicenseManager.IsDemoVersion())
            {
                limit = 2;
            }
            string whereClause = PartsLibrary.BuildPartsWhereClause(sourceCategory, groupId, filter);
            string columns = PartsLibrary.PartColumnList();
            // Example with limit 1000, group RES, category NPRD and no field filters: SELECT TOP
            // 1000 <columns> FROM Parts WHERE [Group]='RES' AND [SourceCat] LIKE 'NPRD' ORDER BY
            // [ID]. The Trim removes the trailing space when the WHERE clause is empty.
            string cmdText = (("SELECT TOP " + limit.ToString() + " " + columns + " FROM Parts ") + whereClause).Trim() + " ORDER BY [ID]";
            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand(cmdText, partsConnection);
            System.Data.SqlClient.SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            while (sqlDataReader.Read())
            {
                Part2 part = new Part2();
                PartsLibrary.ReadPartRecord(part, sqlDataReader);
                // Rows with an empty ID are skipped.
                if (part.Id.Length > 0)
                {
                    parts.Add(part);
                }
            }
            sqlDataReader.Close();
            // For NPRD parts, the tab-separated text read from [MIL217Par] (held in ModifiedDate)
            // is parsed into failure-mode entries. Other parts keep the Entries a new Part2 starts
            // with.
            for (int i = 0; i < parts.Count; i++)
            {
                if (ValueConverter.CompareIgnoreCase(parts[i].Source, PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.Nprd)) == 0)
                {
                    parts[i].Entries = PartsLibrary.ParseFailureModes(parts[i].ModifiedDate);
                }
            }
            PartsLibrary.CloseConnection();
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Builds the WHERE clause in three steps: a group condition, one LIKE '%value%' per non-empty
    /// filter field, and a [SourceCat] condition for the category. For example, group RES, filter
    /// Caption diode and category Electronic give WHERE [Group]='RES' AND Description LIKE
    /// '%diode%' AND [SourceCat] LIKE 'ELECTRONIC'. With nothing to filter it returns an empty
    /// string.
    /// </summary>
    public static string BuildPartsWhereClause(PartsLibrary.SourceCategory sourceCategory, string groupId, Part2 filter)
    {
        string text = "";
        if (PartsLibrary.UseGroupFilter)
        {
            // A group ID equal to one of the four category codes stands for a whole category
            // rather than a group, so it adds no [Group] condition; the category is filtered
            // separately below.
            if (groupId.Length > 0)
            {
                if (ValueConverter.CompareIgnoreCase(groupId, PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.Electronic)) != 0)
                {
                    if (ValueConverter.CompareIgnoreCase(groupId, PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.Nprd)) != 0)
                    {
                        if (ValueConverter.CompareIgnoreCase(groupId, PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.Iaea)) != 0)
                        {
                            if (ValueConverter.CompareIgnoreCase(groupId, PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.User)) != 0)
                            {
                                text = "WHERE [Group]='" + PartsLibrary.EscapeSqlText(groupId) + "'";
                            }
                        }
                    }
                }
            }
        }
        // The nine searchable columns, each paired with the Part2 field that ReadPartRecord fills
        // from that column. A Part2 read from the database therefore lines up field for field as a
        // filter. This is the same set that IsColumnSearchable reports.
        for (int i = 0; i < 9; i++)
        {
            string columnName = "";
            if (i == 0)
            {
                columnName = "ID";
            }
            else if (i == 1)
            {
                columnName = "Description";
            }
            else if (i == 2)
            {
                columnName = "Vendor";
            }
            else if (i == 3)
            {
                columnName = "SourceRef";
            }
            else if (i == 4)
            {
                columnName = "SourceCat";
            }
            else if (i == 5)
            {
                columnName = "Quality";
            }
            else if (i == 6)
            {
                columnName = "Environment";
            }
            else if (i == 7)
            {
                columnName = "Type";
            }
            else if (i == 8)
            {
                columnName = "Packaging";
            }
            string value = "";
            if (i == 0)
            {
                value = filter.Id;
            }
            else if (i == 1)
            {
                value = filter.Caption;
            }
            else if (i == 2)
            {
                value = filter.Unit;
            }
            else if (i == 3)
            {
                value = filter.Formula;
            }
            else if (i == 4)
            {
                value = filter.Source;
            }
            else if (i == 5)
            {
                value = filter.Notes;
            }
            else if (i == 6)
            {
                value = filter.Owner;
            }
            else if (i == 7)
            {
                value = filter.Reference;
            }
            else if (i == 8)
            {
                value = filter.Category;
            }
            // The first condition opens with WHERE and later ones join with AND; the leading space
            // is trimmed at the end.
            if (value.Length > 0)
            {
                if (text.Length > 0)
                {
                    text += " AND ";
                }
                else
                {
                    text += " WHERE ";
                }
                // The value is wrapped in % on both sides, so it matches anywhere in the column.
                string pattern = "'%" + PartsLibrary.EscapeSqlText(value) + "%'";
                text = string.Concat(new string[]
                {
                    text,
                    columnName,
                    " LIKE ",
                    pattern
                });
            }
        }
        // Only the four named categories add a condition; any other enum value leaves the category
        // open.
        string categoryCode = "";
        if (sourceCategory == PartsLibrary.SourceCategory.Electronic)
        {
            categoryCode = PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.Electronic);
        }
        else if (sourceCategory == PartsLibrary.SourceCategory.Nprd)
        {
            categoryCode = PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.Nprd);
        }
        else if (sourceCategory == PartsLibrary.SourceCategory.Iaea)
        {
            categoryCode = PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.Iaea);
        }
        else if (sourceCategory == PartsLibrary.SourceCategory.User)
        {
            categoryCode = PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.User);
        }
        if (categoryCode.Length > 0)
        {
            if (text.Length > 0)
            {
                text += " AND ";
            }
            else
            {
                text += " WHERE ";
            }
            // categoryCode comes from GetSourceCategoryCode, so it is always one of the four fixed
            // codes.
            text = text + "[SourceCat] LIKE '" + categoryCode + "'";
        }
        return text.Trim();
    }

    /// <summary>
    /// Attaches the parts database file named in the settings to the SQL Server LocalDB default
    /// instance and returns an open connection, or null after telling the user why. The database
    /// takes the file's name without its extension, and its folder is the file's folder.
    /// </summary>
    public static System.Data.SqlClient.SqlConnection OpenPartsDatabase()
    {
        System.Data.SqlClient.SqlConnection result = null;
        // An empty path and a path to a missing file both give the same message, pointing the user
        // to the options dialog.
        if (StartupSettings.Settings.partsLibraryFileName.Length == 0)
        {
            MessageHelper.ShowMessage(Translator.Translate("Could not connect to parts database - specify database in Application Options dialog"));
            result = null;
        }
        else if (!System.IO.File.Exists(StartupSettings.Settings.partsLibraryFileName))
        {
            MessageHelper.ShowMessage(Translator.Translate("Could not connect to parts database - specify database in Application Options dialog"));
            result = null;
        }
        else
        {
            try
            {
                string directoryName = System.IO.Path.GetDirectoryName(StartupSettings.Settings.partsLibraryFileName);
                string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(StartupSettings.Settings.partsLibraryFileName);
                Calbezo.DatabaseServices.Data.SqlServer.SqlServerDatabase sqlServerDatabase = new Calbezo.DatabaseServices.Data.SqlServer.SqlServerDatabase("(LocalDb)\\MSSQLLocalDB", fileNameWithoutExtension, directoryName + "\\");
                // If a database of that name is already attached, its pooled connections are
                // cleared and it is detached first, so the attach below always starts from the
                // file on disk.
                if (sqlServerDatabase.DatabaseExists())
                {
                    sqlServerDatabase.ClearAllPools();
                    sqlServerDatabase.DetachDatabase();
                }
                sqlServerDatabase.AttachDatabase();
                result = sqlServerDatabase.CreateConnection();
                result.Open();
            }
            catch (System.Exception ex)
            {
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error connecting to parts database"), ex, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                result = null;
            }
        }
        return result;
    }

    /// <summary>
    /// Builds one model object in CurrentProject from PartsList[partIndex], choosing the kind by
    /// the active module, and returns a slot naming its kind and index. CurrentProject is reset
    /// first, so it holds only the new object. For an index outside PartsList, or a module not
    /// handled below, the slot's Target is set but its Kind and Index keep their defaults.
    /// </summary>
    public static ObjectSlot CreateModelFromPart(int partIndex)
    {
        ObjectSlot slot = new ObjectSlot();
        // Target is set before the range check, so even an invalid index returns a slot pointing
        // at CurrentProject.
        slot.Target = PartsLibrary.CurrentProject;
        if (partIndex >= 0 && partIndex < PartsLibrary.PartsList.Count)
        {
            PartsLibrary.CurrentProject.ResetState();
            // Prediction: a PD block holding the part's ID in Notes and its description in Label.
            // ApplyPartAttributes then sets its catalogue kind and parameters.
            if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Prediction)
            {
                int blockIndex = PartsLibrary.CurrentProject.AddPdBlock(PartsLibrary.CurrentProject.GetObjectCode(FaultTreeModel.ObjectType.PDBLOCK));
                slot.Kind = FaultTreeModel.ObjectType.PDBLOCK;
                slot.Index = blockIndex;
                RbdBlock block = PartsLibrary.CurrentProject.GetPdBlock(blockIndex);
                block.Notes = PartsLibrary.PartsList[partIndex].Id;
                block.Label = PartsLibrary.PartsList[partIndex].Caption;
                PartsLibrary.ApplyPartAttributes(PartsLibrary.PartsList[partIndex], block);
            }
            else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.FMECA)
            {
                // FMECA: a block with the part's ID, description and base rate, plus one failure
                // mode per entry in Entries, each linked back to the block through ItemIndex. An
                // NPRD part with modes Open 0.4 and Short 0.6 gets two modes with those labels and
                // Maximum values.
                int blockIndex = PartsLibrary.CurrentProject.AddFmBlock(PartsLibrary.CurrentProject.GetObjectCode(FaultTreeModel.ObjectType.FMBLOCK));
                slot.Kind = FaultTreeModel.ObjectType.FMBLOCK;
                slot.Index = blockIndex;
                ModelData fmBlock = PartsLibrary.CurrentProject.GetFmBlock(blockIndex);
                fmBlock.Author = PartsLibrary.PartsList[partIndex].Id;
                fmBlock.Title = PartsLibrary.PartsList[partIndex].Caption;
                fmBlock.Baseline = PartsLibrary.PartsList[partIndex].BaseRate;
                // When the current application project has SyncHeadless set, the block's options
                // are enabled with scope PartsLibrary and hold the part's ID, description and
                // [SourceCat] text in Prefix, Replacement and Suffix.
                if (StartupManager.GetCurrentProject().SyncHeadless)
                {
                    fmBlock.Options.IsEnabled = true;
                    fmBlock.Options.Scope = ProjectSourceHelper.ProjectScope.PartsLibrary;
                    fmBlock.Options.Prefix = PartsLibrary.PartsList[partIndex].Id;
                    fmBlock.Options.Replacement = PartsLibrary.PartsList[partIndex].Caption;
                    fmBlock.Options.Suffix = PartsLibrary.PartsList[partIndex].Source;
                }
                for (int i = 0; i < PartsLibrary.PartsList[partIndex].Entries.Count; i++)
                {
                    int modeIndex = PartsLibrary.CurrentProject.AddFmMode(PartsLibrary.CurrentProject.GetObjectCode(FaultTreeModel.ObjectType.FMMODE));
                    FmMode mode = PartsLibrary.CurrentProject.GetFmMode(modeIndex);
                    mode.Maximum = PartsLibrary.PartsList[partIndex].Entries[i].Value;
                    mode.Label = PartsLibrary.PartsList[partIndex].Entries[i].Key;
                    mode.ItemIndex = blockIndex;
                }
            }
            else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD || ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree || ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree)
            {
                // RBD, fault tree and event tree: a failure model named after the part ID, keeping
                // its generated name when the ID is empty, with the description as its comment.
                int modelIndex = PartsLibrary.CurrentProject.AddFailureModel(PartsLibrary.CurrentProject.GetObjectCode(FaultTreeModel.ObjectType.FAILUREMODEL));
                slot.Kind = FaultTreeModel.ObjectType.FAILUREMODEL;
                slot.Index = modelIndex;
                RuleGroup failureModel = PartsLibrary.CurrentProject.GetFailureModel(modelIndex);
                if (PartsLibrary.PartsList[partIndex].Id.Length > 0)
                {
                    failureModel.Name = PartsLibrary.PartsList[partIndex].Id;
                }
                failureModel.Comment = PartsLibrary.PartsList[partIndex].Caption;
                // Rate data: the rate comes from BaseRate and the MTTR from Beta. A positive Beta
                // selects the rate-plus-MTTR model, otherwise the rate-only model; rate 2.5 with
                // Beta 0 gives type Rate with Mttr 0.
                if (PartsLibrary.PartsList[partIndex].DataFlag == Part2.FailureDataFlag.FailureRate)
                {
                    failureModel.Settings.FailureRate = PartsLibrary.PartsList[partIndex].BaseRate;
                    failureModel.Settings.Mttr = PartsLibrary.PartsList[partIndex].Beta;
                    if (PartsLibrary.PartsList[partIndex].Beta > 0.0)
                    {
                        failureModel.Settings.Kind = ReliabilityModel.ModelType.RateMttr;
                    }
                    else
                    {
                        failureModel.Settings.Kind = ReliabilityModel.ModelType.Rate;
                    }
                }
                else if (PartsLibrary.PartsList[partIndex].DataFlag == Part2.FailureDataFlag.Probability)
                {
                    // Probability data: Eta becomes a fixed unavailability.
                    failureModel.Settings.Unavailability = PartsLibrary.PartsList[partIndex].Eta;
                    failureModel.Settings.Kind = ReliabilityModel.ModelType.Fixed;
                }
                // The same SyncHeadless linkage as the FMECA branch, stored on Bounds.
                if (StartupManager.GetCurrentProject().SyncHeadless)
                {
                    failureModel.Bounds.IsEnabled = true;
                    failureModel.Bounds.Scope = ProjectSourceHelper.ProjectScope.PartsLibrary;
                    failureModel.Bounds.Prefix = PartsLibrary.PartsList[partIndex].Id;
                    failureModel.Bounds.Replacement = PartsLibrary.PartsList[partIndex].Caption;
                    failureModel.Bounds.Suffix = PartsLibrary.PartsList[partIndex].Source;
                }
            }
            return slot;
        }
        return slot;
    }

    /// <summary>
    /// Sets a prediction block's component kind and parameters from a part, following the catalogue
    /// chosen in the current application project. It sets the catalogue's default kind and picks
    /// the part field that holds that catalogue's parameter text. A component type whose name
    /// matches the part's category field then replaces the default. Finally it loads the template,
    /// writes base rates and repair time, and applies the comma-separated parameter text.
    /// </summary>
    public static void ApplyPartAttributes(Part2 part, RbdBlock block)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        CodeRegistry.CatalogKind catalog = project.RegistryCatalogKind;
        string text = "";
        // Parameter text by catalogue: Telcordia uses Prefix ([TelcordiaPar]), the three GJB 299
        // variants use Code ([GJBPar]), Plus217 uses Format ([PLU217Par]), Mil217 uses
        // ModifiedDate ([MIL217Par]) and Rdf2000 uses Label ([RDFPar]). Fides and Sn29500 use
        // Summary and Remark, and Nswc takes no text. Any other catalogue leaves both the kind and
        // the text unchanged.
        if (catalog == CodeRegistry.CatalogKind.Telcordia)
        {
            block.Kind = CodeRegistry.ComponentKind.TelcordiaDefault;
            text = part.Prefix;
        }
        else if (catalog == CodeRegistry.CatalogKind.Gjb299B)
        {
            block.Kind = CodeRegistry.ComponentKind.Gjb299BDefault;
            text = part.Code;
        }
        else if (catalog == CodeRegistry.CatalogKind.Gjb299C)
        {
            block.Kind = CodeRegistry.ComponentKind.Gjb299CDefault;
            text = part.Code;
        }
        else if (catalog == CodeRegistry.CatalogKind.Gjb299D)
        {
            block.Kind = CodeRegistry.ComponentKind.Gjb299DDefault;
            text = part.Code;
        }
        else if (catalog == CodeRegistry.CatalogKind.Nswc)
        {
            block.Kind = CodeRegistry.ComponentKind.NswcDefault;
        }
        else if (catalog == CodeRegistry.CatalogKind.Plus217)
        {
            block.Kind = CodeRegistry.ComponentKind.Plus217Default;
            text = part.Format;
        }
        else if (catalog == CodeRegistry.CatalogKind.Mil217)
        {
            block.Kind = CodeRegistry.ComponentKind.Mil217Default;
            text = part.ModifiedDate;
        }
        else if (catalog == CodeRegistry.CatalogKind.Rdf2000)
        {
            block.Kind = CodeRegistry.ComponentKind.Rdf2000Default;
            text = part.Label;
        }
        else if (catalog == CodeRegistry.CatalogKind.Fides)
        {
            block.Kind = CodeRegistry.ComponentKind.FidesDefault;
            text = part.Summary;
        }
        else if (catalog == CodeRegistry.CatalogKind.Sn29500)
        {
            block.Kind = CodeRegistry.ComponentKind.Sn29500Default;
            text = part.Remark;
        }
        // The type name is compared with Tag ([GJBCat]) for GJB, Symbol ([PLU217Cat]), Suffix
        // ([RDFCat]), Title ([TelcordiaCat]) or CreatedDate ([MIL217Cat]), and with Annotation or
        // Comment for Fides and Sn29500. The loop does not stop at a match, so the last matching
        // type wins. Kind is cast from the type's list position, so ComponentKind values follow
        // ComponentTypes order.
        for (int i = 0; i < CodeRegistry.ComponentTypes.Count; i++)
        {
            ScenarioData componentType = CodeRegistry.ComponentTypes[i];
            if ((catalog == CodeRegistry.CatalogKind.Gjb299B && ValueConverter.CompareIgnoreCase(componentType.Name, part.Tag) == 0) || (catalog == CodeRegistry.CatalogKind.Gjb299C && ValueConverter.CompareIgnoreCase(componentType.Name, part.Tag) == 0) || (catalog == CodeRegistry.CatalogKind.Gjb299D && ValueConverter.CompareIgnoreCase(componentType.Name, part.Tag) == 0) || (catalog == CodeRegistry.CatalogKind.Plus217 && ValueConverter.CompareIgnoreCase(componentType.Name, part.Symbol) == 0) || (catalog == CodeRegistry.CatalogKind.Rdf2000 && ValueConverter.CompareIgnoreCase(componentType.Name, part.Suffix) == 0) || (catalog == CodeRegistry.CatalogKind.Telcordia && ValueConverter.CompareIgnoreCase(componentType.Name, part.Title) == 0) || (catalog == CodeRegistry.CatalogKind.Mil217 && ValueConverter.CompareIgnoreCase(componentType.Name, part.CreatedDate) == 0) || (catalog == CodeRegistry.CatalogKind.Fides && ValueConverter.CompareIgnoreCase(componentType.Name, part.Annotation) == 0) || ((catalog == CodeRegistry.CatalogKind.Sn29500 && ValueConverter.CompareIgnoreCase(componentType.Name, part.Comment) == 0)))
            {
                block.Kind = (CodeRegistry.ComponentKind)i;
            }
        }
        // Kind is final before the template loads and before it picks selectedType, so both refer
        // to the same component type.
        block.LoadTemplate();
        double baseRate = part.BaseRate;
        // The part's base rate is written to all ten base-rate parameter slots.
        CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.BaseFailureRate1, baseRate);
        CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.BaseFailureRate2, baseRate);
        CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.BaseFailureRate3, baseRate);
        CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.BaseFailureRate4, baseRate);
        CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.BaseFailureRate5, baseRate);
        CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.BaseFailureRate6, baseRate);
        CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.BaseFailureRate7, baseRate);
        CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.BaseFailureRate8, baseRate);
        CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.BaseFailureRate9, baseRate);
        CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.BaseFailureRate10, baseRate);
        // A repair time is set only when Beta is positive.
        if (part.Beta > 0.0)
        {
            CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.RepairTime, part.Beta);
        }
        ScenarioData selectedType = CodeRegistry.ComponentTypes[(int)block.Kind];
        // Splits text on commas into key=value entries and applies each one to the matching
        // parameter of the selected type. For example, Quality=2,Stress=0.5 gives the entries
        // (Quality, 2) and (Stress, 0.5). The extra pass at j == length closes the last entry, so
        // text without commas is one entry and empty text is one empty entry.
        int length = text.Length;
        int start = 0;
        for (int j = 0; j < length + 1; j++)
        {
            // j == length is tested first, so Substring is never called past the end.
            if (j == length || text.Substring(j, 1) == ",")
            {
                string entry = text.Substring(start, j - start);
                entry.Trim();
                int entryLength = entry.Length;
                string key = entry;
                string value = "";
                for (int k = 0; k < entryLength; k++)
                {
                    // The key before '=' and the value after it are trimmed. An entry without '='
                    // becomes a key with an empty value, and so does one whose '=' is its last
                    // character.
                    if (entry.Substring(k, 1) == "=")
                    {
                        key = key.Substring(0, k).Trim();
                        if (k < entryLength - 1)
                        {
                            value = entry.Substring(k + 1).Trim();
                        }
                    }
                }
                // Each of the type's parameter names is compared with the key; block.Entries is
                // addressed by the same position l as the type's Indices list.
                for (int l = 0; l < selectedType.Indices.Count; l++)
                {
                    ScenarioSummary parameter = CodeRegistry.Parameters[selectedType.Indices[l]];
                    if (ValueConverter.CompareIgnoreCase(parameter.Name, key) == 0)
                    {
                        // First-stage parameters store an integer level and second-stage
                        // parameters a double weight. Third-stage parameters store the index of
                        // the choice whose title matches the value; no match leaves the entry
                        // unchanged.
                        if (parameter.CurrentStage == ScenarioSummary.Stage.First)
                        {
                            block.Entries[l].Level = ValueConverter.ParseInt(value);
                        }
                        else if (parameter.CurrentStage == ScenarioSummary.Stage.Second)
                        {
                            block.Entries[l].Weight = ValueConverter.ParseDouble(value);
                        }
                        else if (parameter.CurrentStage == ScenarioSummary.Stage.Third)
                        {
                            for (int m = 0; m < parameter.Selections.Count; m++)
                            {
                                LabelPair choice = CodeRegistry.Choices[parameter.Selections[m]];
                                if (ValueConverter.CompareIgnoreCase(choice.Title, value) == 0)
                                {
                                    block.Entries[l].Level = parameter.Selections[m];
                                }
                            }
                        }
                    }
                }
                // The next entry starts just after the comma.
                start = j + 1;
            }
        }
    }

    /// <summary>
    /// Counts PartColumn members through the enum's defined values, 17 in all.
    /// </summary>
    public static int CountPartColumns()
    {
        return System.Enum.GetValues(typeof(PartsLibrary.PartColumn)).Length;
    }

    /// <summary>
    /// Translated header for a column. Every PartColumn member has a title, so the empty string is
    /// returned only for values outside the enum.
    /// </summary>
    public static string GetColumnTitle(PartsLibrary.PartColumn column)
    {
        string result;
        if (column == PartsLibrary.PartColumn.Description)
        {
            result = Translator.Translate("Description");
        }
        else if (column == PartsLibrary.PartColumn.Environment)
        {
            result = Translator.Translate("Environment");
        }
        else if (column == PartsLibrary.PartColumn.FailureDataFormat)
        {
            result = Translator.Translate("Failure data format");
        }
        else if (column == PartsLibrary.PartColumn.FailureDataType)
        {
            result = Translator.Translate("Failure data type");
        }
        else if (column == PartsLibrary.PartColumn.FailureDataValue)
        {
            result = Translator.Translate("Failure data value");
        }
        else if (column == PartsLibrary.PartColumn.FailureRate)
        {
            result = Translator.Translate("Failure rate");
        }
        else if (column == PartsLibrary.PartColumn.Id)
        {
            result = Translator.Translate("ID");
        }
        else if (column == PartsLibrary.PartColumn.Packaging)
        {
            result = Translator.Translate("Packaging");
        }
        else if (column == PartsLibrary.PartColumn.Quality)
        {
            result = Translator.Translate("Quality");
        }
        else if (column == PartsLibrary.PartColumn.RatedPower)
        {
            result = Translator.Translate("Rated power");
        }
        else if (column == PartsLibrary.PartColumn.RatedVoltage)
        {
            result = Translator.Translate("Rated voltage");
        }
        else if (column == PartsLibrary.PartColumn.SourceCategoryColumn)
        {
            result = Translator.Translate("Source category");
        }
        else if (column == PartsLibrary.PartColumn.SourceReference)
        {
            result = Translator.Translate("Source reference");
        }
        else if (column == PartsLibrary.PartColumn.Type)
        {
            result = Translator.Translate("Type");
        }
        else if (column == PartsLibrary.PartColumn.Unavailability)
        {
            result = Translator.Translate("Unavailability");
        }
        else if (column == PartsLibrary.PartColumn.Mttr)
        {
            result = Translator.Translate("MTTR");
        }
        else if (column == PartsLibrary.PartColumn.Vendor)
        {
            result = Translator.Translate("Vendor");
        }
        else
        {
            result = "";
        }
        return result;
    }

    /// <summary>
    /// Counts SourceCategory members, 4 in all; ParseSourceCategory loops up to this count.
    /// </summary>
    public static int CountSourceCategories()
    {
        return System.Enum.GetValues(typeof(PartsLibrary.SourceCategory)).Length;
    }

    /// <summary>
    /// Code stored in the database's SourceCat and Category columns. The same four strings also
    /// appear literally in the group query, the import statements and the delete statements, so
    /// those must stay in step with this mapping.
    /// </summary>
    public static string GetSourceCategoryCode(PartsLibrary.SourceCategory sourceCategory)
    {
        string result;
        if (sourceCategory == PartsLibrary.SourceCategory.Electronic)
        {
            result = "ELECTRONIC";
        }
        else if (sourceCategory == PartsLibrary.SourceCategory.Iaea)
        {
            result = "IAEA";
        }
        else if (sourceCategory == PartsLibrary.SourceCategory.Nprd)
        {
            result = "NPRD";
        }
        else if (sourceCategory == PartsLibrary.SourceCategory.User)
        {
            result = "USER";
        }
        else
        {
            result = "";
        }
        return result;
    }

    /// <summary>
    /// Translated display name for a category; the SQL built in this class uses
    /// GetSourceCategoryCode instead.
    /// </summary>
    public static string GetSourceCategoryTitle(PartsLibrary.SourceCategory sourceCategory)
    {
        string result;
        if (sourceCategory == PartsLibrary.SourceCategory.Electronic)
        {
            result = Translator.Translate("Electronic Parts");
        }
        else if (sourceCategory == PartsLibrary.SourceCategory.Iaea)
        {
            result = Translator.Translate("IAEA");
        }
        else if (sourceCategory == PartsLibrary.SourceCategory.Nprd)
        {
            result = Translator.Translate("NPRD");
        }
        else if (sourceCategory == PartsLibrary.SourceCategory.User)
        {
            result = Translator.Translate("User Parts");
        }
        else
        {
            result = "";
        }
        return result;
    }

    /// <summary>
    /// True for the nine columns BuildPartsWhereClause can filter on. The rate, unavailability,
    /// MTTR, rated voltage and power, and failure-data columns are not searchable.
    /// </summary>
    public static bool IsColumnSearchable(PartsLibrary.PartColumn column)
    {
        bool result;
        if (column == PartsLibrary.PartColumn.Description)
        {
            result = true;
        }
        else if (column == PartsLibrary.PartColumn.Environment)
        {
            result = true;
        }
        else if (column == PartsLibrary.PartColumn.Id)
        {
            result = true;
        }
        else if (column == PartsLibrary.PartColumn.Packaging)
        {
            result = true;
        }
        else if (column == PartsLibrary.PartColumn.Quality)
        {
            result = true;
        }
        else if (column == PartsLibrary.PartColumn.SourceCategoryColumn)
        {
            result = true;
        }
        else if (column == PartsLibrary.PartColumn.SourceReference)
        {
            result = true;
        }
        else if (column == PartsLibrary.PartColumn.Type)
        {
            result = true;
        }
        else if (column == PartsLibrary.PartColumn.Vendor)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Maps a stored code back to its category by trying each member in numeric order. An unknown
    /// or empty code falls back to Electronic, so a group with an unrecognised Category is treated
    /// as Electronic.
    /// </summary>
    public static PartsLibrary.SourceCategory ParseSourceCategory(string code)
    {
        PartsLibrary.SourceCategory result;
        for (int i = 0; i < PartsLibrary.CountSourceCategories(); i++)
        {
            PartsLibrary.SourceCategory category = (PartsLibrary.SourceCategory)i;
            if (ValueConverter.CompareIgnoreCase(code, PartsLibrary.GetSourceCategoryCode(category)) == 0)
            {
                result = category;
                return result;
            }
        }
        result = PartsLibrary.SourceCategory.Electronic;
        return result;
    }

    /// <summary>
    /// Asks for a CSV file and returns a reader on it. It returns null if the user cancels, the
    /// file has vanished or it cannot be opened, and in the last two cases the user is told why.
    /// The caller owns the reader and must close it.
    /// </summary>
    public static System.IO.StreamReader ShowOpenCsvDialog()
    {
        // The dialog opens in the cached import/export folder with the CSV filter selected.
        System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
        openFileDialog.InitialDirectory = StartupSettings.CachedImportExportFileLocation;
        openFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
        openFileDialog.FilterIndex = 1;
        openFileDialog.RestoreDirectory = true;
        openFileDialog.CheckFileExists = true;
        System.IO.StreamReader result;
        if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        {
            result = null;
        }
        else
        {
            // The chosen folder is remembered before the file is opened, so it is kept even when
            // opening fails.
            StartupSettings.CachedImportExportFileLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedImportExportFileLocation, openFileDialog.FileName);
            string fileName = openFileDialog.FileName;
            System.IO.StreamReader streamReader = null;
            try
            {
                if (!System.IO.File.Exists(fileName))
                {
                    MessageHelper.ShowMessage(Translator.Translate("Could not locate file"), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                    result = null;
                    return result;
                }
                streamReader = new System.IO.StreamReader(fileName);
            }
            catch (System.Exception ex)
            {
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error opening file"), ex, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                result = null;
                return result;
            }
            result = streamReader;
        }
        return result;
    }

    /// <summary>
    /// Imports part groups from a CSV file into the local PartGroups table as USER groups, or
    /// returns the enterprise service's result. The first line must be a header naming an ID
    /// column; PARENTGROUP and DESCRIPTION are optional. Each data line updates the USER group with
    /// that ID, or inserts it when none exists, and the import stops at the first line that fails.
    /// </summary>
    public static bool ImportPartGroupsFromCsv()
    {
        bool result;
        if (ModuleLicense.GetLicenseLevel1() != ModuleLicense.LicenseLevel.Restricted && !StartupSettings.Settings.enterpriseUseLocalPartsLibrary)
        {
            result = EnterpriseProjectService.ImportPartGroups();
        }
        else
        {
            StartupManager.GetCurrentProject();
            if (!PartsLibrary.OpenConnection())
            {
                MessageHelper.ShowMessage(Translator.Translate("Could not connect to database"), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                result = false;
            }
            else
            {
                // The connection is opened before the file dialog; a cancelled dialog returns
                // false.
                System.IO.StreamReader streamReader = PartsLibrary.ShowOpenCsvDialog();
                if (streamReader == null)
                {
                    result = false;
                }
                else
                {
                    // The template is used here only to split CSV lines into column values.
                    ReliabilityWorkbench.ImportExportTemplate importExportTemplate = new ReliabilityWorkbench.ImportExportTemplate(ReliabilityWorkbench.ImportExportTemplate.ImportExportMode.IMPORT);
                    importExportTemplate.databaseType = ReliabilityWorkbench.ImportExportTemplate.DatabaseType.TEXTFILECSV;
                    string text = "";
                    try
                    {
                        text = streamReader.ReadLine();
                    }
                    catch (System.Exception)
                    {
                        text = null;
                    }
                    // An empty file, or a header line that cannot be read, ends the import with a
                    // message.
                    if (text == null)
                    {
                        MessageHelper.ShowMessage(Translator.Translate("Unexpected end of file"), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                        PartsLibrary.CloseConnection();
                        streamReader.Close();
                        result = false;
                    }
                    else
                    {
                        string[] textFileColumnValues = importExportTemplate.GetTextFileColumnValues(text);
                        int idColumn = -1;
                        int parentColumn = -1;
                        int descriptionColumn = -1;
                        // Header names are matched to find each column's position; if a name
                        // appears twice, the later column wins.
                        for (int i = 0; i < textFileColumnValues.Length; i++)
                        {
                            if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "ID") == 0)
                            {
                                idColumn = i;
                            }
                            else if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "PARENTGROUP") == 0)
                            {
                                parentColumn = i;
                            }
                            else if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "DESCRIPTION") == 0)
                            {
                                descriptionColumn = i;
                            }
                        }
                        result = false;
                        if (idColumn == -1)
                        {
                            MessageHelper.ShowMessage(Translator.Translate("ID column not specified"), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        else
                        {
                            result = true;
                            for (int line = 1; line < 5000000; line++)
                            {
                                try
                                {
                                    text = streamReader.ReadLine();
                                }
                                catch (System.Exception)
                                {
                                    int lineNumber = line + 1;
                                    MessageHelper.ShowMessage(Translator.Translate("Error reading line") + " " + lineNumber.ToString(), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                                    result = false;
                                    break;
                                }
                                if (text == null)
                                {
                                    break;
                                }
                                textFileColumnValues = importExportTemplate.GetTextFileColumnValues(text);
                                PartGroup2 group = new PartGroup2();
                                // A row shorter than the header leaves the missing fields at their
                                // PartGroup2 defaults.
                                if (idColumn != -1 && idColumn < textFileColumnValues.Length)
                                {
                                    group.Name = textFileColumnValues[idColumn];
                                }
                                if (descriptionColumn != -1 && descriptionColumn < textFileColumnValues.Length)
                                {
                                    group.Text = textFileColumnValues[descriptionColumn];
                                }
                                if (parentColumn != -1 && parentColumn < textFileColumnValues.Length)
                                {
                                    group.Id = textFileColumnValues[parentColumn];
                                }
                                // A group without a parent is placed under USER. Id is therefore
                                // never empty from here on, so the SET list below always starts
                                // with ParentGroup and never with a stray comma.
                                if (group.Id.Length == 0)
                                {
                                    group.Id = "USER";
                                }
                                group.Name.Trim();
                                group.Text.Trim();
                                group.Id.Trim();
                                // Lines with an empty ID are skipped and do not count as errors.
                                if (group.Name.Length > 0)
                                {
                                    try
                                    {
                                        string columns = "ID, Category";
                                        // New groups are always created with Category USER.
                                        string values = "'" + PartsLibrary.EscapeSqlText(group.Name) + "', 'USER'";
                                        string updates = "";
                                        if (group.Id.Length > 0)
                                        {
                                            columns += ", ParentGroup";
                                            values = values + ", '" + PartsLibrary.EscapeSqlText(group.Id) + "'";
                                            updates = updates + "ParentGroup='" + PartsLibrary.EscapeSqlText(group.Id) + "'";
                                        }
                                        if (group.Text.Length > 0)
                                        {
                                            columns += ", Description";
                                            values = values + ", '" + PartsLibrary.EscapeSqlText(group.Text) + "'";
                                            updates = updates + ", Description='" + PartsLibrary.EscapeSqlText(group.Text) + "'";
                                        }
                                        // For ID R1 with no parent or description, this gives
                                        // UPDATE [PartGroups] SET ParentGroup='USER' WHERE ID='R1'
                                        // AND Category='USER'. If nothing changes, it then runs
                                        // INSERT INTO [PartGroups] (ID, Category, ParentGroup)
                                        // VALUES ('R1', 'USER', 'USER').
                                        string updateText = string.Concat(new string[]
                                        {
                                            "UPDATE [PartGroups] SET ",
                                            updates,
                                            " WHERE ID='",
                                            PartsLibrary.EscapeSqlText(group.Name),
                                            "' AND Category='USER'"
                                        });
                                        string insertText = string.Concat(new string[]
                                        {
                                            "INSERT INTO [PartGroups] (",
                                            columns,
                                            ") VALUES (",
                                            values,
                                            ")"
                                        });
                                        // Update first, then insert when no USER row with this ID
                                        // exists. Anything other than exactly one affected row
                                        // stops the import with false, for example an update that
                                        // matched duplicate IDs. No transaction is used, so lines
                                        // already written stay written.
                                        System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand(updateText, PartsLibrary.partsConnection);
                                        int rowCount = sqlCommand.ExecuteNonQuery();
                                        if (rowCount == 0)
                                        {
                                            sqlCommand = new System.Data.SqlClient.SqlCommand(insertText, PartsLibrary.partsConnection);
                                            rowCount = sqlCommand.ExecuteNonQuery();
                                        }
                                        if (rowCount != 1)
                                        {
                                            int lineNumber = line + 1;
                                            MessageHelper.ShowMessage(Translator.Translate("Error inserting line") + " " + lineNumber.ToString(), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                                            result = false;
                                            break;
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        int lineNumber = line + 1;
                                        ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error inserting line") + " " + lineNumber.ToString(), ex, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        result = false;
                                        break;
                                    }
                                }
                            }
                        }
                        // Once the header has been read, the connection and the file are closed on
                        // every path.
                        PartsLibrary.CloseConnection();
                        streamReader.Close();
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Imports parts from a CSV file into the local Parts table as USER parts, or returns the
    /// enterprise service's result. The header must name ID, GROUP and FDATATYPE; DESCRIPTION,
    /// SOURCEREF, ENVIRONMENT, TYPE, VENDOR, FRATE, UNAVAILABILITY and MTTR are optional. Each line
    /// upserts one part the same way ImportPartGroupsFromCsv upserts groups, with the same line
    /// numbering and stop-on-first-failure rule.
    /// </summary>
    public static bool ImportPartsFromCsv()
    {
        bool result;
        if (ModuleLicense.GetLicenseLevel1() != ModuleLicense.LicenseLevel.Restricted && !StartupSettings.Settings.enterpriseUseLocalPartsLibrary)
        {
            result = EnterpriseProjectService.ImportParts();
        }
        else
        {
            StartupManager.GetCurrentProject();
            if (!PartsLibrary.OpenConnection())
            {
                MessageHelper.ShowMessage(Translator.Translate("Could not connect to database"), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                result = false;
            }
            else
            {
                System.IO.StreamReader streamReader = PartsLibrary.ShowOpenCsvDialog();
                if (streamReader == null)
                {
                    result = false;
                }
                else
                {
                    ReliabilityWorkbench.ImportExportTemplate importExportTemplate = new ReliabilityWorkbench.ImportExportTemplate(ReliabilityWorkbench.ImportExportTemplate.ImportExportMode.IMPORT);
                    importExportTemplate.databaseType = ReliabilityWorkbench.ImportExportTemplate.DatabaseType.TEXTFILECSV;
                    string text = "";
                    try
                    {
                        text = streamReader.ReadLine();
                    }
                    catch (System.Exception)
                    {
                        text = null;
                    }
                    if (text == null)
                    {
                        MessageHelper.ShowMessage(Translator.Translate("Unexpected end of file"), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                        PartsLibrary.CloseConnection();
                        streamReader.Close();
                        result = false;
                    }
                    else
                    {
                        string[] textFileColumnValues = importExportTemplate.GetTextFileColumnValues(text);
                        int idColumn = -1;
                        int groupColumn = -1;
                        int descriptionColumn = -1;
                        int sourceRefColumn = -1;
                        int environmentColumn = -1;
                        int typeColumn = -1;
                        int vendorColumn = -1;
                        int dataTypeColumn = -1;
                        int rateColumn = -1;
                        int unavailabilityColumn = -1;
                        int mttrColumn = -1;
                        for (int i = 0; i < textFileColumnValues.Length; i++)
                        {
                            if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "ID") == 0)
                            {
                                idColumn = i;
                            }
                            else if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "GROUP") == 0)
                            {
                                groupColumn = i;
                            }
                            else if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "DESCRIPTION") == 0)
                            {
                                descriptionColumn = i;
                            }
                            else if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "SOURCEREF") == 0)
                            {
                                sourceRefColumn = i;
                            }
                            else if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "ENVIRONMENT") == 0)
                            {
                                environmentColumn = i;
                            }
                            else if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "TYPE") == 0)
                            {
                                typeColumn = i;
                            }
                            else if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "VENDOR") == 0)
                            {
                                vendorColumn = i;
                            }
                            else if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "FDATATYPE") == 0)
                            {
                                dataTypeColumn = i;
                            }
                            else if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "FRATE") == 0)
                            {
                                rateColumn = i;
                            }
                            else if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "UNAVAILABILITY") == 0)
                            {
                                unavailabilityColumn = i;
                            }
                            else if (ValueConverter.CompareIgnoreCase(textFileColumnValues[i], "MTTR") == 0)
                            {
                                mttrColumn = i;
                            }
                        }
                        result = false;
                        // The three required columns are checked in order, and only the first
                        // missing one is reported.
                        if (idColumn == -1)
                        {
                            MessageHelper.ShowMessage(Translator.Translate("ID column not specified"), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        else if (groupColumn == -1)
                        {
                            MessageHelper.ShowMessage(Translator.Translate("GROUP column not specified"), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        else if (dataTypeColumn == -1)
                        {
                            MessageHelper.ShowMessage(Translator.Translate("FDATATYPE column not specified"), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        else
                        {
                            result = true;
                            for (int line = 1; line < 5000000; line++)
                            {
                                try
                                {
                                    text = streamReader.ReadLine();
                                }
                                catch (System.Exception)
                                {
                                    int lineNumber = line + 1;
                                    MessageHelper.ShowMessage(Translator.Translate("Error reading line") + " " + lineNumber.ToString(), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                                    result = false;
                                    break;
                                }
                                if (text == null)
                                {
                                    break;
                                }
                                textFileColumnValues = importExportTemplate.GetTextFileColumnValues(text);
                                // CSV values go into the same Part2 fields that ReadPartRecord
                                // fills from the matching database columns. GROUP is the
                                // exception: it goes into Description, which the statements below
                                // write to [Group].
                                Part2 part = new Part2();
                                if (idColumn != -1 && idColumn < textFileColumnValues.Length)
                                {
                                    part.Id = textFileColumnValues[idColumn];
                                }
                                if (descriptionColumn != -1 && descriptionColumn < textFileColumnValues.Length)
                                {
                                    part.Caption = textFileColumnValues[descriptionColumn];
                                }
                                if (groupColumn != -1 && groupColumn < textFileColumnValues.Length)
                                {
                                    part.Description = textFileColumnValues[groupColumn];
                                }
                                if (sourceRefColumn != -1 && sourceRefColumn < textFileColumnValues.Length)
                                {
                                    part.Formula = textFileColumnValues[sourceRefColumn];
                                }
                                if (environmentColumn != -1 && environmentColumn < textFileColumnValues.Length)
                                {
                                    part.Owner = textFileColumnValues[environmentColumn];
                                }
                                if (typeColumn != -1 && typeColumn < textFileColumnValues.Length)
                                {
                                    part.Reference = textFileColumnValues[typeColumn];
                                }
                                if (vendorColumn != -1 && vendorColumn < textFileColumnValues.Length)
                                {
                                    part.Unit = textFileColumnValues[vendorColumn];
                                }
                                if (dataTypeColumn != -1 && dataTypeColumn < textFileColumnValues.Length)
                                {
                                    // FDATATYPE 1 means probability data, and any other text,
                                    // including empty, means a failure rate, matching how
                                    // ReadPartRecord decodes [FDataType].
                                    if (ValueConverter.CompareIgnoreCase(textFileColumnValues[dataTypeColumn].Trim(), "1") == 0)
                                    {
                                        part.DataFlag = Part2.FailureDataFlag.Probability;
                                    }
                                    else
                                    {
                                        part.DataFlag = Part2.FailureDataFlag.FailureRate;
                                    }
                                }
                                if (rateColumn != -1 && rateColumn < textFileColumnValues.Length)
                                {
                                    // Numbers are parsed by ValueConverter.ParseDouble. Absent
                                    // columns leave the Part2 defaults, and those defaults are
                                    // still written below.
                                    part.BaseRate = ValueConverter.ParseDouble(textFileColumnValues[rateColumn]);
                                }
                                if (unavailabilityColumn != -1 && unavailabilityColumn < textFileColumnValues.Length)
                                {
                                    part.Eta = ValueConverter.ParseDouble(textFileColumnValues[unavailabilityColumn]);
                                }
                                if (mttrColumn != -1 && mttrColumn < textFileColumnValues.Length)
                                {
                                    part.Beta = ValueConverter.ParseDouble(textFileColumnValues[mttrColumn]);
                                }
                                // A part without a group goes into USER, so [Group] is always in
                                // the statement and the SET list starts with it.
                                if (part.Description.Length == 0)
                                {
                                    part.Description = "USER";
                                }
                                part.Id.Trim();
                                part.Caption.Trim();
                                part.Description.Trim();
                                part.Formula.Trim();
                                part.Owner.Trim();
                                part.Reference.Trim();
                                part.Unit.Trim();
                                if (part.Id.Length > 0)
                                {
                                    try
                                    {
                                        // Text columns are added only when non-empty, so an update
                                        // keeps the stored value for fields the file leaves blank.
                                        // The four numeric columns are always written, unquoted,
                                        // through FormatInteger and FormatNumber.
                                        string columns = "ID, SourceCat";
                                        string values = "'" + PartsLibrary.EscapeSqlText(part.Id) + "', 'USER'";
                                        string updates = "";
                                        if (part.Description.Length > 0)
                                        {
                                            columns += ", [Group]";
                                            values = values + ", '" + PartsLibrary.EscapeSqlText(part.Description) + "'";
                                            updates = updates + "[Group]='" + PartsLibrary.EscapeSqlText(part.Description) + "'";
                                        }
                                        if (part.Caption.Length > 0)
                                        {
                                            columns += ", Description";
                                            values = values + ", '" + PartsLibrary.EscapeSqlText(part.Caption) + "'";
                                            updates = updates + ", Description='" + PartsLibrary.EscapeSqlText(part.Caption) + "'";
                                        }
                                        if (part.Formula.Length > 0)
                                        {
                                            columns += ", SourceRef";
                                            values = values + ", '" + PartsLibrary.EscapeSqlText(part.Formula) + "'";
                                            updates = updates + ", SourceRef='" + PartsLibrary.EscapeSqlText(part.Formula) + "'";
                                        }
                                        if (part.Owner.Length > 0)
                                        {
                                            columns += ", Environment";
                                            values = values + ", '" + PartsLibrary.EscapeSqlText(part.Owner) + "'";
                                            updates = updates + ", Environment='" + PartsLibrary.EscapeSqlText(part.Owner) + "'";
                                        }
                                        if (part.Reference.Length > 0)
                                        {
                                            columns += ", Type";
                                            values = values + ", '" + PartsLibrary.EscapeSqlText(part.Reference) + "'";
                                            updates = updates + ", Type='" + PartsLibrary.EscapeSqlText(part.Reference) + "'";
                                        }
                                        if (part.Unit.Length > 0)
                                        {
                                            columns += ", Vendor";
                                            values = values + ", '" + PartsLibrary.EscapeSqlText(part.Unit) + "'";
                                            updates = updates + ", Vendor='" + PartsLibrary.EscapeSqlText(part.Unit) + "'";
                                        }
                                        // FDataType is written as the integer value of DataFlag.
                                        updates += ", FDataType=";
                                        updates += ValueConverter.FormatInteger((int)part.DataFlag);
                                        updates += ", FRate=";
                                        updates += ValueConverter.FormatNumber(part.BaseRate);
                                        updates += ", Unavailability=";
                                        updates += ValueConverter.FormatNumber(part.Eta);
                                        updates += ", Mttr=";
                                        updates += ValueConverter.FormatNumber(part.Beta);
                                        columns += ", FDataType, FRate, Unavailability, Mttr";
                                        values = string.Concat(new string[]
                                        {
                                            values,
                                            ", ",
                                            ValueConverter.FormatInteger((int)part.DataFlag),
                                            ", ",
                                            ValueConverter.FormatNumber(part.BaseRate),
                                            ", ",
                                            ValueConverter.FormatNumber(part.Eta),
                                            ", ",
                                            ValueConverter.FormatNumber(part.Beta)
                                        });
                                        // Only rows with SourceCat USER are updated. A library
                                        // part with the same ID is left alone, and an insert is
                                        // tried instead.
                                        string updateText = string.Concat(new string[]
                                        {
                                            "UPDATE [Parts] SET ",
                                            updates,
                                            " WHERE ID='",
                                            PartsLibrary.EscapeSqlText(part.Id),
                                            "' AND SourceCat='USER'"
                                        });
                                        string insertText = string.Concat(new string[]
                                        {
                                            "INSERT INTO [Parts] (",
                                            columns,
                                            ") VALUES (",
                                            values,
                                            ")"
                                        });
                                        System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand(updateText, PartsLibrary.partsConnection);
                                        int rowCount = sqlCommand.ExecuteNonQuery();
                                        if (rowCount == 0)
                                        {
                                            sqlCommand = new System.Data.SqlClient.SqlCommand(insertText, PartsLibrary.partsConnection);
                                            rowCount = sqlCommand.ExecuteNonQuery();
                                        }
                                        // As in the group import, anything but exactly one
                                        // affected row stops the import.
                                        if (rowCount != 1)
                                        {
                                            int lineNumber = line + 1;
                                            MessageHelper.ShowMessage(Translator.Translate("Error inserting line") + " " + lineNumber.ToString(), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                                            result = false;
                                            break;
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        int lineNumber = line + 1;
                                        ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error inserting line") + " " + lineNumber.ToString(), ex, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        result = false;
                                        break;
                                    }
                                }
                            }
                        }
                        PartsLibrary.CloseConnection();
                        streamReader.Close();
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Removes user data from the local database or through the enterprise service. It deletes
    /// parts whose SourceCat is USER, and USER groups except those whose ParentGroup is SYSTEM.
    /// Parts go first; if either statement throws, the rest is skipped, the user is told and false
    /// is returned.
    /// </summary>
    public static bool DeleteUserEntries(bool deleteGroups, bool deleteParts)
    {
        bool result;
        if (ModuleLicense.GetLicenseLevel1() != ModuleLicense.LicenseLevel.Restricted && !StartupSettings.Settings.enterpriseUseLocalPartsLibrary)
        {
            result = EnterpriseProjectService.DeleteUserData(deleteGroups, deleteParts);
        }
        else
        {
            StartupManager.GetCurrentProject();
            if (!PartsLibrary.OpenConnection())
            {
                MessageHelper.ShowMessage(Translator.Translate("Could not connect to database"), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                result = false;
            }
            else
            {
                bool deleted = true;
                try
                {
                    if (deleteParts)
                    {
                        string cmdText = "DELETE FROM [Parts] WHERE SourceCat LIKE 'USER'";
                        System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand(cmdText, PartsLibrary.partsConnection);
                        sqlCommand.ExecuteNonQuery();
                    }
                    if (deleteGroups)
                    {
                        // Under SQL's NULL rules, a USER group with a NULL ParentGroup fails the
                        // NOT LIKE test and is kept.
                        string cmdText2 = "DELETE FROM [PartGroups] WHERE (Category LIKE 'USER' AND ParentGroup NOT LIKE 'SYSTEM')";
                        System.Data.SqlClient.SqlCommand sqlCommand2 = new System.Data.SqlClient.SqlCommand(cmdText2, PartsLibrary.partsConnection);
                        sqlCommand2.ExecuteNonQuery();
                    }
                }
                catch (System.Exception)
                {
                    MessageHelper.ShowMessage(Translator.Translate("Error deleting rows"), Translator.Translate("Message"), System.Windows.Forms.MessageBoxButtons.OK);
                    deleted = false;
                }
                PartsLibrary.CloseConnection();
                result = deleted;
            }
        }
        return result;
    }

    /// <summary>
    /// Shows the part picker. A cancelled dialog yields a new empty Part2 rather than null, so the
    /// result can be dereferenced without a null check.
    /// </summary>
    public static Part2 SelectPartFromDialog()
    {
        PartsSelectionForm partsSelectionForm = new PartsSelectionForm();
        Part2 result;
        if (partsSelectionForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            result = partsSelectionForm.SelectedPart;
        }
        else
        {
            result = new Part2();
        }
        return result;
    }

    /// <summary>
    /// Caption such as Top 1000 parts, with (restricted) appended in demo builds, where queries are
    /// capped at two rows.
    /// </summary>
    public static string GetResultsSummary(int count)
    {
        LicenseManager.IsDemoVersion();
        string text = string.Concat(new string[]
        {
            Translator.Translate("Top"),
            " ",
            count.ToString(),
            " ",
            Translator.Translate("parts")
        });
        if (LicenseManager.IsDemoVersion())
        {
            text = text + " (" + Translator.Translate("restricted") + ")";
        }
        return text;
    }

    /// <summary>
    /// Loads the library the first time the Parts_Library view is active. The flag is set whether
    /// or not loading worked, so this method does not retry.
    /// </summary>
    public static void EnsurePartsLoaded()
    {
        if (!PartsLibrary.PartsLoaded && ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Parts_Library)
        {
            PartsLibrary.LoadPartsLibrary();
            PartsLibrary.PartsLoaded = true;
        }
    }

    /// <summary>
    /// A wait cursor and status text bracket the load. Groups load first, then the tree is built,
    /// then the part list for the tree's selection. Each step runs only if the one before
    /// succeeded, and ChangeNotifier fires only after the parts load.
    /// </summary>
    public static void LoadPartsLibrary()
    {
        CursorManager.SetWaitCursors();
        StatusDisplay.SetStatus(Translator.Translate("Loading parts"));
        if (PartsLibrary.LoadPartGroups())
        {
            TreeViewBuilder.LoadLibraryTree();
            if (PartsLibrary.RefreshPartsList())
            {
                ChangeNotifier.Notify();
            }
        }
        StatusDisplay.SetStatus("");
        CursorManager.ResetCursors();
    }

    /// <summary>
    /// Splits tab-separated text into alternating key and value tokens and pairs them. For example,
    /// Open\t0.4\tShort\t0.6 gives (Open, 0.4) and (Short, 0.6). A trailing key with no value is
    /// dropped, and empty text gives an empty list.
    /// </summary>
    public static System.Collections.Generic.List<FailureModeEntry> ParseFailureModes(string text)
    {
        System.Collections.Generic.List<FailureModeEntry> list = new System.Collections.Generic.List<FailureModeEntry>();
        bool haveKey = false;
        string key = "";
        int start = 0;
        for (int i = 0; i < text.Length; i++)
        {
            if (text.Substring(i, 1) != "\t")
            {
                // A token ends at a non-tab character followed by a tab or by the end of the text;
                // it begins at the saved start index.
                if (i == text.Length - 1 || (i < text.Length - 1 && text.Substring(i + 1, 1) == "\t"))
                {
                    int length = i - start + 1;
                    if (haveKey)
                    {
                        FailureModeEntry entry = new FailureModeEntry();
                        if (length > 0)
                        {
                            entry.Value = ValueConverter.ParseDouble(text.Substring(start, i - start + 1));
                        }
                        entry.Key = key;
                        list.Add(entry);
                        haveKey = false;
                        // start jumps two characters past the token's last character, over exactly
                        // one tab, so tokens are expected to be separated by single tabs.
                        start = i + 2;
                    }
                    else
                    {
                        key = text.Substring(start, i - start + 1);
                        haveKey = true;
                        start = i + 2;
                    }
                }
            }
        }
        return list;
    }
}
