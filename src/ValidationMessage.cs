/*
 * Holds one validation message, its subject object, and whether it blocks.
 */
using Calbezo;

internal class ValidationMessage
{
	public string Message;

	public ObjectSlot Subject;

	public bool IsBlocking;

	public ValidationMessage()
	{
		this.Message = "";
		this.Subject = new ObjectSlot();
	}
}
