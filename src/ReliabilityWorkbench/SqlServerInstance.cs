/*
 * Holds one SQL Server instance and builds it from the browser's text replies.
 * ParseBrowserResponse decodes a reply buffer and splits it into records, then the string
 * constructor fills each record's fields through ParseResponse. ToString produces the name used
 * both as the connection data source and as the duplicate key.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ReliabilityWorkbench
{
    public class SqlServerInstance
    {
        private string serverName;
        private string instanceName;
        private string version;
        private bool isClustered;

        public string ServerName { get { return serverName; } set { serverName = value; } }
        public string InstanceName { get { return instanceName; } set { instanceName = value; } }
        public string Version { get { return version; } set { version = value; } }
        public bool IsClustered { get { return isClustered; } set { isClustered = value; } }

        /// <summary>
        /// Example: ServerName "HOST" with InstanceName "SQLEXPRESS" gives "HOST\SQLEXPRESS". An
        /// empty name or "MSSQLSERVER" gives just "HOST".
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(InstanceName))
                return ServerName;
            if (InstanceName == "MSSQLSERVER")
                return ServerName;
            return ServerName + "\\" + InstanceName;
        }

        public SqlServerInstance()
        {
        }

        public SqlServerInstance(string info)
        {
            this.ParseResponse(info);
        }

        /// <summary>
        /// Bytes 1–2 hold a little-endian Int16 length, and the text starts at byte 3. Records are
        /// separated by ";;", and empty records are dropped.
        /// </summary>
        internal static List<SqlServerInstance> ParseBrowserResponse(byte[] buffer, int codePage)
        {
            List<SqlServerInstance> list = new List<SqlServerInstance>();
            Encoding encoding;
            if (codePage > -1)
            {
                encoding = Encoding.GetEncoding(codePage);
            }
            else
            {
                encoding = Encoding.GetEncoding(System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ANSICodePage);
            }

            string text = encoding.GetString(buffer, 3, (int)BitConverter.ToInt16(buffer, 1));
            string[] array;
            array = text
                .Split(new string[]
				{
					";;"
				}, StringSplitOptions.RemoveEmptyEntries);

            foreach (string item in array)
                list.Add(new SqlServerInstance(item));

            return list;
        }

        /// <summary>
        /// Fields alternate key;value. Keys match ignoring case, and unknown keys are skipped.
        /// Example: "ServerName;HOST;IsClustered;Yes" sets ServerName to "HOST" and IsClustered to
        /// true.
        /// </summary>
        private void ParseResponse(string info)
        {
            string text = info;
            string[] array = text.Split(new char[]
					{
						';'
					});
            for (int i = 0; i < array.Length; i += 2)
            {
                switch (array[i].ToLowerInvariant())
                {
                    case "servername":
                        this.ServerName = array[i + 1];
                        break;
                    case "instancename":
                        this.InstanceName = array[i + 1];
                        break;
                    case "isclustered":
                        this.IsClustered = array[i + 1].ToLower() == "yes";
                        break;
                    case "version":
                        this.Version = array[i + 1];
                        break;
                }
            }
        }
    }
}
