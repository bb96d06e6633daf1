/// <summary>
/// Pairs an object kind with its parent and sort position, both starting at -1.
/// </summary>
internal class ObjectTypeInfo
{
  public FaultTreeModel.ObjectType ObjectKind;
  public int ParentId;
  public int SortOrder;

  public ObjectTypeInfo()
  {
    SortOrder = -1;
    ParentId = -1;
  }
}
