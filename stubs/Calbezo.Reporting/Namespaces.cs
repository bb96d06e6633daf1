// Stand-in for the maker's libraries: namespaces the program imports without using a type from
// them (Calbezo, Calbezo.Database, Calbezo.Database.ReliabilityWorkbench, Calbezo.Languages,
// Calbezo.Licensing, Calbezo.Localization).
namespace Calbezo { }
namespace Calbezo.Database { }
namespace Calbezo.Database.ReliabilityWorkbench { }
namespace Calbezo.Languages { }
namespace Calbezo.Licensing { }
namespace Calbezo.Localization { }
