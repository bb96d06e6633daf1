using System;
using System.Threading;

/// <summary>
/// Runs the solve on its own thread. State, Progress and StopRequested are plain fields read and
/// written across threads without locking.
/// </summary>
internal class SolverWorker2
{
	public enum WorkerState : int
	{
		Idle = 0,
		Running = 1,
		Succeeded = 2,
		Failed = 3,
		Cancelled = 4
	}

	public WorkerState State;

	public bool StopRequested;

	private MarkovModel model;

	private FaultTreeModel faultTree;

	private Thread workerThread;

	public double Progress;

	public SolverWorker2(FaultTreeModel project, MarkovModel markovModel)
	{
		workerThread = new Thread(Run);
		faultTree = project;
		model = markovModel;
	}

	public void Start()
	{
		workerThread.Start();
	}

	/// <summary>
	/// Does the full-step pass, keeps its values, then does a half-step pass and compares them
	/// point by point. Integrate returns true only when stopped, so any true result ends in Failed.
	/// </summary>
	private void Run()
	{
		State = WorkerState.Running;
		model.method_27(faultTree);
		model.method_2();
		model.method_26();
		int pointCount = model.method_22();
		// A mission time of zero or less, or fewer than two output points, leaves nothing to
		// integrate and counts as success.
		if (!(model.double_1 <= 0.0) && pointCount > 1)
		{
			Progress = 0.0;
			if (!Integrate(fullStep: true))
			{
				double[] fullStepValues = new double[pointCount];
				for (int i = 0; i < pointCount; i++)
				{
					fullStepValues[i] = model.method_25(i).Width;
				}
				if (!Integrate(fullStep: false))
				{
					double maxDifference = 0.0;
					for (int i = 0; i < pointCount; i++)
					{
						Dimensions point = model.method_25(i);
						// Relative difference against the mean of the two runs. For example, 0.010
						// and 0.012 give a mean of 0.011 and a difference of about 0.18. A zero
						// mean yields 0 and avoids a division by zero.
						double mean = 0.5 * Math.Abs(fullStepValues[i] + point.Width);
						double difference = 0.0;
						if (mean != 0.0)
						{
							difference = Math.Abs(fullStepValues[i] - point.Width) / mean;
						}
						if (difference > maxDifference)
						{
							maxDifference = difference;
						}
						if (i == pointCount - 1)
						{
							model.class232_0.double_5 = difference;
						}
					}
					model.class232_0.double_4 = maxDifference;
					model.class232_0.double_6 = 0.0;
					// Records how far Width plus Height at each point drifts from its value at
					// time zero. Probability should be conserved, so this measures leakage.
					double initialTotal = 0.0;
					for (int i = 0; i < pointCount; i++)
					{
						Dimensions point = model.method_25(i);
						if (i == 0)
						{
							initialTotal = point.Width + point.Height;
						}
						else
						{
							double drift = Math.Abs(initialTotal - point.Width - point.Height);
							if (drift > model.class232_0.double_6)
							{
								model.class232_0.double_6 = drift;
							}
						}
					}
					model.class232_0.bool_0 = true;
					State = WorkerState.Succeeded;
					return;
				}
			}
			State = WorkerState.Failed;
		}
		else
		{
			State = WorkerState.Succeeded;
		}
	}

	/// <summary>
	/// Integrates one pass and fills every output point. fullStep false halves each step. Returns
	/// true only when StopRequested interrupts the pass.
	/// </summary>
	private bool Integrate(bool fullStep)
	{
		int pointCount = model.method_22();
		int phaseCount = model.method_13();
		// The pass ends early only when every phase is discrete, since such a model has no time to
		// advance through.
		bool allDiscrete = false;
		if (phaseCount > 0)
		{
			allDiscrete = true;
		}
		for (int i = 0; i < phaseCount; i++)
		{
			ViewSettings phase = model.method_14(i);
			if (!phase.ShowGrid)
			{
				allDiscrete = false;
			}
			// Priority counts how many times a phase has been entered within its Rows repeats, so
			// it must start at zero in both passes.
			phase.Priority = 0;
		}
		double elapsedTime = 0.0;
		double phaseTime = 0.0;
		int phaseIndex = -1;
		if (phaseCount > 0)
		{
			phaseIndex = 0;
		}
		double sinceOutput = 0.0;
		double upFlow = 0.0;
		double downFlow = 0.0;
		AccumulateWeibullGradients(phaseIndex, 0.0, elapsedTime, phaseTime);
		Dimensions point = model.method_25(0);
		point.Depth = 0.0;
		point.Width = 0.0;
		point.Height = 0.0;
		point.Right = 0.0;
		point.Bottom = 0.0;
		point.Left = 0.0;
		point.Top = 0.0;
		point.Radius = 0.0;
		point.Angle = 0.0;
		point.Offset = 0.0;
		point.Spacing = 0.0;
		int stateCount = model.method_5();
		for (int i = 0; i < stateCount; i++)
		{
			Box state = model.method_6(i);
			// double_3 and double_4 are two state vectors integrated side by side from the same
			// initial value. The second vector skips transitions that lead from a bool_0 state to
			// a non-bool_0 state.
			state.double_3 = state.double_0;
			state.double_5 = 0.0;
			if (state.bool_0)
			{
				point.Width += state.double_0;
			}
			else
			{
				point.Height += state.double_0;
			}
			state.double_4 = state.double_0;
			if (state.bool_0)
			{
				point.Left += state.double_0;
			}
			else
			{
				point.Top += state.double_0;
			}
		}
		int transitionCount = model.method_9();
		for (int i = 0; i < transitionCount; i++)
		{
			SimulationSettings transition = model.method_10(i);
			Box source = model.method_6(transition.EndIndex);
			Box target = model.method_6(transition.SourceIndex);
			// Initial flow rates count only transitions active in phase 0 or in all phases
			// (StartIndex below 1) that cross between the two state groups.
			if (transition.StartIndex < 1 && !source.bool_0 && target.bool_0)
			{
				point.Right += source.double_0 * transition.Weights[0];
			}
			else if (transition.StartIndex < 1 && source.bool_0 && !target.bool_0)
			{
				point.Bottom += source.double_0 * transition.Weights[0];
			}
		}
		// The mission time is split evenly over the gaps between points. For example, a mission
		// time of 100 with 11 points gives an interval of 10.
		double outputInterval = model.double_1 / (pointCount - 1);
		int nextPoint = 1;
		bool firstStep = true;
		bool finished = false;
		while (!finished)
		{
			if (phaseCount > 1)
			{
				// Moves to the next phase whose repeat count is not used up. With every phase
				// discrete and exhausted, the pass ends.
				while (true)
				{
					ViewSettings phase = model.method_14(phaseIndex);
					phase.Priority++;
					if (phase.Priority >= phase.Rows)
					{
						phase.Priority = 0;
						break;
					}
					phaseIndex++;
					if (phaseIndex > phaseCount - 1)
					{
						if (allDiscrete)
						{
							return false;
						}
						phaseIndex = 0;
					}
				}
			}
			double phaseDuration = model.double_1;
			if (phaseIndex != -1)
			{
				phaseDuration = model.method_14(phaseIndex).Zoom;
			}
			// The step starts at the mission time and shrinks so that rate times step stays within
			// double_4 for every active transition. It is then clamped to the range double_2 to
			// double_3, and finally to at most half the output interval and half the phase
			// duration.
			double step = model.double_1;
			for (int i = 0; i < transitionCount; i++)
			{
				SimulationSettings transition = model.method_10(i);
				if (transition.StartIndex == phaseIndex && transition.Weights[0] != 0.0)
				{
					double rateLimit = model.double_4 / transition.Weights[0];
					if (rateLimit < step)
					{
						step = rateLimit;
					}
				}
			}
			if (step < model.double_2)
			{
				step = model.double_2;
			}
			if (step > model.double_3)
			{
				step = model.double_3;
			}
			// A zero or negative step would never advance time, so it falls back to half the
			// output interval.
			if (step <= 0.0)
			{
				step = 0.5 * outputInterval;
			}
			if (step > 0.5 * outputInterval)
			{
				step = 0.5 * outputInterval;
			}
			if (step > 0.5 * phaseDuration)
			{
				step = 0.5 * phaseDuration;
			}
			// Records the smallest and largest step before halving, so both passes report the same
			// range.
			if (firstStep || step < model.class232_0.double_7)
			{
				model.class232_0.double_7 = step;
			}
			if (firstStep || step > model.class232_0.double_8)
			{
				model.class232_0.double_8 = step;
			}
			firstStep = false;
			if (!fullStep)
			{
				step *= 0.5;
			}
			while (true)
			{
				if (StopRequested)
				{
					return true;
				}
				double dt = step;
				bool reachedOutput = false;
				// Shortens the step to land exactly on the next output time.
				if (sinceOutput + dt >= outputInterval)
				{
					dt = outputInterval - sinceOutput;
					reachedOutput = true;
				}
				bool phaseEnded = false;
				if (phaseCount > 1 && phaseTime + dt >= phaseDuration)
				{
					// When the phase boundary comes before the output time, the shortened step no
					// longer reaches that output.
					if (reachedOutput && phaseTime + dt > phaseDuration)
					{
						reachedOutput = false;
					}
					dt = phaseDuration - phaseTime;
					phaseEnded = true;
				}
				AccumulateWeibullGradients(phaseIndex, dt, elapsedTime, phaseTime);
				for (int i = 0; i < stateCount; i++)
				{
					Box state = model.method_6(i);
					// Keeps the value at the start of the step for the trapezoid sums below.
					state.double_7 = state.double_3;
				}
				// A discrete phase applies its jumps once and takes no time, then moves on to the
				// next phase.
				if (phaseIndex != -1 && model.method_14(phaseIndex).ShowGrid)
				{
					PropagateFlows(phaseIndex);
					phaseIndex++;
					if (phaseIndex > phaseCount - 1)
					{
						if (allDiscrete)
						{
							return false;
						}
						phaseIndex = 0;
					}
					phaseTime = 0.0;
					break;
				}
				// Classic fourth-order Runge-Kutta over the flows. Stage two and stage three use
				// the midpoint rate Weights[1], and stage four uses the end rate Weights[2]. Each
				// stage must finish over all transitions before the next one reads double_6.
				for (int i = 0; i < stateCount; i++)
				{
					Box state = model.method_6(i);
					state.double_6[0] = 0.0;
					state.double_6[1] = 0.0;
					state.double_6[2] = 0.0;
					state.double_6[3] = 0.0;
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.method_10(i);
					Box source = model.method_6(transition.EndIndex);
					Box target = model.method_6(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex && (!source.bool_0 || target.bool_0))
					{
						double flow = source.double_4 * transition.Weights[0] * dt;
						source.double_6[0] -= flow;
						target.double_6[0] += flow;
					}
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.method_10(i);
					Box source = model.method_6(transition.EndIndex);
					Box target = model.method_6(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex && (!source.bool_0 || target.bool_0))
					{
						double flow = (source.double_4 + 0.5 * source.double_6[0]) * transition.Weights[1] * dt;
						source.double_6[1] -= flow;
						target.double_6[1] += flow;
					}
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.method_10(i);
					Box source = model.method_6(transition.EndIndex);
					Box target = model.method_6(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex && (!source.bool_0 || target.bool_0))
					{
						double flow = (source.double_4 + 0.5 * source.double_6[1]) * transition.Weights[1] * dt;
						source.double_6[2] -= flow;
						target.double_6[2] += flow;
					}
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.method_10(i);
					Box source = model.method_6(transition.EndIndex);
					Box target = model.method_6(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex && (!source.bool_0 || target.bool_0))
					{
						double flow = (source.double_4 + source.double_6[2]) * transition.Weights[2] * dt;
						source.double_6[3] -= flow;
						target.double_6[3] += flow;
					}
				}
				for (int i = 0; i < stateCount; i++)
				{
					Box state = model.method_6(i);
					// Weighted RK4 sum (k1+2k2+2k3+k4)/6. The flow is taken from the source and
					// added to the target, so the total is conserved.
					state.double_4 += (state.double_6[0] + 2.0 * state.double_6[1] + 2.0 * state.double_6[2] + state.double_6[3]) / 6.0;
				}
				for (int i = 0; i < stateCount; i++)
				{
					Box state = model.method_6(i);
					state.double_6[0] = 0.0;
					state.double_6[1] = 0.0;
					state.double_6[2] = 0.0;
					state.double_6[3] = 0.0;
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.method_10(i);
					Box source = model.method_6(transition.EndIndex);
					Box target = model.method_6(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex)
					{
						double flow = source.double_3 * transition.Weights[0] * dt;
						source.double_6[0] -= flow;
						target.double_6[0] += flow;
					}
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.method_10(i);
					Box source = model.method_6(transition.EndIndex);
					Box target = model.method_6(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex)
					{
						double flow = (source.double_3 + 0.5 * source.double_6[0]) * transition.Weights[1] * dt;
						source.double_6[1] -= flow;
						target.double_6[1] += flow;
					}
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.method_10(i);
					Box source = model.method_6(transition.EndIndex);
					Box target = model.method_6(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex)
					{
						double flow = (source.double_3 + 0.5 * source.double_6[1]) * transition.Weights[1] * dt;
						source.double_6[2] -= flow;
						target.double_6[2] += flow;
					}
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.method_10(i);
					Box source = model.method_6(transition.EndIndex);
					Box target = model.method_6(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex)
					{
						double flow = (source.double_3 + source.double_6[2]) * transition.Weights[2] * dt;
						source.double_6[3] -= flow;
						target.double_6[3] += flow;
					}
				}
				for (int i = 0; i < stateCount; i++)
				{
					Box state = model.method_6(i);
					state.double_3 += (state.double_6[0] + 2.0 * state.double_6[1] + 2.0 * state.double_6[2] + state.double_6[3]) / 6.0;
					// Trapezoid integral of the state probability over time. It is divided by the
					// mission time at the end to give a time average.
					state.double_5 += (state.double_3 + state.double_7) * 0.5 * dt;
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.method_10(i);
					Box source = model.method_6(transition.EndIndex);
					Box target = model.method_6(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex && !source.bool_0 && target.bool_0)
					{
						upFlow += (source.double_3 + source.double_7) * transition.Weights[0] * 0.5 * dt;
					}
					else if (transition.StartIndex == phaseIndex && source.bool_0 && !target.bool_0)
					{
						downFlow += (source.double_3 + source.double_7) * transition.Weights[0] * 0.5 * dt;
					}
				}
				elapsedTime += dt;
				phaseTime += dt;
				sinceOutput += dt;
				if (model.double_1 > 0.0)
				{
					if (fullStep)
					{
						// Each pass covers half of the progress bar.
						Progress = 0.5 * elapsedTime / model.double_1;
					}
					else
					{
						Progress = 0.5 + 0.5 * elapsedTime / model.double_1;
					}
				}
				if (reachedOutput)
				{
					point = model.method_25(nextPoint);
					point.Width = 0.0;
					point.Height = 0.0;
					point.Right = 0.0;
					point.Bottom = 0.0;
					point.Left = 0.0;
					point.Top = 0.0;
					point.Radius = 0.0;
					point.Angle = 0.0;
					point.Offset = 0.0;
					point.Spacing = 0.0;
					for (int i = 0; i < stateCount; i++)
					{
						Box state = model.method_6(i);
						if (state.bool_0)
						{
							point.Width += state.double_3;
						}
						else
						{
							point.Height += state.double_3;
						}
						if (state.bool_0)
						{
							point.Left += state.double_4;
						}
						else
						{
							point.Top += state.double_4;
						}
					}
					for (int i = 0; i < transitionCount; i++)
					{
						SimulationSettings transition = model.method_10(i);
						Box source = model.method_6(transition.EndIndex);
						Box target = model.method_6(transition.SourceIndex);
						if (transition.StartIndex == phaseIndex && !source.bool_0 && target.bool_0)
						{
							point.Right += source.double_3 * transition.Weights[0];
						}
						else if (transition.StartIndex == phaseIndex && source.bool_0 && !target.bool_0)
						{
							point.Bottom += source.double_3 * transition.Weights[0];
						}
					}
					point.Offset = upFlow;
					point.Spacing = downFlow;
					double previousTime = 0.0;
					if (nextPoint > 0)
					{
						previousTime = model.method_25(nextPoint - 1).Depth;
					}
					// Point times build up from the previous point, so they stay exact multiples
					// of the interval.
					point.Depth = previousTime + outputInterval;
					nextPoint++;
					sinceOutput = 0.0;
				}
				if (phaseEnded)
				{
					phaseIndex++;
					if (phaseIndex > phaseCount - 1)
					{
						phaseIndex = 0;
					}
					phaseTime = 0.0;
				}
				// The mission ends at the last output point. This is checked before the phase
				// break so the final point is never skipped.
				if (nextPoint >= pointCount)
				{
					finished = true;
					break;
				}
				if (phaseEnded)
				{
					break;
				}
			}
		}
		// Converts the integrated totals to time averages. double_1 is positive here, because Run
		// returns before integrating when it is not.
		for (int i = 0; i < stateCount; i++)
		{
			Box state = model.method_6(i);
			state.double_5 /= model.double_1;
		}
		model.class232_0.double_0 = 0.0;
		model.class232_0.double_1 = 0.0;
		for (int i = 0; i < stateCount; i++)
		{
			Box state = model.method_6(i);
			if (state.bool_0)
			{
				model.class232_0.double_0 += state.double_5;
			}
			else
			{
				model.class232_0.double_1 += state.double_5;
			}
		}
		model.class232_0.double_2 = model.class232_0.double_0 * model.double_1;
		model.class232_0.double_3 = model.class232_0.double_1 * model.double_1;
		for (int i = 0; i < pointCount; i++)
		{
			point = model.method_25(i);
			// Rate ratio: flow into the bool_0 group divided by the non-bool_0 probability. It is
			// 0 when that probability is zero.
			if (point.Height != 0.0)
			{
				point.Radius = point.Right / point.Height;
			}
			else
			{
				point.Radius = 0.0;
			}
			if (point.Width != 0.0)
			{
				point.Angle = point.Bottom / point.Width;
			}
			else
			{
				point.Angle = 0.0;
			}
		}
		return false;
	}

	/// <summary>
	/// Sets the rate of each transition active in the given phase at the start, middle and end of
	/// the step. Each rate is the base rate X plus a shifted Weibull hazard h(t)=β(t−γ)^(β−1)/η^β,
	/// then multiplied by Scale when the transition has a group. For example, β=2, η=10, γ=0 and
	/// t=5 give a hazard of 0.1.
	/// </summary>
	public void AccumulateWeibullGradients(int phase, double step, double elapsedTime, double phaseTime)
	{
		int transitionCount = model.method_9();
		for (int i = 0; i < transitionCount; i++)
		{
			SimulationSettings transition = model.method_10(i);
			double scale = 1.0;
			if (transition.GroupIndex != -1)
			{
				scale = transition.Scale;
			}
			if (transition.StartIndex == phase)
			{
				transition.Weights[0] = transition.X;
				transition.Weights[1] = transition.X;
				transition.Weights[2] = transition.X;
			}
			bool sinceMissionStart = transition.TimeDependence == MarkovModel.TimeDependenceType.SinceMissionStart;
			bool sincePhaseStart = transition.TimeDependence == MarkovModel.TimeDependenceType.SincePhaseStart;
			if (transition.StartIndex == phase && (sinceMissionStart || sincePhaseStart) && transition.Width > 0.0 && transition.Height > 0.0)
			{
				double origin = sinceMissionStart ? elapsedTime : phaseTime;
				double[] sampleTimes = new double[] { origin, origin + 0.5 * step, origin + step };
				for (int s = 0; s < sampleTimes.Length; s++)
				{
					// Before the shift time Depth, the hazard adds nothing.
					if (sampleTimes[s] >= transition.Depth)
					{
						double denominator = Math.Pow(transition.Width, transition.Height);
						if (denominator > 0.0)
						{
							double hazard = transition.Height * Math.Pow(sampleTimes[s] - transition.Depth, transition.Height - 1.0) / denominator;
							// Drops infinite or overflowing hazards. With β<1, t=γ makes the power
							// term infinite.
							if (hazard > 0.0 - ValueConverter.GetLargeDouble() && hazard < ValueConverter.GetLargeDouble())
							{
								transition.Weights[s] += hazard;
							}
						}
					}
				}
			}
			if (transition.StartIndex == phase)
			{
				transition.Weights[0] *= scale;
				transition.Weights[1] *= scale;
				transition.Weights[2] *= scale;
			}
		}
	}

	/// <summary>
	/// Applies the instant transfers of a discrete phase Columns times. Each pass reads values from
	/// a snapshot, so the order of transitions within a pass does not change the result.
	/// </summary>
	public void PropagateFlows(int phaseIndex)
	{
		ViewSettings phase = model.method_14(phaseIndex);
		int stateCount = model.method_5();
		double[] previousValues = new double[stateCount];
		for (int repeat = 0; repeat < phase.Columns; repeat++)
		{
			for (int i = 0; i < stateCount; i++)
			{
				Box state = model.method_6(i);
				state.double_7 = state.double_3;
				previousValues[i] = state.double_4;
			}
			int transitionCount = model.method_9();
			for (int i = 0; i < transitionCount; i++)
			{
				SimulationSettings transition = model.method_10(i);
				Box source = model.method_6(transition.EndIndex);
				Box target = model.method_6(transition.SourceIndex);
				if (transition.StartIndex == phaseIndex)
				{
					target.double_3 += transition.Y * source.double_7;
					source.double_3 -= transition.Y * source.double_7;
					// The second vector skips transfers from bool_0 states to non-bool_0 states,
					// matching the filter used in the continuous integration.
					if (!source.bool_0 || target.bool_0)
					{
						target.double_4 += transition.Y * previousValues[transition.EndIndex];
						source.double_4 -= transition.Y * previousValues[transition.EndIndex];
					}
				}
			}
		}
	}
}
