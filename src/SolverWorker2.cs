/*
 * Runs a phased Markov availability solution on its own thread. Run refreshes the model from the
 * fault tree, then integrates the state probabilities over the lifetime twice, once with the
 * chosen step and once with half of it, and uses the gap between the two unavailability curves as
 * an error estimate. Integrate moves time forward in steps bounded by the transition rates, the
 * output points and the phase ends. It uses fourth-order Runge-Kutta for continuous phases and
 * PropagateFlows for discrete ones, and calls AccumulateWeibullGradients to refresh the rates
 * before each step. Results go into the model's result points and Results object, while State and
 * Progress report the outcome.
 */
using System;
using System.Threading;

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

	/// <summary>
	/// Written only by Run: Running on entry, then Succeeded or Failed.
	/// </summary>
	public WorkerState State;

	/// <summary>
	/// Checked at the start of each integration step; when it is true, Integrate returns true and
	/// Run ends in Failed.
	/// </summary>
	public bool StopRequested;

	private MarkovModel model;

	private FaultTreeModel faultTree;

	private Thread workerThread;

	/// <summary>
	/// Fraction of the work done: 0 to 0.5 during the full-step pass and 0.5 to 1 during the
	/// half-step pass.
	/// </summary>
	public double Progress;

	public SolverWorker2(FaultTreeModel project, MarkovModel markovModel)
	{
		// The thread is created here but only started by Start; Thread.Start throws on a second
		// call, so each worker runs once.
		workerThread = new Thread(Run);
		faultTree = project;
		model = markovModel;
	}

	public void Start()
	{
		workerThread.Start();
	}

	private void Run()
	{
		State = WorkerState.Running;
		model.Recalculate(faultTree);
		model.ApplyParameters();
		model.CreateResultPoints();
		int pointCount = model.ResultCount();
		// With no positive lifetime or fewer than two result points there is no interval to
		// integrate, so the run succeeds with nothing computed.
		if (!(model.Lifetime <= 0.0) && pointCount > 1)
		{
			Progress = 0.0;
			// Integrate returns true only when a stop was requested, so a true from either pass
			// ends in Failed.
			if (!Integrate(fullStep: true))
			{
				// Keeps each point's unavailable probability from the full-step pass, because the
				// half-step pass overwrites the same result points.
				double[] fullStepValues = new double[pointCount];
				for (int i = 0; i < pointCount; i++)
				{
					fullStepValues[i] = model.GetResult(i).Width;
				}
				if (!Integrate(fullStep: false))
				{
					double maxDifference = 0.0;
					for (int i = 0; i < pointCount; i++)
					{
						Dimensions point = model.GetResult(i);
						// Relative difference against the mean of the two passes. For example,
						// 0.010 and 0.012 give a mean of 0.011 and a difference of 0.002 / 0.011,
						// about 0.18. A zero mean leaves the difference at 0.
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
						// FinalError is the relative difference at the last result point, and
						// MaxError is the largest over all points.
						if (i == pointCount - 1)
						{
							model.Results.FinalError = difference;
						}
					}
					model.Results.MaxError = maxDifference;
					model.Results.ProbabilityDrift = 0.0;
					// Each flow takes from one state exactly what it gives to another, so any
					// change in unavailable plus available probability from the first point is
					// numerical drift; the largest such change is kept.
					double initialTotal = 0.0;
					for (int i = 0; i < pointCount; i++)
					{
						Dimensions point = model.GetResult(i);
						if (i == 0)
						{
							initialTotal = point.Width + point.Height;
						}
						else
						{
							double drift = Math.Abs(initialTotal - point.Width - point.Height);
							if (drift > model.Results.ProbabilityDrift)
							{
								model.Results.ProbabilityDrift = drift;
							}
						}
					}
					model.Results.IsCurrent = true;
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
	/// Performs one pass over the lifetime, writing every result point and the mean availability
	/// figures. With fullStep false every step is halved. Returns true only when stopped.
	/// </summary>
	private bool Integrate(bool fullStep)
	{
		int pointCount = model.ResultCount();
		int phaseCount = model.PhaseCount();
		// A discrete phase is one with ShowGrid set. If every phase is discrete, wrapping past the
		// last phase ends the pass early with false, since discrete phases never advance time.
		bool allDiscrete = false;
		if (phaseCount > 0)
		{
			allDiscrete = true;
		}
		for (int i = 0; i < phaseCount; i++)
		{
			ViewSettings phase = model.GetPhase(i);
			if (!phase.ShowGrid)
			{
				allDiscrete = false;
			}
			// Priority is used as a visit counter by the phase selection below, so it starts at
			// zero in each pass.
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
		// Loads the rates at time zero so that the initial flow rates below use current Weights.
		AccumulateWeibullGradients(phaseIndex, 0.0, elapsedTime, phaseTime);
		// Result point 0 describes time zero. Width and Height take the initial unavailable and
		// available probability, Left and Top do the same for the second vector, and Right and
		// Bottom hold the rates of flow between the two groups.
		Dimensions point = model.GetResult(0);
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
		int stateCount = model.StateCount();
		for (int i = 0; i < stateCount; i++)
		{
			Box state = model.GetState(i);
			// Probability and AbsorbedProbability are two state vectors integrated side by side from
			// the same initial value. The second vector skips transitions that lead from an
			// unavailable state to an available one.
			state.Probability = state.InitialProbability;
			state.MeanProbability = 0.0;
			if (state.IsUnavailable)
			{
				point.Width += state.InitialProbability;
			}
			else
			{
				point.Height += state.InitialProbability;
			}
			state.AbsorbedProbability = state.InitialProbability;
			if (state.IsUnavailable)
			{
				point.Left += state.InitialProbability;
			}
			else
			{
				point.Top += state.InitialProbability;
			}
		}
		int transitionCount = model.TransitionCount();
		for (int i = 0; i < transitionCount; i++)
		{
			SimulationSettings transition = model.GetTransition(i);
			// A transition moves probability from the state at EndIndex to the state at
			// SourceIndex; StartIndex is the phase it belongs to.
			Box source = model.GetState(transition.EndIndex);
			Box target = model.GetState(transition.SourceIndex);
			// StartIndex below 1 matches phase 0 and also -1, the phase index used when there are
			// no phases.
			if (transition.StartIndex < 1 && !source.IsUnavailable && target.IsUnavailable)
			{
				point.Right += source.InitialProbability * transition.Weights[0];
			}
			else if (transition.StartIndex < 1 && source.IsUnavailable && !target.IsUnavailable)
			{
				point.Bottom += source.InitialProbability * transition.Weights[0];
			}
		}
		// For example, a lifetime of 1000 with 11 result points gives an output every 100 time
		// units.
		double outputInterval = model.Lifetime / (pointCount - 1);
		int nextPoint = 1;
		bool firstStep = true;
		bool finished = false;
		while (!finished)
		{
			// Each pass increments the current phase's Priority counter. The phase is used only
			// once the counter reaches Rows, and the counter is then reset; otherwise the next
			// phase is tried, wrapping to 0. With Rows 2, a phase is passed over once and taken
			// the next time.
			if (phaseCount > 1)
			{
				while (true)
				{
					ViewSettings phase = model.GetPhase(phaseIndex);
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
			double phaseDuration = model.Lifetime;
			if (phaseIndex != -1)
			{
				// Zoom holds the phase's duration.
				phaseDuration = model.GetPhase(phaseIndex).Zoom;
			}
			// The step starts at the mission time and shrinks so that rate times step stays within
			// AccuracyIndicator for every active transition. It is then clamped to the range
			// MinTimeStep to MaxTimeStep, and finally to at most half the output interval and half
			// the phase duration.
			double step = model.Lifetime;
			for (int i = 0; i < transitionCount; i++)
			{
				SimulationSettings transition = model.GetTransition(i);
				if (transition.StartIndex == phaseIndex && transition.Weights[0] != 0.0)
				{
					double rateLimit = model.AccuracyIndicator / transition.Weights[0];
					if (rateLimit < step)
					{
						step = rateLimit;
					}
				}
			}
			if (step < model.MinTimeStep)
			{
				step = model.MinTimeStep;
			}
			if (step > model.MaxTimeStep)
			{
				step = model.MaxTimeStep;
			}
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
			// Recorded before the halving below, so both passes report the same step range.
			if (firstStep || step < model.Results.MinStepUsed)
			{
				model.Results.MinStepUsed = step;
			}
			if (firstStep || step > model.Results.MaxStepUsed)
			{
				model.Results.MaxStepUsed = step;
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
				// Shortens the step so that it lands exactly on the next output time.
				if (sinceOutput + dt >= outputInterval)
				{
					dt = outputInterval - sinceOutput;
					reachedOutput = true;
				}
				bool phaseEnded = false;
				// The step is also cut at the phase end. If the phase ends strictly before the
				// output time, the output is put off to a later step; if both fall at the same
				// time, both are handled in this step.
				if (phaseCount > 1 && phaseTime + dt >= phaseDuration)
				{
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
					Box state = model.GetState(i);
					// Saved for the trapezoid averages after the Runge-Kutta update.
					state.PreviousProbability = state.Probability;
				}
				// A discrete phase takes no time: its transfers are applied at once, the next
				// phase follows with phaseTime reset, and the outer loop chooses a new step.
				if (phaseIndex != -1 && model.GetPhase(phaseIndex).ShowGrid)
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
				// stage must finish over all transitions before the next one reads StageSums.
				for (int i = 0; i < stateCount; i++)
				{
					Box state = model.GetState(i);
					state.StageSums[0] = 0.0;
					state.StageSums[1] = 0.0;
					state.StageSums[2] = 0.0;
					state.StageSums[3] = 0.0;
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.GetTransition(i);
					Box source = model.GetState(transition.EndIndex);
					Box target = model.GetState(transition.SourceIndex);
					// Only the second vector uses this filter: transitions from an unavailable
					// state to an available one are skipped.
					if (transition.StartIndex == phaseIndex && (!source.IsUnavailable || target.IsUnavailable))
					{
						double flow = source.AbsorbedProbability * transition.Weights[0] * dt;
						source.StageSums[0] -= flow;
						target.StageSums[0] += flow;
					}
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.GetTransition(i);
					Box source = model.GetState(transition.EndIndex);
					Box target = model.GetState(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex && (!source.IsUnavailable || target.IsUnavailable))
					{
						double flow = (source.AbsorbedProbability + 0.5 * source.StageSums[0]) * transition.Weights[1] * dt;
						source.StageSums[1] -= flow;
						target.StageSums[1] += flow;
					}
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.GetTransition(i);
					Box source = model.GetState(transition.EndIndex);
					Box target = model.GetState(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex && (!source.IsUnavailable || target.IsUnavailable))
					{
						double flow = (source.AbsorbedProbability + 0.5 * source.StageSums[1]) * transition.Weights[1] * dt;
						source.StageSums[2] -= flow;
						target.StageSums[2] += flow;
					}
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.GetTransition(i);
					Box source = model.GetState(transition.EndIndex);
					Box target = model.GetState(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex && (!source.IsUnavailable || target.IsUnavailable))
					{
						double flow = (source.AbsorbedProbability + source.StageSums[2]) * transition.Weights[2] * dt;
						source.StageSums[3] -= flow;
						target.StageSums[3] += flow;
					}
				}
				for (int i = 0; i < stateCount; i++)
				{
					Box state = model.GetState(i);
					state.AbsorbedProbability += (state.StageSums[0] + 2.0 * state.StageSums[1] + 2.0 * state.StageSums[2] + state.StageSums[3]) / 6.0;
				}
				for (int i = 0; i < stateCount; i++)
				{
					Box state = model.GetState(i);
					state.StageSums[0] = 0.0;
					state.StageSums[1] = 0.0;
					state.StageSums[2] = 0.0;
					state.StageSums[3] = 0.0;
				}
				// The same four stages run again for Probability, this time with no transition
				// filter.
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.GetTransition(i);
					Box source = model.GetState(transition.EndIndex);
					Box target = model.GetState(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex)
					{
						double flow = source.Probability * transition.Weights[0] * dt;
						source.StageSums[0] -= flow;
						target.StageSums[0] += flow;
					}
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.GetTransition(i);
					Box source = model.GetState(transition.EndIndex);
					Box target = model.GetState(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex)
					{
						double flow = (source.Probability + 0.5 * source.StageSums[0]) * transition.Weights[1] * dt;
						source.StageSums[1] -= flow;
						target.StageSums[1] += flow;
					}
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.GetTransition(i);
					Box source = model.GetState(transition.EndIndex);
					Box target = model.GetState(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex)
					{
						double flow = (source.Probability + 0.5 * source.StageSums[1]) * transition.Weights[1] * dt;
						source.StageSums[2] -= flow;
						target.StageSums[2] += flow;
					}
				}
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.GetTransition(i);
					Box source = model.GetState(transition.EndIndex);
					Box target = model.GetState(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex)
					{
						double flow = (source.Probability + source.StageSums[2]) * transition.Weights[2] * dt;
						source.StageSums[3] -= flow;
						target.StageSums[3] += flow;
					}
				}
				for (int i = 0; i < stateCount; i++)
				{
					Box state = model.GetState(i);
					state.Probability += (state.StageSums[0] + 2.0 * state.StageSums[1] + 2.0 * state.StageSums[2] + state.StageSums[3]) / 6.0;
					// Trapezoid rule; after the loop this is divided by Lifetime to give the time
					// average.
					state.MeanProbability += (state.Probability + state.PreviousProbability) * 0.5 * dt;
				}
				// upFlow and downFlow are running trapezoid integrals of the flow from available
				// to unavailable states and back. They are never reset, so each output point
				// stores the total since time zero.
				for (int i = 0; i < transitionCount; i++)
				{
					SimulationSettings transition = model.GetTransition(i);
					Box source = model.GetState(transition.EndIndex);
					Box target = model.GetState(transition.SourceIndex);
					if (transition.StartIndex == phaseIndex && !source.IsUnavailable && target.IsUnavailable)
					{
						upFlow += (source.Probability + source.PreviousProbability) * transition.Weights[0] * 0.5 * dt;
					}
					else if (transition.StartIndex == phaseIndex && source.IsUnavailable && !target.IsUnavailable)
					{
						downFlow += (source.Probability + source.PreviousProbability) * transition.Weights[0] * 0.5 * dt;
					}
				}
				elapsedTime += dt;
				phaseTime += dt;
				sinceOutput += dt;
				if (model.Lifetime > 0.0)
				{
					if (fullStep)
					{
						Progress = 0.5 * elapsedTime / model.Lifetime;
					}
					else
					{
						Progress = 0.5 + 0.5 * elapsedTime / model.Lifetime;
					}
				}
				if (reachedOutput)
				{
					// Rebuilds the next result point from the current state vectors, in the same
					// way point 0 was built from the initial values.
					point = model.GetResult(nextPoint);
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
						Box state = model.GetState(i);
						if (state.IsUnavailable)
						{
							point.Width += state.Probability;
						}
						else
						{
							point.Height += state.Probability;
						}
						if (state.IsUnavailable)
						{
							point.Left += state.AbsorbedProbability;
						}
						else
						{
							point.Top += state.AbsorbedProbability;
						}
					}
					// Right and Bottom count only the current phase's transitions, using
					// Weights[0], the rate at the start of this step.
					for (int i = 0; i < transitionCount; i++)
					{
						SimulationSettings transition = model.GetTransition(i);
						Box source = model.GetState(transition.EndIndex);
						Box target = model.GetState(transition.SourceIndex);
						if (transition.StartIndex == phaseIndex && !source.IsUnavailable && target.IsUnavailable)
						{
							point.Right += source.Probability * transition.Weights[0];
						}
						else if (transition.StartIndex == phaseIndex && source.IsUnavailable && !target.IsUnavailable)
						{
							point.Bottom += source.Probability * transition.Weights[0];
						}
					}
					point.Offset = upFlow;
					point.Spacing = downFlow;
					double previousTime = 0.0;
					if (nextPoint > 0)
					{
						previousTime = model.GetResult(nextPoint - 1).Depth;
					}
					// Depth is the output time, one interval after the previous point; nextPoint
					// is at least 1 here, so the previous point always exists.
					point.Depth = previousTime + outputInterval;
					nextPoint++;
					sinceOutput = 0.0;
				}
				// A continuous phase that has ended passes to the next phase in order, wrapping to
				// 0; the outer loop then runs phase selection and picks a new step size.
				if (phaseEnded)
				{
					phaseIndex++;
					if (phaseIndex > phaseCount - 1)
					{
						phaseIndex = 0;
					}
					phaseTime = 0.0;
				}
				// The pass ends once the last result point has been written.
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
		// Converts the integrated totals to time averages. Lifetime is positive here, because Run
		// returns before integrating when it is not.
		for (int i = 0; i < stateCount; i++)
		{
			Box state = model.GetState(i);
			state.MeanProbability /= model.Lifetime;
		}
		model.Results.MeanUnavailability = 0.0;
		model.Results.MeanAvailability = 0.0;
		for (int i = 0; i < stateCount; i++)
		{
			Box state = model.GetState(i);
			if (state.IsUnavailable)
			{
				model.Results.MeanUnavailability += state.MeanProbability;
			}
			else
			{
				model.Results.MeanAvailability += state.MeanProbability;
			}
		}
		model.Results.DownTime = model.Results.MeanUnavailability * model.Lifetime;
		model.Results.UpTime = model.Results.MeanAvailability * model.Lifetime;
		for (int i = 0; i < pointCount; i++)
		{
			point = model.GetResult(i);
			// Rate ratio: flow into the unavailable group divided by the available probability. It is
			// 0 when that probability is zero.
			if (point.Height != 0.0)
			{
				point.Radius = point.Right / point.Height;
			}
			else
			{
				point.Radius = 0.0;
			}
			// Angle is the same ratio for the return flow: Bottom over the unavailable
			// probability, or 0 when that probability is zero.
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
	/// Sets each transition of the given phase to its rates at the start, middle and end of a step
	/// of the given length. Transitions of other phases keep their previous Weights.
	/// </summary>
	public void AccumulateWeibullGradients(int phase, double step, double elapsedTime, double phaseTime)
	{
		int transitionCount = model.TransitionCount();
		for (int i = 0; i < transitionCount; i++)
		{
			SimulationSettings transition = model.GetTransition(i);
			double scale = 1.0;
			if (transition.GroupIndex != -1)
			{
				scale = transition.Scale;
			}
			if (transition.StartIndex == phase)
			{
				// X is the constant part of the rate.
				transition.Weights[0] = transition.X;
				transition.Weights[1] = transition.X;
				transition.Weights[2] = transition.X;
			}
			bool sinceMissionStart = transition.TimeDependence == MarkovModel.TimeDependenceType.SinceMissionStart;
			bool sincePhaseStart = transition.TimeDependence == MarkovModel.TimeDependenceType.SincePhaseStart;
			if (transition.StartIndex == phase && (sinceMissionStart || sincePhaseStart) && transition.Width > 0.0 && transition.Height > 0.0)
			{
				double origin = sinceMissionStart ? elapsedTime : phaseTime;
				// Time is measured from the mission start or the phase start, as set on the
				// transition. With a step of 0 all three samples fall at the origin.
				double[] sampleTimes = new double[] { origin, origin + 0.5 * step, origin + step };
				for (int s = 0; s < sampleTimes.Length; s++)
				{
					// No time-dependent part is added before the location time Depth.
					if (sampleTimes[s] >= transition.Depth)
					{
						double denominator = Math.Pow(transition.Width, transition.Height);
						if (denominator > 0.0)
						{
							// Weibull hazard with shape Height, scale Width and location Depth.
							// For example, shape 2, scale 10 and location 0 at time 5 give 2 × 5 /
							// 100 = 0.1.
							double hazard = transition.Height * Math.Pow(sampleTimes[s] - transition.Depth, transition.Height - 1.0) / denominator;
							// Drops non-finite or very large values, such as the infinity produced
							// by a shape below 1 exactly at the location time.
							if (hazard > 0.0 - ValueConverter.GetLargeDouble() && hazard < ValueConverter.GetLargeDouble())
							{
								transition.Weights[s] += hazard;
							}
						}
					}
				}
			}
			// Scale is applied only when the transition has a group index; otherwise the factor
			// stays 1.
			if (transition.StartIndex == phase)
			{
				transition.Weights[0] *= scale;
				transition.Weights[1] *= scale;
				transition.Weights[2] *= scale;
			}
		}
	}

	/// <summary>
	/// Applies a discrete phase's transitions as immediate transfers of a fraction Y of each source
	/// state, to both state vectors.
	/// </summary>
	public void PropagateFlows(int phaseIndex)
	{
		ViewSettings phase = model.GetPhase(phaseIndex);
		int stateCount = model.StateCount();
		double[] previousValues = new double[stateCount];
		// Columns sets how many times the whole set of transfers is applied in a row.
		for (int repeat = 0; repeat < phase.Columns; repeat++)
		{
			for (int i = 0; i < stateCount; i++)
			{
				Box state = model.GetState(i);
				state.PreviousProbability = state.Probability;
				// Both vectors are read from values saved before this repeat, so the transfers
				// within one repeat do not depend on transition order.
				previousValues[i] = state.AbsorbedProbability;
			}
			int transitionCount = model.TransitionCount();
			for (int i = 0; i < transitionCount; i++)
			{
				SimulationSettings transition = model.GetTransition(i);
				Box source = model.GetState(transition.EndIndex);
				Box target = model.GetState(transition.SourceIndex);
				if (transition.StartIndex == phaseIndex)
				{
					// Y is the fraction of the source moved. For example, Y 0.1 with 0.5 in the
					// source moves 0.05 to the target.
					target.Probability += transition.Y * source.PreviousProbability;
					source.Probability -= transition.Y * source.PreviousProbability;
					// The second vector skips transfers from unavailable states to available states,
					// matching the filter used in the continuous integration.
					if (!source.IsUnavailable || target.IsUnavailable)
					{
						target.AbsorbedProbability += transition.Y * previousValues[transition.EndIndex];
						source.AbsorbedProbability -= transition.Y * previousValues[transition.EndIndex];
					}
				}
			}
		}
	}
}
