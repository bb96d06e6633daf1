// Stand-in for the maker's project library server, written from the callers of its client
// (ProjectLibraryClient): it keeps the library in one SQLite file on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Data.Sqlite;
using ProjectLibraryClient;
using ProjectLibraryClient.ProjectLibraryServer;

namespace ProjectLibraryServer
{
    internal enum CheckinKind
    {
        NewMinorVersion,
        NewMajorVersion,
        ReplaceCurrentVersion
    }

    /// <summary>
    /// The project library: users, projects with every version kept, check-outs, permissions,
    /// parts and part groups. Each call opens its own connection, so programs on this machine
    /// share the file; a check-out is taken in one UPDATE so two users never both get it.
    /// </summary>
    internal class LibraryServer
    {
        public const string FileName = "ProjectLibrary.db";

        private const string Schema =
            "CREATE TABLE IF NOT EXISTS Users (Name TEXT PRIMARY KEY COLLATE NOCASE, Salt TEXT NOT NULL, PasswordHash TEXT NOT NULL, IsAdministrator INTEGER NOT NULL);" +
            "CREATE TABLE IF NOT EXISTS Projects (ID TEXT PRIMARY KEY, Name TEXT NOT NULL, Description TEXT NOT NULL, VersionMode INTEGER NOT NULL, CheckedOutBy TEXT);" +
            "CREATE TABLE IF NOT EXISTS ProjectVersions (ProjectID TEXT NOT NULL, Major INTEGER NOT NULL, Minor INTEGER NOT NULL, Comment TEXT NOT NULL, Author TEXT NOT NULL, Created TEXT NOT NULL, Content BLOB, PRIMARY KEY (ProjectID, Major, Minor));" +
            "CREATE TABLE IF NOT EXISTS Permissions (ProjectID TEXT NOT NULL, UserName TEXT NOT NULL COLLATE NOCASE, Permission INTEGER NOT NULL, PRIMARY KEY (ProjectID, UserName));" +
            "CREATE TABLE IF NOT EXISTS PartGroups (ID TEXT PRIMARY KEY COLLATE NOCASE, ParentGroupID TEXT NOT NULL, Category TEXT NOT NULL, Description TEXT NOT NULL);" +
            "CREATE TABLE IF NOT EXISTS Parts (ID TEXT PRIMARY KEY COLLATE NOCASE, ParentGroupID TEXT, Description TEXT, SourceCategory TEXT, SourceReference TEXT, Quality TEXT, Environment TEXT, Type TEXT, Vendor TEXT, Packaging TEXT, RatedVoltage TEXT, RatedPower TEXT, FailureDataFormat TEXT, FailureDataValue TEXT, MIL217Category TEXT, MIL217Parameters TEXT, GJBCategory TEXT, GJBParameters TEXT, TelcordiaCategory TEXT, TelcordiaParameters TEXT, RDFCategory TEXT, RDFParameters TEXT, PLU217Category TEXT, PLU217Parameters TEXT, FailureDataType INTEGER, FailureRate REAL, Unavailability REAL, MTTR REAL);";

        // The Parts columns in table order; each is a property of Part with the same name.
        private static readonly string[] PartColumns =
        {
            "ID", "ParentGroupID", "Description", "SourceCategory", "SourceReference", "Quality", "Environment", "Type", "Vendor",
            "Packaging", "RatedVoltage", "RatedPower", "FailureDataFormat", "FailureDataValue", "MIL217Category", "MIL217Parameters",
            "GJBCategory", "GJBParameters", "TelcordiaCategory", "TelcordiaParameters", "RDFCategory", "RDFParameters",
            "PLU217Category", "PLU217Parameters", "FailureDataType", "FailureRate", "Unavailability", "MTTR"
        };

        private readonly string connectionString;

        public LibraryServer(string folder)
        {
            Directory.CreateDirectory(folder);
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = Path.Combine(folder, FileName);
            connectionString = builder.ToString();
            Execute(Schema);
        }

        private SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection(connectionString);
            connection.Open();
            return connection;
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, params object[] values)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        private int Execute(string sql, params object[] values)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, values))
            {
                return command.ExecuteNonQuery();
            }
        }

        private object Scalar(string sql, params object[] values)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, values))
            {
                return command.ExecuteScalar();
            }
        }

        // ---- users ----

        private static string Hash(string password, string salt)
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, Convert.FromBase64String(salt), 10000))
            {
                return Convert.ToBase64String(derive.GetBytes(32));
            }
        }

        public bool HasUsers()
        {
            return Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Users")) > 0;
        }

        public bool UserExists(string name)
        {
            return Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Users WHERE Name=@p0", name)) > 0;
        }

        /// <summary>Adds the user or, when the name exists, sets a new password and role.</summary>
        public void SaveUser(string name, string password, bool isAdministrator)
        {
            byte[] saltBytes = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(saltBytes);
            }
            string salt = Convert.ToBase64String(saltBytes);
            Execute("INSERT OR REPLACE INTO Users (Name, Salt, PasswordHash, IsAdministrator) VALUES (@p0, @p1, @p2, @p3)",
                name, salt, Hash(password, salt), isAdministrator ? 1 : 0);
        }

        public void SetAdministrator(string name, bool isAdministrator)
        {
            Execute("UPDATE Users SET IsAdministrator=@p1 WHERE Name=@p0", name, isAdministrator ? 1 : 0);
        }

        public void RemoveUser(string name)
        {
            Execute("DELETE FROM Permissions WHERE UserName=@p0; DELETE FROM Users WHERE Name=@p0", name);
        }

        /// <summary>True when the user exists and the password is his; gives his role and the name
        /// as stored.</summary>
        public bool CheckPassword(string name, string password, out string storedName, out bool isAdministrator)
        {
            storedName = null;
            isAdministrator = false;
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, "SELECT Name, Salt, PasswordHash, IsAdministrator FROM Users WHERE Name=@p0", name))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read() || Hash(password, reader.GetString(1)) != reader.GetString(2))
                {
                    return false;
                }
                storedName = reader.GetString(0);
                isAdministrator = reader.GetInt64(3) != 0;
                return true;
            }
        }

        /// <summary>User names with their administrator flag, by name.</summary>
        public List<KeyValuePair<string, bool>> ListUsers()
        {
            List<KeyValuePair<string, bool>> users = new List<KeyValuePair<string, bool>>();
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, "SELECT Name, IsAdministrator FROM Users ORDER BY Name"))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    users.Add(new KeyValuePair<string, bool>(reader.GetString(0), reader.GetInt64(1) != 0));
                }
            }
            return users;
        }

        // ---- projects ----

        public ACLPermissionOptions GetPermission(Guid id, string user, bool isAdministrator)
        {
            if (isAdministrator)
            {
                return ACLPermissionOptions.Write;
            }
            object value = Scalar("SELECT Permission FROM Permissions WHERE ProjectID=@p0 AND UserName=@p1", id.ToString(), user);
            return value == null ? ACLPermissionOptions.None : (ACLPermissionOptions)Convert.ToInt32(value);
        }

        public void SetPermission(Guid id, string user, ACLPermissionOptions permission)
        {
            if (permission == ACLPermissionOptions.None)
            {
                Execute("DELETE FROM Permissions WHERE ProjectID=@p0 AND UserName=@p1", id.ToString(), user);
            }
            else
            {
                Execute("INSERT OR REPLACE INTO Permissions (ProjectID, UserName, Permission) VALUES (@p0, @p1, @p2)", id.ToString(), user, (int)permission);
            }
        }

        /// <summary>The projects the user holds at least the given right on, by name, each with its
        /// latest version and no content.</summary>
        public List<Project> ListProjects(string user, bool isAdministrator, ACLPermissionOptions required)
        {
            List<Guid> ids = new List<Guid>();
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, "SELECT ID FROM Projects ORDER BY Name"))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    ids.Add(new Guid(reader.GetString(0)));
                }
            }
            List<Project> projects = new List<Project>();
            foreach (Guid id in ids)
            {
                if (GetPermission(id, user, isAdministrator) >= required)
                {
                    Project project = GetProject(id, user, false);
                    if (project != null)
                    {
                        projects.Add(project);
                    }
                }
            }
            return projects;
        }

        /// <summary>The project with its latest version, or null when there is none with this ID.
        /// The version status tells who holds the check-out, seen from the given user.</summary>
        public Project GetProject(Guid id, string user, bool withContent)
        {
            Project project = new Project();
            string checkedOutBy;
            using (SqliteConnection connection = Open())
            {
                using (SqliteCommand command = Command(connection, "SELECT Name, Description, VersionMode, CheckedOutBy FROM Projects WHERE ID=@p0", id.ToString()))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        return null;
                    }
                    project.ID = id;
                    project.Name = reader.GetString(0);
                    project.Description = reader.GetString(1);
                    project.Version_Mode = (VersionModeOptions)reader.GetInt32(2);
                    checkedOutBy = reader.IsDBNull(3) ? null : reader.GetString(3);
                }
                string sql = "SELECT Major, Minor" + (withContent ? ", Content" : "") + " FROM ProjectVersions WHERE ProjectID=@p0 ORDER BY Major DESC, Minor DESC LIMIT 1";
                using (SqliteCommand command = Command(connection, sql, id.ToString()))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        project.Project_Version.Major = reader.GetInt32(0);
                        project.Project_Version.Minor = reader.GetInt32(1);
                        project.Project_Version.Version_MajorMinor = project.Project_Version.Major + "." + project.Project_Version.Minor;
                        if (withContent && !reader.IsDBNull(2))
                        {
                            project.Project_Version.Content = (byte[])reader.GetValue(2);
                        }
                    }
                }
            }
            if (checkedOutBy == null)
            {
                project.Project_Version.Status_Text = "Checked in";
            }
            else if (string.Equals(checkedOutBy, user, StringComparison.OrdinalIgnoreCase))
            {
                project.Project_Version.Status_Text = "Checked out";
            }
            else
            {
                project.Project_Version.Status_Text = "Checked out by " + checkedOutBy;
            }
            return project;
        }

        /// <summary>Stores a new project as version 1.0, checked in, and gives its owner the right
        /// to write it.</summary>
        public Guid AddProject(string name, string description, VersionModeOptions versionMode, byte[] content, string user)
        {
            Guid id = Guid.NewGuid();
            Execute("INSERT INTO Projects (ID, Name, Description, VersionMode, CheckedOutBy) VALUES (@p0, @p1, @p2, @p3, NULL);" +
                "INSERT INTO ProjectVersions (ProjectID, Major, Minor, Comment, Author, Created, Content) VALUES (@p0, 1, 0, '', @p4, @p5, @p6);" +
                "INSERT INTO Permissions (ProjectID, UserName, Permission) VALUES (@p0, @p4, @p7)",
                id.ToString(), name, description, (int)versionMode, user, DateTime.Now.ToString("s"), content, (int)ACLPermissionOptions.Write);
            return id;
        }

        public void DeleteProject(Guid id)
        {
            Execute("DELETE FROM Permissions WHERE ProjectID=@p0; DELETE FROM ProjectVersions WHERE ProjectID=@p0; DELETE FROM Projects WHERE ID=@p0", id.ToString());
        }

        /// <summary>Gives the check-out to the user unless another user holds it. Returns who holds
        /// it afterwards.</summary>
        public string Checkout(Guid id, string user)
        {
            Execute("UPDATE Projects SET CheckedOutBy=@p1 WHERE ID=@p0 AND CheckedOutBy IS NULL", id.ToString(), user);
            object holder = Scalar("SELECT CheckedOutBy FROM Projects WHERE ID=@p0", id.ToString());
            return holder == null || holder is DBNull ? null : (string)holder;
        }

        /// <summary>Releases the user's check-out without storing anything; an administrator may
        /// release anybody's. False when the user held none.</summary>
        public bool CancelCheckout(Guid id, string user, bool isAdministrator)
        {
            if (isAdministrator)
            {
                return Execute("UPDATE Projects SET CheckedOutBy=NULL WHERE ID=@p0 AND CheckedOutBy IS NOT NULL", id.ToString()) > 0;
            }
            return Execute("UPDATE Projects SET CheckedOutBy=NULL WHERE ID=@p0 AND CheckedOutBy=@p1", id.ToString(), user) > 0;
        }

        /// <summary>Stores the content of a project the user has checked out and releases the
        /// check-out. A project kept without versions always replaces its one version.</summary>
        public void Checkin(Guid id, string user, string comment, byte[] content, CheckinKind kind)
        {
            using (SqliteConnection connection = Open())
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                int major = 1;
                int minor = 0;
                VersionModeOptions mode;
                using (SqliteCommand command = Command(connection, "SELECT VersionMode, CheckedOutBy FROM Projects WHERE ID=@p0", id.ToString()))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        throw new InvalidOperationException("The project is no longer in the library.");
                    }
                    if (reader.IsDBNull(1) || !string.Equals(reader.GetString(1), user, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidOperationException("The project is not checked out to " + user + ".");
                    }
                    mode = (VersionModeOptions)reader.GetInt32(0);
                }
                using (SqliteCommand command = Command(connection, "SELECT Major, Minor FROM ProjectVersions WHERE ProjectID=@p0 ORDER BY Major DESC, Minor DESC LIMIT 1", id.ToString()))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        major = reader.GetInt32(0);
                        minor = reader.GetInt32(1);
                    }
                }
                string sql;
                if (mode == VersionModeOptions.None || kind == CheckinKind.ReplaceCurrentVersion)
                {
                    sql = "UPDATE ProjectVersions SET Comment=@p3, Author=@p4, Created=@p5, Content=@p6 WHERE ProjectID=@p0 AND Major=@p1 AND Minor=@p2";
                }
                else
                {
                    sql = "INSERT INTO ProjectVersions (ProjectID, Major, Minor, Comment, Author, Created, Content) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)";
                    if (kind == CheckinKind.NewMajorVersion)
                    {
                        major++;
                        minor = 0;
                    }
                    else
                    {
                        minor++;
                    }
                }
                using (SqliteCommand command = Command(connection, sql + "; UPDATE Projects SET CheckedOutBy=NULL WHERE ID=@p0",
                    id.ToString(), major, minor, comment ?? "", user, DateTime.Now.ToString("s"), content))
                {
                    command.Transaction = transaction;
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
        }

        /// <summary>Writes the projects, versions (without content), users and permissions into
        /// another SQLite file, replacing the tables it had, for reports on the library.</summary>
        public void CopyCatalogue(string databaseFile)
        {
            Execute("ATTACH DATABASE @p0 AS report;" +
                "DROP TABLE IF EXISTS report.Projects; CREATE TABLE report.Projects AS SELECT ID, Name, Description, VersionMode, CheckedOutBy FROM Projects;" +
                "DROP TABLE IF EXISTS report.ProjectVersions; CREATE TABLE report.ProjectVersions AS SELECT ProjectID, Major, Minor, Comment, Author, Created FROM ProjectVersions;" +
                "DROP TABLE IF EXISTS report.Users; CREATE TABLE report.Users AS SELECT Name, IsAdministrator FROM Users;" +
                "DROP TABLE IF EXISTS report.Permissions; CREATE TABLE report.Permissions AS SELECT ProjectID, UserName, Permission FROM Permissions;" +
                "DETACH DATABASE report", databaseFile);
        }

        // ---- parts ----

        // Imported groups and parts hang below the root group of their source category (USER);
        // the root is made when the first one arrives.
        private static void AddRootGroup(SqliteConnection connection, SqliteTransaction transaction, string parentGroupId, string category)
        {
            if (parentGroupId.Length > 0 && string.Equals(parentGroupId, category, StringComparison.OrdinalIgnoreCase))
            {
                using (SqliteCommand command = Command(connection, "INSERT OR IGNORE INTO PartGroups (ID, ParentGroupID, Category, Description) VALUES (@p0, '', @p0, @p0)", category))
                {
                    command.Transaction = transaction;
                    command.ExecuteNonQuery();
                }
            }
        }

        public void SavePartGroups(List<PartGroup> groups, bool replaceExisting)
        {
            using (SqliteConnection connection = Open())
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                foreach (PartGroup group in groups)
                {
                    AddRootGroup(connection, transaction, group.ParentGroupID, group.Category);
                    string sql = (replaceExisting ? "INSERT OR REPLACE" : "INSERT") + " INTO PartGroups (ID, ParentGroupID, Category, Description) VALUES (@p0, @p1, @p2, @p3)";
                    using (SqliteCommand command = Command(connection, sql, group.ID, group.ParentGroupID, group.Category, group.Description))
                    {
                        command.Transaction = transaction;
                        command.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
        }

        public List<PartGroup> FindPartGroups(List<PartGroupQueryDefinition> queries)
        {
            List<string> conditions = new List<string>();
            List<object> values = new List<object>();
            foreach (PartGroupQueryDefinition query in queries)
            {
                string column = query.Type == PartGroupQueryDefinition.TypeOptions.Category ? "Category" : "ID";
                conditions.Add(Condition(column, query.Value, values));
            }
            List<PartGroup> groups = new List<PartGroup>();
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, "SELECT ID, ParentGroupID, Category, Description FROM PartGroups" + Where(conditions) + " ORDER BY Description", values.ToArray()))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    PartGroup group = new PartGroup();
                    group.ID = reader.GetString(0);
                    group.ParentGroupID = reader.GetString(1);
                    group.Category = reader.GetString(2);
                    group.Description = reader.GetString(3);
                    groups.Add(group);
                }
            }
            return groups;
        }

        public void SaveParts(List<Part> parts, bool replaceExisting)
        {
            string sql = (replaceExisting ? "INSERT OR REPLACE" : "INSERT") + " INTO Parts (" + string.Join(", ", PartColumns) + ") VALUES (";
            for (int i = 0; i < PartColumns.Length; i++)
            {
                sql += (i > 0 ? ", @p" : "@p") + i;
            }
            sql += ")";
            using (SqliteConnection connection = Open())
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                foreach (Part part in parts)
                {
                    AddRootGroup(connection, transaction, part.ParentGroupID, part.SourceCategory);
                    object[] values = new object[PartColumns.Length];
                    for (int i = 0; i < PartColumns.Length; i++)
                    {
                        values[i] = typeof(Part).GetProperty(PartColumns[i]).GetValue(part, null);
                    }
                    using (SqliteCommand command = Command(connection, sql, values))
                    {
                        command.Transaction = transaction;
                        command.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>Parts meeting every condition, by ID; at most maxRows of them when maxRows is
        /// above 0.</summary>
        public List<Part> FindParts(List<PartQueryDefinition> queries, int maxRows)
        {
            List<string> conditions = new List<string>();
            List<object> values = new List<object>();
            foreach (PartQueryDefinition query in queries)
            {
                string column = query.Type.ToString();
                if (Array.IndexOf(PartColumns, column) < 0)
                {
                    throw new ArgumentException("Unknown part query " + column);
                }
                conditions.Add(Condition(column, query.Value, values));
            }
            string sql = "SELECT " + string.Join(", ", PartColumns) + " FROM Parts" + Where(conditions) + " ORDER BY ID";
            if (maxRows > 0)
            {
                sql += " LIMIT " + maxRows;
            }
            List<Part> parts = new List<Part>();
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, values.ToArray()))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Part part = new Part();
                    for (int i = 0; i < PartColumns.Length; i++)
                    {
                        if (!reader.IsDBNull(i))
                        {
                            System.Reflection.PropertyInfo property = typeof(Part).GetProperty(PartColumns[i]);
                            property.SetValue(part, Convert.ChangeType(reader.GetValue(i), property.PropertyType), null);
                        }
                    }
                    parts.Add(part);
                }
            }
            return parts;
        }

        /// <summary>Deletes the parts of a group, and with includeSubGroups those of every group
        /// below it.</summary>
        public int DeletePartsByPartGroup(string groupId, bool includeSubGroups)
        {
            int count = 0;
            foreach (string id in GroupTree(groupId, includeSubGroups))
            {
                count += Execute("DELETE FROM Parts WHERE ParentGroupID=@p0 COLLATE NOCASE", id);
            }
            return count;
        }

        /// <summary>Deletes the groups below a group (all levels with includeSubGroups, else only
        /// the next), and the group itself unless keepGroup.</summary>
        public int DeletePartGroups(string groupId, bool includeSubGroups, bool keepGroup)
        {
            List<string> ids = GroupTree(groupId, includeSubGroups);
            if (!includeSubGroups)
            {
                ids.AddRange(Children(groupId));
            }
            int count = 0;
            foreach (string id in ids)
            {
                if (!keepGroup || !string.Equals(id, groupId, StringComparison.OrdinalIgnoreCase))
                {
                    count += Execute("DELETE FROM PartGroups WHERE ID=@p0", id);
                }
            }
            return count;
        }

        private List<string> Children(string groupId)
        {
            List<string> children = new List<string>();
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, "SELECT ID FROM PartGroups WHERE ParentGroupID=@p0 COLLATE NOCASE", groupId))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    children.Add(reader.GetString(0));
                }
            }
            return children;
        }

        // The group and, with includeSubGroups, every group below it.
        private List<string> GroupTree(string groupId, bool includeSubGroups)
        {
            List<string> ids = new List<string>();
            ids.Add(groupId);
            for (int i = 0; includeSubGroups && i < ids.Count; i++)
            {
                foreach (string child in Children(ids[i]))
                {
                    if (!ids.Exists(id => string.Equals(id, child, StringComparison.OrdinalIgnoreCase)))
                    {
                        ids.Add(child);
                    }
                }
            }
            return ids;
        }

        private static string Condition(string column, string value, List<object> values)
        {
            values.Add(value ?? "");
            string parameter = "@p" + (values.Count - 1);
            return (value != null && value.Contains("%")) ? column + " LIKE " + parameter : column + "=" + parameter + " COLLATE NOCASE";
        }

        private static string Where(List<string> conditions)
        {
            return conditions.Count == 0 ? "" : " WHERE " + string.Join(" AND ", conditions);
        }
    }
}
