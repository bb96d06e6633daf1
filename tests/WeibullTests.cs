using System;
using System.Linq;
using Xunit;

public class WeibullTests
{
	// Failure times placed on the Weibull line (beta 2, eta 100) at Benard's median ranks (i - 0.3)/(n + 0.4):
	// rank regression must give the line back.
	[Fact]
	public void Rank_regression_recovers_the_shape_and_scale_of_points_on_the_line()
	{
		FaultTreeModel model = Workbench.NewProject();
		WeibullAnalysis set = model.GetWeibullSet(model.AddWeibullSet("Bearings"));
		AddFailures(set, 2.0, 100.0, 6);
		set.BPercentage = 10.0;
		Assert.True(ProbabilityMath.ComputeComponentFlags(model).HasSuccesses);
		Assert.True(set.IsFitted);
		Assert.Equal(2.0, set.ShapeParameter, 3);
		Assert.Equal(100.0, set.CharacteristicLife, 2);
		Assert.Equal(1.0, set.CorrelationCoefficient, 6);
	}

	[Theory]
	[InlineData(0.0, 0.0)]
	[InlineData(100.0, 0.0)]
	[InlineData(10.0, -1.0)]
	public void A_b_percentage_outside_0_to_100_or_a_negative_evaluation_time_is_refused(double bPercentage, double evaluationTime)
	{
		WeibullAnalysis set = new WeibullAnalysis("Bearings");
		AddFailures(set, 2.0, 100.0, 6);
		set.BPercentage = bPercentage;
		set.EvaluationTime = evaluationTime;
		Assert.False(set.Calculate(true));
		Assert.False(set.IsFitted);
	}

	// Failures at 100, 200, 300, 400 and a unit suspended at 500: the exponential eta is the total time over the
	// failures, Weibayes' (sum t^beta / failures)^(1/beta) for the beta given (370.81), both to the set's four digits.
	[Theory]
	[InlineData(false, 1.0, 375.0)]
	[InlineData(true, 2.0, 370.8)]
	public void Exponential_and_Weibayes_fix_beta_and_take_eta_from_the_total_time(bool weibayes, double beta, double eta)
	{
		WeibullAnalysis set = new WeibullAnalysis("Bearings");
		set.Distribution = weibayes ? WeibullAnalysis.DistributionType.Weibayes : WeibullAnalysis.DistributionType.Exponential;
		set.ShapeParameter = beta;
		set.BPercentage = 10.0;
		for (int i = 1; i <= 5; i++)
		{
			SampleSettings item = set.GetItem(set.AddItem());
			item.Offset = 100.0 * i;
			item.IsActive = i == 5;
		}
		Assert.True(set.Calculate(true));
		Assert.Equal(beta, set.ShapeParameter);
		Assert.Equal(eta, set.CharacteristicLife, 6);
	}

	// A failure added at 400 in the set's properties (the main window applies the edited copy after
	// MarkStaleIfChanged): the last fit no longer holds, and Calculate All fits the seven points again.
	[Fact]
	public void A_set_whose_data_were_edited_loses_its_fit_and_is_fitted_again()
	{
		FaultTreeModel model = Workbench.NewProject();
		WeibullAnalysis set = model.GetWeibullSet(model.AddWeibullSet("Bearings"));
		AddFailures(set, 2.0, 100.0, 6);
		Assert.True(ProbabilityMath.ComputeComponentFlags(model).HasSuccesses);
		WeibullAnalysis edited = new WeibullAnalysis("");
		edited.CopyFrom(set);
		edited.GetItem(edited.AddItem()).Offset = 400.0;
		WeibullAnalysis.MarkStaleIfChanged(model, set, edited);
		set.CopyFrom(edited);
		Assert.False(set.IsFitted);
		Assert.True(ProbabilityMath.ComputeComponentFlags(model).HasSuccesses);
		Assert.Equal(1.305, set.ShapeParameter, 3);
		Assert.Equal(145.2, set.CharacteristicLife, 1);
	}

	// A set on a date basis ("Dated": installed 2024-01-01, 02-01 and 03-01, failed 240, 480 and 720 h later) keeps its
	// items' dates as ticks: the set items grid (the set shown in the plot) takes a date typed in its filter as a date.
	[Fact]
	public void The_set_items_grid_compares_the_install_dates_with_a_date_typed_in_its_filter()
	{
		FaultTreeModel model = Workbench.NewProject();
		WeibullAnalysis set = model.GetWeibullSet(model.AddWeibullSet("Dated"));
		set.Basis = WeibullAnalysis.TimeBasis.Date;
		for (int month = 1; month <= 3; month++)
		{
			SampleSettings item = set.GetItem(set.AddItem());
			item.MinDate = new DateTime(2024, month, 1).Ticks;
			item.MaxDate = new DateTime(2024, month, 1).AddHours(240 * month).Ticks;
		}
		model.TemplateRevision = 0;
		TableDefinition items = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.ItemColumns);
		ReliabilityWorkbench.GridLayout layout = new ReliabilityWorkbench.GridLayout(items.Name, "Dated", 1, false, "");
		layout.filterProperties.filter1ColumnIndex = items.GetColumnIndex("MinDate");
		layout.filterProperties.filter1Operation1 = ReliabilityWorkbench.FilterProperties.Operation.ISGREATERTHAN;
		layout.filterProperties.filter1Value1 = new DateTime(2024, 1, 15).ToShortDateString();
		Assert.Equal(new[] { false, true, true }, new[] { 0, 1, 2 }.Select(i => layout.IsExcluded(items.Kind, new ObjectSlot(FaultTreeModel.ObjectType.WEIBULLSET, model, 0, i, 0, true, items.Kind))));
	}

	// The failure rate plot of a fitted set, in two regions, over failures at 100, 200, 250 and five at 300: each
	// region ends at a distinct time, so both steps are finite.
	[Fact]
	public void The_failure_rate_plot_steps_over_distinct_times_when_failures_share_a_time()
	{
		FaultTreeModel model = Workbench.NewProject();
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			WeibullAnalysis set = model.GetWeibullSet(model.AddWeibullSet("Bearings"));
			foreach (double time in new[] { 100.0, 200.0, 250.0, 300.0, 300.0, 300.0, 300.0, 300.0 })
			{
				set.GetItem(set.AddItem()).Offset = time;
			}
			set.DecimalPlaces = 2;
			Assert.True(ProbabilityMath.ComputeComponentFlags(model).HasSuccesses);
			model.TemplateRevision = 0;
			ChartPlotter.ShowReliabilityPlot(ChartPlotter.ChoiceSet192.Option1);
			Calbezo.Reporting.Graphs.Data.Line steps = ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[1];
			Assert.Equal(new[] { 0.0, 200.0, 200.0, 300.0 }, Enumerable.Range(0, steps.Count).Select(i => steps[i].X));
			Assert.All(Enumerable.Range(0, steps.Count), i => Assert.True(steps[i].Y > 0.0 && !double.IsInfinity(steps[i].Y)));
		}
	}

	private static void AddFailures(WeibullAnalysis set, double beta, double eta, int n)
	{
		for (int i = 1; i <= n; i++)
		{
			SampleSettings item = set.GetItem(set.AddItem());
			item.Offset = eta * Math.Pow(-Math.Log(1 - (i - 0.3) / (n + 0.4)), 1 / beta);
		}
	}
}
