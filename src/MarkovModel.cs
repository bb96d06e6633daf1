using System.Collections;
using System.Windows.Forms;

/// <summary>
/// A Markov model: its states (Box), transitions (SimulationSettings), rate parameters
/// (Placement2), phases (ViewSettings) and the output points of the last solution (Dimensions),
/// with the solver options, the diagram view and the project-tree fields. SolverWorker2 solves it.
/// </summary>
internal class MarkovModel
{
	public enum ElementFilter
	{
		All = 0,
		Nodes2 = 1,
		Links = 2
	}

	/// <summary>
	/// How a rate varies with time: constant, or a Weibull hazard counted from the mission start
	/// or from the start of the current phase. Stored in files as 0, 1 and 2.
	/// </summary>
	public enum TimeDependenceType
	{
		Constant = 0,
		SinceMissionStart = 1,
		SincePhaseStart = 2
	}

	/// <summary>
	/// Totals of the last solution: mean unavailability and availability, down and up time over
	/// the lifetime, the three error measures and the smallest and largest step used.
	/// </summary>
	public class MarkovResults
	{
		public bool IsCurrent;

		public double MeanUnavailability;

		public double MeanAvailability;

		public double DownTime;

		public double UpTime;

		public double MaxError;

		public double FinalError;

		public double ProbabilityDrift;

		public double MinStepUsed;

		public double MaxStepUsed;

		public void CopyFrom(MarkovResults source)
		{
			IsCurrent = source.IsCurrent;
			MeanUnavailability = source.MeanUnavailability;
			MeanAvailability = source.MeanAvailability;
			DownTime = source.DownTime;
			UpTime = source.UpTime;
			MaxError = source.MaxError;
			FinalError = source.FinalError;
			ProbabilityDrift = source.ProbabilityDrift;
			MinStepUsed = source.MinStepUsed;
			MaxStepUsed = source.MaxStepUsed;
		}

		// Names the callers use for the same values.
		public bool IsUpToDate { get { return IsCurrent; } set { IsCurrent = value; } }
		public bool IsCalculated { get { return IsCurrent; } set { IsCurrent = value; } }
		public bool IsSolved { get { return IsCurrent; } set { IsCurrent = value; } }
	}

	public string Name;

	public string Description;

	public string Guid;

	public string Hyperlink;

	public string Notes1;

	public string Notes2;

	public string Notes3;

	public string Notes4;

	public string Notes5;

	public string Notes6;

	public string Notes7;

	public string Notes8;

	public string Notes;

	public string Reference;

	public string Source;

	public string Author;

	public string Category;

	public string Keywords;

	public string Comment;

	public string Remarks;


	// Project-tree and bookkeeping fields, as on the project's other items.
	public int GroupIndex;

	/// <summary>
	/// Place in the report's list of Markov models; -1 takes the model's position.
	/// </summary>
	public int PageRank;

	public int SavedPageRank;

	public int MappedIndex;

	public int SortIndex;

	public int Position;

	public int Marked;

	public int Selected;

	public int UsageMark;

	public bool IsSelected;

	public bool IsEnabled;

	public TreeNode Node;

	public FaultTreeModel.ItemKind Kind;

	public FaultTreeModel.ItemKind ItemState;

	/// <summary>
	/// Mission time the model is solved over.
	/// </summary>
	public double Lifetime;

	/// <summary>
	/// Take the lifetime from the project (its Height) instead of Lifetime's own value.
	/// </summary>
	public bool UseSystemLifetime;

	public double MinTimeStep;

	public double MaxTimeStep;

	/// <summary>
	/// Largest rate times step allowed in one integration step.
	/// </summary>
	public double AccuracyIndicator;

	/// <summary>
	/// Output points are this many equal intervals over the lifetime (plus the point at zero).
	/// </summary>
	public int TimeIntervalCount;

	/// <summary>
	/// Linked events use the time-averaged values instead of the time curve.
	/// </summary>
	public bool UseMean;

	/// <summary>
	/// The phase shown and edited on the diagram; -1 with no phases.
	/// </summary>
	public int CurrentViewIndex;

	public double Zoom;

	public Point2D ViewOrigin;

	public MarkovResults Results;

	private FaultTreeModel owner;

	private ArrayList states = new ArrayList();

	private ArrayList transitions = new ArrayList();

	private ArrayList parameters = new ArrayList();

	private ArrayList phases = new ArrayList();

	private ArrayList points = new ArrayList();

	public MarkovModel(string name)
	{
		Name = name;
		Description = "";
		Guid = System.Guid.NewGuid().ToString();
		Hyperlink = "";
		Notes1 = "";
		Notes2 = "";
		Notes3 = "";
		Notes4 = "";
		Notes5 = "";
		Notes6 = "";
		Notes7 = "";
		Notes8 = "";
		Notes = "";
		Reference = "";
		Source = "";
		Author = "";
		Category = "";
		Keywords = "";
		Comment = "";
		Remarks = "";
		PageRank = -1;
		SavedPageRank = -1;
		GroupIndex = -1;
		MappedIndex = -1;
		Lifetime = 8760.0;
		UseSystemLifetime = false;
		MinTimeStep = 0.0;
		MaxTimeStep = 1000.0;
		AccuracyIndicator = 0.01;
		TimeIntervalCount = 100;
		CurrentViewIndex = -1;
		Zoom = 1.0;
		ViewOrigin = new Point2D();
		Results = new MarkovResults();
	}

	public void SetOwner(FaultTreeModel project)
	{
		owner = project;
	}

	/// <summary>
	/// A new model takes the project's lifetime.
	/// </summary>
	public void InitializeFrom(FaultTreeModel project)
	{
		SetOwner(project);
		if (UseSystemLifetime)
		{
			Lifetime = project.Height;
		}
	}

	/// <summary>
	/// Copies everything but the owner; every item is copied into a new object.
	/// </summary>
	public void CopyFrom(MarkovModel source)
	{
		Name = source.Name;
		Description = source.Description;
		Guid = source.Guid;
		Hyperlink = source.Hyperlink;
		Notes1 = source.Notes1;
		Notes2 = source.Notes2;
		Notes3 = source.Notes3;
		Notes4 = source.Notes4;
		Notes5 = source.Notes5;
		Notes6 = source.Notes6;
		Notes7 = source.Notes7;
		Notes8 = source.Notes8;
		Notes = source.Notes;
		Reference = source.Reference;
		Source = source.Source;
		Author = source.Author;
		Category = source.Category;
		Keywords = source.Keywords;
		Comment = source.Comment;
		Remarks = source.Remarks;
		PageRank = source.PageRank;
		GroupIndex = source.GroupIndex;
		IsEnabled = source.IsEnabled;
		Lifetime = source.Lifetime;
		UseSystemLifetime = source.UseSystemLifetime;
		MinTimeStep = source.MinTimeStep;
		MaxTimeStep = source.MaxTimeStep;
		AccuracyIndicator = source.AccuracyIndicator;
		TimeIntervalCount = source.TimeIntervalCount;
		UseMean = source.UseMean;
		CurrentViewIndex = source.CurrentViewIndex;
		Zoom = source.Zoom;
		ViewOrigin.CopyFrom(source.ViewOrigin);
		Results.CopyFrom(source.Results);
		states.Clear();
		for (int i = 0; i < source.StateCount(); i++)
		{
			GetState(AddState()).CopyFrom(source.GetState(i));
		}
		transitions.Clear();
		for (int i = 0; i < source.TransitionCount(); i++)
		{
			GetTransition(AddTransition()).CopyFrom(source.GetTransition(i));
		}
		parameters.Clear();
		for (int i = 0; i < source.ParameterCount(); i++)
		{
			GetParameter(AddParameter()).CopyFrom(source.GetParameter(i));
		}
		phases.Clear();
		for (int i = 0; i < source.PhaseCount(); i++)
		{
			GetPhase(AddPhase()).CopyFrom(source.GetPhase(i));
		}
		points.Clear();
		for (int i = 0; i < source.ResultCount(); i++)
		{
			GetResult(AddResult()).CopyFrom(source.GetResult(i));
		}
	}

	/// <summary>
	/// Marks the edited model's results out of date when a solver input differs from the original.
	/// The items' own NotifyIfChanged methods cover edits of single items.
	/// </summary>
	public static void NotifyIfChanged(FaultTreeModel project, MarkovModel oldModel, MarkovModel newModel, int modelIndex)
	{
		if (oldModel.Lifetime != newModel.Lifetime || oldModel.UseSystemLifetime != newModel.UseSystemLifetime || oldModel.MinTimeStep != newModel.MinTimeStep || oldModel.MaxTimeStep != newModel.MaxTimeStep || oldModel.AccuracyIndicator != newModel.AccuracyIndicator || oldModel.TimeIntervalCount != newModel.TimeIntervalCount || oldModel.StateCount() != newModel.StateCount() || oldModel.TransitionCount() != newModel.TransitionCount() || oldModel.ParameterCount() != newModel.ParameterCount() || oldModel.PhaseCount() != newModel.PhaseCount())
		{
			newModel.SetModified();
		}
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateMarkovModel(this);
	}

	/// <summary>
	/// An edit that changes what the solver would compute: the results are no longer current.
	/// </summary>
	public void SetModified()
	{
		Results.IsCurrent = false;
		if (owner != null)
		{
			owner.IsModified = true;
		}
	}

	public void MarkModified()
	{
		SetModified();
	}

	public void InvalidateResults()
	{
		Results.IsCurrent = false;
	}

	/// <summary>
	/// Takes the project's lifetime again when the model uses it (called when that lifetime
	/// changes, and before each solution).
	/// </summary>
	public void Recalculate(FaultTreeModel project)
	{
		if (UseSystemLifetime)
		{
			Lifetime = project.Height;
		}
	}

	/// <summary>
	/// Copies each parameter's rate and time dependence into the transitions that use it.
	/// </summary>
	public void ApplyParameters()
	{
		Results.IsCurrent = false;
		for (int i = 0; i < TransitionCount(); i++)
		{
			SimulationSettings transition = GetTransition(i);
			if (transition.GroupIndex > -1 && transition.GroupIndex < ParameterCount())
			{
				transition.ApplyPlacement(GetParameter(transition.GroupIndex));
			}
		}
	}

	/// <summary>
	/// Makes TimeIntervalCount + 1 empty output points for the solver to fill.
	/// </summary>
	public void CreateResultPoints()
	{
		points.Clear();
		for (int i = 0; i <= TimeIntervalCount; i++)
		{
			AddResult();
		}
	}

	/// <summary>
	/// With phases defined, transitions outside any phase move into the first one and the diagram
	/// shows a phase; with none, every transition belongs to no phase.
	/// </summary>
	public void UpdatePhases()
	{
		if (PhaseCount() == 0)
		{
			CurrentViewIndex = -1;
			for (int i = 0; i < TransitionCount(); i++)
			{
				GetTransition(i).StartIndex = -1;
			}
			return;
		}
		if (CurrentViewIndex < 0 || CurrentViewIndex >= PhaseCount())
		{
			CurrentViewIndex = 0;
		}
		for (int i = 0; i < TransitionCount(); i++)
		{
			SimulationSettings transition = GetTransition(i);
			if (transition.StartIndex < 0 || transition.StartIndex >= PhaseCount())
			{
				transition.StartIndex = 0;
			}
		}
	}

	/// <summary>
	/// A new state gets the next free diagram place and a name from its number.
	/// </summary>
	public void InitializeState(int stateIndex)
	{
		Box state = GetState(stateIndex);
		state.Name = "S" + (stateIndex + 1).ToString();
	}

	/// <summary>
	/// Lays states out on a grid of ten per row, in index order.
	/// </summary>
	public void PlaceState(int index)
	{
		Box state = GetState(index);
		state.Position.X = (index % 10) * 2.0 * state.Width;
		state.Position.Y = (index / 10) * 2.0 * state.Height;
	}

	//-----------------------------------------------------------------------
	public int StateCount()
	{
		return states.Count;
	}

	public Box GetState(int index)
	{
		return (Box)states[index];
	}

	public int AddState()
	{
		states.Add(new Box());
		return states.Count - 1;
	}

	//-----------------------------------------------------------------------
	public int TransitionCount()
	{
		return transitions.Count;
	}

	public SimulationSettings GetTransition(int index)
	{
		return (SimulationSettings)transitions[index];
	}

	public int AddTransition()
	{
		transitions.Add(new SimulationSettings());
		return transitions.Count - 1;
	}

	//-----------------------------------------------------------------------
	public int ParameterCount()
	{
		return parameters.Count;
	}

	public Placement2 GetParameter(int index)
	{
		return (Placement2)parameters[index];
	}

	public int AddParameter()
	{
		parameters.Add(new Placement2());
		return parameters.Count - 1;
	}

	/// <summary>
	/// Transitions that used the parameter keep their values but no longer refer to it; later
	/// references move down by one.
	/// </summary>
	public void RemoveParameter(int index)
	{
		parameters.RemoveAt(index);
		for (int i = 0; i < TransitionCount(); i++)
		{
			SimulationSettings transition = GetTransition(i);
			if (transition.GroupIndex == index)
			{
				transition.GroupIndex = -1;
			}
			else if (transition.GroupIndex > index)
			{
				transition.GroupIndex--;
			}
		}
	}

	//-----------------------------------------------------------------------
	public int PhaseCount()
	{
		return phases.Count;
	}

	public ViewSettings GetPhase(int index)
	{
		return (ViewSettings)phases[index];
	}

	public int AddPhase()
	{
		phases.Add(new ViewSettings());
		return phases.Count - 1;
	}

	/// <summary>
	/// The phase's transitions go with it; later phases move down by one.
	/// </summary>
	public void RemovePhase(int index)
	{
		phases.RemoveAt(index);
		for (int i = TransitionCount() - 1; i >= 0; i--)
		{
			SimulationSettings transition = GetTransition(i);
			if (transition.StartIndex == index)
			{
				transitions.RemoveAt(i);
			}
			else if (transition.StartIndex > index)
			{
				transition.StartIndex--;
			}
		}
		if (CurrentViewIndex >= PhaseCount())
		{
			CurrentViewIndex = PhaseCount() - 1;
		}
		UpdatePhases();
	}

	//-----------------------------------------------------------------------
	public int ResultCount()
	{
		return points.Count;
	}

	/// <summary>
	/// Output point i: Depth is its time, Width/Height the unavailability/availability, Left/Top
	/// the same with failed states absorbing, Right/Bottom the failure/repair frequency,
	/// Radius/Angle the failure/repair rate and Offset/Spacing the cumulative failures/repairs.
	/// </summary>
	public Dimensions GetResult(int index)
	{
		return (Dimensions)points[index];
	}

	public int AddResult()
	{
		points.Add(new Dimensions());
		return points.Count - 1;
	}

	//-----------------------------------------------------------------------
	public static int TimeDependenceTypeCount()
	{
		return 3;
	}

	public static string GetTimeDependenceTypeName(TimeDependenceType type)
	{
		switch (type)
		{
			case TimeDependenceType.SinceMissionStart:
				return Translator.Translate("Weibull (time since mission start)");
			case TimeDependenceType.SincePhaseStart:
				return Translator.Translate("Weibull (time since phase start)");
			default:
				return Translator.Translate("Constant");
		}
	}

	//-----------------------------------------------------------------------
	// Other names the callers use for the members above.
	public int GetStateCount() { return StateCount(); }
	public int BoxCount() { return StateCount(); }
	public Box GetBox(int index) { return GetState(index); }
	public int AddBox() { return AddState(); }
	public int GetTransitionCount() { return TransitionCount(); }
	public int SimulationSettingsCount() { return TransitionCount(); }
	public int GetSettingsCount() { return TransitionCount(); }
	public SimulationSettings GetSimulationSettings(int index) { return GetTransition(index); }
	public SimulationSettings GetSettings(int index) { return GetTransition(index); }
	public int AddSimulationSettings() { return AddTransition(); }
	public int GetParameterCount() { return ParameterCount(); }
	public int PlacementCount() { return ParameterCount(); }
	public int GetPlacementCount() { return ParameterCount(); }
	public Placement2 GetPlacement(int index) { return GetParameter(index); }
	public int AddPlacement() { return AddParameter(); }
	public int ViewSettingsCount() { return PhaseCount(); }
	public int GetViewSettingsCount() { return PhaseCount(); }
	public ViewSettings GetViewSettings(int index) { return GetPhase(index); }
	public ViewSettings GetView(int index) { return GetPhase(index); }
	public int AddView() { return AddPhase(); }
	public int GetPointCount() { return ResultCount(); }
	public int GetResultCount() { return ResultCount(); }
	public Dimensions GetPoint(int index) { return GetResult(index); }
	public static int GetTimeDependenceTypeCount() { return TimeDependenceTypeCount(); }
	public static string GetTimeDependenceName(TimeDependenceType type) { return GetTimeDependenceTypeName(type); }
	public string Id { get { return Name; } set { Name = value; } }
	public string Title { get { return Name; } set { Name = value; } }
	public double MissionTime { get { return Lifetime; } set { Lifetime = value; } }
	public double StepSize { get { return MinTimeStep; } set { MinTimeStep = value; } }
	public double TimeStep { get { return MinTimeStep; } set { MinTimeStep = value; } }
	public double Scale { get { return Zoom; } set { Zoom = value; } }
	public Point2D Origin { get { return ViewOrigin; } }
	public int ActiveIndex { get { return CurrentViewIndex; } set { CurrentViewIndex = value; } }
	public int ActiveViewIndex { get { return CurrentViewIndex; } set { CurrentViewIndex = value; } }
	public int ActiveSettingsIndex { get { return CurrentViewIndex; } set { CurrentViewIndex = value; } }
	public int PhaseIndex { get { return CurrentViewIndex; } set { CurrentViewIndex = value; } }
	public MarkovResults Solution { get { return Results; } }
	public bool IsCalculated { get { return Results.IsCurrent; } }
	public FaultTreeModel.ItemKind ItemKind { get { return ItemState; } set { ItemState = value; } }
}
