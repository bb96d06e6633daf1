/// <summary>
/// Two independent booleans, locked and dirty, with no behaviour.
/// </summary>
internal class StateFlags
{
	public bool IsLocked;

	public bool IsDirty;
}
