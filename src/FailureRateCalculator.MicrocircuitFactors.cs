/*
 * Computes failure rates for several part families: each Calculate method reads selection codes
 * and readings through LookupInt and LookupDouble, picks a base rate, and multiplies it by factors
 * from static tables indexed by environment code minus 1097. It writes the base rate and each
 * factor to result slots with SetResult, then stores the product in failureRate. The project's
 * ReportShowFooter flag, read at call time, switches between two rule sets. It changes which
 * parameter indexes the list builders return, which Validate checks run, and, in the two
 * table-driven model paths, replaces the computed rate. Most code-keyed lookups return 0.0 for
 * unlisted codes, zeroing any product they join.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal partial class FailureRateCalculator
{
    #region Misc Functions

    // Indices of the parameters required for the selected part type
    private static List<int> GetRequiredParameterCodes(int partType, int count, int[] codes, Reading[] readings)
    {
        int stress1;
        int stress2;
        int stress3;
        // model, stress5Code and memoryType start at 0 so part types that skip their lookups fall
        // to the default cases below. For example, model 0 is neither 1304 nor 1322, so
        // ActivationEnergy is still listed.
        int model = 0;
        int stress5Code = 0;
        int memoryType = 0;
        // Indexes are appended in the order the tests below run; nothing sorts or de-duplicates
        // them.
        List<int> list = new List<int>();

        // When the flag is false, the list depends on the item's current selections read below.
        // When it is true, a fixed list per part type is returned and no selection is read.
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // 217F Notice 1
            stress1 = LookupInt(count, codes, readings, 0, null, null, 625);  //PS1
            stress2 = LookupInt(count, codes, readings, 0, null, null, 627);  //PS2
            stress3 = LookupInt(count, codes, readings, 0, null, null, 626);  //PS3

            // Get PartsStress 4
            switch (partType)
            {
                case 179:
                    model = LookupInt(count, codes, readings, 0, null, null, 630);
                    break;
                case 181:
                    model = LookupInt(count, codes, readings, 0, null, null, 630);
                    break;
                case 182:
                    model = LookupInt(count, codes, readings, 0, null, null, 630);
                    break;
                case 180:
                    model = LookupInt(count, codes, readings, 0, null, null, 637);
                    break;
            }

            // Get PartsStress 5 (MEMORY only)
            if (partType == 182)
            {
                // Only part type 182 reads a memory type; for every other part type it stays 0,
                // and the Bits test is also gated on 182.
                memoryType = LookupInt(count, codes, readings, 0, null, null, 641);
            }

            // Each inclusion test compares one selection against one code. Example: stress2 = 1299
            // with stress3 = 1298 drops PS3, PS4 and Thermal_Resistance. JunctionTemperature is
            // still added, because 1298 differs from the 1297 tested there.
            if (stress2 != 1299) list.Add(IndexOfCode(count, codes, 626));     //PS3
            if (stress2 != 1299 || stress3 != 1298) list.Add(IndexOfCode(count, codes, 633)); //PS4            
            // The PS5 code depends on part type: 179 and 181 share 635, and 180 uses 638. Part
            // type 182 is excluded from PS5 at the next test whatever stress5Code holds.
            if (partType == 179) stress5Code = 635;
            if (partType == 181) stress5Code = 635;
            if (partType == 180) stress5Code = 638;
            // stress2 equal to 1300 suppresses PS5 here and FrequencyRange for part type 181
            // further down.
            if (partType != 182 && stress2 != 1300) list.Add(IndexOfCode(count, codes, stress5Code));  // PS5
            // Model is listed unless stress1 is 1297; stress1 is not consulted anywhere else in
            // this method.
            if (stress1 != 1297) list.Add(IndexOfCode(count, codes, 623));  // Model
            if (stress2 != 1299) list.Add(IndexOfCode(count, codes, 54));   // Thermal_Resistance
            if (stress2 != 1299 || stress3 != 1297) list.Add(IndexOfCode(count, codes, 624));  // JunctionTemperature
            // Models 1304 and 1322 are the only selections that drop ActivationEnergy. The default
            // branch also covers model 0 for part types with no model lookup.
            switch (model)
            {
                case 1304:
                case 1322:
                    break;
                default: list.Add(IndexOfCode(count, codes, 631)); break;       // ActivationEnergy
            }
            if (partType == 181 && stress2 != 1300) list.Add(IndexOfCode(count, codes, 628));      // FrequencyRange
            // Bits is added for memory parts unless memoryType is 1340 or 1341, the same two codes
            // LookupMemoryFactor sends to table G.
            if (partType == 182 && memoryType != 1340){
                if (memoryType != 1341)
                    list.Add(IndexOfCode(count, codes, 643));       // Bits
            }
        }
        else  // HRDH Notice 2
        {
            // Nine common indexes come first in a fixed order, then two or three per part type. A
            // part type outside 179–182 receives only the nine.
            list.Add(IndexOfCode(count, codes, 625));   // PS1
            list.Add(IndexOfCode(count, codes, 627));   // PS2
            list.Add(IndexOfCode(count, codes, 626));   // PS3
            list.Add(IndexOfCode(count, codes, 633));   // PS4
            list.Add(IndexOfCode(count, codes, 623));   // Model
            list.Add(IndexOfCode(count, codes, 54));    // Thermal_Resistance
            list.Add(IndexOfCode(count, codes, 624));   // JunctionTemperature
            list.Add(IndexOfCode(count, codes, 631));   // ActivationEnergy
            list.Add(IndexOfCode(count, codes, 634));   // ArrheniusModel

            if (partType == 179)
            {
                list.Add(IndexOfCode(count, codes, 635));   // PS5
                list.Add(IndexOfCode(count, codes, 630));   // PS6
            }
            else if (partType == 182)
            {
                list.Add(IndexOfCode(count, codes, 643));   // Bits
                list.Add(IndexOfCode(count, codes, 630));   // PS6
            }
            else if (partType == 180)
            {
                list.Add(IndexOfCode(count, codes, 637));   // Package
                list.Add(IndexOfCode(count, codes, 638));   // DeviceFunction
            }
            else if (partType == 181)  // MMIC
            {
                list.Add(IndexOfCode(count, codes, 630));   // PS6
                list.Add(IndexOfCode(count, codes, 635));   // FrequencyRange
                list.Add(IndexOfCode(count, codes, 628));   // QualityCommon
            }
        }
        // The caller receives indexes from IndexOfCode, not the codes themselves.
        return list;
    }

    // Checks the gate and bit counts for parts count
    private static int ValidateCountLimits(int mode, int partType, int count, int[] codes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, ref string message)
    {
        // ret is returned unchanged when no check fails, including every call made while
        // ReportShowFooter is false.
        int ret = SuccessCode;
        int num;
        // if using the hybrid 217 add checks
        if (StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // gates
            if (partType == 179)
            {
                // The gate count is read from code 628 with parent data; a value above 3000 sets
                // the message and fails. Example: 3001 fails and 3000 passes.
                num = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 628);
                if (num > 3000)
                {
                    message = "Number of gates must be between 1 and 3000 for parts count.";
                    return errorCode;
                }
            }
            // digital memory
            else if (partType == 182)
            {
                // The bit count from code 642 must lie in 8..262144 inclusive; 7 or 262145 fails.
                // These are the limits of LookupMemoryFactor's first and last bands.
                num = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 642);
                if (num > 262144 || num < 8)
                {
                    message = "Number of bits must be between 8 and 262144 for parts count.";
                    return errorCode;
                }
            }
        }

        return ret;
    }

    #endregion

    // Lambda(b)
    private static double LookupBandedFactor(int environment, int deviceType, int quality, int gateCount)
    {
        double ret = 0.0;
        // Environment codes are offset so that 1097 maps to column 0 and 1099 to column 2. A code
        // below 1097 gives a negative index, and the array indexer throws
        // IndexOutOfRangeException.
        int columnIndex = environment - 1097;
        // get row index
        int rowIndex;
        // Eleven gate-count bands map to rows 0–10, and any count outside 1..3000 lands in row 10
        // through the final else. Example: 150 gates falls in 101–200, row 3.
        if (gateCount >= 1 && gateCount <= 20)
        {
            rowIndex = 0;
        }
        else if (gateCount >= 21 && gateCount <= 50)
        {
            rowIndex = 1;
        }
        else if (gateCount >= 51 && gateCount <= 100)
        {
            rowIndex = 2;
        }
        else if (gateCount >= 101 && gateCount <= 200)
        {
            rowIndex = 3;
        }
        else if (gateCount >= 201 && gateCount <= 400)
        {
            rowIndex = 4;
        }
        else if (gateCount >= 401 && gateCount <= 700)
        {
            rowIndex = 5;
        }
        else if (gateCount >= 701 && gateCount <= 1000)
        {
            rowIndex = 6;
        }
        else if (gateCount >= 1001 && gateCount <= 1500)
        {
            rowIndex = 7;
        }
        else if (gateCount >= 1501 && gateCount <= 2000)
        {
            rowIndex = 8;
        }
        else if (gateCount >= 2001 && gateCount <= 2500)
        {
            rowIndex = 9;
        }
        else if (gateCount >= 2501 && gateCount <= 3000)
        {
            rowIndex = 10;
        }
        else
        {
            rowIndex = 10;
        }

        // deviceType 1293–1296 selects one of four table pairs. Quality 1309–1312 reads the pair's
        // first table, and any other quality code reads its Alt table. An unlisted deviceType
        // leaves ret at 0.0. Example: deviceType 1294, quality 1400, 150 gates and environment
        // 1099 read ClassBAltStressTable[3, 2].
        switch (deviceType)
        {
            case 1293:  // Device type 1

                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ClassAStressTable[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ClassAStressTable[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ClassAStressTable[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ClassAStressTable[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = ClassAAltStressTable[rowIndex, columnIndex];
                        break;
                }
                break;
            case 1294:  // Device type 2
                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ClassBStressTable[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ClassBStressTable[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ClassBStressTable[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ClassBStressTable[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = ClassBAltStressTable[rowIndex, columnIndex];
                        break;
                }
                break;
            case 1295:  // Device type 3
                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ClassCStressTable[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ClassCStressTable[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ClassCStressTable[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ClassCStressTable[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = ClassCAltStressTable[rowIndex, columnIndex];
                        break;
                }
                break;
            case 1296:  // Device type 4
                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ClassDStressTable[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ClassDStressTable[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ClassDStressTable[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ClassDStressTable[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = ClassDAltStressTable[rowIndex, columnIndex];
                        break;
                }
                break;
        }

        return ret;
    }

    // MEMORIES (MIL-HDBK-217F NOTICE 1)

    // Lambda(b)
    private static double LookupMemoryFactor(int environment, int memoryType, int quality, int bitCount)
    {
        double ret = 0.0;
        int columnIndex;
        int rowIndex = 0;
        // The column follows the same environment offset used by every lookup in this class.
        columnIndex = environment - 1097;

        // Twelve bit-count bands map to rows 0–11, with the upper edges at 131072 and 262144.
        // Counts above 262144 or below 8 also use row 11. Example: 4096 bits falls in 2241–5000,
        // row 5.
        if (bitCount >= 8 && bitCount <= 64)
        {
            rowIndex = 0;
        }
        else if (bitCount >= 65 && bitCount <= 320)
        {
            rowIndex = 1;
        }
        else if (bitCount >= 321 && bitCount <= 576)
        {
            rowIndex = 2;
        }
        else if (bitCount >= 577 && bitCount <= 1120)
        {
            rowIndex = 3;
        }
        else if (bitCount >= 1121 && bitCount <= 2240)
        {
            rowIndex = 4;
        }
        else if (bitCount >= 2241 && bitCount <= 5000)
        {
            rowIndex = 5;
        }
        else if (bitCount >= 5001 && bitCount <= 11000)
        {
            rowIndex = 6;
        }
        else if (bitCount >= 11001 && bitCount <= 17000)
        {
            rowIndex = 7;
        }
        else if (bitCount >= 17001 && bitCount <= 38000)
        {
            rowIndex = 8;
        }
        else if (bitCount >= 38001 && bitCount <= 74000)
        {
            rowIndex = 9;
        }
        else if (bitCount >= 74001 && bitCount <= 131072)
        {
            rowIndex = 10;
        }
        else if (bitCount >= 131073 && bitCount <= 262144)
        {
            rowIndex = 11;
        }
        else
        {
            rowIndex = 11;
        }

        // Several memory types share tables: 1336 and 1338 read table C, 1337 and 1339 read table
        // D, 1340 and 1341 read table G, and 1335 reads F. Quality 1309–1312 picks the Screened
        // table and any other code the Standard one. An unlisted memoryType returns 0.0.
        switch (memoryType)
        {
            case 1333:  // Memory type SRAM
                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ScreenedTableA[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ScreenedTableA[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ScreenedTableA[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ScreenedTableA[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = StandardTableA[rowIndex, columnIndex];
                        break;
                }
                break;
            case 1334:  // Memory type DRAM
                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ScreenedTableB[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ScreenedTableB[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ScreenedTableB[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ScreenedTableB[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = StandardTableB[rowIndex, columnIndex];
                        break;
                }
                break;
            case 1335:
                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ScreenedTableF[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ScreenedTableF[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ScreenedTableF[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ScreenedTableF[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = StandardTableF[rowIndex, columnIndex];
                        break;
                }
                break;
            case 1336:  // Memory type EPROM
                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ScreenedTableC[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ScreenedTableC[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ScreenedTableC[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ScreenedTableC[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = StandardTableC[rowIndex, columnIndex];
                        break;
                }
                break;
            case 1337:  // Memory type EEPROM
                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ScreenedTableD[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ScreenedTableD[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ScreenedTableD[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ScreenedTableD[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = StandardTableD[rowIndex, columnIndex];
                        break;
                }
                break;
            case 1338:  // Memory type FLASH EPROM
                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ScreenedTableC[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ScreenedTableC[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ScreenedTableC[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ScreenedTableC[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = StandardTableC[rowIndex, columnIndex];
                        break;
                }
                break;
            case 1339:  // Memory type BUBBLE
                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ScreenedTableD[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ScreenedTableD[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ScreenedTableD[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ScreenedTableD[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = StandardTableD[rowIndex, columnIndex];
                        break;
                }
                break;

            case 1340:  // Memory type MROM
            case 1341:  // Memory type PROM
                switch (quality)
                {
                    case 1309:
                        ret = ScreenedTableG[rowIndex, columnIndex];
                        break;
                    case 1310:
                        ret = ScreenedTableG[rowIndex, columnIndex];
                        break;
                    case 1311:
                        ret = ScreenedTableG[rowIndex, columnIndex];
                        break;
                    case 1312:
                        ret = ScreenedTableG[rowIndex, columnIndex];
                        break;
                    default:
                        ret = StandardTableG[rowIndex, columnIndex];
                        break;
                }
                break;
        }

        return ret;
    }

    // MOS DEVICES (MICROCIRCUITS) (MIL-HDBK-217F NOTICE 1)
 
    // πT
    private static double LookupCountFactor(int environment, int quality, int itemCount)
    {
        // ret needs no initializer because every path through the quality switch assigns it.
        double ret;
        int columnIndex = environment - 1097;
        int rowIndex;

        // Five bands map to rows 0–4; any count above 1000 or below 1 shares row 4. Example: 250
        // falls in 101–300, row 2.
        if (itemCount >= 1 && itemCount <= 32)
        {
            rowIndex = 0;
        }
        else if (itemCount >= 33 && itemCount <= 100)
        {
            rowIndex = 1;
        }
        else if (itemCount >= 101 && itemCount <= 300)
        {
            rowIndex = 2;
        }
        else if (itemCount >= 301 && itemCount <= 500)
        {
            rowIndex = 3;
        }
        else if (itemCount >= 501 && itemCount <= 1000)
        {
            rowIndex = 4;
        }
        else
        {
            rowIndex = 4;
        }

        // Quality 1309–1312 read ScreenedTableE, with 1312 reaching it through its own case. Every
        // other code reads StandardTableE, so this lookup has no 0.0 fallback.
        switch (quality)
        {
            case 1309:
            case 1310:
            case 1311:
                ret = ScreenedTableE[rowIndex, columnIndex];
                break;
            case 1312:
                ret = ScreenedTableE[rowIndex, columnIndex];
                break;
            default:
                ret = StandardTableE[rowIndex, columnIndex];
                break;
        }

        return ret;
    }

    // BIPOLAR DEVICES (MICROCIRCUITS) (MIL-HDBK-217F NOTICE 1)

    // γ
    private static double LookupPackageFactor(int environment, int deviceType, int quality, int packageType)
    {
        double ret = 0.0;
        int columnIndex;
        // rowIndex starts at 0, so any package code other than 1331 or 1332 reads the same row as
        // 1331.
        int rowIndex = 0;

        columnIndex = environment - 1097;
        switch (packageType)
        {
            case 1331:
                rowIndex = 0;
                break;
            case 1332:
                rowIndex = 1;
                break;
        }

        switch (deviceType)
        {
            case 1328:
                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ScreenedTableH[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ScreenedTableH[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ScreenedTableH[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ScreenedTableH[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = StandardTableH[rowIndex, columnIndex];
                        break;
                }
                break;
            case 1329:
                switch (quality)
                {
                    case 1309:
                        //A;
                        ret = ScreenedTableI[rowIndex, columnIndex];
                        break;
                    case 1310:
                        //A;
                        ret = ScreenedTableI[rowIndex, columnIndex];
                        break;
                    case 1311:
                        //A;
                        ret = ScreenedTableI[rowIndex, columnIndex];
                        break;
                    case 1312:
                        //A;
                        ret = ScreenedTableI[rowIndex, columnIndex];
                        break;
                    default:
                        //B;
                        ret = StandardTableI[rowIndex, columnIndex];
                        break;
                }
                break;
        }

        return ret;
    }

    #region Parts count

    // Main calculator function
    private static int CalculateModelFailureRate(int mode, int partType, int count, int[] codes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
    {
        int environment, quality;
        // Code 0 supplies the quantity that scales every rate below; a quantity of 0 yields a
        // failure rate of 0 on all paths.
        int quantity = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 0);
        quality = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 693);
        environment = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 556);

        // derating (683) feeds deratingFlag, and screenCode (684) feeds the screen factor; both
        // are read whatever the mode.
        int derating = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 683);
        int screenCode = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 684);

        int deratingFlag;

        // ambient temp
        double ambientTemp = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 5);

        // finish de-rating tab
        // rated junction temp
        double ratedJunctionTemp = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 669);
        // max junction temp
        double maxJunctionTemp = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 670);

        // show details tab
        // junction temp
        double junctionTemp = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 54);
        // PLC
        double plc = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 370);

        // Mode 0 runs the temperature model, and any other mode takes the fixed rate in the else
        // branch.
        if (mode == 0)
        {
            // 1403: no de-rating
            if (derating == 1403)  // no
            {
                // deratingFlag is SuccessCode only for derating 1403. Every other value, including
                // an unset one, gives errorCode, and the flag is then handed to ComputeFraction
                // and AdjustTemperature.
                deratingFlag = SuccessCode;
            }
            else // EMPTY can also go through this
            {
                deratingFlag = errorCode;
            }

            // These constants are passed positionally to ComputeArrheniusRate as (ambientTemp, ks,
            // kn, PTsA, b, sigma, caseTemp). PTsA comes before b and sigma there, so match that
            // parameter order when changing any of them.
            double ks = 10.5;
            double kn = -1162;
            double sigma = 13.8;
            double b = 448;
            // caseTemp is derived first, then ambientTemp is overwritten by AdjustTemperature, so
            // the rate call sees the adjusted ambient. The rate is scaled by quantity and
            // ScaleFactor and stored in slot 177 before pt, ps and screen multiply it. An unlisted
            // screen or quality code gives a factor of 0.0 and a rate of 0.
            double PTsA = 150;

            // Derate case temp using rated junction temp, max. junction temp
            double caseTemp = ComputeFraction(deratingFlag, ratedJunctionTemp, maxJunctionTemp, junctionTemp, plc);

            // Derate ambient temp using max junction temp
            ambientTemp = AdjustTemperature(deratingFlag, ambientTemp, maxJunctionTemp);

            // Calculate net lambda
            failureRate = ComputeArrheniusRate(ambientTemp, ks, kn, PTsA, b, sigma, caseTemp) * quantity * FailureRateCalculator.ScaleFactor;

            // Lambda(pt)

            double pt = LookupQualityFactorA(environment);

            // Lambda(s)

            double ps = GetQualityLevelFactor(quality);

            // Lambda(screen)

            double screen = GetEnvironmentFactor(screenCode);

            // device lambda details tab
            SetResult(resultCount, resultCodes, results, 177, failureRate);
            // device pi s
            SetResult(resultCount, resultCodes, results, 178, ps);
            //device pi t
            SetResult(resultCount, resultCodes, results, 180, pt);
            //device pi s2
            SetResult(resultCount, resultCodes, results, 182, screen);

            // Derate lambda
            failureRate = failureRate * pt * ps * screen;

            //Adequate check

            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                // With ReportShowFooter true, the model result and its slots are overwritten. The
                // rate becomes the BaseRateMatrix entry times ScaleFactor and quantity, slot 178
                // is refilled, slots 180 and 182 become 1, and only ps is applied. The model calls
                // above still execute first.
                failureRate = GetBaseFailureRate(environment, derating) * FailureRateCalculator.ScaleFactor * quantity;

                // Lambda(s)

                ps = GetQualityLevelFactor(quality);   

                // Device level details tab
                SetResult(resultCount, resultCodes, results, 177, failureRate);
                SetResult(resultCount, resultCodes, results, 178, ps);
                SetResult(resultCount, resultCodes, results, 180, 1);
                SetResult(resultCount, resultCodes, results, 182, 1);

                // Derate lambda
                failureRate = failureRate * ps;
            }
        }
        else
        {
            // Any mode other than 0 charges a fixed 0.19 per unit and records 1 for all three
            // factor slots. Example: quantity 4 gives 0.76 × ScaleFactor.
            failureRate = 0.19 * FailureRateCalculator.ScaleFactor * quantity;
            SetResult(resultCount, resultCodes, results, 177, failureRate);
            //device pit
            SetResult(resultCount, resultCodes, results, 180, 1);
            //device pis
            SetResult(resultCount, resultCodes, results, 178, 1);
            //device pis2 - no random difference between hybrid and 217
            SetResult(resultCount, resultCodes, results, 182, 1);
        }

        // This method never reports failure; input checks belong to the Validate methods.
        return SuccessCode;
    }

    #region Temperature Factors

    // Lambda(pt) for Parts Count
    private static double LookupQualityFactorA(int environment)
    {
        // The result depends on environment alone, with column 0 at code 1097.
        return FailureRateCalculator.QualityFactorTable[environment - 1097];
    }

    #endregion

    #region Screening Factors

    // Lambda(s) for parts count
    private static double GetQualityLevelFactor(int quality)
    {
        int v = quality;

        // Only code 1128 depends on ReportShowFooter: 0.05 when false and 0.1 when true. Code 1131
        // and any unlisted code return 0.0, which zeroes the rate it multiplies in
        // CalculateModelFailureRate.
        switch (v)
        {
            case 1128: // A
                if (!(StartupManager.GetCurrentProject().ReportShowFooter)) 
                {
                    return 0.05;
                }
                else
                {
                    return 0.1;
                }
            case 1129: // B-1
                return 0.1;
            case 1130: // B
                return 0.2;
            case 1132: // C
                return 0.5;
            case 1133: // D
                return 1;
            case 1134: // S
                return 5;
        }
        return 0.0;
    }

    #endregion

    // pi screen
    private static double GetEnvironmentFactor(int screen)
    {
        int v = screen;

        // Screen codes 1405–1412 map to multipliers, with 1405 and 1409 both giving 0.5. An
        // unlisted code returns 0.0, zeroing the model-path rate unless the ReportShowFooter
        // branch replaces it.
        switch (v)
        {
            case 1405: // Lambda (Screen) Low Reliability Applications 
                return 0.5;
            case 1406: // Lambda (Screen) MIL-STD Val and Space Quality Level 3
                return 1.3;
            case 1407: // Lambda (Screen) MIL-STD Space Quality Level 2
                return 2;
            case 1408: // Lambda (Screen) MIL-STD Space Quality Level 1
                return 2.4;
            case 1409: // Lambda (Screen) MIL-STD Hi-Rel Applications
                return 0.5;
            case 1410: // Lambda (Screen) MIL-STD Avionics Applications 
                return 2.5;
            case 1411: // Lambda (Screen) Acceptance Testing and MIL-STD Space Applications 
                return 3;
            case 1412: // Lambda (Screen) MIL-STD High Quality General Application 
                return 1;
        }
        return 0.0;
    }

    // Indices of the de-rating parameters
    private static List<int> GetActiveParameterCodes(int count, int[] codes, Reading[] readings)
    {
        int derating;
        List<int> list = new List<int>();

        // When the flag is false, the two junction-temperature indexes (669, 670) are listed only
        // if derating is not 1403. This is the same value that sets deratingFlag to SuccessCode in
        // CalculateModelFailureRate. When the flag is true, seven indexes are listed in a fixed
        // order whatever the selections.
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            derating = LookupInt(count, codes, readings, 0, null, null, 683);
            if (derating != 1403)
            {
                list.Add(IndexOfCode(count, codes, 669));
                list.Add(IndexOfCode(count, codes, 670));
            }
        }
        else // ADRS UK HDBK-217F Notice+2
        {
            list.Add(IndexOfCode(count, codes, 684));   // lambda screen
            list.Add(IndexOfCode(count, codes, 683));   // de-rating
            list.Add(IndexOfCode(count, codes, 5));     // ambient temp
            list.Add(IndexOfCode(count, codes, 669));   // rated junction temp
            list.Add(IndexOfCode(count, codes, 670));   // max junction temp
            list.Add(IndexOfCode(count, codes, 54));    // junction temp
            list.Add(IndexOfCode(count, codes, 370));   // PLC
        }

        return list;
    }

    // Checks the de-rating temperatures
    private static int ValidateDerating(int mode, int partType, int count, int[] codes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, ref string message)
    {
        double ratedTemp, maxTemp;

        // This check runs only while ReportShowFooter is false; under the other rule set every
        // input passes.
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // rated junction temp
            ratedTemp = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 669);
            // max junction temp
            maxTemp = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 670);
           
            // A rated temperature equal to the maximum passes. Example: 125 against 150 passes,
            // and 160 against 150 fails.
            if (ratedTemp > maxTemp)        
            {
                message = "The de-rating temperature (Ts) must be less than the maximum temperature (Tm).";
                return errorCode;
            }
        }

        return SuccessCode;
    }

    #endregion // End parts count

    // Lambda(b)
    private static double GetBaseFailureRate(int environment, int derating)
    {
        // The value comes from row 0 of BaseRateMatrix at the environment column and depends on
        // environment alone.
        int index = environment - 1097;
        return FailureRateCalculator.BaseRateMatrix[0, index];
    }

    // Main calculator function
    private static int CalculateThermalFailureRate(int mode, int partType, int count, int[] codes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
    {
        int deviceType, environment, quality, technology, addedElements, packageType, dieAttach, quantity;
        double ambientTemp, baseRate, tempConstant, hotspotTemp, exponent, piT, ratedTemp, piQ, exponentTerm, piTechnology;
        // These zero initializers matter: a device and package pair not listed below keeps
        // baseRate, tempConstant and exponent at 0. Math.Pow then returns 1 for a zero exponent,
        // so the rate comes out 0 rather than NaN.
        ambientTemp = 0.0;
        baseRate = 0.0;
        tempConstant = 0.0;
        exponent = 0.0;

        // Codes 576–582 hold this calculator's own selections, and 5 and 578 hold the two
        // temperatures. ValidateInsulationClass reads the same codes.
        quantity = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 0);
        deviceType = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 576); // device type
        environment = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 556); // environment
        quality = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 577); // micro quality
        technology = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 579); // technology
        addedElements = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 580); // added elements
        packageType = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 581); // package
        dieAttach = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 582); // die attach process
        ambientTemp = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 5); // ambient temp
        ratedTemp = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 578); // rated junction temp

        // Mode 0 runs the temperature model, and any other mode uses the fixed rate in the else
        // branch.
        if (mode == 0)
        {
            // Get constants
            if (deviceType == 1180) // Device type 
            {
                // Each package code sets three constants, and 1184 and 1185 share values within
                // each device type. deviceType 1181 lists only packages 1182–1186, and
                // ValidateInsulationClass rejects 1187 and 1188 for it.
                if (packageType == 1182)
                {
                    baseRate = 0.021; tempConstant = 282; exponent = 5;
                }
                else if (packageType == 1183)
                {
                    baseRate = 0.024; tempConstant = 302; exponent = 4.5;
                }
                else if (packageType == 1184)
                {
                    baseRate = 0.019; tempConstant = 312; exponent = 2.8;
                }
                else if (packageType == 1185)
                {
                    baseRate = 0.019; tempConstant = 312; exponent = 2.8;
                }
                else if (packageType == 1186)
                {
                    baseRate = 0.022; tempConstant = 351; exponent = 3.2;
                }
                else if (packageType == 1187)
                {
                    baseRate = 0.014; tempConstant = 341; exponent = 1.7;
                }
                else if (packageType == 1188)
                {
                    baseRate = 0.015; tempConstant = 409; exponent = 2.7;
                }
            }
            else if (deviceType == 1181) // Device type 2
            {
                if (packageType == 1182)
                {
                    baseRate = 0.0064; tempConstant = 282; exponent = 5;
                }
                else if (packageType == 1183)
                {
                    baseRate = 0.0073; tempConstant = 302; exponent = 4.5;
                }
                else if (packageType == 1184)
                {
                    baseRate = 0.006; tempConstant = 312; exponent = 2.8;
                }
                else if (packageType == 1185)
                {
                    baseRate = 0.006; tempConstant = 312; exponent = 2.8;
                }
                else if (packageType == 1186)
                {
                    baseRate = 0.0066; tempConstant = 351; exponent = 3.2;
                }
            }

            // Hotspot temperature
            hotspotTemp = ambientTemp + 1.1 * (ratedTemp - ambientTemp);
            // Hotspot is ambient plus 110% of the rise to the rated temperature, shifted by 273
            // before division by tempConstant. Example: device 1180, package 1182, ambient 40,
            // rated 80 give hotspot 84. Then (357/282)^5 ≈ 3.252 and Exp ≈ 25.8, so the base term
            // is ≈ 0.542 before ScaleFactor and quantity.
            exponentTerm = System.Math.Pow((hotspotTemp + 273) / tempConstant, exponent);

            // Net lambda
            failureRate = baseRate * System.Math.Exp(exponentTerm) * FailureRateCalculator.ScaleFactor * quantity;

            // piTechnology reads technology or added elements depending on device type, and pi_TD
            // reads die attach. Any factor of 0.0 zeroes the product; GetConstructionFactor
            // returns 0.0 for MOS quality 1129–1131.
            piT = LookupTableFactor(deviceType, environment);
            piQ = GetConstructionFactor(deviceType, quality);
            piTechnology = GetPackagingFactor(deviceType, technology, addedElements);
            double pi_TD = GetMaterialFactor(deviceType, dieAttach);

            // device lambda
            SetResult(resultCount, resultCodes, results, 177, failureRate);
            // device pit
            SetResult(resultCount, resultCodes, results, 180, piT);
            // device pis
            SetResult(resultCount, resultCodes, results, 178, piQ);
            // device technology
            SetResult(resultCount, resultCodes, results, 182, piTechnology);
            // device package
            SetResult(resultCount, resultCodes, results, 183, pi_TD);

            // Lambda derated
            failureRate = failureRate * piT * piQ * piTechnology * pi_TD;

            // Adequate check
            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                // With ReportShowFooter true, the rate becomes the CategoryRateTable entry chosen
                // by technology, added elements and die attach, times ScaleFactor and quantity.
                // Only piQ is applied to it. Slots 180, 182 and 183 become 1, so the recorded
                // slots multiply to the reported rate.
                failureRate = LookupCategoryFactor(environment, deviceType, technology, addedElements, dieAttach) * FailureRateCalculator.ScaleFactor * quantity;

                piQ = GetConstructionFactor(deviceType, quality);

                // device lambda details tab
                SetResult(resultCount, resultCodes, results, 177, failureRate);  // device lambda
                SetResult(resultCount, resultCodes, results, 178, piQ);  // device pis
                SetResult(resultCount, resultCodes, results, 180, 1);  // device pit
                SetResult(resultCount, resultCodes, results, 182, 1);  // device pi screen
                SetResult(resultCount, resultCodes, results, 183, 1);  // device package

                // Derate lambda
                failureRate = failureRate * piQ;
            }
        }
        else
        {
            // parts count
            failureRate = 0.011 * FailureRateCalculator.ScaleFactor * quantity;

            // Any mode other than 0 charges a fixed 0.011 per unit and records 1 in every factor
            // slot, including package slot 183.
            SetResult(resultCount, resultCodes, results, 177, failureRate);
            //device pit
            SetResult(resultCount, resultCodes, results, 180, 1);  
            //device pis
            SetResult(resultCount, resultCodes, results, 178, 1);  
            //device pis2 - no random difference between hybrid and 217
            SetResult(resultCount, resultCodes, results, 182, 1);  
            // device package
            SetResult(resultCount, resultCodes, results, 183, 1);
        }

        return SuccessCode;
    }

    #region Temperature Factors

    private static double LookupTableFactor(int deviceType, int environment)
    {
        // Row 0 serves deviceType 1180 and row 1 serves 1181; the column uses the usual
        // environment offset.
        return FailureRateCalculator.ThermalRateTable[deviceType - 1180, environment - 1097];
    }

    private static double GetConstructionFactor(int deviceType, int quality)
    {
        if (deviceType == 1180) // Device type MOS
        {
            // For MOS, quality 1128 gives 0.3, 1132 gives 0.7, 1133 gives 1 and 1134 gives 4.
            // Codes 1129–1131 break out to the final 0.0.
            switch (quality)
            {
                case 1128: // Quality
                    return 0.3;
                case 1129:
                case 1130:
                case 1131:
                    break;
                case 1132:
                    return 0.7;
                case 1133:
                    return 1;
                case 1134:
                    return 4;
            }
        }

        else if (deviceType == 1181) // Device type Bipolar
        {
            // Bipolar shares the 1132–1134 values with MOS but has no entry for 1128, which
            // ValidateInsulationClass rejects for 1181.
            switch (quality)
            {
                case 1132: // Quality
                    return 0.7;
                case 1133:
                    return 1;
                case 1134:
                    return 4;
            }
        }
        // An unlisted device type or quality reaches this 0.0, which zeroes the thermal-model
        // product.
        return 0.0;
    }

    //Technology piTD
    private static double GetPackagingFactor(int deviceType, int technology, int addedElements)
    {
        // The input depends on device type: MOS reads technology codes 1191–1194 and bipolar reads
        // added-elements codes 1195–1197. Unlisted codes or device types return 0.0.
        if (deviceType == 1180) // Device type MOS
        {
            switch (technology)
            {
                // Technology  
                case 1191: return 1.0;
                case 1192: return 2.0;
                case 1193: return 5.0;
                case 1194: return 8.0;
            }
        }
        else if (deviceType == 1181) // Device type Bipolar
        {
            switch (addedElements)
            {
                // Technology
                case 1195: return 1.0;
                case 1196: return 3.0;
                case 1197: return 8.0;
            }
        }
        return 0.0;
    }

    // Die attach factor
    private static double GetMaterialFactor(int deviceType, int dieAttach)
    {
        // Only bipolar die attach 1190 changes the product, with a factor of 2. Every other case,
        // MOS included, returns 1, so this lookup never zeroes the rate.
        if (deviceType == 1181) // Device type Bipolar
        {
            switch (dieAttach)
            {
                case 1189:
                    return 1;
                case 1190:
                    return 2;
            }
        }
        return 1;
    }

    #endregion

    // Indices of the parameters used for microcircuits
    private static List<int> GetInactiveParameterCodes(int count, int[] codes, Reading[] readings)
    {
        int deviceType, addedElements;

        List<int> list = new List<int>();

        // If HRDH version 1
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // When the flag is false, technology is listed for non-MOS types, and added elements
            // and die attach are listed for non-bipolar types. An unset deviceType matches
            // neither, so all three indexes are listed.
            deviceType = LookupInt(count, codes, readings, 0, null, null, 576);

            if (deviceType != 1180)
            {
                list.Add(IndexOfCode(count, codes, 579));   // technology
            }

            if (deviceType != 1181)
            {
                list.Add(IndexOfCode(count, codes, 580));   // added elements
            }
            if (deviceType != 1181)
            {
                list.Add(IndexOfCode(count, codes, 582));   // die attach
            }
        }
        else  // its hybrid version 2
        {
            // When the flag is true, MOS lists added elements and every other type lists
            // technology. Package, ambient and rated temperature follow unconditionally.
            deviceType = LookupInt(count, codes, readings, 0, null, null, 576);
            addedElements = LookupInt(count, codes, readings, 0, null, null, 580);

            if (deviceType == 1180)
            {
                list.Add(IndexOfCode(count, codes, 580));  // Added elements           
            }
            else
            {
                list.Add(IndexOfCode(count, codes, 579));  // Technology           
            }
            // Die attach is left out only for deviceType 1181 with added elements 1195. That is
            // the case where LookupCategoryFactor reads dieAttach.
            if (deviceType != 1181 || addedElements != 1195)
                list.Add(IndexOfCode(count, codes, 582));  // dieAttach        
            // common inputs
            list.Add(IndexOfCode(count, codes, 581));   // Package type
            list.Add(IndexOfCode(count, codes, 5));     // ambient temp
            list.Add(IndexOfCode(count, codes, 578));   // rated junction temp
        }

        return list;
    }

    // Checks quality, insulation class and hotspot temperature
    private static int ValidateInsulationClass(int mode, int partType, int count, int[] codes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, ref string message)
    {
        // Three checks run in order and the first failure wins: quality 1128 on bipolar, bipolar
        // with package 1187 or 1188, then hotspot above the package limit.
        int deviceType, quality, packageType;
        double max_temp = 0.0;

        // Device type
        deviceType = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 576);
        
        // microcircuit quality
        quality = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 577);
        packageType = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 581);

        //  incorrect quality combination
        if (deviceType == 1181 && quality == 1128)
        {
            message = "Quality A2 not valid.";
            return errorCode;
        }

        // invalid insulation class
        if (deviceType == 1181)
        {
            if (packageType == 1187 || packageType == 1188)
            {
                message = "Insulation class H or C not valid.";
                return errorCode;
            }
        }

        // temperature limit based on insulation class
        if (packageType == 1182) max_temp = 90;
        else if (packageType == 1183) max_temp = 105;
        else if (packageType == 1184) max_temp = 120;
        else if (packageType == 1185) max_temp = 130;
        else if (packageType == 1186) max_temp = 155;
        else if (packageType == 1187) max_temp = 180;
        else if (packageType == 1188) max_temp = 999;

        // ambient temp
        double ambientTemp = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 5);
        // rated junction temp
        double ratedTemp = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 578);

        // Hotspot temperature
        double temp = ambientTemp + 1.1 * (ratedTemp - ambientTemp);

        // The package limits are 90, 105, 120, 130, 155, 180 and 999 for 1182–1188 in turn. An
        // unlisted package keeps max_temp at 0, so any positive hotspot fails. Example: package
        // 1182 with ambient 40 passes at rated 80 (hotspot 84) and fails at rated 90 (hotspot 95).
        if (temp > max_temp)
        {
            // Both doubles are concatenated with their default ToString, so the text uses the
            // current culture's number format.
            message = "Hotspot temperature " + temp + " is greater than the rated temperature " + max_temp +
                " for this insulation class.";
            return errorCode;
        }

        return SuccessCode;
    }

    // Base rate by technology
    private static double LookupCategoryFactor(int environment, int deviceType, int technology, int addedElements, int dieAttach)
    {
        double factor = 0.0;
        // The column uses the usual environment offset, with 1097 as column 0.
        int columnIndex = environment - 1097;

        if (deviceType == 1180) // Device type MOS
        {
            // MOS rows 0–3 follow technology codes in the order 1193, 1191, 1192, 1194, not in
            // numeric order.
            switch (technology)
            {
                case 1193: //Technologies
                    factor = CategoryRateTable[0, columnIndex];
                    break;
                case 1191:
                    factor = CategoryRateTable[1, columnIndex];
                    break;
                case 1192:
                    factor = CategoryRateTable[2, columnIndex];
                    break;
                case 1194:
                    factor = CategoryRateTable[3, columnIndex];
                    break;
            }
        }

        else if (addedElements == 1195) // Device type bipolar
        {
            // Any device type other than 1180 reaches these added-elements branches. 1195 splits
            // on die attach (1189 gives row 4, anything else row 5), 1196 gives row 6 and 1197
            // gives row 7. Unmatched codes return 0.0.
            if (dieAttach == 1189) //Protection mode
            {
                factor = CategoryRateTable[4, columnIndex];
            }
            else
            {
                factor = CategoryRateTable[5, columnIndex];
            }
        }
        else if (addedElements == 1196) // Technologies
        {
            factor = CategoryRateTable[6, columnIndex];
        }
        else if (addedElements == 1197)
        {
            factor = CategoryRateTable[7, columnIndex];
        }

        return factor;
    }

    // Semiconductor surface-acoustic devices
    private static int CalculateMagneticFailureRate(int mode, int partType, int count, int[] codes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
    {
        int quantity, environment, caseType;
        double baseRate = 0.0;

        quantity = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 0);
        environment = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 556);
        caseType = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 619);

        // power dissipation
        double power = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 620);

        // case temp
        double caseTemp = LookupDouble(count, codes, readings, parentCount, parentCodes, parentReadings, 367);

        // Case 1291 gives 0.34 and 1292 gives 0.66; any other case code leaves 0.0 and a zero
        // rate.
        switch (caseType)
        {
            case 1291: // case type metal
                baseRate = 0.34;
                break;
            case 1292: // case type other
                baseRate = 0.66;
                break;
        }

        // Base failure rate
        // Device lambda
        baseRate = baseRate * FailureRateCalculator.ScaleFactor * quantity;

        // pit
        double piT = LookupTemperatureClassFactor(environment);

        // Electrical overstress pi_EOS
        double piEos = GetDeratingFactor(power);

        // Case temperature pi_CAP
        double piCase = GetPowerLawFactor(caseTemp);

        // Slots 199 and 200 belong to this calculator, while 177 and 180 are shared with the other
        // calculators. They are written before the mode test, so mode 1 still records them.
        SetResult(resultCount, resultCodes, results, 177, baseRate);
        SetResult(resultCount, resultCodes, results, 180, piT);
        SetResult(resultCount, resultCodes, results, 199, piEos);
        SetResult(resultCount, resultCodes, results, 200, piCase);

        // Device level lambda
        failureRate = baseRate * piT * piEos * piCase;

        // Only mode 1 zeroes the rate; every other mode, 0 included, keeps the computed product.
        if (mode == 1)
        {
            failureRate = 0;
        }

        return SuccessCode;
    }

    // Pi,T
    private static double LookupTemperatureClassFactor(int environment)
    {
        return FailureRateCalculator.TemperatureClassTable[environment - 1097];
    }

    // Pi,EOS
    private static double GetDeratingFactor(double value)
    {
        // Power falls into three bands: below 10 gives 0.1, 10 through 80 inclusive gives 0.72,
        // and above 80 gives 1. A NaN fails both comparisons and returns 1.
        if (value < 10)
        {
            return 0.1;
        }
        if (10 <= value && value <= 80)
        {   
            return 0.72;       
        }

        return 1;
    }

    // Pi,CASE
    private static double GetPowerLawFactor(double value)
    {
        // Example: 50 gives 0.125 × 50^1.29 ≈ 0.125 × 155.5 ≈ 19.4. A value of 0 gives 0 and
        // zeroes the rate, and Math.Pow returns NaN for a negative value with this fractional
        // exponent.
        return 0.125 * System.Math.Pow(value, 1.29);
    }
    
    #region SAW_Checks

    // Checks that the calculation mode is supported
    private static int ValidateSupportedMode(int mode, int partType, int count, int[] codes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, ref string message)
    {
        // The outcome depends only on GetSteadyStateFlag(). When it returns 1, ValidateChildCode
        // fills message for partType and errorCode is returned whatever that call yields; any
        // other value passes.
        if (GetSteadyStateFlag() == 1)
        {
            ValidateChildCode(partType, ref message);
            return errorCode;
        }

        return SuccessCode;
    }

    // Main calculator function
    private static int CalculateFixedFailureRate(int mode, int partType, int count, int[] codes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
    {
        int quantity, environment, deviceType;
        double baseRate = 0.0;

        quantity = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 0);
        environment = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 556);
        deviceType = LookupInt(count, codes, readings, parentCount, parentCodes, parentReadings, 613);

        // Device 1285 gives 0.08 and 1286 gives 0.9; any other code leaves 0.0 and a zero rate.
        switch (deviceType)
        {
            case 1285: // II filter
                baseRate = 0.08;
                break;
            case 1286: // RF resonator
                baseRate = 0.9;
                break;
        }

        // Base failure rate
        // Device lambda
        baseRate = baseRate * FailureRateCalculator.ScaleFactor * quantity;

        // pi_Q
        double piQ = LookupBaseRate(environment);

        // Only two slots are written: the base rate in 177 and the environment factor in 180.
        SetResult(resultCount, resultCodes, results, 177, baseRate);
        SetResult(resultCount, resultCodes, results, 180, piQ);

        // Device level lambda
        failureRate = baseRate * piQ;

        // Only mode 1 zeroes the rate, after both slots are already written.
        if (mode == 1)
        {
            failureRate = 0;
        }

        return SuccessCode;
    }

    // Pi,QA
    private static double LookupBaseRate(int environment)
    {
        // The result depends on environment alone, with 1097 mapping to element 0.
        return FailureRateCalculator.BaseRateVector[environment - 1097];
    }

    // Checks that the calculation mode is supported
    private static int ValidateOperatingMode(int mode, int partType, int count, int[] codes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, ref string message)
    {
        // This check follows the same steady-state rule as ValidateSupportedMode, and its result
        // does not depend on mode or the readings.
        if (GetSteadyStateFlag() == 1)
        {
            ValidateChildCode(partType, ref message);
            return errorCode;
        }

        return SuccessCode;
    }

    #endregion // End SAW checks

}
