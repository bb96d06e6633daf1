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
		MarkovModel model = TwoStateModel(Workbench.NewProject(), startDown, 0.01);
		Assert.True(Calculate());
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

	// After a calculation, a transition's rate (0.01 -> 0.1) or the model's lifetime (20 -> 10) edited in its form and
	// applied after NotifyIfChanged: Calculate All solves the model again (U(t) = 1/2 (1 - e^-0.2t) with l = m = 0.1).
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void A_model_edited_after_its_calculation_is_calculated_again(bool transition)
	{
		FaultTreeModel project = Workbench.NewProject();
		MarkovModel model = TwoStateModel(project, 0.0, transition ? 0.01 : 0.1);
		Assert.True(Calculate());
		MarkovModel edited = new MarkovModel("");
		edited.CopyFrom(model);
		if (transition)
		{
			edited.GetTransition(0).X = 0.1;
			SimulationSettings.NotifyIfChanged(model, model.GetTransition(0), edited.GetTransition(0));
			model.GetTransition(0).CopyFrom(edited.GetTransition(0));
		}
		else
		{
			edited.Lifetime = 10.0;
			MarkovModel.NotifyIfChanged(project, model, edited, 0);
			model.CopyFrom(edited);
		}
		Assert.True(Calculate());
		Assert.Equal(0.5 * (1.0 - Math.Exp(-0.2 * model.Lifetime)), model.GetResult(model.ResultCount() - 1).Width, 5);
	}

	/// <summary>Up --l--> Down --0.1--> Up over a lifetime of 20, down at the start with the probability given.</summary>
	private static MarkovModel TwoStateModel(FaultTreeModel project, double startDown, double failureRate)
	{
		MarkovModel model = project.GetMarkovModel(project.AddMarkovModel("Pump"));
		model.Lifetime = 20.0;
		int up = model.AddState();
		int down = model.AddState();
		model.GetState(up).InitialProbability = 1.0 - startDown;
		model.GetState(down).InitialProbability = startDown;
		model.GetState(down).IsUnavailable = true;
		AddTransition(model, up, down, failureRate);
		AddTransition(model, down, up, 0.1);
		return model;
	}

	/// <summary>Calculate All, run to its end in batch mode; false when no model needed it.</summary>
	private static bool Calculate()
	{
		MarkovCalculator.batchMode = true;
		bool started = MarkovCalculator.StartCalculation(-1);
		while (MarkovCalculator.IsRunning())
		{
			Thread.Sleep(1);
			MarkovCalculator.ReportProgress();
		}
		MarkovCalculator.batchMode = false;
		return started;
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
