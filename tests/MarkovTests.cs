using System;
using System.Threading;
using Xunit;

public class MarkovTests
{
	// Up --l--> Down --m--> Up, started up (Q0 = 0) or down (Q0 = 1): Q(t) = l/(l+m) + (Q0 - l/(l+m)) e^-(l+m)t.
	[Theory]
	[InlineData(0.0)]
	[InlineData(1.0)]
	public void A_two_state_repairable_model_follows_the_closed_form_unavailability(double startDown)
	{
		FaultTreeModel project = Workbench.NewProject();
		MarkovModel model = project.GetMarkovModel(project.AddMarkovModel("Pump"));
		model.Lifetime = 20.0;
		int up = model.AddState();
		int down = model.AddState();
		model.GetState(up).InitialProbability = 1.0 - startDown;
		model.GetState(down).InitialProbability = startDown;
		model.GetState(down).IsUnavailable = true;
		AddTransition(model, up, down, 0.01);
		AddTransition(model, down, up, 0.1);
		MarkovCalculator.batchMode = true;
		Assert.True(MarkovCalculator.StartCalculation(-1));
		while (MarkovCalculator.IsRunning())
		{
			Thread.Sleep(1);
			MarkovCalculator.ReportProgress();
		}
		MarkovCalculator.batchMode = false;
		double expected = 0.01 / 0.11 + (startDown - 0.01 / 0.11) * Math.Exp(-0.11 * 20.0);
		Assert.Equal(expected, model.GetResult(model.ResultCount() - 1).Width, 5);
	}

	[Fact]
	public void A_model_whose_initial_probabilities_do_not_sum_to_one_is_refused()
	{
		FaultTreeModel project = Workbench.NewProject();
		MarkovModel model = project.GetMarkovModel(project.AddMarkovModel("Pump"));
		int up = model.AddState();
		int down = model.AddState();
		model.GetState(up).InitialProbability = 0.5;
		model.GetState(down).IsUnavailable = true;
		AddTransition(model, up, down, 0.01);
		Assert.True(MarkovCalculator.ValidateModels(-1).HasBlockingErrors);
		model.GetState(up).InitialProbability = 1.0;
		Assert.False(MarkovCalculator.ValidateModels(-1).HasBlockingErrors);
	}

	// A transition's EndIndex is the state it leaves and SourceIndex the state it enters (SolverWorker2).
	private static void AddTransition(MarkovModel model, int from, int to, double rate)
	{
		SimulationSettings transition = model.GetTransition(model.AddTransition());
		transition.EndIndex = from;
		transition.SourceIndex = to;
		transition.X = rate;
	}
}
