/// <summary>
/// Uses each event-tree branch's Count as a scratch flag. It first clears the flag on every branch,
/// then flags each branch paired with index: through TopIndex when byGroup is set, through
/// GroupIndex otherwise. The flagged branches' names or descriptions are then joined in branch
/// order, and the result is capped at the medium length limit.
/// </summary>
internal class LinkedTextBuilder
{
  public static string BuildLinkedText(
    FaultTreeModel model,
    int index,
    bool byGroup,
    bool useDescription)
  {
    for (int i = 0; i < model.EtBranchCount(); ++i)
      model.GetEtBranch(i).Count = 0;
    for (int i = 0; i < model.EtBranchCount(); ++i)
    {
      EventNode node = model.GetEtBranch(i);
      if (byGroup && node.GroupIndex == index && node.TopIndex != -1 || !byGroup && node.TopIndex == index && node.GroupIndex != -1)
      {
        if (!byGroup)
        {
          EventNode linked = model.GetEtBranch(node.GroupIndex);
          linked.Count = 1;
        }
        else if (byGroup)
        {
          EventNode linked = model.GetEtBranch(node.TopIndex);
          linked.Count = 1;
        }
      }
    }
    string str = "";
    for (int i = 0; i < model.EtBranchCount(); ++i)
    {
      EventNode node = model.GetEtBranch(i);
      if (node.Count == 1)
      {
        // Names are separated by spaces, and descriptions go one per line. A branch with an empty
        // description still adds its Name after the line break.
        if (str.Length > 0 && !useDescription)
          str += " ";
        else if (str.Length > 0 && useDescription)
          str += "\n";
        if (useDescription && node.Description.Length != 0)
          str += node.Description;
        else
          str += node.Name;
      }
    }
    return TableDefinition.LimitLength(str, TableDefinition.LengthLimit.Medium);
  }
}
