/*
 * Holds one editable record of numeric settings, percentages, index lists and notes, with defaults
 * set by the constructor. CopyFrom overwrites most fields from another record and rebuilds the
 * item, selection and exclusion lists, so the two records never share those lists. Small helpers
 * append to the item, alternative, flag and sample lists and return the new entry's position.
 * Samples are private and reached only through bounds-checked getters and setters.
 * RecalculateMargins derives the head and foot remainders from their two percentages, and
 * HasValidRanges checks those sums.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
internal partial class FmMode
{
    public enum ChannelKind
	{
		No,
		Yes,
		Partial
	}
	public string Name;
	public string Label;
	public int ItemIndex;
	public string Title;
	public string Note;
	public double Maximum;
	public double Scale;
	public FmMode.ChannelKind Channel;
	public int GroupIndex;
	public int Rank;
	public int Priority;
	public bool IsEnabled;
	public string Unit;
	public List<ItemValue> Items;
	public string[] Notes;
	public string Identifier;
	public double Weight;
	public double Offset;
	public double Margin;
	public double LowerBound;
	public double UpperBound;
	public double MinValue;
	public double MidValue;
	public double HighValue;
	public double StartValue;
	public double EndValue;
	public double StepValue;
	public double Tolerance;
	public double LeftLimit;
	public double RightLimit;
	public double TopLimit;
	public bool ShowDetails;
	public double Floor;
	public double Ceiling;
	public bool IsLocked;
	public List<int> Selections;
	public List<int> Exclusions;
	public double ScoreA;
	public double ScoreB;
	public double ScoreC;
	public double RateA;
	public double RateB;
	public double RateC;
	public double WeightA;
	public double WeightB;
	public double WeightC;
	public double LimitA;
	public double LimitB;
	public double LimitC;
	public double BaseValue;
	public double BaseRate;
	public double BaseCost;
	public double BaseTotal;
	public double HeadPercentA;
	public double HeadPercentB;
	public double HeadRemainder;
	public double FootPercentA;
	public double FootPercentB;
	public double FootRemainder;
	public double Ratio;
	public double Amount;
	public double Adjustment;
	public double Total;
	public int Multiplier;
	public int Quantity;
	public int Divisor;
	public int Step;
	public int Detection;
	public int Sequence;
	public int Batch;
	public int Copies;
	public bool IsFixed;
	public double Bonus;
	public TreeNode Node;
	public bool IsVisible;
	public bool IsSelected;
	/// <summary>
	/// Kept private so that reads and writes go through the bounds-checked sample methods below.
	/// </summary>
	private List<double> Samples;
	public FaultTreeModel.ItemKind Kind;
	public int MinIndex;
	public int MaxIndex;
	public double Reserve;
	public List<ItemValue> Alternatives;
	public List<int> Flags;
	/// <summary>
	/// Notes always starts as 60 empty strings, so CopyFrom can index 0 to 59 without null checks.
	/// The counts default to 1, Maximum and Ceiling default to 100, and HeadPercentA and
	/// FootPercentA default to 100. With those defaults, RecalculateMargins on a new record gives
	/// remainders of 100 - 100 - 0 = 0. Each record gets a fresh Identifier from
	/// ValueConverter.NewId.
	/// </summary>
	public FmMode(string name)
	{
		this.Items = new List<ItemValue>();
		this.Notes = new string[60];
		this.Selections = new List<int>();
		this.Exclusions = new List<int>();
		this.Samples = new List<double>();
		this.Alternatives = new List<ItemValue>();
		this.Flags = new List<int>();
		this.Name = name;
		this.Node = null;
		this.Note = "";
		for (int i = 0; i < 60; i++)
		{
			this.Notes[i] = "";
		}
		this.Title = "";
		this.Label = "";
		this.Unit = "";
		this.ItemIndex = -1;
		this.Maximum = 100.0;
		this.Scale = 1.0;
		this.Channel = ChannelKind.Yes;
		this.GroupIndex = -1;
		this.Multiplier = 1;
		this.Quantity = 1;
		this.Divisor = 1;
		this.Step = 1;
		this.Detection = 1;
		this.Sequence = 1;
		this.Batch = 1;
		this.Copies = 1;
		this.Ceiling = 100.0;
		this.HeadPercentA = 100.0;
		this.FootPercentA = 100.0;
		this.Identifier = ValueConverter.NewId();
	}
	/// <summary>
	/// Identifier, Node, Kind, MinIndex, MaxIndex, Reserve, the Base fields, samples, alternatives
	/// and flags are not assigned here, so the target keeps its own values for them.
	/// </summary>
	public void CopyFrom(FmMode source)
	{
		this.Name = source.Name;
		this.Label = source.Label;
		this.ItemIndex = source.ItemIndex;
		this.Title = source.Title;
		this.Offset = source.Offset;
		this.Note = source.Note;
		this.Maximum = source.Maximum;
		this.Scale = source.Scale;
		this.Amount = source.Amount;
		this.Channel = source.Channel;
		this.Margin = source.Margin;
		this.Total = source.Total;
		this.Adjustment = source.Adjustment;
		this.GroupIndex = source.GroupIndex;
		this.Bonus = source.Bonus;
		this.Divisor = source.Divisor;
		this.Batch = source.Batch;
		this.Quantity = source.Quantity;
		this.Sequence = source.Sequence;
		this.Ratio = source.Ratio;
		this.Step = source.Step;
		this.Copies = source.Copies;
		this.Multiplier = source.Multiplier;
		this.Detection = source.Detection;
		this.LeftLimit = source.LeftLimit;
		this.TopLimit = source.TopLimit;
		this.RightLimit = source.RightLimit;
		this.IsFixed = source.IsFixed;
		this.StartValue = source.StartValue;
		this.MidValue = source.MidValue;
		this.HighValue = source.HighValue;
		this.MinValue = source.MinValue;
		this.LowerBound = source.LowerBound;
		this.EndValue = source.EndValue;
		this.StepValue = source.StepValue;
		this.UpperBound = source.UpperBound;
		this.Tolerance = source.Tolerance;
		this.Weight = source.Weight;
		this.Unit = source.Unit;
		this.Rank = source.Rank;
		this.Priority = source.Priority;
		this.IsEnabled = source.IsEnabled;
		this.IsVisible = source.IsVisible;
		this.IsSelected = source.IsSelected;
		this.Scale = source.Scale;
		// Copies element by element into this record's own array, so source.Notes must hold at
		// least 60 entries.
		for (int i = 0; i < 60; i++)
		{
			this.Notes[i] = source.Notes[i];
		}
		// Items are rebuilt through AddItem, which creates new ItemValue objects holding the
		// source's Index and Value. Later edits to either record's items therefore do not affect
		// the other.
		this.Items.Clear();
		for (int j = 0; j < source.Items.Count; j++)
		{
			this.AddItem(source.Items[j].Index, source.Items[j].Value);
		}
		this.Selections.Clear();
		for (int k = 0; k < source.Selections.Count; k++)
		{
			this.Selections.Add(source.Selections[k]);
		}
		this.Exclusions.Clear();
		for (int l = 0; l < source.Exclusions.Count; l++)
		{
			this.Exclusions.Add(source.Exclusions[l]);
		}
		this.ShowDetails = source.ShowDetails;
		this.Floor = source.Floor;
		this.Ceiling = source.Ceiling;
		this.IsLocked = source.IsLocked;
		this.ScoreA = source.ScoreA;
		this.ScoreB = source.ScoreB;
		this.ScoreC = source.ScoreC;
		this.HeadPercentA = source.HeadPercentA;
		this.HeadPercentB = source.HeadPercentB;
		this.HeadRemainder = source.HeadRemainder;
		this.FootPercentA = source.FootPercentA;
		this.FootPercentB = source.FootPercentB;
		this.FootRemainder = source.FootRemainder;
		this.RateA = source.RateA;
		this.RateB = source.RateB;
		this.RateC = source.RateC;
		this.WeightA = source.WeightA;
		this.WeightB = source.WeightB;
		this.WeightC = source.WeightC;
		this.LimitA = source.LimitA;
		this.LimitB = source.LimitB;
		this.LimitC = source.LimitC;
		this.DangerousPercent = source.DangerousPercent;
		this.SafeCoverage = source.SafeCoverage;
		this.DangerousCoverage = source.DangerousCoverage;
		this.ViolationPercent = source.ViolationPercent;
		this.PreventionPercent = source.PreventionPercent;
		this.SafeFailurePercent = source.SafeFailurePercent;
		this.MpfDetectedPercent = source.MpfDetectedPercent;
		this.PerceivedPercent = source.PerceivedPercent;
		this.NotSafetyRelated = source.NotSafetyRelated;
		this.HasSafetyMechanism = source.HasSafetyMechanism;
	}
	/// <summary>
	/// Returns the position of the new default item, which is Count - 1 after the append; for
	/// example, 3 when the list held three items.
	/// </summary>
	public int AddEmptyItem()
	{
		ItemValue item = new ItemValue();
		this.Items.Add(item);
		return this.Items.Count - 1;
	}
	public int AddItem(int index, double value)
	{
		ItemValue item = new ItemValue();
		item.Index = index;
		item.Value = value;
		this.Items.Add(item);
		return this.Items.Count - 1;
	}
	public int AddEmptyAlternative()
	{
		ItemValue item = new ItemValue();
		this.Alternatives.Add(item);
		return this.Alternatives.Count - 1;
	}
	public int AddAlternativeItem(int index, double value)
	{
		ItemValue item = new ItemValue();
		item.Index = index;
		item.Value = value;
		this.Alternatives.Add(item);
		return this.Alternatives.Count - 1;
	}
	/// <summary>
	/// Appends -1 rather than a real index and returns the new flag's position.
	/// </summary>
	public int AddUnsetFlag()
	{
		this.Flags.Add(-1);
		return this.Flags.Count - 1;
	}
	public int AddFlag(int index)
	{
		this.Flags.Add(index);
		return this.Flags.Count - 1;
	}
	public int GetSampleCount()
	{
		return this.Samples.Count;
	}
	public void ClearSamples()
	{
		this.Samples.Clear();
	}
	public int AddSample(double value)
	{
		this.Samples.Add(value);
		return this.Samples.Count - 1;
	}
	/// <summary>
	/// Any index outside 0 to Count - 1 returns 0.0, which callers cannot tell apart from a stored
	/// zero.
	/// </summary>
	public double GetSample(int index)
	{
		double result;
		if (index >= 0 && index < this.Samples.Count)
		{
			result = (double)this.Samples[index];
		}
		else
		{
			result = 0.0;
		}
		return result;
	}
	/// <summary>
	/// An out-of-range index is ignored without error, so a slot must first be created through
	/// AddSample.
	/// </summary>
	public void SetSample(int index, double value)
	{
		if (index >= 0 && index < this.Samples.Count)
		{
			this.Samples[index] = value;
		}
	}
	/// <summary>
	/// Each remainder is 100 minus its two percentages, rounded through
	/// ValueConverter.RoundToDecimals at Digits6 and clamped to 0..100. For example, A = 60 and B =
	/// 25 give 15. A = 80 and B = 30 give -10, which is stored as 0. A sum of -5 gives 105, which
	/// is stored as 100.
	/// </summary>
	public void RecalculateMargins()
	{
		this.HeadRemainder = ValueConverter.RoundToDecimals(100.0 - this.HeadPercentA - this.HeadPercentB, ValueConverter.DigitPrecision.Digits6);
		if (this.HeadRemainder < 0.0)
		{
			this.HeadRemainder = 0.0;
		}
		if (this.HeadRemainder > 100.0)
		{
			this.HeadRemainder = 100.0;
		}
		this.FootRemainder = ValueConverter.RoundToDecimals(100.0 - this.FootPercentA - this.FootPercentB, ValueConverter.DigitPrecision.Digits6);
		if (this.FootRemainder < 0.0)
		{
			this.FootRemainder = 0.0;
		}
		if (this.FootRemainder > 100.0)
		{
			this.FootRemainder = 100.0;
		}
	}
	/// <summary>
	/// Only the sums are checked, not each value: HeadPercentA = 120 with HeadPercentB = -30 sums
	/// to 90 and passes.
	/// </summary>
	public bool HasValidRanges()
	{
		return this.HeadPercentA + this.HeadPercentB >= 0.0 && this.HeadPercentA + this.HeadPercentB <= 100.0 && this.FootPercentA + this.FootPercentB >= 0.0 && this.FootPercentA + this.FootPercentB <= 100.0;
	}
	public bool IsValid()
	{
		// Validation is delegated entirely to ProjectDataManager.ValidateRecommendation with this
		// record.
		return ProjectDataManager.ValidateRecommendation(this);
	}
	public static int GetVersion()
	{
		return 3;
	}
	/// <summary>
	/// Returns the translated word for each of the three kinds. Any other value, such as an integer
	/// cast to the enum, gives an empty string.
	/// </summary>
	public static string GetResponseLabel(FmMode.ChannelKind kind)
	{
		string result;
		if (kind == FmMode.ChannelKind.No)
		{
			result = Translator.Translate("No");
		}
		else if (kind == FmMode.ChannelKind.Yes)
		{
			result = Translator.Translate("Yes");
		}
		else if (kind == FmMode.ChannelKind.Partial)
		{
			result = Translator.Translate("Partial");
		}
		else
		{
			result = "";
		}
		return result;
	}
}
