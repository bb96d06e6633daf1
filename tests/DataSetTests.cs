using System.IO;
using ReliabilityWorkbench.Dll;
using Xunit;

public class DataSetTests
{
	// The automation DataSet (plug-ins', other programs' way in), begun behind its licence check (the caller's
	// own flags set): a sample is read, analysed and written, and opens with its results. TOP = Pump OR
	// (Valve A AND Valve B) = 1 - 0.99 x (1 - 0.02 x 0.03); the RBD's cut sets {Pump}, {Valve A, Valve B} sum to
	// 0.0106; three blocks share a reliability of 0.9 (rate ln(1/0.9) / 100 h) equally. The result cleared
	// first is set again by the analysis.
	[Theory]
	[InlineData("Fault Tree Sample.rwb", "FTETP", "FTETPseudoGates", 0, "Unavailability", 0.010594)]
	[InlineData("RBD Sample.rwb", "RBD", "RBDPseudoGates", 5, "Unavailability", 0.0106)]
	[InlineData("Reliability Allocation Sample.rwb", "Allocation", "AllocationBlocks", 0, "Minimum", 0.00035120333)]
	public void A_sample_analysed_through_the_data_set_is_written_with_its_results(string sample, string analysis, string results, int row, string column, double expected)
	{
		DataSet dataSet = new DataSet();
		dataSet.isLicensed = true;
		dataSet.hasFaultTreeLicense = true;
		dataSet.hasRbdLicense = true;
		dataSet.hasAllocationLicense = true;
		string projects = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../data/Projects/Default");
		Assert.True(dataSet.Read(Path.Combine(projects, sample)));
		if (row < dataSet.GetTable(results).RowCount())
			dataSet.GetTable(results).GetRow(row).GetValue(column).SetDouble(0.0);
		Assert.True((bool)typeof(DataSet).GetMethod(analysis + "PerformAnalysis").Invoke(dataSet, new object[] { false }));
		string file = Path.Combine(Path.GetTempPath(), "i29-" + analysis + ".rwbx");
		Assert.True(dataSet.Write(file, false));
		Assert.True(dataSet.Read(file));
		File.Delete(file);
		Assert.Equal(expected, dataSet.GetTable(results).GetRow(row).GetValue(column).GetDouble(), 9);
	}
}
