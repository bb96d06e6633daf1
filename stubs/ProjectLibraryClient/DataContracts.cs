// Stand-in for the maker's project library client (ProjectLibraryClient), written from its callers:
// the records the library server hands to the client (projects, their versions, parts, part groups).
using System;

namespace ProjectLibraryClient
{
    public enum VersionModeOptions
    {
        None = 0,
        MajorMinor = 1
    }

    /// <summary>Rights of a user on one project; each level includes the ones below it.</summary>
    public enum ACLPermissionOptions
    {
        None = 0,
        List = 1,
        Read = 2,
        Write = 3
    }
}

namespace ProjectLibraryClient.ProjectLibraryServer
{
    public class Project
    {
        public Guid ID { get; set; }
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
        public VersionModeOptions Version_Mode { get; set; }
        public ProjectVersion Project_Version { get; set; } = new ProjectVersion();
    }

    public class ProjectVersion
    {
        internal int Major;
        internal int Minor;
        public string Version_MajorMinor { get; set; } = "";
        public string Status_Text { get; set; } = "";
        public byte[] Content { get; set; }
    }

    public class PartGroup
    {
        public string ID { get; set; } = "";
        public string ParentGroupID { get; set; } = "";
        public string Category { get; set; } = "";
        public string Description { get; set; } = "";
    }

    public class Part
    {
        public string ID { get; set; } = "";
        public string ParentGroupID { get; set; } = "";
        public string Description { get; set; } = "";
        public string SourceCategory { get; set; } = "";
        public string SourceReference { get; set; } = "";
        public string Quality { get; set; } = "";
        public string Environment { get; set; } = "";
        public string Type { get; set; } = "";
        public string Vendor { get; set; } = "";
        public string Packaging { get; set; } = "";
        public string RatedVoltage { get; set; } = "";
        public string RatedPower { get; set; } = "";
        public string FailureDataFormat { get; set; } = "";
        public string FailureDataValue { get; set; } = "";
        public string MIL217Category { get; set; } = "";
        public string MIL217Parameters { get; set; } = "";
        public string GJBCategory { get; set; } = "";
        public string GJBParameters { get; set; } = "";
        public string TelcordiaCategory { get; set; } = "";
        public string TelcordiaParameters { get; set; } = "";
        public string RDFCategory { get; set; } = "";
        public string RDFParameters { get; set; } = "";
        public string PLU217Category { get; set; } = "";
        public string PLU217Parameters { get; set; } = "";
        public int FailureDataType { get; set; }
        public double FailureRate { get; set; }
        public double Unavailability { get; set; }
        public double MTTR { get; set; }
    }
}
