/// <summary>
/// Holds a kind, a name and a target model as one reference. The default is a NULLOBJECT kind, an
/// empty name and no target, and CopyFrom copies all three fields.
/// </summary>
internal class ObjectReference
{
	public FaultTreeModel.ObjectType Kind;
	public string Name;
	public FaultTreeModel Target;

	public ObjectReference()
	{
		this.Kind = FaultTreeModel.ObjectType.NULLOBJECT;
		this.Name = "";
	}

	public ObjectReference(FaultTreeModel.ObjectType kind, FaultTreeModel target, string name)
	{
		this.Kind = kind;
		this.Target = target;
		this.Name = name;
	}

	public void CopyFrom(ObjectReference other)
	{
		this.Kind = other.Kind;
		this.Name = other.Name;
		this.Target = other.Target;
	}
}
