/// <summary>
/// Result of ParseGroupLabel: the bracketed group name and the text after it, both starting empty.
/// </summary>
internal class GroupLabel
{
  public string OriginalText;
  public string GroupName;

  public GroupLabel()
  {
    this.OriginalText = "";
    this.GroupName = "";
  }
}
