/*
 * Scans the C# source text of a fixed list of model classes and their interface and form files,
 * then writes CSV reports on the public fields it finds: whether each is set from a source object
 * in a Set method, whether it is read or written by interface code, and how often forms assign it.
 * Run fills the static objects and tables lists in a fixed order, because marking fields and
 * counting form uses both need those lists. The three CSV writers only read the lists and are not
 * called by Run, so they must run after it. BuildMarkovChain and its helpers work on the current
 * project instead: they build one Markov state for every failed/working combination of up to 32
 * components, held as bits of a uint.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

class SourceSchemaScanner
{
   /// <summary>
   /// Folder that every source, interface and form file is read from, set by Run before any scan.
   /// </summary>
   static string sourcesDirectory;
   /// <summary>
   /// Folder the CSV writers create their files in.
   /// </summary>
   static string outputDirectory;
   /// <summary>
   /// Objects registered by RegisterObjects; ReadObjectFields fills their Fields, and the later
   /// passes set flags and counts on those same FieldInfo entries.
   /// </summary>
   static List<SourceObject> objects = new List<SourceObject>();
   /// <summary>
   /// One entry per project table, filled by LoadInterfaceTables and read by
   /// MarkInterfaceUsedFields and the table and type writers.
   /// </summary>
   static List<InterfaceTable> tables = new List<InterfaceTable>();

   public static void Run()
   {
      outputDirectory = "C:\\Visual Studio 2005\\ReliabilityWorkbench\\ReliabilityWorkbench\\QA";
      sourcesDirectory = "C:\\Visual Studio 2005\\ReliabilityWorkbench\\ReliabilityWorkbench\\QA\\Sources";
      // Order matters: fields must exist before MarkInterfaceUsedFields and CountFormFieldUses can
      // flag or count them, and tables must be loaded before MarkInterfaceUsedFields compares
      // columns.
      RegisterObjects();
      ReadObjectFields();
      LoadInterfaceTables();
      MarkInterfaceUsedFields();
      CountFormFieldUses();
   }

   public static void RegisterObjects()
   {
      // Each name is used three ways: as Name.cs for the class file, as NameForm.cs for the form
      // file, and with an appended S to match a table name.
      objects.Add(new SourceObject("AllocationBlock"));
      objects.Add(new SourceObject("CCFModel"));
      objects.Add(new SourceObject("CCFModelGroup"));
      objects.Add(new SourceObject("Consequence"));
      objects.Add(new SourceObject("ETBranch"));
      objects.Add(new SourceObject("ETColumnHeader"));
      objects.Add(new SourceObject("ETLabel"));
      objects.Add(new SourceObject("FMApport"));
      objects.Add(new SourceObject("FMBlock"));
      objects.Add(new SourceObject("FMMode"));
      objects.Add(new SourceObject("FMPhrase"));
      objects.Add(new SourceObject("FMSeverity"));
      objects.Add(new SourceObject("FTLabel"));
      objects.Add(new SourceObject("Gate"));
      objects.Add(new SourceObject("GenericDataGroup"));
      objects.Add(new SourceObject("FailureModel"));
      objects.Add(new SourceObject("GenericParameter"));
      objects.Add(new SourceObject("GrowthSet"));
      objects.Add(new SourceObject("GrowthSetType"));
      objects.Add(new SourceObject("LibraryBitmap"));
      objects.Add(new SourceObject("LibraryBitmapType"));
      objects.Add(new SourceObject("MarkovModel"));
      objects.Add(new SourceObject("MarkovModelGroup"));
      objects.Add(new SourceObject("PDBlock"));
      objects.Add(new SourceObject("PDDerating"));
      objects.Add(new SourceObject("PDTask"));
      objects.Add(new SourceObject("PrimaryEvent"));
      objects.Add(new SourceObject("PrimaryEventGroup"));
      objects.Add(new SourceObject("Project"));
      objects.Add(new SourceObject("PseudoEvent"));
      objects.Add(new SourceObject("PseudoGate"));
      objects.Add(new SourceObject("PseudoModel"));
      objects.Add(new SourceObject("RBDBlock"));
      objects.Add(new SourceObject("RBDConnection"));
      objects.Add(new SourceObject("RBDLabel"));
      objects.Add(new SourceObject("RBDNode"));
      objects.Add(new SourceObject("RBDPseudoEvent"));
      objects.Add(new SourceObject("RBDPseudoGate"));
      objects.Add(new SourceObject("RBDRepeatBlock"));
      objects.Add(new SourceObject("WeibullSet"));
      objects.Add(new SourceObject("WeibullSetType"));
   }

   public static void ReadObjectFields()
   {
      for (int i = 0; i < objects.Count; i++)
      {
         SourceObject listItem = objects[i];
         // StreamReader throws if Name.cs is missing, which stops the whole scan; the form pass
         // checks File.Exists instead.
         string fileName = sourcesDirectory + "\\" + objects[i].FileName;
         System.IO.StreamReader sr = new System.IO.StreamReader(fileName);
         string line = "";
         // goon is true between the line holding "class Name" and the constructor line "public
         // Name(", so public declarations in that span are taken as fields.
         bool goon = false;
         // goonSet is true from the Set signature until the next line that contains "public",
         // which approximates the body of Set.
         bool goonSet = false;
         while ((line = sr.ReadLine()) != null)
         {
            if (line.Contains("class " + listItem.Name))
                goon = true;
            if (line.Contains("public " + listItem.Name + "("))
                goon = false;
            // PDBlock has its copying done in SetBase rather than Set, so it alone is matched on
            // that signature.
            if ((line.Contains("void Set(") && listItem.Name != "PDBlock") || (line.Contains("void SetBase(") && listItem.Name == "PDBlock"))
            {
               goonSet = true;
            }
            else if (line.Contains("public"))
            {
               if (goonSet)
                  goonSet = false;
            }
            // Enum declarations are excluded so that lines such as public enum members are not
            // read as fields.
            if (goon && !line.Contains("enum") && line.Contains("public") && line.Contains(";"))
            {
               // The name is the last word and the type the one before it; for "public double
               // Rate;" the words are public, double, Rate, giving field Rate of type double.
               List<string> words = SplitWords(line);
               if (words.Count > 1)
                   listItem.Fields.Add(new FieldInfo(words[words.Count - 1], words[words.Count - 2]));
            }

            // Inside Set, any non-public line mentioning "source." marks each known field whose
            // name occurs anywhere in that line, by plain substring match.
            if (goonSet)
            {
               for (int variable=0; variable<listItem.Fields.Count; variable++)
               {
                  if (!line.Contains("public") && line.Contains("source."))
                  {
                     if(line.Contains(listItem.Fields[variable].FieldName))
                        listItem.Fields[variable].IsSourced = true;
                  }
               }
            }
         }
         sr.Close();
      }
   }

   public static void CountFormFieldUses()
   {
      for (int i = 0; i < objects.Count; i++)
      {
         SourceObject listItem = objects[i];
         // Form files are optional; an object without NameForm.cs keeps a FormUsageCount of zero
         // for every field.
         string formFile = sourcesDirectory + "\\" + listItem.Name + "Form.cs";
         if (System.IO.File.Exists(formFile))
         {
            System.IO.StreamReader sr = new System.IO.StreamReader(formFile);
            string line = "";
            while ((line = sr.ReadLine()) != null)
            {
               for (int j = 0; j < listItem.Fields.Count; j++)
               {
                  // A line counts once per field when it contains both the field name and an "="
                  // sign, so comparisons with == are counted as well as assignments.
                  if (line.Contains(listItem.Fields[j].FieldName) && line.Contains("="))
                     listItem.Fields[j].FormUsageCount++;
               }
            }
            sr.Close();
         }

         // Project fields are also counted in every file whose path contains "PlotForm", added to
         // the counts from ProjectForm.cs.
         if (listItem.Name == "Project")
         {
            string[] stringArray = System.IO.Directory.GetFiles(sourcesDirectory);
            for (int i2 = 0; i2 < stringArray.Length; i2++)
            {
               if (stringArray[i2].Contains("PlotForm"))
               {
                  System.IO.StreamReader sr = new System.IO.StreamReader(stringArray[i2]);
                  string line = "";
                  while ((line = sr.ReadLine()) != null)
                  {
                     for (int j = 0; j < listItem.Fields.Count; j++)
                     {
                        if (line.Contains(listItem.Fields[j].FieldName) && line.Contains("="))
                           listItem.Fields[j].FormUsageCount++;
                     }
                  }
                  sr.Close();
               }
            }
         }
      }
   }

   /// <summary>
   /// Splits on spaces and tabs only and drops every ';' character, so "   public int Count;" gives
   /// public, int, Count; an empty or all-blank line gives an empty list.
   /// </summary>
   public static List<string> SplitWords(string text)
   {
      List<string> words = new List<string>();
      string word = "";
      for (int i = 0; i < text.Length; i++)
      {
         if (text.Substring(i, 1) != "\t" && text.Substring(i, 1) != " ")
         {
            if (text.Substring(i, 1) != ";")
               word += text.Substring(i, 1);
         }
         else
         {
            if (word.Length > 0)
            {
               words.Add(word);
               word = "";
            }
         }
      }
      if (word.Length > 0)
         words.Add(word);

      return words;
   }

   /// <summary>
   /// Returns the text before the first '.', after removing a leading "(int)" cast:
   /// "(int)block.Kind" gives "block". Returns an empty string when there is no '.' at index 1 or
   /// later, which callers treat as no object reference.
   /// </summary>
   public static string GetFirstSegment(string text)
   {
      string result = text;
      // The length must exceed 5, so the bare text "(int)" is kept whole.
      if (text.Length > 5 && text.Substring(0, 5) == "(int)")
         result = text.Substring(5);

      int i = 1;
      for (; i < result.Length; i++)
      {
         if (result.Substring(i, 1) == ".")
            break;
      }
      if (i >= result.Length)
         return "";

      return result.Substring(0,i);
   }

   /// <summary>
   /// Returns the text after the last '.' found between index 1 and the second-to-last character:
   /// "a.b.Rate" gives "Rate". A trailing dot and a dot at index 0 are ignored, and text shorter
   /// than three characters gives an empty string.
   /// </summary>
   public static string GetLastSegment(string text)
   {
      int i = text.Length - 2;
      for (; i >= 1; i--)
      {
         if (text.Substring(i, 1) == ".")
            break;
      }
      if (i < 1)
         return "";

      return text.Substring(i + 1);
   }

   /// <summary>
   /// Builds one InterfaceTable per project table, tied to an object by name, then counts how
   /// interface files read and write each object's fields through the interfaceValue.s, .i, .d and
   /// .b members.
   /// </summary>
   public static void LoadInterfaceTables()
   {
      int tableCount = ProjectDataManager.GetTableCount();
      for (int i = 0; i < tableCount; i++)
      {
         // The loop index is cast to TableKind, so this relies on table kinds being numbered from
         // 0 up to the table count.
         TableDefinition project = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
         InterfaceTable tmpTable = new InterfaceTable(project.Name);

         for (int j = 0; j < objects.Count; j++)
         {
             // Tables are matched by regular plural: Gate gives GATES. If no object matches,
             // ObjectName stays empty and no field reference can later be assigned to that table.
             string pluralName = objects[j].Name.ToUpper() + "S";
             if (pluralName == project.Name.ToUpper())
             {
                 tmpTable.ObjectName = objects[j].Name;
             }
         }
         // ETBranch and FMSeverity have irregular plurals that the S rule cannot match, so they
         // are set by hand.
         if (project.Name.ToUpper() == "ETBRANCHES")
         {
             tmpTable.ObjectName = "ETBranch";
         }
         if (project.Name.ToUpper() == "FMSEVERITIES")
             tmpTable.ObjectName = "FMSeverity";
         // Every table whose name contains PROJECT maps to Project, so several tables can share
         // that object.
         if (project.Name.ToUpper().Contains("PROJECT"))
            tmpTable.ObjectName = "Project";

         tables.Add(tmpTable);
      }

      string[] stringArray = System.IO.Directory.GetFiles(sourcesDirectory);
      for (int i = 0; i < stringArray.Length; i++)
      {
         if (stringArray[i].Contains("Interface"))
         {
            System.IO.StreamReader sr = new System.IO.StreamReader(stringArray[i]);
            string line = "";
            int lineCount = 0;
            while ((line = sr.ReadLine()) != null)
            {
               lineCount++;
               // Read form: a line such as if (n == "Rate") interfaceValue.d = gate.Rate; copies
               // the field into interfaceValue, and the field reference is the last word.
               if (line.Contains("if ("))
               {
                  if (line.Contains("interfaceValue.s =") || line.Contains("interfaceValue.i =") || line.Contains("interfaceValue.d =") || line.Contains("interfaceValue.b ="))
                  {
                     List<string> words = SplitWords(line);
                     string fieldRef = words[words.Count - 1];
                     // The object prefix is compared case-insensitively with ObjectName, so a
                     // lower-case variable such as gate matches the object Gate.
                     string objectName = GetFirstSegment(fieldRef);
                     string fieldName = GetLastSegment(fieldRef);
                     if (objectName.Length > 0)
                     {
                        for (int j = 0; j < tables.Count; j++)
                        {
                           if (tables[j].ObjectName.ToUpper() == objectName.ToUpper())
                           {
                              // Each matched table records the field with the type of the
                              // interfaceValue member used; a line naming several members records
                              // one usage per member.
                              if (line.Contains("interfaceValue.s ="))
                                 InterfaceTable.AddColumnUsage(tables[j], fieldName, "string", true);
                              if (line.Contains("interfaceValue.i ="))
                                 InterfaceTable.AddColumnUsage(tables[j], fieldName, "int", true);
                              if (line.Contains("interfaceValue.d ="))
                                 InterfaceTable.AddColumnUsage(tables[j], fieldName, "double", true);
                              if (line.Contains("interfaceValue.b ="))
                                 InterfaceTable.AddColumnUsage(tables[j], fieldName, "bool", true);
                           }
                        }
                     }
                     // The check is repeated here because continue skips the one at the end of the
                     // loop; reading a file stops after 5,000,000 lines.
                     if (lineCount > 5000000)
                        break;
                     // continue keeps a line that was counted as a read from also being counted as
                     // a write below.
                     continue;
                  }
               }
               if (line.Contains("if ("))
               {
                  // Write form: a line such as if (n == "Rate") gate.Rate = interfaceValue.d; sets
                  // the field, which is the third word from the end, before "=" and the
                  // interfaceValue word. The ")interfaceValue.i" pattern covers casts such as
                  // (Kind)interfaceValue.i.
                  if (line.Contains("= interfaceValue.s") || line.Contains(")interfaceValue.i") || line.Contains("= interfaceValue.i") || line.Contains("= interfaceValue.d") || line.Contains("= (float)interfaceValue.d") || line.Contains("= interfaceValue.b"))
                  {
                     List<string> words = SplitWords(line);
                     // Fewer than four words cannot hold the field reference, "=", the value and a
                     // preceding word.
                     if (words.Count > 3)
                     {
                        string fieldRef = words[words.Count - 3];
                        string objectName = GetFirstSegment(fieldRef);
                        string fieldName = GetLastSegment(fieldRef);
                        if (objectName.Length > 0)
                        {
                           for (int j = 0; j < tables.Count; j++)
                           {
                              if (tables[j].ObjectName.ToUpper() == objectName.ToUpper())
                              {
                                 if (line.Contains("= interfaceValue.s"))
                                    InterfaceTable.AddColumnUsage(tables[j], fieldName, "string", false);
                                 if (line.Contains("= interfaceValue.i") || line.Contains(")interfaceValue.i"))
                                    InterfaceTable.AddColumnUsage(tables[j], fieldName, "int", false);
                                 if (line.Contains("= interfaceValue.d") || line.Contains("= (float)interfaceValue.d"))
                                    InterfaceTable.AddColumnUsage(tables[j], fieldName, "double", false);
                                 if (line.Contains("= interfaceValue.b"))
                                    InterfaceTable.AddColumnUsage(tables[j], fieldName, "bool", false);
                              }
                           }
                        }
                     }
                  }
               }
               if (lineCount > 5000000)
                  break;
            }
            sr.Close();
         }
      }
   }

   /// <summary>
   /// Flags a field when the first table tied to its object has a column of the same name, ignoring
   /// case; with several Project tables only the first is consulted.
   /// </summary>
   public static void MarkInterfaceUsedFields()
   {
      for (int i = 0; i < objects.Count; i++)
      {
         SourceObject listItem = objects[i];
         InterfaceTable tmpTable = null;
         for (int j = 0; j < tables.Count; j++)
         {
            if (tables[j].ObjectName.ToUpper() == listItem.Name.ToUpper())
            {
               tmpTable = tables[j];
               break;
            }
         }
         if (tmpTable != null)
         {
            for (int j = 0; j < listItem.Fields.Count; j++)
            {
               for (int k = 0; k < tmpTable.Columns.Count; k++)
               {
                  if (tmpTable.Columns[k].ColumnName.ToUpper() == listItem.Fields[j].FieldName.ToUpper())
                  {
                     listItem.Fields[j].IsInterfaceUsed = true;
                  }
               }
            }
         }
      }
   }

   /// <summary>
   /// Writes object, column, column type and field type for each interface column whose recorded
   /// type differs from the declared field type, such as a double column over a float field; names
   /// must match exactly here, unlike in MarkInterfaceUsedFields.
   /// </summary>
   public static void WriteTypesCsv()
   {
      string fileName = outputDirectory + "\\Types.csv";
      // StreamWriter with a path replaces any existing file.
      System.IO.StreamWriter sr = new System.IO.StreamWriter(fileName);
      for (int i = 0; i < tables.Count; i++)
      {
         for (int j = 0; j < tables[i].Columns.Count; j++)
         {
            string columnName = tables[i].Columns[j].ColumnName;
            for (int k = 0; k < objects.Count; k++)
            {
               if (objects[k].Name.ToUpper() == tables[i].ObjectName.ToUpper())
               {
                  for (int l = 0; l < objects[k].Fields.Count; l++)
                  {
                     if (columnName == objects[k].Fields[l].FieldName)
                     {
                        if (tables[i].Columns[j].ColumnType != objects[k].Fields[l].TypeName)
                        {
                            sr.WriteLine(objects[k].Name + "," + columnName + "," + tables[i].Columns[j].ColumnType + "," + objects[k].Fields[l].TypeName);
                        }
                     }
                  }
               }
            }
         }
      }
      sr.Close();
   }

   /// <summary>
   /// Writes one row per field: object, field, type, IsSourced, IsInterfaceUsed and FormUsageCount,
   /// with the booleans written as True or False.
   /// </summary>
   public static void WriteObjectsCsv(bool filter)
   {
      string fileName = outputDirectory + "\\Objects.csv";
      System.IO.StreamWriter sr = new System.IO.StreamWriter(fileName);
      for (int i = 0; i < objects.Count; i++)
      {
         SourceObject listItem = objects[i];
         // The "No fields" line is written whether or not filter is set.
         if (listItem.Fields.Count == 0)
            sr.WriteLine("No fields for object " + listItem.Name);
         for (int j = 0; j < listItem.Fields.Count; j++)
         {
            string line = listItem.Name + "," + listItem.Fields[j].FieldName + "," + listItem.Fields[j].TypeName + "," + listItem.Fields[j].IsSourced + "," + listItem.Fields[j].IsInterfaceUsed + "," + listItem.Fields[j].FormUsageCount;
            // With filter, fields whose names contain TMP, CLIPBOARD or LEVEL in any case are left
            // out.
            if (filter && (listItem.Fields[j].FieldName.ToUpper().Contains("TMP") || listItem.Fields[j].FieldName.ToUpper().Contains("CLIPBOARD") || listItem.Fields[j].FieldName.ToUpper().Contains("LEVEL")))
                continue;
            // With filter, fields that are sourced, interface-used and assigned at least twice in
            // forms are also left out, so only fields lacking one of these remain.
            if (filter && listItem.Fields[j].IsSourced && listItem.Fields[j].IsInterfaceUsed && listItem.Fields[j].FormUsageCount >= 2)
            {
                continue;
            }
            sr.WriteLine(line);
         }
      }
      sr.Close();
   }

   /// <summary>
   /// Writes one row per column: table, object, column, type, read count and write count; with
   /// filter, columns read exactly once and written exactly once are left out.
   /// </summary>
   public static void WriteInterfaceTablesCsv(bool filter)
   {
      string fileName = outputDirectory + "\\InterfaceTables.csv";
      System.IO.StreamWriter sr = new System.IO.StreamWriter(fileName);
      for (int i = 0; i < tables.Count; i++)
      {
         InterfaceTable listItem = tables[i];
         if (listItem.Columns.Count == 0)
            sr.WriteLine("No fields for table " + listItem.TableName + "   Object " + listItem.ObjectName);
         for (int j = 0; j < listItem.Columns.Count; j++)
         {
            string line = listItem.TableName + "," + listItem.ObjectName + "," + listItem.Columns[j].ColumnName + "," + listItem.Columns[j].ColumnType + "," + listItem.Columns[j].ReadCount + "," + listItem.Columns[j].WriteCount;
            if (filter  && listItem.Columns[j].ReadCount == 1 && listItem.Columns[j].WriteCount == 1)
               continue;
            sr.WriteLine(line);
         }
      }
      sr.Close();
   }

   /// <summary>
   /// Builds a new Markov model from the fault-tree events in group: one state per combination of
   /// component states, a failure-rate and a repair-rate parameter per component, and transitions
   /// between states that differ in one component.
   /// </summary>
   public static void BuildMarkovChain(ElementGroup group)
   {
      FaultTreeModel mainSet = StartupManager.GetCurrentProject();
      // Components are the distinct OwnerIndex values of Event-kind pseudo events, in first-seen
      // order; position f in this list is bit f of every state.
      List<int> components = new List<int>();
      for (int i = 0; i < group.Entries.Count; i++)
      {
         for (int j = 0; j < group.Entries[i].Indices.Count; j++)
         {
            FaultTreeNode componentSet = mainSet.GetPseudoEvent(group.Entries[i].Indices[j]);
            if (componentSet.Kind == FaultTreeNode.NodeKind.Event)
            {
               int k = 0;
               for (; k < components.Count; k++)
               {
                  if (components[k] == componentSet.OwnerIndex)
                     break;
               }
               if (k == components.Count)
                  components.Add(componentSet.OwnerIndex);
            }
         }
      }
      // States are held as uint bit patterns, so more than 32 components cannot be represented;
      // with none there is nothing to model, and no model is added in either case.
      if (components.Count == 0 || components.Count > 32)
      {
         return;
      }

      int markovIdx = mainSet.AddMarkovModel(mainSet.GetObjectCode(FaultTreeModel.ObjectType.MARKOVMODEL));
      MarkovModel modelSet = mainSet.GetMarkovModel(markovIdx);
      // i2 becomes 2 to the power of the component count, giving 8 states for 3 components.
      int i2 = 1;
      int j2 = 0;
      for (j2 = 0; j2 < components.Count; j2++)
      {
         i2 *= 2;
      }
      // State index k stands for bit pattern k, so state 0 has no bits set and is the only state
      // given initial probability 1.0.
      uint[] array = new uint[i2];
      int j3 = 0;
      for (j3 = 0; j3 < i2; j3++)
      {
         array[j3] = (uint)j3;
      }
      // columnCounts has one slot per possible set-bit count, 0 through n, and tracks how many
      // states have been placed in each row.
      int[] columnCounts = new int[components.Count + 1];
      for (int k = 0; k < i2; k++)
      {
         int stateIdx = modelSet.AddState();
         Box state = modelSet.GetState(stateIdx);
         if (k == 0)
            state.InitialProbability = 1.0;
         state.Name = BuildStateName(array[k], components);
         int bitCount = CountSetBits(array[k], components);
         // A state is marked failed when its pattern matches one of the group's entries.
         state.IsFailed = IsStateAllowed(array[k], components, group);
         // Rows follow the number of set bits and columns follow arrival order within a row: for 2
         // components, state 0 sits in row 0, states 1 and 2 in row 1 at columns 0 and 1, and
         // state 3 in row 2.
         state.Position.X = 2.0 * state.Width * columnCounts[bitCount];
         state.Position.Y = 2.0 * state.Height * bitCount;
         columnCounts[bitCount]++;
      }
      int f = 0;
      // Failure-rate parameters l1..ln are added first, so the parameter index for component f is
      // f; the repair parameters below follow at n+f.
      for (f = 0; f < components.Count; f++)
      {
         int paramIdx = modelSet.AddParameter();
         Placement2 parameter = modelSet.GetParameter(paramIdx);
         int number = f + 1;
         EventData componentSet2 = mainSet.GetPrimaryEvent(components[f]);
         parameter.Name = "l" + number;
         parameter.Caption = componentSet2.Name + " failure rate";
         // A rate is copied only from a linked failure model of Rate kind; otherwise X keeps
         // whatever value AddParameter gave it.
         if (componentSet2.LinkMode == AnalysisState.LinkKind.FailureModel && componentSet2.ParentIndex != -1)
         {
            RuleGroup distributionSet = mainSet.GetFailureModel(componentSet2.ParentIndex);
            if (distributionSet.Settings.Kind == ReliabilityModel.ModelType.Rate)
            {
               parameter.X = distributionSet.Settings.FailureRate;
            }
         }
      }
      int m = 0;
      for (m = 0; m < components.Count; m++)
      {
         int paramIdx = modelSet.AddParameter();
         Placement2 parameter = modelSet.GetParameter(paramIdx);
         int number = m + 1;
         EventData componentSet2 = mainSet.GetPrimaryEvent(components[m]);
         parameter.Name = "m" + number;
         parameter.Caption = componentSet2.Name + " repair rate";
         if (componentSet2.LinkMode == AnalysisState.LinkKind.FailureModel && componentSet2.ParentIndex != -1)
         {
            RuleGroup distributionSet = mainSet.GetFailureModel(componentSet2.ParentIndex);
            if (distributionSet.Settings.Kind == ReliabilityModel.ModelType.Rate)
            {
               parameter.X = distributionSet.Settings.RepairRate;
            }
         }
      }
      // For each state and component, a clear bit with a nonzero failure rate links the state to
      // the one with that bit set, and a set bit with a nonzero repair rate links it to the one
      // with the bit cleared. A zero rate adds no transition.
      uint one = 1u;
      for (int k = 0; k < i2; k++)
      {
         for (int l = 0; l < components.Count; l++)
         {
            uint bit = one << l;
            uint current = array[k] & bit;
            if (current == 0u && modelSet.GetParameter(l).X != 0.0)
            {
               uint target = array[k] | bit;
               int transitionIdx = modelSet.AddTransition();
               SimulationSettings transition = modelSet.GetTransition(transitionIdx);
               // State indices are used as bit patterns here, matching the order in which the
               // states were added above.
               transition.EndIndex = k;
               transition.SourceIndex = (int)target;
               transition.IsVisible = true;
               // GroupIndex holds the parameter index: l for a failure rate, n+l for a repair
               // rate.
               transition.GroupIndex = l;
            }
            else if (current != 0u && modelSet.GetParameter(components.Count + l).X != 0.0)
            {
               uint target = array[k] & ~bit;
               int transitionIdx = modelSet.AddTransition();
               SimulationSettings transition = modelSet.GetTransition(transitionIdx);
               transition.EndIndex = k;
               transition.SourceIndex = (int)target;
               transition.IsVisible = true;
               transition.GroupIndex = components.Count + l;
            }
         }
      }
      // The diagram, tree view, change notification, chart and menus are refreshed so the new
      // model appears.
      DiagramRenderer.RefreshDiagram();
      TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, mainSet, markovIdx, -1, -1));
      ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.MARKOVMODEL);
      ChartPlotter.UpdateChart2();
      DiagramRenderer.ParentForm.UpdateMenus();
   }

   /// <summary>
   /// Joins the component names in bit order, using the project's Category2 as the separator or "."
   /// when it is empty, and prefixes "-" to each component whose bit is clear: with components A
   /// and B, state 1 gives "A.-B".
   /// </summary>
   public static string BuildStateName(uint state, List<int> components)
   {
      FaultTreeModel mainSet = StartupManager.GetCurrentProject();
      string text = "";
      string text2 = ".";
      if (mainSet.Category2.Length > 0)
      {
         text2 = mainSet.Category2;
      }
      uint mask = 1u;
      for (int i = 0; i < components.Count; i++)
      {
         if (i > 0)
         {
            text += text2;
         }
         EventData component = mainSet.GetPrimaryEvent(components[i]);
         uint mask2 = mask << i;
         if ((state & mask2) == 0u)
         {
            text += "-";
         }
         text += component.Name;
      }
      return text;
   }

   /// <summary>
   /// Counts the set bits among the low n bits only: state 5 (binary 101) with 3 components gives
   /// 2.
   /// </summary>
   public static int CountSetBits(uint state, List<int> components)
   {
      uint one = 1u;
      int count = 0;
      for (int i = 0; i < components.Count; i++)
      {
         uint bit = one << i;
         if ((state & bit) != 0u)
         {
            count++;
         }
      }
      return count;
   }

   /// <summary>
   /// Returns true when some group entry has every Event-kind node agree with the state: a Failure
   /// outcome needs its component's bit set and a Success outcome needs it clear. An entry with no
   /// Event nodes matches at once, and an empty group gives false.
   /// </summary>
   public static bool IsStateAllowed(uint state, List<int> components, ElementGroup group)
   {
      FaultTreeModel mainSet = StartupManager.GetCurrentProject();
      uint one = 1u;
      for (int i = 0; i < group.Entries.Count; i++)
      {
         bool mismatch = false;
         for (int j = 0; j < group.Entries[i].Indices.Count; j++)
         {
            FaultTreeNode componentSet = mainSet.GetPseudoEvent(group.Entries[i].Indices[j]);
            if (componentSet.Kind == FaultTreeNode.NodeKind.Event)
            {
               int ownerIndex = componentSet.OwnerIndex;
               int k = -1;
               int l;
               // k is the component's bit position; components are unique, so at most one position
               // matches.
               for (l = 0; l < components.Count; l++)
               {
                  if (components[l] == ownerIndex)
                  {
                     k = l;
                  }
               }
               uint bit = one << k;
               if (((state & bit) != 0u && componentSet.Outcome == FaultTreeNode.OutcomeKind.Success) || ((state & bit) == 0u && componentSet.Outcome == FaultTreeNode.OutcomeKind.Failure))
               {
                  mismatch = true;
                  break;
               }
            }
         }
         if (!mismatch)
            return true;
      }
      return false;
   }
}

class SourceObject
{
   public string Name;
   public string FileName;
   public List<FieldInfo> Fields = new List<FieldInfo>();

   /// <summary>
   /// FileName is the class file that ReadObjectFields opens inside sourcesDirectory.
   /// </summary>
   public SourceObject(string name)
   {
      Name = name;
      FileName = name + ".cs";
   }
}

/// <summary>
/// One public field found in a class file, with flags and counts filled by the later passes;
/// IsInterfaceUsed starts false and FormUsageCount starts at 0.
/// </summary>
class FieldInfo
{
   public string TypeName;
   public string FieldName;
   public bool IsSourced;
   public bool IsInterfaceUsed;
   public int FormUsageCount;

   /// <summary>
   /// The name comes first here, while callers take it from the last word of the declaration.
   /// </summary>
   public FieldInfo(string fieldName, string typeName)
   {
      FieldName = fieldName;
      TypeName = typeName;
      IsSourced = false;
   }
}

/// <summary>
/// ObjectName starts empty and stays so unless LoadInterfaceTables ties the table to an object; an
/// empty name never matches a field reference.
/// </summary>
class InterfaceTable
{
   public string TableName;
   public string ObjectName;
   public List<InterfaceColumn> Columns = new List<InterfaceColumn>();

   public InterfaceTable(string tableName)
   {
      TableName = tableName;
      ObjectName = "";
   }

   /// <summary>
   /// Finds a column by exact, case-sensitive name or adds one, then counts a read or a write. A
   /// new column keeps the type of its first usage, so a column first read as int and later written
   /// as double stays int, with one read and one write.
   /// </summary>
   public static void AddColumnUsage(InterfaceTable table, string columnName, string columnType, bool isRead)
   {
      int i = 0;
      for (; i < table.Columns.Count; i++)
      {
         if (table.Columns[i].ColumnName == columnName)
            break;
      }
      if (i == table.Columns.Count)
      {
         table.Columns.Add(new InterfaceColumn(columnName,columnType));
         if(isRead)
            table.Columns[table.Columns.Count - 1].ReadCount = 1;
         else
            table.Columns[table.Columns.Count - 1].WriteCount = 1;
      }
      else
      {
         if(isRead)
            table.Columns[i].ReadCount++;
         else
            table.Columns[i].WriteCount++;
      }
   }
}

class InterfaceColumn
{
   public string ColumnType;
   public string ColumnName;
   public int ReadCount;
   public int WriteCount;

   /// <summary>
   /// Read and write counts start at zero; AddColumnUsage sets the first one to 1 right after
   /// adding the column.
   /// </summary>
   public InterfaceColumn(string columnName, string columnType)
   {
      ColumnName = columnName;
      ColumnType = columnType;
   }
}
