using ReliabilityWorkbench;
using Xunit;

public class PluginTests
{
	// A plug-in as the Plug-ins menu runs it (Plugin.Execute(false)): its C# code is compiled at run time and
	// changes the Gates table through the automation DataSet; the project is rebuilt from the tables.
	private static readonly string[] code = {
		"using ReliabilityWorkbench.Dll;",
		"namespace Plugin",
		"{",
		"    public class PluginCode",
		"    {",
		"        public bool RunCode(DataSet dataSet)",
		"        {",
		"            DataTable gates = dataSet.GetTable(\"Gates\");",
		"            for (int i = 0; i < gates.RowCount(); i++)",
		"            {",
		"                DataValue description = gates.GetRow(i).GetValue(\"Description\");",
		"                description.SetString(description.GetString() + \" (checked)\");",
		"            }",
		"            return true;",
		"        }",
		"    }",
		"}" };

	private static FaultTreeModel Tree()
	{
		FaultTreeModel model = Workbench.NewProject();
		int top = model.AddGate("TOP");
		model.GetGate(top).Description = "Loss of flow";
		model.GetGate(top).IsRepairable = true;
		model.GetGate(top).Logic = LogicGate.LogicType.And;
		model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "A", 0.1));
		model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "B", 0.2));
		return model;
	}

	private static Plugin Make(string[] lines)
	{
		Plugin plugin = new Plugin();
		plugin.Name = "Check gates";
		plugin.referencedAssemblies.Add("System.dll");
		plugin.sourceCodeLines.AddRange(lines);
		return plugin;
	}

	// The gate's description is changed and the tree (its inputs, table GateInputs) is kept: TOP = AND(A, B) = 0.1 x 0.2.
	[Fact]
	public void A_plugin_changes_the_gates_and_keeps_the_tree()
	{
		Tree();
		using (mainForm form = new mainForm())
		{
			Assert.Empty(Make(code).Execute(false));
		}
		FaultTreeModel model = StartupManager.GetCurrentProject();
		Assert.Equal("Loss of flow (checked)", model.GetGate(0).Description);
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		Assert.Equal(0.02, model.GetPseudoGate(0).Calculation.Unavailability, 9);
	}

	// Code that does not compile comes back as the compiler's error list, and the project is not touched.
	[Fact]
	public void A_plugin_that_does_not_compile_returns_its_errors()
	{
		Tree();
		string[] lines = (string[])code.Clone();
		lines[11] = "                description.SetText(1);";
		string[] errors = Make(lines).Execute(false);
		Assert.Single(errors);
		Assert.Contains("SetText", errors[0]);
		Assert.Equal("Loss of flow", StartupManager.GetCurrentProject().GetGate(0).Description);
	}

	// A warning (a variable never used) is no error: the plug-in runs.
	[Fact]
	public void A_plugin_with_a_warning_runs()
	{
		Tree();
		string[] lines = (string[])code.Clone();
		lines[13] = "            int unused = 0; return true;";
		using (mainForm form = new mainForm())
		{
			Assert.Empty(Make(lines).Execute(false));
		}
		Assert.Equal("Loss of flow (checked)", StartupManager.GetCurrentProject().GetGate(0).Description);
	}

	// Run again (as a timed plug-in is), code that does not compile returns its errors again.
	[Fact]
	public void A_plugin_that_does_not_compile_returns_its_errors_when_run_again()
	{
		Tree();
		string[] lines = (string[])code.Clone();
		lines[11] = "                description.SetText(1);";
		Plugin plugin = Make(lines);
		plugin.Execute(false);
		Assert.Single(plugin.Execute(false));
	}
}
