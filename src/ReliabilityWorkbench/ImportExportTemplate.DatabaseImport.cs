/*
 * Brings external data into the application in two ways that share the same column settings.
 * ApplyFilter tests one application cell against a single filter condition, and
 * PopulateDataSetFromExternalDatabase copies matched tables from an Access (OLE DB) or SQL Server
 * database into a DataSet. Both classify a column by its DataType plus the ApplyDefaults,
 * RecalculateOnOpen and SampleSize flags, with a Double column that has ApplyDefaults handled as a
 * date. The import walks each TableMatch, builds one parameterised SELECT per table from its
 * ColumnMatch list, and fills rows by ordinal over one connection that is opened before the first
 * table and closed after the last. GetExcelSchema forwards to GetExcelSchemaBase.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ProjectLibraryServer;
using System.Xml.Serialization;


namespace ReliabilityWorkbench
{
	public partial class ImportExportTemplate
	{
        /// <summary>
        /// Reads one cell, scales it, and tests it against a single filter condition. Returns the
        /// cell when it passes and null when it is filtered out. With Operation.NOFILTER the cell is
        /// returned without the column's settings ever being fetched.
        /// </summary>
        internal PropertyValue ApplyFilter(FaultTreeModel franchise, int projectID, int systemID, int objectID,
            TableDefinition table, int columnID,
            double multiplier, FilterProperties.Operation op, string value)
        {
            // Reads the raw cell for this project, system and object. Every test below works on
            // this one PropertyValue, using Label, Number, Amount or IsActive depending on the
            // column type.
            PropertyValue value1 = table.GetCellValue(franchise, projectID, systemID, objectID, columnID);
            // The multiplier scales only Amount, and only when it is not 1.0, so Number, Label and
            // IsActive are never changed. Scaling happens before any filter test, so comparisons
            // use the scaled value: with multiplier 1000 and Amount 0.002, the cell is tested and
            // returned as 2.
            if (multiplier != 1.0) value1.Amount *= multiplier;

            // The exit comes after scaling, so an unfiltered cell still carries the multiplied
            // Amount.
            if (op == FilterProperties.Operation.NOFILTER)
            {
                return value1;
            }

            // The column settings decide two things: which field of the cell is compared and how
            // the filter text is parsed.
            AnalysisOptions column = table.GetColumn(columnID);
            bool isInteger = false;
            if (column.DataType == TableDefinition.ColumnDataType.Integer)
            {
                // isInteger is set for Integer columns that have EnableRepair, RecalculateOnOpen
                // or a positive SampleSize. Such columns are compared through their Label as text,
                // while other Integer columns compare Number as a whole number.
                if (column.EnableRepair || column.RecalculateOnOpen || column.SampleSize > 0) isInteger = true;
            }
            // value2 is the cell rendered as text and is used only by CONTAINS. If the DataType
            // matches none of the branches below, it stays empty.
            string value2 = "";
            if (column.DataType == TableDefinition.ColumnDataType.Text)
            {
                value2 = value1.Label;
            }
            else if ((column.DataType == TableDefinition.ColumnDataType.Integer) && isInteger) // integer
            {
                value2 = value1.Label;
            }
            else if ((column.DataType == TableDefinition.ColumnDataType.Integer) && !isInteger) // integer
            {
                // Plain Integer columns render Number, so 42 becomes "42" and a CONTAINS filter of
                // "4" matches it.
                value2 = value1.Number.ToString();
            }
            else if ((column.DataType == TableDefinition.ColumnDataType.Double) && column.ApplyDefaults) // date
            {
                // A Double column with ApplyDefaults holds a date in Amount. FormatDateTime turns
                // it into text, so CONTAINS can match part of the formatted date.
                value2 = ValueConverter.FormatDateTime(value1.Amount);
            }
            else if ((column.DataType == TableDefinition.ColumnDataType.Double) && !column.ApplyDefaults) // double
            {
                // double.ToString uses the current culture, so the text CONTAINS searches follows
                // that culture's number format.
                value2 = value1.Amount.ToString();
            }
            else if (column.DataType == TableDefinition.ColumnDataType.Boolean) // boolean
            {
                value2 = ValueConverter.FormatBool(value1.IsActive) ;
            }

            // now compare value2 with value
            if (op == FilterProperties.Operation.CONTAINS)
            {
                // CONTAINS is case-insensitive because both sides are upper-cased. Boolean cells
                // are matched against ValueConverter.FormatBool's text.
                if (!value2.ToUpper().Contains(value.ToUpper())) return null;
            }
            else if (op == FilterProperties.Operation.EQUALS)
            {
                // This block and the other comparison blocks use separate if statements, not
                // else-if. The DataType tests exclude each other, so at most one applies, and a
                // column type none of them names passes the filter. Text equality ignores case
                // because both sides are upper-cased.
                if ((column.DataType == TableDefinition.ColumnDataType.Text) && value.ToUpper() != value1.Label.ToUpper())  return null;
                if ((column.DataType == TableDefinition.ColumnDataType.Integer) && isInteger) // integer
                {
                    if (value.ToUpper() != value1.Label.ToUpper()) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Integer) && !isInteger)
                {
                    // The filter text is parsed on every call and compared exactly with Number, so
                    // filter "7" drops every cell whose Number is not 7.
                    if (ValueConverter.ParseInt(value) != value1.Number) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Double) && column.ApplyDefaults) // date
                { 
                    // The filter date is parsed to ticks and must equal the Amount double exactly
                    // for the cell to stay.
                    if (ValueConverter.ParseDateTicks(value) != value1.Amount) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Double) && !column.ApplyDefaults) // double
                {
                    // Exact double equality against the scaled Amount: with multiplier 1000 and
                    // Amount 0.002, only filter text that parses to 2 keeps the cell.
                    if (ValueConverter.ParseDouble(value) != value1.Amount) return null;
                }
                // A Boolean filter compares the truth of the text, as judged by
                // ValueConverter.IsTrueText, with IsActive.
                if ((column.DataType == TableDefinition.ColumnDataType.Boolean) && (ValueConverter.IsTrueText(value) != value1.IsActive))  return null;  
            }
            else if (op == FilterProperties.Operation.DOESNOTEQUAL)
            {
                // DOESNOTEQUAL mirrors EQUALS with each test inverted. A cell is dropped when it
                // does equal the filter, so a Text cell "Pump" is dropped for filter "PUMP".
                if ((column.DataType == TableDefinition.ColumnDataType.Text) && value.ToUpper() == value1.Label.ToUpper()) return null;
                if ((column.DataType == TableDefinition.ColumnDataType.Integer) && isInteger) // integer
                {
                    if (value.ToUpper() == value1.Label.ToUpper()) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Integer) && !isInteger)
                {
                    if (ValueConverter.ParseInt(value) == value1.Number) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Double) && column.ApplyDefaults) // date
                {
                    if (ValueConverter.ParseDateTicks(value) == value1.Amount) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Double) && !column.ApplyDefaults) // double
                {
                    if (ValueConverter.ParseDouble(value) == value1.Amount) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Boolean) && (ValueConverter.IsTrueText(value) == value1.IsActive)) return null;  
            }
            else if (op == FilterProperties.Operation.ISGREATERTHAN)
            {
                // In the ordering blocks the filter text is the left operand, so each test names
                // the case that removes the cell. ISGREATERTHAN keeps a cell only when it sorts
                // after the filter. With filter "M", label "N" gives Compare < 0 and is kept,
                // while "M" or "A" is dropped. Case is ignored and the current culture sets the
                // order.
                if ((column.DataType == TableDefinition.ColumnDataType.Text) && (string.Compare(value, value1.Label, true, System.Globalization.CultureInfo.CurrentCulture) >= 0)) return null;
                if ((column.DataType == TableDefinition.ColumnDataType.Integer) && isInteger) // integer
                {
                    // Label-compared Integer columns are ordered as text. Label "10" therefore
                    // sorts before filter "9" and is dropped by ISGREATERTHAN.
                    if (string.Compare(value, value1.Label, true, System.Globalization.CultureInfo.CurrentCulture) >= 0) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Integer) && !isInteger)
                {
                    // Plain Integer columns compare numbers: filter "5" drops Number 5 and below
                    // and keeps 6 and above.
                    if (ValueConverter.ParseInt(value) >= value1.Number) return null;
                }
                // Date columns are stored as a double in Amount, so the filter text is parsed to
                // ticks with ValueConverter.ParseDateTicks and compared against that double. Both
                // sides must use the same tick scale for the ordering to hold.
                if ((column.DataType == TableDefinition.ColumnDataType.Double) && column.ApplyDefaults) // date
                {
                    if (ValueConverter.ParseDateTicks(value) >= value1.Amount) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Double) && !column.ApplyDefaults) // double
                {
                    // Boolean columns have no test under ISGREATERTHAN or any other ordering
                    // operation, so they pass all of them.
                    if (ValueConverter.ParseDouble(value) >= value1.Amount) return null;
                }
            }
            else if (op == FilterProperties.Operation.ISLESSTHAN)
            {
                // ISLESSTHAN keeps only cells that sort strictly before the filter text. With
                // filter "M", label "L" is kept and "M" is dropped.
                if ((column.DataType == TableDefinition.ColumnDataType.Text) && (string.Compare(value, value1.Label, true, System.Globalization.CultureInfo.CurrentCulture) <= 0)) return null;
                if ((column.DataType == TableDefinition.ColumnDataType.Integer) && isInteger) // integer
                {
                    if (string.Compare(value, value1.Label, true, System.Globalization.CultureInfo.CurrentCulture) <= 0) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Integer) && !isInteger)
                {
                    // Filter "10" keeps Number 9 and drops 10 and 11.
                    if (ValueConverter.ParseInt(value) <= value1.Number) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Double) && column.ApplyDefaults) // date
                {
                    if (ValueConverter.ParseDateTicks(value) <= value1.Amount) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Double) && !column.ApplyDefaults) // double
                {
                    if (ValueConverter.ParseDouble(value) <= value1.Amount) return null;
                }
            }
            else if (op == FilterProperties.Operation.ISGREATERTHANOREQUALTO)
            {
                // ISGREATERTHANOREQUALTO drops a cell only when the filter sorts strictly after
                // it, so an equal value passes. Filter "M" keeps label "m" because case is
                // ignored.
                if ((column.DataType == TableDefinition.ColumnDataType.Text) && (string.Compare(value, value1.Label, true, System.Globalization.CultureInfo.CurrentCulture) > 0)) return null;
                if ((column.DataType == TableDefinition.ColumnDataType.Integer) && isInteger) // integer
                {
                    if (string.Compare(value, value1.Label, true, System.Globalization.CultureInfo.CurrentCulture) > 0) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Integer) && !isInteger)
                {
                    // Filter "5" keeps Number 5 and 6 and drops 4.
                    if (ValueConverter.ParseInt(value) > value1.Number) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Double) && column.ApplyDefaults) // date
                {
                    if (ValueConverter.ParseDateTicks(value) > value1.Amount) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Double) && !column.ApplyDefaults) // double
                {
                    if (ValueConverter.ParseDouble(value) > value1.Amount) return null;
                }
            }
            else if (op == FilterProperties.Operation.ISLESSTHANOREQUALTO)
            {
                // ISLESSTHANOREQUALTO drops a cell only when the filter sorts strictly before it:
                // filter "5" keeps 5 and drops 6.
                if ((column.DataType == TableDefinition.ColumnDataType.Text) && (string.Compare(value, value1.Label, true, System.Globalization.CultureInfo.CurrentCulture) < 0)) return null;
                if ((column.DataType == TableDefinition.ColumnDataType.Integer) && isInteger) // integer
                {
                    if (string.Compare(value, value1.Label, true, System.Globalization.CultureInfo.CurrentCulture) < 0) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Integer) && !isInteger)
                {
                    if (ValueConverter.ParseInt(value) < value1.Number) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Double) && column.ApplyDefaults) // date
                {
                    // Dates are ordered by their tick values, in the same way as under
                    // ISGREATERTHAN.
                    if (ValueConverter.ParseDateTicks(value) < value1.Amount) return null;
                }
                if ((column.DataType == TableDefinition.ColumnDataType.Double) && !column.ApplyDefaults) // double
                {
                    if (ValueConverter.ParseDouble(value) < value1.Amount) return null;
                }
            }
            
            // Execution reaches this point when the cell passed its test, or when the operation is
            // none of those handled above. In either case the scaled cell is returned.
            return value1;
        }

        /// <summary>
        /// Adds one DataTable per table match to dataSet, named after the application table, and
        /// fills it from the external database. DataSet column types follow the application column
        /// settings, not the source types, and each source value is converted into that type as it
        /// is read.
        /// </summary>
        public void PopulateDataSetFromExternalDatabase(DataSet dataSet)
        {
            StartupManager.GetCurrentProject();
            // Only the connection that matches databaseType is created and opened. With any other
            // databaseType both stay null: the tables and columns are still added, but no rows are
            // read.
            System.Data.OleDb.OleDbConnection oleConnection = null;
            System.Data.SqlClient.SqlConnection sqlConnection = null;
            // The schema is read once and later passed to AddObjectOwner when each FROM clause
            // names its source table.
            DataTable tableSchema = GetTableSchema();
            if (databaseType == DatabaseType.ACCESS)
            {
                oleConnection = new System.Data.OleDb.OleDbConnection();
                // Access files go through OLE DB. The provider comes from GetProvider and
                // databaseName is the data source.
                oleConnection.ConnectionString = "Provider=" + GetProvider() + "; Data Source=" + databaseName;
                oleConnection.Open();
                
            }
            else if (databaseType == DatabaseType.SQLSERVER)
            {
                sqlConnection = new System.Data.SqlClient.SqlConnection();
                if (windowsAuthentication)
                {
                    // Windows authentication uses the current user's credentials, so no user name
                    // or password goes into the string.
                    sqlConnection.ConnectionString = "Integrated Security=true;Data Source=" + sqlServerName + ";Database=" + sqlDatabaseName;
                }
                else
                {
                    // For SQL Server logins the builder assembles the string, and any null setting
                    // is replaced by an empty string before it is assigned.
                    System.Data.SqlClient.SqlConnectionStringBuilder builder = new System.Data.SqlClient.SqlConnectionStringBuilder();
                    builder.UserID = userName ?? "";
                    builder.Password = password ?? "";
                    builder.DataSource = sqlServerName ?? "";
                    builder.InitialCatalog = sqlDatabaseName ?? "";
                    sqlConnection.ConnectionString = builder.ConnectionString;
                }
                
                sqlConnection.Open();
            }

            // The status text stays up for the whole import and is cleared after the last table.
            StatusDisplay.SetStatus(Translator.Translate("Importing"));
            for (int i = 0; i < NoTableMatches(); i++)
            {
                DataColumn primaryKeyColumn = null;
                DataColumn columnInDataSet = null; 
                TableMatch tableMatch = GetTableMatch(i);
                // Tables.Add throws if the DataSet already holds a table of this name. Each
                // applicationTableID may therefore appear in only one match and must not already
                // be in dataSet. The table is added even when the application table is not found,
                // and it then stays empty with no columns.
                DataTable table = dataSet.Tables.Add(tableMatch.applicationTableID);
                string queryString = "SELECT ";
                bool first = true;
                TableDefinition functionalTable = ProjectDataManager.FindTableByName(tableMatch.applicationTableID);
                if (functionalTable != null)
                {
                    // The arrays are sized for every column match, but only the first noColumns
                    // slots are filled, because matches whose application column is missing are
                    // skipped.
                    AnalysisOptions[] columns = new AnalysisOptions[tableMatch.NoColumnMatches()];
                    double[] multipliers = new double[tableMatch.NoColumnMatches()];
                    int noColumns = 0;
                    for (int j = 0; j < tableMatch.NoColumnMatches(); j++)
                    {
                        ColumnMatch columnMatch = tableMatch.GetColumnMatch(j);
                        AnalysisOptions column = functionalTable.FindColumn(columnMatch.applicationColumnID);
                        if (column != null)
                        {
                            // Each found column adds one DataTable column and one SELECT item, in
                            // the same order. Reader ordinal j, row[j], columns[j] and
                            // multipliers[j] therefore refer to the same field. Integer columns
                            // with RecalculateOnOpen or SampleSize become strings, plain Integer
                            // becomes int, Double with ApplyDefaults becomes DateTime, other
                            // Double becomes double, and Boolean becomes bool.
                            if (column.DataType == TableDefinition.ColumnDataType.Text)
                            {
                                columnInDataSet = table.Columns.Add(columnMatch.applicationColumnID, typeof(string));
                            }
                            else if ((column.DataType == TableDefinition.ColumnDataType.Integer) && column.RecalculateOnOpen)
                            {
                                columnInDataSet = table.Columns.Add(columnMatch.applicationColumnID, typeof(string));
                            }
                            else if ((column.DataType == TableDefinition.ColumnDataType.Integer) && (column.SampleSize > 0))
                            {
                                columnInDataSet = table.Columns.Add(columnMatch.applicationColumnID, typeof(string));
                            }
                            else if (column.DataType == TableDefinition.ColumnDataType.Integer)
                            {
                                columnInDataSet = table.Columns.Add(columnMatch.applicationColumnID, typeof(int));
                            }
                            else if ((column.DataType == TableDefinition.ColumnDataType.Double) && column.ApplyDefaults)
                            {
                                columnInDataSet = table.Columns.Add(columnMatch.applicationColumnID, typeof(DateTime));
                            }
                            else if ((column.DataType == TableDefinition.ColumnDataType.Double) && !column.ApplyDefaults)
                            {
                                columnInDataSet = table.Columns.Add(columnMatch.applicationColumnID, typeof(double));
                            }
                            else if (column.DataType == TableDefinition.ColumnDataType.Boolean)
                            {
                                columnInDataSet = table.Columns.Add(columnMatch.applicationColumnID, typeof(Boolean));
                            }
                            // An EnableRepair column becomes the table's primary key. If several
                            // columns have it, the last one wins.
                            if (column.EnableRepair) primaryKeyColumn = columnInDataSet;
                            // A comma goes between items, never before the first one.
                            if (!first)
                            {
                                queryString += ", ";
                            }
                            first = false;
                            queryString += AddBracket(columnMatch.externalColumnID);
                            columns[noColumns] = column;
                            multipliers[noColumns] = columnMatch.multiplier;
                            ++noColumns;
                        }
                    }
                    // With no usable columns no query is built, and the table stays empty with no
                    // columns.
                    if (noColumns != 0)
                    {
                        // The external table name is qualified through AddObjectOwner, using the
                        // schema read earlier, and then wrapped by AddBracket.
                        queryString += " FROM " + AddBracket(AddObjectOwner(tableMatch.externalTableID, tableSchema));
                        bool first2 = true;
                        List<string> filterValues = new List<string>();
                        // A second pass over the same matches builds the WHERE clause. Each match
                        // with a found column and a filter adds one condition, and the conditions
                        // are joined with AND. The conditions test the unscaled source columns,
                        // because multipliers are applied only when rows are read.
                        for (int j = 0; j < tableMatch.NoColumnMatches(); j++)
                        {
                            ColumnMatch columnMatch = tableMatch.GetColumnMatch(j);
                            AnalysisOptions column = functionalTable.FindColumn(columnMatch.applicationColumnID);
                            if ((column != null) && (columnMatch.filterOperation != FilterProperties.Operation.NOFILTER))
                            {
                                // GetOperationSQL supplies the SQL operator text for the filter
                                // operation.
                                string filterOP = FilterProperties.GetOperationSQL(columnMatch.filterOperation);
                                string value = columnMatch.filterValue;
                                if (columnMatch.filterOperation == FilterProperties.Operation.CONTAINS)
                                {
                                    // CONTAINS wraps the text in % wildcards, so "pump" becomes
                                    // "%pump%", and null text gives "%%".
                                    value = "%" + value + "%";
                                }
                                // The filter text is sent as a parameter and never written into
                                // the SQL. SQL Server placeholders are numbered by
                                // filterValues.Count before the add, so two filters give "WHERE a
                                // op @p0 AND b op @p1". OLE DB uses "?" and binds by position, so
                                // the values must stay in placeholder order.
                                string placeholder = (databaseType == DatabaseType.SQLSERVER) ? "@p" + filterValues.Count : "?";
                                // A null filter value is sent as an empty string.
                                filterValues.Add(value ?? "");
                                if (first2)
                                {
                                    queryString += " WHERE " + AddBracket(columnMatch.externalColumnID) + " " + filterOP + " " + placeholder;
                                }
                                else
                                {
                                    queryString += " AND " + AddBracket(columnMatch.externalColumnID) + " " + filterOP + " " + placeholder;
                                }
                                first2 = false;
                            }
                        }

                        // The key is set before any row is added, so a repeated key value in the
                        // source makes Rows.Add throw. A Text key column maps null to "", so two
                        // rows with a null key collide on the empty string.
                        if (primaryKeyColumn != null)
                        {
                            table.PrimaryKey = new DataColumn[] { primaryKeyColumn };
                        }
                        if (databaseType == DatabaseType.ACCESS)
                        {
                            // Parameters are added in the same order as the ? placeholders,
                            // because OLE DB binds by position, not by name.
                            System.Data.OleDb.OleDbCommand adapter = new System.Data.OleDb.OleDbCommand(queryString, oleConnection);
                            for (int p = 0; p < filterValues.Count; p++)
                            {
                                adapter.Parameters.AddWithValue("?", filterValues[p]);
                            }
                            // Rows are read by ordinal. Each one becomes a new DataRow that is
                            // filled column by column and then added.
                            System.Data.OleDb.OleDbDataReader reader = adapter.ExecuteReader();
                            while (reader.Read())
                            {
                                DataRow row = table.NewRow();
                                for (int j = 0; j < noColumns; j++)
                                {
                                    if (columns[j].DataType == TableDefinition.ColumnDataType.Text)
                                    {
                                        // A Text column can receive integer source values
                                        // unconverted; the string-typed DataColumn converts them.
                                        // Null becomes "" and other values are converted to text
                                        // and trimmed, including types such as double or
                                        // DateTime.
                                        if (reader.IsDBNull(j)) row[j] = "";
                                        else if (reader.GetFieldType(j) == typeof(int)) row[j] = reader.GetInt32(j);
                                        else if (reader.GetFieldType(j) == typeof(short)) row[j] = reader.GetInt16(j);
                                        else if (reader.GetFieldType(j) == typeof(long)) row[j] = reader.GetInt64(j);
                                        else row[j] = reader.GetValue(j).ToString().Trim();
                                    }
                                    else if (columns[j].DataType == TableDefinition.ColumnDataType.Integer)
                                    {
                                        // Lookup Integer columns take integer source values as
                                        // they are, and the string DataColumn converts them to
                                        // text. Other non-null values are read with GetString,
                                        // which expects a string field.
                                        if (columns[j].RecalculateOnOpen) // lookup
                                        {
                                            if (reader.IsDBNull(j)) row[j] = "";
                                            else if (reader.GetFieldType(j) == typeof(int)) row[j] = reader.GetInt32(j);
                                            else if (reader.GetFieldType(j) == typeof(short)) row[j] = reader.GetInt16(j);
                                            else if (reader.GetFieldType(j) == typeof(long)) row[j] = reader.GetInt64(j);
                                            else row[j] = reader.GetString(j).Trim();
                                        }
                                        else if (columns[j].SampleSize > 0) // text
                                        {
                                            // SampleSize Integer columns are always read as text,
                                            // and null becomes an empty string.
                                            if (reader.IsDBNull(j)) row[j] = "";
                                            else row[j] = reader.GetString(j).Trim();
                                        }
                                        else
                                        {
                                            // Plain Integer columns accept int, short, long or
                                            // double sources, and null becomes 0. The multiplier
                                            // is not applied. Any other source type leaves the
                                            // cell at DBNull.
                                            if (reader.GetFieldType(j) == typeof(int))
                                            {
                                                if (reader.IsDBNull(j)) row[j] = 0;
                                                else row[j] = reader.GetInt32(j);
                                            }
                                            else if (reader.GetFieldType(j) == typeof(short))
                                            {
                                                if (reader.IsDBNull(j)) row[j] = 0;
                                                else row[j] = reader.GetInt16(j);
                                            }
                                            else if (reader.GetFieldType(j) == typeof(long))
                                            {
                                                if (reader.IsDBNull(j)) row[j] = 0;
                                                else row[j] = reader.GetInt64(j);
                                            }
                                            else if (reader.GetFieldType(j) == typeof(double))
                                            {
                                                if (reader.IsDBNull(j)) row[j] = 0;
                                                else row[j] = reader.GetDouble(j);
                                            }
                                        }
                                    }
                                    else if ((columns[j].DataType == TableDefinition.ColumnDataType.Double) && !columns[j].ApplyDefaults)
                                    {
                                        // Numeric source values are scaled by the column's
                                        // multiplier, so 2500 with multiplier 0.001 is stored as
                                        // 2.5. Null becomes 0.0 without scaling. Source types not
                                        // listed here, such as float or text, leave the cell
                                        // DBNull.
                                        if (reader.GetFieldType(j) == typeof(double))
                                        {
                                            if (reader.IsDBNull(j)) row[j] = 0.0;
                                            else row[j] = multipliers[j] * reader.GetDouble(j);
                                        }
                                        else if (reader.GetFieldType(j) == typeof(decimal))
                                        {
                                            // Decimal values are cast to double before they are
                                            // scaled.
                                            if (reader.IsDBNull(j)) row[j] = 0.0;
                                            else row[j] = multipliers[j] * (double)reader.GetDecimal(j);
                                        }
                                        else if (reader.GetFieldType(j) == typeof(int))
                                        {
                                            if (reader.IsDBNull(j)) row[j] = 0.0;
                                            else row[j] = multipliers[j] * reader.GetInt32(j);
                                        }
                                        else if (reader.GetFieldType(j) == typeof(short))
                                        {
                                            if (reader.IsDBNull(j)) row[j] = 0.0;
                                            else row[j] = multipliers[j] * reader.GetInt16(j);
                                        }
                                        else if (reader.GetFieldType(j) == typeof(long))
                                        {
                                            if (reader.IsDBNull(j)) row[j] = 0.0;
                                            else row[j] = multipliers[j] * reader.GetInt64(j);
                                        }
                                    }
                                    else if ((columns[j].DataType == TableDefinition.ColumnDataType.Double) && columns[j].ApplyDefaults)
                                    {
                                        if (reader.GetFieldType(j) == typeof(DateTime))
                                        {
                                            // A null date leaves the cell as DBNull. Non-DateTime
                                            // source types leave the cell unset.
                                            if (reader.IsDBNull(j)) row[j] = DBNull.Value;
                                            else row[j] = reader.GetDateTime(j);
                                        }
                                    }
                                    else if (columns[j].DataType == TableDefinition.ColumnDataType.Boolean)
                                    {
                                        // A null Boolean becomes false.
                                        if (reader.IsDBNull(j)) row[j] = false;
                                        else row[j] = reader.GetBoolean(j);
                                    }
                                }
                                // Rows.Add enforces the primary key here, so a duplicate key stops
                                // the import at this row.
                                table.Rows.Add(row);
                            }
                            // The reader is closed before the next table runs its own query on the
                            // same connection.
                            reader.Close();
                        }
                        else if (databaseType == DatabaseType.SQLSERVER)
                        {
                            // The named parameters @p0, @p1 and so on match the placeholders built
                            // in the WHERE pass, so here the order matters less than the names.
                            System.Data.SqlClient.SqlCommand adapter = new System.Data.SqlClient.SqlCommand(queryString, sqlConnection);
                            for (int p = 0; p < filterValues.Count; p++)
                            {
                                adapter.Parameters.AddWithValue("@p" + p, filterValues[p]);
                            }
                            // This loop reads and converts values in the same way as the OLE DB
                            // loop above.
                            System.Data.SqlClient.SqlDataReader reader = adapter.ExecuteReader();
                            while (reader.Read())
                            {
                                DataRow row = table.NewRow();
                                for (int j = 0; j < noColumns; j++)
                                {
                                    if (columns[j].DataType == TableDefinition.ColumnDataType.Text)
                                    {
                                        if (reader.IsDBNull(j)) row[j] = "";
                                        else if (reader.GetFieldType(j) == typeof(int)) row[j] = reader.GetInt32(j);
                                        else if (reader.GetFieldType(j) == typeof(short)) row[j] = reader.GetInt16(j);
                                        else if (reader.GetFieldType(j) == typeof(long)) row[j] = reader.GetInt64(j);
                                        else row[j] = reader.GetValue(j).ToString().Trim();
                                    }
                                    else if (columns[j].DataType == TableDefinition.ColumnDataType.Integer)
                                    {
                                        // As in the OLE DB path, integer values pass through
                                        // unchanged and any other non-null value must be a string
                                        // field.
                                        if (columns[j].RecalculateOnOpen) // lookup
                                        {
                                            if (reader.IsDBNull(j)) row[j] = "";
                                            else if (reader.GetFieldType(j) == typeof(int)) row[j] = reader.GetInt32(j);
                                            else if (reader.GetFieldType(j) == typeof(short)) row[j] = reader.GetInt16(j);
                                            else if (reader.GetFieldType(j) == typeof(long)) row[j] = reader.GetInt64(j);
                                            else row[j] = reader.GetString(j).Trim();
                                        }
                                        else if (columns[j].SampleSize > 0) // text
                                        {
                                            if (reader.IsDBNull(j)) row[j] = "";
                                            else row[j] = reader.GetString(j).Trim();
                                        }
                                        else
                                        {
                                            // Null becomes 0, the multiplier is not applied, and
                                            // unlisted source types leave the cell DBNull.
                                            if (reader.GetFieldType(j) == typeof(int))
                                            {
                                                if (reader.IsDBNull(j)) row[j] = 0;
                                                else row[j] = reader.GetInt32(j);
                                            }
                                            else if (reader.GetFieldType(j) == typeof(short))
                                            {
                                                if (reader.IsDBNull(j)) row[j] = 0;
                                                else row[j] = reader.GetInt16(j);
                                            }
                                            else if (reader.GetFieldType(j) == typeof(long))
                                            {
                                                if (reader.IsDBNull(j)) row[j] = 0;
                                                else row[j] = reader.GetInt64(j);
                                            }
                                            else if (reader.GetFieldType(j) == typeof(double))
                                            {
                                                if (reader.IsDBNull(j)) row[j] = 0;
                                                else row[j] = reader.GetDouble(j);
                                            }
                                        }
                                    }
                                    else if ((columns[j].DataType == TableDefinition.ColumnDataType.Double) && !columns[j].ApplyDefaults)
                                    {
                                        // Numeric values are scaled by multipliers[j], and null
                                        // becomes 0.0 without scaling.
                                        if (reader.GetFieldType(j) == typeof(double))
                                        {
                                            if (reader.IsDBNull(j)) row[j] = 0.0;
                                            else row[j] = multipliers[j] * reader.GetDouble(j);
                                        }
                                        else if (reader.GetFieldType(j) == typeof(decimal))
                                        {
                                            if (reader.IsDBNull(j)) row[j] = 0.0;
                                            else row[j] = multipliers[j] * (double)reader.GetDecimal(j);
                                        }
                                        else if (reader.GetFieldType(j) == typeof(int))
                                        {
                                            if (reader.IsDBNull(j)) row[j] = 0.0;
                                            else row[j] = multipliers[j] * reader.GetInt32(j);
                                        }
                                        else if (reader.GetFieldType(j) == typeof(short))
                                        {
                                            if (reader.IsDBNull(j)) row[j] = 0.0;
                                            else row[j] = multipliers[j] * reader.GetInt16(j);
                                        }
                                        else if (reader.GetFieldType(j) == typeof(long))
                                        {
                                            if (reader.IsDBNull(j)) row[j] = 0.0;
                                            else row[j] = multipliers[j] * reader.GetInt64(j);
                                        }
                                    }
                                    else if ((columns[j].DataType == TableDefinition.ColumnDataType.Double) && columns[j].ApplyDefaults)
                                    {
                                        if (reader.GetFieldType(j) == typeof(DateTime))
                                        {
                                            // Same null-date handling as the OLE DB path.
                                            if (reader.IsDBNull(j)) row[j] = DBNull.Value;
                                            else row[j] = reader.GetDateTime(j);
                                        }
                                    }
                                    else if (columns[j].DataType == TableDefinition.ColumnDataType.Boolean)
                                    {
                                        // A null Boolean becomes false here too.
                                        if (reader.IsDBNull(j)) row[j] = false;
                                        else row[j] = reader.GetBoolean(j);
                                    }
                                }
                                table.Rows.Add(row);
                            }
                            // A SqlConnection without multiple active result sets refuses a new
                            // command while a reader is open. Closing the reader here lets the
                            // next table's query run.
                            reader.Close();
                        }
                    }
                }
            }
            // Clears the status that was set before the loop.
            StatusDisplay.SetStatus("");
            // Only the connection that was opened is closed. With any other databaseType nothing
            // is closed.
            if (databaseType == DatabaseType.ACCESS)
            {
                oleConnection.Close();
            }
            else if (databaseType == DatabaseType.SQLSERVER)
            {
                sqlConnection.Close();
            }
        }

        public ExcelSchema GetExcelSchema()
        {
            // Same as GetExcelSchema(false): the schema is not repopulated.
            return GetExcelSchemaBase(false);
        }

        public ExcelSchema GetExcelSchema(bool repopulate)
        {
            // repopulate is passed through to GetExcelSchemaBase unchanged.
            return GetExcelSchemaBase(repopulate);
        }

	}


}
