/*
 * Routes a numeric part type to its validator, its rate calculator or its required-parameter
 * collector, and provides the lookup and nearest-point helpers those routines share. Each of the
 * three dispatchers first sets the static PartsCountMode from its mode number or flag, so later
 * checks through GetPartsCountFlag see the mode of the most recent dispatch. Inputs arrive as
 * parallel key and Reading arrays that are searched linearly, and results are written into an
 * output array by key. The microcircuit model combines quality, temperature, environment and pin
 * factors with a base rate, or under a project flag switches to a table banded by transistor
 * count.
 */
using System;
using System.Collections.Generic;

internal partial class EmissionFactorCalculator
{
    /// <summary>
    /// Shared by every call on the class: it is overwritten on entry to each dispatcher and read
    /// back through GetPartsCountFlag, so it holds only the mode of the last dispatch, not of any
    /// particular part.
    /// </summary>
    public static bool PartsCountMode;

    /// <summary>
    /// Returns the chosen validator's status, or 1 with message untouched when partType has no
    /// validator. The caller's secondary arrays are passed in each validator's primary slots and
    /// the caller's primary arrays in its secondary slots, which decides which side wins when both
    /// hold a key in FindIntParameter and FindDoubleParameter.
    /// </summary>
    public static int DispatchPartCount(int mode, int partType, int primaryCount, int[] primaryKeys, Reading[] primaryReadings, int secondaryCount, int[] secondaryKeys, Reading[] secondaryReadings, ref string message)
    {
        // Only mode 1 turns parts-count mode on; every other value, including 0 and unexpected
        // numbers, turns it off.
        if (mode == 1)
        {
            EmissionFactorCalculator.PartsCountMode = true;
        }
        else
        {
            EmissionFactorCalculator.PartsCountMode = false;
        }
        // Part types are tested one by one; each of 263 to 281 and 311 has its own branch, and any
        // other value falls through to the final return.
        if (partType == 263)
        {
            return EmissionFactorCalculator.ValidatePowerResistor(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 264)
        {
            return EmissionFactorCalculator.ValidateNonWirewoundResistor(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 265)
        {
            return EmissionFactorCalculator.ValidateOperatingRange2(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 266)
        {
            return EmissionFactorCalculator.ValidateTemperature2(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 267)
        {
            return EmissionFactorCalculator.ValidateTemperature3(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 268)
        {
            return EmissionFactorCalculator.ValidateSpecialResistor(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 269)
        {
            return EmissionFactorCalculator.ValidateOperatingRange(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 270)
        {
            return EmissionFactorCalculator.ValidateExtendedTemperature(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 271)
        {
            return EmissionFactorCalculator.ValidateSecondaryInput(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 272)
        {
            return EmissionFactorCalculator.ValidateFuelInput(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 273)
        {
            return EmissionFactorCalculator.ValidateSelection(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 274)
        {
            return EmissionFactorCalculator.ValidateTemperature(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 275)
        {
            return EmissionFactorCalculator.ValidateOperatingLimits(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 276)
        {
            return EmissionFactorCalculator.ValidateOperatingRatios(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 277)
        {
            return EmissionFactorCalculator.ValidatePartInputs(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 278)
        {
            return EmissionFactorCalculator.ValidateInputs(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 279)
        {
            return EmissionFactorCalculator.ValidateTransistorCount(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 280)
        {
            return EmissionFactorCalculator.ValidatePartsSpecification(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 281)
        {
            return EmissionFactorCalculator.ValidateInputRanges(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        if (partType == 311)
        {
            return EmissionFactorCalculator.ValidateTemperatures(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, ref message);
        }
        // Reached for any type not listed above; no validator runs and message keeps the caller's
        // value.
        return 1;
    }

    /// <summary>
    /// Same routing and the same primary/secondary swap as DispatchPartCount, but to the rate
    /// calculators, which write their factors into outputValues by key and the total into result.
    /// Unknown types return 1 and leave result and outputValues as they were.
    /// </summary>
    public static int DispatchPartStress(int mode, int partType, int primaryCount, int[] primaryKeys, Reading[] primaryReadings, int secondaryCount, int[] secondaryKeys, Reading[] secondaryReadings, int outputCount, int[] outputKeys, ref double result, double[] outputValues, ref double secondaryResult, ref PartInputs inputs)
    {
        // Only mode 1 sets parts-count mode; the calculators also receive mode itself and may
        // branch on it separately, as CalculateMicrocircuitRate does with mode 0.
        if (mode == 1)
        {
            EmissionFactorCalculator.PartsCountMode = true;
        }
        else
        {
            EmissionFactorCalculator.PartsCountMode = false;
        }
        if (partType == 263)
        {
            return EmissionFactorCalculator.ComputePowerResistorRate(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 264)
        {
            return EmissionFactorCalculator.ComputeNonWirewoundResistorRate(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 265)
        {
            return EmissionFactorCalculator.CalculateComponentLoss(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 266)
        {
            return EmissionFactorCalculator.CalculateAshEmission(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 267)
        {
            return EmissionFactorCalculator.CalculateHybridLoss(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 268)
        {
            return EmissionFactorCalculator.ComputeSpecialResistorRate(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 269)
        {
            return EmissionFactorCalculator.CalculateTertiaryEmission(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 270)
        {
            return EmissionFactorCalculator.CalculateWindingLoss(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 271)
        {
            return EmissionFactorCalculator.CalculateSecondaryEmission(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 272)
        {
            return EmissionFactorCalculator.CalculateStandardEmission(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 273)
        {
            return EmissionFactorCalculator.ComputeLossRate(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 274)
        {
            return EmissionFactorCalculator.CalculateHeatFlow(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 275)
        {
            return EmissionFactorCalculator.CalculateMetalEmission(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 276)
        {
            return EmissionFactorCalculator.CalculateDeviceFailureRate(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 277)
        {
            return EmissionFactorCalculator.CalculateMicrocircuitRate(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 278)
        {
            return EmissionFactorCalculator.CalculateDevicePartsCount(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 279)
        {
            return EmissionFactorCalculator.ComputeFailureRate(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 280)
        {
            return EmissionFactorCalculator.CalculateSwitchingPower(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 281)
        {
            return EmissionFactorCalculator.CalculateDevicePower(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues);
        }
        if (partType == 311)
        {
            // Type 311 alone takes extra settings; they are copied field by field from inputs into
            // a new Adjustment that is passed on by reference, and inputs itself is not passed on.
            Adjustment adjustment = new Adjustment();
            adjustment.Step = inputs.Tolerance;
            adjustment.MaxIndex = inputs.Group;
            adjustment.MinIndex = inputs.ModeCode;
            return EmissionFactorCalculator.CalculateOutputPower(mode, partType, secondaryCount, secondaryKeys, secondaryReadings, primaryCount, primaryKeys, primaryReadings, outputCount, outputKeys, ref result, outputValues, ref adjustment);
        }
        return 1;
    }

    /// <summary>
    /// Lists what each part type needs, as positions within keys produced by the type's collector.
    /// Types 271, 272 and 273 have no collector and, like unknown types, get the empty list made at
    /// the start.
    /// </summary>
    public static List<int> GetPartChildren(bool partsCount, int partType, int keyCount, int[] keys, Reading[] readings)
    {
        // Set straight from the flag, not from a mode number, so collectors that read
        // GetPartsCountFlag, such as GetRequiredChildIds, see this call's mode.
        EmissionFactorCalculator.PartsCountMode = partsCount;
        List<int> list = new List<int>();
        if (partType == 263)
        {
            list = EmissionFactorCalculator.GetPowerResistorParameterIds(keyCount, keys, readings);
        }
        if (partType == 265)
        {
            list = EmissionFactorCalculator.GetRequiredParameterIds(keyCount, keys, readings);
        }
        if (partType == 264)
        {
            list = EmissionFactorCalculator.GetNonWirewoundParameterIds(keyCount, keys, readings);
        }
        if (partType == 266)
        {
            list = EmissionFactorCalculator.CollectAshDependencies(keyCount, keys, readings);
        }
        if (partType == 267)
        {
            list = EmissionFactorCalculator.GetOptionalParameterIds(keyCount, keys, readings);
        }
        if (partType == 268)
        {
            list = EmissionFactorCalculator.GetSpecialParameterIds(keyCount, keys, readings);
        }
        if (partType == 269)
        {
            list = EmissionFactorCalculator.CollectDependencyIds(keyCount, keys, readings);
        }
        if (partType == 270)
        {
            list = EmissionFactorCalculator.GetRotorParameterIds(keyCount, keys, readings);
        }
        if (partType == 274)
        {
            list = EmissionFactorCalculator.BuildRequiredCodes(keyCount, keys, readings);
        }
        if (partType == 275)
        {
            list = EmissionFactorCalculator.CollectRelatedCodes(keyCount, keys, readings);
        }
        if (partType == 276)
        {
            list = EmissionFactorCalculator.CollectRequiredIds(keyCount, keys, readings);
        }
        if (partType == 277)
        {
            list = EmissionFactorCalculator.GetRequiredChildIds(keyCount, keys, readings);
        }
        if (partType == 278)
        {
            list = EmissionFactorCalculator.GetReportedParameterIds(keyCount, keys, readings);
        }
        if (partType == 279)
        {
            list = EmissionFactorCalculator.GetRequiredParameters(keyCount, keys, readings);
        }
        if (partType == 280)
        {
            list = EmissionFactorCalculator.CollectSwitchingIds(keyCount, keys, readings);
        }
        // Only this test is chained with else to the 311 case; since each part type matches at
        // most one test, the result is the same as with separate ifs.
        if (partType == 281)
        {
            list = EmissionFactorCalculator.CollectOutputIds(keyCount, keys, readings);
        }
        else if (partType == 311)
        {
            list = EmissionFactorCalculator.CollectTemperatureIds(keyCount, keys, readings);
        }
        return list;
    }

    /// <summary>
    /// Returns the Level of the first matching key, searching the primary arrays before the
    /// secondary ones, or -1 when neither has the key. If key 999 sits in both with levels 40 and
    /// 60, the result is 40. The counts bound the search, so arrays may be longer than their
    /// counts.
    /// </summary>
    private static int FindIntParameter(int primaryCount, int[] primaryKeys, Reading[] primaryReadings, int secondaryCount, int[] secondaryKeys, Reading[] secondaryReadings, int key)
    {
        for (int index = 0; index < primaryCount; index++)
        {
            if (primaryKeys[index] == key)
            {
                return primaryReadings[index].Level;
            }
        }
        for (int index = 0; index < secondaryCount; index++)
        {
            if (secondaryKeys[index] == key)
            {
                return secondaryReadings[index].Level;
            }
        }
        return -1;
    }

    /// <summary>
    /// Reverses the precedence of FindIntParameter: the secondary arrays are searched first and the
    /// Weight of the first match is returned, or 0.0 when the key is absent. With key 5 holding
    /// 30.0 in primary and 45.0 in secondary, the result is 45.0. A missing value cannot be told
    /// apart from a stored 0.0.
    /// </summary>
    private static double FindDoubleParameter(int primaryCount, int[] primaryKeys, Reading[] primaryReadings, int secondaryCount, int[] secondaryKeys, Reading[] secondaryReadings, int key)
    {
        for (int index = 0; index < secondaryCount; index++)
        {
            if (secondaryKeys[index] == key)
            {
                return secondaryReadings[index].Weight;
            }
        }
        for (int index = 0; index < primaryCount; index++)
        {
            if (primaryKeys[index] == key)
            {
                return primaryReadings[index].Weight;
            }
        }
        return 0.0;
    }

    /// <summary>
    /// Writes only the first slot whose key matches; when outputKeys lacks the key nothing is
    /// written and no error is raised, so a calculator can set factors the caller did not ask for.
    /// </summary>
    private static void SetOutputValue(int outputCount, int[] outputKeys, double[] outputValues, int key, double value)
    {
        for (int index = 0; index < outputCount; index++)
        {
            if (outputKeys[index] == key)
            {
                outputValues[index] = value;
                return;
            }
        }
    }

    /// <summary>
    /// Position of the first match among the first keyCount entries, or -1; the collectors add that
    /// -1 to their lists unchanged.
    /// </summary>
    private static int IndexOfKey(int keyCount, int[] keys, int key)
    {
        for (int index = 0; index < keyCount; index++)
        {
            if (keys[index] == key)
            {
                return index;
            }
        }
        return -1;
    }

    /// <summary>
    /// Picks the nearest point rather than blending: inside a bracketing pair, a fraction of the
    /// gap up to 0.5 gives the lower point's Y and anything beyond gives the upper one's. With
    /// points (25, 0.1) and (35, 0.3), 30 gives 0.1 and 31 gives 0.3. Values below the first X
    /// return the first Y. X must be ascending for a bracket to be found.
    /// </summary>
    private static double InterpolateCurve(int pointCount, ref EmissionFactorCalculator.InterpolationTable[] curve, double value)
    {
        if (value < curve[0].X)
        {
            return curve[0].Y;
        }
        for (int i = 0; i < pointCount - 1; i++)
        {
            if (value >= curve[i].X && value <= curve[i + 1].X)
            {
                if ((value - curve[i].X) / (curve[i + 1].X - curve[i].X) <= 0.5)
                {
                    return curve[i].Y;
                }
                return curve[i + 1].Y;
            }
        }
        // Reached when value lies past the last X, which clamps to the last Y.
        return curve[pointCount - 1].Y;
    }

    /// <summary>
    /// Turns the static mode into 1 or 0 so collectors and validators branch on whatever the latest
    /// dispatch set.
    /// </summary>
    private static int GetPartsCountFlag()
    {
        if (EmissionFactorCalculator.PartsCountMode)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Builds positions within keys for each registry index of partCode, in registry order,
    /// skipping entries equal to 0, 4 or excludedKey; a key that is not in keys appears as -1.
    /// </summary>
    private static List<int> GetChildIndices(int partCode, int keyCount, int[] keys, int excludedKey)
    {
        List<int> list = new List<int>();
        // CodeRegistry.Components is indexed directly by the part code, so an unknown code fails at
        // the indexer rather than returning an empty list.
        ScenarioData scenario = CodeRegistry.Components[partCode];
        for (int i = 0; i < scenario.Indices.Count; i++)
        {
            if (scenario.Indices[i] != 0 && scenario.Indices[i] != 4 && scenario.Indices[i] != excludedKey)
            {
                int key = scenario.Indices[i];
                list.Add(EmissionFactorCalculator.IndexOfKey(keyCount, keys, key));
            }
        }
        return list;
    }

    /// <summary>
    /// A whitelist of part types allowed under a hybrid. Anything else keeps InvalidResult and gets
    /// a message built from the registry notes, which indexes CodeRegistry.Components by the part type.
    /// </summary>
    private static int ValidateHybridChild(int partType, ref string message)
    {
        int status = EmissionFactorCalculator.InvalidResult;
        if (partType == 277)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        else if (partType == 278)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        else if (partType == 279)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        else if (partType == 280)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        else if (partType == 281)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        else if (partType == 276)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        else if (partType == 275)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        else if (partType == 264)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        else if (partType == 265)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        else if (partType == 266)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        else if (partType == 267)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        else if (partType == 263)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        else if (partType == 262)
        {
            status = EmissionFactorCalculator.SuccessCode;
        }
        // The message is built only on rejection; an accepted type leaves message as the caller
        // passed it.
        if (status != 1)
        {
            message = CodeRegistry.Components[partType].Notes + " not allowed as the child of a hybrid.";
        }
        return status;
    }

    /// <summary>
    /// Maps part codes 1746 to 1764 to column positions used both by BaseFailureRates and by the
    /// transistor factor table. The order is not strictly sequential: 1761 goes to 16, 1762 to 17
    /// and 1763 to 15. Any other code gives -1.
    /// </summary>
    private static int MapPartIndex(int partCode)
    {
        switch (partCode)
        {
            case 1746:
                return 0;
            case 1747:
                return 1;
            case 1748:
                return 2;
            case 1749:
                return 3;
            case 1750:
                return 4;
            case 1751:
                return 5;
            case 1752:
                return 6;
            case 1753:
                return 7;
            case 1754:
                return 8;
            case 1755:
                return 9;
            case 1756:
                return 10;
            case 1757:
                return 11;
            case 1758:
                return 12;
            case 1759:
                return 13;
            case 1760:
                return 14;
            case 1761:
                return 16;
            case 1762:
                return 17;
            case 1763:
                return 15;
            case 1764:
                return 18;
        }
        return -1;
    }

    /// <summary>
    /// Selects one cell by nearest neighbour on both axes, with no blending. The column comes from
    /// FindNearestIndex; the row uses the same rule inline: below the first row value gives row 0,
    /// above the last gives the last row, and inside a bracket a fraction up to 0.5 keeps the lower
    /// row. With rows {1, 20, 50} and a value of 35 the fraction is 0.5, so row 1 is used.
    /// </summary>
    private static double InterpolateTable(int columnCount, ref double[] columnAxis, int rowCount, ref double[] rowAxis, double[,] table, double columnValue, double rowValue)
    {
        int column = 0;
        int row = 0;
        row = rowCount - 1;
        column = EmissionFactorCalculator.FindNearestIndex(columnCount, columnAxis, columnValue);
        if (rowValue < rowAxis[0])
        {
            row = 0;
        }
        else
        {
            if (rowValue > rowAxis[rowCount - 1])
            {
                row = rowCount - 1;
            }
            else
            {
                // The loop does not stop at the first bracket, so a later bracket overwrites an
                // earlier one; at a shared axis point both brackets give the same row, so the
                // result is unchanged.
                for (int i = 0; i < rowCount - 1; i++)
                {
                    if (rowValue >= rowAxis[i] && rowValue <= rowAxis[i + 1])
                    {
                        if ((rowValue - rowAxis[i]) / (rowAxis[i + 1] - rowAxis[i]) <= 0.5)
                        {
                            row = i;
                        }
                        else
                        {
                            row = i + 1;
                        }
                    }
                }
            }
        }
        return table[row, column];
    }

    /// <summary>
    /// Returns SuccessCode when value lies inside the inclusive range from the first to the last X.
    /// Both branches build the same text, which is set in the caller's message.
    /// </summary>
    private static int GetRangeError(int pointCount, ref EmissionFactorCalculator.InterpolationTable[] curve, double value, string label, ref string message)
    {
        // Only the end points are checked, so curve must be sorted by X. For a curve from 25 to
        // 175, a value of 180 sets a message such as "label is outside valid range of 25 to 175."
        // and returns InvalidResult.
        if (value >= curve[0].X && value <= curve[pointCount - 1].X)
        {
            return EmissionFactorCalculator.SuccessCode;
        }
        if (curve[0].X == Math.Floor(curve[0].X) && curve[pointCount - 1].X == Math.Floor(curve[pointCount - 1].X))
        {
            message = string.Concat(new object[]
            {
                label,
                " is outside valid range of ",
                curve[0].X,
                " to ",
                curve[pointCount - 1].X,
                "."
            });
        }
        else
        {
            message = string.Concat(new object[]
            {
                label,
                " is outside valid range of ",
                curve[0].X,
                " to ",
                curve[pointCount - 1].X,
                "."
            });
        }
        return EmissionFactorCalculator.InvalidResult;
    }

    /// <summary>
    /// Makes two nearest choices: FindNearestIndex picks the curve whose level is closest to level,
    /// then the point on that curve closest to value supplies Y. curveLengths gives each curve's
    /// own point count, so curves may differ in length. With levels {1, 2, 3} and a level of 2.4,
    /// the fraction 0.4 keeps curve 1.
    /// </summary>
    internal static double InterpolateLevelCurve(int levelCount, double[] levels, int[] curveLengths, EmissionFactorCalculator.InterpolationTable[][] curves, double level, double value)
    {
        int curveIndex = 0;
        int pointIndex = 0;
        curveIndex = EmissionFactorCalculator.FindNearestIndex(levelCount, levels, level);
        // The bounds below use the chosen curve's length, not that of any other curve.
        int pointCount = curveLengths[curveIndex];
        if (value < curves[curveIndex][0].X)
        {
            pointIndex = 0;
        }
        else
        {
            if (value > curves[curveIndex][pointCount - 1].X)
            {
                pointIndex = pointCount - 1;
            }
            else
            {
                for (int i = 0; i < pointCount - 1; i++)
                {
                    if (value >= curves[curveIndex][i].X && value <= curves[curveIndex][i + 1].X)
                    {
                        if ((value - curves[curveIndex][i].X) / (curves[curveIndex][i + 1].X - curves[curveIndex][i].X) <= 0.5)
                        {
                            pointIndex = i;
                        }
                        else
                        {
                            pointIndex = i + 1;
                        }
                    }
                }
            }
        }
        return curves[curveIndex][pointIndex].Y;
    }

    /// <summary>
    /// Index of the axis entry nearest to value, clamped to the ends, with an exact midpoint going
    /// to the lower entry. With axis {10, 20, 30}: 5 gives 0, 25 gives 1, 26 gives 2 and 40 gives
    /// 2. With a single entry the result is always 0, which is how GetEnvironmentFactor fixes its
    /// column.
    /// </summary>
    internal static int FindNearestIndex(int count, double[] axis, double value)
    {
        int index = 0;
        if (value < axis[0])
        {
            index = 0;
        }
        else
        {
            if (value > axis[count - 1])
            {
                index = count - 1;
            }
            else
            {
                for (int i = 0; i < count - 1; i++)
                {
                    if (value >= axis[i] && value <= axis[i + 1])
                    {
                        if ((value - axis[i]) / (axis[i + 1] - axis[i]) <= 0.5)
                        {
                            index = i;
                        }
                        else
                        {
                            index = i + 1;
                        }
                    }
                }
            }
        }
        return index;
    }

    /// <summary>
    /// Package codes 2477 to 2485 select levels 1 to 9 in the same order, and the pin count is
    /// looked up on that level's curve. Other package codes give 0.0, which removes the pin term
    /// from the microcircuit total.
    /// </summary>
    private static double GetPinFactor(int packageType, int pinCount)
    {
        switch (packageType)
        {
            case 2477:
                return EmissionFactorCalculator.InterpolateLevelCurve(9, EmissionFactorCalculator.LevelAxis, EmissionFactorCalculator.GroupSizes, EmissionFactorCalculator.PinCountCurves, 1.0, (double)pinCount);
            case 2478:
                return EmissionFactorCalculator.InterpolateLevelCurve(9, EmissionFactorCalculator.LevelAxis, EmissionFactorCalculator.GroupSizes, EmissionFactorCalculator.PinCountCurves, 2.0, (double)pinCount);
            case 2479:
                return EmissionFactorCalculator.InterpolateLevelCurve(9, EmissionFactorCalculator.LevelAxis, EmissionFactorCalculator.GroupSizes, EmissionFactorCalculator.PinCountCurves, 3.0, (double)pinCount);
            case 2480:
                return EmissionFactorCalculator.InterpolateLevelCurve(9, EmissionFactorCalculator.LevelAxis, EmissionFactorCalculator.GroupSizes, EmissionFactorCalculator.PinCountCurves, 4.0, (double)pinCount);
            case 2481:
                return EmissionFactorCalculator.InterpolateLevelCurve(9, EmissionFactorCalculator.LevelAxis, EmissionFactorCalculator.GroupSizes, EmissionFactorCalculator.PinCountCurves, 5.0, (double)pinCount);
            case 2482:
                return EmissionFactorCalculator.InterpolateLevelCurve(9, EmissionFactorCalculator.LevelAxis, EmissionFactorCalculator.GroupSizes, EmissionFactorCalculator.PinCountCurves, 6.0, (double)pinCount);
            case 2483:
                return EmissionFactorCalculator.InterpolateLevelCurve(9, EmissionFactorCalculator.LevelAxis, EmissionFactorCalculator.GroupSizes, EmissionFactorCalculator.PinCountCurves, 7.0, (double)pinCount);
            case 2484:
                return EmissionFactorCalculator.InterpolateLevelCurve(9, EmissionFactorCalculator.LevelAxis, EmissionFactorCalculator.GroupSizes, EmissionFactorCalculator.PinCountCurves, 8.0, (double)pinCount);
            case 2485:
                return EmissionFactorCalculator.InterpolateLevelCurve(9, EmissionFactorCalculator.LevelAxis, EmissionFactorCalculator.GroupSizes, EmissionFactorCalculator.PinCountCurves, 9.0, (double)pinCount);
            default:
                return 0.0;
        }
    }

    /// <summary>
    /// Seven codes map to fixed multipliers from 0.25 to 10.0; any other code, including -1 for a
    /// missing parameter, gives 0.0, and because the microcircuit result is multiplied by it, the
    /// whole rate becomes 0.
    /// </summary>
    private static double LookupQualityConstant(int qualityCode)
    {
        if (qualityCode == 2275)
        {
            return 0.25;
        }
        if (qualityCode == 2471)
        {
            return 1.0;
        }
        if (qualityCode == 2440)
        {
            return 2.0;
        }
        if (qualityCode == 2441)
        {
            return 2.5;
        }
        if (qualityCode == 2472)
        {
            return 4.0;
        }
        if (qualityCode == 2473)
        {
            return 6.0;
        }
        if (qualityCode == 2474)
        {
            return 10.0;
        }
        return 0.0;
    }

    /// <summary>
    /// Reads the column that MapPartIndex gives; a code outside 1746 to 1764 produces index -1,
    /// which is used as the index as is.
    /// </summary>
    private static double GetBaseRate(int partCode)
    {
        return EmissionFactorCalculator.BaseFailureRates[EmissionFactorCalculator.MapPartIndex(partCode)];
    }

    /// <summary>
    /// Reads every input by key through the lookup helpers, writes the component factors into
    /// outputValues by key and the total into result, and returns SuccessCode in every case; range
    /// checks are left to ValidatePartInputs. Missing integer inputs come back as -1, so a missing
    /// quantity makes the result negative.
    /// </summary>
    private static int CalculateMicrocircuitRate(int mode, int partType, int primaryCount, int[] primaryKeys, Reading[] primaryReadings, int secondaryCount, int[] secondaryKeys, Reading[] secondaryReadings, int outputCount, int[] outputKeys, ref double result, double[] outputValues)
    {
        int quantity = EmissionFactorCalculator.FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0);
        int partCode = EmissionFactorCalculator.FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 763);
        EmissionFactorCalculator.FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 995);
        int qualityLevel = EmissionFactorCalculator.FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 996);
        int packageType = EmissionFactorCalculator.FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 997);
        int pinCount = EmissionFactorCalculator.FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 998);
        int transistorCount = EmissionFactorCalculator.FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 999);
        double temperature = EmissionFactorCalculator.FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 5);
        // Only mode 0 uses the stored stress data; any other mode, not only 1, takes the
        // parts-count branch below, whereas PartsCountMode is true only for mode 1.
        if (mode == 0)
        {
            // When the project's GJB parts-count flag is set, the banded transistor table replaces the full
            // model. The slots not used by that model are forced to 1.0 so that old values do not
            // linger. For example, a factor of 0.0126, quality 2.0 and quantity 3 give 0.0126 x
            // ScaleFactor x 2.0 x 3.
            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                // The banded factor already includes ScaleFactor and goes into slot 274, a slot
                // the full-model branch below does not write.
                double partsCountRate = EmissionFactorCalculator.GetTransistorFactor(partCode, transistorCount) * EmissionFactorCalculator.ScaleFactor;
                double qualityFactor = EmissionFactorCalculator.LookupQualityConstant(qualityLevel);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 274, partsCountRate);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 275, 1.0);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 276, qualityFactor);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 277, 1.0);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 282, 1.0);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 283, 1.0);
                result = partsCountRate * qualityFactor * (double)quantity;
            }
            else
            {
                // Full model: the environment factor, looked up from the transistor count, is
                // weighted by the temperature factor, and the pin factor by the base rate. With
                // environment 0.5, temperature 0.1, pin 0.2, base 0.3, quality 2.0 and quantity 1,
                // the total is (0.05 + 0.06) x 2.0 x ScaleFactor = 0.22 x ScaleFactor.
                double baseRate = EmissionFactorCalculator.GetBaseRate(partCode);
                double qualityFactor = EmissionFactorCalculator.LookupQualityConstant(qualityLevel);
                double temperatureFactor = EmissionFactorCalculator.GetTemperatureFactor(temperature);
                double environmentFactor = EmissionFactorCalculator.GetEnvironmentFactor((double)transistorCount);
                double pinFactor = EmissionFactorCalculator.GetPinFactor(packageType, pinCount);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 275, baseRate);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 276, qualityFactor);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 277, temperatureFactor);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 282, environmentFactor);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 283, pinFactor);
                result = (environmentFactor * temperatureFactor + pinFactor * baseRate) * qualityFactor * EmissionFactorCalculator.ScaleFactor * (double)quantity;
            }
        }
        else
        {
            // Parts-count branch: temperature is fixed at 35 whatever was stored, and the base
            // rate at 1.0, so the pin factor enters unweighted; with environment 0.5, temperature
            // 0.1, pin 0.2, quality 2.0 and quantity 1, the result is 0.25 x 2.0 x ScaleFactor.
            temperature = 35.0;
            double baseRate = 1.0;
            double qualityFactor = EmissionFactorCalculator.LookupQualityConstant(qualityLevel);
            double temperatureFactor = EmissionFactorCalculator.GetTemperatureFactor(temperature);
            double environmentFactor = EmissionFactorCalculator.GetEnvironmentFactor((double)transistorCount);
            double pinFactor = EmissionFactorCalculator.GetPinFactor(packageType, pinCount);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 275, baseRate);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 276, qualityFactor);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 277, temperatureFactor);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 282, environmentFactor);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 283, pinFactor);
            result = (environmentFactor * temperatureFactor + pinFactor * baseRate) * qualityFactor * EmissionFactorCalculator.ScaleFactor * (double)quantity;
        }
        return EmissionFactorCalculator.SuccessCode;
    }

    /// <summary>
    /// Nearest point on TemperatureCurve0, clamped to its first or last Y outside its range; the
    /// point count comes from the array's first dimension.
    /// </summary>
    private static double GetTemperatureFactor(double temperature)
    {
        return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve0.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve0, temperature);
    }

    /// <summary>
    /// The factor table is read as a single column: with a one-entry column axis, FindNearestIndex
    /// always returns 0, so only the row varies, chosen as the AmountSteps entry nearest to value.
    /// </summary>
    private static double GetEnvironmentFactor(double value)
    {
        return EmissionFactorCalculator.InterpolateTable(1, ref EmissionFactorCalculator.ScaleAxis, EmissionFactorCalculator.AmountSteps.Length, ref EmissionFactorCalculator.AmountSteps, EmissionFactorCalculator.FactorTable, 1.0, value);
    }

    /// <summary>
    /// Returns positions within keys, not the keys themselves. The list is empty when neither
    /// parts-count mode nor the GJB parts-count flag applies, and a position is -1 when its key is absent.
    /// </summary>
    private static List<int> GetRequiredChildIds(int keyCount, int[] keys, Reading[] readings)
    {
        List<int> list = new List<int>();
        // Outside parts-count mode, temperature, package and pin positions are listed only under
        // the project flag; in parts-count mode temperature and part code are listed whatever the
        // flag says.
        if (EmissionFactorCalculator.GetPartsCountFlag() != 1)
        {
            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                list.Add(EmissionFactorCalculator.IndexOfKey(keyCount, keys, 5));
                list.Add(EmissionFactorCalculator.IndexOfKey(keyCount, keys, 997));
                list.Add(EmissionFactorCalculator.IndexOfKey(keyCount, keys, 998));
            }
        }
        else
        {
            list.Add(EmissionFactorCalculator.IndexOfKey(keyCount, keys, 5));
            list.Add(EmissionFactorCalculator.IndexOfKey(keyCount, keys, 763));
        }
        return list;
    }

    /// <summary>
    /// Checks run in this order, and the first failure sets message and returns InvalidResult. The
    /// temperature check applies only outside parts-count mode. The transistor range depends on
    /// the GJB parts-count flag: 50-5000 for the full model and 1-5000 for the parts-count table. The pin limits
    /// depend on the package code.
    /// </summary>
    private static int ValidatePartInputs(int mode, int partType, int primaryCount, int[] primaryKeys, Reading[] primaryReadings, int secondaryCount, int[] secondaryKeys, Reading[] secondaryReadings, ref string message)
    {
        // Missing inputs take the lookup defaults: a temperature of 0.0 fails the 25 to 175 check
        // outside parts-count mode, and a transistor count of -1 fails either transistor range.
        double temperature = EmissionFactorCalculator.FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 5);
        int transistorCount = EmissionFactorCalculator.FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 999);
        int packageType = EmissionFactorCalculator.FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 997);
        int pinCount = EmissionFactorCalculator.FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 998);
        // Parts-count mode skips the temperature check, matching CalculateMicrocircuitRate, which
        // fixes temperature at 35 when mode is not 0.
        if (EmissionFactorCalculator.GetPartsCountFlag() != 1)
        {
            if (temperature < 25.0 || temperature > 175.0)
            {
                message = Translator.Translate("The temperature must be between 25 and 175 degrees");
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        // The two transistor ranges exclude each other through the project flag. The 1 to 5000
        // range matches the nine bands of GetTransistorFactor, so an accepted count always finds a
        // row there.
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            if (transistorCount < 50 || transistorCount > 5000)
            {
                message = Translator.Translate("Number of transistors is outside the valid range of 50 to 5000");
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        if (StartupManager.GetCurrentProject().ReportShowFooter)
        {
            if (transistorCount < 1 || transistorCount > 5000)
            {
                message = "Number of transistors must be between 1 and 5000 for parts count";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        // Pin limits pair up across package codes: 2477 and 2482 allow 4 to 100, 2478 and 2483
        // allow 3 to 280, 2479 and 2484 allow 4 to 1500, 2480 and 2485 allow 4 to 320, and 2481
        // alone allows 2 to 100. Any other package code, including -1, skips the pin check.
        if (packageType == 2477)
        {
            if (pinCount < 4 || pinCount > 100)
            {
                message = "Number of output pins is outside the valid range of 4 to 100";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        if (packageType == 2478)
        {
            if (pinCount < 3 || pinCount > 280)
            {
                message = "Number of output pins is outside the valid range of 3 to 280";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        if (packageType == 2479)
        {
            if (pinCount < 4 || pinCount > 1500)
            {
                message = "Number of output pins is outside the valid range of 4 to 1500";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        if (packageType == 2480)
        {
            if (pinCount < 4 || pinCount > 320)
            {
                message = "Number of output pins is outside the valid range of 4 to 320";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        if (packageType == 2481)
        {
            if (pinCount < 2 || pinCount > 100)
            {
                message = "Number of output pins is outside the valid range of 2 to 100";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        if (packageType == 2482)
        {
            if (pinCount < 4 || pinCount > 100)
            {
                message = "Number of output pins is outside the valid range of 4 to 100";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        if (packageType == 2483)
        {
            if (pinCount < 3 || pinCount > 280)
            {
                message = "Number of output pins is outside the valid range of 3 to 280";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        if (packageType == 2484)
        {
            if (pinCount < 4 || pinCount > 1500)
            {
                message = "Number of output pins is outside the valid range of 4 to 1500";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        if (packageType == 2485)
        {
            if (pinCount < 4 || pinCount > 320)
            {
                message = "Number of output pins is outside the valid range of 4 to 320";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        return EmissionFactorCalculator.SuccessCode;
    }

    /// <summary>
    /// Picks a row by transistor-count band and a column by MapPartIndex. The nine rows cover 1 to
    /// 20, 21 to 50, 51 to 100, 101 to 500, 501 to 1000, 1001 to 2000, 2001 to 3000, 3001 to 4000
    /// and 4001 to 5000. For part code 1746 with 300 transistors, row 3 and column 0 give 0.0126.
    /// </summary>
    private static double GetTransistorFactor(int partCode, int transistorCount)
    {
        // Rows run in ascending band order; each row holds 19 entries, one for each column
        // MapPartIndex can return.
        double[,] factors = new double[,]
        {
            {
                0.0035,
                0.0036,
                0.0063,
                0.0076,
                0.0141,
                0.0192,
                0.0077,
                0.0094,
                0.0069,
                0.0103,
                0.0304,
                0.0168,
                0.0386,
                0.0151,
                0.037,
                0.0179,
                0.0035,
                0.0217,
                0.017
            },
            {
                0.0047,
                0.0048,
                0.0084,
                0.01,
                0.019,
                0.0256,
                0.0101,
                0.0125,
                0.0092,
                0.0135,
                0.0408,
                0.0221,
                0.0517,
                0.0201,
                0.0498,
                0.0234,
                0.0047,
                0.0279,
                0.0223
            },
            {
                0.0058,
                0.006,
                0.0105,
                0.0122,
                0.0235,
                0.0316,
                0.0124,
                0.0154,
                0.0113,
                0.0165,
                0.0504,
                0.0271,
                0.064,
                0.0248,
                0.0618,
                0.0286,
                0.0058,
                0.0338,
                0.0274
            },
            {
                0.0126,
                0.0128,
                0.0223,
                0.0247,
                0.049,
                0.0645,
                0.0249,
                0.0314,
                0.0235,
                0.0329,
                0.1023,
                0.054,
                0.1289,
                0.0507,
                0.1258,
                0.0561,
                0.0126,
                0.0633,
                0.0543
            },
            {
                0.0156,
                0.0158,
                0.0274,
                0.0299,
                0.0604,
                0.0791,
                0.0301,
                0.0381,
                0.0287,
                0.0397,
                0.1257,
                0.0654,
                0.1582,
                0.0621,
                0.1551,
                0.0675,
                0.0156,
                0.0747,
                0.0657
            },
            {
                0.0262,
                0.0266,
                0.0454,
                0.0499,
                0.0978,
                0.1277,
                0.0503,
                0.063,
                0.0476,
                0.0658,
                0.2003,
                0.107,
                0.2509,
                0.101,
                0.2453,
                0.1107,
                0.0262,
                0.1238,
                0.1075
            },
            {
                0.03,
                0.0304,
                0.052,
                0.0565,
                0.1119,
                0.1457,
                0.0569,
                0.0716,
                0.0542,
                0.0744,
                0.2288,
                0.1211,
                0.2864,
                0.1151,
                0.2808,
                0.1249,
                0.03,
                0.138,
                0.1217
            },
            {
                0.0346,
                0.0353,
                0.0601,
                0.0679,
                0.1297,
                0.1707,
                0.0685,
                0.0851,
                0.064,
                0.09,
                0.267,
                0.1456,
                0.3347,
                0.1352,
                0.325,
                0.1521,
                0.0346,
                0.1748,
                0.1465
            },
            {
                0.0373,
                0.038,
                0.0647,
                0.0725,
                0.1396,
                0.1833,
                0.0732,
                0.0911,
                0.0686,
                0.096,
                0.287,
                0.1555,
                0.3598,
                0.1451,
                0.35,
                0.162,
                0.0373,
                0.1847,
                0.1565
            }
        };
        // Band bounds are inclusive and contiguous, so each count from 1 to 5000 matches exactly
        // one test.
        if (transistorCount >= 1 && transistorCount <= 20)
        {
            return factors[0, EmissionFactorCalculator.MapPartIndex(partCode)];
        }
        if (transistorCount >= 21 && transistorCount <= 50)
        {
            return factors[1, EmissionFactorCalculator.MapPartIndex(partCode)];
        }
        if (transistorCount >= 51 && transistorCount <= 100)
        {
            return factors[2, EmissionFactorCalculator.MapPartIndex(partCode)];
        }
        if (transistorCount >= 101 && transistorCount <= 500)
        {
            return factors[3, EmissionFactorCalculator.MapPartIndex(partCode)];
        }
        if (transistorCount >= 501 && transistorCount <= 1000)
        {
            return factors[4, EmissionFactorCalculator.MapPartIndex(partCode)];
        }
        if (transistorCount >= 1001 && transistorCount <= 2000)
        {
            return factors[5, EmissionFactorCalculator.MapPartIndex(partCode)];
        }
        if (transistorCount >= 2001 && transistorCount <= 3000)
        {
            return factors[6, EmissionFactorCalculator.MapPartIndex(partCode)];
        }
        if (transistorCount >= 3001 && transistorCount <= 4000)
        {
            return factors[7, EmissionFactorCalculator.MapPartIndex(partCode)];
        }
        if (transistorCount >= 4001 && transistorCount <= 5000)
        {
            return factors[8, EmissionFactorCalculator.MapPartIndex(partCode)];
        }
        // Counts below 1 or above 5000, including -1 for a missing value, end here, and the banded
        // rate in CalculateMicrocircuitRate then becomes 0.
        return 0.0;
    }
}
