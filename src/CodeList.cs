/*
 * Wraps a list of NamedCode entries that starts empty.
 */
using System.Collections.Generic;

internal class CodeList
{
	public List<NamedCode> Entries = new List<NamedCode>();
}
