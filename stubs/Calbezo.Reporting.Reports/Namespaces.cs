// Stand-in for the maker's reporting library: namespaces the program imports without using a type
// from them (Calbezo.Reporting.Collections, .Exporters; DatabaseServices, Reporting,
// Reporting.Helpers), and the sort order of Calbezo.Reporting.Sort (ChartPlotter.PieAndParetoCharts.cs).
namespace Calbezo.Reporting.Collections { }
namespace Calbezo.Reporting.Exporters { }
namespace DatabaseServices { }
namespace Reporting { }
namespace Reporting.Helpers { }

namespace Calbezo.Reporting.Sort
{
    public enum SortType
    {
        None,
        Ascending,
        Descending
    }
}
