/// <summary>
/// Marks an object that is on the clipboard; None when it is not.
/// </summary>
internal enum ClipboardState
{
	None
}
