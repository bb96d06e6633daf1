/*
 * Holds a pair of doubles, Minimum and Maximum.
 */
using System;

internal class Range
{
	public double Minimum;

	public double Maximum;
}
