/*
 * Reads reliability and Markov model data from binary input into in-memory objects.
 * ApplyToneParameters and ApplyCompactToneParameters copy a positional array of doubles into a
 * group's settings and pick the slot layout from the settings' model kind. The full form also
 * takes distribution codes and entry indices. The compact form takes only values, packed more
 * tightly. LoadModelFromFile opens a file and hands a BinaryReader to ReadModelFromReader, which
 * reads a fixed header and then boxes, simulation settings, views and placements, in that order,
 * using counts from the header. The reads whose results are dropped and the ReadBytes skips sit
 * between kept fields, so removing or reordering any read on the reader shifts every later field.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

internal partial class BinaryDiagramReader
{
	/// <summary>
	/// The layout of values depends on the kind. For example, Rate takes FailureRate from slot 0
	/// and RepairRate from slot 2, with their deviations in slots 1 and 3. Each distribution code
	/// is cast straight to DistributionType. The arrays must be at least as long as the branch
	/// reads: Standby needs 9 values and 3 codes, and FixedPhased or RatePhased need 14 values. A
	/// kind with no branch leaves the settings untouched, but its entries are still added.
	/// </summary>
	private static void ApplyToneParameters(RuleGroup group, double[] values, int[] distributions, int[] entries)
	{
		// Each branch writes only the fields its kind uses, so other fields on the settings keep
		// whatever values they already held.
		if (group.Settings.Kind == ReliabilityModel.ModelType.Fixed)
		{
			group.Settings.Unavailability = values[0];
			group.Settings.UnavailabilityDeviation = values[1];
			group.Settings.WeightFactor = values[2];
			group.Settings.WeightFactorDeviation = values[3];
			group.Settings.UnavailabilityDistribution = (ReliabilityModel.DistributionType)distributions[0];
			group.Settings.WeightFactorDistribution = (ReliabilityModel.DistributionType)distributions[1];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Rate)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.FailureRateDeviation = values[1];
			group.Settings.RepairRate = values[2];
			group.Settings.RepairRateDeviation = values[3];
			group.Settings.FailureRateDistribution = (ReliabilityModel.DistributionType)distributions[0];
			group.Settings.RepairRateDistribution = (ReliabilityModel.DistributionType)distributions[1];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Mttf)
		{
			group.Settings.Mttf = values[0];
			group.Settings.MttfDeviation = values[1];
			group.Settings.Mttr = values[2];
			group.Settings.MttrDeviation = values[3];
			group.Settings.MttfDistribution = (ReliabilityModel.DistributionType)distributions[0];
			group.Settings.MttrDistribution = (ReliabilityModel.DistributionType)distributions[1];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Dormant)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.FailureRateDeviation = values[1];
			group.Settings.Mttr = values[2];
			group.Settings.MttrDeviation = values[3];
			group.Settings.Tau = values[4];
			group.Settings.FailureRateDistribution = (ReliabilityModel.DistributionType)distributions[0];
			group.Settings.MttrDistribution = (ReliabilityModel.DistributionType)distributions[1];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Sequential)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.Tau = values[1];
			// The (int) cast truncates toward zero, so a stored 2.9 becomes 2 and -0.5 becomes 0.
			group.Settings.SequenceStart = (int)values[2];
			group.Settings.SequenceMiddle = (int)values[3];
			group.Settings.SequenceEnd = (int)values[4];
			group.Settings.Cycles = (int)values[5];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
		{
			group.Settings.WeightFactor = values[0];
			group.Settings.WeightFactorDeviation = values[1];
			group.Settings.WeightFactorDistribution = (ReliabilityModel.DistributionType)distributions[0];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Standby)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.FailureRateDeviation = values[1];
			group.Settings.Sigma = values[2];
			group.Settings.SigmaDeviation = values[3];
			group.Settings.RepairRate = values[4];
			group.Settings.RepairRateDeviation = values[5];
			group.Settings.Phases = (int)values[6];
			group.Settings.Stages = (int)values[7];
			group.Settings.Groups = (int)values[8];
			group.Settings.FailureRateDistribution = (ReliabilityModel.DistributionType)distributions[0];
			group.Settings.SigmaDistribution = (ReliabilityModel.DistributionType)distributions[1];
			group.Settings.RepairRateDistribution = (ReliabilityModel.DistributionType)distributions[2];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.FailureRateDeviation = values[1];
			group.Settings.TestInterval = values[2];
			group.Settings.FailureRateDistribution = (ReliabilityModel.DistributionType)distributions[0];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Binomial)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.FailureRateDeviation = values[1];
			group.Settings.RepairRate = values[2];
			group.Settings.RepairRateDeviation = values[3];
			group.Settings.ComponentCount = (int)values[4];
			group.Settings.ParallelCount = (int)values[5];
			group.Settings.FailureRateDistribution = (ReliabilityModel.DistributionType)distributions[0];
			group.Settings.RepairRateDistribution = (ReliabilityModel.DistributionType)distributions[1];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Poisson)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.FailureRateDeviation = values[1];
			group.Settings.ComponentCount = (int)values[2];
			group.Settings.SpareCount = (int)values[3];
			group.Settings.FailureRateDistribution = (ReliabilityModel.DistributionType)distributions[0];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.FailureRateDeviation = values[1];
			group.Settings.Mttr = values[2];
			group.Settings.MttrDeviation = values[3];
			group.Settings.FailureRateDistribution = (ReliabilityModel.DistributionType)distributions[0];
			group.Settings.MttrDistribution = (ReliabilityModel.DistributionType)distributions[1];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Weibull)
		{
			group.Settings.ScaleParameter = values[0];
			group.Settings.ScaleDeviation = values[1];
			group.Settings.ShapeParameter = values[2];
			group.Settings.ShapeDeviation = values[3];
			group.Settings.Tau = values[4];
			group.Settings.ScaleDistribution = (ReliabilityModel.DistributionType)distributions[0];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
		{
			group.Settings.Unavailability = values[0];
			group.Settings.UnavailabilityDeviation = values[1];
			group.Settings.WeightFactor = values[2];
			group.Settings.WeightFactorDeviation = values[3];
			// Slots 4 through 13 become the ten coefficients, and the Coefficients and
			// CoefficientMaxes arrays must each hold at least ten elements. Each max is the
			// coefficient times the unavailability in slot 0. For example, values[0] = 0.01 and
			// values[4] = 2 give Coefficients[0] = 2 and CoefficientMaxes[0] = 0.02.
			for (int i = 0; i < 10; i++)
			{
				group.Settings.Coefficients[i] = values[i + 4];
				group.Settings.CoefficientMaxes[i] = values[i + 4] * values[0];
			}
			group.Settings.UnavailabilityDistribution = (ReliabilityModel.DistributionType)distributions[0];
			group.Settings.WeightFactorDistribution = (ReliabilityModel.DistributionType)distributions[1];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.FailureRateDeviation = values[1];
			group.Settings.RepairRate = values[2];
			group.Settings.RepairRateDeviation = values[3];
			// This works like the FixedPhased loop, but the product goes into CoefficientMins and
			// is scaled by the failure rate. For example, 1e-4 times a coefficient of 3 gives
			// 3e-4.
			for (int j = 0; j < 10; j++)
			{
				group.Settings.Coefficients[j] = values[j + 4];
				group.Settings.CoefficientMins[j] = values[j + 4] * values[0];
			}
			group.Settings.FailureRateDistribution = (ReliabilityModel.DistributionType)distributions[0];
			group.Settings.RepairRateDistribution = (ReliabilityModel.DistributionType)distributions[1];
		}
		// This runs for every kind, including kinds with no branch above. A value of -1 marks an
		// unused slot and is skipped. All other values go to AddEntry in array order, with
		// duplicates passed on as they appear.
		for (int k = 0; k < entries.Length; k++)
		{
			if (entries[k] != -1)
			{
				group.AddEntry(entries[k]);
			}
		}
	}

	/// <summary>
	/// The compact layout has no deviations or distribution codes, so each kind's fields sit in
	/// adjacent slots. Rate, for example, reads values[0] and values[1] here instead of values[0]
	/// and values[2]. Sequential and EtInitiator have no branch, so groups of those kinds are left
	/// unchanged. Weibull keeps ShapeDeviation but not ScaleDeviation.
	/// </summary>
	private static void ApplyCompactToneParameters(RuleGroup group, double[] values)
	{
		if (group.Settings.Kind == ReliabilityModel.ModelType.Fixed)
		{
			group.Settings.Unavailability = values[0];
			group.Settings.WeightFactor = values[1];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Rate)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.RepairRate = values[1];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Mttf)
		{
			group.Settings.Mttf = values[0];
			group.Settings.Mttr = values[1];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Dormant)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.Mttr = values[1];
			group.Settings.Tau = values[2];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Standby)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.Sigma = values[1];
			group.Settings.RepairRate = values[2];
			// As in the full layout, the counts are truncated from doubles, so 3.7 becomes 3.
			group.Settings.Phases = (int)values[3];
			group.Settings.Stages = (int)values[4];
			group.Settings.Groups = (int)values[5];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.TestInterval = values[1];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Binomial)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.RepairRate = values[1];
			group.Settings.ComponentCount = (int)values[2];
			group.Settings.ParallelCount = (int)values[3];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Poisson)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.ComponentCount = (int)values[1];
			group.Settings.SpareCount = (int)values[2];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.Mttr = values[1];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Weibull)
		{
			group.Settings.ScaleParameter = values[0];
			group.Settings.ShapeParameter = values[1];
			group.Settings.ShapeDeviation = values[2];
			// The compact record carries Tau in values[3], while the full layout reads it from
			// values[4].
			group.Settings.Tau = values[3];
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
		{
			group.Settings.Unavailability = values[0];
			group.Settings.WeightFactor = values[1];
			// The coefficients come from slots 2 through 11, so a compact FixedPhased or
			// RatePhased record needs at least twelve values. For example, values[0] = 0.05 and
			// values[2] = 4 give Coefficients[0] = 4 and CoefficientMaxes[0] = 0.2.
			for (int i = 0; i < 10; i++)
			{
				group.Settings.Coefficients[i] = values[i + 2];
				group.Settings.CoefficientMaxes[i] = values[i + 2] * values[0];
			}
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
		{
			group.Settings.FailureRate = values[0];
			group.Settings.RepairRate = values[1];
			for (int j = 0; j < 10; j++)
			{
				group.Settings.Coefficients[j] = values[j + 2];
				group.Settings.CoefficientMins[j] = values[j + 2] * values[0];
			}
		}
	}

	/// <summary>
	/// Any nonzero value counts as true, negatives included, so -1 and 7 both give true and only 0
	/// gives false.
	/// </summary>
	public static bool IntToBool(int value)
	{
		return value != 0;
	}

	/// <summary>
	/// Returns false without a dialog when the file does not exist. Returns false when
	/// ReadModelFromReader rejects the data. If opening or reading throws, it shows an error dialog
	/// and returns false. The version check is always requested.
	/// </summary>
	public static bool LoadModelFromFile(MarkovModel model, string fileName)
	{
		if (!File.Exists(fileName))
		{
			return false;
		}
		try
		{
			FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			BinaryReader binaryReader = new BinaryReader(fileStream);
			// In the code shown, ReadModelFromReader returns false only when the version check
			// fails, which happens before the model is changed.
			if (!BinaryDiagramReader.ReadModelFromReader(model, binaryReader, true))
			{
				binaryReader.Close();
				fileStream.Close();
				return false;
			}
			binaryReader.Close();
			fileStream.Close();
		}
		catch (Exception ex)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading Markov file"), ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
		}
		return true;
	}

	public static bool ReadModelFromReader(MarkovModel model, BinaryReader reader, bool checkVersion)
	{
		// The header begins with three Int16 values. Only the first, the version, is kept. The
		// other two are read only to move past them.
		short version = reader.ReadInt16();
		reader.ReadInt16();
		reader.ReadInt16();
		// With checkVersion set, only versions below 3 are rejected. When a caller passes false,
		// any version is read with the same layout.
		if (checkVersion && version < 3)
		{
			MessageHelper.ShowMessage(Translator.Translate("Invalid file version") + "(" + version.ToString() + "). " + Translator.Translate("File version must be 11"));
			return false;
		}
		// The header holds sixty Int32 counts, but only the first four are used: boxes, simulation
		// settings, views and placements. The rest are read just to reach the next field.
		int[] counts = new int[60];
		for (int i = 0; i < 60; i++)
		{
			counts[i] = reader.ReadInt32();
		}
		int boxCount = counts[0];
		int settingsCount = counts[1];
		int viewCount = counts[2];
		int placementCount = counts[3];
		double[] reservedValues = new double[10];
		for (int j = 0; j < 10; j++)
		{
			reservedValues[j] = BinaryDiagramReader.ReadDoubleValue(reader);
		}
		// Two fixed-width strings of 41 and 7 characters follow the counts. Their contents are
		// dropped.
		BinaryDiagramReader.ReadFixedString(reader, 41);
		BinaryDiagramReader.ReadFixedString(reader, 7);
		model.MissionTime = BinaryDiagramReader.ReadDoubleValue(reader);
		model.StepSize = BinaryDiagramReader.ReadDoubleValue(reader);
		model.MaxTimeStep = BinaryDiagramReader.ReadDoubleValue(reader);
		model.ViewOrigin.X = BinaryDiagramReader.ReadDoubleValue(reader);
		model.ViewOrigin.Y = BinaryDiagramReader.ReadDoubleValue(reader);
		model.Zoom = BinaryDiagramReader.ReadDoubleValue(reader);
		// The stored view index is one-based, so a stored 1 becomes 0 and a stored 0 becomes -1.
		model.CurrentViewIndex = reader.ReadInt32() - 1;
		// 1111 doubles and then 7 more are read and dropped before the UseMean flag.
		for (int k = 0; k < 1111; k++)
		{
			BinaryDiagramReader.ReadDoubleValue(reader);
		}
		for (int l = 0; l < 7; l++)
		{
			BinaryDiagramReader.ReadDoubleValue(reader);
		}
		model.UseMean = BinaryDiagramReader.IntToBool(reader.ReadInt32());
		// Each box is appended through AddBox and filled from a fixed sequence of fields. A
		// 112-byte tail per record is skipped to reach the next box.
		for (int m = 0; m < boxCount; m++)
		{
			int boxIndex = model.AddBox();
			Box box = model.GetBox(boxIndex);
			box.Name = BinaryDiagramReader.ReadFixedString(reader, 33);
			box.Description = BinaryDiagramReader.ReadFixedString(reader, 121);
			box.InitialProbability = BinaryDiagramReader.ReadDoubleValue(reader);
			box.IsFailureState = BinaryDiagramReader.IntToBool(reader.ReadInt32());
			box.Left = BinaryDiagramReader.ReadDoubleValue(reader);
			box.Top = BinaryDiagramReader.ReadDoubleValue(reader);
			box.Width = BinaryDiagramReader.ReadDoubleValue(reader);
			box.Margins[0] = BinaryDiagramReader.ReadDoubleValue(reader);
			box.Margins[1] = BinaryDiagramReader.ReadDoubleValue(reader);
			box.Margins[2] = BinaryDiagramReader.ReadDoubleValue(reader);
			box.Margins[3] = BinaryDiagramReader.ReadDoubleValue(reader);
			box.Height = BinaryDiagramReader.ReadDoubleValue(reader);
			box.LabelOffset.X = BinaryDiagramReader.ReadDoubleValue(reader);
			box.LabelOffset.Y = BinaryDiagramReader.ReadDoubleValue(reader);
			reader.ReadBytes(112);
		}
		for (int n = 0; n < settingsCount; n++)
		{
			int settingsIndex = model.AddSimulationSettings();
			SimulationSettings settings = model.GetSimulationSettings(settingsIndex);
			settings.StartIndex = reader.ReadInt32();
			// When the file has no views, StartIndex is forced to -1. The Int32 is still read
			// first so the position stays aligned.
			if (viewCount == 0)
			{
				settings.StartIndex = -1;
			}
			settings.EndIndex = reader.ReadInt32();
			settings.SourceIndex = reader.ReadInt32();
			// Code 1 means since mission start and 2 means since phase start. Any other value,
			// including 0 or an out-of-range number, maps to Constant.
			int timeDependence = reader.ReadInt32();
			if (timeDependence == 1)
			{
				settings.TimeDependence = MarkovModel.TimeDependenceType.SinceMissionStart;
			}
			else if (timeDependence == 2)
			{
				settings.TimeDependence = MarkovModel.TimeDependenceType.SincePhaseStart;
			}
			else
			{
				settings.TimeDependence = MarkovModel.TimeDependenceType.Constant;
			}
			bool hasGroup = BinaryDiagramReader.IntToBool(reader.ReadInt32());
			int groupIndex = reader.ReadInt32();
			// Both Int32 fields are always read. GroupIndex is set only when the flag is nonzero
			// and the index is not -1, so a flag of 1 with index -1 leaves the default from
			// AddSimulationSettings.
			if (hasGroup && groupIndex != -1)
			{
				settings.GroupIndex = groupIndex;
			}
			settings.Scale = BinaryDiagramReader.ReadDoubleValue(reader);
			settings.X = BinaryDiagramReader.ReadDoubleValue(reader);
			settings.Y = BinaryDiagramReader.ReadDoubleValue(reader);
			settings.Width = BinaryDiagramReader.ReadDoubleValue(reader);
			// A stored width of exactly 0.0 is replaced with 1.0. Any other value, negatives
			// included, is kept as it is.
			if (settings.Width == 0.0)
			{
				settings.Width = 1.0;
			}
			settings.Height = BinaryDiagramReader.ReadDoubleValue(reader);
			settings.Depth = BinaryDiagramReader.ReadDoubleValue(reader);
			// Three doubles between Depth and Threshold are read and dropped.
			for (int skip = 0; skip < 3; skip++)
			{
				BinaryDiagramReader.ReadDoubleValue(reader);
			}
			settings.Threshold = BinaryDiagramReader.ReadDoubleValue(reader);
			reader.ReadBytes(112);
		}
		for (int viewNumber = 0; viewNumber < viewCount; viewNumber++)
		{
			int viewIndex = model.AddView();
			ViewSettings view = model.GetView(viewIndex);
			view.Title = BinaryDiagramReader.ReadFixedString(reader, 121);
			view.Zoom = BinaryDiagramReader.ReadDoubleValue(reader);
			// A view zoom of exactly 0.0 is stored as 1.0.
			if (view.Zoom == 0.0)
			{
				view.Zoom = 1.0;
			}
			view.ShowGrid = BinaryDiagramReader.IntToBool(reader.ReadInt32());
			view.Columns = reader.ReadInt32();
			view.Rows = reader.ReadInt32();
			view.Priority = reader.ReadInt32();
			reader.ReadBytes(96);
			// The first view read sets ActiveViewIndex to 0 if it was still -1. Later views leave
			// it alone, and a file with no views never changes it.
			if (model.ActiveViewIndex == -1)
			{
				model.ActiveViewIndex = 0;
			}
		}
		// Placement records use the same time-dependence codes as the simulation settings. A Y of
		// exactly 0.0 becomes 1.0, and a 96-byte tail per record is skipped.
		for (int placementNumber = 0; placementNumber < placementCount; placementNumber++)
		{
			int placementIndex = model.AddPlacement();
			Placement2 placement = model.GetPlacement(placementIndex);
			placement.Name = BinaryDiagramReader.ReadFixedString(reader, 33);
			placement.Caption = BinaryDiagramReader.ReadFixedString(reader, 121);
			int placementTimeDependence = reader.ReadInt32();
			if (placementTimeDependence == 1)
			{
				placement.TimeDependence = MarkovModel.TimeDependenceType.SinceMissionStart;
			}
			else if (placementTimeDependence == 2)
			{
				placement.TimeDependence = MarkovModel.TimeDependenceType.SincePhaseStart;
			}
			else
			{
				placement.TimeDependence = MarkovModel.TimeDependenceType.Constant;
			}
			placement.X = BinaryDiagramReader.ReadDoubleValue(reader);
			placement.Y = BinaryDiagramReader.ReadDoubleValue(reader);
			if (placement.Y == 0.0)
			{
				placement.Y = 1.0;
			}
			placement.Width = BinaryDiagramReader.ReadDoubleValue(reader);
			placement.Height = BinaryDiagramReader.ReadDoubleValue(reader);
			reader.ReadBytes(96);
		}
		// Returns true once the counted records are consumed. Any bytes after the last placement
		// are neither read nor checked.
		return true;
	}
}
