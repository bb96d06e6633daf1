using System;

internal partial class AnalysisState
{
	/// <summary>
	/// Keeps only the minimal rows of a packed row list ([width, e1..ewidth] per row): a row that
	/// holds every event of another kept row is dropped, and of two equal rows the first is kept.
	/// state.Depth is the row count and state.Index the event count (the size of workspace). A
	/// state.Position above 0 splits the rows into two lists that are each minimal already, so
	/// only rows from different lists are compared. The kept rows are packed to the front of rows
	/// and their count is returned in resultCount.
	/// </summary>
	public static AnalysisState.SolveStatus RemoveNonMinimalRows(AnalysisState.SearchState state, int[] rows, int[] workspace, ref int resultCount)
	{
		try
		{
			int count = state.Depth;
			int[] offsets = new int[count];
			bool[] removed = new bool[count];
			int offset = 0;
			for (int i = 0; i < count; i++)
			{
				offsets[i] = offset;
				offset = offset + rows[offset] + 1;
			}
			for (int e = 0; e < state.Index; e++)
			{
				workspace[e] = 0;
			}
			for (int i = 0; i < count; i++)
			{
				// Marks row i's events with i + 1, so no clearing is needed between rows.
				int width = rows[offsets[i]];
				for (int k = 0; k < width; k++)
				{
					workspace[rows[offsets[i] + k + 1]] = i + 1;
				}
				for (int j = 0; j < count && !removed[i]; j++)
				{
					if (j == i || removed[j])
					{
						continue;
					}
					if (state.Position > 0 && (i < state.Position) == (j < state.Position))
					{
						continue;
					}
					int otherWidth = rows[offsets[j]];
					if (otherWidth > width || (otherWidth == width && j > i))
					{
						continue;
					}
					bool subset = true;
					for (int k = 0; k < otherWidth; k++)
					{
						if (workspace[rows[offsets[j] + k + 1]] != i + 1)
						{
							subset = false;
							break;
						}
					}
					if (subset)
					{
						removed[i] = true;
					}
				}
			}
			int target = 0;
			int kept = 0;
			for (int i = 0; i < count; i++)
			{
				if (removed[i])
				{
					continue;
				}
				int width = rows[offsets[i]];
				for (int k = 0; k < width + 1; k++)
				{
					rows[target + k] = rows[offsets[i] + k];
				}
				target = target + width + 1;
				kept++;
			}
			resultCount = kept;
		}
		catch (Exception)
		{
			return AnalysisState.SolveStatus.Cancelled;
		}
		return AnalysisState.SolveStatus.Success;
	}
}
