using System;
using System.Linq;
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

	// An event linked to a model that gives its mean values takes the mean unavailability, not the down time.
	[Fact]
	public void An_event_on_a_model_using_mean_values_takes_its_mean_unavailability()
	{
		FaultTreeModel project = Workbench.NewProject();
		MarkovModel model = TwoStateModel(project, 0.0, 0.01);
		model.UseMean = true;
		Assert.True(Calculate());
		Assert.InRange(model.Results.MeanUnavailability, 0.01, 0.09);
		Assert.Equal(model.Results.MeanUnavailability, AnalysisState.InterpolateCurvePoint(project, 0, 20.0).Numerator, 5);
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

	// Edit > Delete on a model with no states (as a cancelled new one is removed): it leaves, and Calculate All runs the rest.
	[Fact]
	public void A_deleted_model_leaves_the_project()
	{
		FaultTreeModel project = Workbench.NewProject();
		int empty = project.AddMarkovModel("MM1");
		TwoStateModel(project, 0.0, 0.01);
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			form.DeleteObject(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, empty, -1, -1), false);
		}
		Assert.Equal(1, project.MarkovModelCount());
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

	// Diagram > Phase chooses the phase the diagram draws and adds transitions in. Up --l--> Down --0.1--> Up drawn
	// with the transition tool after choosing each phase: l = 0.01 in Standby (10 h), 0.05 in Duty (10 h), s = l + 0.1:
	// U(10) = l1/s1 (1 - e^-10 s1), U(20) = l2/s2 + (U(10) - l2/s2) e^-10 s2.
	[Fact]
	public void Transitions_drawn_after_choosing_a_phase_in_the_diagram_menu_act_in_that_phase()
	{
		FaultTreeModel project = Workbench.NewProject();
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			MarkovModel model = project.GetMarkovModel(project.AddMarkovModel("Pump"));
			model.Lifetime = 20.0;
			int up = model.AddState();
			int down = model.AddState();
			model.GetState(down).Position.X = 300.0;
			model.GetState(up).InitialProbability = 1.0;
			model.GetState(down).IsUnavailable = true;
			foreach (string title in new[] { "Standby", "Duty" })
			{
				ViewSettings phase = model.GetPhase(model.AddPhase());
				phase.Title = title;
				phase.Zoom = 10.0;
			}
			model.UpdatePhases();
			project.BlockCount = 0;
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Markov, false);
			System.Windows.Forms.ToolStripMenuItem diagram = form.Controls.OfType<System.Windows.Forms.MenuStrip>().First().Items.OfType<System.Windows.Forms.ToolStripMenuItem>().First(item => item.Text == "Diagram");
			System.Windows.Forms.ToolStripMenuItem phases = diagram.DropDownItems.OfType<System.Windows.Forms.ToolStripMenuItem>().First(item => item.Text == "Phase");
			double[] failureRates = { 0.01, 0.05 };
			for (int i = 0; i < 2; i++)
			{
				diagram.ShowDropDown();
				phases.DropDownItems[i].PerformClick();
				diagram.HideDropDown();
				Draw(model, up, down, failureRates[i]);
				Draw(model, down, up, 0.1);
			}
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
			Assert.True(Calculate());
			double u10 = 0.01 / 0.11 * (1.0 - Math.Exp(-1.1));
			double expected = 0.05 / 0.15 + (u10 - 0.05 / 0.15) * Math.Exp(-1.5);
			Assert.Equal(expected, model.GetResult(model.ResultCount() - 1).Width, 5);
		}
	}

	// A rate typed in the transition form (0.01 -> 0.2) outlives ticking Bezier curve before OK.
	[Fact]
	public void A_typed_rate_outlives_ticking_the_bezier_curve()
	{
		FaultTreeModel project = Workbench.NewProject();
		MarkovModel model = TwoStateModel(project, 0.0, 0.01);
		SimulationSettings edited = new SimulationSettings();
		edited.CopyFrom(model.GetTransition(0));
		using (MarkovTransitionForm form = new MarkovTransitionForm(project, 0, edited))
		{
			form.Show();
			form.Controls.Find("baseRate", true)[0].Text = "0.2";
			((System.Windows.Forms.CheckBox)form.Controls.Find("bezierCurve", true)[0]).Checked = !edited.IsVisible;
			((System.Windows.Forms.Button)form.Controls.Find("ok", true)[0]).PerformClick();
		}
		Assert.Equal(0.2, edited.X);
	}

	// The transition tool clicked on the two states' centres; the new transition takes the rate.
	private static void Draw(MarkovModel model, int from, int to, double rate)
	{
		DiagramRenderer.SetCursorMode(DiagramRenderer.CursorMode.Transition);
		foreach (int state in new[] { from, to })
		{
			Box box = model.GetState(state);
			PointF2D corner = DiagramRenderer.ModelToScreenMarkov(box.Position);
			System.Windows.Forms.MouseEventArgs click = new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, (int)(corner.X + DiagramRenderer.ModelLengthToScreen(box.Width) / 2), (int)(corner.Y + DiagramRenderer.ModelLengthToScreen(box.Height) / 2), 0);
			DiagramRenderer.HandleCanvasMouseDown(click);
			DiagramRenderer.HandleCanvasMouseUp(click);
		}
		DiagramRenderer.SetCursorMode(DiagramRenderer.CursorMode.Select);
		model.GetTransition(model.TransitionCount() - 1).X = rate;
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
