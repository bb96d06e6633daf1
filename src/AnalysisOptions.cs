/*
 * Holds a flat set of public analysis settings: name and description, many on/off switches, table
 * column type, length limit and table kind, numeric limits and a label array. The constructor sets
 * only the four numeric limits. Every other field keeps its declared initializer or the language
 * default: false, zero, or null for the strings and Labels.
 */
using System.Windows.Forms;

using ProjectLibrary;

internal partial class AnalysisOptions
{
	public string Name;

	public string Description;

	public bool ShowSummary;

	public bool ShowDetails;

	public bool ExportResults;

	public bool IncludeTimeline;

	public bool IncludeCharts;

	public bool LogWarnings;

	public bool LogErrors;

	public bool StopOnError;

	public bool AllowOverride;

	public bool RoundValues;

	public bool ShowPercentages;

	public bool ShowTotals;

	public bool IncludeHidden;

    public bool SortByName = false;

    public bool SortDescending = false;

    public bool UseCache = false;

	public TableDefinition.ColumnDataType DataType = TableDefinition.ColumnDataType.Default;

	public TableDefinition.LengthLimit LengthLimit = TableDefinition.LengthLimit.Standard;

	public bool EnableRepair;

	public bool RecalculateOnOpen;

	public bool ValidateInputs;

	public bool CheckLoops;

	public bool ApplyDefaults;

	public bool ShowLegend;

	public bool ShowGrid;

	public bool UseColors;

	public bool PrintHeaders;

	public bool PrintFooters;

	public bool SaveBackup;

	public bool ConfirmDelete;

	public bool AutoSave;

	public bool TrackChanges;

	public TableDefinition.TableKind TableKind = TableDefinition.TableKind.Unassigned;

	public int MaxIterations;

	public int TimeLimit;

	public double Tolerance;

	public double Threshold;

	public int SampleSize;

	public string[] Labels;

	public AnalysisOptions()
	{
		// Iterations and time take the int bounds from ValueConverter, and tolerance and threshold
		// take the double ones, so they start at extreme values rather than zero.
		this.MaxIterations = ValueConverter.GetMinInt();
		this.TimeLimit = ValueConverter.GetMaxInt();
		this.Tolerance = ValueConverter.GetLowestDouble();
		this.Threshold = ValueConverter.GetLargeDouble();
	}
}
