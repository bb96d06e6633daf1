/*
 * Holds one named reliability parameter with its value, limit, distribution, measure kind and
 * descriptive text, along with an id and an optional tree node link. The static helpers give a
 * translated label for each measure. MarkChangedIfDifferent calls ResetAll on the project when an
 * edit touches a numeric or type field. IsValid hands the check to ProjectDataManager.
 */
using System.Windows.Forms;

internal class ReliabilityParameter
{
	/// <summary>
	/// Ten members numbered 0 to 9. GetTypeCount returns that count as a literal, so adding a
	/// member means changing it too.
	/// </summary>
	public enum MeasureType : int
	{
		FailureRate = 0,
		TestInterval = 1,
		TimeAtRisk = 2,
		Unavailability = 3,
		Frequency = 4,
		RepairRate = 5,
		MeanTimeToFailure = 6,
		MeanTimeToRepair = 7,
		StandbyFailureRate = 8,
		CharacteristicLifetime = 9
	}

	public string Name;

	public string Title;

	public int Index;

	public MeasureType Measure;

	public double Value;

	public double Limit;

	public ReliabilityModel.DistributionType Distribution;

	public string Caption;

	public string Description;

	public string Formula;

	public string Unit;

	public string Symbol;

	public string Source;

	public string Comment;

	public string Reference;

	public string Keyword;

	public int Order;

	public string Category;

	public string Id;

	public TreeNode TreeNode;

	public bool IsEnabled;

	public int Decimals;

	public int Precision;

	public FaultTreeModel.ItemKind Kind;

	/// <summary>
	/// Index starts at -1 and every text field at an empty string, so readers need no null checks.
	/// Each instance gets a fresh Id.
	/// </summary>
	public ReliabilityParameter(string name)
	{
		Name = name;
		Index = -1;
		TreeNode = null;
		Caption = "";
		Description = "";
		Formula = "";
		Unit = "";
		Symbol = "";
		Source = "";
		Comment = "";
		Reference = "";
		Keyword = "";
		Title = "";
		Category = "";
		Id = ValueConverter.NewId();
	}

	/// <summary>
	/// Copies the data fields only. Id, TreeNode, Kind, Decimals and Precision stay as they were,
	/// so the target keeps its own identity and tree link.
	/// </summary>
	public void CopyFrom(ReliabilityParameter other)
	{
		Name = other.Name;
		Index = other.Index;
		Title = other.Title;
		Value = other.Value;
		Distribution = other.Distribution;
		Limit = other.Limit;
		Caption = other.Caption;
		Description = other.Description;
		Formula = other.Formula;
		Unit = other.Unit;
		Symbol = other.Symbol;
		Source = other.Source;
		Comment = other.Comment;
		Reference = other.Reference;
		Keyword = other.Keyword;
		Category = other.Category;
		Measure = other.Measure;
		Order = other.Order;
		IsEnabled = other.IsEnabled;
	}

	public static int GetTypeCount()
	{
		return 10;
	}

	public static string GetMeasureLabel(MeasureType measure)
	{
		switch (measure)
		{
		case MeasureType.CharacteristicLifetime:
			return Translator.Translate("Characteristic lifetime");
		case MeasureType.Frequency:
			return Translator.Translate("Frequency");
		case MeasureType.TestInterval:
			return Translator.Translate("Test interval");
		case MeasureType.MeanTimeToFailure:
			return Translator.Translate("MTTF");
		case MeasureType.MeanTimeToRepair:
			return Translator.Translate("MTTR");
		case MeasureType.RepairRate:
			return Translator.Translate("Repair rate");
		case MeasureType.StandbyFailureRate:
			return Translator.Translate("Standby failure rate");
		case MeasureType.TimeAtRisk:
			return Translator.Translate("Time at risk");
		case MeasureType.Unavailability:
			return Translator.Translate("Unavailability");
		case MeasureType.FailureRate:
			return Translator.Translate("Failure rate");
		// Any value outside the ten members gets an empty label.
		default:
			return "";
		}
	}

	/// <summary>
	/// Only Index, Value, Distribution, Limit and Measure count as a change. Edits to names or
	/// other text leave the project untouched.
	/// </summary>
	public static void MarkChangedIfDifferent(FaultTreeModel project, ReliabilityParameter original, ReliabilityParameter edited)
	{
		if (original.Index != edited.Index || original.Value != edited.Value || original.Distribution != edited.Distribution || original.Limit != edited.Limit || original.Measure != edited.Measure)
		{
			project.ResetAll();
		}
	}

	public bool IsValid()
	{
		return ProjectDataManager.ValidateFailureCause(this);
	}
}
