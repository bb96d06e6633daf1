/*
 * Holds the settings of one common cause failure model. Fields are public and read or written
 * directly, while the fixed-size checklist arrays are reached only through slot accessors. The
 * Kind field decides which factor group GetDisplayText formats and IsValid checks. CopyFrom lets
 * an editor work on a copy. NotifyIfChanged then compares that copy with the original to decide
 * whether the model's analysis state must be reset.
 */
using System.Windows.Forms;

/// <summary>
/// One common cause failure (CCF) model: its type and factors, the IEC checklist answers, and the
/// note fields shown on the CCF model form. Index is the CCF model group, -1 when there is none.
/// </summary>
internal partial class ComponentSpec
{
	public enum ItemKind
	{
		Beta,
		Mgl,
		Alpha,
		BetaBfr
	}

	/// <summary>
	/// Both checklist arrays have this length, so valid slots run from 0 to 49.
	/// </summary>
	private const int SlotCount = 50;

	public string Name;
	public string Id;
	public string Notes;
	public ComponentSpec.ItemKind Kind;
	public FaultTreeModel.ItemKind ItemState;
	public int Index;
	public int SortOrder;
	public int UsageMark;
	public bool Locked;
	public bool Enabled;
	public TreeNode TreeItem;
	public double PrimaryValue;
	public double MglSecondary;
	public double MglTertiary;
	public double AlphaPrimary;
	public double AlphaSecondary;
	public double AlphaTertiary;
	public double AlphaQuaternary;
	public double BfrPrimary;
	public double BfrSecondary;
	public double BfrTertiary;
	public double AdjustmentOne;
	public double AdjustmentTwo;
	public double AdjustmentThree;
	public double AdjustmentFour;
	public string Caption;
	public string Material;
	public string Standard;
	public string Finish;
	public string Grade;
	public string Coating;
	public string Connection;
	public string Location;
	public string Remarks;
	/// <summary>
	/// These arrays are private and are replaced only through CopyFrom, which copies element by
	/// element. Each instance therefore keeps its own arrays.
	/// </summary>
	private bool[] flags = new bool[SlotCount];
	private int[] levels = new int[SlotCount];

	/// <summary>
	/// Every string starts as empty rather than null. All factors start at 0, both flags are false,
	/// TreeItem is null and Index is -1 (no group).
	/// </summary>
	public ComponentSpec(string name)
	{
		this.Name = name;
		this.Id = "";
		this.Notes = "";
		this.Kind = ComponentSpec.ItemKind.Beta;
		this.ItemState = FaultTreeModel.ItemKind.Empty;
		this.Index = -1;
		this.Caption = "";
		this.Material = "";
		this.Standard = "";
		this.Finish = "";
		this.Grade = "";
		this.Coating = "";
		this.Connection = "";
		this.Location = "";
		this.Remarks = "";
	}

	/// <summary>
	/// The array contents are copied into this object's existing arrays, so a later SetFlag or
	/// SetLevel on either object does not affect the other. TreeItem is copied by reference, so
	/// both objects point at the same tree node.
	/// </summary>
	public void CopyFrom(ComponentSpec source)
	{
		this.Name = source.Name;
		this.Id = source.Id;
		this.Notes = source.Notes;
		this.Kind = source.Kind;
		this.ItemState = source.ItemState;
		this.Index = source.Index;
		this.SortOrder = source.SortOrder;
		this.UsageMark = source.UsageMark;
		this.Locked = source.Locked;
		this.Enabled = source.Enabled;
		this.TreeItem = source.TreeItem;
		this.PrimaryValue = source.PrimaryValue;
		this.MglSecondary = source.MglSecondary;
		this.MglTertiary = source.MglTertiary;
		this.AlphaPrimary = source.AlphaPrimary;
		this.AlphaSecondary = source.AlphaSecondary;
		this.AlphaTertiary = source.AlphaTertiary;
		this.AlphaQuaternary = source.AlphaQuaternary;
		this.BfrPrimary = source.BfrPrimary;
		this.BfrSecondary = source.BfrSecondary;
		this.BfrTertiary = source.BfrTertiary;
		this.AdjustmentOne = source.AdjustmentOne;
		this.AdjustmentTwo = source.AdjustmentTwo;
		this.AdjustmentThree = source.AdjustmentThree;
		this.AdjustmentFour = source.AdjustmentFour;
		this.Caption = source.Caption;
		this.Material = source.Material;
		this.Standard = source.Standard;
		this.Finish = source.Finish;
		this.Grade = source.Grade;
		this.Coating = source.Coating;
		this.Connection = source.Connection;
		this.Location = source.Location;
		this.Remarks = source.Remarks;
		source.flags.CopyTo(this.flags, 0);
		source.levels.CopyTo(this.levels, 0);
	}

	public bool IsFlagSet(int slot)
	{
		// A slot outside 0 to 49 throws IndexOutOfRangeException. The same holds for all four
		// accessors.
		return this.flags[slot];
	}

	public void SetFlag(int slot, bool value)
	{
		this.flags[slot] = value;
	}

	public int GetLevel(int slot)
	{
		return this.levels[slot];
	}

	public void SetLevel(int slot, int value)
	{
		this.levels[slot] = value;
	}

	/// <summary>
	/// Must match the number of ItemKind members.
	/// </summary>
	public static int GetLevelCount()
	{
		return 4;
	}

	/// <summary>
	/// Returns the translated label for one of the four kinds. Any other value, such as an unnamed
	/// integer cast to ItemKind, returns an empty string.
	/// </summary>
	public static string GetKindName(ComponentSpec.ItemKind kind)
	{
		if (kind == ComponentSpec.ItemKind.Beta)
		{
			return Translator.Translate("Beta Factor");
		}
		if (kind == ComponentSpec.ItemKind.Mgl)
		{
			return Translator.Translate("Multiple Greek Letter");
		}
		if (kind == ComponentSpec.ItemKind.Alpha)
		{
			return Translator.Translate("Alpha Factor");
		}
		if (kind == ComponentSpec.ItemKind.BetaBfr)
		{
			return Translator.Translate("Beta Binomial Failure Rate");
		}
		return "";
	}

	/// <summary>
	/// The factors of the model's own type, as shown beside a CCF event on the diagram.
	/// </summary>
	public string GetDisplayText()
	{
		// The MGL text labels PrimaryValue as Beta, the same field the plain Beta model uses.
		// Beta, and any value not matched above, falls through to the last line and shows only
		// PrimaryValue.
		if (this.Kind == ComponentSpec.ItemKind.Mgl)
		{
			return "Beta=" + ValueConverter.FormatNumber(this.PrimaryValue) + " Gamma=" + ValueConverter.FormatNumber(this.MglSecondary) + " Delta=" + ValueConverter.FormatNumber(this.MglTertiary);
		}
		if (this.Kind == ComponentSpec.ItemKind.Alpha)
		{
			return "Alpha1=" + ValueConverter.FormatNumber(this.AlphaPrimary) + " Alpha2=" + ValueConverter.FormatNumber(this.AlphaSecondary) + " Alpha3=" + ValueConverter.FormatNumber(this.AlphaTertiary) + " Alpha4=" + ValueConverter.FormatNumber(this.AlphaQuaternary);
		}
		if (this.Kind == ComponentSpec.ItemKind.BetaBfr)
		{
			return "Lambda=" + ValueConverter.FormatNumber(this.BfrPrimary) + " Mu=" + ValueConverter.FormatNumber(this.BfrSecondary) + " p=" + ValueConverter.FormatNumber(this.BfrTertiary);
		}
		return "Beta=" + ValueConverter.FormatNumber(this.PrimaryValue);
	}

	/// <summary>
	/// The factors of the model's type are fractions and must lie between 0 and 1; the BFR rates
	/// must not be negative.
	/// </summary>
	public bool IsValid()
	{
		// Only the factors of the current Kind are checked, so leftover values in another kind's
		// fields do not make the model invalid. BetaBfr, and any unnamed kind, falls to the final
		// check. For example, Lambda 0.002, Mu 0 and p 1.5 fails because p is above 1.
		if (this.Kind == ComponentSpec.ItemKind.Beta)
		{
			return IsFraction(this.PrimaryValue);
		}
		if (this.Kind == ComponentSpec.ItemKind.Mgl)
		{
			return IsFraction(this.PrimaryValue) && IsFraction(this.MglSecondary) && IsFraction(this.MglTertiary);
		}
		if (this.Kind == ComponentSpec.ItemKind.Alpha)
		{
			return IsFraction(this.AlphaPrimary) && IsFraction(this.AlphaSecondary) && IsFraction(this.AlphaTertiary) && IsFraction(this.AlphaQuaternary);
		}
		return this.BfrPrimary >= 0.0 && this.BfrSecondary >= 0.0 && IsFraction(this.BfrTertiary);
	}

	private static bool IsFraction(double value)
	{
		// Both bounds are inclusive, so 0 and 1 pass. NaN fails because every comparison with NaN
		// is false.
		return value >= 0.0 && value <= 1.0;
	}

	/// <summary>
	/// Drops the project's results when the edit changed anything the calculation reads.
	/// </summary>
	public static void NotifyIfChanged(FaultTreeModel model, ComponentSpec original, ComponentSpec edited)
	{
		// Every factor field is compared, not just those of the selected kind, so editing a hidden
		// factor still resets the analysis state. Names, notes, text fields, Locked, Index,
		// SortOrder and the checklist arrays are not compared, so changing only those keeps the
		// results. Doubles are compared exactly, so any change in value triggers a reset.
		if (original.Kind != edited.Kind || original.Enabled != edited.Enabled || original.PrimaryValue != edited.PrimaryValue || original.MglSecondary != edited.MglSecondary || original.MglTertiary != edited.MglTertiary || original.AlphaPrimary != edited.AlphaPrimary || original.AlphaSecondary != edited.AlphaSecondary || original.AlphaTertiary != edited.AlphaTertiary || original.AlphaQuaternary != edited.AlphaQuaternary || original.BfrPrimary != edited.BfrPrimary || original.BfrSecondary != edited.BfrSecondary || original.BfrTertiary != edited.BfrTertiary)
		{
			model.ResetState(AnalysisState.SearchMode.FaultTree);
		}
	}
}
