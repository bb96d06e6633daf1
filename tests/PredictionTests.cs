using System.Linq;
using Xunit;

public class PredictionTests
{
	// NSWC formula 112 has a fixed base rate of 0.001 failures per 10^6 h, times the part quantity.
	[Fact]
	public void An_nswc_part_gets_its_handbook_rate_times_its_quantity()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock part = model.GetPdBlock(model.AddPdBlock("Seal"));
		part.Kind = (CodeRegistry.ComponentKind)112;
		part.Entries[0] = new Reading(2, 0.0);
		CodeRegistry.CalculatePredictions();
		Assert.Equal(2 * 0.001e-6, part.Minimum, 15);
	}
}

public class PredictionFormTests
{
	// Changing a block's category in PDBlockForm re-reads the new category's values, not the ID and description already typed.
	// The categories carry the part family their calculator names (NSWC's spring formulas), the choices the labels the code gives.
	[Fact]
	public void Changing_the_category_keeps_the_typed_id_and_description()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock block = model.GetPdBlock(model.AddPdBlock("B1"));
		block.Kind = (CodeRegistry.ComponentKind)112;
		using (PDBlockForm form = new PDBlockForm(model, 0, block))
		{
			form.Show();
			form.Controls.Find("id", true)[0].Text = "SEAL-2";
			form.Controls.Find("description", true)[0].Text = "typed";
			System.Windows.Forms.ComboBox category = (System.Windows.Forms.ComboBox)form.Controls.Find("categoryCombo", true)[0];
			category.SelectedIndex = category.FindStringExact(CodeRegistry.Components[109].Notes);
			Assert.Equal((CodeRegistry.ComponentKind)109, block.Kind);
			Assert.Equal("SEAL-2", form.Controls.Find("id", true)[0].Text);
			Assert.Equal("typed", form.Controls.Find("description", true)[0].Text);
			Assert.Contains("Spring (90)", category.Items.Cast<string>());
			Assert.Equal("MOS", CodeRegistry.Choices[1180].Title);
		}
	}

	// A library's Tasks header makes tasks; a task is found by the ID its form gives it and an edited copy keeps the form's
	// duration; deleting a block's task instance keeps the block.
	[Fact]
	public void Tasks_are_made_under_their_header_and_a_task_instance_goes_alone()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock block = model.GetPdBlock(model.AddPdBlock("B1"));
		PdTask task = model.GetPdTask(model.AddPdTask("1"));
		task.Id = "T1";
		task.Duration = 0.5;
		block.Links[block.AddLink()].TaskIndex = model.FindPdTask("T1");
		PdTask edited = new PdTask("");
		edited.CopyFrom(task);
		Assert.Equal(0.5, edited.Duration);
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
			int library = StartupManager.AddLibrary(StartupManager.NextLibraryName(true));
			try
			{
				form.RefreshModuleViews();
				System.Windows.Forms.TreeNode header = StartupManager.GetLibrary(library).ProjectsNode;
				Assert.Equal(FaultTreeModel.ObjectType.PDTASK, ((ObjectSlot)header.Tag).Kind);
				Assert.Equal(0, block.Links[0].TaskIndex);
				form.DeleteObject(new ObjectSlot(FaultTreeModel.ObjectType.PDBLOCK, model, 0, 0, -1, true, TableDefinition.TableKind.BlockTasks), true);
				Assert.Equal(1, model.PdBlockCount());
				Assert.Empty(block.Links);
			}
			finally
			{
				StartupManager.RemoveLibrary(library);
			}
		}
	}
}
