// Stand-in for the maker's project library client (ProjectLibraryClient), written from its callers:
// the parts library the project library server keeps.
using System;
using System.Collections.Generic;
using ProjectLibraryClient.ProjectLibraryServer;

namespace ProjectLibraryClient
{
    public class PartOperations
    {
        private readonly EnterpriseProjects client;

        internal PartOperations(EnterpriseProjects client)
        {
            this.client = client;
        }

        public PartGroupsResult DownloadPartGroups(IntPtr handle, List<PartGroupQueryDefinition> queries)
        {
            PartGroupsResult result = new PartGroupsResult();
            result.PartGroups = client.SignedIn(handle).FindPartGroups(queries);
            return result;
        }

        /// <summary>Parts meeting every query, at most maxRows (all when 0).</summary>
        public PartsResult DownloadParts(IntPtr handle, List<PartQueryDefinition> queries, int maxRows)
        {
            PartsResult result = new PartsResult();
            result.Parts = client.SignedIn(handle).FindParts(queries, maxRows);
            return result;
        }

        /// <summary>Stores the groups; with replaceExisting a group of the same ID is replaced,
        /// else it makes the upload fail.</summary>
        public PartGroupsResult UploadPartGroups(IntPtr handle, List<PartGroup> partGroups, bool replaceExisting)
        {
            PartGroupsResult result = new PartGroupsResult();
            try
            {
                client.SignedIn(handle).SavePartGroups(partGroups, replaceExisting);
            }
            catch (Microsoft.Data.Sqlite.SqliteException)
            {
                result.ResultValue = PartGroupsResult.ResultOptions.Failed;
            }
            return result;
        }

        public PartsResult UploadParts(IntPtr handle, List<Part> parts, bool replaceExisting)
        {
            PartsResult result = new PartsResult();
            try
            {
                client.SignedIn(handle).SaveParts(parts, replaceExisting);
            }
            catch (Microsoft.Data.Sqlite.SqliteException)
            {
                result.ResultValue = PartsResult.ResultOptions.Failed;
            }
            return result;
        }

        /// <summary>Deletes the parts of the group, with includeSubGroups also those of the groups
        /// below it.</summary>
        public PartGroupsResult DeletePartsByPartGroup(IntPtr handle, string partGroupId, bool includeSubGroups)
        {
            client.SignedIn(handle).DeletePartsByPartGroup(partGroupId, includeSubGroups);
            return new PartGroupsResult();
        }

        /// <summary>Deletes the groups below the group (every level with includeSubGroups) and the
        /// group itself unless keepGroup.</summary>
        public PartGroupsResult DeletePartGroups(IntPtr handle, string partGroupId, bool includeSubGroups, bool keepGroup)
        {
            client.SignedIn(handle).DeletePartGroups(partGroupId, includeSubGroups, keepGroup);
            return new PartGroupsResult();
        }
    }
}
