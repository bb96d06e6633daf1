/*
 * Holds one reliability-growth data set (descriptive text, display settings and a list of
 * ApportionmentState points) and fits a power-law, grouped power-law or Crow discrete growth model
 * to it. TryCalculate picks the Calculate method that matches Model. Each of these starts with
 * BuildSortedPoints, which writes every point's derived time (MaxValue) and running failure count
 * (Weight) and returns a Sorter of the points that pass its filter, in time order. The fit then
 * sets Shape, Scale, the test statistics and the bounds, and finally writes per-point results back
 * through CalculateStageParameters. Shape and Scale are shared working fields that the root
 * searches overwrite on every trial, so they hold a finished fit only after a Calculate method
 * returns Success.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ReliabilityWorkbench;

/// <summary>
/// One instance per analysis. CopyFrom makes a copy with its own point objects, and FlagDifferences
/// clears IsValid on two instances whose fit inputs differ.
/// </summary>
internal class ReliabilityAnalysis
{
	//=======================================================================
	// Enumerations
	//=======================================================================
	public enum ModelKind
	{
		// The growth model 		
		PowerLaw = 0,
		/// <summary>
		/// The values 0 to 2 are matched by the hard-coded count in GetModelCount and by the
		/// branches in GetModelName, so adding a member means updating both.
		/// </summary>
		GroupedPowerLaw = 1,
		CrowDiscrete = 2,
	}

	/// <summary>
	/// TryCalculate sets Automatic before every fit, whatever the stored value was.
	/// </summary>
	public enum CalculationMode
	{
		Automatic = 0,
		Manual = 1,
	}	

	/// <summary>
	/// Decides how BuildSortedPoints turns each point's MinValue into MaxValue: Cumulative copies
	/// it as is, while NonCumulative adds it to a running total.
	/// </summary>
	public enum CountingMode
	{		
		// The types of failure timings		
		Cumulative = 0,
		NonCumulative = 1,
	}

	/// <summary>
	/// Time-terminated power-law fits use TerminationTime as the end of the test.
	/// Failure-terminated fits use the last sorted failure time and drop one failure from the
	/// counts.
	/// </summary>
	public enum TerminationKind
	{
		// How did the test end?
		FailureTerminated = 0,
		TimeTerminated = 1,
	}	

	/// <summary>
	/// Returned by the three Calculate methods. TryCalculate turns each error it recognises into a
	/// message, and any value it does not match is treated like Success.
	/// </summary>
	public enum CalculationResult
	{
		ZeroQuantity = 0,
		TooFewTimes = 1,
		TooFewFailures = 2,
		DuplicateValues = 3,
		NoExactSolution = 4,
		Success = 5,
		NonIntegerTrials = 6,
		TerminationBeforeLastFailure = 7,
	}

	/// <summary>
	/// Selects the branch in GetCriticalValue: a fixed table for Normal, or a call into ChiSquared
	/// for ChiSquare.
	/// </summary>
	public enum DistributionKind
	{ 
		Normal = 0, 
		ChiSquare = 1,
	}	
	//=======================================================================
	// Parameters
	//=======================================================================
	public string						Name;
	public string						Notes;

	/// <summary>
	/// Starts at -1 in the constructor and is copied by CopyFrom; nothing in this class reads it.
	/// </summary>
	public int							SelectedRow;

	public string						Units;
	public string						TimeUnits;
	public string						Source;
	public string						Reference;
	public string						Analyst;
	public string						Contact;
	public string						Organization;
	public string						Keywords;
	public string						Comment;
	public string						Identifier;



	//=======================================================================
	// Variables
	//=======================================================================

	public double						Scale;         // Scaler     
	/// <summary>
	/// The fitted curve is cumulative expected failures = Scale * t^Shape, as
	/// CalculateStageParameters evaluates it. The grouped and Crow searches write trial values into
	/// Shape and Scale while they run.
	/// </summary>
	public double						Shape;         // Beta    
	/// <summary>
	/// Set only by CalculatePowerLaw, from the count-weighted failure times.
	/// </summary>
	public double						TestStatistic;
	/// <summary>
	/// Set only by CalculateGroupedPowerLaw. It compares each interval's failures with a share
	/// proportional to the interval's length.
	/// </summary>
	public double						ChiSquareStatistic;
	/// <summary>
	/// VarianceEstimate and FitError are set only by CalculateCrow; the other models leave them
	/// unchanged.
	/// </summary>
	public double						VarianceEstimate;
	public double						FitError;
	public ModelKind					Model;         // The growth model
	public CountingMode					Counting;      // The timing of the failures
	public TerminationKind				Termination;   // How & why did the testing end	

	/// <summary>
	/// Read only for time-terminated power-law fits, where it must be later than the last sorted
	/// failure time.
	/// </summary>
	public double						TerminationTime;      // Test termination time 

	//>>
	public double						FitStatistic;         // The goodness of fit for all models
	/// <summary>
	/// Power-law fits take this from GetCorrectionFactor. Grouped fits take it from a chi-square
	/// value at 10 percent with two fewer degrees of freedom than sorted points.
	/// </summary>
	public double						CriticalStatistic;    // The critical value at which we should reject the model
	/// <summary>
	/// Defaults to 20. For the Normal table only eight percents give a nonzero critical value; for
	/// chi-square the percent is divided by 100.
	/// </summary>
	public int							SignificancePercent;
	/// <summary>
	/// Power-law fits set this from the Normal table. Grouped fits use chi-square with one degree
	/// of freedom fewer than the number of sorted points.
	/// </summary>
	public double						CriticalValue;
	/// <summary>
	/// Written by CalculateConfidenceBounds for the power-law and grouped models only, so a Crow
	/// fit leaves whatever bounds were there before.
	/// </summary>
	public double						LowerBound;
	public double						UpperBound;
	/// <summary>
	/// Caps every doubling and bisection loop. With the default of 20, a bisection on a bracket of
	/// width 1 ends about 1e-6 wide.
	/// </summary>
	public int							MaxIterations;        // The number of iterations used in the root finding algorithm												
	//<<

	public bool							IsValid;       // The result of the previous calculation was OK    
	/// <summary>
	/// Display switches. All default to true and are copied by CopyFrom.
	/// </summary>
	public bool							ShowPoints;
	public bool							ShowTrends;
	public bool							ShowBounds;
	public bool							ShowLegend;
	public bool							ShowGrid;

	/// <summary>
	/// Plot ranges default to 1 to 10000 on both axes, with offsets 0 and scales 1.
	/// </summary>
	public double						AxisMinX;
	public double						AxisMaxX;
	public double						AxisMinY;
	public double						AxisMaxY;
	public double						OffsetX;
	public double						ScaleX;
	public double						OffsetY;
	public double						ScaleY;

	public CalculationMode				Calculation;   // Automatic or manual scaler and beta

	public bool							IsSelected;
	/// <summary>
	/// The constructor does not set Order or Kind, and CopyFrom copies none of Node, Order, Kind or
	/// Identifier, so a copy keeps its own tree link and identity.
	/// </summary>
	public TreeNode						Node;
	public int							Order;
	public FaultTreeModel.ItemKind		Kind;

	/// <summary>
	/// Each entry is an ApportionmentState. Its list position is the row that Sorter keys carry, so
	/// removing points after building a Sorter leaves that Sorter pointing at shifted rows.
	/// </summary>
	private ArrayList					points = new ArrayList();
	//=======================================================================
	// Methods
	//=======================================================================
	public ReliabilityAnalysis(string name)
	{		
        // Every text field except Name starts empty rather than null, and the fit results start at
        // zero with IsValid false, so a new analysis has no fitted model until TryCalculate
        // succeeds.
        Name = name;
		
		Units = "";
		TimeUnits = "";
		Source = "";
		Reference = "";
		Analyst = "";
		Contact = "";
		Organization = "";
		Keywords = "";
		Notes = "";
        Comment = "";
		
		SelectedRow = -1;

		Scale = 0;
		Shape = 0;

		TestStatistic = 0;
		ChiSquareStatistic = 0;
		VarianceEstimate = 0;
		FitError = 0;

		Model = ModelKind.PowerLaw;
		Counting = CountingMode.Cumulative;

		Termination = TerminationKind.FailureTerminated;

		TerminationTime = 0;

		FitStatistic = 0;
		CriticalStatistic = 0;
		// 20 is one of the eight percents covered by the Normal table in GetCriticalValue.
		SignificancePercent = 20;
		CriticalValue = 0;
		LowerBound = 0;
		UpperBound = 0;
		MaxIterations = 20;
		
		IsValid = false;
		ShowPoints = true;
		ShowTrends = true;
		ShowBounds = true;
		ShowLegend = true;
		ShowGrid = true;

		AxisMinX = 1.0;    // Default values 
        AxisMaxX = 10000.0;
        AxisMinY = 1.0;
        AxisMaxY = 10000.0;
		OffsetX = 0;
		ScaleX = 1.0;
		OffsetY = 0;
		ScaleY = 1.0;
		
		Calculation = CalculationMode.Automatic;
        Node = null;

		IsSelected = false;
        // Each new instance gets a fresh identifier, and CopyFrom leaves it unchanged.
        Identifier = ValueConverter.NewId();
    }
	//-----------------------------------------------------------------------
	// Methods
	//-----------------------------------------------------------------------
	public void CopyFrom(ReliabilityAnalysis source)					// Copy ctor
	{
		// Copies every setting, result and display field. Identifier, Node, Order and Kind are
		// left as they were.
		Name = source.Name;
		Notes = source.Notes;
		SelectedRow = source.SelectedRow;
		Units = source.Units;
		TimeUnits = source.TimeUnits;
		Source = source.Source;
		Reference = source.Reference;
		Analyst = source.Analyst;
		Contact = source.Contact;
		Organization = source.Organization;
		Keywords = source.Keywords;
		Comment = source.Comment;
		Scale = source.Scale;
		Shape = source.Shape;
		TestStatistic = source.TestStatistic;
		ChiSquareStatistic = source.ChiSquareStatistic;
		VarianceEstimate = source.VarianceEstimate;
		FitError = source.FitError;
		Model = source.Model;
		Counting = source.Counting;
		Termination = source.Termination;
		TerminationTime = source.TerminationTime;
		FitStatistic = source.FitStatistic;
		CriticalStatistic = source.CriticalStatistic;
		SignificancePercent = source.SignificancePercent;
		CriticalValue = source.CriticalValue;
		LowerBound = source.LowerBound;
		UpperBound = source.UpperBound;
		MaxIterations = source.MaxIterations;
		ShowPoints = source.ShowPoints;
		ShowTrends = source.ShowTrends;
		ShowBounds = source.ShowBounds;
		ShowLegend = source.ShowLegend;
		ShowGrid = source.ShowGrid;

		AxisMinX = source.AxisMinX;
		AxisMaxX = source.AxisMaxX;
		AxisMinY = source.AxisMinY;
		AxisMaxY = source.AxisMaxY;
		OffsetX = source.OffsetX;
		ScaleX = source.ScaleX;
		OffsetY = source.OffsetY;
		ScaleY = source.ScaleY;

		IsValid = source.IsValid;
		Calculation = source.Calculation;

		IsSelected = source.IsSelected;

		// The point list is rebuilt: it is emptied, then each source point gets a new
		// ApportionmentState filled by its own CopyFrom. This way the two analyses do not share
		// point objects.
		ClearPoints();		
		for (int i = 0; i < source.GetPointCount(); i++)
		{
			// Get the set from the copy
			ApportionmentState old_set = source.GetPoint(i);

			// Put new empty set on list and dimension it
			int index = this.AddPoint();
			ApportionmentState my_set = this.GetPoint(index);
			my_set.CopyFrom(old_set);
		}
	}
	//-----------------------------------------------------------------------
	public static void FlagDifferences(FaultTreeModel model, ReliabilityAnalysis first, ReliabilityAnalysis second)
	{
		// Any difference in model settings or point count clears IsValid on both analyses and
		// stops. When everything matches, both flags keep their old values, because this method
		// never sets them to true.
		if (first.Model != second.Model
			|| first.Calculation != second.Calculation
			|| first.Counting != second.Counting
			|| first.Termination != second.Termination
			|| first.TerminationTime != second.TerminationTime
			|| first.GetPointCount() != second.GetPointCount())
		{
			first.IsValid = false;
			second.IsValid = false;
			return;
		}
		
		// Points are compared pairwise by position, on Version, IsEnabled, HasChanges and
		// MinValue, the inputs BuildSortedPoints reads. Derived fields such as MaxValue and Weight
		// are not compared.
		for (int i = 0; i < first.GetPointCount(); i++)
		{
			ApportionmentState a = first.GetPoint(i);
			ApportionmentState b = second.GetPoint(i);
			if (a.Version != b.Version
				|| a.IsEnabled != b.IsEnabled
				|| a.HasChanges != b.HasChanges
				|| a.MinValue != b.MinValue)
			{
				first.IsValid = false;
				second.IsValid = false;
				return;
			}
		}
	}
	//-----------------------------------------------------------------------
	public bool HasValidData()
	{
		// The check is delegated entirely to ProjectDataManager.
		return ProjectDataManager.ValidateRisk(this);
	}
	//-----------------------------------------------------------------------
	public int GetPointCount()
	{
		return this.points.Count;
	}
	//-----------------------------------------------------------------------
	public ApportionmentState GetPoint(int index)
	{
		// The index must lie in 0 to GetPointCount() - 1; the ArrayList indexer throws
		// ArgumentOutOfRangeException otherwise.
		ApportionmentState set = (ApportionmentState)points[index];
		return set;
	}
	//-----------------------------------------------------------------------
	public int AddPoint()
	{
		// The new point is appended, so its index is the old count; adding to a list of two points
		// returns 2.
		ApportionmentState st = new ApportionmentState();
		points.Add(st);
		return points.Count - 1;
	}
	//-----------------------------------------------------------------------
	public void RemovePoints(int index, int count)
	{
		// RemoveRange throws if the range runs past the list. Later points shift down, which
		// changes their row numbers.
		points.RemoveRange(index, count);
	}
	//-----------------------------------------------------------------------
	public void ClearPoints()
	{
		points.Clear();
	}
	//------------------------------------------------------------------------------------------
	public static int GetModelCount()
	{
		// These hard-coded counts (3 models here, 2 for each other enum below) must be kept in
		// step with the enum members by hand.
		return 3;
	}
	//------------------------------------------------------------------------------------------
	public static string GetModelName(ModelKind model)
	{
		// Names pass through Translator. A value outside the enum gets an empty, untranslated
		// string, and the same holds for the other name lookups below.
		if (model == ModelKind.PowerLaw)				
		{
			return Translator.Translate("Power Law");
		}
		if (model == ModelKind.GroupedPowerLaw)		
		{
			return Translator.Translate("Power Law, Grouped Failures");
		}
		if (model == ModelKind.CrowDiscrete)		
		{
			return Translator.Translate("Crow Discrete");
		}	
		return "";
	}
	//------------------------------------------------------------------------------------------
	public static int GetCalculationModeCount()
	{
		return 2;
	}
	//------------------------------------------------------------------------------------------
	public static string GetCalculationModeName(CalculationMode mode)
	{
		if (mode == CalculationMode.Automatic)
		{
			return Translator.Translate("Automatic");
		}
		if (mode == CalculationMode.Manual)			
		{
			return Translator.Translate("Manual");
		}
		return "";
	}
	//------------------------------------------------------------------------------------------
	public static int GetCountingModeCount()
	{
		return 2;
	}
	//------------------------------------------------------------------------------------------
	public static string GetCountingModeName(CountingMode mode)
	{
		if (mode == CountingMode.Cumulative)			
		{
			return Translator.Translate("Cumulative");
		}
		if (mode == CountingMode.NonCumulative)		
		{
			return Translator.Translate("Non-cumulative");
		}
		return "";
	}
	//------------------------------------------------------------------------------------------
	public static int GetTerminationKindCount()
	{		
		return 2;
	}
	//------------------------------------------------------------------------------------------
	public static string GetTerminationName(TerminationKind termination)
	{
		if (termination == TerminationKind.FailureTerminated)			
		{
			return Translator.Translate("Failure terminated");
		}
		if (termination == TerminationKind.TimeTerminated)				
		{
			return Translator.Translate("Time terminated");
		}
		return "";
	}
	//------------------------------------------------------------------------------------------
	public Sorter BuildSortedPoints()
	{
		// 
		// The sorter is a throw away
		//		 
		double previous_set = 0.0;
		int i, num_active_sets;
		ApportionmentState set;
		// The first pass writes MaxValue for every stored point, in list order and including
		// disabled ones. Cumulative copies MinValue; NonCumulative keeps a running total, so
		// MinValue 5, 10, 20 gives MaxValue 5, 15, 35.
		for (i = 0; i < this.GetPointCount(); i++)
		{			
			set = this.GetPoint(i);
			
			// For non cumulative put start time from previous set
			if (Counting == CountingMode.NonCumulative)
			{				
				set.MaxValue = previous_set + set.MinValue;
				previous_set = previous_set + set.MinValue;
			}
			else
			{
				set.MaxValue = set.MinValue;
			}
		}

		//
		// Count the number of active sets
		//
		num_active_sets = 0;
		int j;
		ApportionmentState point;
		// A point is sorted only if its IsEnabled is false and its MaxValue is nonzero. This count
		// sizes the Sorter, so it must use the same test as the fill loop below.
		for (j = 0; j < this.GetPointCount(); j++)
		{			
			point = this.GetPoint(j);
			if (point.IsEnabled == false && point.MaxValue != 0)
			{
				num_active_sets++;
			}
		}

		//
		// Sort on time (this will NOT mess up the original order of the sets)
		//
		Sorter sorter1 = new Sorter(Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.ASCENDING, num_active_sets);
		// The counter is reset and reused as the next free slot while filling the sorter.
		num_active_sets = 0;
		int x;
		ApportionmentState gs;
		ObjectSlot key;
		double k;
		for (x = 0; x < this.GetPointCount(); x++)
		{
			gs = this.GetPoint(x);
            // The key carries the point's list position x, which is read back later as packet.Row
            // to map sorted positions back to points.
            key = new ObjectSlot(FaultTreeModel.ObjectType.GROWTHSET, null, -1, x, -1);

			if (gs.IsEnabled == false && gs.MaxValue != 0)
			{
				// This sorter does not include inactive sets or sets with 0 time
				k = gs.MaxValue;
				sorter1.SetValue(num_active_sets, key, k);
				num_active_sets++;
			}

		}
		// Sort the growth sets on time
		sorter1.SortValues();

		//
		// Calculate cumulative number of failures for the sorted sets.
		//
		int fc = 0;
		// Weight becomes the running failure total in time order. Points with HasChanges true add
		// nothing but still receive the total so far: Versions 2, 1, 3 with the middle one flagged
		// give Weights 2, 2, 5.
		for (int k2 = 0; k2 < num_active_sets; k2++)
		{
			ObjectSlot packet = sorter1.GetTag(k2);
			ApportionmentState growth_set = this.GetPoint(packet.Row);
            if (!growth_set.HasChanges)
            {
                fc += growth_set.Version;
            }
			growth_set.Weight = fc;
		}
				
		// Callers use ItemCount and GetTag on the returned sorter. The MaxValue and Weight written
		// into the points remain as side effects; unsorted points keep their old Weight.
		return sorter1;
	}
	//------------------------------------------------------------------------------------------
	public bool TryCalculate(bool silent)
	{
		// IsValid is cleared first and set only at the very end, so any early return or exception
		// leaves the analysis marked invalid.
		IsValid = false;
		try
		{
			Calculation = CalculationMode.Automatic;
			CalculationResult result;
			// Each model's known error results become a translated message unless silent is true.
			// Every error path returns false.
			if (Model == ModelKind.PowerLaw)
			{
				// Calculate
				result = this.CalculatePowerLaw();

				if (result == CalculationResult.TooFewTimes)
				{           
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("At least two values are required for time-terminated tests."));					
					return false;
				}
				else if (result == CalculationResult.TooFewFailures)
				{                    
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("At least three values required for failure-terminated tests."));					
					return false;
				}
				else if (result == CalculationResult.ZeroQuantity)
				{                    
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("Quanitity must be > 0 for all time points."));
					return false;
				}
				else if (result == CalculationResult.TerminationBeforeLastFailure)
				{					
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("Termination time must be after last failure."));
					return false;
				}
				else if (result == CalculationResult.DuplicateValues)
				{										
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("Failure times must be unique."));
					return false;
				}
			}
			else if (Model == ModelKind.GroupedPowerLaw)
			{
				// Calculate
				result = this.CalculateGroupedPowerLaw();

				if (result == CalculationResult.ZeroQuantity)
				{					
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("At least one failure required."));
					return false;
				}
				else if (result == CalculationResult.DuplicateValues)
				{					
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("Failure times must be unique."));
					return false;
				}
				else if (result == CalculationResult.NoExactSolution)
				{					
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("Unable to find an approximation for beta value. Try more iterations."));
					return false;
				}
			}
			else if (Model == ModelKind.CrowDiscrete)
			{
				// Calculate
				result = this.CalculateCrow();
				if (result == CalculationResult.ZeroQuantity)
				{					
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("At least one failure required."));
					return false;
				}
				else if (result == CalculationResult.TooFewTimes)
				{					
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("At least two stages required."));
					return false;
				}
				else if (result == CalculationResult.TooFewFailures)
				{					
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("A stage cannot have more failures than trials."));
					return false;
				}
				else if (result == CalculationResult.DuplicateValues)
				{					
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("Stages must be unique."));
					return false;
				}
				else if (result == CalculationResult.NoExactSolution)
				{					
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("Beta > 2. Cannot find exact value."));
					return false;
				}
				else if (result == CalculationResult.NonIntegerTrials)
				{					
					if (!silent)
						MessageHelper.ShowMessage(Translator.Translate("Number of trials for each stage must be an integer."));
					return false;
				}
			}
		}
		catch (Exception e)
		{
			// Exceptions are shown in a dialog even when silent is true.
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Calculation error"), e, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}
		IsValid = true;
		return true;
	}
	//------------------------------------------------------------------------------------------
	public CalculationResult CalculatePowerLaw()
	{
		// Failure terminated test or time terminated test
		//
		// Calculate the best fit scaler and beta and the trend test quantity.

		int fc = 0;
		// T is the end of the test: TerminationTime for time-terminated fits, the last failure
		// time otherwise.
		double T = 0.0;
		double sum = 0.0;
		//
		// Sort the growth sets on time
		//
		Sorter sorter1 = BuildSortedPoints();
		// Time-terminated fits need at least two sorted points and failure-terminated fits at
		// least three. These checks run before GetTag(ItemCount - 1) is used.
		if (sorter1.ItemCount < 2 && Termination == TerminationKind.TimeTerminated)
		{
			// ERROR: At least two timepoints needed for time termination calculations
			return CalculationResult.TooFewTimes;
		}
		if (sorter1.ItemCount < 3 && Termination == TerminationKind.FailureTerminated)
		{
			// ERROR: At least three timepoints needed for failure termination calculations
			return CalculationResult.TooFewFailures;
		}
		// IF time terminated test 
		// AND the last failure time is not before the termination time 
		// we return a failure
		else if (Termination == TerminationKind.TimeTerminated)
		{	
			// The last sorted time must be strictly before TerminationTime; a failure exactly at
			// that time is rejected too.
			ObjectSlot packet = sorter1.GetTag(sorter1.ItemCount - 1);
			ApportionmentState last_set = this.GetPoint(packet.Row);
			if (last_set.MaxValue >= TerminationTime)
			{
				// ERROR:	For a time terminated test, the last failure must be before the termination time
				return CalculationResult.TerminationBeforeLastFailure;
			}
		}

        
		// Check for non-failure points and identical time points (which may cause lnnulls)
		double previous_set = 0.0;
        // Walks the points in ascending time. A point with Version 0 stops the fit with
        // ZeroQuantity, and a time equal to the previous one stops it with DuplicateValues;
        // sorting makes equal times adjacent. fc ends as the total failure count.
        for (int k2 = 0; k2 < sorter1.ItemCount; k2++)
		{
			ObjectSlot packet = sorter1.GetTag(k2);
            ApportionmentState growth_set = this.GetPoint(packet.Row);
			if (growth_set.Version == 0)
			{
				return CalculationResult.ZeroQuantity;
			}
			if (growth_set.MaxValue == previous_set)
			{				
				return CalculationResult.DuplicateValues;
			}
			fc += growth_set.Version;
			previous_set = growth_set.MaxValue;
		}

		//
		// Find N
		//		
		
		if (Termination == TerminationKind.TimeTerminated)
		{	
			// Example: T = 50 and times 10, 20, 40 with one failure each give sum = 70, fc = 3 and
			// TestStatistic = (70 - 75) / (50 * 0.5) = -0.2.
			T = TerminationTime;
			
			for (int i = 0; i < sorter1.ItemCount; i++)
			{
				ObjectSlot packet = sorter1.GetTag(i);
				ApportionmentState growth_set = this.GetPoint(packet.Row);
				sum += growth_set.Version * growth_set.MaxValue;
			}
			
			TestStatistic = (sum - (fc * T / 2.0)) / (T * Math.Sqrt(fc / 12.0));
		}
		else
		{
			// Failure terminated. Set test termination time = last failure time
			ObjectSlot packet = sorter1.GetTag(sorter1.ItemCount - 1);
			ApportionmentState growth_set = this.GetPoint(packet.Row);
			// Example: times 10, 20, 40 with one failure each give T = 40 and sum = 70 - 40 = 30,
			// so TestStatistic = (30 - 40) / (40 * sqrt(2/12)), about -0.61.
			T = growth_set.MaxValue;
			
			for (int k2 = 0; k2 < sorter1.ItemCount; k2++)
			{
				packet = sorter1.GetTag(k2);
				growth_set = this.GetPoint(packet.Row);
				sum += growth_set.Version * growth_set.MaxValue;
			}
			// growth_set still refers to the last sorted point after the loop, so one copy of the
			// final time is removed and only fc - 1 failures enter the statistic.
			sum -= growth_set.MaxValue;
			TestStatistic = (sum - (((double)fc - 1) * T / 2.0)) / (T * Math.Sqrt(((fc - 1)) / 12.0));
		}

		// The degrees-of-freedom argument is ignored by the Normal branch.
		CriticalValue = this.GetCriticalValue(DistributionKind.Normal, sorter1.ItemCount - 1, SignificancePercent);

		sum = 0.0;
        // Sums count-weighted ln(T / t). The sum is positive, since time-terminated points all lie
        // before T and failure-terminated fits have at least three distinct times. For the
        // failure-terminated example, ln 4 + ln 2 + 0 is about 2.079, so Shape = 1 / 2.079, about
        // 0.481, and Scale = 3 / 40^0.481, about 0.51.
        for (int k2 = 0; k2 < sorter1.ItemCount; k2++)
		{
			ObjectSlot packet = sorter1.GetTag(k2);
			ApportionmentState growth_set = this.GetPoint(packet.Row);
			sum += growth_set.Version * Math.Log(T / growth_set.MaxValue);
		}

		// Time terminated case
		if (Termination == TerminationKind.TimeTerminated)
		{
            Shape = ((double)fc - 1.0) / sum;		
		}
		else
		{
            Shape = ((double)fc - 2.0) / sum;
		}

		// Scale is chosen so that Scale * T^Shape equals fc: the fitted curve passes through the
		// total count at the end of the test.
		Scale = (double)fc / Math.Pow(T, (double)Shape);

		// These steps read Shape and Scale, so they must follow the estimate. Failure-terminated
		// fits pass fc - 1 to the correction table.
		if (Termination == TerminationKind.TimeTerminated)
		{
			this.FitStatistic = this.CalculateGoodnessOfFit( sorter1 );
			this.CriticalStatistic = this.GetCorrectionFactor(fc);
			this.CalculateConfidenceBounds(sorter1);
		}
		else
		{
			this.FitStatistic = this.CalculateGoodnessOfFit(sorter1);
			this.CriticalStatistic = this.GetCorrectionFactor(fc - 1);
			this.CalculateConfidenceBounds(sorter1);
		}


		// Writes the per-point intensity results from the final Shape and Scale.
		this.CalculateStageParameters(sorter1);

		return CalculationResult.Success;
		
	}
	//------------------------------------------------------------------------------------------
	public CalculationResult CalculateGroupedPowerLaw()
	{		
		// Grouped
		int total_num_fc = 0;
		// The loop below assigns rather than adds, so this ends as the last sorted time, the end
		// of the test.
		double growth_sum_t = 0.0;
		double fraction = 0.0;
		double previous_time = 0.0;
		
		// Bracket for the beta root
		double upper = 1.0;
		double lower = 0.0;
		double value = 1.0;

		//
		// Sort the growth sets on time
		//
		Sorter sorter1 = this.BuildSortedPoints();
		// ZeroQuantity is returned both for no sorted points and for sorted points that carry no
		// failures.
		if (sorter1.ItemCount == 0)
		{
			return CalculationResult.ZeroQuantity;
		}
		
		for (int i = 0; i < sorter1.ItemCount; i++)
		{
			ObjectSlot packet = sorter1.GetTag(i);
            ApportionmentState growth_set = this.GetPoint(packet.Row);
			total_num_fc += growth_set.Version;
			growth_sum_t = growth_set.MaxValue;

		}
		if (total_num_fc == 0)
		{
            return CalculationResult.ZeroQuantity;
		}

		// The chi square test value
		this.ChiSquareStatistic = 0.0;
		// Example: times 10 and 30 with 2 and 4 failures give fractions 1/3 and 2/3 of 30,
		// expected counts 2 and 4, and a statistic of 0. A zero-length interval gives fraction 0
		// and is reported as DuplicateValues before the division.
		for (int k2 = 0; k2 < sorter1.ItemCount; k2++)
		{
			ObjectSlot packet = sorter1.GetTag(k2);
            ApportionmentState growth_set = this.GetPoint(packet.Row);
			fraction = (growth_set.MaxValue - previous_time) / growth_sum_t;
			if (fraction == 0)
			{
				return CalculationResult.DuplicateValues;
			}
			this.ChiSquareStatistic = this.ChiSquareStatistic + Math.Pow(growth_set.Version - fraction * total_num_fc, 2) / (fraction * total_num_fc);
			previous_time = growth_set.MaxValue;
		}
		this.CriticalValue = this.GetCriticalValue(DistributionKind.ChiSquare, sorter1.ItemCount - 1, this.SignificancePercent);

		// Find an upper limit for beta
		for ( int i = 0 ; i < MaxIterations ; i++)
		{
			// value is the grouped equation whose root is the Shape estimate, evaluated at upper.
			// While it stays positive, upper doubles: 1, 2, 4, and so on.
			if ( value <= 0 )
				break;
			value = 0;
			previous_time = 0;
			for (int k2 = 0; k2 < sorter1.ItemCount; k2++)
			{
				ObjectSlot packet = sorter1.GetTag(k2);
                ApportionmentState growth_set = this.GetPoint(packet.Row);
				if (k2 == 0)
				{
					// The first interval starts at time 0 and is handled apart to avoid ln 0. Its
					// term reduces to Version * (ln t - ln T).
					value = value + growth_set.Version * (Math.Pow(growth_set.MaxValue, upper) * Math.Log(growth_set.MaxValue) / Math.Pow(growth_set.MaxValue, upper) - Math.Log(growth_sum_t));
				}
				else
				{
					value = value + growth_set.Version * ((Math.Pow(growth_set.MaxValue, upper) * Math.Log(growth_set.MaxValue) - Math.Pow(previous_time, upper) * Math.Log(previous_time)) / (Math.Pow(growth_set.MaxValue, upper) - Math.Pow(previous_time, upper)) - Math.Log(growth_sum_t));
				}
				previous_time = growth_set.MaxValue;
			}
			if (value > 0 && i < MaxIterations)
			{
				upper = upper * 2;
			}
		}

		// If value is still not negative after all doublings, no sign change was found. Shape is
		// left at the last upper and NoExactSolution is returned.
		if (value >= 0)
		{
			Shape = upper;
			return CalculationResult.NoExactSolution;
		}
		// The root lies between the last two doubled values. When upper never doubled, the bracket
		// stays [0, 1].
		if (upper > 1.0)
		{
			lower = upper / 2;
		}

		// Bisection in the interval [lower, upper]
		Shape = (lower + upper) / 2;
		// A positive value raises lower and a negative one lowers upper; an exact zero stops
		// early. Each pass halves the bracket, so [1, 2] ends about 1e-6 wide after 20 passes.
		for (int i = 0; i < this.MaxIterations; i++)
		{
			if (value == 0)
				break;
			value = 0;
			previous_time = 0;
			for (int k2 = 0; k2 < sorter1.ItemCount; k2++)
			{
				ObjectSlot packet = sorter1.GetTag(k2);
                ApportionmentState growth_set = this.GetPoint(packet.Row);
				if (k2 == 0)
				{
					value = value + growth_set.Version * (Math.Pow(growth_set.MaxValue, Shape) * Math.Log(growth_set.MaxValue) / Math.Pow(growth_set.MaxValue, Shape) - Math.Log(growth_sum_t));
				}
				else
				{
					value = value + growth_set.Version * ((Math.Pow(growth_set.MaxValue, Shape) * Math.Log(growth_set.MaxValue) - Math.Pow(previous_time, Shape) * Math.Log(previous_time)) / (Math.Pow(growth_set.MaxValue, Shape) - Math.Pow(previous_time, Shape)) - Math.Log(growth_sum_t));
				}
				previous_time = growth_set.MaxValue;
			}
			if (value > 0)
			{
				lower = Shape;
			}
			else if (value < 0)
			{
				upper = Shape;
			}
			Shape = (lower + upper) / 2;
		}

		// Estimate the scaler
		Scale = total_num_fc / Math.Pow(growth_sum_t, Shape);

		// The fit statistic uses the final Shape and Scale. It is set against a chi-square value
		// at 10 percent with two degrees of freedom fewer than the sorted points.
		this.FitStatistic = CalculateGoodnessOfFit(sorter1);
		this.CriticalStatistic = GetCriticalValue(DistributionKind.ChiSquare, sorter1.ItemCount - 2, 10);
		this.CalculateConfidenceBounds(sorter1);  
		this.CalculateStageParameters(sorter1);

		return CalculationResult.Success;
	}
	//------------------------------------------------------------------------------------------
	public CalculationResult CalculateCrow()
	{
		
		//
		// Sort the growth sets on time		
		//
		Sorter sorter1 = BuildSortedPoints();
		// The Crow fit needs at least two stages with nonzero cumulative trials.
		if (sorter1.ItemCount < 2)
		{
			// ERROR: At least two stages needed for Crow review
			return CalculationResult.TooFewTimes;
		}			

		//
		// Check for identical stages, stages with more failures than trials and non-integer trials
		//
		int total_num_fc = 0;
		double previous_set = 0.0;
        // MaxValue is the cumulative trial count, so MaxValue - previous_set is the stage's trial
        // count. Cumulative 10 then 25 gives stages of 10 and 15; 16 failures in the second stage
        // give TooFewFailures, and a cumulative 25.5 gives NonIntegerTrials.
        for (int k2 = 0; k2 < sorter1.ItemCount; k2++)
		{
			ObjectSlot packet = sorter1.GetTag(k2);
            ApportionmentState growth_set = this.GetPoint(packet.Row);
            if (growth_set.MaxValue == previous_set)
			{				
				return CalculationResult.DuplicateValues;
			}
			// if trials are < allowed failures
			if (growth_set.Version > (growth_set.MaxValue - previous_set))	
			{
				return CalculationResult.TooFewFailures;
			}
			if (growth_set.MaxValue - Math.Truncate(growth_set.MaxValue) != 0.0)
			{
				return  CalculationResult.NonIntegerTrials;			// Number of trials for each stage must be an integer.
			}
			
			total_num_fc += growth_set.Version;
            previous_set = growth_set.MaxValue;
		}
		
		if (total_num_fc < 1.0)
		{
			// ERROR: At least one failure needed for Crow review
			return CalculationResult.ZeroQuantity;
		}

		double value, lower, upper;
		// Find roots 
		// Starting point
		Shape = 2.0;
		// SolveBeta at Shape 2 also fits Scale for that Shape. A non-negative result ends the fit
		// with NoExactSolution. previous_set now holds the total trials.
		value = SolveBeta(sorter1, (double)total_num_fc, previous_set);
		if (value >= 0)
		{
			return CalculationResult.NoExactSolution;
		}
		
		// Bisects Shape on [0, 2]: a positive value raises lower, otherwise upper drops. After the
		// loop Shape and Scale are the last trial pair, not the bracket midpoint.
		upper = 2.0;
		lower = 0.0;
		// Largest possible Beta
		for ( int i = 0 ; i < MaxIterations ; i++)
		{
			Shape = (upper + lower) / 2;
			value = SolveBeta(sorter1, (double)total_num_fc, previous_set);
			if (value == 0)
			{
				break;
			}
			if (value > 0)
			{
				lower = Shape;
			}
			else
			{
				upper = Shape;
			}
		}

		// This must run before CalculateGoodnessOfFit, which reads the Offset values it writes for
		// the Crow model.
		CalculateStageParameters(sorter1); 
		
		VarianceEstimate = ComputeVarianceSum( sorter1, Scale, Shape ); 
		FitError = CalculateGoodnessOfFit(sorter1);

		return CalculationResult.Success;
	}
	//------------------------------------------------------------------------------------------
    public double SolveBeta(Sorter sorter, double totalFailures, double lastTime)
	{
		// Find the zero-point of FCD equation		
		if (sorter.ItemCount == 0 )
		{
			// With no stages there is nothing to solve, and Scale is left unchanged.
			return 0;
		}

		double[] beta_diff = new double[sorter.ItemCount];
		double[] model_diff = new double[sorter.ItemCount];
		
		// At Shape 0, Scale comes from the first stage alone and 1.0 is returned without building
		// the arrays. Total 5, MaxValue 10 and Weight 2 give 50 / 13, about 3.85.
		if (Shape == 0.0)
		{
            ObjectSlot packet = sorter.GetTag(0);
            ApportionmentState set2 = this.GetPoint(packet.Row);
            Scale = (totalFailures * set2.MaxValue) / (totalFailures + set2.MaxValue - set2.Weight);

			return 1.0;
		}

		// Initialize the arrays beta_diff & model_diff
		double nfc = 0;
		double ntc = 0;
		// beta_diff[k] is the rise of t^Shape over stage k, and model_diff[k] is the rise of
		// t^Shape * ln t, with the start of the first stage taken as 0 so ln 0 is never formed. At
		// Shape 1, cumulative 10 and 25 give beta_diff 10 and 15.
		for (int k2 = 0; k2 < sorter.ItemCount; k2++)
		{
			ObjectSlot packet = sorter.GetTag(k2);
            ApportionmentState set2 = this.GetPoint(packet.Row);
			double u1 = Math.Pow(set2.MaxValue, Shape);
			double v1 = u1 * Math.Log(set2.MaxValue);

			beta_diff[k2] = u1 - nfc;
			model_diff[k2] = v1 - ntc;

			nfc = u1;
			ntc = v1;
		}
		// At Shape 1, Scale has a closed form: 5 failures over 25 trials give 0.2.
		if (Shape == 1.0)
		{
			Scale = totalFailures / lastTime;
			return ComputeLikelihoodSum(sorter, beta_diff, model_diff);
		}

		double a;
		// a is the Scale at which one stage's expected failures equal its trials: the last stage
		// when Shape is above 1, the first otherwise. The last-stage case needs two stages, which
		// CalculateCrow guarantees.
		if (Shape > 1.0)
		{
            ObjectSlot packet = sorter.GetTag(sorter.ItemCount - 1);
            ApportionmentState set2 = this.GetPoint(packet.Row);
            ObjectSlot packet2 = sorter.GetTag(sorter.ItemCount - 2);
            ApportionmentState second_set = this.GetPoint(packet2.Row);
			a = (set2.MaxValue - second_set.MaxValue) / beta_diff[sorter.ItemCount - 1];
		}
		else
		{
            ObjectSlot packet = sorter.GetTag(0);
            ApportionmentState set2 = this.GetPoint(packet.Row);
			a = set2.MaxValue / beta_diff[0];
		}
		
		double b = 0;
		// Bisects Scale between a and b = 0. A positive sum moves b up and a negative one moves a
		// down, stopping on an exact zero or after MaxIterations; Scale keeps the last midpoint.
		for (int i = 0 ; i < MaxIterations ; i++)
		{
			Scale = (a + b) / 2;
			double z = ComputeLikelihoodSum(sorter, beta_diff, beta_diff);
			if (z == 0)
			{
				break;
			}
			else if (z > 0)
			{
				b = Scale;
			}
			else if (z < 0)
			{
				a = Scale;
			}
		}
		
		// The model_diff-weighted sum at the chosen Scale; CalculateCrow bisects Shape on its
		// sign.
		return ComputeLikelihoodSum(sorter, beta_diff, model_diff);
	}
	//------------------------------------------------------------------------------------------
    public double ComputeLikelihoodSum(Sorter sorter, double[] expectedDiffs, double[] weights)
	{
		// For a stage with n trials, d failures and expected e = Scale * expectedDiffs[k], adds
		// weights[k] * n * (d - e) / ((n - e) * e). With n = 10 and e = 2, d = 2 adds 0 and d = 3
		// adds 0.625 times the weight; the term is undefined at e = 0 and at e = n.
		double sum = 0;
		double prev_time = 0;
		double crow_disc_expec;

		for (int k2 = 0; k2 < sorter.ItemCount; k2++)
		{
			ObjectSlot packet = sorter.GetTag(k2);
            ApportionmentState growth_set = this.GetPoint(packet.Row);
			double cur_time = growth_set.MaxValue - prev_time;
			prev_time = growth_set.MaxValue;
			crow_disc_expec = Scale * expectedDiffs[k2];  
			sum += weights[k2] * cur_time * (growth_set.Version - crow_disc_expec) / ((cur_time - crow_disc_expec) * crow_disc_expec);
		}
		return sum;
	}
	//------------------------------------------------------------------------------------------
    public double CalculateGoodnessOfFit(Sorter sorter)
	{			
		// With no sorted points the fit statistic is 0.
		if (sorter.ItemCount == 0)
		{
			return 0;
		}
		// Count the cumulative failures
		int fc = 0;
        for (int k2 = 0; k2 < sorter.ItemCount; k2++)
		{
			ObjectSlot packet = sorter.GetTag(k2);
            ApportionmentState growth_set = this.GetPoint(packet.Row);
			fc += growth_set.Version;
		}
		// If failure terminated, strip the last fc
		if (Termination == TerminationKind.FailureTerminated)
		{
			// The reduction is applied for every model, but only the power-law branch reads fc.
			fc--;
		}

		// Get termination time
		double T = 0;
		// Crow fits leave T at 0 and do not use it.
		if (Model == ModelKind.PowerLaw && Termination == TerminationKind.TimeTerminated)
		{
			T = TerminationTime;
		}
		else if ((Model == ModelKind.PowerLaw  &&  Termination == TerminationKind.FailureTerminated) 
			|| Model == ModelKind.GroupedPowerLaw)
		{
			ObjectSlot packet = sorter.GetTag(sorter.ItemCount - 1);
            ApportionmentState growth_set = this.GetPoint(packet.Row);
			T = growth_set.MaxValue;
		}

		double goodness_of_fit = 0;
		if (Model == ModelKind.PowerLaw)
		{			
			// Each point is expanded into Version single failures numbered i = 1, 2, and so on;
			// those beyond fc are skipped. At Shape 0.481 with times 10, 20, 40
			// (failure-terminated, fc = 2), the squared terms 0.069 and 0.001 plus 1/24 give about
			// 0.112.
			int i = 0;
			for (int j = 0 ; j < sorter.ItemCount ; j++)
			{
				ObjectSlot packet = sorter.GetTag(j);
                ApportionmentState growth_set = this.GetPoint(packet.Row);
				for (int k = 0 ; k < growth_set.Version ; k++)
				{
					i++;
					if (i <= fc)
					{
						goodness_of_fit = goodness_of_fit + Math.Pow(Math.Pow(((growth_set.MaxValue) / T), Shape) - ((2.0 * i - 1.0) / (2.0 * fc)), 2.0);
					}
				}
			}
			goodness_of_fit = goodness_of_fit + 1.0 / (12 * fc);
		}
		else if (Model == ModelKind.GroupedPowerLaw)
		{
			// A chi-square sum over intervals of (observed - expected)^2 / expected. Intervals
			// with zero expected failures are skipped.
			double expected_num_fc = 0.0;      
			double previous_time = 0.0;
			for (int k2 = 0 ; k2 < sorter.ItemCount ; k2++)
			{
				ObjectSlot packet = sorter.GetTag(k2);
                ApportionmentState growth_set = this.GetPoint(packet.Row);
				expected_num_fc = Scale * (Math.Pow(growth_set.MaxValue, Shape) - Math.Pow(previous_time, Shape));
				if (expected_num_fc != 0)
				{
					goodness_of_fit = goodness_of_fit + Math.Pow(growth_set.Version - expected_num_fc, 2) / expected_num_fc;
				}
				previous_time = growth_set.MaxValue;
			}
		}
		else if (Model == ModelKind.CrowDiscrete)
		{
			// Root mean square of the relative gap between observed cumulative failures (Weight)
			// and fitted cumulative failures (Offset). Weight 3 against Offset 2.5 contributes 0.2
			// squared.
			for (int k2 = 0 ; k2 < sorter.ItemCount ; k2++)
			{
				ObjectSlot packet = sorter.GetTag(k2);
                ApportionmentState growth_set = this.GetPoint(packet.Row);
				goodness_of_fit = goodness_of_fit + Math.Pow(((growth_set.Weight - growth_set.Offset) / growth_set.Offset), 2);;
			}
			goodness_of_fit = Math.Sqrt(goodness_of_fit / sorter.ItemCount);
		}
		return goodness_of_fit;
	}
	//------------------------------------------------------------------------------------------
    public void CalculateConfidenceBounds(Sorter sorter)
	{
		// Count the cumulative failures
		int fc = 0;
		double T = 0;
		// fc ends as the total failure count and T as the last sorted time.
		for (int k2 = 0 ; k2 < sorter.ItemCount ; k2++)
		{
			ObjectSlot packet = sorter.GetTag(k2);
            ApportionmentState growth_set = this.GetPoint(packet.Row);
			fc += growth_set.Version;
			T = growth_set.MaxValue;
		}

		// Bound calculation		
		if (Model == ModelKind.PowerLaw)
		{
			// The denominators fc - 1 and fc - 2 are positive here, because CalculatePowerLaw
			// admits at least two failures for time-terminated tests and three for
			// failure-terminated ones.
			if (Termination == TerminationKind.TimeTerminated)
			{
				UpperBound = GetCriticalValue(DistributionKind.ChiSquare, 2 * fc, 95) / (2 * (fc - 1)) * Shape;
				LowerBound = GetCriticalValue(DistributionKind.ChiSquare, 2 * fc, 5) / (2 * (fc - 1)) * Shape;
			}
			else
			{
				UpperBound = GetCriticalValue(DistributionKind.ChiSquare, 2 * (fc - 1), 95) / (2 * (fc - 2)) * Shape;
				LowerBound = GetCriticalValue(DistributionKind.ChiSquare, 2 * (fc - 1), 5) / (2 * (fc - 2)) * Shape;
			}
		}
		else if (Model == ModelKind.GroupedPowerLaw)
		{
			// Works on times normalised by T. The first interval is handled apart because 0^Shape
			// * ln(0^Shape) is NaN in floating point. The accumulated sum becomes a relative
			// half-width 1.64 / (sqrt(fc) * sqrt(sum)) that scales Shape down and up.
			double i = 0;
			double j = 0;
			for (int k2 = 0 ; k2 < sorter.ItemCount ; k2++)
			{
				ObjectSlot packet = sorter.GetTag(k2);
                ApportionmentState growth_set = this.GetPoint(packet.Row);
				double temp = growth_set.MaxValue / T;
				if (k2 == 0)
				{
					i += Math.Pow(Math.Pow(temp, Shape) * Math.Log(Math.Pow(temp, Shape)), 2) / Math.Pow(temp, Shape);
				}
				else
				{
					i += Math.Pow(Math.Pow(temp, Shape) * Math.Log(Math.Pow(temp, Shape)) - Math.Pow(j, Shape) * Math.Log(Math.Pow(j, Shape)), 2) / (Math.Pow(temp, Shape) - Math.Pow(j, Shape));
				}
				j = temp;
			}
			i = 1.0 / Math.Sqrt(i);
			i = 1.64 * i / Math.Sqrt(fc);
			UpperBound = Shape * (1 - i);
			LowerBound = Shape * (1 + i);
		}
	}
	//------------------------------------------------------------------------------------------
    public double ComputeVarianceSum(Sorter sorter, double scale, double shape)
	{
		// Over stages, z weighs failures against the stage's expected count and non-failures
		// against the remaining trials. sum_1 and sum_2 accumulate z times the stage rise of
		// t^shape * ln t and of t^shape. The result uses the passed scale and shape rather than
		// the fields, and the first stage avoids ln 0.
		double sum_1 = 0.0;
		double sum_2 = 0.0;
		double u1, v1, z;
		double ntc = 0.0;
		for (int k2 = 0; k2 < sorter.ItemCount; k2++)
		{
			ObjectSlot packet = sorter.GetTag(k2);
            ApportionmentState growth_set = this.GetPoint(packet.Row);
			double cur_time = growth_set.MaxValue - ntc;
			if (k2 == 0)
			{
				u1 = Math.Pow(growth_set.MaxValue, shape) * Math.Log(growth_set.MaxValue);
				v1 = Math.Pow(growth_set.MaxValue, shape);
				z = growth_set.Version / (scale * Math.Pow(growth_set.MaxValue, shape)) - (cur_time - growth_set.Version) / (cur_time - scale * Math.Pow(growth_set.MaxValue, shape));
				sum_1 = u1 * z;
				sum_2 = v1 * z;
			}
			else
			{
				u1 = Math.Pow(growth_set.MaxValue, shape) * Math.Log(growth_set.MaxValue) - Math.Pow(ntc, shape) * Math.Log(ntc);
				v1 = Math.Pow(growth_set.MaxValue, shape) - Math.Pow(ntc, shape);
				z = growth_set.Version / (scale * Math.Pow(growth_set.MaxValue, shape) - scale * Math.Pow(ntc, shape)) - (cur_time - growth_set.Version) / (cur_time - scale * Math.Pow(growth_set.MaxValue, shape) + scale * Math.Pow(ntc, shape));
				sum_1 += u1 * z;
				sum_2 += v1 * z;
			}
			ntc = growth_set.MaxValue;
		}
		return Math.Abs(sum_1) + Math.Abs(sum_2);
	}
	//------------------------------------------------------------------------------------------
    public void CalculateStageParameters(Sorter sorter)
	{
		// Power-law and grouped fits visit every stored point, sorted or not. With Scale 0.5,
		// Shape 0.5 and t = 16, Offset is 2, gs.Scale is 0.0625, Margin is 16 and Limit is 0.
		switch (this.Model)
		{
            // Timing based
			case ModelKind.PowerLaw: case ModelKind.GroupedPowerLaw:
				for (int i = 0; i < this.GetPointCount(); i++)
				{
					ApportionmentState gs = this.GetPoint(i);
					gs.Offset = Scale * Math.Pow(gs.MaxValue, Shape);			// failure intensity cumulative
					gs.Scale = Scale * Shape * Math.Pow(gs.MaxValue, Shape - 1.0);	// failure intensity instantaneous
					gs.Margin = 1 / gs.Scale;										// MTBF
					gs.Limit = 0;													// Expected_Failures
				}
				break;
            // Failure based
			case ModelKind.CrowDiscrete:				
                // Crow fits visit only sorted stages. Limit is the stage's expected failures
                // divided by its trials: with Scale 0.5, Shape 0.5 and cumulative 4 and 16,
                // Offsets are 1 and 2 and Limits 0.25 and about 0.083. gs.Scale and Margin are
                // zeroed.
                double time_ctr = 0.0;
				for (int i = 0; i < sorter.ItemCount; i++)
				{
					ObjectSlot packet = sorter.GetTag(i);
                    ApportionmentState gs = this.GetPoint(packet.Row);

					double current_time = gs.MaxValue - time_ctr;
					gs.Offset = Scale * (Math.Pow(gs.MaxValue, Shape));
					
					if (i == 0)
					{
						gs.Limit = Scale * (Math.Pow(gs.MaxValue, Shape)) / current_time;
					}
					else
					{
						// Previous_time 
						gs.Limit = ((Scale * (Math.Pow(gs.MaxValue, Shape))) - (Scale * (Math.Pow(time_ctr, Shape)))) / current_time;
					}

					time_ctr = gs.MaxValue;
					gs.Scale = 0;
                    gs.Margin = 0;
				}
				break;
		}
	}
	//------------------------------------------------------------------------------------------
    public double GetCriticalValue(DistributionKind kind, int degreesOfFreedom, int percent)
	{			
		// Normal Z
		if (kind == DistributionKind.Normal)		
		{
			// Precalcuted values (for speed)
			if (percent == 1.0) 
				return 2.575829304;

			// The Normal branch ignores degreesOfFreedom and knows only the eight listed percents;
			// any other percent falls through to 0.0.
			if (percent == 5.0)
				return 1.959963985;

			if (percent == 10.0)
				return 1.644853627;

			if (percent == 20.0)
				return 1.281551566;

			if (percent == 80.0)
				return 0.2533471031;

			if (percent == 90.0)
				return 0.1256613469;

			if (percent == 95.0)
				return 0.06270677794;

			if (percent == 99.0)
				return 0.01253346951;
		}
		else if (kind == DistributionKind.ChiSquare)
		{
			// The whole-number percent becomes a fraction, 95 becoming 0.95, before
			// ChiSquared.chdtri is called.
			double a = (double)percent / 100.0;
			
			return ChiSquared.chdtri(degreesOfFreedom, a);
		}
		return 0.0;
	}
	//------------------------------------------------------------------------------------------
    public double GetCorrectionFactor(int count)
	{                        
		// A step lookup on count. Counts up to 3, including zero or negative ones, share the first
		// value, and every count of 60 or more shares the last. Power-law fits pass the failure
		// count, reduced by one for failure-terminated tests.
		if (count <= 3)
			return 0.154;
				
		if (count == 4 )
			return 0.155;
		if (count == 5 )
			return 0.16;
		if (count == 6 )
			return 0.162;
		if (count <= 8 )
			return 0.165;
		if (count <= 10 )
			return 0.167;

		if (count <= 15)
			return 0.169;
		if (count <= 19)
			return 0.171;

		if (count < 60 )
			return 0.172;		
		return 0.173;       
	}
}
