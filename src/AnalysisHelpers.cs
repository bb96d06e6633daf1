/*
 * Builds numbering, grouping, requirement and integrity-level data for the SSA part of a
 * FaultTreeModel, and derives display text from it. Functions and failures form a tree through
 * ParentIndex and Index, and are numbered depth-first into an outline. Labels in the model's
 * TagValues and AliasList arrays may carry a "<group>" prefix, which is split off into a group
 * name. A failure links to effects through its ColumnIndices; each effect's classification
 * supplies a Score and an IntegrityLevel. ResolveLinks re-slots those links by effect Level, and
 * PropagateLevels calls it before pushing the lowest level from failures up through their
 * functions.
 */
using System;
using System.Collections.Generic;
internal class AnalysisHelpers
{
  public static void DoNothing()
  {
  }
  /// <summary>
  /// Gives every SSA function (Position) and failure (Sequence) an outline number in three passes.
  /// First, each node's field is seeded to 1 and the sizes are summed bottom-up, so that field
  /// holds the node's subtree size. Second, top-level nodes take consecutive start numbers. Third,
  /// parents hand out numbers top-down to their children. Example: function F0 (priority 0) has
  /// child function F1 and failure E (level 1), and F1 has failure E2 (level 2). The sizes are
  /// E2=1, F1=2, E=1 and F0=4. The result is F0=1, F1=2, E2=3, E=4.
  /// </summary>
  public static void AssignFailureRanks()
  {
    FaultTreeModel model = StartupManager.GetCurrentProject();
    if (model.SsaFunctionCount() == 0 && model.SsaFailureCount() == 0) return;
    int index1;
    // Each node starts as a subtree of size one, counting only itself.
    for (index1 = 0; index1 < model.SsaFunctionCount(); ++index1)
      model.GetSsaFunction(index1).Position = 1;
    int index2;
    for (index2 = 0; index2 < model.SsaFailureCount(); ++index2)
      model.GetSsaFailure(index2).Sequence = 1;
    // maxLevel is the deepest Priority or Category, so the passes below visit every level that is
    // in use.
    int maxLevel = 0;
    for (int index3 = 0; index3 < model.SsaFunctionCount(); ++index3)
    {
      ModelNodeData function = model.GetSsaFunction(index3);
      if (function.Priority > maxLevel)
        maxLevel = function.Priority;
    }
    for (int index3 = 0; index3 < model.SsaFailureCount(); ++index3)
    {
      EventNode2 failure = model.GetSsaFailure(index3);
      if (failure.Category > maxLevel)
        maxLevel = failure.Category;
    }
    // Going from the deepest level upward means each child's size is already complete when it is
    // added to its parent. At each level, functions are added before failures.
    for (int level = maxLevel; level >= 1; --level)
    {
      for (int index3 = 0; index3 < model.SsaFunctionCount(); ++index3)
      {
        ModelNodeData child = model.GetSsaFunction(index3);
        if (child.Priority == level)
        {
          int parentIndex = child.ParentIndex;
          if (parentIndex != -1)
          {
            ModelNodeData parent = model.GetSsaFunction(parentIndex);
            parent.Position = parent.Position + child.Position;
          }
        }
      }
      for (int index3 = 0; index3 < model.SsaFailureCount(); ++index3)
      {
        EventNode2 failure = model.GetSsaFailure(index3);
        if (failure.Category == level && failure.Index != -1)
        {
          ModelNodeData parent = model.GetSsaFunction(failure.Index);
          parent.Position = parent.Position + failure.Sequence;
        }
      }
    }
    // Top-level functions are numbered first and top-level failures after them. Each advances
    // nextNumber by its subtree size, which leaves room for its descendants.
    int nextNumber = 1;
    for (int index3 = 0; index3 < model.SsaFunctionCount(); ++index3)
    {
      ModelNodeData function = model.GetSsaFunction(index3);
      if (function.Priority == 0)
      {
        int size = function.Position;
        function.Position = nextNumber;
        nextNumber += size;
      }
    }
    for (int index3 = 0; index3 < model.SsaFailureCount(); ++index3)
    {
      EventNode2 failure = model.GetSsaFailure(index3);
      if (failure.Category == 0)
      {
        int size = failure.Sequence;
        failure.Sequence = nextNumber;
        nextNumber += size;
      }
    }
    // SortOrder is reused as a per-function cursor for the next free number, and -1 means the
    // cursor has not started yet.
    for (int index3 = 0; index3 < model.SsaFunctionCount(); ++index3)
      model.GetSsaFunction(index3).SortOrder = -1;
    for (int index3 = 0; index3 < model.SsaFailureCount(); ++index3)
      model.GetSsaFailure(index3).Level = -1;
    // Going from the top down guarantees a parent has its final Position before its children read
    // it. Within one parent, child functions receive numbers before child failures.
    for (int level = 1; level <= maxLevel; ++level)
    {
      for (int index3 = 0; index3 < model.SsaFunctionCount(); ++index3)
      {
        ModelNodeData child = model.GetSsaFunction(index3);
        if (child.Priority == level && child.ParentIndex != -1)
        {
          ModelNodeData parent = model.GetSsaFunction(child.ParentIndex);
          // The first child starts right after the parent's own number.
          if (parent.SortOrder == -1)
            parent.SortOrder = parent.Position + 1;
          int size = child.Position;
          child.Position = parent.SortOrder;
          parent.SortOrder += size;
        }
      }
      for (int index3 = 0; index3 < model.SsaFailureCount(); ++index3)
      {
        EventNode2 failure = model.GetSsaFailure(index3);
        if (failure.Category == level && failure.Index != -1)
        {
          ModelNodeData parent = model.GetSsaFunction(failure.Index);
          if (parent.SortOrder == -1)
            parent.SortOrder = parent.Position + 1;
          int size = failure.Sequence;
          failure.Sequence = parent.SortOrder;
          parent.SortOrder += size;
        }
      }
    }
  }

  /// <summary>
  /// Fills the first 24 entries of both label arrays with the translated "Text" followed by 1 to
  /// 24, so each array must hold at least 24 entries. It then overwrites the first four alias
  /// labels with fixed, untranslated names.
  /// </summary>
  public static void FillDefaultTexts(FaultTreeModel model)
  {
    for (int index = 0; index < 24; ++index)
      model.TagValues[index] = Translator.Translate("Text") + " " + ValueConverter.FormatInteger(index + 1);
    for (int index = 0; index < 24; ++index)
      model.AliasList[index] = Translator.Translate("Text") + " " + ValueConverter.FormatInteger(index + 1);
    model.AliasList[0] = "Safety Requirement";
    model.AliasList[1] = "Design Decisions";
    model.AliasList[2] = "Remarks";
    model.AliasList[3] = "Causes";
  }

  /// <summary>
  /// Collects the distinct group names of the TagValues labels in first-seen order, comparing
  /// case-insensitively. An untagged label contributes the translated "General". Example:
  /// "&lt;Cost&gt;a", "&lt;cost&gt;b" and "plain" give ["Cost", "General"].
  /// </summary>
  public static List<string> GetPrimaryGroupNames(FaultTreeModel model)
  {
    List<string> list = new List<string>();
    Translator.Translate("General");
    for (int index1 = 0; index1 < model.TagValues.Length; ++index1)
    {
      GroupLabel label = AnalysisHelpers.ParseGroupLabel(model.TagValues[index1]);
      bool flag = false;
      int index2 = 0;
      while (index2 < list.Count)
      {
        if (ValueConverter.CompareIgnoreCase(label.GroupName, list[index2]) == 0)
        {
          flag = true;
          break;
        }
        ++index2;
      }
      if (!flag) list.Add(label.GroupName);
    }
    return list;
  }

  /// <summary>
  /// Works the same way as GetPrimaryGroupNames, but reads AliasList.
  /// </summary>
  public static List<string> GetSecondaryGroupNames(FaultTreeModel model)
  {
    List<string> list = new List<string>();
    Translator.Translate("General");
    for (int index1 = 0; index1 < model.AliasList.Length; ++index1)
    {
      GroupLabel label = AnalysisHelpers.ParseGroupLabel(model.AliasList[index1]);
      bool flag = false;
      int index2 = 0;
      while (index2 < list.Count)
      {
        if (ValueConverter.CompareIgnoreCase(label.GroupName, list[index2]) == 0)
        {
          flag = true;
          break;
        }
        ++index2;
      }
      if (!flag) list.Add(label.GroupName);
    }
    return list;
  }

  /// <summary>
  /// Splits a label of the form "&lt;group&gt;rest". Example: "&lt;Cost&gt;Price" gives GroupName
  /// "Cost" and OriginalText "Price". "&lt;Cost&gt;" gives an empty OriginalText. Text without a
  /// leading '&lt;' keeps the translated "General" as GroupName and the whole text as OriginalText.
  /// </summary>
  public static GroupLabel ParseGroupLabel(string text)
  {
    GroupLabel label = new GroupLabel();
    label.GroupName = Translator.Translate("General");
    label.OriginalText = text;
    if (text.Length > 0 && text.Substring(0, 1) == "<" && text.Contains(">"))
    {
      // The search for '>' starts at index 2, so a group name has at least one character. For
      // "<>x", no later '>' is found, and the label stays "General" with the full text.
      int index = 2;
      while (index < text.Length && !(text.Substring(index, 1) == ">"))
        ++index;
      if (index < text.Length)
      {
        label.GroupName = text.Substring(1, index - 1);
        if (index < text.Length - 1)
          label.OriginalText = text.Substring(index + 1);
        else
          label.OriginalText = "";
      }
    }
    return label;
  }

  /// <summary>
  /// Returns the position of the column's group within groupNames, such as a list from
  /// GetPrimaryGroupNames. A name that is not in the list also returns 0, the same as the first
  /// group.
  /// </summary>
  public static int FindPrimaryGroupIndex(
    FaultTreeModel model,
    int column,
    List<string> groupNames)
  {
    string text = model.TagValues[column];
    GroupLabel label = AnalysisHelpers.ParseGroupLabel(text);
    int index = 0;
    while (index < groupNames.Count)
    {
      if (ValueConverter.CompareIgnoreCase(label.GroupName, groupNames[index]) == 0)
        return index;
      ++index;
    }
    return 0;
  }

  /// <summary>
  /// Works the same way as FindPrimaryGroupIndex, but reads AliasList.
  /// </summary>
  public static int FindSecondaryGroupIndex(
    FaultTreeModel model,
    int column,
    List<string> groupNames)
  {
    string text = model.AliasList[column];
    GroupLabel label = AnalysisHelpers.ParseGroupLabel(text);
    int index = 0;
    while (index < groupNames.Count)
    {
      if (ValueConverter.CompareIgnoreCase(label.GroupName, groupNames[index]) == 0)
        return index;
      ++index;
    }
    return 0;
  }

  /// <summary>
  /// Returns the label without its group prefix. When nothing follows the tag (for example
  /// "&lt;Cost&gt;"), it falls back to the raw text with the tag.
  /// </summary>
  public static string GetSecondaryDisplayText(FaultTreeModel model, int column)
  {
    string text = model.AliasList[column];
    GroupLabel label = AnalysisHelpers.ParseGroupLabel(text);
    if (label.OriginalText.Length > 0)
      text = label.OriginalText;
    return text;
  }

  /// <summary>
  /// Works the same way as GetSecondaryDisplayText, but reads TagValues.
  /// </summary>
  public static string GetPrimaryDisplayText(FaultTreeModel model, int column)
  {
    string text = model.TagValues[column];
    GroupLabel label = AnalysisHelpers.ParseGroupLabel(text);
    if (label.OriginalText.Length > 0)
      text = label.OriginalText;
    return text;
  }

  /// <summary>
  /// Drops every span from '&lt;' through the next '&gt;'. Example: "a&lt;b&gt;c" gives "ac", and
  /// "a&lt;b&lt;c&gt;d&gt;e" gives "ade". An unmatched '&lt;' drops the rest of the text. A stray
  /// '&gt;' is dropped, and copying continues after it.
  /// </summary>
  public static string StripAngleBrackets(string text)
  {
    string str = "";
    bool flag = false;
    for (int index = 0; index < text.Length; ++index)
    {
      if (!flag && text.Substring(index, 1) != "<" && text.Substring(index, 1) != ">")
        str += text.Substring(index, 1);
      if (text.Substring(index, 1) == "<")
        flag = true;
      if (text.Substring(index, 1) == ">")
        flag = false;
    }
    return str;
  }

  /// <summary>
  /// Shows the phrase dialog modally. Any result other than OK returns the selection as
  /// constructed, without setting IsConfirmed.
  /// </summary>
  public static PhraseSelection PromptForPhrase(string phrase)
  {
    PhraseSelection selection = new PhraseSelection();
    SSAPhraseSelectionForm phraseSelectionForm = new SSAPhraseSelectionForm(phrase);
    if (phraseSelectionForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
      return selection;
    selection.IsConfirmed = true;
    selection.Phrase = phraseSelectionForm.SelectedText;
    selection.Comment = phraseSelectionForm.InitialPhrase;
    selection.IsDefault = phraseSelectionForm.CopiedToClipboard;
    return selection;
  }

  public static double GetMinimumRequiredValue(EventNode2 failure, FaultTreeModel model)
  {
    return AnalysisHelpers.ComputeMinimumRequiredValue(failure, null, model);
  }

  public static double GetMinimumRequiredValueForItem(IntervalItem item, FaultTreeModel model)
  {
    return AnalysisHelpers.ComputeMinimumRequiredValue(null, item, model);
  }

  /// <summary>
  /// For a failure, scans its first DefaultRetryCount link slots. Each linked effect that has a
  /// classification yields that classification's Score multiplied by the failure's component and
  /// condition scales, and the smallest result is returned. Example: Scores 1e-7 and 1e-9 with a
  /// component scale of 2 give 2e-9. An item returns its classification's Score without scaling. If
  /// both arguments are given, the failure wins. If nothing is linked, the result is 0.
  /// </summary>
  public static double ComputeMinimumRequiredValue(
    EventNode2 failure,
    IntervalItem item,
    FaultTreeModel model)
  {
    double minimum = 0.0;
    if (failure != null)
    {
      bool found = false;
      for (int index = 0; index < StartupManager.DefaultRetryCount; ++index)
      {
        if (failure.ColumnIndices[index] != -1)
        {
          IntervalItem linkedItem = model.GetSsaEffect(failure.ColumnIndices[index]);
          if (linkedItem.SortOrder != -1)
          {
            CacheEntry requirement = model.GetSsaClassification(linkedItem.SortOrder);
            double componentScale = failure.GetComponentScale(model);
            double value = componentScale != 1.0 ? componentScale * requirement.Score : requirement.Score;
            double conditionScale = failure.GetConditionScale(model);
            if (conditionScale != 1.0) value = conditionScale * value;
            // The found flag lets the first value seed the minimum, because 0.0 would otherwise
            // beat every real value.
            if (!found || value < minimum)
            {
              minimum = value;
              found = true;
            }
          }
        }
      }
    }
    else if (item != null && item.SortOrder != -1)
    {
      CacheEntry requirement = model.GetSsaClassification(item.SortOrder);
      minimum = requirement.Score;
    }
    return minimum;
  }

  /// <summary>
  /// Compares a failure's Value against its minimum required value. A requirement of 0 means
  /// nothing is linked, and the result is the empty string. A Value of 0 with a positive
  /// requirement reads as out-of-date. Example: required 1e-8 with Value 5e-9 is "Achieved", and
  /// Value 2e-8 is "Not achieved".
  /// </summary>
  public static string GetAchievementStatus(
    FaultTreeModel.ObjectType objectType,
    FaultTreeModel model,
    int index)
  {
    string str = "";
    if (objectType == FaultTreeModel.ObjectType.SSAFAILURE && index != -1)
    {
      EventNode2 failure = model.GetSsaFailure(index);
      double required;
      if ((required = AnalysisHelpers.GetMinimumRequiredValue(failure, model)) > 0.0 && failure.Value == 0.0)
        str = Translator.Translate("Probability out-of-date");
      else if (required > 0.0 && failure.Value > required)
        str = Translator.Translate("Not achieved");
      else if (required > 0.0)
        str = Translator.Translate("Achieved");
    }
    return str;
  }

  /// <summary>
  /// Describes the classification with the lowest Score among the failure's links. Its Notes
  /// replace its Name only when useNotes is set and Notes is not empty.
  /// </summary>
  public static string GetBestMatchDescription(
    FaultTreeModel.ObjectType objectType,
    FaultTreeModel model,
    int index,
    bool useNotes)
  {
    string text = "";
    if (objectType == FaultTreeModel.ObjectType.SSAFAILURE && index != -1)
    {
      EventNode2 failure = model.GetSsaFailure(index);
      int causeIndex;
      if ((causeIndex = AnalysisHelpers.FindLowestProbabilityCause(model, failure)) != -1)
      {
        CacheEntry entry = model.GetSsaClassification(causeIndex);
        text = entry.Name;
        if (useNotes && entry.Notes.Length > 0)
          text = entry.Notes;
      }
    }
    return text;
  }

  /// <summary>
  /// Returns the smallest IntegrityLevel among the classifications the failure links to. A smaller
  /// enum value means LevelA, so this picks the most demanding level. With no linked
  /// classification, the result is LevelE.
  /// </summary>
  public static AnalysisHelpers.SafetyIntegrityLevel GetLowestLevel(
    FaultTreeModel model,
    EventNode2 failure)
  {
    AnalysisHelpers.SafetyIntegrityLevel level = AnalysisHelpers.SafetyIntegrityLevel.LevelE;
    for (int index = 0; index < StartupManager.DefaultRetryCount; ++index)
    {
      if (failure.ColumnIndices[index] != -1)
      {
        IntervalItem item = model.GetSsaEffect(failure.ColumnIndices[index]);
        if (item.SortOrder != -1)
        {
          CacheEntry entry = model.GetSsaClassification(item.SortOrder);
          if (entry.IntegrityLevel < level)
            level = entry.IntegrityLevel;
        }
      }
    }
    return level;
  }

  /// <summary>
  /// Returns the classification index (the effect's SortOrder), not the link slot. On equal Scores,
  /// the first slot wins, and the result is -1 when no link has a classification.
  /// </summary>
  public static int FindLowestProbabilityCause(FaultTreeModel model, EventNode2 failure)
  {
    int bestIndex = -1;
    double bestValue = 0.0;
    for (int index = 0; index < StartupManager.DefaultRetryCount; ++index)
    {
      if (failure.ColumnIndices[index] != -1)
      {
        IntervalItem item = model.GetSsaEffect(failure.ColumnIndices[index]);
        if (item.SortOrder != -1)
        {
          CacheEntry entry = model.GetSsaClassification(item.SortOrder);
          if (bestIndex == -1 || entry.Score < bestValue)
          {
            bestIndex = item.SortOrder;
            bestValue = entry.Score;
          }
        }
      }
    }
    return bestIndex;
  }

  /// <summary>
  /// column selects one link slot of the failure. The text falls back from Reference (only when
  /// useReference is set) to Description and then to Name, stopping at the first one that is not
  /// empty.
  /// </summary>
  public static string GetItemName(
    FaultTreeModel.ObjectType objectType,
    FaultTreeModel model,
    int index,
    bool useReference,
    int column)
  {
    string text = "";
    if (objectType == FaultTreeModel.ObjectType.SSAFAILURE && index != -1)
    {
      EventNode2 failure = model.GetSsaFailure(index);
      if (failure.ColumnIndices[column] != -1)
      {
        IntervalItem item = model.GetSsaEffect(failure.ColumnIndices[column]);
        if (useReference)
          text = item.Reference;
        if (!useReference || text.Length == 0)
          text = item.Description;
        if (text.Length == 0)
          text = item.Name;
      }
    }
    return text;
  }

  /// <summary>
  /// Uses the owning function's Comment, or its ModelName when the Comment is empty. A failure
  /// without a function gives "".
  /// </summary>
  public static string GetFunctionName(
    FaultTreeModel.ObjectType objectType,
    FaultTreeModel model,
    int index)
  {
    string text = "";
    if (objectType == FaultTreeModel.ObjectType.SSAFAILURE && index != -1)
    {
      EventNode2 failure = model.GetSsaFailure(index);
      if (failure.Index != -1)
      {
        ModelNodeData function = model.GetSsaFunction(failure.Index);
        text = function.Comment;
        if (text.Length == 0)
          text = function.ModelName;
      }
    }
    return text;
  }

  /// <summary>
  /// Joins the items linked to a failure or a function, one per line. Each item shows its
  /// Description when useDescription is set and the Description is not empty; otherwise it shows
  /// its Name. For a function, only documents are listed, and any other type combination returns
  /// "".
  /// </summary>
  public static string GetLinkedItemsText(
    FaultTreeModel.ObjectType objectType,
    FaultTreeModel.ObjectType linkedType,
    FaultTreeModel model,
    int index,
    bool useDescription)
  {
    string str = "";
    if (objectType == FaultTreeModel.ObjectType.SSAFAILURE)
    {
      if (index != -1)
      {
        EventNode2 failure = model.GetSsaFailure(index);
        if (linkedType == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
        {
          for (int i = 0; i < failure.ChildRefs.Count; ++i)
          {
            ProjectTreeItem detectionMethod = model.GetSsaDetectionMethod(failure.ChildRefs[i].Index);
            if (str.Length > 0)
              str += "\n";
            if (useDescription)
              str += detectionMethod.Description;
            if (!useDescription || detectionMethod.Description.Length == 0)
              str += detectionMethod.Name;
          }
        }
        else if (linkedType == FaultTreeModel.ObjectType.SSAENVIRONMENT)
        {
          for (int i = 0; i < failure.ConditionRefs.Count; ++i)
          {
            ScalarItem environment = model.GetSsaEnvironment(failure.ConditionRefs[i].Index);
            if (str.Length > 0)
              str += "\n";
            if (useDescription)
              str += environment.Description;
            if (!useDescription || environment.Description.Length == 0)
              str += environment.Name;
          }
        }
        else if (linkedType == FaultTreeModel.ObjectType.SSAPHASE)
        {
          for (int i = 0; i < failure.ComponentRefs.Count; ++i)
          {
            ReportItem phase = model.GetSsaPhase(failure.ComponentRefs[i].Index);
            if (str.Length > 0)
              str += "\n";
            if (useDescription)
              str += phase.text;
            if (!useDescription || phase.text.Length == 0)
              str += phase.name;
          }
        }
        else if (linkedType == FaultTreeModel.ObjectType.SSADOCUMENT)
        {
          for (int i = 0; i < failure.Outputs.Count; ++i)
          {
            FolderItem document = model.GetSsaDocument(failure.Outputs[i].Index);
            if (str.Length > 0)
              str += "\n";
            if (useDescription)
              str += document.Description;
            if (!useDescription || document.Description.Length == 0)
              str += document.Name;
          }
        }
      }
    }
    else if (objectType == FaultTreeModel.ObjectType.SSAFUNCTION && index != -1)
    {
      ModelNodeData function = model.GetSsaFunction(index);
      if (linkedType == FaultTreeModel.ObjectType.SSADOCUMENT)
      {
        for (int i = 0; i < function.Entries.Count; ++i)
        {
          FolderItem document = model.GetSsaDocument(function.Entries[i].Index);
          if (str.Length > 0)
            str += "\n";
          if (useDescription)
            str += document.Description;
          if (!useDescription || document.Description.Length == 0)
            str += document.Name;
        }
      }
    }
    return str;
  }

  /// <summary>
  /// First resets every function to LevelE. Each failure then lowers its function to the failure's
  /// lowest level, and the passes below carry the lowest level up to every ancestor. Example: F2 at
  /// LevelB under F1 under F0, all otherwise at LevelE, ends with all three at LevelB.
  /// </summary>
  public static void PropagateLevels(FaultTreeModel model)
  {
    // This must come first, because GetLowestLevel reads ColumnIndices after ResolveLinks has
    // re-slotted them.
    AnalysisHelpers.ResolveLinks(model);
    for (int index = 0; index < model.SsaFunctionCount(); ++index)
      model.GetSsaFunction(index).IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelE;
    for (int index1 = 0; index1 < model.SsaFailureCount(); ++index1)
    {
      EventNode2 failure = model.GetSsaFailure(index1);
      AnalysisHelpers.SafetyIntegrityLevel level = AnalysisHelpers.GetLowestLevel(model, failure);
      if (failure.Index != -1)
      {
        ModelNodeData function = model.GetSsaFunction(failure.Index);
        if (function.IntegrityLevel > level)
          function.IntegrityLevel = level;
      }
    }
    // Repeats until a pass changes nothing, so the order of functions does not matter. Each change
    // lowers a level to a value already present, so the loop ends.
    while (true)
    {
      bool flag = false;
      for (int index = 0; index < model.SsaFunctionCount(); ++index)
      {
        ModelNodeData function = model.GetSsaFunction(index);
        if (function.ParentIndex != -1)
        {
          ModelNodeData parent = model.GetSsaFunction(function.ParentIndex);
          if (parent.IntegrityLevel > function.IntegrityLevel)
          {
            parent.IntegrityLevel = function.IntegrityLevel;
            flag = true;
          }
        }
      }
      if (!flag) break;
    }
  }

  /// <summary>
  /// Returns one numeric value for a search hit of the given type, or 0 when the type's conditions
  /// are not met. For a failure model, Fixed, FixedPhased and EtInitiator use WeightFactor. Mttf
  /// and Lognormal use 1/Mttf; example: an Mttf of 50000 gives 2e-5. Weibull uses 1/ScaleParameter,
  /// and the remaining kinds use FailureRate.
  /// </summary>
  public static double GetModelValue(
    FaultTreeModel model,
    FaultTreeModel.ObjectType objectType,
    int index)
  {
    double yearly = 0.0;
    if (objectType == FaultTreeModel.ObjectType.GATE)
    {
      LogicGate gate = model.GetGate(index);
      // A gate has a value only in an indexed, repairable model whose pseudo-gate list covers the
      // index. SyncLocalOnly switches the value from failure frequency to unavailability per time.
      if (model.IsIndexed && gate.IsRepairable && index < model.PseudoGateCount())
      {
        EventTreeBranch branch = model.GetPseudoGate(index);
        yearly = !model.SyncLocalOnly ? branch.Calculation.FailureFrequency : branch.Calculation.UnavailabilityPerTime;
      }
    }
    else if (objectType == FaultTreeModel.ObjectType.RBDBLOCK)
    {
      ComponentRecord record = model.GetRbdBlock(index);
      Block block = null;
      // A visible block reads through its pseudo gate's Level to another pseudo gate. A hidden
      // block takes its pseudo event's Value.
      if (record.IsVisible && model.ShowSplash && index < model.RbdPseudoGateCount())
      {
        Block lamp = model.GetRbdPseudoGate(index);
        if (lamp.Level != -1)
          block = model.GetRbdPseudoGate(lamp.Level);
      }
      BlockGroup blockGroup = null;
      if (!record.IsVisible && model.ShowSplash && index < model.RbdPseudoEventCount())
        blockGroup = model.GetRbdPseudoEvent(index);
      if (block != null)
        yearly = !model.SyncLocalOnly ? block.Layout.FailureFrequency : block.Layout.UnavailabilityPerTime;
      else if (blockGroup != null)
        yearly = blockGroup.Value;
    }
    else if (objectType == FaultTreeModel.ObjectType.MARKOVMODEL)
    {
      MarkovModel markovModel = model.GetMarkovModel(index);
      if (markovModel.Solution.IsSolved)
      {
        MarkovRate rate = AnalysisState.InterpolateCurvePoint(model, index, model.Height);
        // With SyncOffline and a positive mission time, the interpolated numerator is spread over
        // the mission time. Otherwise the interpolated value is used directly.
        yearly = model.SyncOffline && markovModel.MissionTime > 0.0 ? rate.Numerator / markovModel.MissionTime : rate.Value;
      }
    }
    else if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL)
    {
      RuleGroup failureModel = model.GetFailureModel(index);
      if (failureModel.Settings.Kind != ReliabilityModel.ModelType.Fixed && failureModel.Settings.Kind != ReliabilityModel.ModelType.FixedPhased)
      {
        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
        {
          yearly = failureModel.Settings.WeightFactor;
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf || failureModel.Settings.Kind == ReliabilityModel.ModelType.Lognormal)
        {
          if (failureModel.Settings.Mttf > 0.0)
            yearly = 1.0 / failureModel.Settings.Mttf;
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
        {
          if (failureModel.Settings.ScaleParameter > 0.0)
            yearly = 1.0 / failureModel.Settings.ScaleParameter;
        }
        else
          yearly = failureModel.Settings.FailureRate;
      }
      else
        yearly = failureModel.Settings.WeightFactor;
    }
    else if (objectType == FaultTreeModel.ObjectType.PDBLOCK)
    {
      RbdBlock pdBlock = model.GetPdBlock(index);
      yearly = pdBlock.Minimum;
    }
    else if (objectType == FaultTreeModel.ObjectType.FMBLOCK)
    {
      if (model.SearchExact)
      {
        ModelData fmBlock = model.GetFmBlock(index);
        yearly = fmBlock.Baseline;
      }
    }
    else if (objectType == FaultTreeModel.ObjectType.FMMODE && model.SearchExact)
    {
      FmMode fmMode = model.GetFmMode(index);
      yearly = fmMode.Baseline;
    }
    return yearly;
  }

  /// <summary>
  /// The PartsLibrary scope overrides the target type. Both FMECA types share one label, and an
  /// unlisted target gives "".
  /// </summary>
  public static string GetObjectTypeLabel(SearchState searchState)
  {
    return searchState.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary ? Translator.Translate("Parts Library") : (searchState.Target == FaultTreeModel.ObjectType.FAILUREMODEL ? Translator.Translate("Failure Model") : (searchState.Target == FaultTreeModel.ObjectType.FMBLOCK ? Translator.Translate("FMECA") : (searchState.Target == FaultTreeModel.ObjectType.FMMODE ? Translator.Translate("FMECA") : (searchState.Target == FaultTreeModel.ObjectType.GATE ? Translator.Translate("Fault Tree Analysis") : (searchState.Target == FaultTreeModel.ObjectType.MARKOVMODEL ? Translator.Translate("Markov Analysis") : (searchState.Target == FaultTreeModel.ObjectType.PDBLOCK ? Translator.Translate("Prediction") : (searchState.Target == FaultTreeModel.ObjectType.RBDBLOCK ? Translator.Translate("RBD") : "")))))));
  }

  /// <summary>
  /// Chooses the label source by scope: the model's own label, the stored pattern, or the library
  /// prefix and replacement joined by a space.
  /// </summary>
  public static string GetObjectLabel(FaultTreeModel model, SearchState searchState)
  {
    string text = "";
    if (searchState.Scope == ProjectSourceHelper.ProjectScope.ThisProject)
      text = model.GetLabel(searchState.Target, searchState.Index);
    else if (searchState.Scope == ProjectSourceHelper.ProjectScope.ExternalProject)
      text = searchState.Pattern;
    else if (searchState.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
      text = searchState.Prefix + " " + searchState.Replacement;
    return text;
  }

  public static int GetDefaultLevelCount()
  {
    // The count matches the five SafetyIntegrityLevel members, LevelA through LevelE.
    return 5;
  }

  /// <summary>
  /// Values outside LevelA to LevelE give "".
  /// </summary>
  public static string GetLevelName(AnalysisHelpers.SafetyIntegrityLevel level)
  {
    if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelA)
      return Translator.Translate("Level A");
    if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelB)
      return Translator.Translate("Level B");
    if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelC)
      return Translator.Translate("Level C");
    if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelD)
      return Translator.Translate("Level D");
    return level == AnalysisHelpers.SafetyIntegrityLevel.LevelE ? Translator.Translate("Level E") : "";
  }

  /// <summary>
  /// Values outside LevelA to LevelE give "".
  /// </summary>
  public static string GetLevelLetter(AnalysisHelpers.SafetyIntegrityLevel level)
  {
    if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelA)
      return Translator.Translate("A");
    if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelB)
      return Translator.Translate("B");
    if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelC)
      return Translator.Translate("C");
    if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelD)
      return Translator.Translate("D");
    return level == AnalysisHelpers.SafetyIntegrityLevel.LevelE ? Translator.Translate("E") : "";
  }

  /// <summary>
  /// Every value other than LevelA to LevelD, including values out of range, gets Beige.
  /// </summary>
  public static System.Drawing.Color GetLevelColor(AnalysisHelpers.SafetyIntegrityLevel level)
  {
    if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelA)
      return System.Drawing.Color.Magenta;
    if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelB)
      return System.Drawing.Color.LightSalmon;
    return level == AnalysisHelpers.SafetyIntegrityLevel.LevelC ? System.Drawing.Color.Yellow : (level == AnalysisHelpers.SafetyIntegrityLevel.LevelD ? System.Drawing.Color.LightGreen : System.Drawing.Color.Beige);
  }

  /// <summary>
  /// Builds a dash-joined letter code for the group's members and a combined level. In FaultTree
  /// mode, only failure-outcome events count; in RBD mode, only block-kind pseudo events whose
  /// record is hidden count. Members that are not included or not locked add "X" and no value. The
  /// sorted values are then combined: one value is kept as it is; two values, or the three lowest
  /// of a larger set, map through the table below. Example: B and C sort to [1,2], which gives
  /// LevelB. With no values, the result is LevelE.
  /// </summary>
  public static LevelSummary BuildLevelSummary(
    FaultTreeModel model,
    GroupItem group,
    AnalysisState.SearchMode mode)
  {
    LevelSummary summary = new LevelSummary();
    for (int index = 0; index < group.Indices.Count; ++index)
    {
      if (mode == AnalysisState.SearchMode.FaultTree)
      {
        FaultTreeNode node = model.GetPseudoEvent(group.Indices[index]);
        if (node.Outcome == FaultTreeNode.OutcomeKind.Failure && node.Kind == FaultTreeNode.NodeKind.Event)
        {
          EventData eventData = model.GetPrimaryEvent(node.OwnerIndex);
          if (summary.LevelCode.Length > 0)
            summary.LevelCode += "-";
          if (eventData.IsIncluded)
          {
            summary.LevelCode += AnalysisHelpers.GetLevelLetter(eventData.IntegrityLevel);
            summary.LevelValues.Add((int) eventData.IntegrityLevel);
          }
          else
            summary.LevelCode += "X";
        }
      }
      else
      {
        BlockGroup blockGroup = model.GetRbdPseudoEvent(group.Indices[index]);
        if (blockGroup.Kind == BlockGroup.BlockKind.Block)
        {
          ComponentRecord record = model.GetRbdBlock(blockGroup.Index);
          if (!record.IsVisible)
          {
            if (summary.LevelCode.Length > 0)
              summary.LevelCode += "-";
            if (record.IsLocked)
            {
              summary.LevelCode += AnalysisHelpers.GetLevelLetter(record.IntegrityLevel);
              summary.LevelValues.Add((int) record.IntegrityLevel);
            }
            else
              summary.LevelCode += "X";
          }
        }
      }
    }
    // Sorting a copy keeps LevelValues in member order while the table reads the lowest values
    // first.
    List<int> intList = new List<int>();
    for (int index = 0; index < summary.LevelValues.Count; ++index)
      intList.Add(summary.LevelValues[index]);
    intList.Sort();
    summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelE;
    if (intList.Count == 1)
      summary.IntegrityLevel = (AnalysisHelpers.SafetyIntegrityLevel) intList[0];
    else if (intList.Count == 2)
    {
      // For pairs, the result depends on the lower value and then on the higher one. Pairs that no
      // branch matches, such as [4,4], stay at LevelE.
      if (intList[0] == 0 && intList[1] <= 2)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelA;
      else if (intList[0] == 0 && intList[1] == 3)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelB;
      else if (intList[0] == 0)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelC;
      else if (intList[0] == 1 && intList[1] == 1)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelA;
      else if (intList[0] == 1 && intList[1] <= 3)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelB;
      else if (intList[0] == 1)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelC;
      else if (intList[0] == 2 && intList[1] == 2)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelB;
      else if (intList[0] == 2)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelC;
      else if (intList[0] == 3 && intList[1] == 3)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelC;
      else if (intList[0] == 3)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelD;
    }
    else if (intList.Count > 2)
    {
      if (intList[0] <= 1 && intList[1] <= 1 && intList[2] <= 2)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelA;
      else if (intList[0] <= 2 && intList[1] <= 2 && intList[2] <= 3)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelB;
      else if (intList[0] <= 3 && intList[1] <= 3)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelC;
      else if (intList[0] <= 3)
        summary.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelD;
    }
    return summary;
  }

  /// <summary>
  /// Each effect type without a root has its Category replaced by the Category of the nearest
  /// resolved ancestor. This uses repeated passes until none changes anything, so deep chains
  /// resolve in any order. Each effect then copies its type's Category into Level, and each
  /// failure's links are moved into the slot equal to the linked effect's Level. Example: slots
  /// [7,-1,3], where effect 7 has Level 2 and effect 3 has Level 0, become [3,-1,7].
  /// </summary>
  public static void ResolveLinks(FaultTreeModel model)
  {
    for (int index = 0; index < model.SsaEffectTypeCount(); ++index)
    {
      SsaEffectType effectType = model.GetSsaEffectType(index);
      // Roots are resolved from the start. A cycle in the parents is never resolved and keeps its
      // own Category.
      effectType.Marked = effectType.ParentIndex == -1 ? 1 : 0;
    }
    while (true)
    {
      bool flag = false;
      for (int index = 0; index < model.SsaEffectTypeCount(); ++index)
      {
        SsaEffectType effectType = model.GetSsaEffectType(index);
        if (effectType.Marked == 0 && effectType.ParentIndex != -1)
        {
          SsaEffectType parent = model.GetSsaEffectType(effectType.ParentIndex);
          if (parent.Marked != 0)
          {
            effectType.Category = parent.Category;
            effectType.Marked = 1;
            flag = true;
          }
        }
      }
      if (!flag) break;
    }
    for (int index = 0; index < model.SsaEffectCount(); ++index)
    {
      IntervalItem item = model.GetSsaEffect(index);
      // An effect without a type keeps its existing Level.
      if (item.ParentId != -1)
        item.Level = model.GetSsaEffectType(item.ParentId).Category;
    }
    for (int index1 = 0; index1 < model.SsaFailureCount(); ++index1)
    {
      EventNode2 failure = model.GetSsaFailure(index1);
      // A copy is needed because ColumnIndices is cleared and refilled in place. Each effect's
      // Level must lie in 0 to DefaultRetryCount-1 to index that array.
      int[] numArray = new int[StartupManager.DefaultRetryCount];
      for (int index2 = 0; index2 < StartupManager.DefaultRetryCount; ++index2)
        numArray[index2] = failure.ColumnIndices[index2];
      for (int index2 = 0; index2 < StartupManager.DefaultRetryCount; ++index2)
        failure.ColumnIndices[index2] = -1;
      // Walking backwards means that when two links share a Level, the one from the lower original
      // slot is written last and stays.
      for (int index2 = StartupManager.DefaultRetryCount - 1; index2 >= 0; --index2)
      {
        if (numArray[index2] != -1)
        {
          IntervalItem item = model.GetSsaEffect(numArray[index2]);
          failure.ColumnIndices[item.Level] = numArray[index2];
        }
      }
    }
  }

  /// <summary>
  /// A lower numeric value is a more demanding level. The comparisons elsewhere that keep the
  /// smaller value therefore move toward LevelA.
  /// </summary>
  public enum SafetyIntegrityLevel : int
  {
    LevelA = 0,
    LevelB = 1,
    LevelC = 2,
    LevelD = 3,
    LevelE = 4,
  }
}
