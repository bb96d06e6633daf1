using System.Threading;

/// <summary>Starts the program's engines once, as the automation DataSet does, and runs analyses in batch mode.</summary>
internal static class Workbench
{
	private static ReliabilityWorkbench.Dll.DataSet started;

	/// <summary>The current project, emptied.</summary>
	public static FaultTreeModel NewProject()
	{
		if (started == null)
		{
			started = new ReliabilityWorkbench.Dll.DataSet();
		}
		FaultTreeModel model = StartupManager.GetCurrentProject();
		model.ResetState();
		model.CopyFrom(new FaultTreeModel(""));
		return model;
	}

	/// <summary>Runs the fault tree or RBD analysis to its end, as FTETPPerformAnalysis does.</summary>
	public static void Analyse(FaultTreeModel model, AnalysisState.SearchMode mode)
	{
		// A model that fails validation would open the validation dialog: report it instead.
		ValidationResult check = AnalysisState.ValidateModel(model, mode);
		if (check.HasBlockingErrors)
		{
			string text = "";
			foreach (ValidationMessage message in check.messages)
			{
				text += message.Message + "; ";
			}
			throw new System.InvalidOperationException(text);
		}
		AnalysisState.IsConverged = true;
		AnalysisState.RunAnalysis(model, false, false, mode);
		while (AnalysisState.IsAnalysisRunning())
		{
			Thread.Sleep(1);
			AnalysisState.CheckAnalysisCompletion();
		}
		AnalysisState.IsConverged = false;
	}

	/// <summary>A primary event with a fixed unavailability.</summary>
	public static int AddEvent(FaultTreeModel model, string name, double q)
	{
		int fm = model.AddFailureModel(name);
		model.GetFailureModel(fm).Settings.Kind = ReliabilityModel.ModelType.Fixed;
		model.GetFailureModel(fm).Settings.Unavailability = q;
		int e = model.AddPrimaryEvent(name);
		model.GetPrimaryEvent(e).LinkMode = AnalysisState.LinkKind.FailureModel;
		model.GetPrimaryEvent(e).ParentIndex = fm;
		return e;
	}

	/// <summary>An RBD block of a system, linked to a failure model with a fixed unavailability.</summary>
	public static int AddBlock(FaultTreeModel model, int system, string name, double q)
	{
		int fm = model.AddFailureModel(name);
		model.GetFailureModel(fm).Settings.Kind = ReliabilityModel.ModelType.Fixed;
		model.GetFailureModel(fm).Settings.Unavailability = q;
		int block = model.AddRbdBlock(name);
		model.GetRbdBlock(block).Depth = system;
		model.GetRbdBlock(block).LinkType = AnalysisState.LinkKind.FailureModel;
		model.GetRbdBlock(block).Index = fm;
		return block;
	}

	/// <summary>An RBD connection between two objects.</summary>
	public static void Connect(FaultTreeModel model, FaultTreeModel.ObjectType fromKind, int from, FaultTreeModel.ObjectType toKind, int to)
	{
		SectionLayout connection = model.GetRbdConnection(model.AddRbdConnection(""));
		connection.PrimaryReference = new ObjectSlot(fromKind, model, from, -1, -1);
		connection.SecondaryReference = new ObjectSlot(toKind, model, to, -1, -1);
	}
}
