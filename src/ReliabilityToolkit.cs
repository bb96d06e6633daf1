/*
 * Gathers one-off tools that work on the current project and on text files in a temp folder. There
 * are line-by-line converters and code generators for C# and C source, Excel importers that build
 * fault-tree, block-diagram and hazard-analysis objects, and numeric experiments that report in
 * message boxes. The text tools share static lists and must run in order. ReadClassProperties
 * fills memberVariables and ReadSourceReferences fills sourceReferences. MarkUsedInterfaces flags
 * members, and the Write... methods then emit code or name lists from that state. The importers
 * skip row 0 of every sheet and make several passes, so that objects exist before later rows link
 * to them by name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using DatabaseServices;
using ReliabilityWorkbench;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Collections.Generic;
using System.Globalization;
using System.Security.AccessControl;
using System.Security.Principal;


/// <summary>
/// Holds only static members and no instance state, so every tool reads or changes the shared
/// fields below.
/// </summary>
internal class ReliabilityToolkit
{
  /// <summary>
  /// ReadClassProperties fills this with one WorkItem per field declaration it finds: Label holds
  /// the field name, and DataType and IsLocked hold its type. MarkUsedInterfaces later sets
  /// IsEnabled and CountInterfacePropertyUses adds to Priority. Only ListUnusedProperties clears
  /// it, so a second ReadClassProperties call appends duplicates.
  /// </summary>
  private static ArrayList memberVariables = new ArrayList();
  /// <summary>
  /// ReadSourceReferences adds the member names it reads from lines such as "a = source.rate;",
  /// here "rate". ListUnusedProperties and WriteUnsetProperties compare these against the
  /// memberVariables labels.
  /// </summary>
  private static ArrayList sourceReferences = new ArrayList();
  /// <summary>
  /// CollectTableIds adds each distinct id here. The list is kept between calls, so a second run
  /// only adds ids not already held.
  /// </summary>
  private static ArrayList upperCaseIds = new ArrayList();
  /// <summary>
  /// RewriteInterfaceIds appends the lines of lowerCase.txt here on each call; the list is never
  /// cleared.
  /// </summary>
  private static ArrayList lowerCaseIds = new ArrayList();
  /// <summary>
  /// OpenOneMinusExpLog, CloseLog and the two methods that write through it share this writer. It
  /// is null until OpenOneMinusExpLog runs.
  /// </summary>
  private static StreamWriter logWriter;

  /// <summary>
  /// Accumulated seconds for each timer slot 0..99. StopTimer writes it and ResetTimers clears it.
  /// </summary>
  private static double[] timerTotals = new double[100];
  /// <summary>
  /// Start time of each slot in raw ticks. It is kept as a double so StopTimer can subtract it
  /// directly.
  /// </summary>
  private static double[] timerStarts = new double[100];
  /// <summary>
  /// ShowPromptWhenSetsChange sets this once and nothing resets it within a run.
  /// </summary>
  private static bool promptShown = false;

  /// <summary>
  /// The numeric order matters: ExportIecCsv casts its loop counter 0..5 to this enum, so inserting
  /// a value changes which architecture each output row names.
  /// </summary>
  public enum IECArchitecture
  {
    A1OO1 = 0,
    A1OO2 = 1,
    A1OO2D = 2,
    A2OO2 = 3,
    A1OO3 = 4,
    A2OO3 = 5,
  }


  /// <summary>
  /// Renames every gate to GT1, GT2, ... and every primary event to EV1, EV2, ... in list order. It
  /// then overwrites three text fields of each with a fixed sentence that quotes the new name and
  /// the project title.
  /// </summary>
  public static void SetGateAndEventNotes()
  {
    FaultTreeModel db = StartupManager.GetCurrentProject();
  
    int gateCount = db.GateCount();
    for (int i = 0; i < gateCount; i++)
    {
      int gateNo = i + 1;
      LogicGate rItem = db.GetGate(i);
      // The name is set before the three notes so that each note quotes the new name rather than
      // the old one.
      rItem.Name = "GT" + gateNo.ToString();
      rItem.ShortName = "RWB notes1 for gate " + rItem.Name + " in project " + db.Title;
      rItem.Location = "RWB notes2 for gate " + rItem.Name + " in project " + db.Title;
      rItem.Reference = "RWB notes3 for gate " + rItem.Name + " in project " + db.Title;

    }


    int primaryEventCount = db.PrimaryEventCount();
    for (int i = 0; i < primaryEventCount; i++)
    {
      int primaryEventNo = i + 1;
      EventData rItem = db.GetPrimaryEvent(i);
      rItem.Name = "EV" + primaryEventNo.ToString();
      rItem.Source = "RWB notes1 for primaryEvent " + rItem.Name + " in project " + db.Title;
      rItem.Tag = "RWB notes2 for primaryEvent " + rItem.Name + " in project " + db.Title;
      rItem.Comment = "RWB notes3 for primaryEvent " + rItem.Name + " in project " + db.Title;

    }

  }


  /// <summary>
  /// Clears only the totals and leaves start ticks untouched; each StopTimer reads the start that
  /// its matching StartTimer wrote.
  /// </summary>
  public static void ResetTimers()
	{
		for (int i = 0; i < 100; i++)
		{
			timerTotals[i] = 0.0;
		}
	}

	/// <summary>
	/// The index must be 0..99, and StartTimer and StopTimer on one index must be paired. A
	/// StopTimer with no earlier StartTimer subtracts the default start of 0 and so adds the whole
	/// current Ticks value.
	/// </summary>
	public static void StartTimer(int timerIndex)
	{
		timerStarts[timerIndex] = (double)System.DateTime.Now.Ticks;
	}

	public static void StopTimer(int timerIndex)
	{
		// DateTime ticks are 100 ns, so multiplying by 1e-7 gives seconds. For example, 25,000,000
		// ticks between start and stop add 2.5 to the slot, and repeated start/stop pairs add up
		// rather than overwrite.
		timerTotals[timerIndex] = timerTotals[timerIndex] + 0.0000001 * (System.DateTime.Now.Ticks - timerStarts[timerIndex]);
	}

	/// <summary>
	/// Builds text such as "Times : 3=2.5 7=0.12 ", listing only slots with a positive total, so
	/// slots never stopped or just reset are left out. The text always goes to the status display
	/// and goes to a message box only when showMessage is true.
	/// </summary>
	public static void ReportTimes(bool showMessage)
	{
		string text = "Times : ";
		for (int i = 0; i < 100; i++)
		{
			if (timerTotals[i] > 0.0)
			{
				text = text + i.ToString() + "=" + timerTotals[i].ToString() + " ";
			}
		}
		StatusDisplay.SetStatusSafe(text);
		if (showMessage)
		{
			MessageHelper.ShowMessage(text);
		}
	}

	/// <summary>
	/// Sums all 100 slots and compares strictly, so a total exactly equal to the limit returns
	/// false.
	/// </summary>
	public static bool TotalTimeExceeds(double limit)
	{
		double total = 0.0;
		for (int i = 0; i < 100; i++)
		{
			total += timerTotals[i];
		}
		if (total > limit)
		{
			return true;
		}
		return false;
	}


	/// <summary>
	/// Scans six interface-table source files for lines that assign a bare id string. It writes
	/// each distinct id once, in first-seen order and including ids kept from earlier calls, to
	/// upperCase.txt.
	/// </summary>
	public static void CollectTableIds()
	{
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\upperCase.txt");
		string text = "";
		for (int i = 0; i < 6; i++)
		{
			StreamReader streamReader;
			if (i == 0)
			{
				streamReader = new StreamReader("c:\\temp\\RBDFTETInterfaceTable.cs");
			}
			else if (i == 1)
			{
				streamReader = new StreamReader("c:\\temp\\RCMInterfaceTable.cs");
			}
			else if (i == 2)
			{
				streamReader = new StreamReader("c:\\temp\\SimulationInterfaceTable.cs");
			}
			else if (i == 3)
			{
				streamReader = new StreamReader("c:\\temp\\ProjectInterfaceTable.cs");
			}
			else if (i == 4)
			{
				streamReader = new StreamReader("c:\\temp\\LCCInterfaceTable.cs");
			}
			else
			{
				streamReader = new StreamReader("c:\\temp\\WeibullInterfaceTable.cs");
			}
			while ((text = streamReader.ReadLine()) != null)
			{
				// The ".id = \"" exclusion skips indexed column assignments such as columns[3].id
				// = "X", so only plain id = "..." lines contribute.
				if (text.Contains("id = \"") && !text.Contains(".id = \""))
				{
					int firstQuote = -1;
					int lastQuote = -1;
					// Finds the first and the last double quote on the line; for `id = "RATE";`
					// the text between them, RATE, becomes the id. lastQuote keeps moving to each
					// later quote it meets.
					for (int j = 0; j < text.Length; j++)
					{
						if (text.Substring(j, 1) == "\"" && firstQuote == -1)
						{
							firstQuote = j;
						}
						if (text.Substring(j, 1) == "\"" && firstQuote != -1)
						{
							lastQuote = j;
						}
					}
					string id = text.Substring(firstQuote + 1, lastQuote - firstQuote - 1);
					bool found = false;
					// Linear duplicate check against everything collected so far, including ids
					// from earlier calls, because upperCaseIds is never cleared.
					for (int k = 0; k < upperCaseIds.Count; k++)
					{
						string existingId = (string)upperCaseIds[k];
						if (existingId == id)
						{
							found = true;
							break;
						}
					}
					if (!found)
					{
						upperCaseIds.Add(text.Substring(firstQuote + 1, lastQuote - firstQuote - 1));
						continue;
					}
				}
			}
			streamReader.Close();
		}
		for (int l = 0; l < upperCaseIds.Count; l++)
		{
			string upperId = (string)upperCaseIds[l];
			streamWriter.WriteLine(upperId);
		}
		streamWriter.Close();
	}

	/// <summary>
	/// Copies xxx.txt to yyy.txt. Every line containing "].description = " has its right-hand side
	/// wrapped in a TranslationManager.ST(...) call, and all other lines are copied unchanged.
	/// </summary>
	public static void WrapTranslatedDescriptions()
	{
		StreamReader streamReader = new StreamReader("c:\\temp\\xxx.txt");
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\yyy.txt");
		string text;
		while ((text = streamReader.ReadLine()) != null)
		{
			if (text.Contains("].description = "))
			{
				int i;
				// Stops at the first " = " on the line. The Contains test above guarantees one
				// exists, so the three-character Substring never runs past the end.
				for (i = 0; i < text.Length; i++)
				{
					if (text.Substring(i, 3) == " = ")
					{
						break;
					}
				}
				// Example: `c[2].description = "Rate";` becomes `c[2].description =
				// TranslationManager.ST("Rate";`. The next insert, before the last character, then
				// closes it as `...ST("Rate");`, which relies on the line ending in a semicolon.
				text = text.Insert(i + 3, "TranslationManager.ST(");
				text = text.Insert(text.Length - 1, ")");
				streamWriter.WriteLine(text);
				continue;
			}
			streamWriter.WriteLine(text);
		}
		streamWriter.Close();
		streamReader.Close();
	}

	/// <summary>
	/// Works on the same id lines as CollectTableIds, using replacement ids from lowerCase.txt.
	/// Each of the six interface-table files is rewritten to a ...New.cs copy in which every plain
	/// id = "..." value becomes the lowerCase.txt entry that equals it when upper-cased.
	/// </summary>
	public static void RewriteInterfaceIds()
	{
		StreamReader streamReader = new StreamReader("c:\\temp\\lowerCase.txt");
		string text = "";
		while ((text = streamReader.ReadLine()) != null)
		{
			lowerCaseIds.Add(text);
		}
		streamReader.Close();
		// The two if-chains below must stay in step: index i picks both the source file and its
		// ...New.cs output.
		for (int i = 0; i < 6; i++)
		{
			StreamReader streamReader2;
			if (i == 0)
			{
				streamReader2 = new StreamReader("c:\\temp\\RBDFTETInterfaceTable.cs");
			}
			else if (i == 1)
			{
				streamReader2 = new StreamReader("c:\\temp\\RCMInterfaceTable.cs");
			}
			else if (i == 2)
			{
				streamReader2 = new StreamReader("c:\\temp\\SimulationInterfaceTable.cs");
			}
			else if (i == 3)
			{
				streamReader2 = new StreamReader("c:\\temp\\ProjectInterfaceTable.cs");
			}
			else if (i == 4)
			{
				streamReader2 = new StreamReader("c:\\temp\\LCCInterfaceTable.cs");
			}
			else
			{
				streamReader2 = new StreamReader("c:\\temp\\WeibullInterfaceTable.cs");
			}
			StreamWriter streamWriter;
			if (i == 0)
			{
				streamWriter = new StreamWriter("c:\\temp\\RBDFTETInterfaceTableNew.cs");
			}
			else if (i == 1)
			{
				streamWriter = new StreamWriter("c:\\temp\\RCMInterfaceTableNew.cs");
			}
			else if (i == 2)
			{
				streamWriter = new StreamWriter("c:\\temp\\SimulationInterfaceTableNew.cs");
			}
			else if (i == 3)
			{
				streamWriter = new StreamWriter("c:\\temp\\ProjectInterfaceTableNew.cs");
			}
			else if (i == 4)
			{
				streamWriter = new StreamWriter("c:\\temp\\LCCInterfaceTableNew.cs");
			}
			else
			{
				streamWriter = new StreamWriter("c:\\temp\\WeibullInterfaceTableNew.cs");
			}
			while ((text = streamReader2.ReadLine()) != null)
			{
				if (text.Contains("id = \"") && !text.Contains(".id = \""))
				{
					int firstQuote = -1;
					int lastQuote = -1;
					for (int j = 0; j < text.Length; j++)
					{
						if (text.Substring(j, 1) == "\"" && firstQuote == -1)
						{
							firstQuote = j;
						}
						if (text.Substring(j, 1) == "\"" && firstQuote != -1)
						{
							lastQuote = j;
						}
					}
					string id = text.Substring(firstQuote + 1, lastQuote - firstQuote - 1);
					string lowerId = "";
					// Only the candidate is upper-cased, so it matches ids that are already upper
					// case in the source. If several candidates match, the last one in
					// lowerCase.txt wins.
					for (int k = 0; k < lowerCaseIds.Count; k++)
					{
						string candidate = (string)lowerCaseIds[k];
						if (candidate.ToUpper() == id)
						{
							lowerId = candidate;
						}
					}
					if (lowerId.Length > 0)
					{
						// Keeps the line up to and including the opening quote and appends the new
						// id plus `";`. Anything after the closing quote is dropped, so `id =
						// "RATE"; // x` becomes `id = "rate";`.
						text = text.Substring(0, firstQuote + 1) + lowerId + "\";";
					}
					else
					{
						// Each unmatched id is shown in its own message box, and its line is
						// written unchanged.
						MessageHelper.ShowMessage(id);
					}
					streamWriter.WriteLine(text);
					continue;
				}
				streamWriter.WriteLine(text);
			}
			streamWriter.Close();
			streamReader2.Close();
		}
	}

	/// <summary>
	/// Loads the field declarations of the class in fileName into memberVariables. After a "class "
	/// line, each uncommented line ending in ';' counts as a field: its last word is the name and
	/// the word before that the type. Collection stops at the first line containing the class name
	/// followed by "(".
	/// </summary>
	public static void ReadClassProperties(string fileName)
	{
		StreamReader sr = new StreamReader(fileName);
		// Holds this value only until a class line is seen, which replaces it with that line's
		// last word. "public class Project" gives "Project", so collection ends at a line such as
		// "public Project(...)".
		string COMPONENT_NAME = "Project";
		string text = "";
		bool foundClass = false;
		while ((text = sr.ReadLine()) != null)
		{
			text.Trim();
			if (foundClass)
			{
				// Example: "public int count;" splits into public, int and count, giving a
				// WorkItem labelled count with type INT.
				string[] words = SplitWords(text);
				// Skips ArrayList fields and any line that holds a comment. The trailing ';' test
				// also leaves out method headers and braces.
				if (words.Length > 0 && (text.EndsWith(";")) && !text.Contains("ArrayList") && !text.Contains("//"))
				{
					WorkItem memberVariable = new WorkItem(words[words.Length - 1]);
					memberVariables.Add(memberVariable);
					// Two-word declarations such as "int x;" still get a WorkItem but no type is
					// assigned, so they keep WorkItem's default.
					if (words.Length > 2)
					{
						if (words[words.Length - 2] == "int")
						{
							memberVariable.DataType = TableDefinition.ColumnDataType.INT;
						}
						else if (words[words.Length - 2] == "double")
						{
							memberVariable.DataType = TableDefinition.ColumnDataType.DOUBLE;
						}
						else if (words[words.Length - 2] == "string")
						{
							memberVariable.DataType = TableDefinition.ColumnDataType.STRING;
						}
						else if (words[words.Length - 2] == "bool")
						{
							memberVariable.DataType = TableDefinition.ColumnDataType.BOOL;
						}
						else
						{
							// Any other type, such as "SetsType mode;", is marked IsLocked and
							// stored as INT. WriteInterfaceColumnDefs later emits an option list
							// for such members instead of integer bounds.
							memberVariable.IsLocked = true;
							memberVariable.DataType = TableDefinition.ColumnDataType.INT;
						}
					}
				}
				// After the constructor line, lines are ignored until another "class " line
				// appears.
				if (text.Contains(COMPONENT_NAME + "("))
				{
					foundClass = false;
				}

			}
			// This class test comes after field collection in the same pass, so the class
			// declaration line itself is never taken as a field.
			if (text.Contains("class ") && !text.Contains("//"))
			{
				foundClass = true;
				string[] words = SplitWords(text);
				COMPONENT_NAME = words[words.Length - 1];


			}



		}
		sr.Close();
	}

	/// <summary>
	/// Appends to sourceReferences the member name read from each line that contains "source." and
	/// ends in ';'.
	/// </summary>
	public static void ReadSourceReferences(string fileName)
	{
		StreamReader streamReader = new StreamReader(fileName);
		string text = "";
		while ((text = streamReader.ReadLine()) != null)
		{
			text.Trim();
			if (text.Contains("source.") && text.EndsWith(";"))
			{
				int i;
				// Scans back from the character before the ';' to the last '.'. One always exists
				// because the line contains "source.", and for "a = source.rate;" the result is
				// "rate".
				for (i = text.Length - 2; i >= 0; i--)
				{
					if (text.Substring(i, 1) == ".")
					{
						break;
					}
				}
				string item = text.Substring(i + 1, text.Length - i - 2);
				sourceReferences.Add(item);
			}
		}
		streamReader.Close();
	}

	/// <summary>
	/// Splits on spaces and semicolons, dropping empty and whitespace-only pieces, so "  public int
	/// count;" gives public, int and count. Tabs and other whitespace stay inside words, and an
	/// empty line returns an empty array.
	/// </summary>
	public static string[] SplitWords(string line)
	{
		ArrayList arrayList = new ArrayList();
		int startWord = 0;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (c != ' ' && c != ';')
			{
				continue;
			}
			string text = line.Substring(startWord, i - startWord);
			if (text.Trim().Length > 0)
			{
				arrayList.Add(text);
			}
			startWord = i + 1;
		}
		// Picks up a final word that no separator follows, such as the y in "x = y".
		if (startWord < line.Length)
		{
			string text = line.Substring(startWord, line.Length - startWord);
			if (text.Trim().Length > 0)
			{
				arrayList.Add(text);
			}
		}
		string[] array = new string[arrayList.Count];
		for (int i = 0; i < arrayList.Count; i++)
		{
			array[i] = (string)arrayList[i];
		}
		return array;
	}

	/// <summary>
	/// For every .cs file in the sources folder, skipping designer and resx files, writes the file
	/// path followed by "::::::::". It then lists each field of the file's class that never appears
	/// as a source.x reference in the same file.
	/// </summary>
	public static void ListUnusedProperties()
	{
		string[] files = Directory.GetFiles("c:\\temp\\sources");
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\SetProperties.txt");
		for (int i = 0; i < files.Length; i++)
		{
			if (files[i].Contains(".cs") && !files[i].Contains(".Designer") && !files[i].Contains(".resx"))
			{
				streamWriter.WriteLine(files[i] + "::::::::");
				// Both lists are cleared for each file because ReadClassProperties and
				// ReadSourceReferences only append.
				memberVariables.Clear();
				sourceReferences.Clear();
				ReadClassProperties(files[i]);
				ReadSourceReferences(files[i]);
				for (int j = 0; j < memberVariables.Count; j++)
				{
					WorkItem memberVariable = (WorkItem)memberVariables[j];
					bool found = false;
					for (int k = 0; k < sourceReferences.Count; k++)
					{
						string text = (string)sourceReferences[k];
						if (memberVariable.Label == text)
						{
							found = true;
							break;
						}
					}
					if (!found)
					{
						streamWriter.WriteLine(memberVariable.Label);
					}
				}

			}
		}
		streamWriter.Close();
	}

	/// <summary>
	/// Marks IsEnabled on each member of memberVariables that some line of fileName already maps
	/// through an interfaceValue.i, .d, .b or .s assignment, so memberVariables must be filled
	/// first. The Write... methods then treat members left un-enabled as still needing code.
	/// </summary>
	public static void MarkUsedInterfaces(string fileName)
	{
		StreamReader streamReader = new StreamReader(fileName);
		string prefix = "project";
		string line = "";
		while ((line = streamReader.ReadLine()) != null)
		{
			line.Trim();
			if (line.Contains(prefix + "."))
			{
				if (line.Contains("interfaceValue.i = ") || line.Contains("interfaceValue.d = ") || line.Contains("interfaceValue.b = ") || line.Contains("interfaceValue.s = "))
				{
					int i;
					// Takes the first member whose ".name;" appears on the line. The name must be
					// followed directly by ';', so "project.rate;" matches rate but not rateMax.
					for (i = 0; i < MemberVariableCount(); i++)
					{
						WorkItem memberVariable = GetMemberVariable(i);
						if (line.Contains("." + memberVariable.Label + ";"))
						{
							break;
						}
					}
					// i equals the count only when the loop ran out without finding a match.
					if (i < MemberVariableCount())
					{
						WorkItem memberVariable = GetMemberVariable(i);
						memberVariable.IsEnabled = true;
					}
				}
			}
		}
		streamReader.Close();
	}

	/// <summary>
	/// Turns each getter line of ProjectInterfaceGet.txt into a setter line in
	/// ProjectInterfaceSet.txt by swapping the two sides of its final assignment.
	/// </summary>
	public static void ReformatInterfaceGetSet()
	{
		StreamReader streamReader = new StreamReader("c:\\temp\\ProjectInterfaceGet.txt");
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\ProjectInterfaceSet.txt");
		string text = "";
		while ((text = streamReader.ReadLine()) != null)
		{
			int lastSpace = -1;
			int previousSpace = -1;
			// Scanning from the end, lastSpace is the last space on the line. previousSpace is the
			// nearest earlier space that lies more than five characters before it, which skips the
			// space just before "=".
			for (int i = text.Length - 1; i >= 0; i--)
			{
				if (text.Substring(i, 1) == " " && lastSpace == -1)
				{
					lastSpace = i;
				}
				if (text.Substring(i, 1) == " " && lastSpace != -1 && previousSpace == -1 && i < lastSpace - 5)
				{
					previousSpace = i;
				}
			}
			// Trace for "... interfaceValue.d = project.rate;": the output keeps the prefix up to
			// the space before interfaceValue, then "project.rate" (the last word without its
			// ';'), " = ", the 16 characters after previousSpace ("interfaceValue.d") and ";". The
			// fixed count needs a left side of exactly that length.
			streamWriter.WriteLine(text.Substring(0, previousSpace + 1) + text.Substring(lastSpace + 1, text.Length - lastSpace - 2) + " = " + text.Substring(previousSpace + 1, 16) + ";");
		}
		streamReader.Close();
		streamWriter.Close();
	}

	/// <summary>
	/// Shows a message the first time pseudo gate 448's TrueBranch holds exactly one entry, and
	/// again on every later call where it holds none. promptShown is never cleared, so the
	/// one-entry message appears only once per run.
	/// </summary>
	public static void ShowPromptWhenSetsChange()
	{
		FaultTreeModel db = StartupManager.GetCurrentProject();
		EventTreeBranch terminal = db.GetPseudoGate(448);
		if (terminal.TrueBranch.Entries.Count == 1 && !promptShown)
		{
			MessageBox.Show("Hello");
			promptShown = true;
		}
		if (terminal.TrueBranch.Entries.Count == 0 && promptShown)
		{
			MessageBox.Show("Hello");
		}
	}

	/// <summary>
	/// Rewrites each "].id = " line of WeibullInterfaceTable.old as two lines. The first is an id
	/// assignment whose quoted value is the enum member inside the brackets, and the second
	/// reassigns the original right-hand side to description.
	/// </summary>
	public static void RewriteWeibullIds()
	{
		StreamReader streamReader = new StreamReader("c:\\temp\\WeibullInterfaceTable.old");
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\WeibullInterfaceTable.new");
		string text = "";
		while ((text = streamReader.ReadLine()) != null)
		{
			if (text.Contains("].id = "))
			{
				int firstDot = -1;
				int lastDot = -1;
				// firstDot is the first '.' on the line and lastDot the last. In
				// `c[(int)WeibullColumnType.SHAPE].id = "Shape";` they enclose "SHAPE]", and the
				// old value must contain no '.' or lastDot lands inside it.
				for (int i = 0; i < text.Length; i++)
				{
					if (firstDot == -1 && text.Substring(i, 1) == ".")
					{
						firstDot = i;
						continue;
					}
					if (firstDot != -1 && text.Substring(i, 1) == ".")
					{
						lastDot = i;
					}
				}
				// lastDot + 3 skips ".id", so "id" is replaced by "description"; the example gives
				// `c[(int)WeibullColumnType.SHAPE].description = "Shape";`.
				string descriptionLine = text.Substring(0, lastDot + 1) + "description" + text.Substring(lastDot + 3);
				// lastDot + 6 keeps ".id = ". The text between the two dots, less its closing ']',
				// is quoted, giving `c[(int)WeibullColumnType.SHAPE].id = "SHAPE";`.
				streamWriter.WriteLine(text.Substring(0, lastDot + 6) + "\"" + text.Substring(firstDot + 1, lastDot - firstDot - 2) + "\";");
				streamWriter.WriteLine(descriptionLine);
				continue;
			}
			streamWriter.WriteLine(text);
		}
		streamReader.Close();
		streamWriter.Close();
	}

	public static void LogMessage(string message)
	{
		MessageHelper.ShowMessage(message);
	}

	/// <summary>
	/// For each member of memberVariables, counts the lines of ProjectInterfaceTable.cs that
	/// mention "project.&lt;name&gt;" followed by a space or ';'. It then writes each name with its
	/// count to InterfacePropertyCount.txt.
	/// </summary>
	public static void CountInterfacePropertyUses()
	{
		string text = "project.";
        string line;

		StreamReader streamReader = new StreamReader("c:\\temp\\ProjectInterfaceTable.cs");
        while ((line = streamReader.ReadLine()) != null)
        {
            for (int i = 0; i < MemberVariableCount(); i++)
            {
                // The two tests are joined by OR, so one line adds at most one to a member even if
                // it names that member twice.
                if (line.Contains(text + GetMemberVariable(i).Label + " ") || line.Contains(text + GetMemberVariable(i).Label + ";"))
                {
                    // Priority is never reset here, so a second run adds to the counts of the
                    // first.
                    GetMemberVariable(i).Priority++;
                }
            }
        }
        streamReader.Close();

		StreamWriter streamWriter = new StreamWriter("c:\\temp\\InterfacePropertyCount.txt");
		for (int i = 0; i < MemberVariableCount(); i++)
		{
			streamWriter.WriteLine(GetMemberVariable(i).Label + " " + GetMemberVariable(i).Priority.ToString());
		}
		streamWriter.Close();
	}

	/// <summary>
	/// Lists member names in memberVariables order. The file is empty if ReadClassProperties has
	/// not run.
	/// </summary>
	public static void WriteProjectProperties()
	{
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\ProjectProperties.txt");
		for (int i = 0; i < MemberVariableCount(); i++)
		{
			streamWriter.WriteLine(GetMemberVariable(i).Label);
		}
		streamWriter.Close();
	}

	/// <summary>
	/// Writes each member name that matches no entry of sourceReferences.
	/// </summary>
	public static void WriteUnsetProperties()
	{
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\ProjectUnsetProperties.txt");
		for (int i = 0; i < MemberVariableCount(); i++)
		{
			int j;
			for (j = 0; j < SourceReferenceCount(); j++)
			{
				if (GetMemberVariable(i).Label == GetSourceReference(j))
				{
					break;
				}
			}
			// j reaches the count only when the inner loop finished without a break, that is, when
			// there was no match.
			if (j == SourceReferenceCount())
			{
				streamWriter.WriteLine(GetMemberVariable(i).Label);
			}
		}
		streamWriter.Close();
	}


	/// <summary>
	/// Writes a CSV-like description of every project table. Each table gets a line with its id,
	/// description and read-only flag, a blank line, a column header and one row per field.
	/// </summary>
	public static void ExportRwbDataStructure()
	{
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\RWBDataStructure.csv");
		for (int i = 0; i < ProjectDataManager.GetTableCount(); i++)
		{
			// Table kinds are taken as 0..GetTableCount()-1 cast to TableKind, which requires the
			// enum to be numbered from zero without gaps.
			TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
			string str = "Table Id: " + table.Id + " Description: " + table.Description + " Read-only: " + table.IsReadOnly.ToString();
			streamWriter.WriteLine(str);
			streamWriter.WriteLine(" ");
			streamWriter.WriteLine("Field Id,Field Description,DataType,PrimaryKey,ReadOnly,ForeignTable");
			for (int j = 0; j < table.FieldCount; j++)
			{
				AnalysisOptions field = table.GetField(j);
				// Field descriptions are written as they are, so a comma inside one shifts the
				// later cells of that row.
				string value = field.Name + "," + field.Description + ",";
				if (field.DataType == TableDefinition.ColumnDataType.STRING)
				{
					value = value + "String,";
				}
				else if (field.DataType == TableDefinition.ColumnDataType.INT)
				{
					value = value + "Int,";
				}
				else if (field.DataType == TableDefinition.ColumnDataType.DOUBLE)
				{
					value = value + "Double,";
				}
				else if (field.DataType == TableDefinition.ColumnDataType.BOOL)
				{
					value = value + "Bool,";
				}
				else
				{
					value = value + "Unknown,";
				}
				// The fourth and fifth cells come from EnableRepair and ShowSummary and are
				// written as True or False.
				if (field.EnableRepair)
				{
					value = value + "True,";
				}
				else
				{
					value = value + "False,";
				}
				if (field.ShowSummary)
				{
					value = value + "True,";
				}
				else
				{
					value = value + "False,";
				}
				// Only fields with RecalculateOnOpen get the foreign table id. Other rows end in a
				// trailing comma, which leaves an empty last cell.
				if (field.RecalculateOnOpen)
				{
					TableDefinition foreignTable = ProjectDataManager.FindTableByKind(field.ForeignTable);
					value += foreignTable.Id;
				}
				streamWriter.WriteLine(value);
			}
			streamWriter.WriteLine(" ");
		}
		streamWriter.Close();
	}

	/// <summary>
	/// Lists the members that MarkUsedInterfaces did not mark IsEnabled.
	/// </summary>
	public static void WriteUnsetInterfaces()
	{
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\sources\\UnsetInterfaces.txt");
		for (int i = 0; i < MemberVariableCount(); i++)
		{
			if (!GetMemberVariable(i).IsEnabled)
			{
				streamWriter.WriteLine(GetMemberVariable(i).Label);
			}
		}
		streamWriter.Close();
	}

	/// <summary>
	/// Emits C# source that defines an InterfaceColumn for each member not yet enabled. Each gets
	/// an id, a translated description, a data type and, depending on the type, bounds or option
	/// texts; strings get only the id and description.
	/// </summary>
	public static void WriteInterfaceColumnDefs()
	{
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\sources\\ProjectInterfaceDefs.txt");
		string text = "";
		for (int i = 0; i < MemberVariableCount(); i++)
		{
			if (!GetMemberVariable(i).IsEnabled)
			{
				WorkItem memberVariable = GetMemberVariable(i);
				// For a DOUBLE member "rate" this gives column text
				// "columns[(int)RBDFTETProjectOptionsColumnType.RATE]" and id "Rate". It then adds
				// lines setting DataType.DOUBLE, minimum 0.0 and maximum Format.MaximumDouble().
				string column = "columns[(int)RBDFTETProjectOptionsColumnType." + memberVariable.Label.ToUpper() + "]";
				text = column + " = new InterfaceColumn();";
				streamWriter.WriteLine(text);
				// Capitalises only the first letter, so the member name must be at least one
				// character long.
				string id = memberVariable.Label.Substring(0, 1).ToUpper() + memberVariable.Label.Substring(1);
				text = column + ".id = " + Quote(id) + ";";
				streamWriter.WriteLine(text);
				text = column + ".description = TranslationManager.ST(" + Quote(id) + ");";
				streamWriter.WriteLine(text);
				if (memberVariable.DataType == TableDefinition.ColumnDataType.BOOL)
				{
					text = column + ".dataType = DataType.BOOL;";
					streamWriter.WriteLine(text);
				}
				else if (memberVariable.DataType == TableDefinition.ColumnDataType.DOUBLE)
				{
					text = column + ".dataType = DataType.DOUBLE;";
					streamWriter.WriteLine(text);
					text = column + ".doubleMinimum = 0.0;";
					streamWriter.WriteLine(text);
					text = column + ".doubleMaximum = Format.MaximumDouble();";
					streamWriter.WriteLine(text);
				}
				else if (memberVariable.DataType == TableDefinition.ColumnDataType.INT)
				{
					text = column + ".dataType = DataType.INT;";
					streamWriter.WriteLine(text);
					// Locked members, the non-primitive types found by ReadClassProperties, get an
					// option list instead of integer bounds. The XXXXX names are emitted
					// literally.
					if (!memberVariable.IsLocked)
					{
						text = column + ".integerMinimum = 0;";
						streamWriter.WriteLine(text);
						text = column + ".integerMaximum = Format.MaximumInteger();";
						streamWriter.WriteLine(text);
					}
					if (memberVariable.IsLocked)
					{
						text = column + ".noOptions = SetsCalculationManager.GetNoXXXXXs();";
						streamWriter.WriteLine(text);
						text = column + ".optionText = new string[SetsCalculationManager.GetNoXXXXXs()];";
						streamWriter.WriteLine(text);
						text = "for (int i = 0; i < SetsCalculationManager.GetNoXXXXXs(); i++)";
						streamWriter.WriteLine(text);
						text = "{";
						streamWriter.WriteLine(text);
						text = column + ".optionText[i] = SetsCalculationManager.GetXXXXXText((SetsCalculationManager.XXXXX)i);";
						streamWriter.WriteLine(text);
						text = "}";
						streamWriter.WriteLine(text);
					}
				}
				text = "";
				streamWriter.WriteLine(text);
			}
		}
		streamWriter.Close();
	}

	/// <summary>
	/// Writes a matching getter branch and setter branch into two separate files for each member
	/// not yet enabled.
	/// </summary>
	public static void WriteColumnAccessors()
	{
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\sources\\ProjectInterfaceGetColValue.txt");
		StreamWriter streamWriter2 = new StreamWriter("c:\\temp\\sources\\ProjectInterfaceSetColValue.txt");
		for (int i = 0; i < MemberVariableCount(); i++)
		{
			if (!GetMemberVariable(i).IsEnabled)
			{
				WorkItem memberVariable = GetMemberVariable(i);
				string upperName = memberVariable.Label.ToUpper();
				// Defaults to "i", so INT and any unrecognised type use the int slot of
				// interfaceValue.
				string valueField = "i";
				if (memberVariable.DataType == TableDefinition.ColumnDataType.BOOL)
				{
					valueField = "b";
				}
				else if (memberVariable.DataType == TableDefinition.ColumnDataType.DOUBLE)
				{
					valueField = "d";
				}
				else if (memberVariable.DataType == TableDefinition.ColumnDataType.STRING)
				{
					valueField = "s";
				}
				string value;
				// Example for a double member "rate": the get line is `else if (colindex ==
				// ProjectColumnType.RATE) interfaceValue.d = project.rate;`, and the set line
				// swaps the two sides. ReformatInterfaceGetSet performs the same swap on existing
				// text.
				value = "else if (colindex == ProjectColumnType." + upperName + ") interfaceValue." + valueField + " = project." + memberVariable.Label + ";";
				streamWriter.WriteLine(value);
				value = "else if (colindex == ProjectColumnType." + upperName + ") project." + memberVariable.Label + " = interfaceValue." + valueField + ";";
				streamWriter2.WriteLine(value);
			}
		}
		streamWriter.Close();
		streamWriter2.Close();
	}

	/// <summary>
	/// Wraps the value in double quotes without escaping any quotes it already contains.
	/// </summary>
	private static string Quote(string value)
	{
		string text = "\"" + value + "\"";
		return text;
	}

	private static int MemberVariableCount()
	{
		return memberVariables.Count;
	}

	private static WorkItem GetMemberVariable(int index)
	{
		return (WorkItem)memberVariables[index];
	}

	private static int SourceReferenceCount()
	{
		return sourceReferences.Count;
	}

	private static string GetSourceReference(int index)
	{
		return (string)sourceReferences[index];
	}

	/// <summary>
	/// Builds a Markov model named "IEC" plus channelCount, in which each channel has three
	/// independent failure flags. It adds parameters and phases, one state per flag combination
	/// (2^(3n) states), a failure transition for every clear flag and a restoring transition for
	/// every set flag.
	/// </summary>
	public static void BuildMarkovChainModel(int channelCount)
	{
		FaultTreeModel db = StartupManager.GetCurrentProject();
		int index = db.AddMarkovModel("IEC" + channelCount);
		MarkovModel model = db.GetMarkovModel(index);
		model.Lifetime = 1.0;
		model.UseSystemLifetime = false;
		model.TimeIntervalCount = 1000;
		for (int i = 0; i < channelCount; i++)
		{
			// Parameters are named l<channel><mode>, so channel 0 gets l00, l01 and l02, with X
			// values 0.4, 0.4 and 0.2.
			int phaseIndex = model.AddParameter();
			Placement2 phase = model.GetParameter(phaseIndex);
			phase.Name = "l" + i.ToString() + "0";
			phase.X = 0.4;
			phaseIndex = model.AddParameter();
			phase = model.GetParameter(phaseIndex);
			phase.Name = "l" + i.ToString() + "1";
			phase.X = 0.4;
			phaseIndex = model.AddParameter();
			phase = model.GetParameter(phaseIndex);
			phase.Name = "l" + i.ToString() + "2";
			phase.X = 0.2;
		}
		int testIndex = model.AddPhase();
		ViewSettings test = model.GetPhase(testIndex);
		// UpdatePhases runs after the first phase is added and before its title is set. The
		// per-channel phases added below do not call it.
		model.UpdatePhases();
		test.Title = "Dormant";
		test.Zoom = 0.1;
		// Channel c gets "Function Test", "Proof Test" and "Overhaul" phases numbered c+1, with
		// Rows 1, 2 and 10. With Dormant at position 0, flag 3c+j lines up with position 3c+j+1,
		// the StartIndex used for that flag's restoring transition below.
		for (int i = 0; i < channelCount; i++)
		{
			int channelNo = i + 1;
			testIndex = model.AddPhase();
			test = model.GetPhase(testIndex);
			test.Title = "Function Test " + channelNo.ToString();
			test.ShowGrid = true;
			test.Rows = 1;
			testIndex = model.AddPhase();
			test = model.GetPhase(testIndex);
			test.Title = "Proof Test " + channelNo.ToString();
			test.ShowGrid = true;
			test.Rows = 2;
			testIndex = model.AddPhase();
			test = model.GetPhase(testIndex);
			test.Title = "Overhaul " + channelNo.ToString();
			test.ShowGrid = true;
			test.Rows = 10;
		}
		// 2^(3n) is computed in floating point, and adding 0.01 before truncating keeps a result
		// such as 63.9999 from becoming 63. Two channels give 64 states.
		int stateCount = (int)(Math.Pow(2.0, 3 * channelCount) + 0.01);
		// Counts how many states have been placed so far at each level of set flags, to spread
		// them horizontally.
		int[] statesPerLevel = new int[channelCount * 3 + 1];
		int flagCount = channelCount * 3;
		for (int s = 0; s < stateCount; s++)
		{
			// The bits of s are its flags: bit 3c+j is failure j of channel c, as decoded by
			// ToBoolFlags.
			bool[] flags = ToBoolFlags(flagCount, s);
			index = model.AddState();
			if (index != -1)
			{
				Box state = model.GetState(index);
				model.PlaceState(index);
				int failedCount = 0;
				for (int k = 0; k < flagCount; k++)
				{
					if (flags[k])
					{
						failedCount++;
					}
				}
				statesPerLevel[failedCount] = statesPerLevel[failedCount] + 1;
				// Rows follow the number of set flags and columns the order of arrival. In a
				// two-channel model, the third state with two flags set goes to (360, 200).
				state.Position.CopyFrom(new Point2D(statesPerLevel[failedCount] * 120.0, failedCount * 100.0));
				string name = "";
				for (int k = 0; k < flagCount; k++)
				{
					if (flags[k])
					{
						name += "1";
					}
					else
					{
						name += "0";
					}
					// Separators go only after flags 2, 5 and 8 and never after the last flag, so
					// with two channels state 5 is named "101-000".
					if ((k == 2 || k == 5 || k == 8) && k != flagCount - 1)
					{
						name += "-";
					}
				}
				state.Name = name;
				// A state is unavailable unless at least one channel has all three flags clear.
				// "101-000" is available because the second channel is intact.
				state.IsUnavailable = true;
				for (int c = 0; c < channelCount; c++)
				{
					if (!flags[c * 3] && !flags[c * 3 + 1] && !flags[c * 3 + 2])
					{
						state.IsUnavailable = false;
					}
				}
				// Only the all-clear state 0 starts with probability 1.
				if (s == 0)
				{
					state.InitialProbability = 1.0;
				}
			}
		}
		// Failure transitions: for each clear flag k, one transition joins state s with the state
		// that has flag k set, with group k and StartIndex 0. A state with f set flags gets 3n - f
		// of them, 12 in total for one channel.
		for (int s = 0; s < stateCount; s++)
		{
			bool[] flags = ToBoolFlags(flagCount, s);
			model.GetState(s);
			bool[] nextFlags = new bool[flagCount];
			for (int k = 0; k < flagCount; k++)
			{
				if (!flags[k])
				{
					for (int m = 0; m < flagCount; m++)
					{
						nextFlags[m] = flags[m];
					}
					nextFlags[k] = true;
					int targetState = FromBoolFlags(flagCount, nextFlags);
					index = model.AddTransition();
					SimulationSettings transition = model.GetTransition(index);
					// In both transition loops EndIndex is the current state s and SourceIndex the
					// neighbouring state.
					transition.EndIndex = s;
					transition.SourceIndex = targetState;
					transition.StartIndex = 0;
					transition.GroupIndex = k;
				}
			}
		}
		// Restoring transitions: for each set flag k, one transition joins s with the state that
		// has flag k cleared, using StartIndex k + 1 and Y = 1.0. One channel again gives 12.
		for (int s = 0; s < stateCount; s++)
		{
			bool[] flags = ToBoolFlags(flagCount, s);
			model.GetState(s);
			bool[] nextFlags = new bool[flagCount];
			for (int k = 0; k < flagCount; k++)
			{
				if (flags[k])
				{
					for (int m = 0; m < flagCount; m++)
					{
						nextFlags[m] = flags[m];
					}
					nextFlags[k] = false;
					int targetState = FromBoolFlags(flagCount, nextFlags);
					index = model.AddTransition();
					SimulationSettings transition = model.GetTransition(index);
					transition.EndIndex = s;
					transition.SourceIndex = targetState;
					transition.StartIndex = k + 1;
					transition.Y = 1.0;
				}
			}
		}
	}

	/// <summary>
	/// Spreads the low bits of value into count booleans, lowest bit first, so ToBoolFlags(3, 5) is
	/// [true, false, true]. Bits above count are ignored.
	/// </summary>
	public static bool[] ToBoolFlags(int count, int value)
	{
		bool[] flags = new bool[count];
		int bit = 1;
		for (int i = 0; i < count; i++)
		{
			if ((value & bit) == bit)
			{
				flags[i] = true;
			}
			else
			{
				flags[i] = false;
			}
			bit *= 2;
		}
		return flags;
	}

	/// <summary>
	/// Inverse of ToBoolFlags over the first count entries: [true, false, true] gives 5.
	/// </summary>
	public static int FromBoolFlags(int count, bool[] flags)
	{
		int value = 0;
		int bit = 1;
		for (int i = 0; i < count; i++)
		{
			if (flags[i])
			{
				value |= bit;
			}
			bit *= 2;
		}
		return value;
	}

	/// <summary>
	/// Converts array-initialisation lines of pd_lis.c into list Add calls in newpdlis.txt.
	/// default_value[...].i and .f lines become defaultValues.Add(new PDValue(...)), and
	/// parameter_index and pi_index lines become Add calls on parameterIndices and piIndices.
	/// </summary>
	public static void ConvertPdListFile()
	{
		StreamReader streamReader = new StreamReader("c:\\temp\\sources\\pd_lis.c");
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\sources\\newpdlis.txt");
		string line;
		while ((line = streamReader.ReadLine()) != null)
		{
			if (line.Contains("default_value") && line.Contains(".i"))
			{
				int indexStart = -1;
				int indexEnd = -1;
				int valueStart = -1;
				int valueEnd = -1;
				for (int i = 0; i < line.Length; i++)
				{
					// The Length - 3 bound keeps the two-character Substring calls in range.
					if (i < line.Length - 3)
					{
						// indexStart lands on the '[' after "default_value", so the kept prefix is
						// the array name and the bracketed index is dropped.
						if (line.Substring(i, 2) == "e[")
						{
							indexStart = i + 1;
						}
						if (line.Substring(i, 2) == ".i")
						{
							indexEnd = i - 1;
						}
					}
					// valueStart and valueEnd follow the last '=' and the last ';', so the value
					// is the text between them, including any leading space.
					if (line.Substring(i, 1) == "=")
					{
						valueStart = i + 1;
					}
					if (line.Substring(i, 1) == ";")
					{
						valueEnd = i - 1;
					}
				}
				// indexEnd serves only as a presence check; a line missing any of the markers is
				// copied unchanged.
				if (indexStart != -1 && indexEnd != -1 && valueStart != -1 && valueEnd != -1)
				{
					// Example: `default_value[3].i = 12;` becomes `defaultValues.Add(new PDValue(
					// 12,0.0));`, with the int first and 0.0 second.
					string converted = line.Substring(0, indexStart) + ".Add(new PDValue(" + line.Substring(valueStart, valueEnd - valueStart + 1) + ",0.0));";
					converted = converted.Replace("default_value", "defaultValues");
					streamWriter.WriteLine(converted);
				}
				else
				{
					streamWriter.WriteLine(line);
				}
			}
			else if (line.Contains("default_value") && line.Contains(".f"))
			{
				int indexStart = -1;
				int indexEnd = -1;
				int valueStart = -1;
				int valueEnd = -1;
				for (int i = 0; i < line.Length; i++)
				{
					if (i < line.Length - 3)
					{
						if (line.Substring(i, 2) == "e[")
						{
							indexStart = i + 1;
						}
						if (line.Substring(i, 2) == ".f")
						{
							indexEnd = i - 1;
						}
					}
					if (line.Substring(i, 1) == "=")
					{
						valueStart = i + 1;
					}
					if (line.Substring(i, 1) == ";")
					{
						valueEnd = i - 1;
					}
				}
				if (indexStart != -1 && indexEnd != -1 && valueStart != -1 && valueEnd != -1)
				{
					// In the .f form the value goes second, so `default_value[3].f = 1.5;` becomes
					// `defaultValues.Add(new PDValue(0, 1.5));`.
					string converted = line.Substring(0, indexStart) + ".Add(new PDValue(0," + line.Substring(valueStart, valueEnd - valueStart + 1) + "));";
					converted = converted.Replace("default_value", "defaultValues");
					streamWriter.WriteLine(converted);
				}
				else
				{
					streamWriter.WriteLine(line);
				}
			}
			else if (line.Contains("parameter_index"))
			{
				int indexStart = -1;
				int indexEnd = -1;
				int valueStart = -1;
				int valueEnd = -1;
				for (int i = 0; i < line.Length; i++)
				{
					if (i < line.Length - 3)
					{
						// "x[" matches the end of both parameter_index[ and pi_index[, and " ="
						// only serves as a presence check.
						if (line.Substring(i, 2) == "x[")
						{
							indexStart = i + 1;
						}
						if (line.Substring(i, 2) == " =")
						{
							indexEnd = i - 1;
						}
					}
					if (line.Substring(i, 1) == "=")
					{
						valueStart = i + 1;
					}
					if (line.Substring(i, 1) == ";")
					{
						valueEnd = i - 1;
					}
				}
				if (indexStart != -1 && indexEnd != -1 && valueStart != -1 && valueEnd != -1)
				{
					// `parameter_index[2] = 7;` becomes `parameterIndices.Add( 7);`. List order
					// follows line order, not the bracket index.
					string converted = line.Substring(0, indexStart) + ".Add(" + line.Substring(valueStart, valueEnd - valueStart + 1) + ");";
					converted = converted.Replace("parameter_index", "parameterIndices");
					streamWriter.WriteLine(converted);
				}
				else
				{
					streamWriter.WriteLine(line);
				}
			}
			else if (line.Contains("pi_index"))
			{
				int indexStart = -1;
				int indexEnd = -1;
				int valueStart = -1;
				int valueEnd = -1;
				for (int i = 0; i < line.Length; i++)
				{
					if (i < line.Length - 3)
					{
						if (line.Substring(i, 2) == "x[")
						{
							indexStart = i + 1;
						}
						if (line.Substring(i, 2) == " =")
						{
							indexEnd = i - 1;
						}
					}
					if (line.Substring(i, 1) == "=")
					{
						valueStart = i + 1;
					}
					if (line.Substring(i, 1) == ";")
					{
						valueEnd = i - 1;
					}
				}
				if (indexStart != -1 && indexEnd != -1 && valueStart != -1 && valueEnd != -1)
				{
					string converted = line.Substring(0, indexStart) + ".Add(" + line.Substring(valueStart, valueEnd - valueStart + 1) + ");";
					converted = converted.Replace("pi_index", "piIndices");
					streamWriter.WriteLine(converted);
				}
				else
				{
					streamWriter.WriteLine(line);
				}
			}
			else if (!line.Contains("no_parameters") && !line.Contains("no_pis"))
			{
				// Reached by lines matching none of the four forms; any of them that also name
				// no_parameters or no_pis are dropped instead of copied.
				streamWriter.WriteLine(line);
			}
		}
		streamReader.Close();
		streamWriter.Close();
	}

	/// <summary>
	/// Reads win32.txt, as written by ConvertCSourceHeaders, and adds "static" to lines that look
	/// like double-returning headers. Such a line mentions double, has (), "(int " or "(double ",
	/// and contains neither static nor ';'.
	/// </summary>
	public static void MakeWin32Static()
	{
		StreamReader streamReader = new StreamReader("c:\\temp\\sources\\win32.txt");
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\sources\\win32Corrected.txt");
		string line;
		while ((line = streamReader.ReadLine()) != null)
		{
			if (line.Contains("double"))
			{
				if (line.Contains("()") || line.Contains("(int ") || line.Contains("(double "))
				{
					if (!line.Contains("static") && !line.Contains(";"))
					{
						line = line.Replace("double", "static double");
					}
				}
			}
			streamWriter.WriteLine(line);
		}
		streamReader.Close();
		streamWriter.Close();
	}

	/// <summary>
	/// Turns the #define lines of prdlist.h into enum text "NAME=value,", packed into output lines
	/// of a little over 60 characters. It warns when the defined values do not run 0, 1, 2, ... in
	/// file order.
	/// </summary>
	public static void ConvertPrdListToEnum()
	{
		StreamReader streamReader = new StreamReader("c:\\temp\\sources\\prdlist.h");
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\sources\\enum.txt");
		string line;
		string output = "";
		string cleaned = "";
		int expectedValue = 0;
		while ((line = streamReader.ReadLine()) != null)
		{
			cleaned = "";
			bool inComment = false;
			// Normalises each line into fixed columns: everything from the first '/' on is
			// dropped, a tab at index 7 becomes one space and any other tab becomes 15 spaces.
			for (int i = 0; i < line.Length; i++)
			{
				if (line.Substring(i, 1) == "/")
				{
					inComment = true;
				}
				else if (!inComment && line.Substring(i, 1) != "\t")
				{
					cleaned += line.Substring(i, 1);
				}
				else if (i == 7 && !inComment)
				{
					cleaned += " ";
				}
				else if (!inComment)
				{
					cleaned += "               ";
				}
			}
			// The padding lets the fixed Substring calls below work on short lines.
			cleaned += "           ";
			if (cleaned.Contains("#define"))
			{
				// Columns 8 to 22 of the normalised text hold the name and the rest holds the
				// value. "#define\tPD_X\t\t3" becomes "#define PD_X", 30 spaces and "3", giving
				// name PD_X and value 3.
				string name = cleaned.Substring(8, 15).Trim();
				string value = cleaned.Substring(23).Trim();
				output = output + name + "=" + value + ",";
				// expectedValue rises by one per #define whatever value was parsed, so after one
				// out-of-order value the following ones are reported too.
				if (expectedValue != ValueConverter.ParseInt(value))
				{
					MessageBox.Show("Not in sequence - " + value);
				}
				// Flushes once the line passes 60 characters; any remaining text is written after
				// the loop.
				if (output.Length > 60)
				{
					streamWriter.WriteLine(output);
					output = "";
				}
				expectedValue++;
			}
		}
		if (output.Length > 0)
		{
			streamWriter.WriteLine(output);
			output = "";
		}
		streamReader.Close();
		streamWriter.Close();
	}

	/// <summary>
	/// Builds failure models, primary events and gates from the "Events" and "Gates" sheets of an
	/// Excel file. Sheet names compare without regard to case, and row 0 of each sheet is skipped.
	/// </summary>
	public static void ImportEventsAndGates(string fileName)
	{
		FaultTreeModel db = StartupManager.GetCurrentProject();
		ImportExportTemplate template = new ImportExportTemplate();
		template.databaseName = fileName;
		template.databaseType = ImportExportTemplate.DatabaseType.EXCEL;
		ExcelSchema schema = template.GetExcelSchema(true);
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			for (int r = 1; r < table.rows.Count; r++)
			{
				ExcelSchemaRow row = table.rows[r];
				// Event rows need at least 11 cells and a non-empty first cell. Column 3 followed
				// by column 1 names both the failure model and the primary event. Column 8 is the
				// rate, column 10 tau and column 5 the description; the kind is Dormant when
				// column 7 is exactly "Dormant" and Rate otherwise.
				if (ValueConverter.CompareIgnoreCase(table.TableID, "Events") == 0 && row.values.Count >= 11 && row.values[0].Length > 0)
				{
					int modelIndex = db.AddFailureModel(row.values[3] + row.values[1]);
					RuleGroup failureModel = db.GetFailureModel(modelIndex);
					failureModel.Settings.FailureRate = ValueConverter.ParseDouble(row.values[8]);
					failureModel.Settings.Tau = ValueConverter.ParseDouble(row.values[10]);
					if (row.values[7] == "Dormant")
					{
						failureModel.Settings.Kind = ReliabilityModel.ModelType.Dormant;
					}
					else
					{
						failureModel.Settings.Kind = ReliabilityModel.ModelType.Rate;
					}
					int eventIndex = db.AddPrimaryEvent(row.values[3] + row.values[1]);
					EventData primaryEvent = db.GetPrimaryEvent(eventIndex);
					// Links the event to the failure model just created under the same name.
					primaryEvent.ParentIndex = modelIndex;
					primaryEvent.Description = row.values[5];
				}
				else if (ValueConverter.CompareIgnoreCase(table.TableID, "Gates") == 0 && row.values.Count >= 9 && row.values[0].Length > 0)
				{
					// Gate names join column 2, column 0, "-" and column 1, so cells "A", "S1",
					// "G" name the gate "GA-S1".
					int gateIndex = db.AddGate(row.values[2] + row.values[0] + "-" + row.values[1]);
					LogicGate gate = db.GetGate(gateIndex);
					gate.Description = row.values[4];
					// The logic text is case-sensitive: anything other than exactly "AND" or
					// "VOTE" becomes OR.
					if (row.values[3] == "AND")
					{
						gate.Logic = LogicGate.LogicType.And;
					}
					else if (row.values[3] == "VOTE")
					{
						gate.Logic = LogicGate.LogicType.Vote;
					}
					else
					{
						gate.Logic = LogicGate.LogicType.Or;
					}
					if (gate.Logic == LogicGate.LogicType.Vote)
					{
						// The count in column 7 is read only for VOTE gates.
						gate.InputCount = ValueConverter.ParseInt(row.values[7]);
					}
					// Only the exact text "On" sets IsActive; any other value leaves it at its
					// default.
					if (row.values[8] == "On")
					{
						gate.IsActive = true;
					}
				}
			}
		}
		// Inputs are linked in a second pass so that a gate can refer to a gate defined on a later
		// row.
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			if (ValueConverter.CompareIgnoreCase(table.TableID, "Gates") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					// A row too short for the first pass holds no inputs.
					if (row.values.Count < 9)
					{
						continue;
					}
					// Rebuilds the name used in the first pass to find the gate again.
					int gateIndex = db.FindGateIndex(row.values[2] + row.values[0] + "-" + row.values[1]);
					if (gateIndex != -1)
					{
						LogicGate gate = db.GetGate(gateIndex);
						// Reads up to 36 input cells, columns 9 to 44. Empty cells are skipped,
						// and names that do not resolve are ignored silently.
						for (int k = 0; k < 36; k++)
						{
							int column = k + 9;
							if (column < row.values.Count && row.values[column].Length > 0)
							{
								// An "E:" input names an event: the text after the prefix plus
								// column 1, so "E:7" on a row whose column 1 is S1 refers to event
								// "7S1".
								if (row.values[column].Substring(0, 2) == "E:")
								{
									string eventName = row.values[column].Substring(2) + row.values[1];
									int eventIndex = db.FindPrimaryEventIndex(eventName);
									if (eventIndex != -1)
									{
										gate.AddEntry(LogicGate.EntryKind.PrimaryEvent, eventIndex);
									}
								}
								else if (row.values[column].Substring(0, 2) == "G:")
								{
									// A "G:" input is completed with column 0, "-" and column 1,
									// so "G:7" on the GA-S1 row refers to gate "7A-S1".
									string gateName = row.values[column].Substring(2) + row.values[0] + "-" + row.values[1];
									int inputGateIndex = db.FindGateIndex(gateName);
									if (inputGateIndex != -1)
									{
										gate.AddEntry(LogicGate.EntryKind.Gate, inputGateIndex);
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Imports a block diagram from the SA_DIAGRAM_BOITE, NODE and SA_DIAGRAM_LIEN sheets. It then
	/// removes unlinked nodes, lays out blocks and nodes by column, and replaces FC blocks with the
	/// blocks they name. Margin, Rank and Padding serve as scratch values between these steps.
	/// </summary>
	public static void ImportDiagramBlocks(string fileName)
	{
		FaultTreeModel db = StartupManager.GetCurrentProject();
		ImportExportTemplate template = new ImportExportTemplate();
		template.databaseName = fileName;
		template.databaseType = ImportExportTemplate.DatabaseType.EXCEL;
		ExcelSchema schema = template.GetExcelSchema(true);
		db.RbdBlockCount();
		db.RbdNodeCount();
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			// First pass: creates one container block per diagram, named from column 0, "-" and
			// column 3, once however many rows share it.
			if (ValueConverter.CompareIgnoreCase(table.TableID, "SA_DIAGRAM_BOITE") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					if (row.values.Count >= 19 && row.values[0].Length > 0)
					{
						int parentIndex = db.FindRbdBlock(row.values[0] + "-" + row.values[3]);
						if (parentIndex == -1)
						{
							parentIndex = db.AddRbdBlock(row.values[0] + "-" + row.values[3]);
							db.GetRbdBlock(parentIndex);
						}
					}
				}
			}
		}
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			if (ValueConverter.CompareIgnoreCase(table.TableID, "SA_DIAGRAM_BOITE") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					if (row.values.Count >= 19 && row.values[0].Length > 0)
					{
						string blockType = row.values[4];
						// Second pass: each row adds a block named diagram, "-" and column 1,
						// whose Depth holds the index of its container. Column 17 is the title,
						// column 4 the type kept in Caption, and column 5 the Header.
						int blockIndex = db.AddRbdBlock(row.values[0] + "-" + row.values[3] + "-" + row.values[1]);
						ComponentRecord block = db.GetRbdBlock(blockIndex);
						block.Title = row.values[17];
						block.Caption = blockType;
						block.Header = row.values[5];
						block.Depth = db.FindRbdBlock(row.values[0] + "-" + row.values[3]);
						// EVENT and FMES blocks get a failure model with the same name, and
						// block.Index then points to it.
						if (blockType == "EVENT" || blockType == "FMES")
						{
							int modelIndex = db.AddFailureModel(row.values[0] + "-" + row.values[3] + "-" + row.values[1]);
							RuleGroup failureModel = db.GetFailureModel(modelIndex);
							failureModel.Settings.FailureRate = ValueConverter.ParseDouble(row.values[14]);
							// Rates and taus below 1e-20 or above 1e20 are stored as 0, which also
							// catches zero and negative values.
							if (failureModel.Settings.FailureRate < 1e-20 || failureModel.Settings.FailureRate > 1e+20)
							{
								failureModel.Settings.FailureRate = 0.0;
							}
							failureModel.Settings.Tau = ValueConverter.ParseDouble(row.values[16]);
							if (failureModel.Settings.Tau < 1e-20 || failureModel.Settings.Tau > 1e+20)
							{
								failureModel.Settings.Tau = 0.0;
							}
							if (row.values[13] == "Dormant")
							{
								// Here "Dormant" maps to Sequential, whereas ImportEventsAndGates
								// maps it to Dormant.
								failureModel.Settings.Kind = ReliabilityModel.ModelType.Sequential;
							}
							else
							{
								failureModel.Settings.Kind = ReliabilityModel.ModelType.Rate;
							}
							block.Index = modelIndex;
							if (blockType == "FMES")
							{
								// For FMES blocks, Category keeps column 5;
								// ImportFunctionalAnalysis later looks it up as an FM mode name.
								failureModel.Category = row.values[5];
							}
						}
					}
				}
			}
		}
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			if (ValueConverter.CompareIgnoreCase(table.TableID, "NODE") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					if (row.values.Count >= 4 && row.values[0].Length > 0)
					{
						// Nodes are named from columns 0, 1 and 2 joined by "-" and belong to the
						// container named by columns 0 and 1.
						int nodeIndex = db.AddRbdNode(row.values[0] + "-" + row.values[1] + "-" + row.values[2]);
						CurveItem node = db.GetRbdNode(nodeIndex);
						node.ParentId = db.FindRbdBlock(row.values[0] + "-" + row.values[1]);
					}
				}
			}
		}
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			if (ValueConverter.CompareIgnoreCase(table.TableID, "SA_DIAGRAM_LIEN") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					if (row.values.Count >= 6 && row.values[0].Length > 0)
					{
						ObjectSlot from = new ObjectSlot();
						ObjectSlot to = new ObjectSlot();
						// A link joins the object named by columns 0, 1 and 2 with the one named
						// by columns 0, 1 and 3. The code pair in columns 4 and 5 decides whether
						// each end is a block or a node and which end starts the link.
						string firstName = row.values[0] + "-" + row.values[1] + "-" + row.values[2];
						string secondName = row.values[0] + "-" + row.values[1] + "-" + row.values[3];
						// Pairs handled: 5/5 node to node; 2/5 block to node; 1/5 second node to
						// first block; 5/1 first node to second block; 5/2 second block to first
						// node; 1/2 second block to first block; 2/1 first block to second block.
						// Any other pair leaves both slots as constructed.
						if (row.values[4] == "5" && row.values[5] == "5")
						{
							from.Kind = FaultTreeModel.ObjectType.RBDNODE;
							from.Index = db.FindRbdNode(firstName);
							to.Kind = FaultTreeModel.ObjectType.RBDNODE;
							to.Index = db.FindRbdNode(secondName);
						}
						else if (row.values[4] == "2" && row.values[5] == "5")
						{
							from.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
							from.Index = db.FindRbdBlock(firstName);
							to.Kind = FaultTreeModel.ObjectType.RBDNODE;
							to.Index = db.FindRbdNode(secondName);
						}
						else if (row.values[4] == "1" && row.values[5] == "5")
						{
							from.Kind = FaultTreeModel.ObjectType.RBDNODE;
							from.Index = db.FindRbdNode(secondName);
							to.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
							to.Index = db.FindRbdBlock(firstName);
						}
						else if (row.values[4] == "5" && row.values[5] == "1")
						{
							from.Kind = FaultTreeModel.ObjectType.RBDNODE;
							from.Index = db.FindRbdNode(firstName);
							to.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
							to.Index = db.FindRbdBlock(secondName);
						}
						else if (row.values[4] == "5" && row.values[5] == "2")
						{
							to.Kind = FaultTreeModel.ObjectType.RBDNODE;
							to.Index = db.FindRbdNode(firstName);
							from.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
							from.Index = db.FindRbdBlock(secondName);
						}
						else if (row.values[4] == "1" && row.values[5] == "2")
						{
							to.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
							to.Index = db.FindRbdBlock(firstName);
							from.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
							from.Index = db.FindRbdBlock(secondName);
						}
						else if (row.values[4] == "2" && row.values[5] == "1")
						{
							from.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
							from.Index = db.FindRbdBlock(firstName);
							to.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
							to.Index = db.FindRbdBlock(secondName);
						}
						// Links whose ends cannot be found are dropped; each kept link is grouped
						// under its container block.
						if (from.Index != -1 && to.Index != -1)
						{
							string connectionName = db.GetObjectCode(FaultTreeModel.ObjectType.RBDCONNECTION);
							int connectionIndex = db.AddRbdConnection(connectionName);
							SectionLayout connection = db.GetRbdConnection(connectionIndex);
							connection.Orientation = SectionLayout.Orientation2.Diagonal;
							connection.PrimaryReference.CopyFrom(from);
							connection.SecondaryReference.CopyFrom(to);
							connection.GroupId = db.FindRbdBlock(row.values[0] + "-" + row.values[1]);
						}
					}
				}
			}
		}
		// Rank serves as a linked mark: 1 for every node used by some link, 0 otherwise. Nodes
		// left at 0 are then removed.
		for (int n = 0; n < db.RbdNodeCount(); n++)
		{
			db.GetRbdNode(n).Rank = 0;
		}
		for (int c = 0; c < db.RbdConnectionCount(); c++)
		{
			SectionLayout connection = db.GetRbdConnection(c);
			if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				db.GetRbdNode(connection.PrimaryReference.Index).Rank = 1;
			}
			if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				db.GetRbdNode(connection.SecondaryReference.Index).Rank = 1;
			}
		}
		SlotList unused = new SlotList();
		for (int n = 0; n < db.RbdNodeCount(); n++)
		{
			if (db.GetRbdNode(n).Rank == 0)
			{
				unused.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDNODE, db, n, -1, -1));
			}
		}
		db.CompactObjectLists(unused);
		unused = new SlotList();
		for (int b = 0; b < db.RbdBlockCount(); b++)
		{
			ComponentRecord block = db.GetRbdBlock(b);
			// Blocks with Depth -1 are removed unless DiagramRenderer.FindUnplacedItemAtLevel
			// returns a pair whose Swapped is true.
			if (block.Depth == -1)
			{
				SwapPair placement = DiagramRenderer.FindUnplacedItemAtLevel(db, b);
				if (!placement.Swapped)
				{
					unused.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, db, b, -1, -1));
				}
			}
		}
		db.CompactObjectLists(unused);
		// From here Margin (blocks) and Rank (nodes) hold column numbers, starting at 0.
		for (int b = 0; b < db.RbdBlockCount(); b++)
		{
			db.GetRbdBlock(b).Margin = 0;
		}
		for (int n = 0; n < db.RbdNodeCount(); n++)
		{
			db.GetRbdNode(n).Rank = 0;
		}
		bool changed;
		// Repeats until nothing changes, pushing every link target to at least one column past its
		// source. For block A to node N to block B, N reaches 1 and B reaches 2.
		do
		{
			changed = false;
			for (int c = 0; c < db.RbdConnectionCount(); c++)
			{
				SectionLayout connection = db.GetRbdConnection(c);
				int column = -1;
				if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					ComponentRecord source = db.GetRbdBlock(connection.PrimaryReference.Index);
					column = source.Margin + 1;
				}
				else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					CurveItem source = db.GetRbdNode(connection.PrimaryReference.Index);
					column = source.Rank + 1;
				}
				if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					ComponentRecord target = db.GetRbdBlock(connection.SecondaryReference.Index);
					if (column > target.Margin)
					{
						target.Margin = column;
						changed = true;
					}
				}
				else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					CurveItem target = db.GetRbdNode(connection.SecondaryReference.Index);
					if (column > target.Rank)
					{
						target.Rank = column;
						changed = true;
					}
				}
			}
		}
		while (changed);
		// Padding becomes, for each container, the largest column among its child blocks and
		// nodes.
		for (int b = 0; b < db.RbdBlockCount(); b++)
		{
			ComponentRecord block = db.GetRbdBlock(b);
			block.Padding = 0;
		}
		for (int b = 0; b < db.RbdBlockCount(); b++)
		{
			ComponentRecord block = db.GetRbdBlock(b);
			// X is 120 units per column; Y is set per container further down.
			block.StartRange.X = block.Margin * 120.0;
			block.StartRange.Y = 0.0;
			if (block.Depth != -1)
			{
				ComponentRecord parent = db.GetRbdBlock(block.Depth);
				if (block.Margin > parent.Padding)
				{
					parent.Padding = block.Margin;
				}
			}
		}
		for (int n = 0; n < db.RbdNodeCount(); n++)
		{
			CurveItem node = db.GetRbdNode(n);
			node.Options.X = node.Rank * 120.0;
			node.Options.Y = 0.0;
			if (node.ParentId != -1)
			{
				ComponentRecord parent = db.GetRbdBlock(node.ParentId);
				if (node.Rank > parent.Padding)
				{
					parent.Padding = node.Rank;
				}
			}
		}
		// Within each container, items in the same column are stacked 100 units apart in index
		// order, blocks before nodes. rowCounts has Padding + 1 slots because no child column
		// exceeds Padding.
		for (int b = 0; b < db.RbdBlockCount(); b++)
		{
			ComponentRecord parent = db.GetRbdBlock(b);
			if (parent.Padding > 0)
			{
				int[] rowCounts = new int[parent.Padding + 1];
				for (int k = 0; k < db.RbdBlockCount(); k++)
				{
					ComponentRecord child = db.GetRbdBlock(k);
					if (child.Depth == b)
					{
						child.StartRange.Y = 100.0 * rowCounts[child.Margin];
						rowCounts[child.Margin] = rowCounts[child.Margin] + 1;
					}
				}
				for (int n = 0; n < db.RbdNodeCount(); n++)
				{
					CurveItem node = db.GetRbdNode(n);
					if (node.ParentId == b)
					{
						node.Options.Y = 100.0 * rowCounts[node.Rank];
						rowCounts[node.Rank] = rowCounts[node.Rank] + 1;
					}
				}
			}
		}
		unused = new SlotList();
		for (int b = 0; b < db.RbdBlockCount(); b++)
		{
			ComponentRecord block = db.GetRbdBlock(b);
			// Margin is reset and reused as a flag marking a top-level block that an FC block has
			// already replaced.
			block.Margin = 0;
		}
		for (int b = 0; b < db.RbdBlockCount(); b++)
		{
			ComponentRecord block = db.GetRbdBlock(b);
			// An FC block stands for the block named in its Header. If that target is top-level
			// and not yet replaced, the FC block's data is copied into it under the target's own
			// name. Otherwise a repeat block pointing at the target takes the FC block's container
			// and position. Either way links are moved and the FC block is queued for removal.
			if (block.Caption == "FC" || block.Caption == "DFFHA:FC")
			{
				int targetIndex = db.FindRbdBlock(block.Header);
				if (targetIndex != -1)
				{
					ComponentRecord target = db.GetRbdBlock(targetIndex);
					bool replaced = false;
					int repeatIndex = -1;
					if (target.Margin == 0 && target.Depth == -1)
					{
						string targetName = target.Name;
						target.CopyFrom(block);
						target.Name = targetName;
						target.Margin = 1;
						unused.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, db, b, -1, -1));
						replaced = true;
					}
					else
					{
						repeatIndex = db.AddRbdRepeatBlock(db.GetObjectCode(FaultTreeModel.ObjectType.RBDREPEATBLOCK));
						SeriesItem repeatBlock = db.GetRbdRepeatBlock(repeatIndex);
						repeatBlock.ParentId = targetIndex;
						repeatBlock.SortOrder = block.Depth;
						repeatBlock.Options.CopyFrom(block.StartRange);
						unused.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, db, b, -1, -1));
					}
					// Redirects either end of any link that points at FC block b.
					for (int c = 0; c < db.RbdConnectionCount(); c++)
					{
						SectionLayout connection = db.GetRbdConnection(c);
						if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK && connection.PrimaryReference.Index == b)
						{
							if (replaced)
							{
								connection.PrimaryReference.Index = targetIndex;
							}
							else
							{
								connection.PrimaryReference.Kind = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
								connection.PrimaryReference.Index = repeatIndex;
							}
						}
						if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK && connection.SecondaryReference.Index == b)
						{
							if (replaced)
							{
								connection.SecondaryReference.Index = targetIndex;
							}
							else
							{
								connection.SecondaryReference.Kind = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
								connection.SecondaryReference.Index = repeatIndex;
							}
						}
					}
				}
			}
		}
		// All removals happen in this one call after the loop, so the block indices used above
		// stay as they were until here.
		db.CompactObjectLists(unused);
		TreeViewBuilder.AssignDepths(db);
	}

	/// <summary>
	/// Builds a functional hazard analysis from an Excel workbook. It first sets fixed alias labels
	/// and four severity classes. It then reads functions, failures, flight phases, effects, FM
	/// blocks and modes from named sheets, and finishes with grouping, RBD chaining, phrase lists
	/// and effect types. fromFunctionalTree chooses whether the function tree comes from the FHA
	/// sheets or from the Functional_Tree sheet.
	/// </summary>
	public static void ImportFunctionalAnalysis(string fileName, bool fromFunctionalTree)
	{
		FaultTreeModel db = StartupManager.GetCurrentProject();
		ImportExportTemplate template = new ImportExportTemplate();
		template.databaseName = fileName;
		template.databaseType = ImportExportTemplate.DatabaseType.EXCEL;
		ExcelSchema schema = template.GetExcelSchema(true);
		db.FmBlockCount();
		db.FmModeCount();
		db.SsaFunctionCount();
		db.SsaFailureCount();
		// These nine labels later become, in the same order, the notes of the FA-TEXT1..9 phrase
		// types.
		db.AliasList[0] = "Operational Effect";
		db.AliasList[1] = "Operational Reliability";
		db.AliasList[2] = "Crew Detection";
		db.AliasList[3] = "Ground Detection";
		db.AliasList[4] = "Crew Action";
		db.AliasList[5] = "AC Condition after Crew Action";
		db.AliasList[6] = "Functioning in Degraded Mode";
		db.AliasList[7] = "Saraa Calculated Probability";
		db.AliasList[8] = "Failure Condition";
		db.ApproximationMode = AnalysisState.ApproximationMode.Extended;
		// The four classes CAT, HAZ, MAJ and MIN get scores 1e-9, 1e-7, 1e-5 and 1e-3. MIN, unlike
		// the other three, is given no font, size, colour or rank.
		int sheetIndex = db.AddSsaClassification("CAT");
		CacheEntry sheet = db.GetSsaClassification(sheetIndex);
		sheet.Notes = "Catastrophic";
		sheet.Score = 1e-09;
		sheet.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelA;
		sheet.Label = "Arial";
		sheet.Scale = 8.25f;
		sheet.Index = ValueConverter.ColorToArgb(System.Drawing.Color.DarkRed);
		sheet.Rank = 5;
		sheetIndex = db.AddSsaClassification("HAZ");
		sheet = db.GetSsaClassification(sheetIndex);
		sheet.Notes = "Hazardous";
		sheet.Score = 1e-07;
		sheet.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelB;
		sheet.Label = "Arial";
		sheet.Scale = 8.25f;
		sheet.Index = ValueConverter.ColorToArgb(System.Drawing.Color.Red);
		sheet.Rank = 4;
		sheetIndex = db.AddSsaClassification("MAJ");
		sheet = db.GetSsaClassification(sheetIndex);
		sheet.Notes = "Major";
		sheet.Score = 1e-05;
		sheet.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelC;
		sheet.Label = "Arial";
		sheet.Scale = 8.25f;
		sheet.Index = ValueConverter.ColorToArgb(System.Drawing.Color.Black);
		sheet.Rank = 4;
		sheetIndex = db.AddSsaClassification("MIN");
		sheet = db.GetSsaClassification(sheetIndex);
		sheet.Notes = "Minor";
		sheet.Score = 0.001;
		sheet.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelD;
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			if (ValueConverter.CompareIgnoreCase(table.TableID, "Aircraft Settings") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					if (row.values.Count >= 3 && row.values[0].Length > 0)
					{
						// A settings row applies only when column 1 does not name an existing FM
						// block, and each such row overwrites the last. Column 1 sets the title
						// and two name fields, and column 2, parsed as a number, sets Height and
						// two related values.
						int layerIndex = db.FindFmBlockIndex(row.values[1]);
						if (layerIndex == -1)
						{
							db.Title = row.values[1];
							db.RootBlockName = db.Title;
							db.SyncHostName = db.Title;
							db.Height = ValueConverter.ParseDouble(row.values[2]);
							db.SearchScoreMin = db.Height;
							db.SyncLatency = db.Height;
						}
					}
				}
			}
		}
		if (!fromFunctionalTree)
		{
			for (int t = 0; t < schema.tables.Count; t++)
			{
				ExcelSchemaTable table = schema.tables[t];
				if (ValueConverter.CompareIgnoreCase(table.TableID, "FHA Function") == 0)
				{
					for (int r = 1; r < table.rows.Count; r++)
					{
						ExcelSchemaRow row = table.rows[r];
						if (row.values.Count >= 18 && row.values[0].Length > 0)
						{
							// FHA Function rows with 18 or more cells add the function named in
							// column 4, described by column 5, once per name.
							int functionIndex = db.FindSsaFunctionIndex(row.values[4]);
							if (functionIndex == -1)
							{
								functionIndex = db.AddSsaFunction(row.values[4]);
								ModelNodeData function = db.GetSsaFunction(functionIndex);
								function.Comment = row.values[5];
							}
						}
					}
					// Parents from column 6 are set in a second pass so that a parent listed
					// further down is still found. An unknown name stores the lookup's miss value.
					for (int r = 1; r < table.rows.Count; r++)
					{
						ExcelSchemaRow row = table.rows[r];
						if (row.values.Count >= 18 && row.values[0].Length > 0)
						{
							int functionIndex = db.FindSsaFunctionIndex(row.values[4]);
							if (functionIndex != -1)
							{
								ModelNodeData function = db.GetSsaFunction(functionIndex);
								function.ParentIndex = db.FindSsaFunctionIndex(row.values[6]);
							}
						}
					}
				}
			}
			for (int t = 0; t < schema.tables.Count; t++)
			{
				ExcelSchemaTable table = schema.tables[t];
				if (ValueConverter.CompareIgnoreCase(table.TableID, "FHA Failure") == 0)
				{
					for (int r = 1; r < table.rows.Count; r++)
					{
						ExcelSchemaRow row = table.rows[r];
						// FHA Failure rows add functions not yet known, with comment from column 6
						// and parent from column 5 resolved at once, so that parent must already
						// exist.
						if (row.values.Count >= 9 && row.values[0].Length > 0)
						{
							int functionIndex = db.FindSsaFunctionIndex(row.values[4]);
							if (functionIndex == -1)
							{
								functionIndex = db.AddSsaFunction(row.values[4]);
								ModelNodeData function = db.GetSsaFunction(functionIndex);
								function.Comment = row.values[6];
								function.ParentIndex = db.FindSsaFunctionIndex(row.values[5]);
							}
						}
					}
				}
			}
		}
		else
		{
			for (int t = 0; t < schema.tables.Count; t++)
			{
				ExcelSchemaTable table = schema.tables[t];
				if (ValueConverter.CompareIgnoreCase(table.TableID, "Functional_Tree") == 0)
				{
					for (int r = 1; r < table.rows.Count; r++)
					{
						ExcelSchemaRow row = table.rows[r];
						// Columns up to 11 are read, so a row needs 12 cells.
						if (row.values.Count >= 12 && row.values[0].Length > 0)
						{
							// Levels 1 to 5 are in columns 0, 3, 5, 7 and 9, and from level 2 on
							// each has its description in the column before it. "0" marks an empty
							// level 3, 4 or 5 or an empty failure name.
							string level1 = row.values[0];
							string description2 = row.values[2];
							string level2 = row.values[3];
							string description3 = row.values[4];
							string level3 = row.values[5];
							string description4 = row.values[6];
							string level4 = row.values[7];
							string description5 = row.values[8];
							string level5 = row.values[9];
							string failureDescription = row.values[10];
							string failureName = row.values[11];
							int index1 = db.FindSsaFunctionIndex(level1);
							int index2 = db.FindSsaFunctionIndex(level2);
							int index3 = db.FindSsaFunctionIndex(level3);
							int index4 = db.FindSsaFunctionIndex(level4);
							int index5 = db.FindSsaFunctionIndex(level5);
							int failureIndex = db.FindSsaFailureIndex(failureName);
							if (index1 == -1)
							{
								// Level 1 is added without a description or a parent.
								index1 = db.AddSsaFunction(level1);
							}
							if (index2 == -1)
							{
								index2 = db.AddSsaFunction(level2);
								db.GetSsaFunction(index2).Comment = description2;
								db.GetSsaFunction(index2).ParentIndex = index1;
							}
							if (index3 == -1 && level3 != "0")
							{
								index3 = db.AddSsaFunction(level3);
								db.GetSsaFunction(index3).Comment = description3;
								db.GetSsaFunction(index3).ParentIndex = index2;
							}
							// Level 4 is added only under an existing level 3, and level 5 goes
							// under the deepest of levels 4, 3 and 2 present. Example: F1, F1.1,
							// "0", X, F1.1.1 skips level 4 and places F1.1.1 under F1.1.
							if (index4 == -1 && level4 != "0" && index3 != -1)
							{
								index4 = db.AddSsaFunction(level4);
								db.GetSsaFunction(index4).Comment = description4;
								db.GetSsaFunction(index4).ParentIndex = index3;
							}
							if (index5 == -1 && level5 != "0")
							{
								index5 = db.AddSsaFunction(level5);
								db.GetSsaFunction(index5).Comment = description5;
								if (index4 != -1)
								{
									db.GetSsaFunction(index5).ParentIndex = index4;
								}
								else if (index3 != -1)
								{
									db.GetSsaFunction(index5).ParentIndex = index3;
								}
								else
								{
									db.GetSsaFunction(index5).ParentIndex = index2;
								}
							}
							// A new failure's Index is index5 as found or created above.
							if (failureIndex == -1 && failureName != "0")
							{
								failureIndex = db.AddSsaFailure(failureName);
								db.GetSsaFailure(failureIndex).Comment = failureDescription;
								db.GetSsaFailure(failureIndex).Index = index5;
							}
						}
					}
				}
			}
		}
		// System rows are kept for the Analysis pass near the end, which can replace block titles
		// with system descriptions.
		List<Annotation2> systems = new List<Annotation2>();
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			if (ValueConverter.CompareIgnoreCase(table.TableID, "System") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					if (row.values.Count >= 3 && row.values[0].Length > 0)
					{
						// A System row whose column 1 names a function also replaces that
						// function's description with column 2.
						int functionIndex = db.FindSsaFunctionIndex(row.values[1]);
						if (functionIndex != -1)
						{
							ModelNodeData function = db.GetSsaFunction(functionIndex);
							function.Comment = row.values[2];
						}
						Annotation2 system = new Annotation2();
						system.Title = row.values[0];
						system.Description = row.values[2];
						systems.Add(system);
					}
				}
			}
		}
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			if (ValueConverter.CompareIgnoreCase(table.TableID, "Flight Phases") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					if (row.values.Count >= 5 && row.values[0].Length > 0)
					{
						// Phases are keyed by column 2, and the name is later overwritten with the
						// notes from column 3.
						int phaseIndex = db.FindSsaPhaseIndex(row.values[2]);
						if (phaseIndex == -1)
						{
							phaseIndex = db.AddSsaPhase(row.values[2]);
							ReportItem phase = db.GetSsaPhase(phaseIndex);
							phase.text = row.values[4];
							phase.notes = row.values[3];
						}
					}
				}
			}
		}
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			if (ValueConverter.CompareIgnoreCase(table.TableID, "FHA Scenario") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					if (row.values.Count >= 20 && row.values[0].Length > 0)
					{
						// Scenario rows need 20 or more cells and fill the failure named in column
						// 4. When reading the FHA sheets, a missing failure is created under the
						// function in column 6. When reading the functional tree, missing failures
						// are skipped.
						int failureIndex = db.FindSsaFailureIndex(row.values[4]);
						if (!fromFunctionalTree && failureIndex == -1)
						{
							int functionIndex = db.FindSsaFunctionIndex(row.values[6]);
							if (functionIndex != -1)
							{
								failureIndex = db.AddSsaFailure(row.values[4]);
								EventNode2 newFailure = db.GetSsaFailure(failureIndex);
								newFailure.Index = functionIndex;
							}
						}
						if (failureIndex != -1)
						{
							EventNode2 failure = db.GetSsaFailure(failureIndex);
							failure.Comment = row.values[5];
							// Texts 0 to 6 come from columns 11, 19, 12, 13, 14, 15 and 16. Texts
							// 7 and 8 are filled later from the Failure Condition sheet.
							failure.Texts[0] = row.values[11];
							failure.Texts[1] = row.values[19];
							failure.Texts[2] = row.values[12];
							failure.Texts[3] = row.values[13];
							failure.Texts[4] = row.values[14];
							failure.Texts[5] = row.values[15];
							failure.Texts[6] = row.values[16];
							string phases = row.values[9];
							List<string> phaseNames = new List<string>();
							int start = -1;
							// Splits column 9 on commas and keeps spaces: "TO,CR" gives TO and CR,
							// "TO, CR" gives "TO" and " CR", and an empty cell gives one empty
							// name. Only names that match a phase add a reference.
							for (int k = 0; k < phases.Length + 1; k++)
							{
								if (k == phases.Length || (k < phases.Length && phases.Substring(k, 1) == ","))
								{
									phaseNames.Add(phases.Substring(start + 1, k - start - 1));
									start = k;
								}
							}
							for (int p = 0; p < phaseNames.Count; p++)
							{
								int phaseIndex = db.FindSsaPhaseIndex(phaseNames[p]);
								if (phaseIndex != -1)
								{
									ComponentRef phaseRef = new ComponentRef();
									phaseRef.Index = phaseIndex;
									failure.ComponentRefs.Add(phaseRef);
								}
							}
							string conditions = row.values[17];
							List<string> conditionNames = new List<string>();
							start = -1;
							for (int k = 0; k < conditions.Length + 1; k++)
							{
								if (k == conditions.Length || (k < conditions.Length && conditions.Substring(k, 1) == ","))
								{
									conditionNames.Add(conditions.Substring(start + 1, k - start - 1));
									start = k;
								}
							}
							// Only the first condition in column 17 is used. A block of that name
							// links the failure to the RBD block, and a gate named "G1_" plus the
							// condition, checked second, overrides that link.
							if (conditionNames.Count > 0)
							{
								int blockIndex = db.FindRbdBlock(conditionNames[0]);
								if (blockIndex != -1)
								{
									failure.Attributes.IsEnabled = true;
									failure.Attributes.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
									failure.Attributes.Index = blockIndex;
									failure.Attributes.Target = FaultTreeModel.ObjectType.RBDBLOCK;
								}
								int gateIndex = db.FindGateIndex("G1_" + conditionNames[0]);
								if (gateIndex != -1)
								{
									failure.Attributes.IsEnabled = true;
									failure.Attributes.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
									failure.Attributes.Index = gateIndex;
									failure.Attributes.Target = FaultTreeModel.ObjectType.GATE;
								}
							}
							// Each scenario row adds a new effect. Its SortOrder is the index of
							// the class named in column 18 (trimmed), and the failure's first
							// column index points to it.
							int effectIndex = db.AddSsaEffect(db.GetObjectCode(FaultTreeModel.ObjectType.SSAEFFECT));
							IntervalItem effect = db.GetSsaEffect(effectIndex);
							effect.SortOrder = db.FindSsaClassificationIndex(row.values[18].Trim());
							effect.Description = row.values[10];
							failure.ColumnIndices[0] = effectIndex;
						}
					}
				}
			}
		}
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			if (ValueConverter.CompareIgnoreCase(table.TableID, "Failure Condition") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					// Matches block "column 3-column 5" and gate "G1_" plus that name. Untitled
					// blocks and undescribed gates take column 6, and linked failures get text 7
					// from column 11 (empty on shorter rows) and text 8 from column 6.
					if (row.values.Count >= 9 && row.values[0].Length > 0)
					{
						int blockIndex = db.FindRbdBlock(row.values[3] + "-" + row.values[5]);
						if (blockIndex != -1)
						{
							ComponentRecord block = db.GetRbdBlock(blockIndex);
							if (block.Title.Length == 0)
							{
								block.Title = row.values[6];
							}
							for (int m = 0; m < db.SsaFailureCount(); m++)
							{
								EventNode2 failure = db.GetSsaFailure(m);
								if (failure.Attributes.Target == FaultTreeModel.ObjectType.RBDBLOCK && failure.Attributes.Index == blockIndex)
								{
									failure.Texts[7] = row.values.Count > 11 ? row.values[11] : "";
									failure.Texts[8] = row.values[6];
									block.Footer = row.values.Count > 11 ? row.values[11] : "";
								}
							}
						}
						int gateIndex = db.FindGateIndex("G1_" + row.values[3] + "-" + row.values[5]);
						if (gateIndex != -1)
						{
							LogicGate gate = db.GetGate(gateIndex);
							if (gate.Description.Length == 0)
							{
								gate.Description = row.values[6];
							}
							for (int m = 0; m < db.SsaFailureCount(); m++)
							{
								EventNode2 failure = db.GetSsaFailure(m);
								if (failure.Attributes.Target == FaultTreeModel.ObjectType.GATE && failure.Attributes.Index == gateIndex)
								{
									failure.Texts[7] = row.values.Count > 11 ? row.values[11] : "";
									failure.Texts[8] = row.values[6];
								}
							}
						}
					}
				}
			}
		}
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			if (ValueConverter.CompareIgnoreCase(table.TableID, "FMES") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					if (row.values.Count >= 9 && row.values[0].Length > 0)
					{
						// FMES rows create FM modes named "column 2-column 4", once each, with
						// Offset parsed from column 8.
						int modeIndex = db.FindFmModeIndex(row.values[2] + "-" + row.values[4]);
						if (modeIndex == -1)
						{
							modeIndex = db.AddFmMode(row.values[2] + "-" + row.values[4]);
							FmMode mode = db.GetFmMode(modeIndex);
							mode.Label = row.values[5];
							mode.Offset = ValueConverter.ParseDouble(row.values[8]);
							mode.Remarks = row.values[6];
						}
					}
				}
			}
		}
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			if (ValueConverter.CompareIgnoreCase(table.TableID, "Equipment") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					if (row.values.Count >= 9 && row.values[0].Length > 0)
					{
						// Column 7 of an Equipment row names a parent FM block, created if missing
						// and not blank, and titled with the description of a function of the same
						// name.
						int parentLayer = db.FindFmBlockIndex(row.values[7]);
						if (parentLayer == -1 && row.values[7].Trim().Length > 0)
						{
							parentLayer = db.AddFmBlock(row.values[7]);
							ModelData parent = db.GetFmBlock(parentLayer);
							int functionIndex = db.FindSsaFunctionIndex(row.values[7]);
							if (functionIndex != -1)
							{
								parent.Title = db.GetSsaFunction(functionIndex).Comment;
							}
						}
						int layerIndex = db.FindFmBlockIndex(row.values[2] + "-" + row.values[4]);
						if (layerIndex == -1)
						{
							layerIndex = db.AddFmBlock(row.values[2] + "-" + row.values[4]);
							ModelData layer = db.GetFmBlock(layerIndex);
							layer.Title = row.values[5];
							layer.Index = parentLayer;
							// Column 8 lists mode codes, each prefixed with column 2 and "-", so
							// codes "M1,M2" under "AB" give AB-M1 and AB-M2. A mode already owned
							// by another block raises a "Repeat" message and is reassigned anyway.
							string modes = row.values[8];
							List<string> modeNames = new List<string>();
							int start = -1;
							for (int k = 0; k < modes.Length + 1; k++)
							{
								if (k == modes.Length || (k < modes.Length && modes.Substring(k, 1) == ","))
								{
									modeNames.Add(row.values[2] + "-" + modes.Substring(start + 1, k - start - 1));
									start = k;
								}
							}
							for (int n = 0; n < modeNames.Count; n++)
							{
								int wireIndex = db.FindFmModeIndex(modeNames[n]);
								if (wireIndex != -1)
								{
									FmMode mode = db.GetFmMode(wireIndex);
									if (mode.ItemIndex != -1)
									{
										MessageBox.Show("Repeat");
									}
									mode.ItemIndex = layerIndex;
								}
							}
						}
					}
				}
			}
		}
		// Modes that no Equipment row claimed are removed.
		SlotList orphans = new SlotList();
		for (int w = 0; w < db.FmModeCount(); w++)
		{
			if (db.GetFmMode(w).ItemIndex == -1)
			{
				orphans.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, db, w, -1, -1));
			}
		}
		db.CompactObjectLists(orphans);
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			if (ValueConverter.CompareIgnoreCase(table.TableID, "FailureMode") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					if (row.values.Count >= 6 && row.values[0].Length > 0)
					{
						string code = row.values[4];
						for (int w = 0; w < db.FmModeCount(); w++)
						{
							FmMode mode = db.GetFmMode(w);
							// Replaces mode codes in remarks with their text. Empty codes are
							// skipped because every string contains "" and String.Replace rejects
							// an empty old value.
							if (code.Length > 0 && mode.Remarks.Contains(code))
							{
								mode.Remarks = mode.Remarks.Replace(code, row.values[5]);
							}
						}
					}
				}
			}
		}
		// Adds each mode's Offset to its block's Baseline, and the next loop turns each Offset
		// into a percentage of it. Offsets 2 and 6 on a block whose Baseline started at 0 give 25
		// and 75.
		for (int w = 0; w < db.FmModeCount(); w++)
		{
			FmMode mode = db.GetFmMode(w);
			if (mode.ItemIndex != -1)
			{
				ModelData layer = db.GetFmBlock(mode.ItemIndex);
				layer.Baseline = layer.Baseline + mode.Offset;
			}
		}
		for (int w = 0; w < db.FmModeCount(); w++)
		{
			FmMode mode = db.GetFmMode(w);
			if (mode.ItemIndex != -1)
			{
				ModelData layer = db.GetFmBlock(mode.ItemIndex);
				if (layer.Baseline > 0.0)
				{
					mode.ModePercentage = ValueConverter.RoundToDigits(100.0 * (mode.Offset / layer.Baseline), ValueConverter.DigitPrecision.Digits6);
				}
			}
		}
		// A block named like "AB-CD" that has no parent is placed under a block named by the
		// two-character prefix AB, created if needed. Prefixes of any other length are left alone.
		for (int l = 0; l < db.FmBlockCount(); l++)
		{
			ModelData layer = db.GetFmBlock(l);
			if (layer.Name.Contains("-") && layer.Index == -1)
			{
				string[] parts = layer.Name.Split(new string[] { "-" }, StringSplitOptions.None);
				if (parts.Length > 1 && parts[0].Length == 2)
				{
					int parentIndex = db.FindFmBlockIndex(parts[0]);
					if (parentIndex == -1)
					{
						parentIndex = db.AddFmBlock(parts[0]);
					}
					layer.Index = parentIndex;
				}
			}
		}
		for (int f = 0; f < db.FailureModelCount(); f++)
		{
			RuleGroup failureModel = db.GetFailureModel(f);
			// Failure models with a Category (set from FMES diagram blocks) are bound to the FM
			// mode of that name.
			if (failureModel.Category.Length > 0)
			{
				failureModel.Bounds.IsEnabled = true;
				failureModel.Bounds.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
				failureModel.Bounds.Index = db.FindFmModeIndex(failureModel.Category);
				failureModel.Bounds.Target = FaultTreeModel.ObjectType.FMMODE;
			}
		}
		// The group name is the text after the last "_" if there is one, otherwise the text before
		// the first "-", otherwise empty. "P_Q_R" gives R and "X-Y-Z" gives X, and names with
		// neither share one empty-named group.
		for (int f = 0; f < db.FailureModelCount(); f++)
		{
			RuleGroup failureModel = db.GetFailureModel(f);
			string groupName = "";
			if (failureModel.Name.Contains("_"))
			{
				string[] parts = failureModel.Name.Split(new string[] { "_" }, StringSplitOptions.None);
				groupName = parts[parts.Length - 1];
			}
			else if (failureModel.Name.Contains("-"))
			{
				string[] parts = failureModel.Name.Split(new string[] { "-" }, StringSplitOptions.None);
				groupName = parts[0];
			}
			int groupIndex = db.FindGenericDataGroup(groupName);
			if (groupIndex == -1)
			{
				groupIndex = db.AddGenericDataGroup(groupName);
			}
			failureModel.Index = groupIndex;
		}
		// Primary events are grouped the same way, each gaining a new child entry that points to
		// its group.
		for (int e = 0; e < db.PrimaryEventCount(); e++)
		{
			EventData primaryEvent = db.GetPrimaryEvent(e);
			string groupName = "";
			if (primaryEvent.Name.Contains("_"))
			{
				string[] parts = primaryEvent.Name.Split(new string[] { "_" }, StringSplitOptions.None);
				groupName = parts[parts.Length - 1];
			}
			else if (primaryEvent.Name.Contains("-"))
			{
				string[] parts = primaryEvent.Name.Split(new string[] { "-" }, StringSplitOptions.None);
				groupName = parts[0];
			}
			int groupIndex = db.FindPrimaryEventGroup(groupName);
			if (groupIndex == -1)
			{
				groupIndex = db.AddPrimaryEventGroup(groupName);
			}
			int childIndex = primaryEvent.AddChild();
			primaryEvent.GetChild(childIndex).Index = groupIndex;
		}
		// Chains top-level RBD blocks by name prefix. The first block with a prefix creates a
		// parent named by it, and each later one is linked from the previous block of that prefix
		// and placed at X = 120·n. The arrays are indexed by parentIndex - blockCount, the offset
		// of a parent added in this loop.
		int blockCount = db.RbdBlockCount();
		int[] lastBlocks = new int[blockCount];
		int[] columnCounts = new int[blockCount];
		for (int b = 0; b < blockCount; b++)
		{
			ComponentRecord block = db.GetRbdBlock(b);
			if (block.Depth == -1)
			{
				string parentName = "";
				// Names without "-" use an empty parent name.
				if (block.Name.Contains("-"))
				{
					string[] parts = block.Name.Split(new string[] { "-" }, StringSplitOptions.None);
					parentName = parts[0];
				}
				int parentIndex = db.FindRbdBlock(parentName);
				if (parentIndex == -1)
				{
					parentIndex = db.AddRbdBlock(parentName);
					lastBlocks[parentIndex - blockCount] = b;
				}
				else
				{
					string code = db.GetObjectCode(FaultTreeModel.ObjectType.RBDCONNECTION);
					int connectionIndex = db.AddRbdConnection(code);
					SectionLayout connection = db.GetRbdConnection(connectionIndex);
					connection.Orientation = SectionLayout.Orientation2.Diagonal;
					connection.PrimaryReference.CopyFrom(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, db, lastBlocks[parentIndex - blockCount], -1, -1));
					connection.SecondaryReference.CopyFrom(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, db, b, -1, -1));
					connection.GroupId = parentIndex;
					lastBlocks[parentIndex - blockCount] = b;
					columnCounts[parentIndex - blockCount] = columnCounts[parentIndex - blockCount] + 1;
					block.StartRange.X = columnCounts[parentIndex - blockCount] * 120.0;
				}
				block.Depth = parentIndex;
			}
		}
		// Phase names are replaced by their notes (column 3 of Flight Phases).
		for (int o = 0; o < db.SsaPhaseCount(); o++)
		{
			ReportItem phase = db.GetSsaPhase(o);
			phase.name = phase.notes;
		}
		// Builds the phrase-type tree: FUNCTIONS, FAILURES and EFFECTS each get a DESCRIPTIONS
		// child, and FA-TEXT1..9 sit under FAILURES. PrimaryKeyword, AuthorName and NoteList store
		// these type names.
		int functionsGroup = db.AddSsaPhraseType("FUNCTIONS");
		db.GetSsaPhraseType(functionsGroup).Note = "Functions";
		int functionDescriptions = db.AddSsaPhraseType("FU-DESCRIPTIONS");
		db.GetSsaPhraseType(functionDescriptions).Note = "Descriptions";
		db.GetSsaPhraseType(functionDescriptions).Index = functionsGroup;
		db.PrimaryKeyword = "FU-DESCRIPTIONS";
		int failuresGroup = db.AddSsaPhraseType("FAILURES");
		db.GetSsaPhraseType(failuresGroup).Note = "Failures";
		int failureDescriptions = db.AddSsaPhraseType("FA-DESCRIPTIONS");
		db.GetSsaPhraseType(failureDescriptions).Note = "Descriptions";
		db.GetSsaPhraseType(failureDescriptions).Index = failuresGroup;
		db.AuthorName = "FA-DESCRIPTIONS";
		int effectsGroup = db.AddSsaPhraseType("EFFECTS");
		db.GetSsaPhraseType(effectsGroup).Note = "Effects";
		int effectDescriptions = db.AddSsaPhraseType("EF-DESCRIPTIONS");
		db.GetSsaPhraseType(effectDescriptions).Note = "Descriptions";
		db.GetSsaPhraseType(effectDescriptions).Index = effectsGroup;
		int[] textGroups = new int[9];
		for (int g = 0; g < 9; g++)
		{
			int textNo = g + 1;
			textGroups[g] = db.AddSsaPhraseType("FA-TEXT" + textNo.ToString());
			db.GetSsaPhraseType(textGroups[g]).Note = db.AliasList[g];
			db.GetSsaPhraseType(textGroups[g]).Index = failuresGroup;
			db.NoteList[g] = "FA-TEXT" + textNo.ToString();
		}
		// Each non-empty description becomes a phrase under its DESCRIPTIONS type, prefixed EFD-
		// for effects, FUD- for functions and FAD- for failures.
		for (int p = 0; p < db.SsaEffectCount(); p++)
		{
			IntervalItem effect = db.GetSsaEffect(p);
			if (effect.Description.Length > 0)
			{
				int textIndex = db.AddSsaPhrase("EFD-" + effect.Name);
				NodeData text = db.GetSsaPhrase(textIndex);
				text.Description = effect.Description;
				text.ParentId = effectDescriptions;
			}
		}
		for (int i = 0; i < db.SsaFunctionCount(); i++)
		{
			ModelNodeData function = db.GetSsaFunction(i);
			if (function.Comment.Length > 0)
			{
				int textIndex = db.AddSsaPhrase("FUD-" + function.ModelName);
				NodeData text = db.GetSsaPhrase(textIndex);
				text.Description = function.Comment;
				text.ParentId = functionDescriptions;
			}
		}
		for (int m = 0; m < db.SsaFailureCount(); m++)
		{
			EventNode2 failure = db.GetSsaFailure(m);
			if (failure.Comment.Length > 0)
			{
				int textIndex = db.AddSsaPhrase("FAD-" + failure.Label);
				NodeData text = db.GetSsaPhrase(textIndex);
				text.Description = failure.Comment;
				text.ParentId = failureDescriptions;
			}
			for (int g = 0; g < 9; g++)
			{
				int textNo = g + 1;
				// Failure texts become FAT-label-n phrases only if no existing phrase already has
				// that exact description, so a text repeated across failures is stored once.
				if (failure.Texts[g].Length > 0)
				{
					bool exists = false;
					for (int k = 0; k < db.SsaPhraseCount(); k++)
					{
						NodeData existing = db.GetSsaPhrase(k);
						if (existing.Description == failure.Texts[g])
						{
							exists = true;
							break;
						}
					}
					if (!exists)
					{
						int textIndex = db.AddSsaPhrase("FAT-" + failure.Label + "-" + textNo.ToString());
						NodeData text = db.GetSsaPhrase(textIndex);
						text.Description = failure.Texts[g];
						text.ParentId = textGroups[g];
					}
				}
			}
		}
		for (int t = 0; t < schema.tables.Count; t++)
		{
			ExcelSchemaTable table = schema.tables[t];
			// Analysis rows give an untitled block named in column 2 the title in column 3, or the
			// description of the system whose title equals column 9.
			if (ValueConverter.CompareIgnoreCase(table.TableID, "Analysis") == 0)
			{
				for (int r = 1; r < table.rows.Count; r++)
				{
					ExcelSchemaRow row = table.rows[r];
					if (row.values.Count >= 4 && row.values[0].Length > 0)
					{
						int blockIndex = db.FindRbdBlock(row.values[2]);
						if (blockIndex != -1)
						{
							ComponentRecord block = db.GetRbdBlock(blockIndex);
							if (block.Title.Length == 0)
							{
								block.Title = row.values[3];
								for (int s = 0; s < systems.Count; s++)
								{
									if (row.values.Count > 9 && row.values[9] == systems[s].Title)
									{
										block.Title = systems[s].Description;
									}
								}
							}
						}
					}
				}
			}
		}
		// Each root function gets an effect type named after it. SortOrder then carries that index
		// down the tree, with -1 marking functions not yet reached.
		for (int i = 0; i < db.SsaFunctionCount(); i++)
		{
			ModelNodeData function = db.GetSsaFunction(i);
			function.SortOrder = -1;
			if (function.ParentIndex == -1)
			{
				int signalIndex = db.AddSsaEffectType(function.ModelName);
				db.GetSsaEffectType(signalIndex).Description = function.Comment;
				function.SortOrder = signalIndex;
			}
		}
		bool changed;
		// Repeats until nothing changes, so a function three levels down gets its root's index
		// within three passes whatever the list order.
		do
		{
			changed = false;
			for (int i = 0; i < db.SsaFunctionCount(); i++)
			{
				ModelNodeData function = db.GetSsaFunction(i);
				if (function.SortOrder == -1 && function.ParentIndex != -1)
				{
					ModelNodeData parent = db.GetSsaFunction(function.ParentIndex);
					if (parent.SortOrder != -1)
					{
						function.SortOrder = parent.SortOrder;
						changed = true;
					}
				}
			}
		}
		while (changed);
		// Each failure's first effect is placed under the effect type of its function's root.
		for (int m = 0; m < db.SsaFailureCount(); m++)
		{
			EventNode2 failure = db.GetSsaFailure(m);
			if (failure.Index != -1)
			{
				ModelNodeData function = db.GetSsaFunction(failure.Index);
				if (function.SortOrder != -1 && failure.ColumnIndices[0] != -1)
				{
					db.GetSsaEffect(failure.ColumnIndices[0]).ParentId = function.SortOrder;
				}
			}
		}
		AnalysisHelpers.PropagateLevels(db);
	}

	/// <summary>
	/// Merges all .c files of the sources folder into win32.txt, dropping #include lines. Text
	/// substitutions move the C declarations toward C# form, and MakeWin32Static then reads the
	/// result.
	/// </summary>
	public static void ConvertCSourceHeaders()
	{
		string[] files = Directory.GetFiles("c:\\temp\\sources", "*.c");
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\sources\\win32.txt");
		for (int i = 0; i < files.Length; i++)
		{
			StreamReader streamReader = new StreamReader(files[i]);
			string line;
			while ((line = streamReader.ReadLine()) != null)
			{
				if (!line.Contains("#include") && !line.Contains("# include"))
				{
					string converted = line;
					// The order matters: long and float are renamed first so the pointer rules
					// below see "int *" and "double *". For example, "float *rate" ends as "ref
					// double rate".
					converted = converted.Replace("long", "int");
					converted = converted.Replace("float", "double");
					converted = converted.Replace("double *", "ref double ");
					converted = converted.Replace("int *", "ref int ");
					// Bare decimal points gain a zero: "1. " becomes "1.0 ", "2.," becomes "2.0,",
					// and likewise before '*', '/' and ')'.
					converted = converted.Replace(". ", ".0 ");
					converted = converted.Replace(".,", ".0,");
					converted = converted.Replace(".*", ".0*");
					converted = converted.Replace("./", ".0/");
					converted = converted.Replace(".)", ".0)");
					converted = converted.Replace("int PDBel", "static int PDBel");
					converted = converted.Replace("*rate", "rate");
					converted = converted.Replace("PDValueDef fixpv[]", "PDValue[] fixpv");
					converted = converted.Replace("PDValueDef varpv[]", "PDValue[] varpv");
					converted = converted.Replace("double piv[]", "double[] piv");
					converted = converted.Replace("int pipi[]", "int[] pipi");
					converted = converted.Replace("int fixp[]", "int[] fixp");
					converted = converted.Replace("int varp[]", "int[] varp");
					converted = converted.Replace("int pins[]", "int[] pins");
					converted = converted.Replace("char *string", "ref string message");
					converted = converted.Replace("strcpy ( string,", "message = ");
					converted = converted.Replace("(  )", "()");
					converted = converted.Replace("( )", "()");
					converted = converted.Replace("() ;", "();");
					converted = converted.Replace("( )  ;", "();");
					// Only lines that already mention message lose the space and ')' before ';',
					// so `strcpy ( string, "x" ) ;` ends as `message =  "x" ;`.
					if (converted.Contains("message"))
					{
						converted = converted.Replace(") ;", ";");
					}
					converted = converted.Replace("return NULL", "return 0");
					// Applies the same static rule as MakeWin32Static, but only to headers with an
					// empty parameter list.
					if (converted.Contains("double") && converted.Contains("()") && !converted.Contains("static") && !converted.Contains(";"))
					{
						converted = converted.Replace("double", "static double");
					}
					streamWriter.WriteLine(converted);
				}
			}
			streamReader.Close();
		}
		streamWriter.Close();
	}

	/// <summary>
	/// Connects through ADO to an ODBC data source and shows each table name from the ADOX catalog
	/// in its own message box. Any exception, including a refused logon, is reported in a "Logon
	/// failed" dialog.
	/// </summary>
	public static void ListOracleTables()
	{
		try
		{
			ADOX.Catalog catalog = new ADOX.Catalog();
			ADODB.Connection connection = new ADODB.Connection();
			connection.Open("Provider=MSDASQL;DSN=ORCL", "<user>", "<password>", -1);
			catalog.ActiveConnection = connection;
			for (int i = 0; i < catalog.Tables.Count; i++)
			{
				string tableName = catalog.Tables[i].Name;
				MessageBox.Show(tableName);
			}
		}
		catch (Exception ex)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Logon failed"), ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	/// <summary>
	/// Writes the code registry as a tab-indented outline. Each catalog name is followed by the
	/// categories whose MinIndex equals its number, then their groups and each group's items.
	/// </summary>
	public static void WritePredictionKeys()
	{
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\PredictionKey.txt");
		for (int k = 0; k < CodeRegistry.GetCatalogCount(); k++)
		{
			string catalogName = CodeRegistry.GetCatalogName((CodeRegistry.CatalogKind)k);
			streamWriter.WriteLine(catalogName);
			for (int c = 0; c < CodeRegistry.Categories.Count; c++)
			{
				ScenarioData category = CodeRegistry.Categories[c];
				if (category.MinIndex == k)
				{
					streamWriter.WriteLine("\t" + category.Name + " " + category.Notes);
					for (int g = 0; g < category.Indices.Count; g++)
					{
						ScenarioSummary group = CodeRegistry.Groups[category.Indices[g]];
						streamWriter.WriteLine("\t\t" + group.Name + " " + group.Description);
						for (int i = 0; i < group.Selections.Count; i++)
						{
							LabelPair item = CodeRegistry.Items[group.Selections[i]];
							streamWriter.WriteLine("\t\t\t" + item.Title + " " + item.Description);
						}
					}
				}
			}
		}
		streamWriter.Close();
	}

	/// <summary>
	/// Creates a workbook with one empty sheet. The Sheet entry must carry the relationship id of
	/// its worksheet part, and the Sheets element is appended to the workbook before saving.
	/// </summary>
	public static void CreateSpreadsheet()
	{
		SpreadsheetDocument document = SpreadsheetDocument.Create("c:\\temp\\test7.xlsx", SpreadsheetDocumentType.Workbook);
		WorkbookPart workbookPart = document.AddWorkbookPart();
		workbookPart.Workbook = new Workbook();
		WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
		worksheetPart.Worksheet = new Worksheet(new SheetData());
		Sheets sheets = document.WorkbookPart.Workbook.AppendChild<Sheets>(new Sheets());
		Sheet sheet = new Sheet();
		sheet.Id = document.WorkbookPart.GetIdOfPart(worksheetPart);
		sheet.SheetId = 1U;
		sheet.Name = "mySheet";
		sheets.Append(sheet);
		workbookPart.Workbook.Save();
		document.Close();
	}

	/// <summary>
	/// Times case-insensitive string lookup two ways: a Dictionary with an ignore-case comparer
	/// (building plus lookups) against a linear string.Compare scan. Both counts are prompted for,
	/// and any lookup that fails shows a message.
	/// </summary>
	public static void CompareStringLookupSpeed()
	{
		PromptForm promptForm = new PromptForm(Translator.Translate("Enter loop1:"), 100, 0, 10000000);
		if (promptForm.ShowDialog() == DialogResult.OK)
		{
			int keyCount = promptForm.ResultInt;
			promptForm = new PromptForm(Translator.Translate("Enter loop2:"), 100, 0, 10000000);
			if (promptForm.ShowDialog() == DialogResult.OK)
			{
				int lookupCount = promptForm.ResultInt;
				string[] keys = new string[keyCount];
				// The fixed seed gives the same keys on every run, and the "A" + 4i + "X" suffix
				// keeps keys distinct even if two random values print alike.
				Random random = new Random(4);
				for (int i = 0; i < keyCount; i++)
				{
					long suffix = 4 * i;
					double value = random.NextDouble();
					keys[i] = value.ToString();
					keys[i] = keys[i] + "A" + suffix.ToString() + "X";
				}
				Dictionary<string, int> lookup = new Dictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);
				string[] searches = new string[lookupCount];
				int next = 0;
				for (int i = 0; i < lookupCount; i++)
				{
					// Searches cycle through the keys in order, so 3 keys and 7 lookups use keys
					// 0, 1, 2, 0, 1, 2, 0.
					if (next >= keyCount)
					{
						next = 0;
					}
					searches[i] = keys[next];
					next++;
				}
				DateTime dictionaryStart = DateTime.Now;
				lookup.Clear();
				for (int i = 0; i < keyCount; i++)
				{
					try
					{
						// Adding a duplicate key throws ArgumentException, which is swallowed, so
						// the duplicate is skipped.
						lookup.Add(keys[i], i);
					}
					catch (ArgumentException)
					{
					}
				}
				for (int i = 0; i < lookupCount; i++)
				{
					int found = -1;
					try
					{
						found = lookup[searches[i]];
					}
					catch (KeyNotFoundException)
					{
						found = -1;
					}
					if (found == -1)
					{
						MessageBox.Show("Hello");
					}
				}
				DateTime linearStart = DateTime.Now;
				for (int i = 0; i < lookupCount; i++)
				{
					int found = -1;
					for (int k = 0; k < keyCount; k++)
					{
						if (string.Compare(searches[i], keys[k], true, CultureInfo.CurrentCulture) == 0)
						{
							found = k;
							break;
						}
					}
					if (found == -1)
					{
						MessageBox.Show("Hello");
					}
				}
				DateTime end = DateTime.Now;
				// Tick differences times 1e-7 give seconds; the dictionary time includes building
				// the dictionary.
				double dictionaryTime = 1e-07 * (linearStart.Ticks - dictionaryStart.Ticks);
				double linearTime = 1e-07 * (end.Ticks - linearStart.Ticks);
				MessageBox.Show(dictionaryTime.ToString() + "  " + linearTime.ToString());
			}
		}
	}

	/// <summary>
	/// Writes one line per table with its id, description, read-only flag and report-only flag.
	/// </summary>
	public static void WriteRwbTableDefs()
	{
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\sources\\RWBTableDefs.txt");
		for (int i = 0; i < ProjectDataManager.GetTableCount(); i++)
		{
			TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
			streamWriter.WriteLine(table.Id + "," + table.Description + ",Read Only=" + table.IsReadOnly.ToString() + ",Report Only=" + table.IsReportOnly.ToString());
		}
		streamWriter.Close();
	}

	/// <summary>
	/// Opens OneMinusExp.csv on the shared logWriter, replacing any existing file.
	/// ExportSystemStructure uses the same file, so each of the two outputs replaces the other.
	/// </summary>
	public static void OpenOneMinusExpLog()
	{
		logWriter = new StreamWriter("c:\\temp\\OneMinusExp.csv");
	}

	/// <summary>
	/// Closes the writer opened by OpenOneMinusExpLog; called first, it throws because logWriter
	/// starts out null.
	/// </summary>
	public static void CloseLog()
	{
		logWriter.Close();
	}

	/// <summary>
	/// Tabulates 100 values of x, starting at -1 and multiplied by 0.1948 per row. Each row
	/// compares 1 - exp(x), ValueConverter.OneMinusExp(x), the cubic series -x - x²/2 - x³/6 and
	/// exp(x). At x = -1 the first is 0.632120559 and the series 0.666666667, and the series' error
	/// shrinks roughly as x⁴/24 toward 0.
	/// </summary>
	public static void WriteOneMinusExpComparison()
	{
		OpenOneMinusExpLog();
		double x = -1.0;
		logWriter.WriteLine("x, Old One Minus, New One Minus, Series On eMinus, Exponential");
		for (int i = 0; i < 100; i++)
		{
			string line = "";
			double oldValue = 1.0 - Math.Exp(x);
			double newValue = ValueConverter.OneMinusExp(x);
			double seriesValue = -x - 0.5 * x * x - x * x * x / 6.0;
			double exponential = Math.Exp(x);
			line = line + x.ToString() + ",Z" + oldValue.ToString("G9") + ",Z" + newValue.ToString("G9") + ",Z" + seriesValue.ToString("G9") + "," + exponential.ToString("G9");
			logWriter.WriteLine(line);
			x *= 0.1948;
		}
		CloseLog();
	}

	/// <summary>
	/// Writes two CSV tables, one for the project's RBD pseudo gates and one for its pseudo events,
	/// naming each entry by the block or node it comes from. Any exception is shown in a dialog,
	/// and the log is closed either way.
	/// </summary>
	public static void ExportSystemStructure(FaultTreeModel project)
	{
		OpenOneMinusExpLog();
		try
		{
			logWriter.WriteLine("index,id,originIndex,modularization,modularEvent,retainSets,subGateIndex,superEvent");
			for (int l = 0; l < project.RbdPseudoGateCount(); l++)
			{
				Block lamp = project.GetRbdPseudoGate(l);
				string id = "";
				AnalysisState.EventKind kind = AnalysisState.EventKind.None;
				// Block entries use Depth as the block index, and repeat-block entries resolve to
				// the block their repeat block points at. Nodes have no event kind, so kind stays
				// None.
				if (lamp.Kind == Block.BlockKind.Block)
				{
					ComponentRecord block = project.GetRbdBlock(lamp.Depth);
					kind = block.EventType;
					id = block.Name;
				}
				else if (lamp.Kind == Block.BlockKind.RepeatBlock)
				{
					ComponentRecord block = project.GetRbdBlock(project.GetRbdRepeatBlock(lamp.Depth).ParentId);
					id = block.Name;
					kind = block.EventType;
				}
				else if (lamp.Kind == Block.BlockKind.Node)
				{
					CurveItem node = project.GetRbdNode(lamp.Depth);
					id = node.Name;
				}
				// Cells follow the header above: Depth as originIndex, then kind, Column,
				// IsCollapsed, Level and Row.
				logWriter.WriteLine(l.ToString() + "," + id + "," + lamp.Depth.ToString() + "," + kind + "," + lamp.Column.ToString() + "," + lamp.IsCollapsed.ToString() + "," + lamp.Level.ToString() + "," + lamp.Row.ToString());
			}
			logWriter.WriteLine("index,id,originIndex,modularization,modular,super,superGateIndex");
			for (int b = 0; b < project.RbdPseudoEventCount(); b++)
			{
				BlockGroup button = project.GetRbdPseudoEvent(b);
				string id = "";
				AnalysisState.EventKind kind = AnalysisState.EventKind.None;
				// Ccf entries are resolved through the repeat block at button.Index, as repeat
				// blocks are above.
				if (button.Kind == BlockGroup.BlockKind.Block)
				{
					ComponentRecord block = project.GetRbdBlock(button.Index);
					kind = block.EventType;
					id = block.Name;
				}
				else if (button.Kind == BlockGroup.BlockKind.Ccf)
				{
					ComponentRecord block = project.GetRbdBlock(project.GetRbdRepeatBlock(button.Index).ParentId);
					id = block.Name;
					kind = block.EventType;
				}
				logWriter.WriteLine(b.ToString() + "," + id + "," + button.Index.ToString() + "," + kind + "," + button.IsEnabled.ToString() + "," + button.IsSelected.ToString() + "," + button.Order.ToString());
			}
		}
		catch (Exception ex)
		{
			ExceptionReporter.ShowExceptionDialog("SS", ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		CloseLog();
	}

	/// <summary>
	/// Writes IEC architecture results for two measures, with and without common-cause factors, at
	/// two failure rates. That makes eight sections, each with 6 architectures × 4 coverage values
	/// = 24 rows.
	/// </summary>
	public static void ExportIecCsv()
	{
		StreamWriter streamWriter = new StreamWriter("c:\\temp\\IEC61508.csv");
		for (int measure = 0; measure < 2; measure++)
		{
			for (int ccf = 0; ccf < 2; ccf++)
			{
				double betaD = 0.0;
				double beta = 0.0;
				if (ccf == 1)
				{
					// With common cause on, beta 0.02 scales the undetected-failure terms and
					// betaD 0.01 the detected ones in CalculateArchitecture.
					betaD = 0.01;
					beta = 0.02;
				}
				for (int rate = 0; rate < 2; rate++)
				{
					double lambdaD = 5e-08;
					if (rate == 1)
					{
						lambdaD = 2.5e-05;
					}
					if (measure == 0)
					{
						streamWriter.WriteLine("PFD");
					}
					else
					{
						streamWriter.WriteLine("PFH");
					}
					streamWriter.WriteLine("LamdaD = " + lambdaD.ToString() + " Beta = " + beta.ToString() + " Betad = " + betaD.ToString());
					streamWriter.WriteLine("Architecture,DC,Value");
					for (int a = 0; a < 6; a++)
					{
						IECArchitecture architecture = (IECArchitecture)a;
						for (int dc = 0; dc < 4; dc++)
						{
							ReliabilityModel model = new ReliabilityModel();
							// MissionTime 100 puts the whole rate in the dangerous share, and
							// MaxValue is the detected percentage (0, 60, 90, 99). Mttr 8 serves
							// as both repair times, Duration 10 and Tau 4380 are the overhaul and
							// proof intervals, and Confidence 100 gives full proof-test coverage.
							model.MissionTime = 100.0;
							if (dc == 0)
							{
								model.MaxValue = 0.0;
							}
							else if (dc == 1)
							{
								model.MaxValue = 60.0;
							}
							else if (dc == 2)
							{
								model.MaxValue = 90.0;
							}
							else
							{
								model.MaxValue = 99.0;
							}
							model.FailureRate = lambdaD;
							model.Mttr = 8.0;
							model.Duration = 10.0;
							model.Confidence = 100.0;
							model.Tau = 4380.0;
							MinMaxRange result = CalculateArchitecture(StartupManager.GetCurrentProject(), model, architecture, beta, betaD);
							double value = 0.0;
							// PFD sections take Minimum and PFH sections take Maximum, printed to
							// two significant digits.
							if (measure == 0)
							{
								value = result.Minimum;
							}
							else
							{
								value = result.Maximum;
							}
							streamWriter.WriteLine(architecture.ToString() + "," + model.MaxValue.ToString() + "," + value.ToString("G2"));
						}
					}
				}
			}
		}
		streamWriter.Close();
	}

	/// <summary>
	/// Returns two results for one architecture: Minimum, which ExportIecCsv prints as PFD, and
	/// Maximum, printed as PFH. The rate is split into detected and undetected dangerous parts.
	/// Channel down times are rate-weighted averages of repair time and test-interval exposure, and
	/// common-cause terms scaled by beta and betaD are added.
	/// </summary>
	public static MinMaxRange CalculateArchitecture(FaultTreeModel project, ReliabilityModel model, IECArchitecture architecture, double beta, double betaD)
	{
		MinMaxRange result = new MinMaxRange();
		// MissionTime percent gives the dangerous share of FailureRate and MaxValue percent the
		// detected part of that share. With rate 5e-8, 100 and 90, lambdaDD is 4.5e-8 and lambdaDU
		// is 5e-9.
		double lambdaDD = model.FailureRate * 0.01 * model.MissionTime * 0.01 * model.MaxValue;
		double lambdaDU = model.FailureRate * 0.01 * model.MissionTime * 0.01 * (100.0 - model.MaxValue);
		double lambdaD = lambdaDU + lambdaDD;
		// Safe detected rate: the non-dangerous share times MinValue percent. Only the 1oo2D
		// branch uses it.
		double lambdaSD = model.FailureRate * 0.01 * (100.0 - model.MissionTime) * 0.01 * model.MinValue;
		double proofInterval = model.Tau;
		double overhaulInterval = model.Duration;
		double mrt = model.Mttr;
		double mttr = model.Mttr;
		double channelDownTime = 0.0;
		double coverage = 1.0;
		// A Confidence below 100 splits undetected failures: that fraction is found at proof tests
		// and the rest only at overhaul.
		if (model.Confidence < 100.0)
		{
			coverage = 0.01 * model.Confidence;
		}
		if (lambdaD != 0.0)
		{
			if (coverage == 1.0)
			{
				// With the figures above, Tau 4380 and 8-hour repairs: (5e-9 × 2198 + 4.5e-8 × 8)
				// / 5e-8 = 227, so 1oo1 gives Minimum 5e-8 × 227 ≈ 1.1e-5 and Maximum 5e-9. When
				// lambdaD is 0, every down time stays 0.
				channelDownTime = (lambdaDU * (0.5 * proofInterval + mrt) + lambdaDD * mttr) / lambdaD;
			}
			else
			{
				channelDownTime = (lambdaDU * coverage * (0.5 * proofInterval + mrt) + lambdaDU * (1.0 - coverage) * (0.5 * overhaulInterval + mrt) + lambdaDD * mttr) / lambdaD;
			}
		}
		if (architecture == IECArchitecture.A1OO1)
		{
			result.Minimum = lambdaD * channelDownTime;
			result.Maximum = lambdaDU;
		}
		else if (architecture == IECArchitecture.A1OO2)
		{
			// In the redundant branches the second down time uses a third of the test interval
			// instead of half.
			double systemDownTime = 0.0;
			if (lambdaD != 0.0)
			{
				if (coverage == 1.0)
				{
					systemDownTime = (lambdaDU * (proofInterval / 3.0 + mrt) + lambdaDD * mttr) / lambdaD;
				}
				else
				{
					systemDownTime = (lambdaDU * coverage * (proofInterval / 3.0 + mrt) + lambdaDU * (1.0 - coverage) * (overhaulInterval / 3.0 + mrt) + lambdaDD * mttr) / lambdaD;
				}
			}
			// The independent part is twice the squared non-common dangerous rate times both down
			// times. The common-cause part is betaD·lambdaDD·mttr plus beta·lambdaDU times half
			// the proof interval plus repair.
			result.Minimum = 2.0 * Math.Pow((1.0 - betaD) * lambdaDD + (1.0 - beta) * lambdaDU, 2.0) * channelDownTime * systemDownTime + betaD * lambdaDD * mttr + beta * lambdaDU * (0.5 * proofInterval + mrt);
			result.Maximum = 2.0 * ((1.0 - betaD) * lambdaDD + (1.0 - beta) * lambdaDU) * (1.0 - beta) * lambdaDU * channelDownTime + beta * lambdaDU;
		}
		else if (architecture == IECArchitecture.A1OO2D)
		{
			double diagnosedDownTime = 0.0;
			// A fixed factor used in the 1oo2D terms; it is not read from the model.
			double diagnosticCoverage = 0.98;
			if (lambdaD + lambdaSD != 0.0)
			{
				diagnosedDownTime = (lambdaDU * (0.5 * proofInterval + mrt) + (lambdaDD + lambdaSD) * mttr) / (lambdaD + lambdaSD);
			}
			double systemDownTime = proofInterval / 3.0 + mrt;
			if (coverage != 1.0)
			{
				systemDownTime = coverage * (proofInterval / 3.0 + mrt) + (1.0 - coverage) * (overhaulInterval / 3.0 + mrt);
			}
			result.Minimum = 2.0 * (1.0 - beta) * lambdaDU * ((1.0 - beta) * lambdaDU + (1.0 - betaD) * lambdaDD + lambdaSD) * diagnosedDownTime * systemDownTime + 2.0 * (1.0 - diagnosticCoverage) * lambdaDD * diagnosedDownTime + beta * lambdaDU * (0.5 * proofInterval + mrt);
			result.Maximum = 2.0 * (1.0 - beta) * lambdaDU * ((1.0 - beta) * lambdaDU + (1.0 - betaD) * lambdaDD + lambdaSD) * diagnosedDownTime + 2.0 * (1.0 - diagnosticCoverage) * lambdaDD + beta * lambdaDU;
		}
		else if (architecture == IECArchitecture.A2OO2)
		{
			// 2oo2 doubles the 1oo1 results.
			result.Minimum = 2.0 * lambdaD * channelDownTime;
			result.Maximum = 2.0 * lambdaDU;
		}
		else if (architecture == IECArchitecture.A2OO3)
		{
			double systemDownTime = 0.0;
			if (lambdaD != 0.0)
			{
				if (coverage == 1.0)
				{
					systemDownTime = (lambdaDU * (proofInterval / 3.0 + mrt) + lambdaDD * mttr) / lambdaD;
				}
				else
				{
					systemDownTime = (lambdaDU * coverage * (proofInterval / 3.0 + mrt) + lambdaDU * (1.0 - coverage) * (overhaulInterval / 3.0 + mrt) + lambdaDD * mttr) / lambdaD;
				}
			}
			// 2oo3 uses the 1oo2 form with factor 6 instead of 2.
			result.Minimum = 6.0 * Math.Pow((1.0 - betaD) * lambdaDD + (1.0 - beta) * lambdaDU, 2.0) * channelDownTime * systemDownTime + betaD * lambdaDD * mttr + beta * lambdaDU * (0.5 * proofInterval + mrt);
			result.Maximum = 6.0 * ((1.0 - betaD) * lambdaDD + (1.0 - beta) * lambdaDU) * (1.0 - beta) * lambdaDU * channelDownTime + beta * lambdaDU;
		}
		else if (architecture == IECArchitecture.A1OO3)
		{
			double systemDownTime = 0.0;
			if (lambdaD != 0.0)
			{
				if (coverage == 1.0)
				{
					systemDownTime = (lambdaDU * (proofInterval / 3.0 + mrt) + lambdaDD * mttr) / lambdaD;
				}
				else
				{
					systemDownTime = (lambdaDU * coverage * (proofInterval / 3.0 + mrt) + lambdaDU * (1.0 - coverage) * (overhaulInterval / 3.0 + mrt) + lambdaDD * mttr) / lambdaD;
				}
			}
			// 1oo3 adds a third down time over a quarter of the interval, cubes the rate term and
			// uses factor 6.
			double tripleDownTime = 0.0;
			if (lambdaD != 0.0)
			{
				if (coverage == 1.0)
				{
					tripleDownTime = (lambdaDU * (proofInterval / 4.0 + mrt) + lambdaDD * mttr) / lambdaD;
				}
				else
				{
					tripleDownTime = (lambdaDU * coverage * (proofInterval / 4.0 + mrt) + lambdaDU * (1.0 - coverage) * (overhaulInterval / 4.0 + mrt) + lambdaDD * mttr) / lambdaD;
				}
			}
			result.Minimum = 6.0 * Math.Pow((1.0 - betaD) * lambdaDD + (1.0 - beta) * lambdaDU, 3.0) * channelDownTime * systemDownTime * tripleDownTime + betaD * lambdaDD * mttr + beta * lambdaDU * (0.5 * proofInterval + mrt);
			result.Maximum = 6.0 * Math.Pow((1.0 - betaD) * lambdaDD + (1.0 - beta) * lambdaDU, 2.0) * (1.0 - beta) * lambdaDU * channelDownTime * systemDownTime + beta * lambdaDU;
		}
		result.IsSet = true;
		return result;
	}

	/// <summary>
	/// Repeatedly asks for eta, beta, gamma and t (defaults 8760, 2, 0 and 730) and shows the
	/// Numerator of IntegrateSensitivity over 0..t. Cancelling any prompt ends the loop.
	/// </summary>
	public static void PromptForReliabilityValues()
	{
		while (true)
		{
			PromptForm promptForm = new PromptForm(Translator.Translate("Enter Eta"), 8760.0, 0.0, 8.76e+07);
			if (promptForm.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			double eta = promptForm.ResultDouble;
			promptForm = new PromptForm(Translator.Translate("Enter Beta"), 2.0, 0.0, 20.0);
			if (promptForm.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			double beta = promptForm.ResultDouble;
			promptForm = new PromptForm(Translator.Translate("Enter Gamma"), 0.0, -100000.0, 100000.0);
			if (promptForm.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			double gamma = promptForm.ResultDouble;
			promptForm = new PromptForm(Translator.Translate("Enter t"), 730.0, 0.0, 8.76e+06);
			if (promptForm.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			double time = promptForm.ResultDouble;
			MarkovRate rate = ProbabilityMath.IntegrateSensitivity(eta, beta, gamma, 0.0, time);
			MessageBox.Show(rate.Numerator.ToString());
		}
	}

	/// <summary>
	/// Compares the current project with library 0. The pseudo gate counts must match, and for each
	/// pair active in both, every FalseBranch set of the project must appear among the library's
	/// sets. Pseudo gates whose State differs are then counted and reported.
	/// </summary>
	public static void CompareLibraryPseudoGates()
	{
		if (StartupManager.GetLibraryCount() == 0)
		{
			MessageBox.Show("No library");
			return;
		}
		FaultTreeModel project = StartupManager.GetCurrentProject();
		FaultTreeModel library = StartupManager.GetLibrary(0);
		if (project.PseudoGateCount() != library.PseudoGateCount())
		{
			MessageBox.Show("No of pseudo gates differs in project and library");
			return;
		}
		for (int g = 0; g < project.PseudoGateCount(); g++)
		{
			EventTreeBranch projectGate = project.GetPseudoGate(g);
			EventTreeBranch libraryGate = library.GetPseudoGate(g);
			if (projectGate.IsActive && libraryGate.IsActive)
			{
				// The name used in messages comes from the project side; other kinds leave it
				// empty.
				string name = "";
				if (projectGate.Kind == EventTreeBranch.EventKind.Gate)
				{
					name = project.GetGate(projectGate.Target).Name;
				}
				else if (projectGate.Kind == EventTreeBranch.EventKind.EtBranch)
				{
					name = project.GetEtBranch(projectGate.Target).Name;
				}
				else if (projectGate.Kind == EventTreeBranch.EventKind.Consequence)
				{
					name = project.GetConsequence(projectGate.Target).Name;
				}
				else if (projectGate.Kind == EventTreeBranch.EventKind.Ccf)
				{
					name = project.GetCcfModel(projectGate.Target).Name;
				}
				var projectSets = projectGate.FalseBranch.Entries;
				var librarySets = libraryGate.FalseBranch.Entries;
				if (projectSets.Count != librarySets.Count)
				{
					MessageBox.Show("No of expanded sets differs in project and library for " + name);
					return;
				}
				for (int s = 0; s < projectSets.Count; s++)
				{
					for (int m = 0; m < librarySets.Count; m++)
					{
						// A library set matches when it has the same size and contains every
						// project index. Order does not matter, so {3,7} matches {7,3}.
						bool matched = false;
						if (projectSets[s].Indices.Count == librarySets[m].Indices.Count)
						{
							for (int e = 0; e < projectSets[s].Indices.Count; e++)
							{
								bool found = false;
								for (int k = 0; k < librarySets[m].Indices.Count; k++)
								{
									if (projectSets[s].Indices[e] == librarySets[m].Indices[k])
									{
										found = true;
										break;
									}
								}
								if (!found)
								{
									break;
								}
								if (e == projectSets[s].Indices.Count - 1)
								{
									matched = true;
									break;
								}
							}
						}
						if (matched)
						{
							break;
						}
						// The counts are equal here, so this is the last library set; reaching it
						// without a match reports the set.
						if (m == projectSets.Count - 1)
						{
							MessageBox.Show("Sets don't match for " + name);
						}
					}
				}
			}
		}
		int differences = 0;
		for (int l = 0; l < project.PseudoGateCount(); l++)
		{
			if (project.GetPseudoGate(l).State != library.GetPseudoGate(l).State)
			{
				differences++;
			}
		}
		MessageBox.Show("Completed - No modular differences = " + differences.ToString());
	}

	/// <summary>
	/// Minimises w0/(a-4) + w1/(b-2) + w2/(c-1) subject to a + b + c = 20 on a 0.1 grid of a and b.
	/// It then shows the closed-form optimum beside the grid result, first for a and then for b.
	/// </summary>
	public static void OptimizeThreeComponentSplit()
	{
		double total = 20.0;
		double minimumA = 4.0;
		double minimumB = 2.0;
		double minimumC = 1.0;
		double[] split = new double[3];
		double[] weights = new double[3];
		weights[0] = 1.0;
		weights[1] = 2.0;
		weights[2] = 3.0;
		List<Observation> results = new List<Observation>();
		for (int i = 0; i < 200; i++)
		{
			split[0] = minimumA + 0.1 + i * 0.1;
			for (int j = 0; j < 200; j++)
			{
				split[1] = minimumB + 0.1 + j * 0.1;
				// Points that leave c at or below its minimum are skipped, because the third term
				// would then be infinite or negative.
				if (!(total - split[0] - split[1] - minimumC <= 0.0))
				{
					double cost = weights[0] / (split[0] - minimumA) + weights[1] / (split[1] - minimumB) + weights[2] / (total - split[0] - split[1] - minimumC);
					results.Add(new Observation(cost, split));
				}
			}
		}
		double bestCost = 0.0;
		int bestIndex = -1;
		for (int k = 0; k < results.Count; k++)
		{
			if (bestIndex == -1 || results[k].Value < bestCost)
			{
				bestIndex = k;
				bestCost = results[k].Value;
			}
		}
		// At the optimum, each excess over its minimum is proportional to the square root of its
		// weight. With w0 = 1 this equals 4 + 13/(1 + √2 + √3) ≈ 7.136, where 13 is 20 minus the
		// three minimums.
		double analyticA = (total + minimumA * Math.Sqrt(weights[1] * weights[0]) + minimumA * Math.Sqrt(weights[2] * weights[0]) - minimumB - minimumC) / (1.0 + Math.Sqrt(weights[1] * weights[0]) + Math.Sqrt(weights[2] * weights[0]));
		double numericA = results[bestIndex].Values[0];
		MessageBox.Show(analyticA.ToString() + " " + numericA.ToString());
		// b = 2 + 3.136·√2 ≈ 6.434.
		double analyticB = minimumB + (analyticA - minimumA) * Math.Sqrt(weights[1] / weights[0]);
		double numericB = results[bestIndex].Values[1];
		MessageBox.Show(analyticB.ToString() + " " + numericB.ToString());
	}

	/// <summary>
	/// Runs the same check for four parts summing to 10 with weights 1 to 4: a 0.05 grid over the
	/// first three parts (8 million points) against two closed forms.
	/// </summary>
	public static void OptimizeFourComponentSplit()
	{
		double total = 10.0;
		double[] split = new double[3];
		double[] weights = new double[4];
		weights[0] = 1.0;
		weights[1] = 2.0;
		weights[2] = 3.0;
		weights[3] = 4.0;
		List<Observation> results = new List<Observation>();
		for (int i = 0; i < 200; i++)
		{
			split[0] = 0.05 + i * 0.05;
			for (int j = 0; j < 200; j++)
			{
				split[1] = 0.05 + j * 0.05;
				for (int k = 0; k < 200; k++)
				{
					split[2] = 0.05 + k * 0.05;
					if (!(split[0] + split[1] + split[2] >= total))
					{
						double cost = weights[0] / split[0] + weights[1] / split[1] + weights[2] / split[2] + weights[3] / (total - split[0] - split[1] - split[2]);
						results.Add(new Observation(cost, split));
					}
				}
			}
		}
		double bestCost = 0.0;
		int bestIndex = -1;
		for (int n = 0; n < results.Count; n++)
		{
			if (bestIndex == -1 || results[n].Value < bestCost)
			{
				bestIndex = n;
				bestCost = results[n].Value;
			}
		}
		// Each part is proportional to the square root of its weight, so the first is 10/(1 + √2 +
		// √3 + 2) ≈ 1.627. For these weights the second expression equals 10(s - 2)/(s² - 4) with
		// s = 1 + √2 + √3, so both print about 1.627.
		double firstAnalytic = total / (1.0 + Math.Sqrt(weights[1] * weights[0]) + Math.Sqrt(weights[2] * weights[0]) + Math.Sqrt(weights[3] * weights[0]));
		double secondAnalytic = total * (weights[0] + Math.Sqrt(weights[0] * weights[1]) + Math.Sqrt(weights[0] * weights[2]) - Math.Sqrt(weights[0] * weights[3])) / (weights[0] + weights[1] + weights[2] + 2.0 * Math.Sqrt(weights[0] * weights[1]) + 2.0 * Math.Sqrt(weights[0] * weights[2]) + 2.0 * Math.Sqrt(weights[1] * weights[2]) - weights[3]);
		double numeric = results[bestIndex].Values[0];
		MessageBox.Show(firstAnalytic.ToString() + " " + secondAnalytic.ToString() + " " + numeric.ToString());
		// Scaling by √2 gives the second part, about 2.301.
		firstAnalytic = firstAnalytic * Math.Sqrt(weights[1] / weights[0]);
		secondAnalytic = secondAnalytic * Math.Sqrt(weights[1] / weights[0]);
		numeric = results[bestIndex].Values[1];
		MessageBox.Show(firstAnalytic.ToString() + " " + secondAnalytic.ToString() + " " + numeric.ToString());
		// Scaling by √3 gives the third part, about 2.818.
		double thirdFirstAnalytic = total / (1.0 + Math.Sqrt(weights[1] * weights[0]) + Math.Sqrt(weights[2] * weights[0]) + Math.Sqrt(weights[3] * weights[0])) * Math.Sqrt(weights[2] / weights[0]);
		double thirdSecondAnalytic = total * (weights[0] + Math.Sqrt(weights[0] * weights[1]) + Math.Sqrt(weights[0] * weights[2]) - Math.Sqrt(weights[0] * weights[3])) / (weights[0] + weights[1] + weights[2] + 2.0 * Math.Sqrt(weights[0] * weights[1]) + 2.0 * Math.Sqrt(weights[0] * weights[2]) + 2.0 * Math.Sqrt(weights[1] * weights[2]) - weights[3]) * Math.Sqrt(weights[2] / weights[0]);
		numeric = results[bestIndex].Values[2];
		MessageBox.Show(thirdFirstAnalytic.ToString() + " " + thirdSecondAnalytic.ToString() + " " + numeric.ToString());
	}

	/// <summary>
	/// Adds a locked root FM block and, for each existing block, a locked copy whose Index points
	/// back at the original. It then shifts every mode's ItemIndex by blockCount + 1 and refreshes
	/// caches, trees and charts.
	/// </summary>
	public static void CreateFunctionBlocks()
	{
		FaultTreeModel db = StartupManager.GetCurrentProject();
		int blockCount = db.FmBlockCount();
		string name = db.BuildObjectName(FaultTreeModel.ObjectType.FMBLOCK, -1);
		int rootIndex = db.AddFmBlock(name);
		ModelData root = db.GetFmBlock(rootIndex);
		root.IsLocked = true;
		root.Title = "Function for system " + db.RootDescription;
		for (int b = 0; b < blockCount; b++)
		{
			ModelData block = db.GetFmBlock(b);
			name = db.BuildObjectName(FaultTreeModel.ObjectType.FMBLOCK, b);
			int functionIndex = db.AddFmBlock(name);
			ModelData function = db.GetFmBlock(functionIndex);
			function.CopyFrom(block);
			function.Name = name;
			function.IsLocked = true;
			function.Title = "Function for block " + block.Title;
			function.Index = b;
		}
		for (int w = 0; w < db.FmModeCount(); w++)
		{
			FmMode mode = db.GetFmMode(w);
			// If blocks are appended in order, the root sits at blockCount and the copy of block b
			// at blockCount + 1 + b, so this shift moves each mode onto the copy of its old block.
			mode.ItemIndex = mode.ItemIndex + blockCount + 1;
		}
		// Caches are cleared before the FMEA structure flags are reset, contributor lists sorted
		// and views rebuilt.
		db.ClearCaches();
		FmeaFileTransfer.ResetStructureFlags(db);
		FmeaFileTransfer.SortContributorLists(db, -1);
		TreeViewBuilder.RebuildNetTree(true, true);
		TreeViewBuilder.RefreshFmecaNodeText();
		TreeViewBuilder.ResetTrees();
		ChangeNotifier.NotifyObjectTypeChanged(FaultTreeModel.ObjectType.FMBLOCK);
		ChartPlotter.UpdateChart2();
	}

	/// <summary>
	/// Solves a fixed 3×3 system by repeated elimination. Grids of size 3, 2 and 1 hold the
	/// successive reductions, the 1×1 grid yields one unknown, and the columns of the full grid are
	/// rotated before the next step.
	/// </summary>
	public static void SolveByGaussianElimination()
	{
		int size = 3;
		List<RotatingGrid> grids = new List<RotatingGrid>();
		for (int n = 3; n > 0; n--)
		{
			grids.Add(new RotatingGrid(n));
		}
		// The system is x + y + z = 6, 2y + 5z = -4, 2x + 5y - z = 27, whose solution is x = 5, y
		// = 3, z = -2.
		grids[0].Matrix[0, 0] = 1.0;
		grids[0].Matrix[0, 1] = 1.0;
		grids[0].Matrix[0, 2] = 1.0;
		grids[0].Matrix[1, 0] = 0.0;
		grids[0].Matrix[1, 1] = 2.0;
		grids[0].Matrix[1, 2] = 5.0;
		grids[0].Matrix[2, 0] = 2.0;
		grids[0].Matrix[2, 1] = 5.0;
		grids[0].Matrix[2, 2] = -1.0;
		grids[0].Vector[0] = 6.0;
		grids[0].Vector[1] = -4.0;
		grids[0].Vector[2] = 27.0;
		double[] solution = new double[size];
		for (int step = 0; step < size; step++)
		{
			for (int g = 1; g < grids.Count; g++)
			{
				RotatingGrid reduced = grids[g];
				RotatingGrid previous = grids[g - 1];
				for (int i = 0; i < reduced.Size; i++)
				{
					for (int j = 0; j < reduced.Size; j++)
					{
						// Eliminates the first unknown using row 0 as pivot, which must be
						// non-zero. Here the 2×2 grid becomes [[2,5],[3,-3]] with vector [-4,15],
						// and the 1×1 grid becomes -10.5 with 21.
						reduced.Matrix[i, j] = previous.Matrix[i + 1, j + 1] - previous.Matrix[i + 1, 0] * previous.Matrix[0, j + 1] / previous.Matrix[0, 0];
						reduced.Vector[i] = previous.Vector[i + 1] - previous.Vector[0] * previous.Matrix[i + 1, 0] / previous.Matrix[0, 0];
					}
				}
			}
			// solution is filled from the last index down, one entry per step; the first step
			// stores 21 / -10.5 = -2 in solution[2].
			solution[size - step - 1] = grids[grids.Count - 1].Vector[0] / grids[grids.Count - 1].Matrix[0, 0];
			grids[0].RotateColumnsRight();
		}
		for (int k = 0; k < size; k++)
		{
			MessageBox.Show(solution[k].ToString());
		}
	}

	/// <summary>
	/// Steps a two-component model forward in 1-unit steps for 120000 steps, using exact
	/// exponential transitions. It shows the final both-failed probability, the summed per-step
	/// averages divided by the project's Height, and the elapsed wall-clock time in milliseconds.
	/// </summary>
	public static void SimulateRepairableCycle()
	{
		DateTime startTime = DateTime.Now;
		double startSeconds = startTime.Ticks * 1e-07;
		FaultTreeModel db = StartupManager.GetCurrentProject();
		double dt = 1.0;
		double lambda1 = 1e-05;
		double lambda2 = 2e-05;
		int steps = 120000;
		int testInterval = 30000;
		double pWorking = 1.0;
		double pFailed1 = 0.0;
		double pFailed2 = 0.0;
		double qLife = 0.0;
		double qMean = 0.0;
		int sinceTest = 0;
		for (int s = 0; s < steps; s++)
		{
			double nextWorking = pWorking * Math.Exp(-(lambda1 + lambda2) * dt);
			double nextFailed1 = pWorking * (Math.Exp(-lambda2 * dt) - Math.Exp(-(lambda1 + lambda2) * dt)) + pFailed1 * Math.Exp(-lambda2 * dt);
			double nextFailed2 = pWorking * (Math.Exp(-lambda1 * dt) - Math.Exp(-(lambda1 + lambda2) * dt)) + pFailed2 * Math.Exp(-lambda1 * dt);
			double nextFailedBoth = 1.0 - nextWorking - nextFailed1 - nextFailed2;
			// These are integrals of each state probability over one step; with dt = 1 they are
			// also the step averages.
			double meanWorking = pWorking * (1.0 - Math.Exp(-(lambda1 + lambda2) * dt)) / (lambda1 + lambda2);
			double meanFailed1 = pWorking * ((1.0 - Math.Exp(-lambda2 * dt)) / lambda2 - (1.0 - Math.Exp(-(lambda1 + lambda2) * dt)) / (lambda1 + lambda2)) + pFailed1 * (1.0 - Math.Exp(-lambda2 * dt)) / lambda2;
			double meanFailed2 = pWorking * ((1.0 - Math.Exp(-lambda1 * dt)) / lambda1 - (1.0 - Math.Exp(-(lambda1 + lambda2) * dt)) / (lambda1 + lambda2)) + pFailed2 * (1.0 - Math.Exp(-lambda1 * dt)) / lambda1;
			double meanFailedBoth = 1.0 - meanWorking - meanFailed1 - meanFailed2;
			if (s == steps - 1)
			{
				qLife = nextFailedBoth;
			}
			qMean += meanFailedBoth;
			// The both-failed probability moves back to working after every step, so it never
			// carries over.
			pWorking = nextWorking + nextFailedBoth;
			pFailed1 = nextFailed1;
			pFailed2 = nextFailed2;
			sinceTest++;
			// Every 30000 steps only component 1 is restored; component 2 is not.
			if (sinceTest == testInterval)
			{
				sinceTest = 0;
				pWorking += pFailed1;
				pFailed1 = 0.0;
			}
		}
		qMean /= db.Height;
		DateTime endTime = DateTime.Now;
		double endSeconds = endTime.Ticks * 1e-07;
		double cpuTime = (endSeconds - startSeconds) * 1000.0;
		MessageBox.Show("QLife = " + qLife.ToString() + "QMean = " + qMean.ToString() + "CPU time = " + cpuTime.ToString());
	}

	/// <summary>
	/// Runs the same two-component cycle with per-step failure probabilities q1 and q2 instead of
	/// exponentials, averaging over steps rather than Height. It also shows a closed-form ratio
	/// built from probabilities at the two test intervals and one step before them.
	/// </summary>
	public static void ComputeAnalyticalModel()
	{
		DateTime startTime = DateTime.Now;
		double startSeconds = startTime.Ticks * 1e-07;
		StartupManager.GetCurrentProject();
		double dt = 1.0;
		double testInterval1 = 30000.0;
		double testInterval2 = 120000.0;
		double lambda1 = 1e-05;
		double lambda2 = 2e-05;
		int steps = 120000;
		int testSteps = 30000;
		double pWorking = 1.0;
		double pFailed1 = 0.0;
		double pFailed2 = 0.0;
		double qLife = 0.0;
		double qMean = 0.0;
		int sinceTest = 0;
		// The q values use the literal rates, which equal lambda × dt only while dt is 1.
		double q1 = ValueConverter.OneMinusExp(-1e-05);
		double q2 = ValueConverter.OneMinusExp(-2e-05);
		for (int s = 0; s < steps; s++)
		{
			double nextFailed1 = pWorking * (q1 - q1 * q2) + pFailed1 * (1.0 - q2);
			double nextFailed2 = pWorking * (q2 - q1 * q2) + pFailed2 * (1.0 - q1);
			double nextFailedBoth = pWorking * q1 * q2 + pFailed1 * q2 + pFailed2 * q1;
			double nextWorking = 1.0 - nextFailed1 - nextFailed2 - nextFailedBoth;
			double mean1 = 1.0 / dt - q1 / (lambda1 * dt);
			double mean2 = 1.0 / dt - q2 / (lambda2 * dt);
			double meanBoth = 1.0 / dt - mean1 - mean2 - (q1 + q2 - q1 * q2) / ((lambda1 + lambda2) * dt);
			double meanUnavailability = pWorking * meanBoth + pFailed1 * mean2 + pFailed2 * mean1;
			if (s == steps - 1)
			{
				qLife = nextFailedBoth;
			}
			qMean += meanUnavailability;
			pWorking = nextWorking + nextFailedBoth;
			pFailed1 = nextFailed1;
			pFailed2 = nextFailed2;
			sinceTest++;
			if (sinceTest == testSteps)
			{
				sinceTest = 0;
				pWorking += pFailed1;
				pFailed1 = 0.0;
			}
		}
		qMean /= steps;
		double before1 = ValueConverter.OneMinusExp(-lambda1 * (testInterval1 - dt));
		double before2 = ValueConverter.OneMinusExp(-lambda2 * (testInterval2 - dt));
		double at1 = ValueConverter.OneMinusExp(-lambda1 * testInterval1);
		double at2 = ValueConverter.OneMinusExp(-lambda2 * testInterval2);
		// The ratio is (at1·at2 - before1·before2)/(1 - before1·before2), where each "before"
		// value is taken one step short of its interval.
		double ratio = (at1 * at2 - before1 * before2) / (1.0 - before1 * before2);
		MessageBox.Show(ratio.ToString());
		DateTime endTime = DateTime.Now;
		double endSeconds = endTime.Ticks * 1e-07;
		double cpuTime = (endSeconds - startSeconds) * 1000.0;
		MessageBox.Show("QLife = " + qLife.ToString() + "QMean = " + qMean.ToString() + "CPU time = " + cpuTime.ToString());
	}

	/// <summary>
	/// Shows the last access and last write times of the Enterprise folder, then one message per
	/// access rule, explicit and inherited, with identities given as account names.
	/// </summary>
	public static void ShowDirectoryAccessRules()
	{
		DirectoryInfo directory = new DirectoryInfo("c:\\temp\\Enterprise");
		MessageBox.Show("Last access time:" + directory.LastAccessTime.ToString());
		MessageBox.Show("Last write time:" + directory.LastWriteTime.ToString());
		DirectorySecurity security = directory.GetAccessControl();
		AuthorizationRuleCollection rules = security.GetAccessRules(true, true, typeof(NTAccount));
		for (int i = 0; i < rules.Count; i++)
		{
			FileSystemAccessRule rule = (FileSystemAccessRule)rules[i];
			MessageBox.Show(rule.IdentityReference.ToString() + " " + rule.FileSystemRights.ToString() + " " + rule.AccessControlType.ToString());
		}
	}


}
