/// <summary>
/// The beta factor worked out from the IEC 61508-6 Annex D checklist answers that CCFIECForm stores in
/// the flags and levels.
/// </summary>
internal partial class ComponentSpec
{
	// One row per checklist flag: flag, X and Y for a logic subsystem, X and Y for sensors or final
	// elements. Flags 14 (enhanced redundancy) and 4 (safe state) are scored apart.
	private static readonly double[,] IecScores = new double[,]
	{
		{ 5, 1.5, 1.5, 1.0, 2.0 },
		{ 6, 3.0, 1.0, 0.0, 0.0 },
		{ 7, 2.5, 0.5, 0.0, 0.0 },
		{ 8, 0.0, 0.0, 2.5, 1.5 },
		{ 9, 0.0, 0.0, 2.5, 0.5 },
		{ 10, 7.0, 0.0, 7.5, 0.0 },
		{ 11, 5.0, 0.0, 5.5, 0.0 },
		{ 12, 0.0, 0.0, 9.0, 0.0 },
		{ 13, 0.0, 0.0, 6.5, 0.0 },
		{ 16, 2.0, 1.0, 0.0, 0.0 },
		{ 17, 3.0, 1.5, 0.0, 0.0 },
		{ 18, 1.0, 1.0, 0.0, 0.0 },
		{ 19, 1.0, 0.5, 1.0, 2.0 },
		{ 20, 2.5, 0.0, 2.5, 0.0 },
		{ 21, 0.5, 0.5, 0.5, 0.5 },
		{ 22, 0.5, 1.0, 1.0, 1.0 },
		{ 23, 1.0, 1.5, 1.5, 1.5 },
		{ 24, 1.0, 0.0, 0.0, 0.0 },
		{ 25, 1.5, 0.5, 1.5, 0.5 },
		{ 26, 2.0, 0.0, 2.0, 0.0 },
		{ 27, 0.0, 3.0, 0.0, 3.0 },
		{ 28, 0.0, 3.0, 0.0, 3.0 },
		{ 29, 0.5, 3.5, 0.5, 3.5 },
		{ 30, 0.0, 1.5, 0.5, 1.5 },
		{ 31, 1.5, 0.5, 2.0, 1.0 },
		{ 32, 0.5, 0.5, 0.5, 0.5 },
		{ 33, 0.5, 1.0, 0.5, 1.5 },
		{ 34, 0.5, 1.0, 0.0, 0.0 },
		{ 35, 0.0, 0.0, 1.0, 1.0 },
		{ 36, 2.0, 3.0, 2.0, 3.0 },
		{ 37, 0.5, 4.5, 0.5, 4.5 },
		{ 38, 0.5, 2.5, 0.5, 2.5 },
		{ 39, 3.0, 1.0, 3.0, 1.0 },
		{ 40, 2.0, 1.0, 2.0, 1.0 },
		{ 41, 10.0, 10.0, 10.0, 10.0 }
	};

	// Z by diagnostic coverage (level 1: >=99%, >=90%, >=60%) and test interval (level 2 for a logic
	// subsystem, level 3 for sensors or final elements), shortest interval first.
	private static readonly double[,] IecLogicZ = new double[,]
	{
		{ 2.0, 1.0, 0.0 },
		{ 1.5, 0.5, 0.0 },
		{ 1.0, 0.0, 0.0 }
	};

	private static readonly double[,] IecSensorZ = new double[,]
	{
		{ 2.0, 1.5, 1.0, 0.0 },
		{ 1.5, 1.0, 0.5, 0.0 },
		{ 1.0, 0.5, 0.0, 0.0 }
	};

	// M and N of the voting choices in the order of level 4, and the factor that turns the 1oo2
	// beta into the beta of that voting.
	private static readonly int[] IecVoteM = new int[] { 1, 1, 1, 1, 2, 2, 2, 3, 3, 4 };
	private static readonly int[] IecVoteN = new int[] { 2, 3, 4, 5, 3, 4, 5, 4, 5, 5 };
	private static readonly double[] IecVoteFactor = new double[] { 1.0, 0.5, 0.3, 0.2, 1.5, 0.6, 0.4, 1.75, 0.8, 2.0 };

	/// <summary>
	/// Sums X and Y of the checked measures for the subsystem type (flag 0), takes Z from the
	/// diagnostic coverage and test interval, maps SD = X(Z + 1) + Y to the beta table and applies the
	/// voting factor. Returns the factor as a fraction.
	/// </summary>
	public double CalculateFactor()
	{
		bool sensors = this.IsFlagSet(0);
		int column = sensors ? 3 : 1;
		double x = 0.0;
		double y = 0.0;
		for (int i = 0; i < IecScores.GetLength(0); i++)
		{
			if (this.IsFlagSet((int)IecScores[i, 0]))
			{
				x += IecScores[i, column];
				y += IecScores[i, column + 1];
			}
		}
		int vote = 0;
		if (this.IsFlagSet(14) && this.GetLevel(4) >= 0 && this.GetLevel(4) < IecVoteFactor.Length)
		{
			vote = this.GetLevel(4);
			int spare = IecVoteN[vote] - IecVoteM[vote];
			if (spare > 2)
			{
				x += 2.0;
				y += 0.5;
			}
			else if (spare == 2)
			{
				x += 1.0;
				y += 0.5;
			}
		}
		double z = 0.0;
		int coverage = this.GetLevel(1);
		if (this.IsFlagSet(4) && coverage >= 0 && coverage < 3)
		{
			if (sensors)
			{
				int interval = this.GetLevel(3);
				if (interval >= 0 && interval < 4)
				{
					z = IecSensorZ[coverage, interval];
				}
			}
			else
			{
				int interval = this.GetLevel(2);
				if (interval >= 0 && interval < 3)
				{
					z = IecLogicZ[coverage, interval];
				}
			}
		}
		double score = x * (z + 1.0) + y;
		double beta;
		if (score >= 120.0)
		{
			beta = sensors ? 0.01 : 0.005;
		}
		else if (score >= 70.0)
		{
			beta = sensors ? 0.02 : 0.01;
		}
		else if (score >= 45.0)
		{
			beta = sensors ? 0.05 : 0.02;
		}
		else
		{
			beta = sensors ? 0.1 : 0.05;
		}
		return beta * IecVoteFactor[vote];
	}
}
