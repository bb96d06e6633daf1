// Stand-in for the maker's project library client (ProjectLibraryClient), written from its callers:
// the results of the client's operations and the queries on the parts library.
using System.Collections.Generic;
using ProjectLibraryClient.ProjectLibraryServer;

namespace ProjectLibraryClient
{
    public class ProjectResult
    {
        public enum ResultOptions
        {
            Failed = -1,
            Cancelled = 0,
            Denied = 1,
            CheckedOut = 2,
            OpenedLocally = 3,
            Viewed = 4,
            Selected = 5
        }

        public ResultOptions ResultValue { get; set; }
        public Project Project { get; set; }

        internal ProjectResult(ResultOptions resultValue, Project project)
        {
            ResultValue = resultValue;
            Project = project;
        }
    }

    public class PermissionResult
    {
        public enum ResultOptions
        {
            Failed = -1,
            Denied = 0,
            Granted = 1
        }

        public ResultOptions ResultValue { get; set; }
    }

    public class PartsResult
    {
        public enum ResultOptions
        {
            Failed = -1,
            Succeeded = 0
        }

        public ResultOptions ResultValue { get; set; }
        public List<Part> Parts { get; set; } = new List<Part>();
    }

    public class PartGroupsResult
    {
        public enum ResultOptions
        {
            Failed = -1,
            Succeeded = 0
        }

        public ResultOptions ResultValue { get; set; }
        public List<PartGroup> PartGroups { get; set; } = new List<PartGroup>();
    }

    /// <summary>One condition on a part field; conditions of one query list must all hold. A value
    /// holding % is matched with LIKE, any other value as the whole field, case ignored.</summary>
    public class PartQueryDefinition
    {
        public enum TypeOptions
        {
            ID = 0,
            SourceCategory = 1,
            SourceReference = 2,
            Description = 4,
            Environment = 5,
            Quality = 6,
            Type = 10,
            Vendor = 11,
            ParentGroupID = 12,
            Packaging = 13
        }

        public TypeOptions Type { get; set; }
        public string Value { get; set; } = "";
    }

    public class PartGroupQueryDefinition
    {
        public enum TypeOptions
        {
            ID = 0,
            Category = 1
        }

        public TypeOptions Type { get; set; }
        public string Value { get; set; } = "";
    }
}
