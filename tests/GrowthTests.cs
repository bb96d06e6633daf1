/*
 * Checks the power-law growth fits of ReliabilityAnalysis: a time-terminated Crow-AMSAA fit
 * against its closed-form beta and lambda, refusals for a bad termination time and for too few
 * failures, a grouped fit, and a refit after edits. Sets held by a project are fitted through
 * NormalMath.SummarizeStates, and standalone sets through CalculatePowerLaw or TryCalculate. The
 * helpers add one point per failure time, stored in MinValue.
 */
using System;
using Xunit;

public class GrowthTests
{
	// Crow-AMSAA, time-terminated at T = 100 with failures at 10, 30, 60:
	// beta = (n - 1) / sum ln(T / ti), lambda = n / T^beta.
	[Fact]
	public void Crow_AMSAA_estimates_beta_and_lambda_of_a_time_terminated_test()
	{
		FaultTreeModel model = Workbench.NewProject();
		ReliabilityAnalysis set = TimeTerminatedSet(model);
		Assert.True(NormalMath.SummarizeStates(model).HasSuccesses);
		Assert.True(set.IsValid);
		// With n = 3: ln 10 + ln(10/3) + ln(5/3) ≈ 2.303 + 1.204 + 0.511 = 4.018, so beta ≈ 2 /
		// 4.018 ≈ 0.498 and lambda ≈ 3 / 100^0.498 ≈ 0.303.
		double beta = 2.0 / (Math.Log(10.0) + Math.Log(100.0 / 30.0) + Math.Log(100.0 / 60.0));
		Assert.Equal(beta, set.Shape, 9);
		Assert.Equal(3.0 / Math.Pow(100.0, beta), set.Scale, 9);
	}

	[Fact]
	public void A_time_terminated_test_whose_last_failure_is_not_before_its_end_is_refused()
	{
		ReliabilityAnalysis set = new ReliabilityAnalysis("Prototype");
		set.Termination = ReliabilityAnalysis.TerminationKind.TimeTerminated;
		// The last failure falls exactly at 60, the termination time, which is enough to be
		// refused.
		set.TerminationTime = 60.0;
		AddFailures(set, 10.0, 30.0, 60.0);
		Assert.Equal(ReliabilityAnalysis.CalculationResult.TerminationBeforeLastFailure, set.CalculatePowerLaw());
		Assert.False(set.TryCalculate(true));
		Assert.False(set.IsValid);
	}

	[Fact]
	public void A_failure_terminated_test_needs_three_failures()
	{
		ReliabilityAnalysis set = new ReliabilityAnalysis("Prototype");
		// Only two failure times are added, one short of the three required.
		AddFailures(set, 10.0, 30.0);
		Assert.Equal(ReliabilityAnalysis.CalculationResult.TooFewFailures, set.CalculatePowerLaw());
	}

	// Grouped failures 1, 3, 5 in intervals ending at 1, 2, 3 follow lambda t^beta exactly with beta 2, lambda 1.
	[Fact]
	public void The_grouped_power_law_fits_the_counts_of_each_interval()
	{
		ReliabilityAnalysis set = new ReliabilityAnalysis("Prototype");
		set.Model = ReliabilityAnalysis.ModelKind.GroupedPowerLaw;
		AddFailures(set, 1.0, 2.0, 3.0);
		// Cumulative counts 1, 4 and 9 at t = 1, 2 and 3 equal 1·t^2, so the fit is exact.
		set.GetPoint(1).Version = 3;
		set.GetPoint(2).Version = 5;
		Assert.True(set.TryCalculate(true));
		Assert.Equal(2.0, set.Shape, 4);
		Assert.Equal(1.0, set.Scale, 4);
	}

	// A failure added at 80 in the set's properties (applied after FlagDifferences): Calculate All fits the four failures.
	[Fact]
	public void A_set_whose_points_were_edited_is_fitted_again()
	{
		FaultTreeModel model = Workbench.NewProject();
		ReliabilityAnalysis set = TimeTerminatedSet(model);
		Assert.True(NormalMath.SummarizeStates(model).HasSuccesses);
		ReliabilityAnalysis edited = new ReliabilityAnalysis("");
		edited.CopyFrom(set);
		AddFailures(edited, 80.0);
		// Flags the differences before the edit is copied back, so the next summary refits the
		// set.
		ReliabilityAnalysis.FlagDifferences(model, set, edited);
		set.CopyFrom(edited);
		Assert.True(NormalMath.SummarizeStates(model).HasSuccesses);
		// A fourth failure at 80 adds ln 1.25 ≈ 0.223 to the sum, giving 4.241, and n − 1 becomes
		// 3, so beta ≈ 0.707.
		Assert.Equal(3.0 / (Math.Log(10.0) + Math.Log(100.0 / 30.0) + Math.Log(100.0 / 60.0) + Math.Log(100.0 / 80.0)), set.Shape, 9);
	}

	/// <summary>A growth set of the project, time-terminated at 100 with failures at 10, 30 and 60.</summary>
	private static ReliabilityAnalysis TimeTerminatedSet(FaultTreeModel model)
	{
		ReliabilityAnalysis set = model.GetGrowthSet(model.AddGrowthSet("Prototype"));
		set.Termination = ReliabilityAnalysis.TerminationKind.TimeTerminated;
		set.TerminationTime = 100.0;
		AddFailures(set, 10.0, 30.0, 60.0);
		return set;
	}

	private static void AddFailures(ReliabilityAnalysis set, params double[] times)
	{
		foreach (double time in times)
		{
			set.GetPoint(set.AddPoint()).MinValue = time;
		}
	}
}
