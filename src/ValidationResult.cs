/*
 * Collects validation messages; Add copies the given subject into each new message, and callers
 * set HasBlockingErrors.
 */
using Calbezo;
using System.Collections;

internal class ValidationResult
{
	public bool HasBlockingErrors;

	public ArrayList messages = new ArrayList();

	public void Add(ObjectSlot subject, bool isBlocking, string message)
	{
		ValidationMessage item = new ValidationMessage();
		item.Message = message;
		item.Subject.CopyFrom(subject);
		item.IsBlocking = isBlocking;
		this.messages.Add(item);
	}
}
