/// <summary>
/// Holds one recent-file entry; its strings start empty and Style starts as a new PropertyValue.
/// </summary>
internal class RecentFile
{
	public RecentFile()
	{
		this.Name = "";
		this.Title = "";
		this.Path = "";
		this.Style = new PropertyValue();
	}

	public bool IsActive;

	public string Name;

	public string Title;

	public string Path;

	public PropertyValue Style;

	public bool IsDefault;
}
