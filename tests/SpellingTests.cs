using System.Collections.Generic;
using System.Reflection;
using Xunit;

public class SpellingTests
{
	// The check steps field by field through every table of the template, past tables with no text
	// column (block parameters), to the gates' descriptions, before it reports the end.
	[Fact]
	public void The_check_steps_past_tables_without_text_to_the_gate_descriptions()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.GetGate(model.AddGate("TOP")).Description = "Top evnt of the systm";
		ReliabilityWorkbench.SpellingTemplate template = new ReliabilityWorkbench.SpellingTemplate();
		template.SetAllTablesAndColumns();
		using (SpellingForm form = new SpellingForm(model, template))
		{
			BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
			List<string> texts = new List<string>();
			do
			{
				texts.Add((string)typeof(SpellingForm).GetMethod("GetCurrentFieldText", hidden).Invoke(form, null));
			}
			while (!(bool)typeof(SpellingForm).GetMethod("MoveToNextField", hidden).Invoke(form, null));
			Assert.Contains("Top evnt of the systm", texts);
		}
	}
}
