/*
 * Plain record of an Index, a min/max pair and an index list; Index starts at -1.
 */
using System;
using System.Collections.Generic;

internal class BasketDefinition
{
	public int Index;

	public double MinValue;

	public double MaxValue;

	public List<int> Indices = new List<int>();

	public BasketDefinition()
	{
		this.Index = -1;
	}
}
