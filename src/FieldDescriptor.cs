/// <summary>
/// Mutable record of a field's name, description and enabled, visible and default flags; both
/// strings start empty.
/// </summary>
internal class FieldDescriptor
{
	public string Name;

	public bool IsEnabled;

	public bool IsVisible;

	public bool IsDefault;

	public string Description;

	public FieldDescriptor()
	{
		this.Name = "";
		this.Description = "";
	}
}
