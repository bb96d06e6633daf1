/// <summary>
/// Clipboard mark of a primary event, read when the diagram is drawn.
/// </summary>
internal partial class EventData
{
	public ClipboardState CutState;
}
