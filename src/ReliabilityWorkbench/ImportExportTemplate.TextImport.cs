/*
 * Turns external data into DataSet tables for import: it opens Access or SQL Server connections
 * (an ADOX catalog or a "Tables" schema list), splits lines of fixed-width, comma, tab or
 * user-delimited text files into string fields, and reads clipboard rows through
 * GetClipboardRowStrings. The instance fields databaseType, databaseName, the SQL Server login
 * settings, columnNamesInFirstRow and the fixed column positions set how every method behaves, so
 * they must be set before any call. Column types are guessed from the first few rows by
 * GetValueType and a widening rule. The populate methods match each external column to an
 * application column by header name and convert every value to the type that column's settings
 * choose.
 */
namespace ReliabilityWorkbench
{
    using ADODB;
    using ADOX;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.IO;

    public partial class ImportExportTemplate
    {
        /// <summary>
        /// Returns a catalog whose ActiveConnection is already open, or null with the reason in
        /// exceptionMessage. For ACCESS with createIfNotExists set, a missing file is first created
        /// as a new database. Database types other than ACCESS and SQLSERVER get null with an empty
        /// message, and so does ACCESS with an empty databaseName. The caller owns the open
        /// connection and can close it with CloseADOXCatalog.
        /// </summary>
        public Catalog GetADOXCatalog(bool createIfNotExists)
        {
            // Cleared first, so an empty message after a call always belongs to that call, whether
            // it returned a catalog or null.
            this.exceptionMessage = "";
            Catalog catalog = null;
            if ((this.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER) && (this.sqlServerName.Length == 0))
            {
                this.exceptionMessage = Translator.Translate("Server not specified");
                return null;
            }
            if ((this.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER) && (this.sqlDatabaseName.Length == 0))
            {
                this.exceptionMessage = Translator.Translate("Database not specified - login and select database");
                return null;
            }
            try
            {
                bool createDatabase = false;
                if (this.databaseType == ImportExportTemplate.DatabaseType.ACCESS)
                {
                    // createDatabase is set only when the file is absent; an existing file is
                    // opened as it is and never recreated.
                    if (createIfNotExists && !File.Exists(this.databaseName))
                    {
                        createDatabase = true;
                    }
                }
                if ((this.databaseType == ImportExportTemplate.DatabaseType.ACCESS) && (this.databaseName.Length > 0))
                {
                    // Connection failures land in the catch below.
                    catalog = new Catalog();
                    if (createDatabase)
                    {
                        // Catalog.Create builds the empty database file; the separate Connection
                        // below then opens that same file and becomes the catalog's active
                        // connection.
                        catalog.Create("Provider=" + this.GetProvider() + "; Data Source=" + this.databaseName);
                    }
                    Connection adoConnection = new Connection();
                    // The empty user and password and the -1 options argument leave the open
                    // options unspecified; the Access file is opened without credentials.
                    adoConnection.Open("Provider=" + this.GetProvider() + "; Data Source=" + this.databaseName, "", "", -1);
                    catalog.ActiveConnection = adoConnection;
                    return catalog;
                }
                // Reached for ACCESS with an empty databaseName and for every other non-SQL Server
                // type; catalog is still null here, so these return null.
                if ((this.databaseType != ImportExportTemplate.DatabaseType.SQLSERVER) || (this.sqlDatabaseName.Length <= 0))
                {
                    return catalog;
                }
                catalog = new Catalog();
                Connection serverConnection = new Connection();
                // With Windows authentication the connection string asks for SSPI and no
                // credentials are passed; otherwise userName and password go in as the Open call's
                // user and password arguments instead of in the connection string.
                if (this.windowsAuthentication)
                {
                    serverConnection.Open("Provider=sqloledb;Integrated Security=SSPI;Data Source=" + this.sqlServerName + ";Initial Catalog=" + this.sqlDatabaseName, "", "", -1);
                }
                else
                {
                    serverConnection.Open("Provider=sqloledb;Data Source=" + this.sqlServerName + ";Initial Catalog=" + this.sqlDatabaseName, this.userName, this.password, -1);
                }
                catalog.ActiveConnection = serverConnection;
            }
            catch (Exception exception)
            {
                // Any failure in creating, opening or attaching, from either provider, ends up
                // here as a null result plus the exception text.
                this.exceptionMessage = exception.Message;
                return null;
            }
            return catalog;
        }

        /// <summary>
        /// Returns the provider's "Tables" schema collection for the configured Access file or SQL
        /// Server database, or null when a required name is empty, the type is neither of those
        /// two, or anything throws. Unlike GetADOXCatalog it sets no exceptionMessage. Each call
        /// opens and closes its own connection, and the resulting table is what AddObjectOwner and
        /// FilterSystemTable read.
        /// </summary>
        public DataTable GetTableSchema()
        {
            DataTable schemaTable = null;
            if ((this.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER) && (this.sqlServerName.Length == 0))
            {
                return null;
            }
            if ((this.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER) && (this.sqlDatabaseName.Length == 0))
            {
                return null;
            }
            if ((this.databaseType == ImportExportTemplate.DatabaseType.ACCESS) && (this.databaseName.Length == 0))
            {
                return null;
            }
            try
            {
                if (this.databaseType == ImportExportTemplate.DatabaseType.ACCESS)
                {
                    if (this.databaseName.Length == 0)
                    {
                        return null;
                    }
                    OleDbConnection connection = new OleDbConnection();
                    connection.ConnectionString = "Provider=" + this.GetProvider() + "; Data Source=" + this.databaseName;
                    connection.Open();
                    // GetSchema("Tables") yields one row per table or view with catalog, schema,
                    // name and type columns in that order, which is the layout AddObjectOwner
                    // indexes by position.
                    schemaTable = connection.GetSchema("Tables");
                    connection.Close();
                }
                else if (this.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
                {
                    if (this.sqlServerName.Length == 0)
                    {
                        return null;
                    }
                    // SQL Server uses SqlClient here with "Integrated Security=true", while
                    // GetADOXCatalog reaches the same server through the sqloledb OLE DB provider;
                    // the credentials are placed inside the connection string in this path.
                    SqlConnection sqlConnection = new SqlConnection();
                    if (this.windowsAuthentication)
                    {
                        sqlConnection.ConnectionString = "Integrated Security=true;Data Source=" + this.sqlServerName + ";Database=" + this.sqlDatabaseName;
                    }
                    else
                    {
                        sqlConnection.ConnectionString = "User Id=" + this.userName + ";Password=" + this.password + ";Data Source=" + this.sqlServerName + ";Database=" + this.sqlDatabaseName;
                    }
                    sqlConnection.Open();
                    schemaTable = sqlConnection.GetSchema("Tables");
                    sqlConnection.Close();
                }
            }
            catch
            {
                // The failure reason is discarded; callers only see null, the same result as for
                // missing settings.
                return null;
            }
            return schemaTable;
        }

        /// <summary>
        /// Prefixes a SQL Server table name with its schema taken from the GetTableSchema result:
        /// the first row whose catalog equals sqlDatabaseName and whose name equals tableId, both
        /// compared ignoring case, gives the schema. For example, schema dbo and table Gates give
        /// "[dbo].Gates". A null table, a non-SQL Server type or no matching row returns tableId
        /// unchanged.
        /// </summary>
        public string AddObjectOwner(string tableId, DataTable dataTable)
        {
            if (dataTable == null)
            {
                return tableId;
            }
            string catalogName = "";
            if (this.databaseType != ImportExportTemplate.DatabaseType.SQLSERVER)
            {
                return tableId;
            }
            catalogName = this.sqlDatabaseName;
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Columns 0 and 2 of the schema row are the catalog and table name; the match
                // ignores case under the current culture, so "gates" finds a table listed as
                // "Gates".
                if ((string.Compare((string) dataTable.Rows[i].ItemArray[0], catalogName, true, CultureInfo.CurrentCulture) == 0) && (string.Compare((string) dataTable.Rows[i].ItemArray[2], tableId, true, CultureInfo.CurrentCulture) == 0))
                {
                    // Only the schema part is bracketed; tableId is appended exactly as passed.
                    return ("[" + ((string) dataTable.Rows[i].ItemArray[1]) + "]." + tableId);
                }
            }
            return tableId;
        }

        /// <summary>
        /// Closes the connection behind a catalog from GetADOXCatalog. Every error is swallowed,
        /// including a null catalog or a connection that is already closed, so it can be called on
        /// any result.
        /// </summary>
        public static void CloseADOXCatalog(Catalog adoxCatalog)
        {
            try
            {
                Connection connection = (Connection) adoxCatalog.ActiveConnection;
                connection.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true when a schema row should be left out of the list of importable tables. Any
        /// non-null type other than "TABLE" (compared in upper case) is left out for both Access
        /// and SQL Server; a null type is kept. Text file types never filter anything.
        /// </summary>
        public bool FilterSystemTable(string tableName, string tableType)
        {
            if (this.databaseType == ImportExportTemplate.DatabaseType.ACCESS)
            {
                if ((tableType != null) && (tableType.ToUpper() != "TABLE"))
                {
                    return true;
                }
                // Access also drops names beginning with "MSys"; this prefix test is
                // case-sensitive and needs at least four characters, so "MSy" is kept.
                if ((tableName.Length >= 4) && (tableName.Substring(0, 4) == "MSys"))
                {
                    return true;
                }
            }
            else if ((this.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER) && ((tableType != null) && (tableType.ToUpper() != "TABLE")))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Splits one line into trimmed field strings. For TEXTFILEFIXED the fixed column positions
        /// are the cut points: N positions give N+1 fields. For the delimited types it makes two
        /// passes over the line, one to count fields and one to cut them, with double quotes
        /// shielding delimiters. An empty delimited line returns a zero-length array, which callers
        /// treat as a row with every field missing.
        /// </summary>
        public string[] GetTextFileColumnValues(string line)
        {
            if (this.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
            {
                // With positions {5, 12} and the line "Gate1  Pump  X", the cuts are [0,5), [5,12)
                // and [12,14), giving "Gate1", "Pump" and "X" after trimming.
                string[] fixedValues = new string[this.NoFixedColumnPositions() + 1];
                int start = 0;
                for (int i = 0; i < (this.NoFixedColumnPositions() + 1); i++)
                {
                    int end = line.Length;
                    if (i < this.NoFixedColumnPositions())
                    {
                        // Each position is both the exclusive end of one field and the start of
                        // the next; the last field runs to the end of the line.
                        end = this.GetFixedColumnPosition(i);
                    }
                    // Clamping the end to the line length lets lines shorter than the layout still
                    // be split; fields that would start past the end come back as "".
                    if (end >= line.Length)
                    {
                        end = line.Length;
                    }
                    // A position that is not greater than the previous one gives an empty field,
                    // so positions are expected in ascending order.
                    if ((start < line.Length) && (end > start))
                    {
                        fixedValues[i] = line.Substring(start, end - start).Trim();
                    }
                    else
                    {
                        fixedValues[i] = "";
                    }
                    start = end;
                }
                return fixedValues;
            }
            // CSV and TAB always use comma and tab; only other delimited types use
            // userSpecifiedDelimiter. The comparisons below test one character at a time, so only
            // a one-character delimiter can ever split a line.
            string delimiter = this.userSpecifiedDelimiter;
            if (this.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV)
            {
                delimiter = ",";
            }
            else if (this.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB)
            {
                delimiter = "\t";
            }
            // Counting pass: every double quote flips inQuotes, and a delimiter counts only
            // outside quotes. A doubled quote inside a quoted field flips twice and so leaves the
            // state unchanged.
            bool inQuotes = false;
            int count = 0;
            for (int j = 0; j < line.Length; j++)
            {
                if (line.Substring(j, 1) == "\"")
                {
                    if (inQuotes)
                    {
                        inQuotes = false;
                    }
                    else
                    {
                        inQuotes = true;
                    }
                }
                if (!inQuotes && (line.Substring(j, 1) == delimiter))
                {
                    count++;
                    continue;
                }
            }
            // Fields are delimiters plus one for any non-empty line, so "a,,b," gives four fields,
            // the second and fourth empty.
            if (line.Length > 0)
            {
                count++;
            }
            string[] values = new string[count];
            for (int k = 0; k < count; k++)
            {
                values[k] = "";
            }
            int index = 0;
            int startIndex = 0;
            // Cutting pass with the same quote rule as the counting pass, so index never exceeds
            // the count; each array slot starts as "" so empty fields need no extra work.
            inQuotes = false;
            for (int m = 0; m < line.Length; m++)
            {
                if (line.Substring(m, 1) == "\"")
                {
                    if (inQuotes)
                    {
                        inQuotes = false;
                    }
                    else
                    {
                        inQuotes = true;
                    }
                }
                if (!inQuotes && (line.Substring(m, 1) == delimiter))
                {
                    // m > startIndex skips adjacent delimiters, leaving that slot as "".
                    if ((index < count) && (m > startIndex))
                    {
                        values[index] = line.Substring(startIndex, m - startIndex).Trim();
                    }
                    index++;
                    startIndex = m + 1;
                    continue;
                }
                // The last field is written when the final character is reached outside quotes; a
                // line whose quotes never close leaves its last field as "".
                if ((!inQuotes && (m == (line.Length - 1))) && ((index < count) && ((line.Length - startIndex) > 0)))
                {
                    values[index] = line.Substring(startIndex, line.Length - startIndex).Trim();
                }
            }
            for (int n = 0; n < values.Length; n++)
            {
                // A field that was trimmed and is wrapped in quotes loses one quote at each end:
                // "\"b,c\"" becomes "b,c". Quotes inside the field are kept as they are, and a
                // lone quote character is left untouched.
                if (((values[n].Length > 1) && (values[n].Substring(0, 1) == "\"")) && (values[n].Substring(values[n].Length - 1, 1) == "\""))
                {
                    values[n] = values[n].Substring(1, values[n].Length - 2);
                    values[n].Trim();
                }
            }
            return values;
        }

        /// <summary>
        /// The name of a text file's one table, as the table matches name it: the file's name
        /// without folder and extension, and after its last underscore the name of the table the
        /// export wrote there (out_Gates.csv holds Gates).
        /// </summary>
        public string GetTextFileTableName()
        {
            // LastIndexOf returns -1 when there is no underscore, so Substring(0) keeps the whole
            // name; "run_2_Gates" gives "Gates".
            string name = Path.GetFileNameWithoutExtension(this.databaseName);
            return name.Substring(name.LastIndexOf('_') + 1);
        }

        /// <summary>
        /// Reads only the first line of the file and splits it the same way as data lines, so the
        /// returned headers line up by index with GetTextFileColumnValues output. A missing,
        /// unopenable or empty file gives an empty array. The populate methods match
        /// externalColumnID against these names.
        /// </summary>
        public string[] GetTextFileColumnHeaders(string fileName)
        {
            string[] headers = new string[0];
            if (!File.Exists(fileName))
            {
                return headers;
            }
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(fileName);
            }
            catch (Exception)
            {
                return headers;
            }
            string line = reader.ReadLine();
            if (line == null)
            {
                reader.Close();
                return headers;
            }
            headers = this.GetTextFileColumnValues(line);
            reader.Close();
            for (int i = 0; i < headers.Length; i++)
            {
                // With columnNamesInFirstRow off, every column is named "C" plus its 1-based
                // position, and with it on only blank headers are; a first line ",Rate" gives "C1"
                // and "Rate".
                if ((headers[i].Length == 0) || !this.columnNamesInFirstRow)
                {
                    headers[i] = "C" + (i + 1);
                    headers[i].Trim();
                }
            }
            reader.Close();
            return headers;
        }

        /// <summary>
        /// Guesses a type for each column from at most the first seven lines, the header line
        /// included in that count. The first line sets the column count, and later lines with a
        /// different number of fields are skipped. Each value's GetValueType result widens the
        /// column: Integer then Real gives Real, and any mix with Text, or Boolean mixed with a
        /// number, gives Text. For example, "3", "4.5" and "x" in one column go Integer, then Real,
        /// then Text.
        /// </summary>
        internal ColumnTypeData[] GetTextFileColumnTypes(string fileName)
        {
            ColumnTypeData[] columnTypes = new ColumnTypeData[0];
            if (!File.Exists(fileName))
            {
                return columnTypes;
            }
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(fileName);
            }
            catch (Exception)
            {
                return columnTypes;
            }
            string line = null;
            int lineCount = 0;
            int columnCount = 0;
            while ((line = reader.ReadLine()) != null)
            {
                string[] textFileColumnValues = this.GetTextFileColumnValues(line);
                // The array is sized from the first line even when it is a header, so the header's
                // field count decides which data lines take part.
                if (lineCount == 0)
                {
                    columnCount = textFileColumnValues.Length;
                    columnTypes = new ColumnTypeData[columnCount];
                    for (int i = 0; i < columnCount; i++)
                    {
                        columnTypes[i] = new ColumnTypeData();
                        columnTypes[i].dataType = TableDefinition.ColumnDataType.Unknown;
                    }
                }
                // The header line only sizes the array; its names are never typed.
                if ((lineCount > 0) || !this.columnNamesInFirstRow)
                {
                    if (textFileColumnValues.Length == columnCount)
                    {
                        for (int j = 0; j < columnCount; j++)
                        {
                            ColumnTypeData valueType = this.GetValueType(textFileColumnValues[j]);
                            // The first typed value copies its whole ColumnTypeData through Set,
                            // including isDate, so a column whose first value is a date starts as
                            // a date column.
                            if (columnTypes[j].dataType == TableDefinition.ColumnDataType.Unknown)
                            {
                                columnTypes[j].Set(valueType);
                                continue;
                            }
                            // An Integer column meeting a date value becomes Real without gaining
                            // isDate, and meeting an Integer value it stays as it is.
                            if (columnTypes[j].dataType == TableDefinition.ColumnDataType.Integer)
                            {
                                if (valueType.dataType == TableDefinition.ColumnDataType.Text)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                                else if (valueType.dataType == TableDefinition.ColumnDataType.Real)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Real;
                                }
                                else if (valueType.dataType == TableDefinition.ColumnDataType.Boolean)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                                continue;
                            }
                            // A Real column stays Real for Integer values; isDate is only ever
                            // cleared here, by a later Real value that is not a date, and never
                            // set again.
                            if (columnTypes[j].dataType == TableDefinition.ColumnDataType.Real)
                            {
                                if (valueType.dataType == TableDefinition.ColumnDataType.Text)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                                else if (valueType.dataType == TableDefinition.ColumnDataType.Boolean)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                                else if ((valueType.dataType == TableDefinition.ColumnDataType.Real) && !valueType.isDate)
                                {
                                    columnTypes[j].isDate = false;
                                }
                                continue;
                            }
                            // Boolean absorbs only further Boolean values; any number turns it
                            // into Text. Text columns have no branch, so once Text they never
                            // change.
                            if (columnTypes[j].dataType == TableDefinition.ColumnDataType.Boolean)
                            {
                                if (valueType.dataType == TableDefinition.ColumnDataType.Text)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                                else if (valueType.dataType == TableDefinition.ColumnDataType.Integer)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                                else if (valueType.dataType == TableDefinition.ColumnDataType.Real)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                            }
                        }
                    }
                }
                lineCount++;
                // lineCount counts lines already read, so the break happens after the seventh
                // line.
                if (lineCount > 6)
                {
                    break;
                }
            }
            reader.Close();
            return columnTypes;
        }

        /// <summary>
        /// Does the same type guessing as GetTextFileColumnTypes, but over clipboard rows from
        /// GetClipboardRowStrings. Row 0 sizes the result, and with columnNamesInFirstRow set it is
        /// not typed; rows whose field count differs are ignored, and at most seven rows are
        /// examined. The widening rules are the same as in GetTextFileColumnTypes, so both sources
        /// give the same guesses for the same data.
        /// </summary>
        internal ColumnTypeData[] GetClipboardColumnTypes()
        {
            ColumnTypeData[] columnTypes = new ColumnTypeData[0];
            int rowCount = 0;
            int columnCount = 0;
            for (int i = 0; i < this.GetClipboardNoRows(); i++)
            {
                string[] clipboardRowStrings = this.GetClipboardRowStrings(i);
                if (rowCount == 0)
                {
                    columnCount = clipboardRowStrings.Length;
                    columnTypes = new ColumnTypeData[columnCount];
                    for (int j = 0; j < columnCount; j++)
                    {
                        columnTypes[j] = new ColumnTypeData();
                        columnTypes[j].dataType = TableDefinition.ColumnDataType.Unknown;
                    }
                }
                if ((rowCount > 0) || !this.columnNamesInFirstRow)
                {
                    if (clipboardRowStrings.Length == columnCount)
                    {
                        for (int j = 0; j < columnCount; j++)
                        {
                            ColumnTypeData valueType = this.GetValueType(clipboardRowStrings[j]);
                            if (columnTypes[j].dataType == TableDefinition.ColumnDataType.Unknown)
                            {
                                columnTypes[j].Set(valueType);
                                continue;
                            }
                            if (columnTypes[j].dataType == TableDefinition.ColumnDataType.Integer)
                            {
                                if (valueType.dataType == TableDefinition.ColumnDataType.Text)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                                else if (valueType.dataType == TableDefinition.ColumnDataType.Real)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Real;
                                }
                                else if (valueType.dataType == TableDefinition.ColumnDataType.Boolean)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                                continue;
                            }
                            if (columnTypes[j].dataType == TableDefinition.ColumnDataType.Real)
                            {
                                if (valueType.dataType == TableDefinition.ColumnDataType.Text)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                                else if (valueType.dataType == TableDefinition.ColumnDataType.Boolean)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                                else if ((valueType.dataType == TableDefinition.ColumnDataType.Real) && !valueType.isDate)
                                {
                                    columnTypes[j].isDate = false;
                                }
                                continue;
                            }
                            if (columnTypes[j].dataType == TableDefinition.ColumnDataType.Boolean)
                            {
                                if (valueType.dataType == TableDefinition.ColumnDataType.Text)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                                else if (valueType.dataType == TableDefinition.ColumnDataType.Integer)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                                else if (valueType.dataType == TableDefinition.ColumnDataType.Real)
                                {
                                    columnTypes[j].dataType = TableDefinition.ColumnDataType.Text;
                                }
                            }
                        }
                    }
                }
                rowCount++;
                if (rowCount > 6)
                {
                    break;
                }
            }
            return columnTypes;
        }

        /// <summary>
        /// Guesses fixed column positions from the first two lines of the file and replaces the
        /// stored positions with them. A position is where a non-space follows a space. It counts
        /// as a column start when two spaces come before it, or when the second line also has a
        /// space and then a non-space there. If the file is missing or empty the stored positions
        /// stay as they were.
        /// </summary>
        public void AutoSetFixedTextFileColumnPositions()
        {
            if (!File.Exists(this.databaseName))
            {
                return;
            }
            StreamReader reader = new StreamReader(this.databaseName);
            string line = reader.ReadLine();
            if (line == null)
            {
                reader.Close();
            }
            else
            {
                // Up to 0x3e8 (1000) candidate positions are kept; later ones on a very long line
                // are ignored. Only spaces count as gaps, not tabs.
                int[] positions = new int[0x3e8];
                bool[] isColumnStart = new bool[0x3e8];
                int positionCount = 0;
                // Starting at index 2 lets i - 2 be read safely; the first field is taken to start
                // at 0, so a column starting at index 1 is never found.
                for (int i = 2; i < line.Length; i++)
                {
                    if (((positionCount < 0x3e8) && (line.Substring(i, 1) != " ")) && (line.Substring(i - 1, 1) == " "))
                    {
                        positions[positionCount] = i;
                        isColumnStart[positionCount] = false;
                        // For the first line "Name  Rate Type", index 6 follows two spaces and is
                        // a start, while index 11 follows a single space and is only a candidate.
                        if (line.Substring(i - 2, 1) == " ")
                        {
                            isColumnStart[positionCount] = true;
                        }
                        positionCount++;
                    }
                }
                line = reader.ReadLine();
                if (line != null)
                {
                    for (int j = 0; j < positionCount; j++)
                    {
                        // Continuing the example, a second line "Pump  0.1  X" has a space at 10
                        // and "X" at 11, which confirms index 11, so the positions become {6, 11}.
                        // Second lines shorter than a position cannot confirm it.
                        if (((!isColumnStart[j] && (line.Length > positions[j])) && (line.Substring(positions[j], 1) != " ")) && (line.Substring(positions[j] - 1, 1) == " "))
                        {
                            isColumnStart[j] = true;
                        }
                    }
                }
                // The old positions are cleared only after both lines have been scanned, and only
                // confirmed starts are added, in ascending order.
                this.ClearFixedColumnPositions();
                for (int k = 0; k < positionCount; k++)
                {
                    if (isColumnStart[k])
                    {
                        this.AddFixedColumnPosition(positions[k]);
                    }
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Adds one DataTable per table match, named by applicationTableID, and fills it from the
        /// clipboard rows. Row 0 supplies the names matched against externalColumnID. Each matched
        /// application column decides the .NET column type and how each string is converted. A
        /// table is added even when no application table is found or no column matches, in which
        /// case it stays empty. Progress runs from 0 up to the clipboard row count.
        /// </summary>
        public void PopulateDataSetFromClipboard(DataSet dataSet)
        {
            StartupManager.GetCurrentProject();
            int clipboardNoRows = this.GetClipboardNoRows();
            ProgressIndicator.SetMaximum(clipboardNoRows);
            ProgressIndicator.ShowProgress();
            int progress = 0;
            ProgressIndicator.SetValue(0);
            StatusDisplay.SetStatus(Translator.Translate("Importing"));
            for (int i = 0; i < this.NoTableMatches(); i++)
            {
                DataColumn keyColumn = null;
                DataColumn addedColumn = null;
                TableMatch tableMatch = this.GetTableMatch(i);
                // Tables.Add throws when the DataSet already has a table with this name, so a
                // DataSet can be filled only once per set of matches.
                DataTable table = dataSet.Tables.Add(tableMatch.applicationTableID);
                TableDefinition applicationTable = ProjectDataManager.FindTableByName(tableMatch.applicationTableID);
                if (applicationTable != null)
                {
                    AnalysisOptions[] matchedColumns = new AnalysisOptions[tableMatch.NoColumnMatches()];
                    int[] sourceIndexes = new int[tableMatch.NoColumnMatches()];
                    int matchedCount = 0;
                    // Headers come from clipboard row 0 whatever columnNamesInFirstRow says, and
                    // the match ignores case under the current culture.
                    string[] headers = this.GetClipboardRowStrings(0);
                    for (int j = 0; j < tableMatch.NoColumnMatches(); j++)
                    {
                        ColumnMatch columnMatch = tableMatch.GetColumnMatch(j);
                        AnalysisOptions settings = applicationTable.FindColumn(columnMatch.applicationColumnID);
                        int index = -1;
                        // The loop does not stop at the first hit, so with duplicate headers the
                        // rightmost matching column is read.
                        for (int k = 0; k < headers.Length; k++)
                        {
                            if (string.Compare(columnMatch.externalColumnID, headers[k], true, CultureInfo.CurrentCulture) == 0)
                            {
                                index = k;
                            }
                        }
                        // A match is kept only when the application column exists and the header
                        // is found; the k-th kept entry fills matchedColumns[k] and
                        // sourceIndexes[k].
                        if ((settings != null) && (index != -1))
                        {
                            if (settings.dataType == TableDefinition.ColumnDataType.Text)
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(string));
                            }
                            else if ((settings.dataType == TableDefinition.ColumnDataType.Integer) && settings.RecalculateOnOpen)
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(string));
                            }
                            else if ((settings.dataType == TableDefinition.ColumnDataType.Integer) && (settings.SampleSize > 0))
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(string));
                            }
                            else if (settings.dataType == TableDefinition.ColumnDataType.Integer)
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(int));
                            }
                            else if ((settings.dataType == TableDefinition.ColumnDataType.Real) && settings.ApplyDefaults)
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(DateTime));
                            }
                            else if ((settings.dataType == TableDefinition.ColumnDataType.Real) && !settings.ApplyDefaults)
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(double));
                            }
                            else if (settings.dataType == TableDefinition.ColumnDataType.Boolean)
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(bool));
                            }
                            // When several matched columns have EnableRepair set, the last one
                            // becomes the key.
                            if (settings.EnableRepair)
                            {
                                keyColumn = addedColumn;
                            }
                            matchedColumns[matchedCount] = settings;
                            sourceIndexes[matchedCount] = index;
                            matchedCount++;
                        }
                    }
                    // Once PrimaryKey is set, Rows.Add throws when a row repeats an earlier key
                    // value or leaves the key null.
                    if (matchedCount != 0)
                    {
                        if (keyColumn != null)
                        {
                            table.PrimaryKey = new DataColumn[] { keyColumn };
                        }
                        int recordCount = 0;
                        int firstRow = 0;
                        // With names in the first row, data starts at row 1; otherwise row 0 is
                        // read both as names and as the first record.
                        if (this.columnNamesInFirstRow)
                        {
                            firstRow = 1;
                        }
                        for (int rowIndex = firstRow; rowIndex < clipboardNoRows; rowIndex++)
                        {
                            recordCount++;
                            string[] values = this.GetClipboardRowStrings(rowIndex);
                            DataRow row = table.NewRow();
                            // Values are written by column ordinal k, so the order in which
                            // columns were added above must stay in step with matchedColumns and
                            // sourceIndexes.
                            for (int k = 0; k < matchedCount; k++)
                            {
                                // Text copies the raw field, and a row too short to reach the
                                // source column gets "".
                                if (matchedColumns[k].dataType == TableDefinition.ColumnDataType.Text)
                                {
                                    if (sourceIndexes[k] >= values.Length)
                                    {
                                        row[k] = "";
                                    }
                                    else
                                    {
                                        row[k] = values[sourceIndexes[k]];
                                    }
                                    continue;
                                }
                                if (matchedColumns[k].dataType == TableDefinition.ColumnDataType.Integer)
                                {
                                    // Integer columns flagged RecalculateOnOpen, or with
                                    // SampleSize above zero, were created as string columns, so
                                    // the field is stored unparsed.
                                    if (matchedColumns[k].RecalculateOnOpen)
                                    {
                                        if (sourceIndexes[k] >= values.Length)
                                        {
                                            row[k] = "";
                                        }
                                        else
                                        {
                                            row[k] = values[sourceIndexes[k]];
                                        }
                                        continue;
                                    }
                                    if (matchedColumns[k].SampleSize > 0)
                                    {
                                        if (sourceIndexes[k] >= values.Length)
                                        {
                                            row[k] = "";
                                        }
                                        else
                                        {
                                            row[k] = values[sourceIndexes[k]];
                                        }
                                        continue;
                                    }
                                    // A plain Integer column is filled only when GetValueType says
                                    // Integer; "4.5", "abc" or a missing field leave the cell null
                                    // instead of failing.
                                    if (sourceIndexes[k] < values.Length)
                                    {
                                        ColumnTypeData integerType = this.GetValueType(values[sourceIndexes[k]]);
                                        if (integerType.dataType == TableDefinition.ColumnDataType.Integer)
                                        {
                                            row[k] = ValueConverter.ParseInt(values[sourceIndexes[k]]);
                                        }
                                    }
                                    continue;
                                }
                                if (matchedColumns[k].dataType == TableDefinition.ColumnDataType.Real)
                                {
                                    // With ApplyDefaults set, a Real column is a DateTime column
                                    // and takes only values GetValueType reports as dates;
                                    // anything else stays null.
                                    if (matchedColumns[k].ApplyDefaults && (sourceIndexes[k] < values.Length))
                                    {
                                        ColumnTypeData dateType = this.GetValueType(values[sourceIndexes[k]]);
                                        if ((dateType.dataType == TableDefinition.ColumnDataType.Real) && dateType.isDate)
                                        {
                                            DateTime time = DateTime.Parse(values[sourceIndexes[k]]);
                                            row[k] = time;
                                        }
                                        continue;
                                    }
                                    // Without ApplyDefaults, any value typed Real or Integer goes
                                    // through ValueConverter.ParseDouble; here the Real case does
                                    // not exclude dates.
                                    if (!matchedColumns[k].ApplyDefaults && (sourceIndexes[k] < values.Length))
                                    {
                                        ColumnTypeData realType = this.GetValueType(values[sourceIndexes[k]]);
                                        if ((realType.dataType == TableDefinition.ColumnDataType.Real) || (realType.dataType == TableDefinition.ColumnDataType.Integer))
                                        {
                                            row[k] = ValueConverter.ParseDouble(values[sourceIndexes[k]]);
                                        }
                                    }
                                    continue;
                                }
                                if ((matchedColumns[k].dataType == TableDefinition.ColumnDataType.Boolean) && (sourceIndexes[k] < values.Length))
                                {
                                    // Only TRUE, T, YES or Y (any case) give true; every other
                                    // present value, including "", F and NO, gives false, and a
                                    // missing field leaves null.
                                    if ((values[sourceIndexes[k]].ToUpper() == "TRUE") || ((values[sourceIndexes[k]].ToUpper() == "T") || ((values[sourceIndexes[k]].ToUpper() == "YES") || (values[sourceIndexes[k]].ToUpper() == "Y"))))
                                    {
                                        row[k] = true;
                                    }
                                    else
                                    {
                                        row[k] = false;
                                    }
                                }
                            }
                            table.Rows.Add(row);
                            // Progress and status advance once per record, so for a clipboard with
                            // a header row the final value is one less than the maximum.
                            progress = recordCount;
                            ProgressIndicator.SetValue(progress);
                            StatusDisplay.SetStatus(Translator.Translate("Importing record") + " " + recordCount);
                        }
                    }
                }
            }
            ProgressIndicator.HideProgress();
            StatusDisplay.SetStatus("");
        }

        /// <summary>
        /// Does the same as the clipboard import, reading from the text file in databaseName. Each
        /// table match re-reads the header line and then opens its own reader and scans the whole
        /// file again, so a file is read once per matched table. A missing file returns at once,
        /// before any table is added or progress shown.
        /// </summary>
        public void PopulateDataSetFromTextFile(DataSet dataSet)
        {
            StartupManager.GetCurrentProject();
            FileInfo info = new FileInfo(this.databaseName);
            if (!info.Exists)
            {
                return;
            }
            // The progress maximum is the file size in 256-byte units, capped at
            // ValueConverter.GetMaxInt(), while the value set below is the record count.
            int maximum = (info.Length / 0x100L) > ValueConverter.GetMaxInt() ? ValueConverter.GetMaxInt() : ((int) (info.Length / 0x100L));
            ProgressIndicator.SetMaximum(maximum);
            ProgressIndicator.ShowProgress();
            int progress = 0;
            ProgressIndicator.SetValue(0);
            StatusDisplay.SetStatus(Translator.Translate("Importing"));
            for (int i = 0; i < this.NoTableMatches(); i++)
            {
                DataColumn keyColumn = null;
                DataColumn addedColumn = null;
                TableMatch tableMatch = this.GetTableMatch(i);
                DataTable table = dataSet.Tables.Add(tableMatch.applicationTableID);
                TableDefinition applicationTable = ProjectDataManager.FindTableByName(tableMatch.applicationTableID);
                if (applicationTable != null)
                {
                    AnalysisOptions[] matchedColumns = new AnalysisOptions[tableMatch.NoColumnMatches()];
                    int[] sourceIndexes = new int[tableMatch.NoColumnMatches()];
                    int matchedCount = 0;
                    // Headers are built by GetTextFileColumnHeaders, so when columnNamesInFirstRow
                    // is off, matches must name the generated "C1", "C2" and so on.
                    string[] textFileColumnHeaders = this.GetTextFileColumnHeaders(this.databaseName);
                    for (int j = 0; j < tableMatch.NoColumnMatches(); j++)
                    {
                        ColumnMatch columnMatch = tableMatch.GetColumnMatch(j);
                        AnalysisOptions settings = applicationTable.FindColumn(columnMatch.applicationColumnID);
                        int index = -1;
                        for (int k = 0; k < textFileColumnHeaders.Length; k++)
                        {
                            if (string.Compare(columnMatch.externalColumnID, textFileColumnHeaders[k], true, CultureInfo.CurrentCulture) == 0)
                            {
                                index = k;
                            }
                        }
                        if ((settings != null) && (index != -1))
                        {
                            if (settings.dataType == TableDefinition.ColumnDataType.Text)
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(string));
                            }
                            else if ((settings.dataType == TableDefinition.ColumnDataType.Integer) && settings.RecalculateOnOpen)
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(string));
                            }
                            else if ((settings.dataType == TableDefinition.ColumnDataType.Integer) && (settings.SampleSize > 0))
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(string));
                            }
                            else if (settings.dataType == TableDefinition.ColumnDataType.Integer)
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(int));
                            }
                            else if ((settings.dataType == TableDefinition.ColumnDataType.Real) && settings.ApplyDefaults)
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(DateTime));
                            }
                            else if ((settings.dataType == TableDefinition.ColumnDataType.Real) && !settings.ApplyDefaults)
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(double));
                            }
                            else if (settings.dataType == TableDefinition.ColumnDataType.Boolean)
                            {
                                addedColumn = table.Columns.Add(columnMatch.applicationColumnID, typeof(bool));
                            }
                            if (settings.EnableRepair)
                            {
                                keyColumn = addedColumn;
                            }
                            matchedColumns[matchedCount] = settings;
                            sourceIndexes[matchedCount] = index;
                            matchedCount++;
                        }
                    }
                    if (matchedCount != 0)
                    {
                        if (keyColumn != null)
                        {
                            table.PrimaryKey = new DataColumn[] { keyColumn };
                        }
                        // This reader is separate from the one inside GetTextFileColumnHeaders; it
                        // starts again at the first line.
                        StreamReader reader = new StreamReader(this.databaseName);
                        string line = null;
                        int recordCount = 0;
                        // The header line is read and dropped; if the file turns out to be empty
                        // the reader is closed and the loop moves to the next table match, leaving
                        // this table with columns but no rows.
                        if (this.columnNamesInFirstRow)
                        {
                            line = reader.ReadLine();
                            if (line == null)
                            {
                                reader.Close();
                                continue;
                            }
                        }
                        while ((line = reader.ReadLine()) != null)
                        {
                            recordCount++;
                            // Each line is split with the same rules used for the headers, so
                            // sourceIndexes point at the same field positions; a blank line still
                            // adds a row with every field treated as missing.
                            string[] values = this.GetTextFileColumnValues(line);
                            DataRow row = table.NewRow();
                            for (int k = 0; k < matchedCount; k++)
                            {
                                if (matchedColumns[k].dataType == TableDefinition.ColumnDataType.Text)
                                {
                                    if (sourceIndexes[k] >= values.Length)
                                    {
                                        row[k] = "";
                                    }
                                    else
                                    {
                                        row[k] = values[sourceIndexes[k]];
                                    }
                                    continue;
                                }
                                if (matchedColumns[k].dataType == TableDefinition.ColumnDataType.Integer)
                                {
                                    if (matchedColumns[k].RecalculateOnOpen)
                                    {
                                        if (sourceIndexes[k] >= values.Length)
                                        {
                                            row[k] = "";
                                        }
                                        else
                                        {
                                            row[k] = values[sourceIndexes[k]];
                                        }
                                        continue;
                                    }
                                    if (matchedColumns[k].SampleSize > 0)
                                    {
                                        if (sourceIndexes[k] >= values.Length)
                                        {
                                            row[k] = "";
                                        }
                                        else
                                        {
                                            row[k] = values[sourceIndexes[k]];
                                        }
                                    }
                                    else if (sourceIndexes[k] < values.Length)
                                    {
                                        ColumnTypeData integerType = this.GetValueType(values[sourceIndexes[k]]);
                                        if (integerType.dataType == TableDefinition.ColumnDataType.Integer)
                                        {
                                            row[k] = ValueConverter.ParseInt(values[sourceIndexes[k]]);
                                        }
                                    }
                                    continue;
                                }
                                if (matchedColumns[k].dataType == TableDefinition.ColumnDataType.Real)
                                {
                                    // A missing field leaves the Real cell null in both branches.
                                    // Unlike the clipboard import, the plain Real branch here
                                    // skips values GetValueType marks as dates.
                                    if (sourceIndexes[k] < values.Length)
                                    {
                                        if (matchedColumns[k].ApplyDefaults)
                                        {
                                            ColumnTypeData dateType = this.GetValueType(values[sourceIndexes[k]]);
                                            if ((dateType.dataType == TableDefinition.ColumnDataType.Real) && dateType.isDate)
                                            {
                                                DateTime time = DateTime.Parse(values[sourceIndexes[k]]);
                                                row[k] = time;
                                            }
                                        }
                                        else
                                        {
                                            ColumnTypeData realType = this.GetValueType(values[sourceIndexes[k]]);
                                            if (((realType.dataType == TableDefinition.ColumnDataType.Real) && !realType.isDate) || (realType.dataType == TableDefinition.ColumnDataType.Integer))
                                            {
                                                row[k] = ValueConverter.ParseDouble(values[sourceIndexes[k]]);
                                            }
                                        }
                                    }
                                    continue;
                                }
                                if ((matchedColumns[k].dataType == TableDefinition.ColumnDataType.Boolean) && (sourceIndexes[k] < values.Length))
                                {
                                    if ((values[sourceIndexes[k]].ToUpper() == "TRUE") || ((values[sourceIndexes[k]].ToUpper() == "T") || ((values[sourceIndexes[k]].ToUpper() == "YES") || (values[sourceIndexes[k]].ToUpper() == "Y"))))
                                    {
                                        row[k] = true;
                                    }
                                    else
                                    {
                                        row[k] = false;
                                    }
                                }
                            }
                            table.Rows.Add(row);
                            progress = recordCount;
                            ProgressIndicator.SetValue(progress);
                            StatusDisplay.SetStatus(Translator.Translate("Importing record") + " " + recordCount);
                        }
                        reader.Close();
                    }
                }
            }
            ProgressIndicator.HideProgress();
            StatusDisplay.SetStatus("");
        }

        /// <summary>
        /// Reads both the tables and the data from the XML file's inline schema, without using the
        /// table matches, and so without any column conversion or progress bar.
        /// </summary>
        public void PopulateDataSetFromXMLFile(DataSet dataSet)
        {
            StatusDisplay.SetStatus(Translator.Translate("Importing"));
            // ReadSchema builds tables from the schema written in the file, so a file without one
            // loads no tables and rows have nowhere to go.
            dataSet.ReadXml(this.databaseName, XmlReadMode.ReadSchema);
            StatusDisplay.SetStatus("");
        }

        internal ColumnTypeData GetValueType(string value)
        {
            ColumnTypeData data = new ColumnTypeData();
            // An empty string returns a fresh ColumnTypeData without trying any parse; the
            // type-guessing callers then leave the column's type as it was.
            if (value.Length == 0)
            {
                return data;
            }
            try
            {
                // Int32 parsing rejects values that overflow or contain group separators, so
                // "3000000000" and, under a culture with a comma separator, "1,000" fall through
                // to the Double test and come back as Real.
                Convert.ToInt32(value);
                data.dataType = TableDefinition.ColumnDataType.Integer;
                return data;
            }
            catch
            {
                try
                {
                    Convert.ToDouble(value);
                    data.dataType = TableDefinition.ColumnDataType.Real;
                    return data;
                }
                catch
                {
                }
                // The accepted words are TRUE, YES, FALSE, NO, T, Y, F and N in any case; the
                // populate methods later map only TRUE, T, YES and Y to true.
                if (value.ToUpper() == "TRUE")
                {
                    data.dataType = TableDefinition.ColumnDataType.Boolean;
                }
                else if (value.ToUpper() == "YES")
                {
                    data.dataType = TableDefinition.ColumnDataType.Boolean;
                }
                else if (value.ToUpper() == "FALSE")
                {
                    data.dataType = TableDefinition.ColumnDataType.Boolean;
                }
                else if (value.ToUpper() == "NO")
                {
                    data.dataType = TableDefinition.ColumnDataType.Boolean;
                }
                else if (value.ToUpper() == "T")
                {
                    data.dataType = TableDefinition.ColumnDataType.Boolean;
                }
                else if (value.ToUpper() == "Y")
                {
                    data.dataType = TableDefinition.ColumnDataType.Boolean;
                }
                else if (value.ToUpper() == "F")
                {
                    data.dataType = TableDefinition.ColumnDataType.Boolean;
                }
                else if (value.ToUpper() == "N")
                {
                    data.dataType = TableDefinition.ColumnDataType.Boolean;
                }
                // Only strings that failed both number parses and every Boolean word reach the
                // date test.
                if (data.dataType == TableDefinition.ColumnDataType.Unknown)
                {
                    try
                    {
                        // A date is reported as Real with isDate set, which is how the import
                        // methods tell date columns apart; text that DateTime.Parse rejects is
                        // Text.
                        DateTime.Parse(value);
                        data.dataType = TableDefinition.ColumnDataType.Real;
                        data.isDate = true;
                        return data;
                    }
                    catch
                    {
                        data.dataType = TableDefinition.ColumnDataType.Text;
                        return data;
                    }
                }
                return data;
            }
        }
    }
}
