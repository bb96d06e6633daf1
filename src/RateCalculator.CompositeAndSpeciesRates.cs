/*
 * Computes failure rates for several part families. Each calculation first copies coded inputs
 * into shared static fields such as Grade, Environment, MaterialCode and Quantity. It then picks a
 * base rate from a code and multiplies it by factors that small private helpers look up from those
 * fields. The calculation methods share one shape: parallel id and value arrays for common and
 * part-specific inputs, plus a list of factor ids. The slots in factorValues that match those ids
 * receive the individual factors, and a ref failureRate receives Quantity × Scale × base rate ×
 * factors. The helpers read the shared fields, so they must run after the input loops. An input id
 * missing from the arrays leaves its field with whatever an earlier call stored.
 */
using System;
using ProjectLibraryClient;

internal partial class RateCalculator
{
    /// <summary>
    /// Combines a base rate chosen by material code with a temperature term, a load band, a grade
    /// factor and an environment factor. The input arrays are read up to commonCount, specificCount
    /// and factorCount, so each array must hold at least that many entries. Always returns 1. The
    /// results are in failureRate and in the factor slots the caller asked for.
    /// </summary>
    private static int CalculateKineticRate(int mode, int partType, int specificCount, int[] specificIds, Reading[] specificValues, int commonCount, int[] commonIds, Reading[] commonValues, int factorCount, int[] factorIds, ref double failureRate, double[] factorValues)
    {
        int i;
        double baseRate = 0d;
        double temperatureFactor = 0d;
        double environmentFactor = 0d;
        double qualityFactor = 0d;
        double stressFactor = 0d;

        // Each matching id overwrites its shared field, so if an id appears twice the last entry
        // wins. Unrecognised ids are ignored. Weight carries the real-valued inputs and Level the
        // coded ones.
        for (i = 0; i < commonCount; i++)
        {
            if (commonIds[i] == 5)
            {
                Temperature = commonValues[i].Weight;
            }
            else if (commonIds[i] == 82)
            {
                TemperatureOffset = commonValues[i].Weight;
            }
            else if (commonIds[i] == 81)
            {
                Grade = commonValues[i].Level;
            }
            else if (commonIds[i] == 45)
            {
                Environment = commonValues[i].Level;
            }
            else if (commonIds[i] == 0)
            {
                Quantity = commonValues[i].Level;
            }
            else if (commonIds[i] == 47)
            {
                Load2 = commonValues[i].Weight;
            }
        }
        // These two checks are separate ifs, but one id can match only one of them, so they behave
        // like an else-if chain.
        for (i = 0; i < specificCount; i++)
        {
            if (specificIds[i] == 198)
            {
                MaterialCode = specificValues[i].Level;
            }
            if (specificIds[i] == 206)
            {
                ProcessOption = specificValues[i].Level;
            }
        }
        // Material codes 644 to 652 each have a base rate. Any other code leaves baseRate at 0,
        // which makes both failureRate and the reported base slot 0.
        if (MaterialCode == 644)
        {
            baseRate = 1E-3;
        }
        else if (MaterialCode == 645)
        {
            baseRate = 0.04;
        }
        else if (MaterialCode == 646)
        {
            baseRate = 0.15;
        }
        else if (MaterialCode == 647)
        {
            baseRate = 0.021;
        }
        else if (MaterialCode == 648)
        {
            baseRate = 0.046;
        }
        else if (MaterialCode == 649)
        {
            baseRate = 0.00041;
        }
        else if (MaterialCode == 650)
        {
            baseRate = 0.0075;
        }
        else if (MaterialCode == 651)
        {
            baseRate = 0.007;
        }
        else if (MaterialCode == 652)
        {
            baseRate = 0.0036;
        }

        // Process code 670 halves whichever base rate was chosen. For example, material 645 gives
        // 0.04, which becomes 0.02.
        if (ProcessOption == 670)
        {
            baseRate = 0.5 * baseRate;
        }

        // The offset is added before the temperature term is computed. The sum is written back to
        // the shared Temperature field, so anything that reads that field later sees the adjusted
        // value.
        Temperature = Temperature + TemperatureOffset;

        // Exponential term that equals 1 at 25 degrees and rises with temperature. At 25, 1/298 −
        // 1/298 = 0 and exp(0) = 1. At 55, 1/328 − 1/298 ≈ −0.000307; multiplied by −1624.7 this
        // gives ≈ 0.499, so the factor is about 1.65.
        temperatureFactor = -1624.6953696181968 * (1 / (Temperature + 273.0) - 1 / 298.0);
        temperatureFactor = System.Math.Exp(temperatureFactor);

        // Load2 is sorted into five bands: up to 0.05 gives 1, up to 0.5 gives 1.5, up to 5 gives
        // 2, up to 50 gives 3, and above 50 gives 4. For example, Load2 = 2 falls in the third
        // band and gives 2. A negative Load2 matches no band and leaves stressFactor at 0.
        if (Load2 >= 0 && Load2 <= 0.05)
        {
            stressFactor = 1;
        }
        else if (Load2 > 0.05000000074505806 && Load2 <= 0.5)
        {
            stressFactor = 1.5;
        }
        else if (Load2 > 0.5 && Load2 <= 5)
        {
            stressFactor = 2;
        }
        else if (Load2 > 5 && Load2 <= 50)
        {
            stressFactor = 3;
        }
        else if (Load2 > 50)
        {
            stressFactor = 4;
        }

        // Both helpers read Grade and Environment from the shared fields filled by the input loop
        // above, so they must be called after it.
        qualityFactor = GetPhaseFactor();
        environmentFactor = GetSizeFactor();

        // Mode 1 sets the grade and environment factors to 1. The product then depends only on the
        // base rate, temperature and stress.
        if (mode == 1)
        {
            environmentFactor = 1;
            qualityFactor = 1;
        }

        // factorValues runs parallel to factorIds. Each slot whose id is one of the recognised
        // codes receives that factor, and slots with other ids are left unchanged. Id 4 reports
        // Scale × base rate, without Quantity or any factor.
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 7)
            {
                factorValues[i] = temperatureFactor;
            }

            if (factorIds[i] == 6)
            {
                factorValues[i] = qualityFactor;
            }

            if (factorIds[i] == 5)
            {
                factorValues[i] = environmentFactor;
            }

            if (factorIds[i] == 38)
            {
                factorValues[i] = stressFactor;
            }

            if (factorIds[i] == 4)
            {
                factorValues[i] = Scale * baseRate;
            }
        }

        // Worked example: Quantity 2, Scale 1, material 645 (0.04), temperature factor 1, grade
        // 245 (2), environment 238 (8) and stress 1.5. This gives 2 × 0.04 × 1 × 2 × 8 × 1.5 =
        // 1.92.
        failureRate = Quantity * Scale * baseRate * temperatureFactor * qualityFactor * environmentFactor * stressFactor;

        return 1;
    }

    /// <summary>
    /// Maps the shared Grade to a multiplier. Code 245 gives 2; code 244 and any other code give 1.
    /// </summary>
    private static double GetPhaseFactor()
    {
        double factor = 1;
        if (Grade == 244)
        {
            factor = 1;
        }
        else if (Grade == 245)
        {
            factor = 2;
        }
        return factor;
    }

    /// <summary>
    /// Environment table used by CalculateKineticRate. Codes 236 and 237 both give 1, and codes not
    /// in the table also give 1.
    /// </summary>
    private static double GetSizeFactor()
    {
        double factor = 1;
        if (Environment == 236)
        {
            factor = 1;
        }
        else if (Environment == 237)
        {
            factor = 1;
        }
        else if (Environment == 238)
        {
            factor = 8;
        }
        else if (Environment == 241)
        {
            factor = 5;
        }
        else if (Environment == 242)
        {
            factor = 13;
        }
        else if (Environment == 230)
        {
            factor = 3;
        }
        else if (Environment == 231)
        {
            factor = 5;
        }
        else if (Environment == 233)
        {
            factor = 8;
        }
        else if (Environment == 234)
        {
            factor = 12;
        }
        else if (Environment == 232)
        {
            factor = 19;
        }
        else if (Environment == 243)
        {
            factor = 0.5;
        }
        else if (Environment == 239)
        {
            factor = 10;
        }
        else if (Environment == 240)
        {
            factor = 27;
        }
        else if (Environment == 235)
        {
            factor = 490;
        }
        return factor;
    }

    /// <summary>
    /// Multiplies each of exactly 19 counts by a per-category rate and sums the products. The total
    /// is scaled by an environment table and by Scale, stored in result, and the method returns 1.
    /// counts must hold at least 19 entries. Categories 0 to 8 use fixed rates, the same values
    /// CalculateTertiaryRate gives material codes 211 to 219 in that order. Categories 9 to 18 read
    /// the current project's user-defined rates.
    /// </summary>
    public static int CalculateWeightedSum(int[] counts, int environment, double dutyCycle, ref double result)
    {
        int i;
        double rate = 0;
        double total = 0;
        double environmentFactor = 0;
        // Worked example: counts[0] = 10 and counts[6] = 2, with all other counts 0. The total is
        // 10 × 0.00012 + 2 × 0.0013 = 0.0038.
        for (i = 0; i < 19; i++)
        {
            int count = counts[i];
            // Every index from 0 to 18 is covered by one branch, so each count is multiplied by
            // the rate set for its own category.
            if (i == 6)
            {
                rate = 0.0013;
            }
            else
                if (i == 5)
                {
                    rate = 7e-05;
                }
                else
                    if (i == 1)
                    {
                        rate = 0.00026;
                    }
                    else
                        if (i == 4)
                        {
                            rate = 1.5e-05;
                        }
                        else
                            if (i == 3)
                            {
                                rate = 6.8e-06;
                            }
                            else
                                if (i == 0)
                                {
                                    rate = 0.00012;
                                }
                                else
                                    if (i == 2)
                                    {
                                        rate = 6.9e-05;
                                    }
                                    else
                                        if (i == 7)
                                        {
                                            rate = 0.17;
                                        }
                                        else
                                            if (i == 8)
                                            {
                                                rate = 0.062 ;
                                            }
                                            else
                                                if (i >= 9 && i <= 18)
                                                {
                                                    // i − 9 maps category 9 to UserDefinedRates[0] and
                                                    // category 18 to UserDefinedRates[9]. That list
                                                    // therefore needs at least ten entries.
                                                    rate = StartupManager.GetCurrentProject().UserDefinedRates[i - 9];
                                                }

            total = total + rate * count;
        }

        // The argument is stored in the shared field because GetCategoryWeight reads the field,
        // not a parameter. This also changes Environment for any calculation that runs afterwards.
        Environment = environment;

        environmentFactor = GetCategoryWeight();

        // Continuing the example with environment 237 (factor 2), result = Scale × 0.0038 × 2 =
        // Scale × 0.0076.
        result = Scale * total * environmentFactor;

        // Only a duty cycle below 1 sends the result through CodeRegistry.ApplyDutyCycle. A duty
        // cycle of 1 or more leaves the result as computed.
        if (dutyCycle < 1)
        {
            result = CodeRegistry.ApplyDutyCycle(-1, -1, CodeRegistry.ComponentKind.Connection, -1, dutyCycle, result);
        }
        return 1;
    }

    /// <summary>
    /// Environment table for CalculateWeightedSum. Its values match GetCategoryDivisor entry for
    /// entry, and unknown codes give 1.
    /// </summary>
    private static double GetCategoryWeight()
    {
        double factor = 1;
        if (Environment == 236)
        {
            factor = 1;
        }
        else if (Environment == 237)
        {
            factor = 2;
        }
        else if (Environment == 238)
        {
            factor = 7;
        }
        else if (Environment == 241)
        {
            factor = 4;
        }
        else if (Environment == 242)
        {
            factor = 11;
        }
        else if (Environment == 230)
        {
            factor = 4;
        }
        else if (Environment == 231)
        {
            factor = 6;
        }
        else if (Environment == 233)
        {
            factor = 6;
        }
        else if (Environment == 234)
        {
            factor = 8;
        }
        else if (Environment == 232)
        {
            factor = 16;
        }
        else if (Environment == 243)
        {
            factor = 0.5;
        }
        else if (Environment == 239)
        {
            factor = 9;
        }
        else if (Environment == 240)
        {
            factor = 24;
        }
        else if (Environment == 235)
        {
            factor = 420;
        }
        return factor;
    }

    /// <summary>
    /// Combines a base rate chosen by material code with grade, environment and a complexity factor
    /// taken from the shared Level. Always returns 1.
    /// </summary>
    private static int CalculateSecondaryRate(int mode, int partType, int specificCount, int[] specificIds, Reading[] specificValues, int commonCount, int[] commonIds, Reading[] commonValues, int factorCount, int[] factorIds, ref double failureRate, double[] factorValues)
    {
        int i;
        double baseRate = 0d;
        double environmentFactor = 0d;
        double qualityFactor = 0d;
        double complexityFactor = 0d;
        // Only grade, environment, quantity and Level are read here. The shared temperature fields
        // keep the values stored by earlier calls.
        for (i = 0; i < commonCount; i++)
        {
            if (commonIds[i] == 81)
            {
                Grade = commonValues[i].Level;
            }
            else
                if (commonIds[i] == 45)
                {
                    Environment = commonValues[i].Level;
                }
                else
                    if (commonIds[i] == 0)
                    {
                        Quantity = commonValues[i].Level;
                    }
                    else
                        if (commonIds[i] == 53)
                        {
                            Level = commonValues[i].Level;
                        }
        }
        for (i = 0; i < specificCount; i++)
        {
            if (specificIds[i] == 200)
            {
                MaterialCode = specificValues[i].Level;
            }
        }
        // Codes 653 to 656 share one base rate. Codes outside 653 to 659 leave the base rate at 0.
        if (MaterialCode == 653)
        {
            baseRate = 0.00064;
        }
        else if (MaterialCode == 654)
        {
            baseRate = 0.00064;
        }
        else if (MaterialCode == 655)
        {
            baseRate = 0.00064;
        }
        else if (MaterialCode == 656)
        {
            baseRate = 0.00064;
        }
        else if (MaterialCode == 657)
        {
            baseRate = 0.037;
        }
        else if (MaterialCode == 658)
        {
            baseRate = 0.0051;
        }
        else if (MaterialCode == 659)
        {
            baseRate = 0.011;
        }

        Temperature = Temperature + TemperatureOffset;
        // The factor grows with Level. Level 1 gives exp(0) = 1, Level 11 gives exp(1) ≈ 2.72, and
        // Level 21 gives exp(2^0.39) ≈ exp(1.31) ≈ 3.71.
        complexityFactor = System.Math.Exp(System.Math.Pow((Level - 1) / 10.0, 0.39));
        qualityFactor = GetPhaseWeight();
        environmentFactor = GetCategoryFactor();

        // Mode 1 sets the grade and environment factors to 1, leaving the base rate and complexity
        // factor in the product.
        if (mode == 1)
        {
            environmentFactor = 1;
            qualityFactor = 1;
        }

        // Uses the same parallel fill as the other calculations: ids 6, 5, 39 and 4 receive
        // quality, environment, complexity and Scale × base rate.
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 6)
            {
                factorValues[i] = qualityFactor;
            }

            if (factorIds[i] == 5)
            {
                factorValues[i] = environmentFactor;
            }

            if (factorIds[i] == 39)
            {
                factorValues[i] = complexityFactor;
            }

            if (factorIds[i] == 4)
            {
                factorValues[i] = Scale * baseRate;
            }
        }

        // Worked example: Quantity 1, Scale 1, code 657 (0.037), grade 244 (0.3), environment 237
        // (3) and Level 1. This gives 0.037 × 0.3 × 3 × 1 = 0.0333.
        failureRate = Quantity * Scale * baseRate * qualityFactor * environmentFactor * complexityFactor;

        return 1;
    }

    /// <summary>
    /// Grade 244 gives 0.3. Grade 245 and any other code give 1.
    /// </summary>
    private static double GetPhaseWeight()
    {
        double factor = 1;
        if (Grade == 244)
        {
            factor = 0.3;
        }
        else if (Grade == 245)
        {
            factor = 1;
        }
        return factor;
    }

    /// <summary>
    /// Environment table for CalculateSecondaryRate. Unknown codes give 1.
    /// </summary>
    private static double GetCategoryFactor()
    {
        double factor = 1;
        if (Environment == 236)
        {
            factor = 1;
        }
        else if (Environment == 237)
        {
            factor = 3;
        }
        else if (Environment == 238)
        {
            factor = 14;
        }
        else if (Environment == 241)
        {
            factor = 6;
        }
        else if (Environment == 242)
        {
            factor = 18;
        }
        else if (Environment == 230)
        {
            factor = 8;
        }
        else if (Environment == 231)
        {
            factor = 12;
        }
        else if (Environment == 233)
        {
            factor = 11;
        }
        else if (Environment == 234)
        {
            factor = 13;
        }
        else if (Environment == 232)
        {
            factor = 25;
        }
        else if (Environment == 243)
        {
            factor = 0.5;
        }
        else if (Environment == 239)
        {
            factor = 14;
        }
        else if (Environment == 240)
        {
            factor = 36;
        }
        else if (Environment == 235)
        {
            factor = 650;
        }
        return factor;
    }

    /// <summary>
    /// Computes the rate from a material code, the environment and Quantity only, with no grade or
    /// temperature term. Always returns 1.
    /// </summary>
    private static int CalculateTertiaryRate(int mode, int partType, int specificCount, int[] specificIds, Reading[] specificValues, int commonCount, int[] commonIds, Reading[] commonValues, int factorCount, int[] factorIds, ref double failureRate, double[] factorValues)
    {
        int i;
        double baseRate = 0d;
        double environmentFactor = 0d;
        // Ids 45 and 0 are distinct, so at most one of these ifs matches for each entry.
        for (i = 0; i < commonCount; i++)
        {
            if (commonIds[i] == 45)
            {
                Environment = commonValues[i].Level;
            }
            if (commonIds[i] == 0)
            {
                Quantity = commonValues[i].Level;
            }
        }
        for (i = 0; i < specificCount; i++)
        {
            if (specificIds[i] == 197) //基础失效率
            {
                MaterialCode = specificValues[i].Level;
            }
        }

        // Codes 211 to 219 map to fixed rates, and codes 220 to 229 map to the project's ten
        // user-defined rates. Any other code leaves the base rate at 0.
        if (MaterialCode == 217)
        {
            baseRate = 0.0013;
        }
        else
            if (MaterialCode == 216)
            {
                baseRate = 7e-005;
            }
            else
                if (MaterialCode == 212)
                {
                    baseRate = 0.00026;
                }
                else
                    if (MaterialCode == 215)
                    {
                        baseRate = 1.5e-005;
                    }
                    else
                        if (MaterialCode == 214)
                        {
                            baseRate = 6.8e-006;
                        }
                        else
                            if (MaterialCode == 211)
                            {
                                baseRate = 0.00012;
                            }
                            else
                                if (MaterialCode == 213)
                                {
                                    baseRate = 6.9e-005;
                                }
                                else
                                    if (MaterialCode == 218)
                                    {
                                        baseRate = 0.17;
                                    }
                                    else
                                        if (MaterialCode == 219)
                                        {
                                            baseRate = 0.062 ;
                                        }
                                        else
                                            if (MaterialCode >= 220 && MaterialCode <= 229)
                                            {
                                                // MaterialCode − 220 maps code 220 to entry 0 and
                                                // code 229 to entry 9. These are the same entries
                                                // that categories 9 to 18 use in
                                                // CalculateWeightedSum.
                                                baseRate = StartupManager.GetCurrentProject().UserDefinedRates[MaterialCode - 220];
                                            }

        // Environment must already be loaded by the loop above, because the table reads the shared
        // field.
        environmentFactor = GetCategoryDivisor();

        if (mode == 1)
        {
            environmentFactor = 1;
        }

        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 5)
            {
                factorValues[i] = environmentFactor;
            }

            if (factorIds[i] == 4)
            {
                factorValues[i] = Scale * baseRate;
            }
        }

        // Worked example: Quantity 4, Scale 1, code 217 (0.0013) and environment 242 (11). This
        // gives 4 × 0.0013 × 11 = 0.0572.
        failureRate = Quantity * Scale * baseRate * environmentFactor;
        return 1;
    }

    /// <summary>
    /// Holds the same values as GetCategoryWeight. Unknown codes give 1.
    /// </summary>
    private static double GetCategoryDivisor()
    {
        double factor = 1;
        if (Environment == 236)
        {
            factor = 1;
        }
        else if (Environment == 237)
        {
            factor = 2;
        }
        else if (Environment == 238)
        {
            factor = 7;
        }
        else if (Environment == 241)
        {
            factor = 4;
        }
        else if (Environment == 242)
        {
            factor = 11;
        }
        else if (Environment == 230)
        {
            factor = 4;
        }
        else if (Environment == 231)
        {
            factor = 6;
        }
        else if (Environment == 233)
        {
            factor = 6;
        }
        else if (Environment == 234)
        {
            factor = 8;
        }
        else if (Environment == 232)
        {
            factor = 16;
        }
        else if (Environment == 243)
        {
            factor = 0.5;
        }
        else if (Environment == 239)
        {
            factor = 9;
        }
        else if (Environment == 240)
        {
            factor = 24;
        }
        else if (Environment == 235)
        {
            factor = 420;
        }
        return factor;
    }

    /// <summary>
    /// The material code chooses the base rate and which variants of the temperature and grade
    /// factors apply. The rate also includes a mode factor and, for one code only, a concentration
    /// factor. Always returns 1.
    /// </summary>
    private static int CalculateCompositeRate(int mode, int partType, int specificCount, int[] specificIds, Reading[] specificValues, int commonCount, int[] commonIds, Reading[] commonValues, int factorCount, int[] factorIds, ref double failureRate, double[] factorValues)
    {
        int i;
        double baseRate = 0;
        double temperatureFactor = 0;
        double environmentFactor = 0;
        double concentrationFactor = 0;
        double modeFactor = 0;
        double qualityFactor = 0;
        // Reads the same ids into the same shared fields as ValidateQuality2, so both methods see
        // identical inputs for the same arrays.
        for (i = 0; i < commonCount; i++)
        {
            if (commonIds[i] == 59)
            {
                ModeCode = commonValues[i].Level;
            }
            else
                if (commonIds[i] == 52)
                {
                    Temperature = commonValues[i].Weight;
                }
                else
                    if (commonIds[i] == 54)
                    {
                        Frequency = commonValues[i].Weight;
                    }
                    else
                        if (commonIds[i] == 62)
                        {
                            Grade = commonValues[i].Level;
                        }
                        else
                            if (commonIds[i] == 45)
                            {
                                Environment = commonValues[i].Level;
                            }
                            else
                                if (commonIds[i] == 0)
                                {
                                    Quantity = commonValues[i].Level;
                                }
        }

        // Id 109 carries the material code as a Level, and id 110 carries the real-valued
        // concentration as a Weight.
        for (i = 0; i < specificCount; i++)
        {
            if (specificIds[i] == 109)
            {
                MaterialCode = specificValues[i].Level;
            }
            else
                if (specificIds[i] == 110)
                {
                    Concentration3 = specificValues[i].Weight;
                }
        }

        // Each listed code sets all five factors. A code outside 289 to 294 leaves the base rate
        // and every factor at 0, so failureRate is 0. Code 290 alone uses temperature variant 2,
        // code 291 alone uses the concentration curve, and code 292 alone uses grade variant 2.
        if (MaterialCode == 290)
        {
            baseRate = 0.22 ;
            temperatureFactor = GetArrheniusFactor(2);
            concentrationFactor = 1;
            modeFactor = GetModeFactor2();
            qualityFactor = GetSubtypeFactor(1);
            environmentFactor = GetCategoryRate();
        }
        else
            if (MaterialCode == 289)
            {
                baseRate = 0.18 ;
                temperatureFactor = GetArrheniusFactor(1);
                concentrationFactor = 1;
                modeFactor = GetModeFactor2();
                qualityFactor = GetSubtypeFactor(1);
                environmentFactor = GetCategoryRate();
            }
            else
                if (MaterialCode == 293)
                {
                    baseRate = 0.0023 ;
                    temperatureFactor = GetArrheniusFactor(1);
                    concentrationFactor = 1;
                    modeFactor = GetModeFactor2();
                    qualityFactor = GetSubtypeFactor(1);
                    environmentFactor = GetCategoryRate();
                }
                else
                    if (MaterialCode == 291)
                    {
                        baseRate = 0.0081 ;
                        temperatureFactor = GetArrheniusFactor(1);
                        // Concentration3 matters only for this code; every other code fixes this
                        // factor at 1.
                        concentrationFactor = GetConcentrationFactor();
                        modeFactor = GetModeFactor2();
                        qualityFactor = GetSubtypeFactor(1);
                        environmentFactor = GetCategoryRate();
                    }
                    else
                        if (MaterialCode == 292)
                        {
                            baseRate = 0.027 ;
                            temperatureFactor = GetArrheniusFactor(1);
                            concentrationFactor = 1;
                            modeFactor = GetModeFactor2();
                            qualityFactor = GetSubtypeFactor(2);
                            environmentFactor = GetCategoryRate();
                        }
                        else
                            if (MaterialCode == 294)
                            {
                                baseRate = 0.0025 ;
                                temperatureFactor = GetArrheniusFactor(1);
                                concentrationFactor = 1;
                                modeFactor = GetModeFactor2();
                                qualityFactor = GetSubtypeFactor(1);
                                environmentFactor = GetCategoryRate();
                            }


        // Mode 1 also sets modeFactor to 1, leaving the base rate, temperature and concentration
        // in the product.
        if (mode == 1)
        {
            environmentFactor = 1;
            qualityFactor = 1;
            modeFactor = 1;
        }

        // Ids 7, 16, 11, 6, 5 and 4 receive the temperature, concentration, mode, quality and
        // environment factors and Scale × base rate.
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 7)
            {
                factorValues[i] = temperatureFactor;
            }

            if (factorIds[i] == 16)
            {
                factorValues[i] = concentrationFactor;
            }


            if (factorIds[i] == 11)
            {
                factorValues[i] = modeFactor;
            }

            if (factorIds[i] == 6)
            {
                factorValues[i] = qualityFactor;
            }

            if (factorIds[i] == 5)
            {
                factorValues[i] = environmentFactor;
            }

            if (factorIds[i] == 4)
            {
                factorValues[i] = Scale * baseRate;
            }
        }
        // Worked example: Quantity 1, Scale 1, code 289 (0.18), Temperature 55 (about 1.905 from
        // variant 1), mode 374 (0.5), grade 258 (1) and environment 236 (1). This gives about 0.18
        // × 1.905 × 0.5 ≈ 0.171.
        failureRate = Quantity * Scale * baseRate * temperatureFactor * concentrationFactor * modeFactor * qualityFactor * environmentFactor;
        return 1;
    }

    /// <summary>
    /// Exponential in the shared Temperature; variant picks the slope, and any other variant
    /// returns 1. The factor is 1 where 1/(Temperature + 273) equals 0.0033557, and it rises with
    /// temperature. At 55 that difference is about −0.000307, which gives exp(0.645) ≈ 1.91 for
    /// variant 1 and exp(1.614) ≈ 5.02 for variant 2.
    /// </summary>
    private static double GetArrheniusFactor(int variant)
    {
        double factor = 1;
        if (variant == 1)
        {
            factor = -2100 * (1 / (Temperature + 273) - 0.0033557);
            factor = System.Math.Exp(factor);
        }
        else
            if (variant == 2)
            {
                factor = -5260 * (1 / (Temperature + 273.0) - 0.0033557);
                factor = System.Math.Exp(factor);
            }
        return factor;
    }

    /// <summary>
    /// Logarithmic curve clamped at both ends: below 10 gives 0.5, above 3000 gives 2.4, and in
    /// between the value is 0.326 ln(c) − 0.25. The curve gives about 0.50 at 10 and about 2.36 at
    /// 3000, so its ends roughly meet the clamps. For example, 100 gives 0.326 × 4.605 − 0.25 ≈
    /// 1.25.
    /// </summary>
    private static double GetConcentrationFactor()
    {
        double factor = 1;
        if (Concentration3 < 10)
        {
            factor = 0.5;
        }
        else
            if (Concentration3 > 3000)
            {
                factor = 2.4;
            }
            else
            {
                factor = 0.326 * System.Math.Log(Concentration3) - 0.25;
            }
        return factor;
    }

    /// <summary>
    /// Maps the shared ModeCode 374, 375 and 376 to 0.5, 2.5 and 1. Any other code gives 1.
    /// </summary>
    private static double GetModeFactor2()
    {
        double factor = 1;
        if (ModeCode == 374)
        {
            factor = 0.5;
        }
        else
            if (ModeCode == 375)
            {
                factor = 2.5;
            }
            else
                if (ModeCode == 376)
                {
                    factor = 1;
                }
        return factor;
    }

    /// <summary>
    /// Grade factor taken from the shared Grade. Variant 1 covers five codes from 0.5 to 50.
    /// Variant 2 covers four codes from 0.5 to 2.5 and has no entry for 260, so 260 gives the
    /// default 1 there. Unknown variants return 1.
    /// </summary>
    private static double GetSubtypeFactor(int variant)
    {
        double factor = 1;
        if (variant == 1)
        {
            if (Grade == 257)
            {
                factor = 0.5;
            }
            else
                if (Grade == 258)
                {
                    factor = 1;
                }
                else
                    if (Grade == 259)
                    {
                        factor = 5;
                    }
                    else
                        if (Grade == 245)
                        {
                            factor = 25;
                        }
                        else
                            if (Grade == 260)
                            {
                                factor = 50;
                            }
        }
        else
            if (variant == 2)
            {
                if (Grade == 257)
                {
                    factor = 0.5;
                }
                else
                    if (Grade == 258)
                    {
                        factor = 1;
                    }
                    else
                        if (Grade == 259)
                        {
                            factor = 1.8;
                        }
                        else
                            if (Grade == 245)
                            {
                                factor = 2.5;
                            }
            }

        return factor;
    }

    /// <summary>
    /// Environment table for CalculateCompositeRate. Unknown codes give 1.
    /// </summary>
    private static double GetCategoryRate()
    {
        double factor = 1;
        if (Environment == 236)
        {
            factor = 1;
        }
        else if (Environment == 237)
        {
            factor = 2;
        }
        else if (Environment == 238)
        {
            factor = 5;
        }
        else if (Environment == 241)
        {
            factor = 4;
        }
        else if (Environment == 242)
        {
            factor = 11;
        }
        else if (Environment == 230)
        {
            factor = 4;
        }
        else if (Environment == 231)
        {
            factor = 5;
        }
        else if (Environment == 233)
        {
            factor = 7;
        }
        else if (Environment == 234)
        {
            factor = 12;
        }
        else if (Environment == 232)
        {
            factor = 16;
        }
        else if (Environment == 243)
        {
            factor = 0.5;
        }
        else if (Environment == 239)
        {
            factor = 9;
        }
        else if (Environment == 240)
        {
            factor = 24;
        }
        else if (Environment == 235)
        {
            factor = 250;
        }
        return factor;
    }

    /// <summary>
    /// Loads the same common and specific inputs into the same shared fields as
    /// CalculateCompositeRate. It then rejects grade code 260 by setting message and returning 0.
    /// Otherwise it returns 1 and leaves message unchanged.
    /// </summary>
    private static int ValidateQuality2(int mode, int partType, int specificCount, int[] specificIds, Reading[] specificValues, int commonCount, int[] commonIds, Reading[] commonValues, ref string message)
    {
        for (int i = 0; i < commonCount; i++)
        {
            if (commonIds[i] == 59)
            {
                ModeCode = commonValues[i].Level;
            }
            else
                if (commonIds[i] == 52)
                {
                    Temperature = commonValues[i].Weight;
                }
                else
                    if (commonIds[i] == 54)
                    {
                        Frequency = commonValues[i].Weight;
                    }
                    else
                        if (commonIds[i] == 62)
                        {
                            Grade = commonValues[i].Level;
                        }
                        else
                            if (commonIds[i] == 45)
                            {
                                Environment = commonValues[i].Level;
                            }
                            else
                                if (commonIds[i] == 0)
                                {
                                    Quantity = commonValues[i].Level;
                                }
        }
        for (int i = 0; i < specificCount; i++)
        {
            if (specificIds[i] == 109)
            {
                MaterialCode = specificValues[i].Level;
            }
            else
                if (specificIds[i] == 110)
                {
                    Concentration3 = specificValues[i].Weight;
                }
        }
        // Only the grade is checked; every other stored value is accepted as given.
        if (Grade == 260)
        {
            message = " Invalid quality ";
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// The part type comes from the shared ModeCode, read from common id 58. The rate combines a
    /// base rate, a temperature term, a fraction-based stress factor, a variant factor, grade and
    /// environment. Always returns 1.
    /// </summary>
    private static int CalculateSpeciesRate(int mode, int partType, int specificCount, int[] specificIds, Reading[] specificValues, int commonCount, int[] commonIds, Reading[] commonValues, int factorCount, int[] factorIds, ref double failureRate, double[] factorValues)
    {
        int i;
        double baseRate = 0;
        double temperatureFactor = 0;
        double environmentFactor = 0;
        double stressFactor = 0;
        double variantFactor = 0;
        double qualityFactor = 0;

        for (i = 0; i < commonCount; i++)
        {
            if (commonIds[i] == 58)
            {
                ModeCode = commonValues[i].Level;
            }
            else
                if (commonIds[i] == 52)
                {
                    Temperature = commonValues[i].Weight;
                }
                else
                    if (commonIds[i] == 6)
                    {
                        // Fraction is read as a real value and feeds GetFractionFactor for the
                        // mode codes that use it.
                        Fraction = commonValues[i].Weight;
                    }
                    else
                        if (commonIds[i] == 62)
                        {
                            Grade = commonValues[i].Level;
                        }
                        else
                            if (commonIds[i] == 45)
                            {
                                Environment = commonValues[i].Level;
                            }
                            else
                                if (commonIds[i] == 0)
                                {
                                    Quantity = commonValues[i].Level;
                                }
        }

        // Setting9 scales the base rate for mode 367 only. Setting10 chooses the variant factor.
        for (i = 0; i < specificCount; i++)
        {
            if (specificIds[i] == 108)
            {
                Setting9 = specificValues[i].Level;
            }
            else
                if (specificIds[i] == 107)
                {
                    Setting10 = specificValues[i].Level;
                }
        }


        // Mode 365 is handled by its own if. The chain below matches none of its codes, so 365
        // keeps these values. Any code outside 365 to 373 leaves the base rate and all factors at
        // 0, which gives a failureRate of 0.
        if (ModeCode == 365)
        {
            baseRate = 0.0038;
            temperatureFactor = GetTemperatureFactor2(1);
            stressFactor = GetFractionFactor();
            variantFactor = GetVariantFactor2();
            // The grade and environment helpers here take their codes as arguments, although the
            // same shared fields are passed in.
            qualityFactor = GetSubtypeMultiplier(Grade);
            environmentFactor = GetCategoryMultiplier(Environment);
        }

        if (ModeCode == 368)
        {
            baseRate = 0.001;
            temperatureFactor = GetTemperatureFactor2(1);
            stressFactor = GetFractionFactor();
            variantFactor = GetVariantFactor2();
            qualityFactor = GetSubtypeMultiplier(Grade);
            environmentFactor = GetCategoryMultiplier(Environment);
        }
        else
            if (ModeCode == 373)
            {
                baseRate = 0.025;
                temperatureFactor = GetTemperatureFactor2(1);
                stressFactor = GetFractionFactor();
                variantFactor = GetVariantFactor2();
                qualityFactor = GetSubtypeMultiplier(Grade);
                environmentFactor = GetCategoryMultiplier(Environment);
            }
            else
                if (ModeCode == 366)
                {
                    baseRate = 0.003 ;
                    temperatureFactor = GetTemperatureFactor2(1);
                    stressFactor = GetFractionFactor();
                    variantFactor = GetVariantFactor2();
                    qualityFactor = GetSubtypeMultiplier(Grade);
                    environmentFactor = GetCategoryMultiplier(Environment);
                }
                else
                    if (ModeCode == 367)
                    {
                        // Setting9 is a coded Level used as a multiplier. For example, Setting9 =
                        // 4 gives a base rate of 0.02.
                        baseRate = 0.005 * Setting9;
                        temperatureFactor = GetTemperatureFactor2(1);
                        stressFactor = GetFractionFactor();
                        variantFactor = GetVariantFactor2();
                        qualityFactor = GetSubtypeMultiplier(Grade);
                        environmentFactor = GetCategoryMultiplier(Environment);
                    }
                    else
                        if (ModeCode == 371)
                        {
                            // Codes 371, 372, 369 and 370 fix the stress factor at 1 instead of
                            // using Fraction. Codes 372, 369 and 370 also use temperature variant
                            // 2.
                            baseRate = 0.0013;
                            temperatureFactor = GetTemperatureFactor2(1);
                            stressFactor = 1;
                            variantFactor = GetVariantFactor2();
                            qualityFactor = GetSubtypeMultiplier(Grade);
                            environmentFactor = GetCategoryMultiplier(Environment);
                        }
                        else
                            if (ModeCode == 372)
                            {
                                baseRate = 0.0034;
                                temperatureFactor = GetTemperatureFactor2(2);
                                stressFactor = 1;
                                variantFactor = GetVariantFactor2();
                                qualityFactor = GetSubtypeMultiplier(Grade);
                                environmentFactor = GetCategoryMultiplier(Environment);
                            }
                            else
                                if (ModeCode == 369 || ModeCode == 370)
                                {
                                    baseRate = 0.002 ;
                                    temperatureFactor = GetTemperatureFactor2(2);
                                    stressFactor = 1;
                                    variantFactor = GetVariantFactor2();
                                    qualityFactor = GetSubtypeMultiplier(Grade);
                                    environmentFactor = GetCategoryMultiplier(Environment);
                                }


        // Mode 1 resets only the environment and quality factors; temperature, stress and variant
        // stay in the product.
        if (mode == 1)
        {
            environmentFactor = 1;
            qualityFactor = 1;
        }

        // Ids 7, 9, 12, 6, 5 and 4 receive the temperature, stress, variant, quality and
        // environment factors and Scale × base rate.
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 7)
            {
                factorValues[i] = temperatureFactor;
            }

            if (factorIds[i] == 9)
            {
                factorValues[i] = stressFactor;
            }

            if (factorIds[i] == 12)
            {
                factorValues[i] = variantFactor;
            }

            if (factorIds[i] == 6)
            {
                factorValues[i] = qualityFactor;
            }

            if (factorIds[i] == 5)
            {
                factorValues[i] = environmentFactor;
            }

            if (factorIds[i] == 4)
            {
                factorValues[i] = Scale * baseRate;
            }
        }

        // Worked example: Quantity 1, Scale 1, mode 365 (0.0038), a temperature factor of 1,
        // Fraction 0.5 (≈ 0.186), Setting10 383 (2), grade 258 (1) and environment 236 (1). This
        // gives 0.0038 × 0.186 × 2 ≈ 0.00141.
        failureRate = Quantity * Scale * baseRate * temperatureFactor * stressFactor * variantFactor * qualityFactor * environmentFactor;

        return 1;
    }

    /// <summary>
    /// Same form as GetArrheniusFactor but with other slopes. At Temperature 55, variant 1 gives
    /// exp(3091 × 0.000307) ≈ 2.58 and variant 2 gives exp(1925 × 0.000307) ≈ 1.81. Other variants
    /// return 1.
    /// </summary>
    private static double GetTemperatureFactor2(int variant)
    {
        double factor = 1;
        if (variant == 1)
        {
            factor = -3091 * (1 / (Temperature + 273) - 0.0033557);
            factor = System.Math.Exp(factor);
        }
        else
            if (variant == 2)
            {
                factor = -1925 * (1 / (Temperature + 273) - 0.0033557);
                factor = System.Math.Exp(factor);
            }

        return factor;
    }

    /// <summary>
    /// Fractions up to just above 0.3 get a floor of 0.054, and fractions up to 1 get
    /// Fraction^2.43. Values above 1 fall through to 1. At 0.3, 0.3^2.43 ≈ 0.0536, so the floor
    /// meets the curve; at 0.8 the factor is about 0.58.
    /// </summary>
    private static double GetFractionFactor()
    {
        double factor = 1;
        if (Fraction <= 0.30000001192092896)
        {
            factor = 0.054;
        }
        else if (Fraction > 0.30000001192092896 && Fraction <= 1)
        {
            factor = System.Math.Pow(Fraction, 2.43);
        }
        return factor;
    }

    /// <summary>
    /// Setting10 383 doubles the rate. Code 382 and any other code give 1.
    /// </summary>
    private static double GetVariantFactor2()
    {
        double factor = 1;
        if (Setting10 == 382)
        {
            factor = 1;
        }
        else
            if (Setting10 == 383)
            {
                factor = 2;
            }
        return factor;
    }

    /// <summary>
    /// Takes the grade as a parameter instead of reading the field. Five codes map to values from
    /// 0.7 to 8, and other codes give 1.
    /// </summary>
    private static double GetSubtypeMultiplier(int grade)
    {
        double factor = 1;
        if (grade == 257)
        {
            factor = 0.7;
        }
        else if (grade == 258)
        {
            factor = 1;
        }
        else if (grade == 259)
        {
            factor = 2.4;
        }
        else if (grade == 245)
        {
            factor = 5.5;
        }
        else if (grade == 260)
        {
            factor = 8;
        }
        return factor;
    }

    /// <summary>
    /// Environment table for CalculateSpeciesRate, taking the code as a parameter. Unknown codes
    /// give 1.
    /// </summary>
    private static double GetCategoryMultiplier(int environment)
    {
        double factor = 1;
        if (environment == 236)
        {
            factor = 1;
        }
        else if (environment == 237)
        {
            factor = 6;
        }
        else if (environment == 238)
        {
            factor = 9;
        }
        else
            if (environment == 241)
            {
                factor = 9;
            }
            else
                if (environment == 242)
                {
                    factor = 19;
                }
                else
                    if (environment == 230)
                    {
                        factor = 13;
                    }
                    else
                        if (environment == 231)
                        {
                            factor = 29;
                        }
                        else
                            if (environment == 233)
                            {
                                factor = 20;
                            }
                            else
                                if (environment == 234)
                                {
                                    factor = 43;
                                }
                                else
                                    if (environment == 232)
                                    {
                                        factor = 24;
                                    }
                                    else
                                        if (environment == 243)
                                        {
                                            factor = 0.5;
                                        }
                                        else
                                            if (environment == 239)
                                            {
                                                factor = 14;
                                            }
                                            else
                                                if (environment == 240)
                                                {
                                                    factor = 32;
                                                }
                                                else
                                                    if (environment == 235)
                                                    {
                                                        factor = 320;
                                                    }
        return factor;
    }

    /// <summary>
    /// The base rate comes from the specific input with id 192, stored in Grade2. It is scaled by
    /// grade and environment factors and by Quantity and Scale. Always returns 1.
    /// </summary>
    private static int CalculateSimpleRate2(int mode, int partType, int specificCount, int[] specificIds, Reading[] specificValues, int commonCount, int[] commonIds, Reading[] commonValues, int factorCount, int[] factorIds, ref double failureRate, double[] factorValues)
    {
        int i;
        double baseRate = 0d;
        double environmentFactor = 0d;
        double qualityFactor = 0d;
        for (i = 0; i < commonCount; i++)
        {
            if (commonIds[i] == 45)
            {
                Environment = commonValues[i].Level;
            }
            else
                if (commonIds[i] == 0)
                {
                    Quantity = commonValues[i].Level;
                }
                else
                    if (commonIds[i] == 81)
                    {
                        Grade = commonValues[i].Level;
                    }
        }
        for (i = 0; i < specificCount; i++)
        {
            if (specificIds[i] == 192)
            {
                Grade2 = specificValues[i].Level;
            }
        }
        // Codes 615 and 614 share a base rate. Any other code leaves it at 0.
        if (Grade2 == 612)
        {
            baseRate = 0.022;
        }
        else if (Grade2 == 615)
        {
            baseRate = 0.12;
        }
        else if (Grade2 == 614)
        {
            baseRate = 0.12;
        }
        else if (Grade2 == 613)
        {
            baseRate = 0.27;
        }

        // Both helpers read fields filled by the loops above. Neither depends on the other, so
        // their relative order does not matter.
        environmentFactor = GetCategoryExponent();
        qualityFactor = GetPhaseMultiplier();

        if (mode == 1)
        {
            environmentFactor = 1;
            qualityFactor = 1;
        }

        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 6)
            {
                factorValues[i] = qualityFactor;
            }

            if (factorIds[i] == 5)
            {
                factorValues[i] = environmentFactor;
            }

            if (factorIds[i] == 4)
            {
                factorValues[i] = Scale * baseRate;
            }
        }

        // Worked example: Quantity 3, Scale 1, code 612 (0.022), grade 245 (2.9) and environment
        // 237 (2). This gives 3 × 0.022 × 2.9 × 2 = 0.3828.
        failureRate = Quantity * Scale * baseRate * qualityFactor * environmentFactor;

        return 1;
    }

    /// <summary>
    /// Grade 245 gives 2.9. Grade 244 and any other code give 1.
    /// </summary>
    private static double GetPhaseMultiplier()
    {
        double factor = 1;
        if (Grade == 244)
        {
            factor = 1;
        }
        else if (Grade == 245)
        {
            factor = 2.9;
        }
        return factor;
    }

    /// <summary>
    /// Environment table for CalculateSimpleRate2. Code 243 gives 0.8, and unknown codes give 1.
    /// </summary>
    private static double GetCategoryExponent()
    {
        double factor = 1;
        if (Environment == 236)
        {
            factor = 1;
        }
        else if (Environment == 237)
        {
            factor = 2;
        }
        else if (Environment == 238)
        {
            factor = 6;
        }
        else if (Environment == 241)
        {
            factor = 4;
        }
        else if (Environment == 242)
        {
            factor = 9;
        }
        else if (Environment == 230)
        {
            factor = 7;
        }
        else if (Environment == 231)
        {
            factor = 9;
        }
        else if (Environment == 233)
        {
            factor = 11;
        }
        else if (Environment == 234)
        {
            factor = 13;
        }
        else if (Environment == 232)
        {
            factor = 11;
        }
        else if (Environment == 243)
        {
            factor = 0.8;
        }
        else if (Environment == 239)
        {
            factor = 7;
        }
        else if (Environment == 240)
        {
            factor = 15;
        }
        else if (Environment == 235)
        {
            factor = 120;
        }
        return factor;
    }

    /// <summary>
    /// A fixed base rate of 0.01 multiplied by Quantity, Scale and an environment factor. No
    /// specific inputs are read. Always returns 1.
    /// </summary>
    private static int CalculateFixedRate(int mode, int partType, int specificCount, int[] specificIds, Reading[] specificValues, int commonCount, int[] commonIds, Reading[] commonValues, int factorCount, int[] factorIds, ref double failureRate, double[] factorValues)
    {
        int i;
        double baseRate = 0d;
        double environmentFactor = 0d;
        for (i = 0; i < commonCount; i++)
        {
            if (commonIds[i] == 45)
            {
                Environment = commonValues[i].Level;
            }
            if (commonIds[i] == 0)
            {
                Quantity = commonValues[i].Level;
            }
        }

        baseRate = 0.01;

        environmentFactor = GetCategoryScale();

        if (mode == 1)
        {
            environmentFactor = 1;
        }

        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 5)
            {
                factorValues[i] = environmentFactor;
            }

            if (factorIds[i] == 4)
            {
                factorValues[i] = Scale * baseRate;
            }
        }

        // Worked example: Quantity 5, Scale 1 and environment 241 (5). This gives 5 × 0.01 × 5 =
        // 0.25.
        failureRate = Quantity * Scale * baseRate * environmentFactor;
        return 1;
    }

    /// <summary>
    /// Environment table for CalculateFixedRate. Unknown codes give 1.
    /// </summary>
    private static double GetCategoryScale()
    {
        double factor = 1;
        if (Environment == 236)
        {
            factor = 1;
        }
        else if (Environment == 237)
        {
            factor = 2;
        }
        else if (Environment == 238)
        {
            factor = 8;
        }
        else if (Environment == 241)
        {
            factor = 5;
        }
        else if (Environment == 242)
        {
            factor = 11;
        }
        else if (Environment == 230)
        {
            factor = 9;
        }
        else if (Environment == 231)
        {
            factor = 12;
        }
        else if (Environment == 233)
        {
            factor = 15;
        }
        else if (Environment == 234)
        {
            factor = 18;
        }
        else if (Environment == 232)
        {
            factor = 16;
        }
        else if (Environment == 243)
        {
            factor = 0.9;
        }
        else if (Environment == 239)
        {
            factor = 10;
        }
        else if (Environment == 240)
        {
            factor = 21;
        }
        else if (Environment == 235)
        {
            factor = 230;
        }
        return factor;
    }

    /// <summary>
    /// Collects grade, environment, quantity, Length2 and four specific inputs, derives a type
    /// factor from MaterialCode, and gets three more factors from helpers. Only factorValues is
    /// written: the base slot (id 4) receives 0, and failureRate is left as the caller passed it.
    /// Always returns 1.
    /// </summary>
    private static int CalculateShapedRate(int mode, int partType, int specificCount, int[] specificIds, Reading[] specificValues, int commonCount, int[] commonIds, Reading[] commonValues, int factorCount, int[] factorIds, ref double failureRate, double[] factorValues)
    {
        int i;
        double moistureFactor = 0d;
        double environmentFactor = 0d;
        double packageFactor = 0d;
        double typeFactor = 0d;
        for (i = 0; i < commonCount; i++)
        {
            if (commonIds[i] == 73)
            {
                Grade = commonValues[i].Level;
            }
            else
            if (commonIds[i] == 45)
            {
                Environment = commonValues[i].Level;
            }
            else
                if (commonIds[i] == 0)
                {
                    Quantity = commonValues[i].Level;
                }
                else
                    if (commonIds[i] == 74)
                    {
                        Length2 = commonValues[i].Level;
                    }
        }

        // Density is the only real-valued specific input here; the others are read as coded
        // Levels.
        for (i = 0; i < specificCount; i++)
        {
            if (specificIds[i] == 99)
            {
                PackageType = specificValues[i].Level;
            }
            else
                if (specificIds[i] == 98)
                {
                    Density = specificValues[i].Weight;
                }

                else
                    if (specificIds[i] == 94)
                    {
                        MaxActivePins = specificValues[i].Level;
                    }
                    else
                        if (specificIds[i] == 126)
                        {
                            MaterialCode = specificValues[i].Level;
                        }
        }

        // Codes 434 to 438 map to factors from 1 to 21. Any other code leaves typeFactor at 0, and
        // that 0 is what slot 18 reports.
        if (MaterialCode == 434)
        {
            typeFactor = 1;
        }
        else
            if (MaterialCode == 435)
            {
                typeFactor = 1.2;
            }
            else
                if (MaterialCode == 436)
                {
                    typeFactor = 2.6;
                }
                else
                    if (MaterialCode == 437)
                    {
                        typeFactor = 5.8;
                    }
                    else
                        if (MaterialCode == 438)
                        {
                            typeFactor = 21;
                        }



        // These three helpers take their inputs as arguments rather than reading shared fields.
        // The package factor combines the grade code with Length2, and the moisture factor uses
        // Density.
        environmentFactor = GetGradeRate(Environment);

        packageFactor = GetPackageFactor(Grade, Length2);

        moistureFactor = CalculateMoistureFactor(Density);

        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 6)
            {
                factorValues[i] = packageFactor;
            }

            if (factorIds[i] == 5)
            {
                factorValues[i] = environmentFactor;
            }

            if (factorIds[i] == 17)
            {
                factorValues[i] = moistureFactor;
            }

            if (factorIds[i] == 18)
            {
                factorValues[i] = typeFactor;
            }

            if (factorIds[i] == 4)
            {
                factorValues[i] = 0d;
            }
        }
        return 1;
    }

    /// <summary>
    /// Combines a base rate chosen by Kind with a population factor, grade and environment. It
    /// fills the factor slots but always sets failureRate to 0. Always returns 1.
    /// </summary>
    private static int CalculateGradedRate(int mode, int partType, int specificCount, int[] specificIds, Reading[] specificValues, int commonCount, int[] commonIds, Reading[] commonValues, int factorCount, int[] factorIds, ref double failureRate, double[] factorValues)
    {
        int i;
        double baseRate = 0d;
        double populationFactor = 0d;
        double environmentFactor = 0d;
        double qualityFactor = 0d;
        for (i = 0; i < commonCount; i++)
        {
            if (commonIds[i] == 66)
            {
                Grade = commonValues[i].Level;
            }
            else
                if (commonIds[i] == 45)
                {
                    Environment = commonValues[i].Level;
                }
                else
                    if (commonIds[i] == 0)
                    {
                        Quantity = commonValues[i].Level;
                    }
        }
        for (i = 0; i < specificCount; i++)
        {
            if (specificIds[i] == 201)
            {
                Kind = specificValues[i].Level;
            }
            else
                if (specificIds[i] == 202)
                {
                    Population = specificValues[i].Level;
                }
        }

        // Kinds other than 660 and 661 leave the base rate at 0.
        if (Kind == 660)
        {
            baseRate = 1.7e-05;
        }
        else if (Kind == 661)
        {
            baseRate = 0.00011;
        }

        // The population factor grows less than linearly. Population 10 gives 0.65 × 10^0.63 ≈
        // 0.65 × 4.27 ≈ 2.77. The two overrides below replace it with 1 for populations of 2 or
        // less and for Kind 661 at any population.
        populationFactor = 0.65 * System.Math.Pow(Population, 0.63);

        if (Population <= 2)
        {
            populationFactor = 1;
        }

        if (Kind == 661)
        {
            populationFactor = 1;
        }

        qualityFactor = GetPhaseDivisor();
        environmentFactor = EnvironmentFactorOne();

        // Mode 1 sets the environment and quality factors to 1 before they are reported in the
        // factor slots.
        if (mode == 1)
        {
            environmentFactor = 1;
            qualityFactor = 1;
        }

        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 40)
            {
                factorValues[i] = populationFactor;
            }

            if (factorIds[i] == 6)
            {
                factorValues[i] = qualityFactor;
            }

            if (factorIds[i] == 5)
            {
                factorValues[i] = environmentFactor;
            }

            if (factorIds[i] == 4)
            {
                factorValues[i] = Scale * baseRate;
            }
        }

        // The computed factors reach the caller only through factorValues; the combined rate is
        // reported as 0.
        failureRate = 0d;

        return 1;
    }

    /// <summary>
    /// Grade 245 gives 2. Grade 244 and any other code give 1.
    /// </summary>
    private static double GetPhaseDivisor()
    {
        double factor = 1;
        if (Grade == 244)
        {
            factor = 1;
        }
        else if (Grade == 245)
        {
            factor = 2;
        }
        return factor;
    }
}
