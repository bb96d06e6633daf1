/*
 * Wraps one public integer list that starts empty.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal class IndexList
{
	public List<int> Values = new List<int>();
}
