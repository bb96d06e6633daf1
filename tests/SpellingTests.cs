using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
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

	// The user dictionary's word list is read past an auto-change pair whose replacement makes the
	// entry longer than a word; the list shows the dictionary's ignored words.
	[Fact]
	public void The_word_list_reads_a_user_dictionary_with_a_long_auto_change_pair()
	{
		string file = Path.Combine(Path.GetTempPath(), "SpellingTests-user.tlx");
		File.WriteAllText(file, "asap\tc\tas soon as possible after the scheduled maintenance inspection has been completed\nFMECA\ti\n");
		ReliabilityWorkbench.SpellingTemplate template = new ReliabilityWorkbench.SpellingTemplate();
		template.SetAllTablesAndColumns();
		template.userDictionaryFileName = file;
		using (SpellingForm form = new SpellingForm(Workbench.NewProject(), template))
		{
			BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
			typeof(SpellingForm).GetMethod("SpellingForm_Load", hidden).Invoke(form, new object[] { form, System.EventArgs.Empty });
			ComboBox words = (ComboBox)typeof(SpellingForm).GetField("wordCombo", hidden).GetValue(form);
			Assert.Equal(1, words.Items.Count);
			Assert.Equal("FMECA", words.Items[0]);
		}
	}
}
