/// <summary>
/// Pairs an integer code with a name, both set by the constructor.
/// </summary>
internal class NamedCode
{
	public NamedCode(int code, string name)
	{
		this.Code = code;
		this.Name = name;
	}

	public int Code;

	public string Name;
}
