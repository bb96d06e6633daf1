/*
 * Serializes a Markov model into a fixed-layout little-endian binary file through a set of small
 * static writers, and provides helpers that map fault-tree objects to numeric codes, parameter
 * arrays and label text. SaveModelFile opens or truncates the target file and hands a BinaryWriter
 * to WriteModelData. WriteModelData writes a header holding the record counts, then the box,
 * simulation-settings, view-settings and placement records, in that same order. The record loops
 * go through the fixed-width primitives and WriteFixedString, so each record kind has a constant
 * size. The parameter-filling and label helpers work only on caller-supplied arrays and model
 * lookups and keep no state between calls.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;

partial class BinaryDiagramReader
{
	private static void WriteInt32(BinaryWriter writer, int value)
	{
		writer.Write(value);
	}

	/// <summary>
	/// Narrows to a 16-bit value by a plain cast, so out-of-range inputs wrap instead of failing:
	/// 70000 is written as 4464.
	/// </summary>
	private static void WriteInt16(BinaryWriter writer, int value)
	{
		short num = (short)value;
		writer.Write(num);
	}

	private static void WriteDouble(BinaryWriter writer, double value)
	{
		writer.Write(value);
	}

	/// <summary>
	/// Narrows the double to a 4-byte float, so precision beyond float range is lost in the file.
	/// </summary>
	private static void WriteSingle(BinaryWriter writer, double value)
	{
		writer.Write((float)value);
	}

	private static void WriteByte(BinaryWriter writer, int value)
	{
		writer.Write((byte)value);
	}

	/// <summary>
	/// Emits count zero bytes; a count of zero or less writes nothing.
	/// </summary>
	private static void WritePadding(BinaryWriter writer, int count)
	{
		for (int i = 0; i < count; i++)
		{
			writer.Write((byte)0);
		}
	}

	public static int BoolToInt(bool value)
	{
		if (value)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Always writes exactly length bytes. At most length - 1 characters are copied, so the last
	/// byte stays zero. With text "ABC" and length 3 the output is 'A', 'B', 0. Empty text gives
	/// all zeros. A null text throws at ToCharArray.
	/// </summary>
	private static void WriteFixedString(BinaryWriter writer, int length, string text)
	{
		// When the legacy setting is on, the code-page path is tried first; only if it reports
		// failure does the plain per-character path below run.
		if (StartupSettings.Settings.legacyNonStandardEncoding && TryWriteLegacyString(writer, length, text))
		{
			return;
		}
		char[] array = text.ToCharArray();
		byte[] array2 = new byte[length];
		for (int i = 0; i < array.Length; i++)
		{
			// Characters past length - 1 are skipped, not an error, so overlong text is silently
			// cut off.
			if (i >= length - 1)
			{
				continue;
			}
			char c = array[i];
			// The cast keeps only the low 8 bits of each UTF-16 char, so characters above 255 turn
			// into unrelated bytes.
			array2[i] = (byte)c;
		}
		for (int j = 0; j < length; j++)
		{
			writer.Write(array2[j]);
		}
	}

	/// <summary>
	/// Encodes text with the configured code page into a zero-filled buffer of length bytes,
	/// copying at most length - 1 encoded bytes. It returns false on any exception so the caller
	/// can fall back. Truncation counts encoded bytes, not characters, so a multi-byte character
	/// can be cut in half at the limit.
	/// </summary>
	private static bool TryWriteLegacyString(BinaryWriter writer, int length, string text)
	{
		try
		{
			// GetEncoding throws for an unknown or unavailable code page. That lands in the catch
			// before any byte reaches the writer.
			System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(StartupSettings.Settings.legacyCodePage);
			byte[] array = new byte[length];
			byte[] bytes = encoding.GetBytes(text);
			for (int i = 0; i < bytes.Length; i++)
			{
				if (i < length - 1)
				{
					array[i] = bytes[i];
				}
			}
			for (int j = 0; j < length; j++)
			{
				writer.Write(array[j]);
			}
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Lower maps to 1 and Upper to 2; every other mode, including the ones GetConnectionTypeCode
	/// handles, maps to 0.
	/// </summary>
	private static int GetPhaseCode(AnalysisState.ClampMode mode)
	{
		if (mode == AnalysisState.ClampMode.Lower)
		{
			return 1;
		}
		if (mode == AnalysisState.ClampMode.Upper)
		{
			return 2;
		}
		return 0;
	}

	/// <summary>
	/// Disabled is the only mode given a negative code (-1). Lower, Upper and any unlisted mode
	/// fall through to 0, so 0 cannot tell those apart.
	/// </summary>
	private static int GetConnectionTypeCode(AnalysisState.ClampMode mode)
	{
		if (mode == AnalysisState.ClampMode.Linear)
		{
			return 1;
		}
		if (mode == AnalysisState.ClampMode.Step)
		{
			return 2;
		}
		if (mode == AnalysisState.ClampMode.Spline)
		{
			return 3;
		}
		if (mode == AnalysisState.ClampMode.Exponential)
		{
			return 4;
		}
		if (mode == AnalysisState.ClampMode.Logarithmic)
		{
			return 5;
		}
		if (mode == AnalysisState.ClampMode.Disabled)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Copies a failure model's numeric settings into values and its distribution enums into
	/// distributions, laid out by model kind. It then records which generic parameters feed the
	/// model in parameterIndices. The caller must size the arrays: values needs 14 slots for the
	/// phased kinds, distributions needs 3 for Standby, and parameterIndices needs 10. Only the
	/// slots listed for the current kind are written; the rest of values and distributions keep
	/// whatever the caller left in them.
	/// </summary>
	private static void FillModelParameters(FaultTreeModel model, RuleGroup group, double[] values, int[] distributions, int[] parameterIndices, int indexOffset)
	{
		// Most kinds use the layout value, deviation, value, deviation in slots 0–3. Extra scalars
		// follow from slot 4. An unlisted kind leaves values and distributions untouched.
		if (group.Settings.Kind == ReliabilityModel.ModelType.Fixed)
		{
			values[0] = group.Settings.Unavailability;
			values[1] = group.Settings.UnavailabilityDeviation;
			values[2] = group.Settings.WeightFactor;
			values[3] = group.Settings.WeightFactorDeviation;
			distributions[0] = (int)group.Settings.UnavailabilityDistribution;
			distributions[1] = (int)group.Settings.WeightFactorDistribution;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Rate)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.FailureRateDeviation;
			values[2] = group.Settings.RepairRate;
			values[3] = group.Settings.RepairRateDeviation;
			distributions[0] = (int)group.Settings.FailureRateDistribution;
			distributions[1] = (int)group.Settings.RepairRateDistribution;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Mttf)
		{
			values[0] = group.Settings.Mttf;
			values[1] = group.Settings.MttfDeviation;
			values[2] = group.Settings.Mttr;
			values[3] = group.Settings.MttrDeviation;
			distributions[0] = (int)group.Settings.MttfDistribution;
			distributions[1] = (int)group.Settings.MttrDistribution;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Dormant)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.FailureRateDeviation;
			values[2] = group.Settings.Mttr;
			values[3] = group.Settings.MttrDeviation;
			values[4] = group.Settings.Tau;
			distributions[0] = (int)group.Settings.FailureRateDistribution;
			distributions[1] = (int)group.Settings.MttrDistribution;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Sequential)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.Tau;
			values[2] = group.Settings.SequenceStart;
			values[3] = group.Settings.SequenceMiddle;
			values[4] = group.Settings.SequenceEnd;
			values[5] = group.Settings.Cycles;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
		{
			values[0] = group.Settings.WeightFactor;
			values[1] = group.Settings.WeightFactorDeviation;
			distributions[0] = (int)group.Settings.WeightFactorDistribution;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Standby)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.FailureRateDeviation;
			values[2] = group.Settings.Sigma;
			values[3] = group.Settings.SigmaDeviation;
			values[4] = group.Settings.RepairRate;
			values[5] = group.Settings.RepairRateDeviation;
			values[6] = group.Settings.Phases;
			values[7] = group.Settings.Stages;
			values[8] = group.Settings.Groups;
			distributions[0] = (int)group.Settings.FailureRateDistribution;
			distributions[1] = (int)group.Settings.SigmaDistribution;
			distributions[2] = (int)group.Settings.RepairRateDistribution;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.FailureRateDeviation;
			values[2] = group.Settings.TestInterval;
			distributions[0] = (int)group.Settings.FailureRateDistribution;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Binomial)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.FailureRateDeviation;
			values[2] = group.Settings.RepairRate;
			values[3] = group.Settings.RepairRateDeviation;
			values[4] = group.Settings.ComponentCount;
			values[5] = group.Settings.ParallelCount;
			distributions[0] = (int)group.Settings.FailureRateDistribution;
			distributions[1] = (int)group.Settings.RepairRateDistribution;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Poisson)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.FailureRateDeviation;
			values[2] = group.Settings.ComponentCount;
			values[3] = group.Settings.SpareCount;
			distributions[0] = (int)group.Settings.FailureRateDistribution;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.FailureRateDeviation;
			values[2] = group.Settings.Mttr;
			values[3] = group.Settings.MttrDeviation;
			distributions[0] = (int)group.Settings.FailureRateDistribution;
			distributions[1] = (int)group.Settings.MttrDistribution;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Weibull)
		{
			values[0] = group.Settings.ScaleParameter;
			values[1] = group.Settings.ScaleDeviation;
			values[2] = group.Settings.ShapeParameter;
			values[3] = group.Settings.ShapeDeviation;
			values[4] = group.Settings.Tau;
			distributions[0] = (int)group.Settings.ScaleDistribution;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
		{
			values[0] = group.Settings.Unavailability;
			values[1] = group.Settings.UnavailabilityDeviation;
			values[2] = group.Settings.WeightFactor;
			values[3] = group.Settings.WeightFactorDeviation;
			// Phased kinds append ten coefficients after the four base values, filling slots 4–13.
			// Settings.Coefficients must therefore hold at least ten entries.
			for (int i = 0; i < 10; i++)
			{
				values[i + 4] = group.Settings.Coefficients[i];
			}
			distributions[0] = (int)group.Settings.UnavailabilityDistribution;
			distributions[1] = (int)group.Settings.WeightFactorDistribution;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.FailureRateDeviation;
			values[2] = group.Settings.RepairRate;
			values[3] = group.Settings.RepairRateDeviation;
			for (int j = 0; j < 10; j++)
			{
				values[j + 4] = group.Settings.Coefficients[j];
			}
			distributions[0] = (int)group.Settings.FailureRateDistribution;
			distributions[1] = (int)group.Settings.RepairRateDistribution;
		}
		// Every slot starts at -1, meaning no parameter of that measure is linked. Slots the loop
		// below does not reach keep -1.
		for (int k = 0; k < 10; k++)
		{
			parameterIndices[k] = -1;
		}
		// Each referenced parameter's measure type picks a fixed slot. If two references share a
		// measure, the later one overwrites the earlier. Measures not listed here are ignored.
		for (int l = 0; l < group.EntryCount(); l++)
		{
			RuleReference reference = group.GetEntry(l);
			ReliabilityParameter parameter = model.GetGenericParameter(reference.Index);
			if (parameter.Measure == ReliabilityParameter.MeasureType.FailureRate)
			{
				// The stored index is shifted by indexOffset: a reference to parameter 3 with
				// offset 100 is written as 103.
				parameterIndices[0] = reference.Index + indexOffset;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.TestInterval)
			{
				parameterIndices[1] = reference.Index + indexOffset;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.TimeAtRisk)
			{
				parameterIndices[2] = reference.Index + indexOffset;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.Unavailability)
			{
				parameterIndices[3] = reference.Index + indexOffset;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.Frequency)
			{
				parameterIndices[4] = reference.Index + indexOffset;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.RepairRate)
			{
				parameterIndices[5] = reference.Index + indexOffset;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.MeanTimeToFailure)
			{
				parameterIndices[6] = reference.Index + indexOffset;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.MeanTimeToRepair)
			{
				parameterIndices[7] = reference.Index + indexOffset;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.StandbyFailureRate)
			{
				parameterIndices[8] = reference.Index + indexOffset;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.CharacteristicLifetime)
			{
				parameterIndices[9] = reference.Index + indexOffset;
			}
		}
	}

	/// <summary>
	/// Compact form of FillModelParameters with the deviations and distributions dropped. For
	/// example, Fixed gives [Unavailability, WeightFactor] instead of four values. Weibull still
	/// includes ShapeDeviation in slot 2. Phased kinds put their ten coefficients in slots 2–11, so
	/// values needs 12 slots. Unlisted kinds leave values untouched.
	/// </summary>
	private static void FillShortParameters(FaultTreeModel model, RuleGroup group, double[] values)
	{
		if (group.Settings.Kind == ReliabilityModel.ModelType.Fixed)
		{
			values[0] = group.Settings.Unavailability;
			values[1] = group.Settings.WeightFactor;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Rate)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.RepairRate;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Mttf)
		{
			values[0] = group.Settings.Mttf;
			values[1] = group.Settings.Mttr;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Dormant)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.Mttr;
			values[2] = group.Settings.Tau;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Sequential)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.Tau;
			values[2] = group.Settings.SequenceStart;
			values[3] = group.Settings.SequenceMiddle;
			values[4] = group.Settings.SequenceEnd;
			values[5] = group.Settings.Cycles;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
		{
			values[0] = group.Settings.WeightFactor;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Standby)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.Sigma;
			values[2] = group.Settings.RepairRate;
			values[3] = group.Settings.Phases;
			values[4] = group.Settings.Stages;
			values[5] = group.Settings.Groups;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.TestInterval;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Binomial)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.RepairRate;
			values[2] = group.Settings.ComponentCount;
			values[3] = group.Settings.ParallelCount;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Poisson)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.ComponentCount;
			values[2] = group.Settings.SpareCount;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.Mttr;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.Weibull)
		{
			values[0] = group.Settings.ScaleParameter;
			values[1] = group.Settings.ShapeParameter;
			values[2] = group.Settings.ShapeDeviation;
			values[3] = group.Settings.Tau;
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
		{
			values[0] = group.Settings.Unavailability;
			values[1] = group.Settings.WeightFactor;
			for (int i = 0; i < 10; i++)
			{
				values[i + 2] = group.Settings.Coefficients[i];
			}
		}
		else if (group.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
		{
			values[0] = group.Settings.FailureRate;
			values[1] = group.Settings.RepairRate;
			for (int j = 0; j < 10; j++)
			{
				values[j + 2] = group.Settings.Coefficients[j];
			}
		}
	}

	/// <summary>
	/// Writes a font record of five ints, eight bytes and a 32-byte name. Height is stored negative
	/// after dividing the point size by 0.75 and truncating: 9 gives -12. Style bit 1 selects
	/// weight 700 rather than 400, and bits 2 and 4 each set one flag byte to 1. The other ints and
	/// bytes are constants, and reserved is not written.
	/// </summary>
	private static void WriteFontDescriptor(BinaryWriter writer, string fontName, float fontSize, int style, int reserved)
	{
		WriteInt32(writer, -(int)(fontSize / 0.75f));
		WriteInt32(writer, 0);
		WriteInt32(writer, 0);
		WriteInt32(writer, 0);
		if ((style & 1) == 0)
		{
			WriteInt32(writer, 400);
		}
		else
		{
			WriteInt32(writer, 700);
		}
		if ((style & 2) == 0)
		{
			WriteByte(writer, 0);
		}
		else
		{
			WriteByte(writer, 1);
		}
		if ((style & 4) == 0)
		{
			WriteByte(writer, 0);
		}
		else
		{
			WriteByte(writer, 1);
		}
		WriteByte(writer, 0);
		WriteByte(writer, 0);
		WriteByte(writer, 3);
		WriteByte(writer, 2);
		WriteByte(writer, 1);
		WriteByte(writer, 34);
		// The font name goes through the same fixed-width truncation, so at most 31 bytes of it
		// survive.
		WriteFixedString(writer, 32, fontName);
	}

	/// <summary>
	/// Packs the colour as red in the low byte, green in the next and blue in the third, dropping
	/// alpha. R=0x10, G=0x20, B=0x30 becomes 0x00302010.
	/// </summary>
	private static void WriteColorValue(BinaryWriter writer, int argb)
	{
		System.Drawing.Color color = ValueConverter.ColorFromArgb(argb);
		int num = color.R | color.G << 8 | color.B << 16;
		WriteInt32(writer, num);
	}

	/// <summary>
	/// Selects one of eight text fields (labelIndex 0–7) from a primary event, gate, failure model
	/// or generic parameter. The field order differs for each object type. Any other object type or
	/// index outside 0–7 returns the empty string.
	/// </summary>
	private static string GetObjectLabel(FaultTreeModel model, FaultTreeModel.ObjectType objectType, int index, int labelIndex)
	{
		string text = "";
		if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
		{
			EventData eventData = model.GetPrimaryEvent(index);
			if (labelIndex == 0)
			{
				text = eventData.Source;
			}
			else if (labelIndex == 1)
			{
				text = eventData.Tag;
			}
			else if (labelIndex == 2)
			{
				text = eventData.Comment;
			}
			else if (labelIndex == 3)
			{
				text = eventData.Unit;
			}
			else if (labelIndex == 4)
			{
				text = eventData.Group;
			}
			else if (labelIndex == 5)
			{
				text = eventData.Owner;
			}
			else if (labelIndex == 6)
			{
				text = eventData.Reference;
			}
			else if (labelIndex == 7)
			{
				text = eventData.Label;
			}
		}
		else if (objectType == FaultTreeModel.ObjectType.GATE)
		{
			LogicGate gate = model.GetGate(index);
			if (labelIndex == 0)
			{
				text = gate.ShortName;
			}
			else if (labelIndex == 1)
			{
				text = gate.Location;
			}
			else if (labelIndex == 2)
			{
				text = gate.Reference;
			}
			else if (labelIndex == 3)
			{
				text = gate.Source;
			}
			else if (labelIndex == 4)
			{
				text = gate.Unit;
			}
			else if (labelIndex == 5)
			{
				text = gate.Category;
			}
			else if (labelIndex == 6)
			{
				text = gate.Code;
			}
			else if (labelIndex == 7)
			{
				text = gate.Formula;
			}
		}
		else if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL)
		{
			RuleGroup failureModel = model.GetFailureModel(index);
			if (labelIndex == 0)
			{
				text = failureModel.Title;
			}
			else if (labelIndex == 1)
			{
				text = failureModel.Subtitle;
			}
			else if (labelIndex == 2)
			{
				text = failureModel.Footer;
			}
			else if (labelIndex == 3)
			{
				text = failureModel.Header;
			}
			else if (labelIndex == 4)
			{
				text = failureModel.Notes;
			}
			else if (labelIndex == 5)
			{
				text = failureModel.Remarks;
			}
			else if (labelIndex == 6)
			{
				text = failureModel.Reference;
			}
			else if (labelIndex == 7)
			{
				text = failureModel.Code;
			}
		}
		else if (objectType == FaultTreeModel.ObjectType.GENERICPARAMETER)
		{
			ReliabilityParameter parameter = model.GetGenericParameter(index);
			if (labelIndex == 0)
			{
				text = parameter.Caption;
			}
			else if (labelIndex == 1)
			{
				text = parameter.Description;
			}
			else if (labelIndex == 2)
			{
				text = parameter.Formula;
			}
			else if (labelIndex == 3)
			{
				text = parameter.Unit;
			}
			else if (labelIndex == 4)
			{
				text = parameter.Symbol;
			}
			else if (labelIndex == 5)
			{
				text = parameter.Source;
			}
			else if (labelIndex == 6)
			{
				text = parameter.Comment;
			}
			else if (labelIndex == 7)
			{
				text = parameter.Reference;
			}
		}
		return text;
	}

	/// <summary>
	/// Counts label entries across the whole model. Fault-tree and event-tree labels count only
	/// when their kind is 0. Each primary event, gate, failure model and generic parameter adds one
	/// for every non-empty text among its eight GetObjectLabel fields, plus one for a ninth field.
	/// So a single object contributes between 0 and 9. A gate with only ShortName and Caption set
	/// adds 2.
	/// </summary>
	private static int CountNonEmptyLabels(FaultTreeModel model)
	{
		int num = 0;
		for (int i = 0; i < model.FtLabelCount(); i++)
		{
			Annotation3 register = model.GetFtLabel(i);
			if (register.Kind == 0)
			{
				num++;
			}
		}
		for (int j = 0; j < model.EtLabelCount(); j++)
		{
			Annotation clock = model.GetEtLabel(j);
			if (clock.kind == 0)
			{
				num++;
			}
		}
		for (int k = 0; k < model.PrimaryEventCount(); k++)
		{
			EventData eventData = model.GetPrimaryEvent(k);
			for (int l = 0; l < 8; l++)
			{
				string text = GetObjectLabel(model, FaultTreeModel.ObjectType.PRIMARYEVENT, k, l);
				if (text.Length > 0)
				{
					num++;
				}
			}
			if (eventData.Code.Length > 0)
			{
				num++;
			}
		}
		for (int m = 0; m < model.GateCount(); m++)
		{
			LogicGate gate = model.GetGate(m);
			for (int n = 0; n < 8; n++)
			{
				string text2 = GetObjectLabel(model, FaultTreeModel.ObjectType.GATE, m, n);
				if (text2.Length > 0)
				{
					num++;
				}
			}
			if (gate.Caption.Length > 0)
			{
				num++;
			}
		}
		for (int num2 = 0; num2 < model.FailureModelCount(); num2++)
		{
			RuleGroup failureModel = model.GetFailureModel(num2);
			// Failure models that are not unconditional are skipped entirely, including their Tag.
			if (!failureModel.IsUnconditional)
			{
				continue;
			}
			for (int num3 = 0; num3 < 8; num3++)
			{
				string text3 = GetObjectLabel(model, FaultTreeModel.ObjectType.FAILUREMODEL, num2, num3);
				if (text3.Length > 0)
				{
					num++;
				}
			}
			if (failureModel.Tag.Length > 0)
			{
				num++;
			}
		}
		for (int num4 = 0; num4 < model.GenericParameterCount(); num4++)
		{
			ReliabilityParameter parameter = model.GetGenericParameter(num4);
			for (int num5 = 0; num5 < 8; num5++)
			{
				string text4 = GetObjectLabel(model, FaultTreeModel.ObjectType.GENERICPARAMETER, num4, num5);
				if (text4.Length > 0)
				{
					num++;
				}
			}
			if (parameter.Keyword.Length > 0)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// An existing file is truncated so a shorter model leaves no stale tail bytes; otherwise the
	/// file is created. The writer and stream are closed the same way whatever WriteModelData
	/// returns.
	/// </summary>
	public static void SaveModelFile(MarkovModel markovModel, string path)
	{
		FileInfo fileInfo = new FileInfo(path);
		FileStream fileStream = null;
		if (fileInfo.Exists)
		{
			fileStream = new FileStream(path, FileMode.Truncate, FileAccess.Write);
		}
		else
		{
			fileStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
		}
		BinaryWriter binaryWriter = new BinaryWriter(fileStream);
		if (!WriteModelData(markovModel, binaryWriter))
		{
			binaryWriter.Close();
			fileStream.Close();
		}
		else
		{
			binaryWriter.Close();
			fileStream.Close();
		}
	}

	/// <summary>
	/// Writes the whole model in one pass and always returns true. The header has a fixed size of
	/// 9374 bytes: three shorts, the 60-int count table, ten doubles, 48 string bytes, six doubles,
	/// one int, 1118 zero doubles and one int. Records then follow in count-table order, each kind
	/// with a fixed size: boxes 358 bytes, simulation settings 216, view settings 241 and
	/// placements 286. A reader can therefore find any record from the four counts alone.
	/// </summary>
	public static bool WriteModelData(MarkovModel markovModel, BinaryWriter writer)
	{
		// Leading three 16-bit values: 3, then two zeros.
		WriteInt16(writer, 3);
		WriteInt16(writer, 0);
		WriteInt16(writer, 0);
		// Only the first four of the sixty count slots are used, holding the box,
		// simulation-settings, view-settings and placement counts. The remaining slots are written
		// as zero.
		int[] array = new int[60];
		array[0] = markovModel.BoxCount();
		array[1] = markovModel.SimulationSettingsCount();
		array[2] = markovModel.ViewSettingsCount();
		array[3] = markovModel.PlacementCount();
		for (int i = 0; i < 60; i++)
		{
			WriteInt32(writer, array[i]);
		}
		double[] array2 = new double[10];
		for (int j = 0; j < 10; j++)
		{
			WriteDouble(writer, array2[j]);
		}
		// The title has at most 40 meaningful bytes; the following 7 zero bytes come from
		// WriteFixedString with empty text.
		WriteFixedString(writer, 41, markovModel.Title);
		WriteFixedString(writer, 7, "");
		WriteDouble(writer, markovModel.MissionTime);
		WriteDouble(writer, markovModel.TimeStep);
		WriteDouble(writer, markovModel.MaxTimeStep);
		WriteDouble(writer, markovModel.ViewOrigin.X);
		WriteDouble(writer, markovModel.ViewOrigin.Y);
		WriteDouble(writer, markovModel.Zoom);
		// The view index is stored one-based: a current index of 0 is written as 1, and -1 would
		// be written as 0.
		WriteInt32(writer, markovModel.CurrentViewIndex + 1);
		// 1111 and then 7 zero doubles are reserved space in the layout. Their count must not
		// change or every later offset shifts.
		for (int k = 0; k < 1111; k++)
		{
			WriteDouble(writer, 0.0);
		}
		for (int l = 0; l < 7; l++)
		{
			WriteDouble(writer, 0.0);
		}
		WriteInt32(writer, BoolToInt(markovModel.UseMean));
		for (int m = 0; m < markovModel.BoxCount(); m++)
		{
			Box box = markovModel.GetBox(m);
			WriteFixedString(writer, 33, box.Name);
			WriteFixedString(writer, 121, box.Description);
			WriteDouble(writer, box.Value);
			WriteInt32(writer, BoolToInt(box.IsUnavailable));
			WriteDouble(writer, box.X);
			WriteDouble(writer, box.Y);
			WriteDouble(writer, box.Width);
			// The four margins are written in array order between Width and Height, so Margins
			// must hold at least four entries.
			WriteDouble(writer, box.Margins[0]);
			WriteDouble(writer, box.Margins[1]);
			WriteDouble(writer, box.Margins[2]);
			WriteDouble(writer, box.Margins[3]);
			WriteDouble(writer, box.Height);
			WriteDouble(writer, box.LabelOffset.X);
			WriteDouble(writer, box.LabelOffset.Y);
			WritePadding(writer, 112);
		}
		for (int n = 0; n < markovModel.SimulationSettingsCount(); n++)
		{
			SimulationSettings simulationSettings = markovModel.GetSimulationSettings(n);
			// StartIndex is written only when the model has view settings; with none, 0 is stored
			// in its place.
			if (markovModel.ViewSettingsCount() > 0)
			{
				WriteInt32(writer, simulationSettings.StartIndex);
			}
			else
			{
				WriteInt32(writer, 0);
			}
			WriteInt32(writer, simulationSettings.EndIndex);
			WriteInt32(writer, simulationSettings.SourceIndex);
			WriteInt32(writer, (int)simulationSettings.TimeDependence);
			// A presence flag precedes the group index: 1 when GroupIndex is not -1, else 0. The
			// raw GroupIndex, including -1, is written right after it.
			if (simulationSettings.GroupIndex != -1)
			{
				WriteInt32(writer, 1);
			}
			else
			{
				WriteInt32(writer, 0);
			}
			WriteInt32(writer, simulationSettings.GroupIndex);
			WriteDouble(writer, simulationSettings.Scale);
			WriteDouble(writer, simulationSettings.X);
			WriteDouble(writer, simulationSettings.Y);
			WriteDouble(writer, simulationSettings.Width);
			WriteDouble(writer, simulationSettings.Height);
			WriteDouble(writer, simulationSettings.Depth);
			// Three zero doubles sit between Depth and Threshold as reserved space in the record.
			for (int num = 0; num < 3; num++)
			{
				WriteDouble(writer, 0.0);
			}
			WriteDouble(writer, simulationSettings.Threshold);
			WritePadding(writer, 112);
		}
		for (int num2 = 0; num2 < markovModel.ViewSettingsCount(); num2++)
		{
			ViewSettings viewSettings = markovModel.GetViewSettings(num2);
			WriteFixedString(writer, 121, viewSettings.Title);
			WriteDouble(writer, viewSettings.Zoom);
			WriteInt32(writer, BoolToInt(viewSettings.ShowGrid));
			WriteInt32(writer, viewSettings.Columns);
			WriteInt32(writer, viewSettings.Rows);
			WriteInt32(writer, viewSettings.Priority);
			// Each view-settings record is closed with 96 zero bytes, for a fixed size of 241
			// bytes.
			WritePadding(writer, 96);
		}
		for (int num3 = 0; num3 < markovModel.PlacementCount(); num3++)
		{
			Placement2 placement = markovModel.GetPlacement(num3);
			WriteFixedString(writer, 33, placement.Name);
			WriteFixedString(writer, 121, placement.Caption);
			WriteInt32(writer, (int)placement.TimeDependence);
			WriteDouble(writer, placement.X);
			WriteDouble(writer, placement.Y);
			WriteDouble(writer, placement.Width);
			WriteDouble(writer, placement.Height);
			// Placement records end with 96 zero bytes, giving 286 bytes each.
			WritePadding(writer, 96);
		}
		return true;
	}
}
